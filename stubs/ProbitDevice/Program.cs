// Stand-in for the Probit bus interface device (the USB-serial DALI interface these machines lack);
// it is not part of the program. It owns a pseudo-terminal, links it under a name the platform lists
// as a serial port (default /dev/ttyUSB9) and answers there as the device does: the 8-byte frame
// envelope with its checksum (001's cProbitFrame), one answer per command carrying the command's frame
// id, a rising packet index, frames of at most 129 bytes, payloads from the real ProbitConstants
// classes. It reports a Probit Lab2 (or the type it is started as, also named in the port's
// /dev/serial/by-id link as udev names a USB device) with firmware 4.15 and the development flag off, keeps the device
// and gear data the bench sets and returns them when asked, streams the bus timing (idle high) so
// that bench time runs and the bench sees the bus idle, and puts every DALI forward frame the bench
// sends onto that stream as bus levels, once a session loop (a session's timing blocks too, before
// its next forward frame). The bus is empty: no gear answers (the
// simulated gears of a Probit Gears hold their data only), unless started with `gear` last: then one
// DALI gear (the device under test, outside the program) is on the bus and answers there, a backward
// frame after the forward frame. The device challenge is acknowledged and never signed.
// Start (root, for the link in /dev):  mono stubs/ProbitDevice/bin/ProbitDevice.exe [/dev/ttyUSB9 [lab|lab2|gears [GEARS]] [gear]]
// The hardware type it reports is chosen by the second argument: lab (1), lab2 (5, default), gears (2).
// As a Probit Gears it simulates GEARS gears (default 4, at most 64): it keeps their data, one memory
// per gear segment (variable k is value k - 1 of it, a value not known empty in its place), and reports
// each change of it (GEAR_DATA_VALUE_CHANGE); a gear reset forgets the gear's data.
// The gear on the bus (IEC 62386-102) keeps DTR0, takes its short address from DTR0 by SET SHORT
// ADDRESS sent twice, and answers QUERY CONTROL GEAR PRESENT, QUERY CONTENT DTR0 and QUERY DEVICE TYPE
// (254: no part 2xx) sent to it: what a preamble and a BitLayer test's DTR0 read-back ask; nothing else.
// The bench opens the pty only with LD_PRELOAD=stubs/ptyfix/libptyfix.so (see stubs/ptyfix).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using ProbitAPI.Communication;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using static ProbitConstants.Probit.Defines.cInformationDataEnums;

