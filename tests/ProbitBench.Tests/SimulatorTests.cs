using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ProbitBench.CommunicationHandler;
using ProbitBench.Simulator;
using ProbitBench.SimulatorFramework;
using ProbitConstants.Probit.Defines;
using Xunit;

namespace ProbitBench.Tests
{
    public class SimulatorTests
    {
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
    }
}
