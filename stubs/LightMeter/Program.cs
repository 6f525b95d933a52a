// Stand-in for the Extech SDL400 light meter (a serial instrument these machines lack); it is not part
// of the program. It owns a pseudo-terminal, links it under a name the platform lists as a serial port
// (default /dev/ttyUSB8) and streams there what the meter streams, whatever the host sends: a 16-byte
// ASCII frame every 200 ms, STX '4' '1' "15" polarity '0', the number of decimals ('0'..'3'), the
// reading as 8 digits, CR (011's cExtechFrame). The reading is the light it is given, in lux: the
// second argument, then each line typed on its standard input (e.g. 345.6, 1200, 87.25). Frames that
// nobody reads are dropped, so a host that opens the port gets the current reading.
// Start (root, for the link in /dev):  mono stubs/LightMeter/bin/LightMeter.exe [/dev/ttyUSB8 [lux]]
// The bench opens the pty only with LD_PRELOAD=stubs/ptyfix/libptyfix.so (see stubs/ptyfix).
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace LightMeter
{
    internal static class Program
    {
        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] private static extern int ioctl(int fd, int request, ref int value);
        [DllImport("libc")] private static extern int tcflush(int fd, int queue);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int symlink(string target, string link);
        [DllImport("libc")] private static extern int unlink(string path);

        private const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;
        private const int FIONREAD = 0x541B, TCIFLUSH = 0;
        private const int FRAME_PERIOD_MS = 200;
        private const int FRAME_LENGTH = 16;
        private const int UNREAD_FRAMES = 4;        // more unread than this: nobody reads, drop them

        private static volatile byte[] m_frame = null;

        private static int Main(string[] args)
        {
            string link = args.Length > 0 ? args[0] : "/dev/ttyUSB8";
            if (args.Length > 1 && !SetReading(args[1]))
            {
                return 1;
            }
            int master = posix_openpt(O_RDWR | O_NOCTTY | O_NONBLOCK);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
            {
                Console.Error.WriteLine("no pseudo-terminal");
                return 1;
            }
            string slave_name = Marshal.PtrToStringAnsi(ptsname(master));
            // the own slave handle keeps the pty up while the host has the port closed, and makes it raw
            int slave = open(slave_name, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            unlink(link);
            if (symlink(slave_name, link) != 0)
            {
                Console.Error.WriteLine("cannot link " + link + " to " + slave_name);
                return 1;
            }
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => unlink(link);
            Console.CancelKeyPress += (sender, e) => unlink(link);
            Console.WriteLine("light meter stand-in on " + link + " -> " + slave_name + "; type a reading in lux and Enter");

            new Thread(() => Stream(master, slave)) { IsBackground = true }.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                {
                    SetReading(line.Trim());
                }
            }
            // no more input: keep streaming the last reading
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// The frame for a reading: as many decimals as given (at most 3, fewer when the 8 digits
        /// would not hold them).
        /// </summary>
        private static bool SetReading(string text)
        {
            decimal lux;
            if (!decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out lux) || lux < 0)
            {
                Console.Error.WriteLine("not a reading in lux: " + text);
                return false;
            }
            int decimals = Math.Min(3, (decimal.GetBits(lux)[3] >> 16) & 0xFF);
            while (decimals > 0 && Math.Round(lux * Pow10(decimals)) > 99999999m)
            {
                decimals--;
            }
            decimal digits = Math.Round(lux * Pow10(decimals));
            if (digits > 99999999m)
            {
                Console.Error.WriteLine("over the meter's range: " + text);
                return false;
            }
            m_frame = Encoding.ASCII.GetBytes("\u0002" + "41" + "15" + "0" + decimals + ((long)digits).ToString("D8") + "\r");
            Console.WriteLine("reading " + (digits / Pow10(decimals)).ToString(CultureInfo.InvariantCulture) + " lx");
            return true;
        }

        private static decimal Pow10(int n)
        {
            decimal value = 1;
            for (int i = 0; i < n; i++)
            {
                value *= 10;
            }
            return value;
        }

        private static void Stream(int master, int slave)
        {
            byte[] input = new byte[256];
            while (true)
            {
                Thread.Sleep(FRAME_PERIOD_MS);
                // what the host sends (its "*IDN?" probe) is read and not answered: the meter only streams
                while ((long)read(master, input, (IntPtr)input.Length) > 0)
                {
                }
                byte[] frame = m_frame;
                if (frame == null)
                {
                    continue;
                }
                int unread = 0;
                if (ioctl(slave, FIONREAD, ref unread) == 0 && unread > UNREAD_FRAMES * FRAME_LENGTH)
                {
                    tcflush(slave, TCIFLUSH);
                }
                write(master, frame, (IntPtr)frame.Length);
            }
        }
    }
}
