/*
 * Wraps recurring DALI bus steps for test sequences: querying device types, extended versions and
 * light source types, reading and setting random and short addresses and memory bank contents,
 * polling the actual level or status until a condition or time limit is met, switching lamps and
 * power through the sequence control, and estimating command durations. Every method sends its
 * commands through the shared static current_test_sequence and reports problems through its Error,
 * Halt or Report calls; some methods also return sentinel values. Several steps depend on command
 * order: DTR0 and DTR1 are loaded before READ_MEMORY_LOCATION or SET_SHORT_ADDRESS, and
 * SELECT_DEVICE_TYPE is sent before the version query. The list-building methods write index 0 of
 * a list from cList.CreateList without adding to it first, so the first found value overwrites a
 * starting slot and later ones are appended.
 */
using System;
using System.Collections.Generic;

using InterfacesEd2;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using SupportLibrary.List;
using SupportLibrary.Time;

namespace SolleVel.Testsequences.Prerequisites
{
    
    /// <summary>
    /// current_test_sequence is the only state here, and every method dereferences it to send
    /// commands and log results, so it has to be assigned before any of these methods is called.
    /// </summary>
    internal static class cGeneralSubTestsequences
    {
        
        #region Variables
        
        
        /* ------------------------ */
        /* ------- Testsequence Instance Variables ------- */
        public static aTestsequenceEd2 current_test_sequence;
        #endregion
        
        #region Methods
        
        /* ------------------------- */
        /* ------- Methods ------- */
        
        /// <summary>
        /// Returns device version numbers of a device with the given address.
        /// Reports an error for device types from 10 upward that do not report a version of 2.0 or higher.
        /// </summary>
        /// <param name="address">The short address of the device</param>
        public static double[] GetExtendedVersionNumber(int address, int[] deviceType)
        {
            // The first decoded version overwrites this starting slot; if deviceType begins with
            // -1, the list is returned as CreateList built it.
            List<double> return_value = cList<double>.CreateList(-1);
            if (deviceType[0] != -1)
            {
                int i = 0;
                // Versions come back in the same order as deviceType, one entry per listed type,
                // duplicates included.
                foreach (int type in deviceType)
                {
                    current_test_sequence.SendCommand(eDALICommand2.SELECT_DEVICE_TYPE, type, null, null);
                    // SELECT_DEVICE_TYPE must come directly before this query so that the query is
                    // answered for that device type.
                    int? temp = current_test_sequence.SendCommand(eDALICommand2.QUERY_EXTENDED_VERSION_NUMBER, null, new cAddressInformation2(eDeviceAddressType.SHORT, address), null);
                    double value;
                    // Answers above 3 are decoded as packed versions: the bits above the lowest
                    // two give the major number and the lowest two give the tenths. For example, 9
                    // (binary 1001) gives 2 + 1/10 = 2.1, and 8 gives 2.0.
                    if(temp != null && ((int)temp) > 3)
                    {
                        value = ((int)temp >> 2) + ((int)temp & 3) / 10.0;
                    }
                    else
                    {
                        // A null answer or an answer from 0 to 3 is not decoded; for device types
                        // from 10 up it is logged as an error, but a value is still stored for
                        // that type.
                        if(type >= 10)
                        {
                            current_test_sequence.Error("device >= 10?", "Yes", 1, "LogicalUnit " + address + ": Incorrect version number/format reported for " + type + ". Expected: >=2.0 Actual: " + current_test_sequence.ValueStr(temp) + ".", "No");
                        }
                        // The raw answer is kept as is, so 3 stays 3.0, and no answer becomes -1.
                        if (temp != null)
                        {
                            value = (int)temp;
                        }
                        else
                        {
                            value = -1;
                        }
                    }
                    
                    // i counts the types already processed, so only the first value replaces the
                    // starting slot and later ones are appended.
                    if (i == 0)
                    {
                        return_value[0] = value;
                    }
                    else
                    {
                        return_value.Add(value);
                    }
                    i++;
                }
            }
            
            return return_value.ToArray();
        }
        
        /// <summary>
        /// Returns all device types supported by the device
        /// </summary>
        /// <param name="address">The short address of the device</param>
        /// <returns>Supported device types</returns>
        public static int[] GetSupportedDeviceTypes(int address)
        {
            // This one query decides the path: 254 only produces a report, 255 starts the
            // QUERY_NEXT_DEVICE_TYPE loop, and any other answer is stored as the single supported
            // type.
            int? tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_DEVICE_TYPE, null, new cAddressInformation2(eDeviceAddressType.SHORT, address), null);
            int i = 0;
            List<int> return_value = cList<int>.CreateList(-1);
            if(tempValue != null && ((int)tempValue) == 254)
            {
                // In this case nothing is added, and the result holds only what CreateList put in
                // the list.
                current_test_sequence.Report("answer == 254?", "Yes", 1, "LogicalUnit " + address + ": No 2xx Part is supported.", "");
            }
            else if(tempValue != null && ((int)tempValue) == 255)
            {
                do
                {
                    // Each pass asks for the next type; a reply of 254 ends the loop and is not
                    // stored.
                    tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_NEXT_DEVICE_TYPE, null, new cAddressInformation2(eDeviceAddressType.SHORT, address), null);
                    if(tempValue == null || (int)tempValue == 255)
                    {
                        current_test_sequence.Error("answer == NO OR answer == 255?", "Yes", 1, "LogicalUnit " + address + ": Wrong answer to QUERY NEXT DEVICE TYPE. Actual: " + current_test_sequence.ValueStr(tempValue) + ". Expected: [0,254].", "No");
                        // Setting i to 256 makes the loop condition i < 255 false, so continue
                        // ends the loop. It also keeps the i == 255 check below from logging a
                        // second error.
                        i = 256;
                        continue;
                    }
                    
                    if((int)tempValue != 254)
                    {
                        // The first type overwrites the starting slot and later ones are appended,
                        // so the array follows the order of the device's replies.
                        if(i == 0)
                        {
                            return_value[i] = (int)tempValue;
                        }
                        else
                        {
                            return_value.Add((int)tempValue);
                        }
                        
                        i++;
                    }
                } while(tempValue != null && (int)tempValue != 254 && i < 255);
                
