// Stand-in for GOMDMSC15DOTNET.dll, the vendor's .NET library of the Gigahertz-Optik MSC15 colour
// meter, which cannot be had here (not part of the program). It holds only the members 011
// MeasurementAPI calls by reflection. The meter measures the light described in GOMDMSC15DOTNET.txt
// beside it (see ../GOMDBTS256DOTNET/cLight.cs); every call returns 0 when it succeeds, else a
// negative error.
using GigahertzOptikStandIn;

namespace Gigahertz_Optik
{
    public class MDMSC15 : aColourMeter
    {
        private readonly string m_device;

        public MDMSC15(string device)
        {
            m_device = device;
        }

        public int GetPhotopic(out double lux)
        {
            lux = m_measured == null ? 0 : m_measured.m_lux;
            return m_measured == null ? cLight.NOT_MEASURED : cLight.OK;
        }

        public int GetCCT(out double CCT)
        {
            CCT = m_measured == null ? 0 : m_measured.GetCCT();
            return m_measured == null ? cLight.NOT_MEASURED : cLight.OK;
        }

        public int GetColourCIE1931(out double x, out double y)
        {
            x = m_measured == null ? 0 : m_measured.m_x;
            y = m_measured == null ? 0 : m_measured.m_y;
            return m_measured == null ? cLight.NOT_MEASURED : cLight.OK;
        }
    }
}
