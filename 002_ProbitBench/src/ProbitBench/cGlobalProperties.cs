/*
 * Holds process-wide settings as mutable static fields, along with helpers that check the profile
 * settings and size limits from installed memory. The profile checks read
 * PROFILE_CONFIGURATION_PATH and SELECTED_PROFILE at call time, so they reflect whatever value was
 * last assigned. GetMemoryScale queries the operating system through WMI and clamps the result to
 * a caller-given range.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ProbitBench
{
    internal static class cGlobalProperties
    {

        /// <summary>
        /// True when the path is non-empty and the directory exists. With check_if_writable set, it
        /// also creates a throwaway file there; any exception, such as a permission error, turns
        /// the result into false.
        /// </summary>
        public static Boolean IsProfileConfigurationPathValidAndExist(Boolean check_if_writable)
        {
            if (IsProfileConfigurationPathValid() && Directory.Exists(PROFILE_CONFIGURATION_PATH))
            {
                if (check_if_writable)
                {
                    Boolean valid = false;
                    try
                    {
                        // DeleteOnClose removes the probe file when the stream is closed, so a
                        // successful check leaves nothing behind in the profile folder.
                        FileStream file_stream = File.Create(PROFILE_CONFIGURATION_PATH + "\\" + "tmp.cfg", 1, FileOptions.DeleteOnClose);
                        valid = file_stream.CanRead && file_stream.CanWrite;
                        file_stream.Close();
                    }
                    catch
                    {
                        valid = false;
                    }
                    return valid;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only null and "" are rejected; a path of spaces counts as valid here.
        /// </summary>
        public static Boolean IsProfileConfigurationPathValid()
        {
            if (PROFILE_CONFIGURATION_PATH != null && PROFILE_CONFIGURATION_PATH != "")
            {
                return true;
            }
            return false;
        }

        public static Boolean IsSelectedProfileValid()
        {
            if (SELECTED_PROFILE != null && SELECTED_PROFILE != "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts installed memory into whole 2 GiB units, scaled and clamped. Example: 8388608
        /// KB visible memory gives 8589934592 bytes, divided by 2^31 gives 4, times pre_scale 1
        /// gives 4, then clamped to [min_scale, max_scale].
        /// </summary>
        public static int GetMemoryScale(int min_scale, int max_scale, double pre_scale = 1)
        {
            int scale = 0;
            try
            {
                Double total_memory = 0;

                System.Management.ManagementObjectSearcher search = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem ");
                foreach (System.Management.ManagementObject result in search.Get())
                {
                    try
                    {
                        // TotalVisibleMemorySize is reported in kilobytes, hence the factor 1024.
                        // If several result objects came back, the last one would win.
                        total_memory = Convert.ToDouble(result["TotalVisibleMemorySize"]) * (1024);
                    }
                    catch
                    {
                        total_memory = 0;
                    }
                }
                scale = Convert.ToInt32(Math.Round(pre_scale * Math.Round(total_memory / 2147483648 /* = 2^31 */)));
            }
            catch
            {
                scale = 0;
            }       
            // Any WMI failure leaves scale at 0, so it ends up at min_scale. Max is applied last,
            // so if min_scale exceeds max_scale the result is max_scale.
            if (scale < min_scale)
            {
                scale = min_scale;
            }
            if (scale > max_scale)
            {
                scale = max_scale;
            }
            return scale;
        }

        public static Boolean USE_EX_STYLES                       = false;
        public static Boolean OLD_STYLE_FORM                       = false;
        public static Boolean FAST_GLOW_FADE                       = true;
        public static Int32 DESIGN_COMPLEX_LEVEL                  = 1;
        public static Boolean FAST_HOVER_ANIMATION                 = true;
        
        public static Boolean DPI_SCALING_WARNING                         = true;
        
        public static Boolean UPDATE_CHECK                         = true;
        public static Boolean FREE_SPACE_CHECK                     = true;
       
        public static Boolean SHOW_WELCOME                         = true;
        public static Boolean SCAN_FOR_COLOUR                      = true;

        public static Boolean RESET_DEVICE_ON_POWER_DOWN           = false;

        // Profiles
        public static String PROFILE_CONFIGURATION_PATH = "";
        public static String SELECTED_PROFILE = "";
        public static int LAST_SELECTED_PROFILE = -1; // -1 = no profile selected, 0+ = profile selected
        public static List<string> AVAILABLE_USER_PROFILES = new List<string>();



        // Target
        public static int NUM_TARGET_ELEMENTS = 10000000;
        
        // GUI
        public static int NUM_SNIFFER_GUI_ELEMENTS = 50000;
        public static int NUM_SEQUENCES_GUI_ELEMENTS = 50000;
        /// <summary>
        /// Custom DateTime format string with six fractional-second digits, so stored clock times
        /// keep microsecond resolution.
        /// </summary>
        public static String STORE_CLOCK_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss.ffffff";

    }
}
