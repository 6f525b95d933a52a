/*
 * Moves the profile folder path, the last selected profile index and the list of user profile
 * names between static fields and a configuration file. LoadSetting cleans the list and keeps the
 * index inside it; StoreSetting clears the handler and rewrites everything from the fields.
 */
using System.Collections.Generic;
using SupportLibrary.ConfigurationHandler;

namespace ProbitBench
{
    internal static class cProfileSetting
    {
        public static void LoadDefaultSetting()
        {
			cGlobalProperties.PROFILE_CONFIGURATION_PATH = "";
			cGlobalProperties.LAST_SELECTED_PROFILE = -1;
			cGlobalProperties.AVAILABLE_USER_PROFILES.Clear();
        }
		private static string[] m_parameter_name = new string[3] {
			"profile_path",
			"last_selected_profile",
			"user_profile"
		};

		/// <summary>
		/// Duplicates and the name Default are dropped, then the index is clamped to the range -1
		/// to count-1: from A, Default, A, B the list becomes A, B and a stored index of 5 becomes
		/// 1; with an empty list any index ends as -1.
		/// </summary>
		public static bool LoadSetting(string file) {

            cConfigurationHandler2 configurationHandler = new cConfigurationHandler2(file, true);

            bool ok = true;
            
            ok &= configurationHandler.ReadVariable<string>(m_parameter_name[0], ref cGlobalProperties.PROFILE_CONFIGURATION_PATH);
            ok &= configurationHandler.ReadVariable<int>(m_parameter_name[1], ref cGlobalProperties.LAST_SELECTED_PROFILE);

			List<string> profile_array = new List<string>();
			ok &= configurationHandler.ReadVariableList<string>(m_parameter_name[2], ref profile_array);

			cGlobalProperties.AVAILABLE_USER_PROFILES.Clear();

			for (int i = 0; i < profile_array.Count; i++) {
				bool found = false;
				for (int j = 0; j < cGlobalProperties.AVAILABLE_USER_PROFILES.Count && !found; j++) {
					found = (profile_array[i] == cGlobalProperties.AVAILABLE_USER_PROFILES[j]);
				}

				if (!found && profile_array[i] != "Default") {
					cGlobalProperties.AVAILABLE_USER_PROFILES.Add(profile_array[i]);
				}
			}

			if (cGlobalProperties.LAST_SELECTED_PROFILE >= cGlobalProperties.AVAILABLE_USER_PROFILES.Count) {
				cGlobalProperties.LAST_SELECTED_PROFILE = cGlobalProperties.AVAILABLE_USER_PROFILES.Count - 1;
			}
			if (cGlobalProperties.LAST_SELECTED_PROFILE < 0) {
				cGlobalProperties.LAST_SELECTED_PROFILE = -1;
			}

			return ok;
        }
        public static bool StoreSetting(string file)
        {
            cConfigurationHandler2 configurationHandler = new cConfigurationHandler2(file, true);

            configurationHandler.Clear();

            bool ok = true;

            ok &= configurationHandler.WriteVariable(m_parameter_name[0], cGlobalProperties.PROFILE_CONFIGURATION_PATH);
            ok &= configurationHandler.WriteVariable(m_parameter_name[1], cGlobalProperties.LAST_SELECTED_PROFILE);
            for (int i = 0; i < cGlobalProperties.AVAILABLE_USER_PROFILES.Count; i++) {
                // Each profile is written under user_profile with its index appended, e.g.
                // user_profile0, user_profile1.
                ok &= configurationHandler.WriteVariable(m_parameter_name[2] + i.ToString(), cGlobalProperties.AVAILABLE_USER_PROFILES[i]);
            }
            ok &= configurationHandler.WriteCache();

            return ok;
        }
    }
}
