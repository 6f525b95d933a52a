/*
 * Saves a simulator's gear data memories to a file, reads them back into a new simulator, and
 * pushes a simulator's values to the hardware. Export writes one stream element per gear, tagged
 * with SIMULATOR_SAVE_VERSION plus a base tag and named "Gear number", "List length" and "List
 * element[i]". Import reads the file through LoadFromFile and accepts only elements with that same
 * tag and those same names. The hardware update sends the data in two control sessions with a
 * pause between them.
 */
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.TimeStreamHandler;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.ProbitFramework;
using ProbitConstants.TimeElement;
using ProbitConstants.Tag.Defines;
using ProbitBench.CommunicationHandler.StreamDefines;
using System.Collections.Generic;
using ProbitConstants.Probit.GearsDefines;
using SupportLibrary.List;
using System.Threading;

namespace ProbitBench.SimulatorFramework
{
    //
    // Handles saving and loading a simulator.
    // 
    internal static class cSimulatorLoader
    {
        /// <summary>
        /// Works on a copy of the simulator, so reading the data memories does not touch the live
        /// object. Gears with no readable memories get no element in the file.
        /// </summary>
        public static void ExportSimulator(cSimulatorObject simulator, string filename)
        {
            cSimulatorObject copy = simulator.GetCopy();
            // Creates the file stream that every AddElement call writes into. Cleanup at the end
            // disposes it.
            cXMLFilestream fs = cTimeStreamHandler.CreateFilestream(0, filename, true, null);
            cTimeStream timestream = new cTimeStream(cStreamDefines.GEARS_DATA,
                                                      cStreamDefines.GetStreamSize(cStreamDefines.GEARS_DATA), null);

            if (timestream != null && fs != null)
            {
                // The guard checks the original simulator's World, while the loop reads from the
                // copy.
                if (simulator.World != null)
                {
                    for (int gear = 0; gear < copy.NumGearsSupported; gear++)
                    {
                        List<cGearData> memory_bank = new List<cGearData>();
                        bool result = false;

                        result = copy.GetDataMemories(gear, ref memory_bank);
                        if (result)
                        {

                            List<sData> dataList = new List<sData>();
                            // The element names are the keys that ImportSimulator looks up, so
                            // changing them here breaks reading the file.
                            dataList.Add(new sData("Gear number", new cUChar((byte)gear)));
                            dataList.Add(new sData("List length", memory_bank.Count));
                            for (int i = 0; i < memory_bank.Count; i++)
                            {
                                // Null memories are skipped, but i still counts them, so the
                                // written names can have gaps. For example, entries 0 and 2 are
                                // saved and "List length" is 3.
                                if (memory_bank[i] != null)
                                {
                                    dataList.Add(new sData("List element[" + i.ToString() + "]", memory_bank[i]));
                                }
                            }
                            // The tag encodes the save version. A file written with a different
                            // SIMULATOR_SAVE_VERSION produces tags that import does not match, and
                            // its elements are skipped.
                            timestream.AddElement(0, (eGearDataValueChangeTag)(cEnums.SIMULATOR_SAVE_VERSION + 
                                                                               (ushort)eGearDataValueChangeTag.eGearDataValueChangeTag), 
                                                                               eCreator.eCreator_Communication, dataList, fs);
                        }
                    }

                }
            }
            // Cleanup runs whether or not anything was written. Any exception here, including one
            // from a null stream, is passed on to the caller.
            timestream.Clear();
            // Flushes buffered data before disposal, then clears the field so the stream object is
            // not reused.
            fs.m_filestream.Flush();
            fs.m_filestream.Dispose();
            fs.m_filestream = null;
        }