namespace ProbitDevice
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
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int symlink(string target, string link);
        [DllImport("libc")] private static extern int unlink(string path);

        private const int O_RDWR = 2, O_NOCTTY = 0x100;
        private const int MAXIMUM_FRAME_SIZE = cProbitFrame.PROBIT_MAXIMUM_FRAME_SIZE + 1;
        private const ushort CHALLENGE = 0xDBCA;
        private const int TIMING_PERIOD_MS = 100;
        private const int DALI_TE = 417;                // half bit in µs (IEC 62386-101)
        private const byte STATUS_MARK = 0x04;          // ready for the next session

        // what the stand-in reports: Probit Lab2 (hw type 5) unless started as another type, firmware 0x3F = 4.15
        private static readonly Dictionary<string, byte> HW_TYPES = new Dictionary<string, byte>() { { "lab", 1 }, { "gears", 2 }, { "lab2", 5 } };
        private static byte HW_TYPE = 5;
        private const byte FW_VERSION = 0x3F;
        // a Probit Gears simulates gears on the bus: how many (4 unless started with another number;
        // 0: none, the bench reads out the bus), and their device types (bits 6 and 8: LED, colour)
        private static byte GEARS_SIMULATED = 4;
        private const ulong GEARS_DEVICE_TYPES = (1UL << 6) | (1UL << 8);
        // the gear on the bus, if started with `gear`: its DTR0 and short address (0xFF: none yet); it
        // answers 7 ms after the forward frame's last edge (the bench takes 5.5 ms to 10.5 ms)
        private static bool m_gear_on_bus = false;
        private static byte m_gear_dtr0 = 0;
        private static byte m_gear_short_address = 0xFF;
        private const int BACKWARD_SETTLING_TIME = 7000;

        private static int m_master;
        private static readonly object m_write_lock = new object();
        private static byte m_packet_index = 0;
        private static readonly Dictionary<string, cDeviceData> m_device_data = new Dictionary<string, cDeviceData>();
        // one memory per gear segment: its values in the segment's order (variable k is value k - 1)
        private static readonly Dictionary<string, List<aProbitDataType>> m_gear_data = new Dictionary<string, List<aProbitDataType>>();
        // the values a segment holds, segment by segment of the parts the bench reads whole (general,
        // control gear, device types 201, 202, 207 and 209, memory banks, memory data)
        private static readonly Dictionary<int, int[]> SEGMENT_LENGTHS = new Dictionary<int, int[]>() {
            { 0, new int[] { 38, 1 } }, { 2, new int[] { 3, 8, 2, 6, 28 } }, { 4, new int[] { 1 } }, { 5, new int[] { 12, 27, 9, 7 } },
            { 6, new int[] { 27, 14, 5, 3 } }, { 7, new int[] { 12, 9, 2, 2, 2, 4, 4, 4, 4, 28, 3 } }, { 8, new int[] { 6 } },
            { 9, new int[] { 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32 } } };
        private static readonly Queue<KeyValuePair<ushort, List<cTimingData>>> m_bus_frames = new Queue<KeyValuePair<ushort, List<cTimingData>>>();
        private static long m_bus_time = 0;             // µs of bus levels streamed so far: the device's clock
        private static readonly List<cTimingData> m_session_timing = new List<cTimingData>();

        private static int Main(string[] args)
        {
            if (args.Length > 2 && args[args.Length - 1] == "gear")
            {
                m_gear_on_bus = true;
                Array.Resize(ref args, args.Length - 1);
            }
            string link = args.Length > 0 ? args[0] : "/dev/ttyUSB9";
            if (args.Length > 1 && !HW_TYPES.TryGetValue(args[1], out HW_TYPE))
            {
                Console.Error.WriteLine("hardware type is one of: " + string.Join(", ", HW_TYPES.Keys));
                return 1;
            }
            if (args.Length > 2 && (!byte.TryParse(args[2], out GEARS_SIMULATED) || GEARS_SIMULATED > cGearsAddressMask.MAX_GEARS))
            {
                Console.Error.WriteLine("simulated gears are 0 to " + cGearsAddressMask.MAX_GEARS);
                return 1;
            }
            m_master = posix_openpt(O_RDWR | O_NOCTTY);
            if (m_master < 0 || grantpt(m_master) != 0 || unlockpt(m_master) != 0)
            {
                Console.Error.WriteLine("no pseudo-terminal");
                return 1;
            }
            string slave_name = Marshal.PtrToStringAnsi(ptsname(m_master));
            // the own slave handle keeps the pty up while the bench has the port closed, and makes it raw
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
            // udev also links a USB serial port under its product name, where the port scan reads it
            string by_id = "/dev/serial/by-id/usb-Probit_" + ProbitAPI.cProbitConnectionInfo.GetHardwareName((ProbitAPI.Global.Defines.eHardwareDeviceType)HW_TYPE)
                + "_" + System.IO.Path.GetFileName(link) + "-if00-port0";
            System.IO.Directory.CreateDirectory("/dev/serial/by-id");
            unlink(by_id);
            symlink(link, by_id);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => { unlink(link); unlink(by_id); };
            Console.CancelKeyPress += (sender, e) => { unlink(link); unlink(by_id); };
            Console.WriteLine("Probit stand-in (hardware type " + HW_TYPE + ", firmware 4.15" + (m_gear_on_bus ? ", a gear on the bus" : "") + ") on " + link + " -> " + slave_name);

            new Thread(StreamTiming) { IsBackground = true }.Start();
            Receive();
            return 0;
        }

        // ---- host -> device ----

        private static void Receive()
        {
            List<byte> buffer = new List<byte>();
            byte[] data = new byte[4096];
            while (true)
            {
                long count = (long)read(m_master, data, (IntPtr)data.Length);
                if (count <= 0)
                {
                    Thread.Sleep(10);
                    continue;
                }
                for (int i = 0; i < count; i++)
                {
                    buffer.Add(data[i]);
                }
                while (buffer.Count >= cProbitFrame.PROBIT_OVERHEAD_SIZE)
                {
                    ushort header = (ushort)(buffer[0] | buffer[1] << 8);
                    ushort frame_id = (ushort)(buffer[2] | buffer[3] << 8);
                    int length = buffer[4] | buffer[5] << 8;
                    if (length < cProbitFrame.PROBIT_OVERHEAD_SIZE || !IsCommand(header))
                    {
                        buffer.RemoveAt(0);     // resync
                        continue;
                    }
                    if (buffer.Count < length)
                    {
                        break;
                    }
                    byte checksum = 0;
                    for (int i = 0; i < length; i++)
                    {
                        checksum += i == 7 ? (byte)0 : buffer[i];
                    }
                    if (checksum != buffer[7])
                    {
                        buffer.RemoveAt(0);
                        continue;
                    }
                    List<byte> payload = buffer.GetRange(cProbitFrame.PROBIT_OVERHEAD_SIZE, length - cProbitFrame.PROBIT_OVERHEAD_SIZE);
                    buffer.RemoveRange(0, length);
                    try
                    {
                        Execute(header, frame_id, payload);
                    }
                    catch (Exception e)
                    {
                        // a payload that does not parse is refused, as the device does
                        Console.Error.WriteLine("command 0x" + header.ToString("X4") + ": " + e.Message);
                        Send(cProbitFrame.eProbitAnswerAndUpdate.NOT_ACKNOWLEDGE, frame_id);
                    }
                }
            }
        }

        private static bool IsCommand(ushort header)
        {
            return header == CHALLENGE || Enum.IsDefined(typeof(cProbitFrame.eProbitCommand), (int)header);
        }

        private static T Take<T>(List<byte> payload) where T : aProbitDataType
        {
            bool is_multi_data;
            T value = (T)aProbitDataType.FromBytes(payload, true, typeof(T), out is_multi_data);
            if (value == null)
            {
                throw new ArgumentException("short payload");
            }
            return value;
        }

        private static List<T> TakeList<T>(List<byte> payload) where T : aProbitDataType
        {
            bool is_multi_data;
            List<aProbitDataType> values = (List<aProbitDataType>)aProbitDataType.FromBytes(payload, true, typeof(List<T>), out is_multi_data);
            if (values == null)
            {
                throw new ArgumentException("bad list");
            }
            return values.ConvertAll(value => (T)value);
        }

        private static void Execute(ushort header, ushort frame_id, List<byte> payload)
        {
            switch (header == CHALLENGE ? cProbitFrame.eProbitCommand.UNKNOWN : (cProbitFrame.eProbitCommand)header)
            {
                case cProbitFrame.eProbitCommand.GET_DEVICE_INFORMATION:
                    Send(cProbitFrame.eProbitAnswerAndUpdate.DEVICE_INFORMATION, frame_id, GetInformation((eInformationType)Take<cUChar>(payload).m_value));
                    return;
                case cProbitFrame.eProbitCommand.SET_DEVICE_DATA_VALUE:
                    lock (m_device_data)
                    {
                        foreach (cDeviceData device_data in TakeList<cDeviceData>(payload))
                        {
                            m_device_data[device_data.m_data_type.ToString()] = device_data;
                        }
                    }
                    break;
                case cProbitFrame.eProbitCommand.GET_DEVICE_DATA_VALUE:
                    {
                        List<aProbitDataType> answer = new List<aProbitDataType>();
                        lock (m_device_data)
                        {
                            foreach (cDeviceDataType data_type in TakeList<cDeviceDataType>(payload))
                            {
                                cDeviceData device_data;
                                answer.Add(m_device_data.TryGetValue(data_type.ToString(), out device_data) ? device_data : new cDeviceData(data_type, new List<aProbitDataType>()));
                            }
                        }
                        Send(cProbitFrame.eProbitAnswerAndUpdate.DEVICE_DATA_VALUE, frame_id, answer.ToArray());
                        return;
                    }
                case cProbitFrame.eProbitCommand.SET_GEAR_DATA_VALUE:
                    {
                        Take<cUShort>(payload);
                        cGearsAddressMask gears = Take<cGearsAddressMask>(payload);
                        List<KeyValuePair<int, cGearData>> changes = StoreGearData(gears, TakeList<cGearData>(payload));
                        Send(cProbitFrame.eProbitAnswerAndUpdate.ACKNOWLEDGE, frame_id);
                        ReportGearData(changes);
                        return;
                    }
                case cProbitFrame.eProbitCommand.SET_GEAR_DATA_MEMORY:
                    {
                        Take<cUShort>(payload);
                        cGearsAddressMask gears = Take<cGearsAddressMask>(payload);
                        Take<cULongLong>(payload);
                        List<KeyValuePair<int, cGearData>> changes = StoreGearData(gears, new List<cGearData>() { Take<cGearData>(payload) });
                        Send(cProbitFrame.eProbitAnswerAndUpdate.ACKNOWLEDGE, frame_id);
                        ReportGearData(changes);
                        return;
                    }
                case cProbitFrame.eProbitCommand.RESET_GEAR:
                    // the gears start again from their power-on state, with no value set
                    lock (m_gear_data)
                    {
                        foreach (int gear in Take<cGearsAddressMask>(payload).GetAddressList())
                        {
                            foreach (string key in new List<string>(m_gear_data.Keys))
                            {
                                if (key.StartsWith(GearKey(gear, null)))
                                {
                                    m_gear_data.Remove(key);
                                }
                            }
                        }
                    }
                    break;
                case cProbitFrame.eProbitCommand.GET_GEAR_DATA_VALUE:
                    {
                        cUChar gear = Take<cUChar>(payload);
                        List<aProbitDataType> answer = new List<aProbitDataType>() { gear };
                        lock (m_gear_data)
                        {
                            foreach (cGearDataType data_type in TakeList<cGearDataType>(payload))
                            {
                                // data it holds no value of is left out of the answer
                                cGearData gear_data = ReadGearData(gear.m_value, data_type);
                                if (gear_data != null)
                                {
                                    answer.Add(gear_data);
                                }
                            }
                        }
                        Send(cProbitFrame.eProbitAnswerAndUpdate.GEAR_DATA_VALUE, frame_id, answer.ToArray());
                        return;
                    }
                case cProbitFrame.eProbitCommand.GET_STORAGE_INFORMATION:
                    // no storage
                    Send(cProbitFrame.eProbitAnswerAndUpdate.STORAGE_INFORMATION, frame_id, new cStorageInformationData());
                    return;
                case cProbitFrame.eProbitCommand.BUILD_SESSION_BUFFER_TIMING:
                    {
                        bool clear_buffer = Take<cBool>(payload).m_value;
                        cSessionControl session = Take<cSessionControl>(payload);
                        PutTimingOnBus(clear_buffer, session, TakeList<cTimingData>(payload));
                        break;
                    }
                case cProbitFrame.eProbitCommand.BUILD_SESSION_BUFFER_BIT_FRAME:
                    {
                        Take<cBool>(payload);
                        cSessionControl session = Take<cSessionControl>(payload);
                        PutOnBus(session, Take<cBitFrameData>(payload));
                        break;
                    }
                case cProbitFrame.eProbitCommand.ADD_SESSION_PIPE_BIT_FRAME:
                    {
                        Take<cBool>(payload);
                        Take<cBool>(payload);
                        cSessionControl session = Take<cSessionControl>(payload);
                        PutOnBus(session, Take<cBitFrameData>(payload));
                        break;
                    }
                case cProbitFrame.eProbitCommand.REBOOT_DEVICE:
                    Send(cProbitFrame.eProbitAnswerAndUpdate.ACKNOWLEDGE, frame_id);
                    Send(cProbitFrame.eProbitAnswerAndUpdate.BOOT_COMPLETE, 0);
                    return;
            }
            // every other command, the challenge included, is acknowledged
            Send(cProbitFrame.eProbitAnswerAndUpdate.ACKNOWLEDGE, frame_id);
        }

        /// <summary>
        /// The gear number, then the segment the data lies in: part, segment (none: the prefix of
        /// all the gear's data). The category names the segment's kind only: the bench reads a
        /// segment by its number, whatever category it was written with.
        /// </summary>
        private static string GearKey(int gear, cGearDataType data_type)
        {
            List<byte> bytes = new List<byte>() { (byte)gear };
            if (data_type != null)
            {
                bytes.AddRange(new byte[] { (byte)data_type.m_part, data_type.m_segment });
            }
            return BitConverter.ToString(bytes.ToArray()) + "-";
        }

        /// <summary>
        /// Keeps the gear data in the gear's segment: a write of the whole segment (variable 0) sets
        /// it, a write of variable k its value k - 1. Returns what changed, gear by gear.
        /// </summary>
        private static List<KeyValuePair<int, cGearData>> StoreGearData(cGearsAddressMask gears, List<cGearData> gear_data_list)
        {
            List<KeyValuePair<int, cGearData>> changes = new List<KeyValuePair<int, cGearData>>();
            lock (m_gear_data)
            {
                foreach (int gear in gears.GetAddressList())
                {
                    foreach (cGearData gear_data in gear_data_list)
                    {
                        cGearData stored = ReadGearData(gear, gear_data.m_data_type);
                        if (stored == null || gear_data.Compare(stored) != 0)
                        {
                            changes.Add(new KeyValuePair<int, cGearData>(gear, gear_data));
                        }
                        string key = GearKey(gear, gear_data.m_data_type);
                        int variable = gear_data.m_data_type.m_variable_index;
                        if (variable == 0 || !m_gear_data.ContainsKey(key))
                        {
                            m_gear_data[key] = variable == 0 ? new List<aProbitDataType>(gear_data.m_values) : new List<aProbitDataType>();
                        }
                        while (m_gear_data[key].Count < variable)
                        {
                            m_gear_data[key].Add(null);
                        }
                        if (variable > 0)
                        {
                            m_gear_data[key][variable - 1] = gear_data.m_values[0];
                        }
                    }
                }
            }
            return changes;
        }

        /// <summary>
        /// A gear's data as the device answers it: the whole segment (variable 0) with the values
        /// it holds, a value not known empty in its place; variable k its value k - 1. Null when it
        /// holds no value of it.
        /// </summary>
        private static cGearData ReadGearData(int gear, cGearDataType data_type)
        {
            List<aProbitDataType> segment;
            int variable = data_type.m_variable_index;
            if (!m_gear_data.TryGetValue(GearKey(gear, data_type), out segment) || variable > segment.Count || (variable > 0 && segment[variable - 1] == null))
            {
                return null;
            }
            if (variable > 0)
            {
                return new cGearData(data_type, new List<aProbitDataType>() { segment[variable - 1] });
            }
            List<aProbitDataType> values = new List<aProbitDataType>(segment);
            int[] lengths;
            if (SEGMENT_LENGTHS.TryGetValue((int)data_type.m_part, out lengths) && data_type.m_segment < lengths.Length)
            {
                while (values.Count < lengths[data_type.m_segment])
                {
                    values.Add(null);
                }
            }
            return new cGearData(data_type, values);
        }

        /// <summary>
        /// A changed gear value is reported as the device does: GEAR_DATA_VALUE_CHANGE with the
        /// device's time, the gear and its data, one value a frame.
        /// </summary>
        private static void ReportGearData(List<KeyValuePair<int, cGearData>> changes)
        {
            foreach (KeyValuePair<int, cGearData> change in changes)
            {
                Send(cProbitFrame.eProbitAnswerAndUpdate.GEAR_DATA_VALUE_CHANGE, 0, new cULongLong((ulong)Interlocked.Read(ref m_bus_time)), new cUChar((byte)change.Key), change.Value);
            }
        }

        /// <summary>
        /// The bench parses three kinds: the hardware version (type, firmware, date, id, status,
        /// frame length), the capabilities (gears, device types, function blocks, gear features) and
        /// the development information (flag, date, id, 7 bytes). Other kinds carry no values here.
        /// </summary>
        private static cInformationData GetInformation(eInformationType requested)
        {
            if (requested == eInformationType.DE_INFO_GET_HW_VERSION)
            {
                return new cInformationData(requested, new cUChar(HW_TYPE), new cUChar(FW_VERSION),
                    new cUShort(2024), new cUChar(1), new cUChar(1), new cUShort(1), new cUShort(0), new cUShort(MAXIMUM_FRAME_SIZE));
            }
            if (requested == eInformationType.DE_INFO_GET_HW_CAPABILITIES)
            {
                // simulated gears only on a Probit Gears, nothing beyond the bus interface
                bool gears = HW_TYPE == HW_TYPES["gears"];
                return new cInformationData(requested, new cUChar(gears ? GEARS_SIMULATED : (byte)0), new cULongLong(gears ? GEARS_DEVICE_TYPES : 0), new cULongLong(0), new cULongLong(0));
            }
            if (requested == eInformationType.DE_INFO_GET_INFORMATION_DATA)
            {
                return new cInformationData(requested, new cBool(false), new cUShort(2024), new cUChar(1), new cUChar(1), new cUChar(0),
                    new cUChar(0), new cUChar(0), new cUChar(0), new cUChar(0), new cUChar(0), new cUChar(0), new cUChar(0));
            }
            return new cInformationData(requested);
        }

        // ---- device -> host ----

        private static void Send(cProbitFrame.eProbitAnswerAndUpdate header, ushort frame_id, params aProbitDataType[] data)
        {
            List<aProbitDataType> parameters = new List<aProbitDataType>(data);
            List<byte> bytes = new List<byte>();
            lock (m_write_lock)
            {
                cProbitFrame frame = new cProbitFrame((ushort)header, frame_id, 0, 0, 0, parameters);
                frame.SetFrameValid(m_packet_index);
                frame.ToBytes(bytes);
                // a longer frame would be thrown away by the host: trailing list entries are left out
                while (bytes.Count > MAXIMUM_FRAME_SIZE && parameters.Count > 1)
                {
                    parameters.RemoveAt(parameters.Count - 1);
                    frame.SetFrameValid(m_packet_index);
                    bytes.Clear();
                    frame.ToBytes(bytes);
                }
                m_packet_index++;
                write(m_master, bytes.ToArray(), (IntPtr)bytes.Count);
            }
        }

        /// <summary>
        /// A session's timing blocks, bus levels as the bench gives them: they go on the bus before
        /// the session's next forward frame, or with the block that carries the session loops.
        /// </summary>
        private static void PutTimingOnBus(bool clear_buffer, cSessionControl session, List<cTimingData> timings)
        {
            if (clear_buffer)
            {
                m_session_timing.Clear();
            }
            m_session_timing.AddRange(timings);
            if (session.m_session_loops > 0)
            {
                lock (m_bus_frames)
                {
                    m_bus_frames.Enqueue(new KeyValuePair<ushort, List<cTimingData>>(session.m_session_id, new List<cTimingData>(m_session_timing)));
                }
                m_session_timing.Clear();
            }
        }

        /// <summary>
        /// A forward frame as bus levels (Manchester, a 1 is low then high), then its stop bits; once
        /// a session loop, the loops apart by the session's idle time before other loops. The gear's
        /// answer follows as a backward frame: start bit and 8 bits, then two stop bits.
        /// </summary>
        private static void PutOnBus(cSessionControl session, cBitFrameData bit_frame)
        {
            int te_high = bit_frame.m_te_high > 0 ? bit_frame.m_te_high : DALI_TE;
            int te_low = bit_frame.m_te_low > 0 ? bit_frame.m_te_low : DALI_TE;
            List<cTimingData> levels = new List<cTimingData>(m_session_timing);
            m_session_timing.Clear();
            for (int loop = 0; loop < Math.Max(1, session.m_session_loops); loop++)
            {
                if (loop > 0)
                {
                    AddLevel(levels, bit_frame.m_idle_high, (int)(session.m_minimum_idle_time_before_other_session_loops ?? 0));
                }
                AddBits(levels, bit_frame.m_frame, bit_frame.m_number_of_bits, te_high, te_low);
                AddLevel(levels, bit_frame.m_idle_high, Math.Max(1, (int)bit_frame.m_stop_bits) * 2 * te_high);
            }
            byte? answer = GearAnswer(bit_frame, session.m_session_loops);
            if (answer.HasValue)
            {
                AddLevel(levels, true, Math.Max(0, BACKWARD_SETTLING_TIME - levels[levels.Count - 1].m_duration));
                AddBits(levels, 0x100UL | answer.Value, 9, DALI_TE, DALI_TE);
                AddLevel(levels, true, 4 * DALI_TE);
            }
            lock (m_bus_frames)
            {
                m_bus_frames.Enqueue(new KeyValuePair<ushort, List<cTimingData>>(session.m_session_id, levels));
            }
        }

        private static void AddBits(List<cTimingData> levels, ulong frame, int number_of_bits, int te_high, int te_low)
        {
            for (int bit = number_of_bits - 1; bit >= 0; bit--)
            {
                bool one = ((frame >> bit) & 1) != 0;
                AddLevel(levels, !one, one ? te_low : te_high);
                AddLevel(levels, one, one ? te_high : te_low);
            }
        }

        /// <summary>
        /// The gear on the bus takes a forward frame of start bit and 16 bits, as a gear does: DTR0
        /// (special command), then the commands sent to it (broadcast, unaddressed broadcast while
        /// it has no short address, or its short address; no groups). Its answer, or null.
        /// </summary>
        private static byte? GearAnswer(cBitFrameData bit_frame, int loops)
        {
            if (!m_gear_on_bus || bit_frame.m_number_of_bits != 17)
            {
                return null;
            }
            byte address = (byte)(bit_frame.m_frame >> 8);
            byte opcode = (byte)bit_frame.m_frame;
            if ((eDALICommand2)(0x100 | address) == eDALICommand2.DTR0)
            {
                m_gear_dtr0 = opcode;
                return null;
            }
            if ((address & 1) == 0 || (address != 0xFF && !(address == 0xFD && m_gear_short_address == 0xFF) && address >> 1 != m_gear_short_address))
            {
                return null;
            }
            switch ((eDALICommand2)opcode)
            {
                case eDALICommand2.SET_SHORT_ADDRESS:
                    // a configuration command counts only when sent twice; DTR0 is 0AAAAAA1, or 0xFF (none)
                    if (loops > 1 && (m_gear_dtr0 == 0xFF || (m_gear_dtr0 & 0x81) == 0x01))
                    {
                        m_gear_short_address = m_gear_dtr0 == 0xFF ? (byte)0xFF : (byte)(m_gear_dtr0 >> 1);
                    }
                    return null;
                case eDALICommand2.QUERY_CONTROL_GEAR_PRESENT:
                    return 0xFF;
                case eDALICommand2.QUERY_CONTENT_DTR0:
                    return m_gear_dtr0;
                case eDALICommand2.QUERY_DEVICE_TYPE:
                    return 254;
            }
            return null;
        }

        private static void AddLevel(List<cTimingData> levels, bool high, int duration)
        {
            if (levels.Count > 0 && levels[levels.Count - 1].m_high == high)
            {
                duration += levels[levels.Count - 1].m_duration;
                levels.RemoveAt(levels.Count - 1);
            }
            levels.Add(new cTimingData(duration, high));
        }

        /// <summary>
        /// Bus levels as TIMING_DATA frames: the frame id is the session on the bus (0: none) and
        /// the mark bit says the device is ready for the next one.
        /// </summary>
        private static void SendTiming(ushort session_id, byte status, List<cTimingData> levels)
        {
            int per_frame = (MAXIMUM_FRAME_SIZE - cProbitFrame.PROBIT_OVERHEAD_SIZE - 1) / 2;
            for (int first = 0; first == 0 || first < levels.Count; first += per_frame)
            {
                List<aProbitDataType> data = new List<aProbitDataType>() { new cUChar(status) };
                data.AddRange(levels.GetRange(first, Math.Min(per_frame, levels.Count - first)));
                Send(cProbitFrame.eProbitAnswerAndUpdate.TIMING_DATA, session_id, data.ToArray());
            }
        }

        private static void StreamTiming()
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (true)
            {
                Thread.Sleep(TIMING_PERIOD_MS);
                long now = clock.ElapsedTicks * 1000000 / Stopwatch.Frequency;
                List<cTimingData> idle = new List<cTimingData>();
                for (; now - m_bus_time > 0; Interlocked.Add(ref m_bus_time, idle[idle.Count - 1].m_duration))
                {
                    idle.Add(new cTimingData((int)Math.Min(now - m_bus_time, 0x7FFF), true));
                }
                SendTiming(0, STATUS_MARK, idle);
                KeyValuePair<ushort, List<cTimingData>> bus_frame;
                lock (m_bus_frames)
                {
                    if (m_bus_frames.Count == 0)
                    {
                        continue;
                    }
                    bus_frame = m_bus_frames.Dequeue();
                }
                SendTiming(bus_frame.Key, 0, bus_frame.Value);
                foreach (cTimingData level in bus_frame.Value)
                {
                    Interlocked.Add(ref m_bus_time, level.m_duration);
                }
            }
        }
    }
}
