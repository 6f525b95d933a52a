/*
 * Holds the shared test parameter and global state objects for the test sequences, and derives bus
 * power supply current limits from them. Both current properties pick a target current and pass it
 * through GetAllowedBPSCurrent, which subtracts the device's own supply current when the device
 * has an internal bus power supply.
 */
using InterfacesEd2;

namespace SolleVel
{
    static class cTestparameters
    {
        public static cTestparametersEd2 m_testparameters = new cTestparametersEd2(new eHardwareType[] { eHardwareType.ProbitLab, eHardwareType.Developer });
    }

    static class cGlobal
    {
        public static cGlobalEd2_102 m_global_102 = new cGlobalEd2_102();

        public static double m_default_voltage_step = 0.1;
        public static double m_default_current_step = 1.0;

        public static int m_default_duration_us_step = 10;
        public static int m_default_max_repeats_per_step = 5;

        public static double MinRequiredBPSCurrent      ///< external current which always has to be supplied if internal current is not enough
        {
            get
            {
                double target_current = 8.0;
                double max_current = 250.0;
                // The 8.0 floor is raised to the internally used current and capped at 250.0; for
                // example, an internal use of 300 gives 250 before the internal supply is
                // subtracted.
                if (m_global_102.internalUsedCurrent > target_current)
                {
                    target_current = m_global_102.internalUsedCurrent;
                    if(target_current > max_current)
                    {
                        target_current = max_current;
                    }
                }
                
                return GetAllowedBPSCurrent(target_current);
            }
        }

        public static double MaxAllowedBPSCurrent      ///< max. external current, reduced by internal supplied current, if any
        {
            get
            {
                double max_current = 250.0;

                return GetAllowedBPSCurrent(max_current);
            }
        }

        public static double GetAllowedBPSCurrent(double target_current)    ///< external current, reduced by internal supplied current, if any
        {
            double allowed_current = target_current;

            if (m_global_102.internalBPS)
            {
                allowed_current = target_current - m_global_102.maxSupplyCurrent;
                // The result is clamped at zero: a target of 8 with a supply current of 20 gives a
                // raw value of -12, which is returned as 0.0.
                if (allowed_current < 0.0)
                {
                    allowed_current = 0.0;
                }
            }

            return allowed_current;
        }
    }
}