        /// <summary>
        /// Builds a fresh simulator with the gear count and the supported device types of the
        /// preset and fills it from the file. It returns null if the file cannot be read.
        /// </summary>
        public static cSimulatorObject ImportSimulator(cSimulatorObject.cSimulatorParametersSet preset, string filename)
        {
            // Applies a copy of the preset before Init, so the new simulator never shares the
            // caller's preset object.
            cSimulatorObject simulator = new cSimulatorObject();

            simulator.m_simulator_preset = preset.GetCopy();

            simulator.Init(false, false);

            cTimeStream streamfile = LoadFromFile(filename);
            if (streamfile != null)
            {
                cTimeElement data = default(cTimeElement);
                // Each stream element is one saved gear. Elements that cannot be read or have
                // another tag are skipped.
                for (int i = 0; i < streamfile.GetLength(); i++)
                {
                    if (streamfile.GetElementByZeroIndex(i, ref data))
                    {
                        if ((eGearDataValueChangeTag)(object)data.GetTag() == (eGearDataValueChangeTag)(cEnums.SIMULATOR_SAVE_VERSION + 
                                                                                                         (ushort)eGearDataValueChangeTag.eGearDataValueChangeTag))
                        {
                            int listsize = 0;
                            // If an element has no usable gear number, it is dropped after its
                            // list has been read.
                            data.GetData("List length", ref listsize);
                            cUChar gear_number = null;
                            data.GetData("Gear number", ref gear_number);

                            List<cGearData> memory_bank = new List<cGearData>();
                            // Loops over the saved length and keeps only the entries that come
                            // back non-null, so gaps left by export shrink the list.
                            for (int element = 0; element < listsize; element++)
                            {
                                cGearData gear_data = null;
                                data.GetData("List element[" + element + "]", ref gear_data);
                                if (gear_data != null)
                                {
                                    memory_bank.Add(gear_data);
                                }
                            }
                            if (gear_number != null)
                            {
                                // Holds the simulator's gateway state lock while a gear's values
                                // are replaced.
                                lock (simulator.m_gateway_state_change_lock)
                                {
                                    simulator.UpdateGearValues(gear_number.m_byte, memory_bank, null, null);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // An unreadable file gives null, not an empty simulator.
                return null;
            }
            return simulator;
        }

        /// <summary>
        /// Sends the values of the simulator to the hardware in two sessions. It returns false if
        /// the first gate fails. Otherwise it returns the result of starting the second session.
        /// </summary>
        public static bool UpdateHardwareSimulator(cSimulatorObject simulator, ref cSessionResult session_result)
        {
            // Works on the simulator's live World, not a copy. A null World or gear list gives
            // false without opening any session.
            cDALIWorld _world = simulator.World;
            if (_world != null && _world.m_gear_list != null)
            {
                // First session: sends only gear-specific and device-type 202 data, inside a lock
                // and unlock of the gear simulation.
                if (cSimulatorFramework.m_com_handler.OpenNewApplicationSession(cApplicationID.CONTROL, eSessionRetries.SINGLE_RETRY, ref session_result))
                {
                    cProbitFramework.PBInterface.LockGearsSimulation(cApplicationID.CONTROL, true, ref session_result);
                    for (int i = 0; i < _world.m_gear_list.Count; i++)
                    {
                        cGear gear = _world.m_gear_list[i];
                        if (gear != null)
                        {
                            List<cGearData> memory_bank = new List<cGearData>();
                            bool result = false;

                            result = simulator.GetDataMemories(gear.m_number, ref memory_bank);
                            if (result)
                            {
                                for (int element = 0; element < memory_bank.Count; element++)
                                {
                                    if (memory_bank[element] != null)
                                    {
                                        if (memory_bank[element].m_data_type.m_part == cGearDataEnums.ePartSelection.eDataType_GearSpecific ||
                                            memory_bank[element].m_data_type.m_part == cGearDataEnums.ePartSelection.eDataType_DeviceType202)
                                        {
                                            // Each data item goes out as its own one-element list,
                                            // addressed to this gear's number.
                                            cProbitFramework.PBInterface.SetGearDataValue(cApplicationID.CONTROL, new cGearsAddressMask(gear.m_number), cList<cGearData>.CreateList(memory_bank[element]), ref session_result);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    cProbitFramework.PBInterface.LockGearsSimulation(cApplicationID.CONTROL, false, ref session_result);
                    // Starts the first session and blocks until its result is signalled, so the
                    // first batch is processed before the second begins.
                    cSimulatorFramework.m_com_handler.StartApplicationSession(cApplicationID.CONTROL, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                    session_result.WaitOne();
                }

                // A fixed 1.5-second pause before the second session. It runs even when the first
                // session could not be opened.
                Thread.Sleep(1500);

                // Second session: sends every part not sent in the first one. Its result is
                // returned without waiting for it to complete.
                if (cSimulatorFramework.m_com_handler.OpenNewApplicationSession(cApplicationID.CONTROL, eSessionRetries.SINGLE_RETRY, ref session_result))
                {
                    cProbitFramework.PBInterface.LockGearsSimulation(cApplicationID.CONTROL, true, ref session_result);
                    for (int i = 0; i < _world.m_gear_list.Count; i++)
                    {
                        cGear gear = _world.m_gear_list[i];
                        if (gear != null)
                        {
                            List<cGearData> memory_bank = new List<cGearData>();
                            bool result = false;

                            result = simulator.GetDataMemories(gear.m_number, ref memory_bank);
                            if (result)
                            {
                                for (int element = 0; element < memory_bank.Count; element++)
                                {
                                    if (memory_bank[element] != null)
                                    {
                                        // Exact opposite of the first filter, so each data item is
                                        // sent in one session and only one.
                                        if (memory_bank[element].m_data_type.m_part != cGearDataEnums.ePartSelection.eDataType_GearSpecific &&
                                            memory_bank[element].m_data_type.m_part != cGearDataEnums.ePartSelection.eDataType_DeviceType202)
                                        {
                                            cProbitFramework.PBInterface.SetGearDataValue(cApplicationID.CONTROL, new cGearsAddressMask(gear.m_number), cList<cGearData>.CreateList(memory_bank[element]), ref session_result);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    cProbitFramework.PBInterface.LockGearsSimulation(cApplicationID.CONTROL, false, ref session_result);
                    // Returns whatever starting the session reports. The method does not wait here
                    // as it does after the first session.
                    return cSimulatorFramework.m_com_handler.StartApplicationSession(cApplicationID.CONTROL, cCommunicationHandler.eSessionQueueType.PROBIT_MEDIUM);
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the file into a new GEARS_DATA stream through a progress window. It returns null
        /// on a failed or throwing read.
        /// </summary>
        private static cTimeStream LoadFromFile(string filename)
        {
            cTimeStream result = new cTimeStream(cStreamDefines.GEARS_DATA,
                                                      cStreamDefines.GetStreamSize(cStreamDefines.GEARS_DATA), null);
            if (result != null)
            {
                bool ok = false;

                cProgressWindow prog_win = new cProgressWindow();
                try
                {
                    // Any exception during the read is caught and counted as failure, so callers
                    // only need to check for null.
                    ok = prog_win.Read(cSimulatorFramework.m_com_handler, filename, 0, result);
                }
                catch
                {
                    ok = false;
                }

                if (ok)
                {
                    return result;
                }
            }
            return null;
        }
    }
}
