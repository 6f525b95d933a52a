// Stand-in for "EIBA.Interop.Falcon", the COM interop library of the KNX association's Falcon driver, which
// cannot be had here. It holds only what FalconAccess (003) reaches by reflection to list and open KNX
// interfaces. The connection manager lists the KNX interfaces configured on this machine: the lines of
// "falcon_interfaces.txt" in the program's folder, each "name;{guid};parameters;flags" (no file: none).
// The licensed connection object accepts no licence key, so it always refuses to open. No group events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace EIBA.Interop.Falcon
{
    public enum ConnectionMode { ConnectionModeClosed, ConnectionModeRemoteConnectionless, ConnectionModeRemoteConnection }

    public enum DeviceOpenError { DeviceOpenErrorNoError, DeviceOpenErrorLicense }

    public interface IConnection
    {
        string TargetAddress { get; set; }
        ConnectionMode Mode { get; set; }
        int FirmwareDescriptor { get; }
        DeviceOpenError Open2(string edi, string parameters);
    }

    public class FalconConnection
    {
        public string Name;
        public Guid guidEdi;
        public string Parameters;
        public int fcmfFlags;
    }

    public class ConnectionManagerClass
    {
        private List<FalconConnection> m_connections = new List<FalconConnection>();

        public ConnectionManagerClass()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "falcon_interfaces.txt");
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(';');
                if (parts.Length < 4) continue;
                m_connections.Add(new FalconConnection { Name = parts[0], guidEdi = new Guid(parts[1]), Parameters = parts[2], fcmfFlags = int.Parse(parts[3]) });
            }
        }

        public int Count
        {
            get { return m_connections.Count; }
        }

        public FalconConnection Item(int index)
        {
            return m_connections[index];
        }

        /// <summary>
        /// Selection dialog: lists the configured interfaces and returns the chosen one, or null.
        /// </summary>
        public FalconConnection GetConnection(string caption, int flags)
        {
            if (m_connections.Count == 0) return null;
            using (Form form = new Form())
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill };
                foreach (FalconConnection connection in m_connections) list.Items.Add(connection.Name);
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Text = caption;
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if ((form.ShowDialog() == DialogResult.OK) && (list.SelectedIndex >= 0)) return m_connections[list.SelectedIndex];
            }
            return null;
        }
    }

    public static class ConnectionObjectFactory
    {
        public static IConnection CreateLicensedConnectionObject(string license, string computername)
        {
            return new cLicensedConnection();
        }

        /// <summary>
        /// No licence key is accepted here, so Open2 always refuses and the connection stays closed.
        /// </summary>
        private class cLicensedConnection : IConnection
        {
            public string TargetAddress { get; set; }

            public ConnectionMode Mode { get; set; }

            public int FirmwareDescriptor
            {
                get { throw new InvalidOperationException("connection not open"); }
            }

            public DeviceOpenError Open2(string edi, string parameters)
            {
                Mode = ConnectionMode.ConnectionModeClosed;
                return DeviceOpenError.DeviceOpenErrorLicense;
            }
        }
    }
}
