/*
 * Applies incoming gear data records and decoded query frames to the simulator's gear objects. The
 * two MEMBANKS methods take a record whose part and segment pick a target, turn its variable index
 * into an enum, and write either one value or a whole block through SetGearValue.
 * UpdateGearValuesFromDataQuery instead decodes a raw query frame, finds the addressed gear by its
 * short address and passes the command to a handler chosen by device type. Every method returns
 * the OR of the SetGearValue results it gathers, so it returns false when nothing is written or
 * when no write reports true. Per-gear bank values live in gear.m_memory_banks, while the shared
 * blocks are stored under gear.m_world.
 */
using GearsDefines = ProbitConstants.Probit.GearsDefines;
using SupportLibrary.Enum;
using ProbitConstants.DALI;

namespace ProbitBench
{
    namespace SimulatorFramework
    {
        internal partial class cSimulatorObject 
        {

            /// <summary>
            /// Writes the general memory-bank settings: the checksum settings and the
            /// shared-segment start values for bank 0, bank 1 and bank x. A record is applied only
            /// when gear, gear_data and its m_data_type are all non-null, the part is MEMBANKS and
            /// the segment is 0. In every other case the method returns false without touching the
            /// gear.
            /// </summary>
            private bool UpdateGearValues_102_MEMBANKS__GENERAL(cGear gear, GearsDefines.cGearData gear_data)
            {
                // Stays false unless at least one SetGearValue call returns true. Because |=
                // evaluates its right side every time, a true from an earlier write does not skip
                // the later writes.
                bool result = false;

                // Each nested null check guards the member access inside it, so a null at any
                // level returns false with no write.
                if (gear != null)
                {
                    if (gear_data != null)
                    {
                        if (gear_data.m_data_type != null)
                        {
                            // Records for other parts are ignored here. The memory data part is
                            // handled by UpdateGearValues_102_MEMBANKS__MEMORY_DATA.
                            if (gear_data.m_data_type.m_part == GearsDefines.cGearDataEnums.ePartSelection.MEMBANKS)
                            {
                                // Segment 0 is the only segment accepted for the general group.
                                // Any other segment falls through and returns false.
                                if (gear_data.m_data_type.m_segment == 0)
                                {
                                    // INVALID_NOT_FOUND is passed to GetEnum as the fallback
                                    // value. No case below handles it, and no case handles any
                                    // other unlisted value either, so such an index writes
                                    // nothing.
                                    switch (cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__GENERAL.cInternal.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__GENERAL.cInternal.eVariables.INVALID_NOT_FOUND))
                                    {
                                        // ALLVARS reads m_values in a fixed order: checksum bank0,
                                        // bank1 and bankx at 0 to 2, then shared-segment start
                                        // bank0, bank1 and bankx at 3 to 5. m_values must
                                        // therefore hold at least six entries.
                                        case GearsDefines.cGearDataEnums.c102_MEMBANKS__GENERAL.cInternal.eVariables.ALLVARS:
                                            {
                                                result |= SetGearValue(ref gear.m_memory_banks.m_calculate_checksum_bank0, gear_data.m_values[0]);
                                                result |= SetGearValue(ref gear.m_memory_banks.m_calculate_checksum_bank1, gear_data.m_values[1]);
                                                result |= SetGearValue(ref gear.m_memory_banks.m_calculate_checksum_bankx, gear_data.m_values[2]);
                                                result |= SetGearValue(ref gear.m_memory_banks.m_bank0_shared_segment_start, gear_data.m_values[3]);
                                                result |= SetGearValue(ref gear.m_memory_banks.m_bank1_shared_segment_start, gear_data.m_values[4]);
                                                result |= SetGearValue(ref gear.m_memory_banks.m_bankx_shared_segment_start, gear_data.m_values[5]);
                                                break;
                                            }
                                        // Each single-variable case reads its value from
                                        // m_values[0], whatever position the same field has in the
                                        // ALLVARS layout.
                                        case GearsDefines.cGearDataEnums.c102_MEMBANKS__GENERAL.cInternal.eVariables.CALCULATE_CHECKSUM_BANK0:
                                            {
                                                result |= SetGearValue(ref gear.m_memory_banks.m_calculate_checksum_bank0, gear_data.m_values[0]);
                                                break;
                                            }
                                        case GearsDefines.cGearDataEnums.c102_MEMBANKS__GENERAL.cInternal.eVariables.CALCULATE_CHECKSUM_BANK1:
                                            {
                                                result |= SetGearValue(ref gear.m_memory_banks.m_calculate_checksum_bank1, gear_data.m_values[0]);
                                                break;
                                            }
                                        case GearsDefines.cGearDataEnums.c102_MEMBANKS__GENERAL.cInternal.eVariables.CALCULATE_CHECKSUM_BANKX:
                                            {
                                                result |= SetGearValue(ref gear.m_memory_banks.m_calculate_checksum_bankx, gear_data.m_values[0]);
                                                break;
                                            }
                                        // Only the start values are written here, one per bank.
                                        // The contents of the shared blocks are written by the
                                        // memory data method through segments 3 to 10.
                                        case GearsDefines.cGearDataEnums.c102_MEMBANKS__GENERAL.cInternal.eVariables.BANK0_SHARED_SEGMENT_START:
                                            {
                                                result |= SetGearValue(ref gear.m_memory_banks.m_bank0_shared_segment_start, gear_data.m_values[0]);
                                                break;
                                            }
                                        case GearsDefines.cGearDataEnums.c102_MEMBANKS__GENERAL.cInternal.eVariables.BANK1_SHARED_SEGMENT_START:
                                            {
                                                result |= SetGearValue(ref gear.m_memory_banks.m_bank1_shared_segment_start, gear_data.m_values[0]);
                                                break;
                                            }
                                        case GearsDefines.cGearDataEnums.c102_MEMBANKS__GENERAL.cInternal.eVariables.BANKX_SHARED_SEGMENT_START:
                                            {
                                                result |= SetGearValue(ref gear.m_memory_banks.m_bankx_shared_segment_start, gear_data.m_values[0]);
                                                break;
                                            }
                                    }
                                }
                            }
                        }
                    }
                }

