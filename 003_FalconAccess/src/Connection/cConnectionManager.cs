/*
 * Wraps the EIBA interop layer so callers get cConnectionSetting objects instead of raw connection
 * objects. ShowManager and GetConnectionList pass each raw object through the cConnectionSetting
 * constructor and drop any that fail IsValid. GetConnection goes the other way, scanning the same
 * raw list for the object that a setting matches by name and guid. All three query the interop
 * layer afresh on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FalconAccess.Connection
{
    static class cConnectionManager
    {
        /// <summary>
        /// Displays the connection manager and returns the selected connection, if valid.
        /// </summary>
        internal static cConnectionSetting ShowManager()
        {
            // A cancelled or unreadable selection yields an invalid setting, which reaches the
            // caller as null.
            cConnectionSetting setting = new cConnectionSetting(EIBAInteropWrapper.cEIBAInteropWrapper.ShowManager());

            if (setting.IsValid()) return setting;

            return null;
        }

        /// <summary>
        /// Returns a list of all connections currently configured in EIBA.
        /// </summary>
        internal static cConnectionSetting[] GetConnectionList()
        {
            Object[] falcon_connections = EIBAInteropWrapper.cEIBAInteropWrapper.GetConnectionList();

            if (falcon_connections != null)
            {
                List<cConnectionSetting> settings_list = new List<cConnectionSetting>();

                for (int n = 0; n < falcon_connections.Length; n++)
                {
                    cConnectionSetting setting = new cConnectionSetting(falcon_connections[n]);
                    // Connections without a name or guid are skipped without notice.
                    if (setting.IsValid()) settings_list.Add(setting);
                }

                // An empty result, whether there are no connections or none is valid, returns null
                // rather than an empty array.
                if (settings_list.Count > 0)
                {
                    return settings_list.ToArray();
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the connection instance matching the given setting by name and guid.
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="falcon_connection_instance"></param>
        internal static bool GetConnection(cConnectionSetting setting, ref Object falcon_connection_instance)
        {
            Object[] falcon_connections = EIBAInteropWrapper.cEIBAInteropWrapper.GetConnectionList();

            if (falcon_connections != null)
            {
                for (int n = 0; n < falcon_connections.Length; n++)
                {
                    // The first raw connection with an equal name and guid wins; parameters and
                    // flags play no part.
                    if (setting.Equals(falcon_connections[n]))
                    {
                        falcon_connection_instance = falcon_connections[n];
                        return true;
                    }
                }
            }

            return false;
        }           
    }
}
