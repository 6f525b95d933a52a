/*
 * A WinForms base control that turns calls from derived controls into ordered lists of command
 * elements and hands each list to the macro interface of the attached macro control in one
 * SendMacro call. It covers three command families, eDALICommand2, eDALICommand3 and
 * eDALICommand4, and places any parameter-loading elements (DTR_0, DTR_1, DTR_2, DEVICE_TYPE)
 * ahead of the main command. MacroControl and its MacroInterface must both be non-null before
 * sending, or every method returns without doing anything. The shorter overloads pass nulls to the
 * _with_dtr versions, which build the lists.
 */
using ProbitConstants.DALI.Constants2;
using ProbitConstants.MacroControl;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProbitBench.Mediator2.Controls
{
    internal class aMediatorControl : UserControl
    {
        /// <summary>
        /// The only state the control holds, and every send method reads it; while it is null,
        /// calls are dropped.
        /// </summary>
        private aMacroControl m_macro_control;
        public aMacroControl MacroControl
        {
            get { return m_macro_control; }
            set { m_macro_control = value; }
        }

        /// <summary>
        /// Forwards a list the caller built, unchanged, so the caller controls element order and
        /// content.
        /// </summary>
        protected void send_command_list(List<ProbitConstants.DALI.Constants2.cCommandElementBase> command_list)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
                MacroControl.MacroInterface.SendMacro(command_list);
        }

        /// <summary>
        /// Passes related_device as the device-type selector, so a non-null value adds a
        /// DEVICE_TYPE element before the command.
        /// </summary>
        protected void send_single_command(eDALICommand2 command, int? data = null, eDALIDeviceType2? related_device = null)
        {
            send_single_command_with_dtr(command, data, related_device, null, null, null);
        }

        /// <summary>
        /// Gives the same list as the overload above, with the non-nullable device type always
        /// adding a DEVICE_TYPE element. A call whose third argument is a plain eDALIDeviceType2
        /// binds here, because an identity conversion is preferred over a conversion to the
        /// nullable type.
        /// </summary>
        protected void send_single_command(eDALICommand2 command, int? block, eDALIDeviceType2 select_device_type)
        {
            send_single_command_with_dtr(command, block, select_device_type, null, null, null);
        }

        /// <summary>
        /// Family 2 with DTR loading only: the device type is passed as null, so no DEVICE_TYPE
        /// element is added.
        /// </summary>
        protected void send_single_command_with_dtr(eDALICommand2 command, int? data, int? dtr0, int? dtr1 = null, int? dtr2 = null)
        {
            send_single_command_with_dtr(command, data, null, dtr0, dtr1, dtr2);
        }

        /// <summary>
        /// Builds the list in a fixed order: DTR_0, DTR_1, DTR_2, DEVICE_TYPE, then the command
        /// with block as its value. Any null argument is skipped rather than sent. For example,
        /// dtr0 = 5, dtr2 = 7 and no device type give [DTR_0(5), DTR_2(7), command(block)]. The
        /// device type is sent as its integer enum value.
        /// </summary>
        protected void send_single_command_with_dtr(eDALICommand2 command, int? block, eDALIDeviceType2? select_device_type, int? dtr0, int? dtr1 = null, int? dtr2 = null)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
            {
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();
                if (dtr0 != null)
                    command_list.Add(new cCommandElement2(eDALICommand2.DTR_0, dtr0));
                if (dtr1 != null)
                    command_list.Add(new cCommandElement2(eDALICommand2.DTR_1, dtr1));
                if (dtr2 != null)
                    command_list.Add(new cCommandElement2(eDALICommand2.DTR_2, dtr2));
                if (select_device_type != null)
                    command_list.Add(new cCommandElement2(eDALICommand2.DEVICE_TYPE, (int)select_device_type));

                command_list.Add(new cCommandElement2(command, block));

                MacroControl.MacroInterface.SendMacro(command_list);
            }
        }

        /// <summary>
        /// Sends one element that carries the address information itself, with no DTR or
        /// device-type elements before it.
        /// </summary>
        protected void send_single_command_addressed(eDALICommand2 command, int? incoming_only, cAddressInformation2 address_info)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
            {
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                command_list.Add(new cCommandElement2(command, incoming_only, address_info));

                MacroControl.MacroInterface.SendMacro(command_list);
            }
        }

        /// <summary>
        /// Writes one memory location in four steps: bank into DTR_1, address into DTR_0, enable
        /// writing, then write data. Unlike the _with_dtr methods, null values are not skipped;
        /// each element is always added with whatever value is given.
        /// </summary>
        protected void send_memory_write_command_102(int? bank, int? address, int? data)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
            {
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                command_list.Add(new cCommandElement2(eDALICommand2.DTR_1, bank));
                command_list.Add(new cCommandElement2(eDALICommand2.DTR_0, address));
                command_list.Add(new cCommandElement2(eDALICommand2.ENABLE_WRITE_MEMORY, null));
                command_list.Add(new cCommandElement2(eDALICommand2.WRITE_MEMORY_LOCATION, data));

                MacroControl.MacroInterface.SendMacro(command_list);
            }
        }

        /// <summary>
        /// Loads bank and address the same way as the write but sends READ_MEMORY_LOCATION without
        /// the enable step. The method returns nothing, so any value read back does not come
        /// through here.
        /// </summary>
        protected void send_memory_read_command_102(int? bank, int? address)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
            {
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                command_list.Add(new cCommandElement2(eDALICommand2.DTR_1, bank));
                command_list.Add(new cCommandElement2(eDALICommand2.DTR_0, address));
                command_list.Add(new cCommandElement2(eDALICommand2.READ_MEMORY_LOCATION, null));

                MacroControl.MacroInterface.SendMacro(command_list);
            }
        }

        /// <summary>
        /// Here the bank goes into DTR_0, not DTR_1 as in the write and read sequences, and
        /// RESET_MEMORY_BANK follows it.
        /// </summary>
        protected void send_memory_reset_command_102(int? bank)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
            {
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                command_list.Add(new cCommandElement2(eDALICommand2.DTR_0, bank));
                command_list.Add(new cCommandElement2(eDALICommand2.RESET_MEMORY_BANK, null));
                
                MacroControl.MacroInterface.SendMacro(command_list);
            }
        }

        /// <summary>
        /// Family 3 has no device-type selector, so this goes through the DTR-only builder with all
        /// three DTR values null.
        /// </summary>
        protected void send_single_command(eDALICommand3 command, int? data = null)
        {
            send_single_command_with_dtr(command, data, null, null, null);
        }

        /// <summary>
        /// Uses the same DTR_0, DTR_1, DTR_2 then command order as the family 2 builder, skipping
        /// null DTRs, with every element built as cCommandElement3.
        /// </summary>
        protected void send_single_command_with_dtr(eDALICommand3 command, int? data, int? dtr0, int? dtr1 = null, int? dtr2 = null)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
            {
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();
                if (dtr0 != null)
                    command_list.Add(new cCommandElement3(eDALICommand3.DTR_0, dtr0));
                if (dtr1 != null)
                    command_list.Add(new cCommandElement3(eDALICommand3.DTR_1, dtr1));
                if (dtr2 != null)
                    command_list.Add(new cCommandElement3(eDALICommand3.DTR_2, dtr2));

                command_list.Add(new cCommandElement3(command, data));

                MacroControl.MacroInterface.SendMacro(command_list);
            }
        }

        /// <summary>
        /// Family 3 counterpart of the addressed send; the second argument is passed as the
        /// element's data value.
        /// </summary>
        protected void send_single_command_addressed(eDALICommand3 command, int? data, cAddressInformation3 address_info)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
            {
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                command_list.Add(new cCommandElement3(command, data, address_info));

                MacroControl.MacroInterface.SendMacro(command_list);
            }
        }

        /// <summary>
        /// Same four-step write sequence as the family 2 version, built from cCommandElement3
        /// elements.
        /// </summary>
        protected void send_memory_write_command_103(int? bank, int? address, int? data)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
            {
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                command_list.Add(new cCommandElement3(eDALICommand3.DTR_1, bank));
                command_list.Add(new cCommandElement3(eDALICommand3.DTR_0, address));
                command_list.Add(new cCommandElement3(eDALICommand3.ENABLE_WRITE_MEMORY, null));
                command_list.Add(new cCommandElement3(eDALICommand3.WRITE_MEMORY_LOCATION, data));

                MacroControl.MacroInterface.SendMacro(command_list);
            }
        }

        /// <summary>
        /// Same bank and address loading as the family 3 write, followed by READ_MEMORY_LOCATION.
        /// </summary>
        protected void send_memory_read_command_103(int? bank, int? address)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
            {
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                command_list.Add(new cCommandElement3(eDALICommand3.DTR_1, bank));
                command_list.Add(new cCommandElement3(eDALICommand3.DTR_0, address));
                command_list.Add(new cCommandElement3(eDALICommand3.READ_MEMORY_LOCATION, null));

                MacroControl.MacroInterface.SendMacro(command_list);
            }
        }

        /// <summary>
        /// As in the family 2 reset, the bank is loaded into DTR_0 before RESET_MEMORY_BANK.
        /// </summary>
        protected void send_memory_reset_command_103(int? bank)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
            {
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                command_list.Add(new cCommandElement3(eDALICommand3.DTR_0, bank));
                command_list.Add(new cCommandElement3(eDALICommand3.RESET_MEMORY_BANK, null));

                MacroControl.MacroInterface.SendMacro(command_list);
            }
        }

        /// <summary>
        /// Entry point for family 4; with no DTR values the list holds only the cCommandElement4
        /// command.
        /// </summary>
        protected void send_single_command(eDALICommand4 command, int? data = null)
        {
            send_single_command_with_dtr(command, data, null, null, null);
        }

        /// <summary>
        /// The DTR elements here are built from eDALICommand3 values as cCommandElement3, and only
        /// the final command is a cCommandElement4, so one list mixes both element types. The order
        /// is DTR_0, DTR_1, DTR_2, then the command.
        /// </summary>
        protected void send_single_command_with_dtr(eDALICommand4 command, int? data, int? dtr0, int? dtr1 = null, int? dtr2 = null)
        {
            if (MacroControl != null && MacroControl.MacroInterface != null)
            {
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();
                if (dtr0 != null)
                    command_list.Add(new cCommandElement3(eDALICommand3.DTR_0, dtr0));
                if (dtr1 != null)
                    command_list.Add(new cCommandElement3(eDALICommand3.DTR_1, dtr1));
                if (dtr2 != null)
                    command_list.Add(new cCommandElement3(eDALICommand3.DTR_2, dtr2));

                command_list.Add(new cCommandElement4(command, data));

                MacroControl.MacroInterface.SendMacro(command_list);
            }
        }
    }
}
