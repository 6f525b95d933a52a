using System;
using System.Linq;
using SupportLibrary.Time;

namespace InterfacesEd2
{
    /// <summary>
    /// A time amount stored as a count in a format unit; the cast of the format to an integer is
    /// used as the number of ticks per unit.
    /// </summary>
    public class cTimeValue
    {
        public long m_time;
        public cTime.eDeltaFormat m_time_format = cTime.eDeltaFormat.TICKS;

        public cTimeValue(long time, cTime.eDeltaFormat format)
        {
            m_time = time;
            m_time_format = format;
        }


        /// <summary>creates a copy of this instance with all data manual</summary>
        public cTimeValue GetCopy()
        {
            return new cTimeValue(m_time, m_time_format);
        }

        /// <summary>Create a new TimeValue instance using a double value and a format</summary>
        public static cTimeValue CreateFromDouble(double time, cTime.eDeltaFormat format)
        {
            try
            {
                // The result is always stored in TICKS: for example 1.5 in a format worth 10000
                // ticks gives 15000 ticks, with halves rounded away from zero.
                cTimeValue ret = new cTimeValue((long)Math.Round(time * (long)format, MidpointRounding.AwayFromZero), cTime.eDeltaFormat.TICKS);

                return ret;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A null argument compares as equal (0), so Equals(null) is true and IsLess(null) is
        /// false.
        /// </summary>
        public int Compare(cTimeValue cmp_time)
        {
            if (cmp_time is object)
            {
                var my_time = GetNormalizedTime();
                var cmp_time_time = cmp_time.GetNormalizedTime();
                if (my_time < cmp_time_time)
                    return -1;
                else if (my_time > cmp_time_time)
                    return 1;
                else
                    return 0;
            }

            return 0;
        }

        /// <summary>
        /// Compares this TimeValue object against a time value and format.
        /// </summary>
        /// <param name="time">time value to compare against.</param>
        /// <param name="format">time format value to compare against.</param>
        /// <returns>
        /// <para>-1: if this object is earlier (less) than input time value and format</para>
        /// <para>0: if this object is the same as input time value</para>
        /// <para>1: if this object is later (greater) than input time value and format</para>
        /// <para>null: if this object is not comparable against the input time value and format</para>
        /// </returns>
        public int? Compare(double time, cTime.eDeltaFormat format)
        {
            cTimeValue TimeValue = CreateFromDouble(time, format);

            int ret = Compare(TimeValue);
            // Compare never returns -2, so this path always returns a number and never null.
            if (ret == -2)
                return null;
            else
                return ret;
        }

        public bool Equals(cTimeValue cmp_time)
        {
            if (Compare(cmp_time) == 0)
                return true;

            return false;
        }

        public bool IsLess(cTimeValue cmp_time)
        {
            if (Compare(cmp_time) < 0)
                return true;

            return false;
        }
        public bool IsLessEqual(cTimeValue cmp_time)
        {
            if (Compare(cmp_time) <= 0)
                return true;

            return false;
        }

        public bool IsGreater(cTimeValue cmp_time)
        {
            if (Compare(cmp_time) > 0)
                return true;

            return false;
        }
        public bool IsGreaterEqual(cTimeValue cmp_time)
        {
            if (Compare(cmp_time) >= 0)
                return true;

            return false;
        }

        public bool IsLess(double time, cTime.eDeltaFormat format)
        {
            if (Compare(time, format) < 0)
            {
                return true;
            }
            return false;
        }

        public bool IsLessEqual(double time, cTime.eDeltaFormat format)
        {
            if (Compare(time, format) <= 0)
            {
                return true;
            }
            return false;
        }

        public bool IsGreater(double time, cTime.eDeltaFormat format)
        {
            if (Compare(time, format) > 0)
            {
                return true;
            }
            return false;
        }

        public bool IsGreaterEqual(double time, cTime.eDeltaFormat format)
        {
            if (Compare(time, format) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>Get a normalized time value (calculation scale)</summary>
        long GetNormalizedTime()
        {
            // Scaling to ticks can overflow a long for very large values in a coarse format, with
            // no check.
            return (m_time_format == cTime.eDeltaFormat.TICKS ? m_time : (m_time * (long)m_time_format));
        }

        /// <summary>Normalize this time value (calculation scale)</summary>
        void Normalize()
        {
            m_time = GetNormalizedTime(); // Normalize time
            m_time_format = cTime.eDeltaFormat.TICKS; // Adapt format
        }

        /// <summary>Add input timespan to this time value</summary>
        public cTimeValue Add(cTimeValue summand)
        {
            cTimeValue tmp = GetCopy();

            if (summand is object)
            {
                // With matching formats the result keeps that format; otherwise the copy is
                // switched to ticks before adding, so the result format depends on the inputs.
                if (m_time_format == summand.m_time_format)
                    tmp.m_time += summand.m_time;
                else
                {
                    tmp.Normalize();
                    tmp.m_time += summand.GetNormalizedTime();
                }
            }

            return tmp;
        }

        /// <summary>Subtract input timespan from this time value</summary>
        public cTimeValue Subtract(cTimeValue subtrahent)
        {
            // A null subtrahend returns an unchanged copy, never the original instance.
            cTimeValue tmp = GetCopy();

            if (subtrahent is object)
            {
                if (m_time_format == subtrahent.m_time_format)
                    tmp.m_time -= subtrahent.m_time;
                else
                {
                    tmp.Normalize();
                    tmp.m_time -= subtrahent.GetNormalizedTime();
                }
            }

            return tmp;
        }

        public long GetTime(cTime.eDeltaFormat format)
        {
            // Integer division truncates toward zero: 15000 ticks read in a 10000-tick format
            // gives 1.
            return (format == cTime.eDeltaFormat.TICKS ? GetNormalizedTime() : GetNormalizedTime() / (long)format);
        }

        public double GetTimeDouble(cTime.eDeltaFormat format)
        {
            return (format == cTime.eDeltaFormat.TICKS ? GetNormalizedTime() : (double)GetNormalizedTime() / (long)format);
        }

        /// <summary>
        /// Without override this does not replace object.ToString, so callers still get the base
        /// text.
        /// </summary>
        string ToString()
        {
            return base.ToString();
        }

        public string ToString(cTime.eDeltaFormat format)
        {
            return ((double)GetNormalizedTime() / (long)format).ToString();
        }
    }
}