                // i reaches 255 only when 255 types were collected without a 254 reply, which
                // means the loop stopped on the counter.
                if(i == 255)
                {
                    current_test_sequence.Error("i == 255?", "Yes", 2, "LogicalUnit " + address + ": More than 254 device types reported.", "No");
                }
            }
            else
            {
                return_value[0] = (int)tempValue;
            }
            
            return return_value.ToArray();
        }
        
        /// <summary>
        /// Returns supported device types implemented according to Part 2xx. Works only with Edition 1 devices.
        /// </summary>
        public static int[] GetSupportedDeviceTypes_Ed1(int address)
        {
            // Device types 0 to 10 are probed one by one by selecting each type and sending
            // QUERY_EXTENDED_VERSION_NUMBER. Any valid frame, whatever its value, marks that type
            // as supported.
            List<int> return_value = cList<int>.CreateList(-1);
            bool first_valid_found = false;
            for(int i = 0; i < 11; i++)
            {
                current_test_sequence.SendCommand(eDALICommand2.SELECT_DEVICE_TYPE, i, null, null);
                int? answer = current_test_sequence.SendCommand(eDALICommand2.QUERY_EXTENDED_VERSION_NUMBER, null, new cAddressInformation2(eDeviceAddressType.SHORT, address), null);
                if(current_test_sequence.EqualsValidFrame(answer))
                {
                    // first_valid_found does the job of the counters in the other methods: the
                    // first hit replaces the starting slot and later hits are appended. If no type
                    // answers, the list is returned as CreateList built it.
                    if(first_valid_found)
                    {
                        return_value.Add(i);
                    }
                    else
                    {
                        return_value[0] = i;
                    }
                    
                    first_valid_found = true;
                }
            }
            
            return return_value.ToArray();
        }
        
        /// <summary>
        /// Returns the supported light source types
        /// </summary>
        public static int[] GetSupportedLightSources(int address)
        {
            // There are three slots for up to three light source types. A slot left at -1 received
            // no accepted value.
            int[] return_value = new int[] {
                -1,
                -1,
                -1
            };
            int? tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_LIGHT_SOURCE_TYPE, null, new cAddressInformation2(eDeviceAddressType.SHORT, address), null);
            // On a reply of 255, the types are read back from DTR0, DTR1 and DTR2 in turn. Any
            // other reply is stored in slot 0 as the single type.
            if(tempValue != null && ((int)tempValue) == 255)
            {
                tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_CONTENT_DTR0, null, new cAddressInformation2(eDeviceAddressType.SHORT, address), null);
                // Only 0, 2, 3, 4, 6, 7, 252 and 253 are accepted for the first source. Null or
                // any other value is logged and leaves slot 0 at -1.
                if(tempValue == null || ((int)tempValue != 0 && (int)tempValue != 2 && (int)tempValue != 3 && (int)tempValue != 4 && (int)tempValue != 6 && (int)tempValue != 7 && (int)tempValue != 252 && (int)tempValue != 253))
                {
                    current_test_sequence.Error("answer == 0 OR answer == 2 OR answer == 3 OR answer == 4 OR answer == 6 OR answer == 7 OR answer == 252 OR answer == 253?", "No", 1, "LogicalUnit " + address + ": Incorrect light source 1 reported. Actual: " + current_test_sequence.ValueStr(tempValue) + ". Expected: 0, 2, 3, 4, 6, 7, 252 or 253.", "Yes");
                }
                else
                {
                    return_value[0] = (int)tempValue;
                }
                
                tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_CONTENT_DTR1, null, new cAddressInformation2(eDeviceAddressType.SHORT, address), null);
                // The second source follows the same rule and fills slot 1.
                if(tempValue == null || ((int)tempValue != 0 && (int)tempValue != 2 && (int)tempValue != 3 && (int)tempValue != 4 && (int)tempValue != 6 && (int)tempValue != 7 && (int)tempValue != 252 && (int)tempValue != 253))
                {
                    current_test_sequence.Error("answer == 0 OR answer == 2 OR answer == 3 OR answer == 4 OR answer == 6 OR answer == 7 OR answer == 252 OR answer == 253?", "No", 2, "LogicalUnit " + address + ": Incorrect light source 2 reported. Actual: " + current_test_sequence.ValueStr(tempValue) + ". Expected: 0, 2, 3, 4, 6, 7, 252 or 253.", "Yes");
                }
                else
                {
                    return_value[1] = (int)tempValue;
                }
                
                tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_CONTENT_DTR2, null, new cAddressInformation2(eDeviceAddressType.SHORT, address), null);
                // The third slot also allows 254 and 255, but these only produce a report and
                // leave slot 2 at -1. A null answer matches no case in the switch and falls
                // through to the default error.
                switch (tempValue)
                {
                    case 0:
                    case 2:
                    case 3:
                    case 4:
                    case 6:
                    case 7:
                    case 252:
                    case 253:
                        return_value[2] = (int)tempValue;
                        break;
                    case 254:
                        current_test_sequence.Report("answer == 254?", "Yes", 1, "LogicalUnit " + address + ": Exaclty two light source type indicated.", "");
                        break;
                    case 255:
                        current_test_sequence.Report("answer == 255?", "Yes", 2, "LogicalUnit " + address + ": Third light source type indicates multiple light source types.", "");
                        break;
                    default:
                        current_test_sequence.Error("answer == 0 OR answer == 2 OR answer == 3 OR answer == 4 OR answer == 6 OR answer == 7 OR answer == 252 OR answer == 253 OR answer == 254 OR answer == 255?", "No", 3, "LogicalUnit " + address + ": Incorrect light source reported. Actual: " + current_test_sequence.ValueStr(tempValue) + ". Expected: 0, 2, 3, 4, 6, 7, 252, 253 or 255.", "Yes");
                        break;
                }
                
            }
            else
            {
                return_value[0] = (int)tempValue;
            }
            
            return return_value;
        }
        
        /// <summary>
        /// Waits for the power on phase of the luminaire to finish. The loop will stop after GLOBAL_startupTimeLimit.
        /// </summary>
        public static void WaitForPowerOnPhaseToFinish()
        {
            int? tempValue;
            // The limit is startupTimeLimit in seconds, measured with a timer created before the
            // first poll.
            cTimer timer = new cTimer(true);
            while(true)
            {
                // Polls QUERY_ACTUAL_LEVEL without an address and passes
                // eExceptionType.FRAMING_ERROR to SendCommand.
                tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_ACTUAL_LEVEL, eExceptionType.FRAMING_ERROR);
                // The limit is checked before the answer, so a poll past the limit logs the error
                // and stops even if its answer would have been accepted.
                if(timer.GetRunTime().IsGreaterEqual((cGlobal.m_global_102.startupTimeLimit), cTime.eDeltaFormat.SECONDS))
                {
                    current_test_sequence.Error("get_timer (timer) >= GLOBAL_startupTimeLimit?", "Yes", 1, "Startup lasts more than the preset startup time limit = " + cGlobal.m_global_102.startupTimeLimit + " s. Loop stopped.", "No");
                    break;
                }
                
                // The power-on phase counts as finished on the first reply that is neither null, 0
                // nor 255.
                if (tempValue != null && (int)tempValue != 0 && (int)tempValue != 255)
                {
                    break;
                }
            }
        }
        
        /// <summary>
        /// Waits for the driver to turn the lamp on.The loop will stop after GLOBAL_startupTimeLimit. Reports Actual level 0 reported while waiting for lamp to turn on.
        /// </summary>
        public static void WaitForLampOn()
        {
            int? tempValue;
            cTimer timer = new cTimer(true);
            // firstZero makes the level-0 error fire at most once per wait, however many zero
            // replies arrive.
            bool firstZero = false;
            
            while(true)
            {
                tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_ACTUAL_LEVEL);
                
                if(timer.GetRunTime().IsGreaterEqual((cGlobal.m_global_102.startupTimeLimit), cTime.eDeltaFormat.SECONDS))
                {
                    current_test_sequence.Error("get_timer (timer) >= GLOBAL_startupTimeLimit?", "Yes", 1, "Turning on the lamp lasts more than the preset startup time limit = " + cGlobal.m_global_102.startupTimeLimit + " s. Loop stopped.", "No");
                    break;
                }
                
                if(!firstZero)
                {
                    if(tempValue != null && (int)tempValue == 0)
                    {
                        current_test_sequence.Error("!error AND answer == 0?", "Yes", 2, "Actual level 0 reported while waiting for lamp to turn on.", "No");
                        firstZero = true;
                    }
                }
                
                // The end condition matches WaitForPowerOnPhaseToFinish: any reply other than
                // null, 0 or 255. A 0 reply is logged but keeps the loop polling.
                if (tempValue != null && (int)tempValue != 255 && (int)tempValue != 0)
                {
                    break;
                }
            }
        }
        
        /// <summary>
        /// Waits for the luminaire to turn on on the addressed device level. The loop will stop after GLOBAL_startupTimeLimit.
        /// </summary>
        /// <param name="address">The short address of the device</param>
        public static void WaitForLampOnAddressed(int address)
        {
            int? tempValue;
            cTimer timer = new cTimer(true);
            do
            {
                // Unlike the other waits, this one addresses a single short address and passes
                // eExceptionType.STOP_BIT_ERROR. It loops until the answer is exactly 254, and a
                // null reply keeps it polling.
                tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_ACTUAL_LEVEL, null, new cAddressInformation2(eDeviceAddressType.SHORT, address), null, eExceptionType.STOP_BIT_ERROR);
                // Apart from a 254 reply, the only way out is this startupTimeLimit timeout.
                if(timer.GetRunTime().IsGreaterEqual((cGlobal.m_global_102.startupTimeLimit), cTime.eDeltaFormat.SECONDS))
                {
                    current_test_sequence.Error("get_timer (timer) >= GLOBAL_startupTimeLimit?", "Yes", 1, "Turning on the lamps lasts more than the preset startup time limit = " + cGlobal.m_global_102.startupTimeLimit + " s. Loop stopped.", "No");
                    break;
                }
            }
            while(tempValue != 254);
        }
        
        /// <summary>
        /// Waits for the luminaire to reach a given level. The loop will stop after GLOBAL_startupTimeLimit, if the level is not reached. 
        /// </summary>
        /// <param name="level">Light level expectd in "%" (0-100)</param>
        public static void WaitForLampLevel(int? level)
        {
            int? tempValue;
            cTimer timer = new cTimer(true);
            do
            {
                // Queries without an address and ends only when the reply equals level exactly
                // under the lifted int? comparison, so a null level is matched by a missing reply.
                tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_ACTUAL_LEVEL);
                if(timer.GetRunTime().IsGreaterEqual((cGlobal.m_global_102.startupTimeLimit), cTime.eDeltaFormat.SECONDS))
                {
                    current_test_sequence.Error("get_timer (timer) >= GLOBAL_startupTimeLimit?", "Yes", 1, "Going to light level " + current_test_sequence.ValueStr(level) + " lasts more than the preset startup time limit = " + cGlobal.m_global_102.startupTimeLimit + " s. Loop stopped.", "No");
                    break;
                }
            }
            while(tempValue != level);
        }
        
        /// <summary>
        /// Waits for a fade-time to finish or for a timeLimit. Loop will stop after timeLimit
        /// </summary>
        /// <param name="timeLimit">Time limit in milliseconds to wait for fade time to finish</param>
        public static void WaitForFadeToFinish(int timeLimit)
        {
            int? status;
            cTimer timer = new cTimer(true);
            do
            {
                // Each status reply is tested against the pattern XXX0XXXXb, which fixes a single
                // bit to 0 and ignores the rest. The loop repeats while EqualsBitmask rejects the
                // reply.
                status = current_test_sequence.SendCommand(eDALICommand2.QUERY_STATUS);
                // timeLimit is in milliseconds here, unlike the startup limit in seconds used by
                // the other waits.
                if(timer.GetRunTime().IsGreaterEqual(timeLimit, cTime.eDeltaFormat.MILLISECONDS))
                {
                    current_test_sequence.Error("get_timer (timer) >= timeLimit?", "Yes", 1, "Fade did not finish after " + timeLimit + " ms. Loop stopped.", "No");
                    break;
                }
            }
            while(!current_test_sequence.EqualsBitmask(status, "XXX0XXXXb"));
        }
        
        /// <summary>
        /// Sets the short address of one or more device(s).
        /// </summary>
        /// <param name="fromAddress">The expected actual short address or broadcast (see Constants.eDeviceAddressInformation) </param>
        /// <param name="toAddress">The new short address, or broadcast. Use Constants.BROADCAST for broadcast.</param>
        public static void SetShortAddress(int fromAddress, int toAddress)
        {
            int? tempValue;
            int? address = null;
            // DTR0 receives the value that SET_SHORT_ADDRESS will store. 255 is passed through,
            // and 0 to 63 are encoded as (address << 1) | 1, so 5 becomes 11 (0x0B) and 63 becomes
            // 127.
            if(toAddress == 255)
            {
                address = 255;
            }
            else
            {
                if(toAddress <= 63)
                {
                    address = (toAddress << 1) | 1;
                }
                else
                {
                    // For values above 63, address stays null and a Halt is logged.
                    current_test_sequence.Halt("toAddress == 255 OR toAddress <= 63?", "No", 1, "Invalid toAddress argument in subsequence SetShortAddress. Actual: " + toAddress + ".", "Yes");
                }
            }
            
            // DTR0 is written before the presence check so that the SET_SHORT_ADDRESS sent
            // afterwards uses it.
            current_test_sequence.SendCommand(eDALICommand2.DTR0, address, null, null);
            // A fromAddress of 255 sends the presence query and SET_SHORT_ADDRESS with
            // eDeviceAddressType.NO instead of a short address. Values 0 to 63 are checked at that
            // short address first, and anything above 63 halts.
            if(fromAddress != 255)
            {
                if(fromAddress <= 63)
                {
                    tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_CONTROL_GEAR_PRESENT, null, new cAddressInformation2(eDeviceAddressType.SHORT, fromAddress), null);
                    // SET_SHORT_ADDRESS is sent only when the addressed gear answers YES to
                    // QUERY_CONTROL_GEAR_PRESENT.
                    if(current_test_sequence.EqualsYes(tempValue))
                    {
                        current_test_sequence.SendCommand(eDALICommand2.SET_SHORT_ADDRESS, null, new cAddressInformation2(eDeviceAddressType.SHORT, fromAddress), null);
                    }
                    else
                    {
                        current_test_sequence.Halt("answer == YES?", "No", 2, "Invalid fromAddress argument in subsequence SetShortAddress. Actual: " + fromAddress + ".", "Yes");
                    }
                }
                else
                {
                    current_test_sequence.Halt("answer <= 63?", "No", 3, "Invalid fromAddress argument in subsequence SetShortAddress. Actual: " + fromAddress + ".", "Yes");
                }
                
            }
            else
            {
                tempValue = current_test_sequence.SendCommand(eDALICommand2.QUERY_CONTROL_GEAR_PRESENT, null, new cAddressInformation2(eDeviceAddressType.NO), null);
                if(current_test_sequence.EqualsYes(tempValue))
                {
                    current_test_sequence.SendCommand(eDALICommand2.SET_SHORT_ADDRESS, null, new cAddressInformation2(eDeviceAddressType.NO), null);
                }
                else
                {
                    current_test_sequence.Halt("answer == YES?", "No", 4, "Invalid fromAddress argument in subsequence SetShortAddress. Actual: " + fromAddress + ".", "Yes");
                }
                
            }
        }
        
        /// <summary>
        /// Queries the random address of the device.
        /// </summary>
        /// <returns>random address</returns>
        public static int GetRandomAddress()
        {
            //Retrieve address bytes
            int? rdat3_o = current_test_sequence.SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_H);
            int? rdat2_o = current_test_sequence.SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_M);
            int? rdat1_o = current_test_sequence.SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_L);
            
            // The three bytes are combined from high to low: H = 0x12, M = 0x34 and L = 0x56 give
            // 0x123456.
            return (int)rdat3_o << 16 | (int)rdat2_o << 8 | (int)rdat1_o;
        }
        
        /// <summary>
        /// Queries the random address of the device at the given address.
        /// </summary>
        /// <param name="shortAddress">The expected actual short address or broadcast (see Constants.eDeviceAddressInformation)</param>
        /// <returns>random address</returns>
        public static int GetRandomAddress(int shortAddress)
        {
            //Retrieve address bytes
            int? rdat3_o = current_test_sequence.SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_H, null, new cAddressInformation2(eDeviceAddressType.LOGICAL_UNIT, shortAddress));
            int? rdat2_o = current_test_sequence.SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_M, null, new cAddressInformation2(eDeviceAddressType.LOGICAL_UNIT, shortAddress));
            int? rdat1_o = current_test_sequence.SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_L, null, new cAddressInformation2(eDeviceAddressType.LOGICAL_UNIT, shortAddress));
            
            // Uses the same byte assembly as the overload above, but each query is addressed as
            // LOGICAL_UNIT with the given number.
            return (int)rdat3_o << 16 | (int)rdat2_o << 8 | (int)rdat1_o;
        }
        
        /// <summary>
        /// Randomizes the address until a random address without a byte of 0 or 255 is reported. Returns the random address or 0xFFFFFF if it fails.
        /// </summary>
        /// <param name="logicalUnit">The logical unit number of the instance</param>
        /// <returns>random address if successful, 0xFFFFFF if failed</returns>
        public static int GetLimitedRandomAddress(int logicalUnit)
        {
            // 0xFFFFFF is the failure result, returned when no attempt yields an acceptable
            // address.
            int select_address = 0xFFFFFF;
            // TERMINATE followed by INITIALIZE with logicalUnit opens the state in which RANDOMIZE
            // is sent. TERMINATE is sent again before returning, on success and on failure.
            current_test_sequence.SendCommand(eDALICommand2.TERMINATE);
            current_test_sequence.SendCommand(eDALICommand2.INITIALIZE, logicalUnit);
            int timeout;
            // There are up to 50 attempts, each a RANDOMIZE followed by a 100 ms wait before the
            // three bytes are read, so a failing run waits at least 5 s in total.
            for(timeout = 0; timeout < 50; timeout++)
            {
                current_test_sequence.SendCommand(eDALICommand2.RANDOMIZE);
                current_test_sequence.Wait(100);
                int? c_response = current_test_sequence.SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_H, null, new cAddressInformation2(eDeviceAddressType.SHORT, logicalUnit));
                int? b_response = current_test_sequence.SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_M, null, new cAddressInformation2(eDeviceAddressType.SHORT, logicalUnit));
                int? a_response = current_test_sequence.SendCommand(eDALICommand2.QUERY_RANDOM_ADDRESS_L, null, new cAddressInformation2(eDeviceAddressType.SHORT, logicalUnit));
                // An address is accepted only when none of its three bytes is 0 or 255. For
                // example, 0x12 0x34 0x56 gives 0x123456, while 0x12 0xFF 0x56 leads to another
                // RANDOMIZE.
                if(c_response != 0 && c_response != 255 && b_response != 0 && b_response != 255 && a_response != 0 && a_response != 255)
                {
                    select_address = ((int)c_response << 16) + ((int)b_response << 8) + (int)a_response;
                    break;
                }
            }
            
            current_test_sequence.SendCommand(eDALICommand2.TERMINATE);
            return select_address;
        }
        
        /// <summary>
        /// Copies the supplied data value into the search address.
        /// </summary>
        /// <param name="data"></param>
        public static void SetSearchAddress(int data)
        {
            // Masking keeps the shifts below within byte range: 0x1ABCDEF becomes 0xABCDEF and is
            // sent as 0xAB, 0xCD and 0xEF.
            data &= 0xFFFFFF; //Only use 3 lowest bytes
            current_test_sequence.SendCommand(eDALICommand2.SET_SEARCH_ADDR_H, (data >> 16));
            // Shift binds tighter than &, so this is (data >> 8) & 0xFF.
            current_test_sequence.SendCommand(eDALICommand2.SET_SEARCH_ADDR_M, data >> 8 & 0xFF);
            current_test_sequence.SendCommand(eDALICommand2.SET_SEARCH_ADDR_L, data & 0xFF);
        }
        
        /// <summary>
        /// Reads all implemented locations of for a defined memory bank. Nr. of bytes defines the number of low-bytes of the location, starting from the start of the location.
        /// </summary>
        public static ulong? ReadMemBankMultibyteLocation(int nrBytes)
        {
            int? answer;
            //Assumes mem bank and mem_location have already been set.
            
            //nrBytes is number of bytes of the location, beginning from start.
            ulong? return_value = 0;
            // Bytes are taken most significant first, with each repeated READ_MEMORY_LOCATION
            // treated as the next byte. With nrBytes 2 and replies 0x01 then 0x02, the result is 1
            // * 256 + 2 = 258. An nrBytes of 0 returns 0.
            for(int i = 0; i < nrBytes; i++)
            {
                answer = current_test_sequence.SendCommand(eDALICommand2.READ_MEMORY_LOCATION);
                // A NO reply at any byte discards what was read so far, and the method returns
                // null.
                if(current_test_sequence.EqualsNo(answer))
                {
                    return_value = null;
                    break;
                }
                else
                {
                    // The byte weight is computed with Math.Pow as a double, and the sum is cast
                    // back to ulong.
                    return_value = (ulong)(return_value + (int)answer * Math.Pow(256, Convert.ToDouble(nrBytes - 1 - i)));
                }
            }
            
            return return_value;
        }
        
        /// <summary>
        /// Returns the implemented memory bank(s) with the last byte (location) where the given bank is implemented.
        /// </summary>
        /// <returns>[mem_bank, LastByte]</returns>
        public static int[] FindImplementedMemoryBank()
        {
            int returnBank = 0, returnLastByte = 0;
            int? answer;
            
            // Location 2 of bank 0 is read first, and its reply is used as the highest bank number
            // to scan.
            current_test_sequence.SendCommand(eDALICommand2.DTR0, 2);
            current_test_sequence.SendCommand(eDALICommand2.DTR1, 0, null, null);
            
            answer = current_test_sequence.SendCommand(eDALICommand2.READ_MEMORY_LOCATION);
            
            int? valueA = null;
            
            
            //              Check all banks with location 0
            //              -------------------------------
            int i = 1;
            // Banks 1 up to that number are probed at location 0. If the first read got no reply,
            // the lifted comparison is false and no bank is scanned.
            while (i <= answer)
            {
                current_test_sequence.SendCommand(eDALICommand2.DTR0, 0);
                current_test_sequence.SendCommand(eDALICommand2.DTR1, i);
                valueA = current_test_sequence.SendCommand(eDALICommand2.READ_MEMORY_LOCATION, null);
                // The first bank whose location 0 gives a reply that EqualsNo does not treat as NO
                // is returned, with that reply as its last byte. With no hit, the result is {0,
                // 0}.
                if(!current_test_sequence.EqualsNo(valueA))
                {
                    returnBank = i;
                    returnLastByte = (int)valueA;
                    break;
                }
                
                i++;
            }
            
            return new int[] {returnBank, returnLastByte};
        }
        
        /// <summary>
        /// Returns the implemented memory bank(s) with the last byte (location) where the given bank is implemented.
        /// </summary>
        /// <returns>First bugen array is an array of all implemented memory banks. Second bigen array is an array of the LastBytes of the corresponding memory banks.</returns>
        public static int[][] FindAllImplementedMemoryBanks()
        {
            // The two lists stay parallel, so entry k of lstLastByte belongs to entry k of
            // lstBank.
            List<int> lstBank = cList<int>.CreateList(0);
            List<int> lstLastByte = cList<int>.CreateList(0);
            int found = 0;
            int? answer;
            
            current_test_sequence.SendCommand(eDALICommand2.DTR0, 2);
            current_test_sequence.SendCommand(eDALICommand2.DTR1, 0, null, null);
            
            answer = current_test_sequence.SendCommand(eDALICommand2.READ_MEMORY_LOCATION);
            
            
            
            int? valueA = null;
            
            //              Check all banks with location 0
            //              -------------------------------
            int i = 1;
            // This is the same scan as FindImplementedMemoryBank, but it continues past the first
            // hit and collects every bank from 1 to the reported number whose location 0 is not
            // answered with NO.
            while (i <= answer)
            {
                current_test_sequence.SendCommand(eDALICommand2.DTR0, 0);
                current_test_sequence.SendCommand(eDALICommand2.DTR1, i, null, null);
                valueA = current_test_sequence.SendCommand(eDALICommand2.READ_MEMORY_LOCATION, null, null, null);
                if(!current_test_sequence.EqualsNo(valueA))
                {
                    // found counts the hits, so the first one fills the starting slot and later
                    // ones are appended. With no hits, both arrays hold only what CreateList put
                    // there.
                    if(found == 0)
                    {
                        lstBank[found] = i;
                        lstLastByte[found] = (int)valueA;
                    }
                    else
                    {
                        lstBank.Add(i);
                        lstLastByte.Add((int)valueA);
                    }
                    
                    found++;
                }
                
                i++;
            }
            
            return new int[][] { lstBank.ToArray(), lstLastByte.ToArray() };
        }
        
        /// <summary>
        /// Queries the implmented Logical units.
        /// </summary>
        /// <returns>The number of implemented logical units</returns>
        public static int GetNumberOfLogicalUnits()
        {
            // Bank 0, location 0x19 is read without an address, and no reply is turned into 0.
            current_test_sequence.SendCommand(eDALICommand2.DTR1, 0);
            current_test_sequence.SendCommand(eDALICommand2.DTR0, 0x19);
            int? answer = current_test_sequence.SendCommand(eDALICommand2.READ_MEMORY_LOCATION);
            
            if(answer != null)
            {
                return(int)answer;
            }
            else
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Queries the index nr of a logical_unit at a given address. Returns 0 if there is no answer.
        /// </summary>
        /// <param name="address">The short address of the device</param>
        /// <returns>The index of logical unit</returns>
        public static int GetIndexOfLogicalUnit(int address)
        {
            // This is the same read as GetNumberOfLogicalUnits, but at location 26 (0x1A) and
            // addressed to the given short address.
            current_test_sequence.SendCommand(eDALICommand2.DTR1, 0);
            current_test_sequence.SendCommand(eDALICommand2.DTR0, 26);
            int? answer = current_test_sequence.SendCommand(eDALICommand2.READ_MEMORY_LOCATION, null, new cAddressInformation2(eDeviceAddressType.SHORT, address));
            if(answer != null)
            {
                return(int)answer;
            }
            else
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Connects lamps based on current settings in the configuration file.
        /// </summary>
        public static void ConnectLamps(cAddressInformation2 address)
        {
            // The current max level is saved first so that it can be restored after the lamps are
            // connected.
            int? saveDTR0 = current_test_sequence.SendCommand(eDALICommand2.QUERY_MAX_LEVEL, null, address);
            
            // The actual level is read through DTR0: STORE_ACTUAL_LEVEL_IN_DTR0 followed by
            // QUERY_CONTENT_DTR0.
            current_test_sequence.SendCommand(eDALICommand2.STORE_ACTUAL_LEVEL_IN_DTR0, null, address);
            int? load = current_test_sequence.SendCommand(eDALICommand2.QUERY_CONTENT_DTR0, null, address);
            
            // If the gear is on, its max level is clamped to the current level and the gear is
            // switched off before connecting. A load of 0 skips all level handling.
            if(!current_test_sequence.EqualsValues(load, new int?(0)))
            {
                current_test_sequence.SendCommand(eDALICommand2.DTR0, load, null);
                current_test_sequence.SendCommand(eDALICommand2.SET_MAX_LEVEL, null, address);
                current_test_sequence.SendCommand(eDALICommand2.OFF, null, address);
            }
            
            // outputCapDelay is given in seconds and converted to ms for Wait. The wait runs
            // between switching off and connecting.
            current_test_sequence.Wait(cGlobal.m_global_102.outputCapDelay * 1000);
            current_test_sequence.mySequenceControl2.DoAction("Connect: All lamps", eDoActions.CONNECT_LAMP, true);
            
            // RECALL_MAX_LEVEL brings the gear back to the clamped value, which is its earlier
            // actual level, and only then is the saved max level restored. In the reverse order,
            // the recall would go to the original max level instead.
            if(!current_test_sequence.EqualsValues(load, new int?(0)))
            {
                current_test_sequence.SendCommand(eDALICommand2.RECALL_MAX_LEVEL, null, address);
                current_test_sequence.SendCommand(eDALICommand2.DTR0, saveDTR0, null);
                current_test_sequence.SendCommand(eDALICommand2.SET_MAX_LEVEL, null, address);
            }
        }
        
        /// <summary>
        /// Disconnects all lamps if numberLamps is 0, or one lamp if numberLamps is 1.
        /// </summary>
        /// <param name="numberLamps"></param>
        public static void DisconnectLamps(int numberLamps, cAddressInformation2 address)
        {
            // The level handling around the disconnect happens only when safeLampConnection is
            // false. Otherwise, the lamps are disconnected directly.
            if(!cGlobal.m_global_102.safeLampConnection)
            {
                int? saveDTR0 = current_test_sequence.SendCommand(eDALICommand2.QUERY_MAX_LEVEL, null, address);
                // Unlike ConnectLamps, this queries the actual level directly instead of going
                // through DTR0.
                int? saveDTR = current_test_sequence.SendCommand(eDALICommand2.QUERY_ACTUAL_LEVEL, null, address);
                if(!current_test_sequence.EqualsValues(saveDTR, new int?(0)))
                {
                    current_test_sequence.SendCommand(eDALICommand2.DTR0, saveDTR, null);
                    current_test_sequence.SendCommand(eDALICommand2.SET_MAX_LEVEL, null, address);
                    current_test_sequence.SendCommand(eDALICommand2.OFF, null, address);
                }
                
                // 0 disconnects all lamps; any other value, not only 1, disconnects one lamp.
                if(numberLamps == 0)
                {
                    current_test_sequence.mySequenceControl2.DoAction("Disconnect: All lamps", eDoActions.CONNECT_LAMP, false);
                }
                else
                {
                    current_test_sequence.mySequenceControl2.DoAction("Disconnect: One lamp", eDoActions.CONNECT_ONE_LAMP, false);
                }
                
                if(!current_test_sequence.EqualsValues(saveDTR, new int?(0)))
                {
                    current_test_sequence.SendCommand(eDALICommand2.RECALL_MAX_LEVEL, null, address);
                    current_test_sequence.SendCommand(eDALICommand2.DTR0, saveDTR0, null);
                    current_test_sequence.SendCommand(eDALICommand2.SET_MAX_LEVEL, null, address);
                }
                
            }
            else if(numberLamps == 0)
            {
                current_test_sequence.mySequenceControl2.DoAction("Disconnect: All lamps", eDoActions.CONNECT_LAMP, false);
            }
            else
            {
                current_test_sequence.mySequenceControl2.DoAction("Disconnect: One lamp", eDoActions.CONNECT_ONE_LAMP, false);
            }
        }
        
        /// <summary>
        /// Disconnects, waits and connects the bus interface again for delay oder full 45 s
        /// </summary>
        /// <param name="delay">Time to wait while off</param>
        public static void PowerCylce(double delay)
        {
            // On a bus-powered device the interface connection itself is cut; otherwise the
            // external supply is switched. delay is in seconds on both paths.
            if(cGlobal.m_global_102.busPowered)
            {
                // A requested 5 s off time is shortened to 0.55 s on this path; other values are
                // used as given.
                if(delay == 5)
                {
                    delay = 0.55;
                }
                
                current_test_sequence.mySequenceControl2.DoAction("Disconnect: interface", eDoActions.CONNECT_INTERFACE, false);
                current_test_sequence.Wait(delay * 1000);
                current_test_sequence.mySequenceControl2.DoAction("Connect: interface", eDoActions.CONNECT_INTERFACE, true);
            }
            else
            {
                current_test_sequence.mySequenceControl2.DoAction("Switch_off: external power", eDoActions.BUS_POWER, false);
                // A 60 s cycle with the internal bus power supply is split into parts: 45 s off,
                // then the internal voltage is applied, then 15 s more before external power is
                // switched back on.
                if(delay == 60 && cGlobal.m_global_102.internalBPS)
                {
                    current_test_sequence.Wait(45000);
                    current_test_sequence.mySequenceControl2.DoAction("Apply: Voltage of " + cGlobal.m_global_102.internalVoltage + " V on bus interface", eDoActions.VOLTAGE, cGlobal.m_global_102.internalVoltage);
                    current_test_sequence.Wait(15000);
                }
                else
                {
                    current_test_sequence.Wait(delay * 1000);
                }
                
                current_test_sequence.mySequenceControl2.DoAction("Switch_on: external power", eDoActions.BUS_POWER, true);
            }
        }
        
        /// <summary>
        /// Like PowerCylce, but with a parameter for the power off delay and return the time the power is off.
        /// </summary>
        /// <param name="delay">Time to wait while off</param>
        public static long PowerCycleAndWaitForBusPower(double delay)
        {
            // With internalBPS, the bus current is set to 0 mA before cycling, and for a 60 s
            // cycle the bus voltage is set to 0 V as well.
            if(cGlobal. m_global_102.internalBPS)
            {
                current_test_sequence.mySequenceControl2.DoAction("Apply: Current of 0 mA on bus interface", eDoActions.CURRENT, 0d);
                if(delay == 60)
                {
                    current_test_sequence.mySequenceControl2.DoAction("Apply: Voltage of 0 V on bus interface", eDoActions.VOLTAGE, 0d);
                }
            }
            
            PowerCylce(delay);
            if(cGlobal.m_global_102.internalBPS)
            {
                // The timer starts after PowerCylce returns, so the returned time measures how
                // long the bus takes to reach 12 V after power is restored, not the off period.
                cTimer timer = new cTimer(true);
                double voltage;
                cTimeValue timestamp;
                // Polls the bus voltage until it reaches 12 V. Past 7 s a Halt is logged on each
                // poll, and an arrival later than 5 s is logged as an error after the loop.
                do
                {
                    voltage = current_test_sequence.mySequenceControl2.MeasureVoltage(eVoltageUnits.VOLT, "Voltage on bus interface in V");
                    timestamp = timer.GetRunTime();
                    if(timestamp.IsGreater(7.0, cTime.eDeltaFormat.SECONDS))
                    {
                        current_test_sequence.Halt("timestamp > 7?", "Yes", 1, "Internal bus power supply not available after 7 s.", "No");
                    }
                }
                while(voltage < 12);
                if(timestamp.IsGreater(5.0, cTime.eDeltaFormat.SECONDS))
                {
                    current_test_sequence.Error("timestamp > 5?", "Yes", 1, "Internal bus power supply not available after 5 s.", "No");
                }
                
                // The configured Ibus current is applied before the elapsed ms are read, so that
                // action is included in the returned time. Without internalBPS, the method returns
                // 0.
                current_test_sequence.mySequenceControl2.DoAction("Apply: Current of " + cGlobal.m_global_102.Ibus + " mA on bus interface", eDoActions.CURRENT, cGlobal.m_global_102.Ibus);
                return timer.GetRunTime().GetTime(cTime.eDeltaFormat.MILLISECONDS);
            }
            return 0;
        }
        
        /// <summary>
        /// A combination of PowerCylce and PowerCycleAndWaitForBusPower. Waits a full power cycle unless a given lower delay was returned.
        /// </summary>
        /// <param name="delay">Time to wait while off</param>
        public static void PowerCycleAndWaitForDecoder(double delay)
        {
            long time_off = PowerCycleAndWaitForBusPower(delay);
            // Bus-powered devices always wait 1200 ms. Otherwise, a measured time below 350 ms is
            // topped up to 450 ms, so 200 ms gives 250 ms more, and from 350 ms up the wait is 100
            // ms. A return of 0 from a setup without internalBPS gives a 450 ms wait.
            long wait_time = cGlobal.m_global_102.busPowered ? 1200 : time_off < 350 ? (450 - time_off) : 100;
            current_test_sequence.Wait(wait_time);
        }
        
        /// <summary>
        /// Returns the duration in ms of DALI commands including AddressBytes, but excluding
        /// subsequent transmittion of commands identical in address and instance byte (repeat command).
        /// </summary>
        /// <param name="command">Command</param>
        /// <returns>Duration of the command in ms</returns>
        public static double GetCommandDuration(cCommandElement2 command)
        {
            // Converts the microsecond figure to ms, so 41788 µs gives 41.788 ms.
            return GetCommandDurationInMicroseconds(command) / 1000d;
        }
        
        /// <summary>
        /// Returns the duration in µs of DALI commands including AddressBytes, but excluding
        /// subsequent transmittion of commands identical in address and instance byte (repeat command).
        /// </summary>
        /// <param name="command">Command</param>
        /// <returns>Duration of the command in µs</returns>
        public static long GetCommandDurationInMicroseconds(cCommandElement2 command)
        {
            // A null command gives 0, as does a command whose preprocessing produced no
            // m_preprocessed_data.
            if(command != null)
            {
                // PreProcessCommand takes its argument by ref and may replace it, so it is run on
                // the object returned by GetCopy rather than on the command passed in.
                command = command.GetCopy();
            }
            
            long duration = 0;
            if(command != null)
            {
                // Preprocessing uses the sequence control's standard address to build the frame
                // and transmit count that are read below.
                cDALIHelper2.PreProcessCommand(ref command, current_test_sequence.mySequenceControl2.GetStandardAddress2());
                if(command.m_preprocessed_data != null)
                {
                    ushort iterationCount = command.m_preprocessed_data.m_number_of_transmits;
                    // Frames whose lowest bit is 0 count as 34 half-bit times and the others as
                    // 33. halfBitTime is multiplied directly into the µs result.
                    if((command.m_preprocessed_data.m_frame & 1) == 0)
                    {
                        duration = 34 * cGlobal.m_global_102.halfBitTime;
                    }
                    else
                    {
                        duration = 33 * cGlobal.m_global_102.halfBitTime;
                    }
                    
                    // With two transmits, the frame is counted twice and settlingTime is added
                    // after scaling by 1000. With a halfBitTime of 416, a frame whose lowest bit
                    // is 0 and a settlingTime of 13.5, this gives 2 * 14144 + 13500 = 41788. Any
                    // other transmit count gives the duration of a single frame.
                    if(iterationCount == 2)
                    {
                        duration = 2 * duration + (uint)(cGlobal.m_global_102.settlingTime * 1000);
                    }
                }
            }
            
            return duration;
        }
        #endregion
    }
}
