// Stand-in for GOMDBTS256DOTNET.dll, the vendor's .NET library of the Gigahertz-Optik BTS256 colour
// meter, which cannot be had here (not part of the program). It holds only the members 011
// MeasurementAPI calls by reflection. The meter measures the light described in GOMDBTS256DOTNET.txt
// beside it (see cLight.cs, which also holds what both meters do alike); every call returns 0 when it
// succeeds, else a negative error.
using GigahertzOptikStandIn;

namespace Gigahertz_Optik_BTS256
{
    public class MDBTS256 : aColourMeter
    {
        private readonly string m_device;
        private int m_integral_time_ms = 0, m_spectral_time_ms = 0, m_spectral_time_max_ms = 0;
        private bool m_spectral_enabled = false;

        public MDBTS256(string device)
        {
            m_device = device;
        }

        public int IntegralSetIntegrationTimeInMs(int time_ms)
        {
            m_integral_time_ms = time_ms;
            return Attached() == null ? cLight.NO_METER : cLight.OK;
        }

        public int SpectralSetEnabled(bool enabled)
        {
            m_spectral_enabled = enabled;
            return Attached() == null ? cLight.NO_METER : cLight.OK;
        }

        public int SpectralSetIntegrationTimeInMs(int time_ms)
        {
            m_spectral_time_ms = time_ms;
            return Attached() == null ? cLight.NO_METER : cLight.OK;
        }

        public int SpectralSetIntegrationTimeMaxInMs(int time_ms)
        {
            m_spectral_time_max_ms = time_ms;
            return Attached() == null ? cLight.NO_METER : cLight.OK;
        }

        public int GetCWValue(out double lux)
        {
            lux = m_measured == null ? 0 : m_measured.m_lux;
            return m_measured == null ? cLight.NOT_MEASURED : cLight.OK;
        }

        public int GetColour(out double X, out double Y, out double Z, out double x, out double y, out double u, out double v, out double CCT, out double dominant_wavelength)
        {
            X = Y = Z = x = y = u = v = CCT = dominant_wavelength = 0;
            if (m_measured == null)
            {
                return cLight.NOT_MEASURED;
            }
            m_measured.GetXYZ(out X, out Y, out Z);
            x = m_measured.m_x;
            y = m_measured.m_y;
            m_measured.GetUV(out u, out v);
            CCT = m_measured.GetCCT();
            dominant_wavelength = m_measured.m_wavelength;
            return cLight.OK;
        }

        /// <summary>The flicker of the last measurement.</summary>
        public int GetColour(out double Emax, out double Emin, out double percent, out double index, out double frequency)
        {
            Emax = Emin = percent = index = frequency = 0;
            if (m_measured == null)
            {
                return cLight.NOT_MEASURED;
            }
            m_measured.GetFlicker(out Emax, out Emin, out percent, out index, out frequency);
            return cLight.OK;
        }
    }
}
