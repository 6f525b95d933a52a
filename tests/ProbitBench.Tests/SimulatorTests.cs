using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ProbitAPI;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.ProbitFramework;
using ProbitBench.Simulator;
using ProbitBench.SimulatorFramework;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using Xunit;

namespace ProbitBench.Tests
{
    public class SimulatorTests
    {
        private const string LINK = "/dev/ttyUSB65";

        // The Simulator window offline (local simulation): gears edited, Save (ExportSimulator),
        // then Load (reset, ImportSimulator, Merge into a copy whose world the window takes over).
        [Fact]
        public void SavedGearSetComesBackOnLoad()
        {
            string file = Path.Combine(Path.GetTempPath(), "hT5_gears_" + Guid.NewGuid().ToString("N") + ".xml");
            cCommunicationHandler com_handler = cGlobalApplication.m_com_handler;
            cGlobalApplication.m_com_handler = new cCommunicationHandler();
            cSimulatorFramework.Init(true);
            cSimulator simulator = new cSimulator();
            try
            {
                simulator.Init(null, null);
                simulator.SetOnline(eSystemState.OFFLINE, true);
                Assert.True(cSimulatorFramework.m_simulator.UseLocalSimulation);

                cDALIWorld world = cSimulatorFramework.m_simulator.World;
                world.m_gear_list[0].m_property_access.PowerOnLevel = 77;
                cGear gear = world.m_gear_list[3];
                gear.m_207.m_fast_fade_time = 9;
                gear.m_209.m_scene_colour[5] = new cColourInfo(cColourEnums.eColourType.COLOUR_TYPE_TC, 0, 250, 0, 0, 0, 0, 0);
                gear.m_209.m_coolest = 160;
                gear.m_memory_banks.m_bank1_memory_value[4] = 0x5A;
                cSimulatorLoader.ExportSimulator(cSimulatorFramework.m_simulator, file);

                typeof(cSimulator).GetMethod("LoadSimulatorFromFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(simulator, new object[] { file, true });

                world = cSimulatorFramework.m_simulator.World;
                cGear gear0 = world.m_gear_list[0];
                cGear gear3 = world.m_gear_list[3];
                Assert.Equal((byte)77, gear0.m_property_access.PowerOnLevel);
                Assert.True(gear3.DT209Supported);
                Assert.Equal((byte)9, gear3.m_207.m_fast_fade_time);
                Assert.Equal((ushort)250, gear3.m_209.m_scene_colour[5].m_v[0]);
                Assert.Equal((ushort)160, gear3.m_209.m_coolest);
                Assert.Equal((byte)0x5A, gear3.m_memory_banks.m_bank1_memory_value[4]);
                Assert.Equal((byte)254, gear3.m_property_access.PowerOnLevel);
                Assert.Equal((byte)254, world.m_gear_list[1].m_property_access.PowerOnLevel);

                // the rebuilt gear grid keeps its fixed Visible column
                DataGridView grid = (DataGridView)typeof(cSimulator).GetField("GearDataGridView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(simulator);
                Assert.Equal("Visible", grid.Columns[0].Name);
            }
            finally
            {
                simulator.Dispose();
                cSimulatorFramework.Uninit(true);
                cGlobalApplication.m_com_handler = com_handler;
                File.Delete(file);
            }
        }

        // Save into a folder that does not exist: the failure reaches the caller
        [Fact]
        public void SaveThatCannotWriteItsFileFails()
        {
            cSimulatorObject simulator = new cSimulatorObject();
            simulator.Init(true, false);
            string file = Path.Combine(Path.GetTempPath(), "hE_missing_" + Guid.NewGuid().ToString("N"), "gears.xml");
            Assert.ThrowsAny<Exception>(() => cSimulatorLoader.ExportSimulator(simulator, file));
        }

        // The Simulator online on the stand-in as a Probit Gears with 2 gears (its gears listed);
        // body gets a file to save to.
        private static void OnGearsDevice(string name, Action<string> body)
        {
            string file = Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N") + ".xml");
            cCommunicationHandler com_handler = cGlobalApplication.m_com_handler;
            Process device = OnlineTests.StartStandIn(LINK + " gears 2");
            OnlineTests.DropProbitInterface();
            cGlobalApplication.m_com_handler = new cCommunicationHandler();
            cSimulatorFramework.Init(true);
            try
            {
                OnlineTests.Connect(LINK);
                OnlineTests.WaitFor(() => !cSimulatorFramework.m_simulator.UseLocalSimulation);
                body(file);
            }
            finally
            {
                OnlineTests.Disconnect(device, LINK);
                cSimulatorFramework.m_simulator.Uninit();
                cSimulatorFramework.Uninit(true);
                cGlobalApplication.m_com_handler = com_handler;
                File.Delete(file);
            }
        }

        // The Simulator with a Gears device's gears (the stand-in as a Probit Gears with 2 gears):
        // what the device has not reported is not known (n.a.); values set into the device are
        // read back at its power-up; Save writes the gears' known values only, and they load back.
        [Fact]
        public void SaveWithUnknownGearValuesWritesTheKnownOnes()
        {
            OnGearsDevice("h19_gears_", file =>
            {
                Assert.Equal(2, cSimulatorFramework.m_simulator.World.m_gear_list.Count);

                // gear 0's general and control gear data set into the device; it reports the change
                cSimulatorObject reported = new cSimulatorObject();
                reported.Init(true, false);
                reported.World.m_gear_list[0].m_property_access.PowerOnLevel = 77;
                reported.World.m_gear_list[0].m_gear_powered = true;
                List<cGearData> values = null;
                reported.GetDataMemories(0, ref values);
                cSessionResult result = null;
                Assert.True(cSimulatorFramework.Simulator_SetValue(0, values.FindAll(value => value.m_data_type.m_part == cGearDataEnums.ePartSelection.GENERAL
                    || value.m_data_type.m_part == cGearDataEnums.ePartSelection.CONTROL_GEAR), ref result));
                result.WaitOne();
                OnlineTests.WaitFor(() => cSimulatorFramework.m_simulator.World.m_gear_list[0].m_gear_powered == true);

                // power-up (the Simulator going online): a new model without values reads the device's
                cSimulatorFramework.Simulator_PowerUp(false);
                OnlineTests.WaitFor(() => cSimulatorFramework.m_simulator.World.m_gear_list[0].m_property_access.PowerOnLevel == 77);
                Assert.Equal((byte)77, cSimulatorFramework.m_simulator.World.m_gear_list[0].m_property_access.PowerOnLevel);
                Assert.True(cSimulatorFramework.m_simulator.World.m_gear_list[0].m_gear_powered);

                cSimulatorLoader.ExportSimulator(cSimulatorFramework.m_simulator, file);

                // only gear 0 has known values to write
                Assert.Single(Regex.Matches(File.ReadAllText(file), "<SIMULATOR_SAVE "));
                cDALIWorld world = cSimulatorLoader.ImportSimulator(cSimulatorFramework.m_simulator.m_simulator_preset, file).World;
                Assert.Equal((byte)77, world.m_gear_list[0].m_property_access.PowerOnLevel);
                Assert.True(world.m_gear_list[0].m_gear_powered);
            });
        }

        // A fresh Gears device (the stand-in with 2 gears): three values of gear 2 set one at a
        // time in the property list (the rest of their segments not known), Save, Reset, Load:
        // the values are back in the model and in the device (its power-up reads them).
        [Fact]
        public void SaveWithValuesSetOneAtATimeLoadsThemBack()
        {
            OnGearsDevice("h24_gears_", file =>
            {
                cGearPropertyAccessClass gear = cSimulatorFramework.m_simulator.World.m_gear_list[1].m_property_access;
                gear.ArcPowerLevel = 100;
                gear.MaximumLevel = 200;
                gear.Group0_7 = 5;
                cSimulatorLoader.ExportSimulator(cSimulatorFramework.m_simulator, file);

                cSimulatorFramework.Simulator_Reset(false, false);
                Assert.Null(cSimulatorFramework.m_simulator.World.m_gear_list[1].m_property_access.MaximumLevel);
                cSessionResult result = null;
                Assert.True(cSimulatorLoader.UpdateHardwareSimulator(cSimulatorLoader.ImportSimulator(cSimulatorFramework.m_simulator.m_simulator_preset, file), ref result));
                result.WaitOne();
                OnlineTests.WaitFor(() => cSimulatorFramework.m_simulator.World.m_gear_list[1].m_property_access.Group0_7 == 5);

                cSimulatorFramework.Simulator_PowerUp(false);
                gear = cSimulatorFramework.m_simulator.World.m_gear_list[1].m_property_access;
                OnlineTests.WaitFor(() => gear.Group0_7 == 5);
                Assert.Equal((byte?)100, gear.ArcPowerLevel);
                Assert.Equal((byte?)200, gear.MaximumLevel);
                Assert.Equal((byte?)5, gear.Group0_7);
            });
        }

        // Gear 2 of a Gears device (the stand-in with 2 gears): arc level, maximum level and
        // groups 0-7 set by hand one at a time; offline, online and Connect again: the Simulator's
        // power-up reads the three values back from the device.
        [Fact]
        public void ValuesSetByHandAreReadBackAfterGoingOnlineAgain()
        {
            OnGearsDevice("h29_gears_", file =>
            {
                cGearPropertyAccessClass gear = cSimulatorFramework.m_simulator.World.m_gear_list[1].m_property_access;
                gear.ArcPowerLevel = 100;
                gear.MaximumLevel = 220;
                gear.Group0_7 = 5;
                // the Simulator's readout, queued behind the three values: once it is sent, they are in the device
                cSimulatorFramework.Simulator_PowerUp(false);

                // offline (no device's gears), online and Connect: the power-up reads the device's
                cGlobalApplication.m_com_handler.Uninit();
                OnlineTests.DropProbitInterface();
                cSimulatorFramework.m_simulator.Uninit();
                cGlobalApplication.m_com_handler = new cCommunicationHandler();
                cSimulatorFramework.Init(true);
                OnlineTests.Connect(LINK);
                OnlineTests.WaitFor(() => !cSimulatorFramework.m_simulator.UseLocalSimulation);
                cSimulatorFramework.Simulator_PowerUp(false);

                gear = cSimulatorFramework.m_simulator.World.m_gear_list[1].m_property_access;
                OnlineTests.WaitFor(() => gear.Group0_7 == 5);
                Assert.Equal((byte?)100, gear.ArcPowerLevel);
                Assert.Equal((byte?)220, gear.MaximumLevel);
                Assert.Equal((byte?)5, gear.Group0_7);
            });
        }
    }
}
