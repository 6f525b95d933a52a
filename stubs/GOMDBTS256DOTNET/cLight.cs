// Part of the colour meter stand-ins (GOMDBTS256DOTNET, GOMDMSC15DOTNET; not part of the program):
// their common base, and the light that falls on the meter, read from a small text file beside the
// library, named after it (e.g. External/GOMDMSC15DOTNET.txt), one "key=value" a line:
//   serial=<digits>      the meter's serial number (no file: no meter attached)
//   lux=<illuminance>    photopic illuminance (CIE Y) in lux
//   x=<x> y=<y>          CIE 1931 chromaticity of the light
//   wavelength=<nm>      its dominant wavelength (optional)
//   modulation=<%> frequency=<Hz>   sinusoidal flicker (optional; none: steady light)
// The file is read at each measurement, so the light can be changed while the program runs; the
// values that follow from these (XYZ, u'v', correlated colour temperature, flicker) are worked out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GigahertzOptikStandIn
{
    internal class cLight
    {
        public const int OK = 0, NO_DARK_REFERENCE = -1, NO_METER = -2, NOT_MEASURED = -3, TOO_SMALL = -4;

        public string m_serial;
        public double m_lux, m_x, m_y, m_wavelength, m_modulation, m_frequency;

        /// <summary>The light now falling on the meter, or null when no meter is attached.</summary>
        public static cLight Read(Type library)
        {
            string file = Path.ChangeExtension(library.Assembly.Location, ".txt");
            if (!File.Exists(file))
            {
                return null;
            }
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(file))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                }
            }
            cLight light = new cLight();
            if (!values.TryGetValue("serial", out light.m_serial) ||
                !Number(values, "lux", ref light.m_lux) || !Number(values, "x", ref light.m_x) || !Number(values, "y", ref light.m_y))
            {
                return null;
            }
            Number(values, "wavelength", ref light.m_wavelength);
            Number(values, "modulation", ref light.m_modulation);
            Number(values, "frequency", ref light.m_frequency);
            return light;
        }

        private static bool Number(Dictionary<string, string> values, string key, ref double value)
        {
            string text;
            return values.TryGetValue(key, out text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>The serial number left-aligned in the buffer, the rest blank.</summary>
        public int WriteSerial(char[] buffer)
        {
            if (buffer == null || buffer.Length < m_serial.Length)
            {
                return TOO_SMALL;
            }
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = i < m_serial.Length ? m_serial[i] : ' ';
            }
            return OK;
        }

        /// <summary>Tristimulus values from illuminance and chromaticity.</summary>
        public void GetXYZ(out double X, out double Y, out double Z)
        {
            Y = m_lux;
            X = m_x * m_lux / m_y;
            Z = (1 - m_x - m_y) * m_lux / m_y;
        }

        /// <summary>CIE 1976 u', v'.</summary>
        public void GetUV(out double u, out double v)
        {
            double d = -2 * m_x + 12 * m_y + 3;
            u = 4 * m_x / d;
            v = 9 * m_y / d;
        }

        /// <summary>Correlated colour temperature in K (McCamy's approximation).</summary>
        public double GetCCT()
        {
            double n = (m_x - 0.3320) / (0.1858 - m_y);
            return 449 * n * n * n + 3525 * n * n + 6823.3 * n + 5520.33;
        }

        /// <summary>Flicker of a sinusoidally modulated light: extremes, percent flicker and flicker index.</summary>
        public void GetFlicker(out double Emax, out double Emin, out double percent, out double index, out double frequency)
        {
            Emax = m_lux * (1 + m_modulation / 100);
            Emin = m_lux * (1 - m_modulation / 100);
            percent = 100 * (Emax - Emin) / (Emax + Emin);
            index = percent / 100 / Math.PI;
            frequency = m_frequency;
        }
    }

    /// <summary>
    /// What both meters do alike: a meter is attached while its light file names a serial number,
    /// measures only after a dark reference, and keeps the light of its last measurement.
    /// </summary>
    public abstract class aColourMeter
    {
        private bool m_disposed = false;
        private bool m_dark_reference = false;
        internal cLight m_measured = null;

        internal cLight Attached()
        {
            return m_disposed ? null : cLight.Read(GetType());
        }

        public int GetSerial(char[] serial)
        {
            cLight light = Attached();
            return light == null ? cLight.NO_METER : light.WriteSerial(serial);
        }

        public int MeasureDark()
        {
            if (Attached() == null)
            {
                return cLight.NO_METER;
            }
            m_dark_reference = true;
            return cLight.OK;
        }

        /// <summary>Takes the light falling on the meter now; needs a dark reference first.</summary>
        public int Measure()
        {
            cLight light = Attached();
            if (light == null)
            {
                return cLight.NO_METER;
            }
            if (!m_dark_reference)
            {
                return cLight.NO_DARK_REFERENCE;
            }
            m_measured = light;
            return cLight.OK;
        }

        public void Dispose()
        {
            m_disposed = true;
            m_measured = null;
        }
    }
}
