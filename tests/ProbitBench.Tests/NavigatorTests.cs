using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PelvoLia.StringTable;
using ProbitBench.CommunicationHandler.TimeStreamHandler;
using ProbitBench.Navigator;
using ProbitBench.ProbitFramework;
using Xunit;

namespace ProbitBench.Tests
{
    public class NavigatorTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Writes per-test logs the way a test run does (stream opened, closed and renamed with the
        /// result suffix), then browses their folder in the Your PC tab: the tree selection lists
        /// the logs, the folder counts take a replaced pass as replaced, and "Failed only" hides
        /// the passes.
        /// </summary>
        [Fact]
        public void YourPC_ListsPerTestLogsWithResultsFromTheirNames()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hT4_nav_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                cTimeStreamHandler streams = new cTimeStreamHandler();
                foreach (string suffix in new[] { " passed", " failed", " replaced passed" })
                {
                    string name = Path.Combine(dir, "Run 0001 9.3.1" + suffix.Replace(' ', '_'));
                    Assert.True(streams.OpenFilestream(48, name + ".xml", true, null));
                    string final_name = Path.Combine(dir, "Run 0001 9.3.1" + suffix + ".xml");
                    Assert.True(streams.CloseFilestream(48, ref final_name, 1000));
                }

                using (Form form = new Form())
                using (cNavigator navigator = new cNavigator())
                {
                    form.Controls.Add(navigator);
                    navigator.Init(null, 0, null);
                    form.Show();

                    // walk the folder tree down to the log folder as a user clicks it open
                    TreeView tree = Field<TreeView>(navigator, "YourPCDirectoryTreeView");
                    TreeNode node = tree.Nodes[0];
                    node.Expand();
                    node = node.Nodes[0];
                    foreach (string part in dir.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        node.Expand();
                        foreach (TreeNode sub in node.Nodes)
                            if (sub.Text == part) { node = sub; break; }
                    }
                    tree.SelectedNode = node;

                    cStringTable grid = Field<cStringTable>(navigator, "YourPCContentGrid");
                    PropertyGrid details = Field<PropertyGrid>(navigator, "YourPCDetailsGrid");
                    cNavigator.cNavigatorFileStatus status = (cNavigator.cNavigatorFileStatus)details.SelectedObject;
                    int max_lines = 0;
                    Assert.Equal(dir, status.Path);
                    Assert.Equal(3, grid.GetNumberOfLines(ref max_lines));
                    Assert.Equal(new[] { "3", "1", "1", "1" }, new[] { status.Total, status.Passed, status.Failed, status.Replaced });

                    Field<SkinDesign.PelvoLia.CheckBox.cCheckBox>(navigator, "ShowFailedOnlyCheck").Checked = true;
                    Assert.Equal(1, grid.GetNumberOfLines(ref max_lines));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// A device log's signal quality (format 6) with only the no-DALI-bus flag set reads back
        /// with that flag, which the Device logs tab shows as a physical error.
        /// </summary>
        [Fact]
        public void DeviceLogSignalQuality_KeepsTheNoDaliBusFlag()
        {
            // three 16-byte statistics, 6 bit timings, 5 counters and the supply byte: the physical flags at 75
            byte[] data = new byte[cProbitFramework.cReportFile.cDALIWorldSignalQuality.SIZE];
            data[75] = (byte)cProbitFramework.cReportFile.cDALIWorldSignalQuality.PHYSICAL_ERROR__NO_DALI_BUS_FLAG;
            cProbitFramework.cReportFile.cDALIWorldSignalQuality quality = new cProbitFramework.cReportFile.cDALIWorldSignalQuality();
            quality.Unpack(6, 0, new cProbitFramework.cMemoryBlock((uint)data.Length, data));
            Assert.True(quality.m_physical_error_occured__no_dali_bus);
        }

        /// <summary>
        /// A device of an old-format (0) report with a device error and no input error keeps its
        /// device error, and an input error is kept apart from it.
        /// </summary>
        [Fact]
        public void OldFormatReportDevice_KeepsDeviceAndInputErrorsApart()
        {
            // valid 4, 8 device class bytes, 8 error class bytes (device error 0, input error 3), reference 4
            byte[] data = new byte[cProbitFramework.cReportFile.cDALIReportDevice.SIZE__FORMAT_0];
            data[12 + 0] = 1;
            cProbitFramework.cReportFile.cDALIReportDevice device = new cProbitFramework.cReportFile.cDALIReportDevice();
            device.Unpack(0, 0, new cProbitFramework.cMemoryBlock((uint)data.Length, data));
            Assert.True(device.m_error_class[(int)cProbitFramework.cReportFile.eReportError_Class.DEVICE_ERROR_CLASS]);

            data[12 + 0] = 0;
            data[12 + 3] = 1;
            device.Unpack(0, 0, new cProbitFramework.cMemoryBlock((uint)data.Length, data));
            Assert.False(device.m_error_class[(int)cProbitFramework.cReportFile.eReportError_Class.DEVICE_ERROR_CLASS]);
        }
    }
}
