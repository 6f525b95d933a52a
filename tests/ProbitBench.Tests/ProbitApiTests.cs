using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using ProbitAPI;
using ProbitAPI.Communication;
using ProbitAPI.Global;
using ProbitConstants.Probit.GearsDefines;
using Xunit;

namespace ProbitBench.Tests
{
    /// <summary>
    /// A pseudo-terminal: the test plays the device on the master end, the code under test opens
    /// the slave end (or a link to it) as its serial port. Mono opens a pty as a serial port only
    /// with stubs/ptyfix preloaded (LD_PRELOAD).
    /// </summary>
    internal sealed class cTestPty : IDisposable
    {
        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int symlink(string target, string link);
        [DllImport("libc")] private static extern int unlink(string path);

        private const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;
        private readonly int m_master;
        private readonly int m_slave;
        private readonly string m_link;
        public readonly string m_port_name;

        public cTestPty(string link = null)
        {
            m_master = posix_openpt(O_RDWR | O_NOCTTY | O_NONBLOCK);
            grantpt(m_master);
            unlockpt(m_master);
            m_port_name = Marshal.PtrToStringAnsi(ptsname(m_master));
            // an own slave handle keeps the pair alive while the port is closed, and makes it raw
            m_slave = open(m_port_name, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(m_slave, termios);
            cfmakeraw(termios);
            tcsetattr(m_slave, 0, termios);
            if (link != null)
            {
                unlink(link);
                Assert.Equal(0, symlink(m_port_name, link));
                m_link = link;
                m_port_name = link;
            }
        }

        public void Write(List<byte> data)
        {
            write(m_master, data.ToArray(), (IntPtr)data.Count);
        }

        /// <summary>
        /// Reads what the port's user sent until count bytes came or the time is over.
        /// </summary>
        public List<byte> Read(int count, int timeout_ms)
        {
            List<byte> data = new List<byte>();
            byte[] buffer = new byte[256];
            DateTime end = DateTime.Now.AddMilliseconds(timeout_ms);
            while (data.Count < count && DateTime.Now < end)
            {
                long n = (long)read(m_master, buffer, (IntPtr)buffer.Length);
                for (int i = 0; i < n; i++)
                {
                    data.Add(buffer[i]);
                }
                if (n <= 0)
                {
                    Thread.Sleep(10);
                }
            }
            return data;
        }

        public void Dispose()
        {
            if (m_link != null)
            {
                unlink(m_link);
            }
            close(m_slave);
            close(m_master);
        }

        /// <summary>
        /// A device frame as the Probit device sends it (header, id, length, packet index, checksum).
        /// </summary>
        public static List<byte> DeviceFrame(cProbitFrame.eProbitAnswerAndUpdate header, ushort frame_id, byte packet_index, params aProbitDataType[] data)
        {
            cProbitFrame frame = new cProbitFrame((ushort)header, frame_id, 0, 0, 0, new List<aProbitDataType>(data));
            frame.SetFrameValid(packet_index);
            List<byte> bytes = new List<byte>();
            frame.ToBytes(bytes);
            return bytes;
        }
    }

    public class ProbitApiTests
    {
        private static cProbitConnectionInfo Lab2At(string port_name)
        {
            return new cProbitConnectionInfo(Defines.ePhysicalLayerType.COMPORT, Defines.eHardwareDeviceType.PROBIT_LAB2, port_name, "test", false, true);
        }