                // Returns false for any record filtered out above or for a variable with no
                // matching case.
                return result;
            }

            /// <summary>
            /// Writes memory contents for the MEMBANKS_MEMORY_DATA part. Segments 0, 1 and 2 select
            /// the gear's own bank 0, bank 1 and bank x arrays, and segments 3 to 10 select shared
            /// rows 0 to 7 held under gear.m_world. Within a target, ALLVARS copies 32 values and
            /// any other variable writes a single slot. The null and part checks work as in the
            /// general method, and segments above 10 write nothing.
            /// </summary>
            private bool UpdateGearValues_102_MEMBANKS__MEMORY_DATA(cGear gear, GearsDefines.cGearData gear_data)
            {
                bool result = false;

                if (gear != null)
                {
                    if (gear_data != null)
                    {
                        if (gear_data.m_data_type != null)
                        {
                            // Records with the MEMBANKS part are ignored here because they belong
                            // to the general method.
                            if (gear_data.m_data_type.m_part == GearsDefines.cGearDataEnums.ePartSelection.MEMBANKS_MEMORY_DATA)
                            {
                                // The segment picks both the target storage and the enum type used
                                // to read the variable index. For shared blocks the row is the
                                // segment minus 3, so segment 7 writes row 4; each case hard-codes
                                // its row.
                                byte segment = gear_data.m_data_type.m_segment;
                                switch (segment)
                                {
                                    case 0:
                                        {
                                            // Each case resolves m_variable_index against its own
                                            // bank's enum type, so the same index number is read
                                            // through a different enum depending on the segment.
                                            GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBank0.eVariables bank0_variable = cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBank0.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBank0.eVariables.INVALID_NOT_FOUND);
                                            if (bank0_variable == GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBank0.eVariables.ALLVARS)
                                            {
                                                // ALLVARS copies m_values[0] through m_values[31]
                                                // into slots 0 to 31, so m_values must hold at least
                                                // 32 entries.
                                                for (int i = 0; i < 32; i++)
                                                {
                                                    result |= SetGearValue(ref gear.m_memory_banks.m_bank0_memory_value[i], gear_data.m_values[i]);
                                                }
                                            }
                                            else if (((int)bank0_variable - 1) < 32)
                                            {
                                                // The slot is the enum value minus one. Enum value 1
                                                // targets slot 0 and value 32 targets slot 31; the
                                                // check above skips a value such as 33, whose slot
                                                // would be 32.
                                                int index = (int)bank0_variable - 1;
                                                // A single-slot write always reads its value from
                                                // m_values[0], not from the position the slot has in
                                                // the ALLVARS layout.
                                                result |= SetGearValue(ref gear.m_memory_banks.m_bank0_memory_value[index], gear_data.m_values[0]);
                                            }
                                            break;
                                        }
                                    case 1:
                                        {
                                            // Bank 1 uses its own enum type but the same 32-slot
                                            // rule: ALLVARS fills the whole array, and any other
                                            // value writes one slot.
                                            GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBank1.eVariables bank1_variable = cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBank1.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBank1.eVariables.INVALID_NOT_FOUND);
                                            if (bank1_variable == GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBank1.eVariables.ALLVARS)
                                            {
                                                for (int i = 0; i < 32; i++)
                                                {
                                                    result |= SetGearValue(ref gear.m_memory_banks.m_bank1_memory_value[i], gear_data.m_values[i]);
                                                }
                                            }
                                            else if (((int)bank1_variable - 1) < 32)
                                            {
                                                // Same offset as bank 0: enum value 5 writes
                                                // m_bank1_memory_value[4].
                                                int index = (int)bank1_variable - 1;
                                                result |= SetGearValue(ref gear.m_memory_banks.m_bank1_memory_value[index], gear_data.m_values[0]);
                                            }
                                            break;
                                        }
                                    case 2:
                                        {
                                            // Bank x is the third per-gear array and follows the
                                            // same resolve-then-write steps as banks 0 and 1.
                                            GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBankX.eVariables bankx_variable = cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBankX.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBankX.eVariables.INVALID_NOT_FOUND);
                                            if (bankx_variable == GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cBankX.eVariables.ALLVARS)
                                            {
                                                for (int i = 0; i < 32; i++)
                                                {
                                                    // As in the other banks, slot i receives
                                                    // m_values[i], so the value order in the record
                                                    // matches the slot order.
                                                    result |= SetGearValue(ref gear.m_memory_banks.m_bankx_memory_value[i], gear_data.m_values[i]);
                                                }
                                            }
                                            else if (((int)bankx_variable - 1) < 32)
                                            {
                                                int index = (int)bankx_variable - 1;
                                                result |= SetGearValue(ref gear.m_memory_banks.m_bankx_memory_value[index], gear_data.m_values[0]);
                                            }
                                            break;
                                        }
                                    case 3:
                                        {
                                            // Each shared block has its own enum type, but its
                                            // value resolves to a column in the same way the
                                            // private banks resolve to a slot.
                                            GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock0.eVariables shared_memory_block0_variable = cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock0.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock0.eVariables.INVALID_NOT_FOUND);
                                            // Row 0 of the two-dimensional shared array. The row
                                            // is a constant in each case rather than being
                                            // computed from segment.
                                            int shared_memory_block_index = 0;
                                            if (shared_memory_block0_variable == GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock0.eVariables.ALLVARS)
                                            {
                                                for (int i = 0; i < 32; i++)
                                                {
                                                    // The write goes into a row of gear.m_world's shared
                                                    // segments rather than into gear.m_memory_banks.
                                                    // Column i receives m_values[i].
                                                    result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, i], gear_data.m_values[i]);
                                                }
                                            }
                                            else if (((int)shared_memory_block0_variable - 1) < 32)
                                            {
                                                // value_index is the column: enum value 10 writes
                                                // column 9 of row 0.
                                                int value_index = (int)shared_memory_block0_variable - 1;
                                                result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, value_index], gear_data.m_values[0]);
                                            }
                                            break;
                                        }
                                    case 4:
                                        {
                                            GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock1.eVariables shared_memory_block1_variable = cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock1.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock1.eVariables.INVALID_NOT_FOUND);
                                            // Segment 4 maps to row 1; the remaining steps match
                                            // block 0.
                                            int shared_memory_block_index = 1;
                                            if (shared_memory_block1_variable == GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock1.eVariables.ALLVARS)
                                            {
                                                for (int i = 0; i < 32; i++)
                                                {
                                                    result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, i], gear_data.m_values[i]);
                                                }
                                            }
                                            else if (((int)shared_memory_block1_variable - 1) < 32)
                                            {
                                                int value_index = (int)shared_memory_block1_variable - 1;
                                                // Only the column varies in this case; the row stays
                                                // fixed at 1.
                                                result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, value_index], gear_data.m_values[0]);
                                            }
                                            break;
                                        }
                                    case 5:
                                        {
                                            GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock2.eVariables shared_memory_block2_variable = cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock2.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock2.eVariables.INVALID_NOT_FOUND);
                                            // Segment 5 maps to row 2.
                                            int shared_memory_block_index = 2;
                                            if (shared_memory_block2_variable == GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock2.eVariables.ALLVARS)
                                            {
                                                for (int i = 0; i < 32; i++)
                                                {
                                                    result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, i], gear_data.m_values[i]);
                                                }
                                            }
                                            else if (((int)shared_memory_block2_variable - 1) < 32)
                                            {
                                                int value_index = (int)shared_memory_block2_variable - 1;
                                                result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, value_index], gear_data.m_values[0]);
                                            }
                                            break;
                                        }
                                    case 6:
                                        {
                                            GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock3.eVariables shared_memory_block3_variable = cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock3.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock3.eVariables.INVALID_NOT_FOUND);
                                            // Segment 6 maps to row 3.
                                            int shared_memory_block_index = 3;
                                            if (shared_memory_block3_variable == GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock3.eVariables.ALLVARS)
                                            {
                                                for (int i = 0; i < 32; i++)
                                                {
                                                    result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, i], gear_data.m_values[i]);
                                                }
                                            }
                                            else if (((int)shared_memory_block3_variable - 1) < 32)
                                            {
                                                int value_index = (int)shared_memory_block3_variable - 1;
                                                result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, value_index], gear_data.m_values[0]);
                                            }
                                            break;
                                        }
                                    case 7:
                                        {
                                            GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock4.eVariables shared_memory_block4_variable = cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock4.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock4.eVariables.INVALID_NOT_FOUND);
                                            // Segment 7 maps to row 4.
                                            int shared_memory_block_index = 4;
                                            if (shared_memory_block4_variable == GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock4.eVariables.ALLVARS)
                                            {
                                                for (int i = 0; i < 32; i++)
                                                {
                                                    result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, i], gear_data.m_values[i]);
                                                }
                                            }
                                            else if (((int)shared_memory_block4_variable - 1) < 32)
                                            {
                                                int value_index = (int)shared_memory_block4_variable - 1;
                                                result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, value_index], gear_data.m_values[0]);
                                            }
                                            break;
                                        }
                                    case 8:
                                        {
                                            GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock5.eVariables shared_memory_block5_variable = cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock5.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock5.eVariables.INVALID_NOT_FOUND);
                                            // Segment 8 maps to row 5.
                                            int shared_memory_block_index = 5;
                                            if (shared_memory_block5_variable == GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock5.eVariables.ALLVARS)
                                            {
                                                for (int i = 0; i < 32; i++)
                                                {
                                                    result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, i], gear_data.m_values[i]);
                                                }
                                            }
                                            else if (((int)shared_memory_block5_variable - 1) < 32)
                                            {
                                                int value_index = (int)shared_memory_block5_variable - 1;
                                                result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, value_index], gear_data.m_values[0]);
                                            }
                                            break;
                                        }
                                    case 9:
                                        {
                                            GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock6.eVariables shared_memory_block6_variable = cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock6.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock6.eVariables.INVALID_NOT_FOUND);
                                            // Segment 9 maps to row 6.
                                            int shared_memory_block_index = 6;
                                            if (shared_memory_block6_variable == GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock6.eVariables.ALLVARS)
                                            {
                                                for (int i = 0; i < 32; i++)
                                                {
                                                    result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, i], gear_data.m_values[i]);
                                                }
                                            }
                                            else if (((int)shared_memory_block6_variable - 1) < 32)
                                            {
                                                int value_index = (int)shared_memory_block6_variable - 1;
                                                result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, value_index], gear_data.m_values[0]);
                                            }
                                            break;
                                        }
                                    case 10:
                                        {
                                            GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock7.eVariables shared_memory_block7_variable = cEnum.GetEnum<GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock7.eVariables>(gear_data.m_data_type.m_variable_index, GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock7.eVariables.INVALID_NOT_FOUND);
                                            // Segment 10 is the last handled segment and maps to
                                            // row 7. Segment 11 or higher matches no case and
                                            // writes nothing.
                                            int shared_memory_block_index = 7;
                                            if (shared_memory_block7_variable == GearsDefines.cGearDataEnums.c102_MEMBANKS__MEMORY_DATA.cSharedMemoryBlock7.eVariables.ALLVARS)
                                            {
                                                for (int i = 0; i < 32; i++)
                                                {
                                                    result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, i], gear_data.m_values[i]);
                                                }
                                            }
                                            else if (((int)shared_memory_block7_variable - 1) < 32)
                                            {
                                                int value_index = (int)shared_memory_block7_variable - 1;
                                                result |= SetGearValue(ref gear.m_world.m_gears_shared_memory_segments.m_shared_memory_value[shared_memory_block_index, value_index], gear_data.m_values[0]);
                                            }
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }

                // True only when at least one write in the chosen case reported true.
                return result;
            }

            /// <summary>
            /// Applies a decoded query frame to the gear it addresses. The frame is split into a
            /// command, an optional counter, an address type and an optional address, and only a
            /// short address that falls within m_world.m_gear_list selects a gear. If the frame is
            /// a data query for the given device_type, the gear's status fields and short address
            /// are written first. The command, counter and bf then go to a handler chosen by
            /// device_type.
            /// </summary>
            internal bool UpdateGearValuesFromDataQuery(uint query_frame_data, int? device_type, byte bf)
            {
                bool result = false;

                // These defaults are set before the decode call because ref arguments must be
                // definitely assigned. Any value the decoder does not change keeps its not-found
                // or null default. The command default is a special-command value cast to
                // eDaliCommand.
                Constants.eDaliCommand command = (Constants.eDaliCommand)Constants.cDALIConstants.eDaliSpecialCommand.COMMAND_NOT_FOUND;
                byte? counter = null;
                Constants.eAddressType forwardframe_address_type = Constants.eAddressType.INVALID_NOT_FOUND;
                byte? forwardframe_address = null;

                // GetForwardFrameInfo fills the command, counter, address type and address through
                // ref parameters from the raw frame.
                Constants.cDALIConstants.GetForwardFrameInfo(query_frame_data, ref command, ref counter, ref forwardframe_address_type, ref forwardframe_address);

                cGear gear = null;
                // Any address type other than SHORT_ADDRESS leaves gear null, and the method then
                // returns false.
                if (forwardframe_address_type == Constants.eAddressType.SHORT_ADDRESS)
                {
                    if (forwardframe_address != null)
                    {
                        // The short address is used directly as a list index. Address 3 selects
                        // m_gear_list[3] only when the list holds at least four gears; a larger
                        // address selects no gear.
                        if ((forwardframe_address) < m_world.m_gear_list.Count)
                        {
                            gear = m_world.m_gear_list[(int)forwardframe_address];
                        }
                    }
                }

                if (gear != null)
                {
                    // The check receives both the raw frame and device_type, so whether a frame
                    // counts as a data query can depend on the device type. A frame that is not a
                    // data query leaves the gear untouched.
                    if (Constants.cDALIConstants.IsDataQueryCommand(query_frame_data, device_type))
                    {
                        // These five writes run for every accepted data query, before the
                        // device-type dispatch. They therefore happen even when device_type has no
                        // handler below.
                        result |= SetGearValue(ref gear.m_gear_modus, new GearsDefines.cUChar(1));
                        result |= SetGearValue(ref gear.m_gear_mains_connected, new GearsDefines.cBool(true));
                        result |= SetGearValue(ref gear.m_gear_powered, new GearsDefines.cBool(true));
                        result |= SetGearValue(ref gear.m_dali_bus_connected, new GearsDefines.cBool(true));
                        // forwardframe_address is non-null here, because the gear could only be
                        // found through a non-null address.
                        result |= SetGearValue(ref gear.m_102.m_short_address, new GearsDefines.cUChar(forwardframe_address));

                        // A null device_type goes to the control-gear handler, and a non-null
                        // device_type goes to one of the device-type handlers.
                        if (device_type == null)
                        {
                            result |= UpdateGearValuesFromDataQuery_101_102__CONTROL_GEAR(command, counter, bf, gear);
                        }
                        else
                        {
                            // Device types 0x00, 0x01, 0x06 and 0x08 go to the handlers suffixed
                            // 201, 202, 207 and 209; device_type 6, for example, calls the _207
                            // handler. Any other value has no case, so only the five writes above
                            // count toward the result.
                            switch (device_type.Value)
                            {
                                case 0x00: result |= UpdateGearValuesFromDataQuery_102_Device_Types__201(command, counter, bf, gear); break;
                                case 0x01: result |= UpdateGearValuesFromDataQuery_102_Device_Types__202(command, counter, bf, gear); break;
                                case 0x06: result |= UpdateGearValuesFromDataQuery_102_Device_Types__207(command, counter, bf, gear); break;
                                case 0x08: result |= UpdateGearValuesFromDataQuery_102_Device_Types__209(command, counter, bf, gear); break;
                            }
                        }
                    }
                }

                // True if any status write or the chosen handler reported true. False when no gear
                // was found or the frame was not a data query.
                return result;
            }
        }
    }
}
