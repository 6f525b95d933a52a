using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace SupportLibrary.Time
{
    public static class cTime
    {
        /// <summary>
        /// Time units; the value of each is its length in nanoseconds (TICKS is that base unit).
        /// Several names stand for the same unit.
        /// </summary>
        public enum eDeltaFormat : long
        {
            TICKS = 1,
            ns = 1,
            MICROSECONDS_10000 = 10000,
            HUNDRED_MICROSECONDS = 100000,
            US = 1000,
            us = 1000,
            _us = 1000,
            Microsecond = 1000,
            IN_MICRO_SECONDS = 1000,
            OTHER_US = 1000,
            MS = 1000000,
            ms = 1000000,
            FORMAT_MS = 1000000,
            MILLISECOND = 1000000,
            MILLISECONDS = 1000000,
            MILLI_SECONDS = 1000000,
            MilliSeconds = 1000000,
            Milliseconds = 1000000,
            TIMEDELTA_IN_MSEC = 1000000,
            SECONDS = 1000000000,
            FromMinutes = 60000000000,
        }

        public const string DEFAULT_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss.fff";

        private static Random m_random = new Random();

        /// <summary>Monotonic time since system start in the given unit (default milliseconds).</summary>
        public static long GetNow(eDeltaFormat format = eDeltaFormat.MILLISECONDS)
        {
            long timestamp = Stopwatch.GetTimestamp();
            long frequency = Stopwatch.Frequency;
            long ns = (timestamp / frequency) * 1000000000L + (timestamp % frequency) * 1000000000L / frequency;
            return ns / (long)format;
        }

        /// <summary>Time passed since start, which was taken by GetNow in the same unit.</summary>
        public static long GetDelta(eDeltaFormat format, long start)
        {
            return GetNow(format) - start;
        }

        public static long GetDelta(long start)
        {
            return GetDelta(eDeltaFormat.MILLISECONDS, start);
        }

        public static string GetClockTimeString(DateTime time, string format = DEFAULT_TIME_FORMAT)
        {
            return time.ToString(format);
        }

        public static string GetClockTimeNowString(string format = DEFAULT_TIME_FORMAT)
        {
            return GetClockTimeString(DateTime.Now, format);
        }

        public static string GetClockTime(string format = DEFAULT_TIME_FORMAT)
        {
            return GetClockTimeNowString(format);
        }

        public static string GetClockTimeNow()
        {
            return GetClockTimeNowString(DEFAULT_TIME_FORMAT);
        }

        /// <summary>The microseconds within the millisecond (0..999).</summary>
        public static int GetMicrosecondsOnly(DateTime time)
        {
            return (int)((time.Ticks / 10) % 1000);
        }

        /// <summary>The time from start to end as hours:minutes:seconds, with milliseconds if asked.</summary>
        public static string GetClockTimeDeltaString(DateTime start, DateTime end, bool with_milliseconds = false)
        {
            TimeSpan delta = end - start;
            string sign = "";
            if (delta < TimeSpan.Zero)
            {
                sign = "-";
                delta = delta.Negate();
            }
            string text = sign + ((long)delta.TotalHours).ToString("00") + ":" + delta.Minutes.ToString("00") + ":" + delta.Seconds.ToString("00");
            if (with_milliseconds)
                text += "." + delta.Milliseconds.ToString("000");
            return text;
        }

        /// <summary>The current time moved forward by a random 0..max_milliseconds.</summary>
        public static DateTime GetRandomDateTimeNow(int max_milliseconds)
        {
            int offset;
            lock (m_random)
            {
                offset = m_random.Next(0, max_milliseconds + 1);
            }
            return DateTime.Now.AddMilliseconds(offset);
        }

        /// <summary>
        /// Asks an SNTP server (pool.ntp.org when server is null) for the UTC time. Returns false
        /// and leaves time_utc unchanged when no answer arrives within timeout_ms.
        /// </summary>
        public static bool GetUTCTimeFromNTP(ref DateTime time_utc, string server, int timeout_ms)
        {
            try
            {
                if (server == null)
                    server = "pool.ntp.org";
                byte[] data = new byte[48];
                data[0] = 0x1B;     // LI 0, version 3, client mode
                IPAddress[] addresses = Dns.GetHostEntry(server).AddressList;
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    socket.ReceiveTimeout = timeout_ms;
                    socket.SendTimeout = timeout_ms;
                    socket.Connect(new IPEndPoint(Array.Find(addresses, a => a.AddressFamily == AddressFamily.InterNetwork), 123));
                    socket.Send(data);
                    if (socket.Receive(data) < 48)
                        return false;
                }
                // Transmit timestamp: seconds and fraction since 1900-01-01, big endian.
                ulong seconds = (ulong)data[40] << 24 | (ulong)data[41] << 16 | (ulong)data[42] << 8 | data[43];
                ulong fraction = (ulong)data[44] << 24 | (ulong)data[45] << 16 | (ulong)data[46] << 8 | data[47];
                if (seconds == 0)
                    return false;
                ulong milliseconds = seconds * 1000 + fraction * 1000 / 0x100000000UL;
                time_utc = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milliseconds);
                return true;
            }
            catch
            {
            }
            return false;
        }
    }
}