        [Fact]
        public void CommandIsFramedAndOnlyItsOwnValidAnswerCompletesIt()
        {
            using (cTestPty device = new cTestPty())
            {
                cProbitAPI api = new cProbitAPI();
                BlockingCollection<Tuple<Defines.eProbitAnswerResult, List<object>>> answers = new BlockingCollection<Tuple<Defines.eProbitAnswerResult, List<object>>>();
                Assert.True(api.Init());
                api.AddAnswerReceiveEvent((result, parameters) => answers.Add(Tuple.Create(result, parameters)));
                Assert.True(api.ConnectToProbit(Lab2At(device.m_port_name), ""));
                try
                {
                    api.SetRetries(0);
                    api.SetFrameID(0x0201);
                    Assert.Equal(Defines.eProbitResult.OK, api.SetConnectionMode(true));
                    // header 0x0401, id 0x0201, length 9, index 0, checksum, cBool true
                    Assert.Equal(new byte[] { 0x01, 0x04, 0x01, 0x02, 0x09, 0x00, 0x00, 0x12, 0x01 }, device.Read(9, 2000));

                    List<byte> broken = cTestPty.DeviceFrame(cProbitFrame.eProbitAnswerAndUpdate.ACKNOWLEDGE, 0x0201, 0);
                    broken[7]++;
                    device.Write(broken);
                    device.Write(cTestPty.DeviceFrame(cProbitFrame.eProbitAnswerAndUpdate.ACKNOWLEDGE, 0x0305, 1));
                    device.Write(cTestPty.DeviceFrame(cProbitFrame.eProbitAnswerAndUpdate.ACKNOWLEDGE, 0x0201, 2));

                    Tuple<Defines.eProbitAnswerResult, List<object>> answer;
                    // an acknowledge of another command is passed on with -1 retries
                    Assert.True(answers.TryTake(out answer, 2000));
                    Assert.Equal(Defines.eProbitAnswerResult.ANSWERMSG_OK, answer.Item1);
                    Assert.Equal(new object[] { -1, 0x0305 }, answer.Item2.GetRange(0, 2));
                    Assert.True(answers.TryTake(out answer, 2000));
                    Assert.Equal(new object[] { 0, 0x0201 }, answer.Item2.GetRange(0, 2));
                    Assert.False(answers.TryTake(out answer, 300));
                    int checksum_errors = 0, syncs = 0;
                    api.GetCommunicationCounter(ref checksum_errors, ref syncs);
                    Assert.Equal(1, checksum_errors);

                    // no answer at all: the API reports the timeout for the command's frame id
                    api.SetFrameID(0x0202);
                    Assert.Equal(Defines.eProbitResult.OK, api.ResetDevice());
                    Assert.Equal(8, device.Read(8, 2000).Count);
                    Assert.False(answers.TryTake(out answer, cProbitAPI.DEFAULT_TRANSMIT_TIMEOUT - 500));
                    Assert.True(answers.TryTake(out answer, 2000));
                    Assert.Equal(Defines.eProbitAnswerResult.TIMEOUT, answer.Item1);
                }
                finally
                {
                    api.Uninit();
                }
            }
        }

        [Fact]
        public void ScanWithoutWmiListsOnlyPortsOnWhichTheDeviceStreams()
        {
            using (cTestPty streaming = new cTestPty("/dev/ttyUSB97"))
            using (cTestPty silent = new cTestPty("/dev/ttyUSB98"))
            {
                bool stream = true;
                Thread device = new Thread(() =>
                {
                    for (byte index = 0; Volatile.Read(ref stream); index++)
                    {
                        streaming.Write(cTestPty.DeviceFrame(cProbitFrame.eProbitAnswerAndUpdate.TIMING_DATA, 0, index, new cUChar(4)));
                        Thread.Sleep(50);
                    }
                });
                device.Start();
                cProbitAPI api = new cProbitAPI();
                List<cProbitConnectionInfo> list = new List<cProbitConnectionInfo>();
                try
                {
                    Assert.True(api.Init());
                    Assert.True(api.GetProbitList(list));
                }
                finally
                {
                    Volatile.Write(ref stream, false);
                    device.Join();
                    api.Uninit();
                }
                Assert.Contains(list, probit => probit.m_device_comport_name == "/dev/ttyUSB97" && probit.IsConnectable
                    && probit.m_device_type == Defines.eHardwareDeviceType.PROBIT_LAB2);
                Assert.DoesNotContain(list, probit => probit.m_device_comport_name == "/dev/ttyUSB98");
            }
        }
    }
}
