/*
 * Runs three installation actions for DALI control gear from one WinForms control: counting which
 * of the 64 short addresses answer, deleting all short addresses by broadcast, and giving short
 * addresses to gear that has none by searching the 24-bit random addresses. A button click resets
 * the shared result array, enters a mode and sends the first command. Each later step happens in
 * AnswerCallback, which reads the reply to a sent command and sends the next one, so progress is
 * driven only by replies. A 5-second timer is restarted on every reply it accepts and ends the
 * running mode when replies stop. ExitFromAnyMode is the only way back to idle, and once the
 * random search has begun every exit from assign mode also sends TERMINATE.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ProbitConstants.DALI;
using ProbitConstants.DALI.Constants2;



namespace ProbitBench.Mediator2.Controls
{
    /// <summary>
    /// Only one mode runs at a time, because EnterMode disables the other mode's button and each
    /// click handler starts a mode only from NONE.
    /// </summary>
    internal class cMediator103InstallationControl : aMediatorControl
    {
        /// <summary>
        /// Selects which branch of AnswerCallback handles replies; in NONE, AnswerCallback ignores
        /// every reply.
        /// </summary>
        private enum eMode
        {
            NONE = 0,
            DETECT_ASSIGEND_ADDRESSES,
            ASSIGN_ADDRESSES,
        }

        /// <summary>
        /// Steps of assign mode in order: scan short addresses 0..63, binary-search the lowest
        /// random address still answering COMPARE, then program a short address and read it back. A
        /// successful read-back returns to the search for the next gear.
        /// </summary>
        private enum eAddressingStates
        {
            CHECK_SHORT_ADDRESSES = 0,
            RANDOM_ADDRESS_DETERMINATION,
            PROGRAM_SHORT_ADDRESS_CHECK,
        }



        private eMode m_current_mode;
        /// <summary>
        /// Reset to CHECK_SHORT_ADDRESSES on every entry and exit, so each assign run begins with a
        /// fresh short address scan.
        /// </summary>
        private eAddressingStates m_current_addressing_state;

        /// <summary>
        /// Bit of the search address being decided: 24 means no bit has been cleared yet (search
        /// address 0xffffff), then it steps down to 0, and it reaches -1 only when bit 0 has been
        /// set back after a timeout.
        /// </summary>
        private int m_current_search_address_bit_position;
        /// <summary>
        /// 24-bit value last sent through SEARCHADDRH/M/L; under DALI rules a COMPARE answer means
        /// at least one gear in the search has a random address at or below it.
        /// </summary>
        private int m_current_search_address;
        /// <summary>
        /// Last random address found by the search, or -1. The bit loop only sends candidates
        /// greater than this value, and it is reset only when a fresh RANDOMISE is sent, not after
        /// each programmed gear.
        /// </summary>
        private int m_highest_found_search_address;

        /// <summary>
        /// Short address whose QUERYCONTROLGEARPRESENT reply is awaited; set to 0 by the click
        /// handlers and advanced by one for each accepted reply.
        /// </summary>
        private int m_current_check_address;
        /// <summary>
        /// Short address sent with PROGRAMSHORTADDR, kept so the QUERYSHORTADDR reply can be
        /// compared with it; -1 while no programming is pending.
        /// </summary>
        private int m_verify_short_address = -1;

        /// <summary>
        /// Per short address: null means no result yet, true means gear is present or has just been
        /// given this address, and false means the query timed out. The check step fills it, and
        /// the search then picks the lowest entry not marked true.
        /// </summary>
        private bool?[] m_assigned_addresses = new bool?[64];
        /// <summary>
        /// Same three-state record as m_assigned_addresses, used only by detect mode; its count of
        /// true entries becomes the shown number.
        /// </summary>
        private bool?[] m_detected_addresses = new bool?[64];

        /// <summary>
        /// Watchdog for a running mode; created once in the constructor and reused for every run.
        /// </summary>
        private Timer m_block_ui_timer;

        private System.ComponentModel.IContainer components;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxAnswerNumberDevices;
        private SkinDesign.PelvoLia.Button.cButton DetectNumDevicesBtn;
        private SkinDesign.PelvoLia.Button.cButton ClearAllShortAddressesBtn;
        private SkinDesign.PelvoLia.Button.cButton AddressNewDevicesBtn;



        /// <summary>
        /// Order matters here. The timer must exist before ExitFromAnyMode stops it, and the
        /// buttons built by InitializeComponent must exist before it sets their state and labels.
        /// </summary>
        public cMediator103InstallationControl()
        {
            InitializeComponent();

            InitBlockUITimer();

            ExitFromAnyMode();
        }

        /// <summary>
        /// The running mode's own button stays enabled as its abort button, while the other mode
        /// button and Clear are disabled so no second mode or broadcast can start. The watchdog is
        /// then started. This method neither clears the address arrays or m_current_check_address
        /// nor sends anything; the click handlers do that before and after calling it. Passing NONE
        /// just leaves the current mode.
        /// </summary>
        private void EnterMode(eMode mode)
        {
            if (mode == eMode.NONE)
            {
                ExitFromAnyMode();

                return;
            }

            m_current_addressing_state = eAddressingStates.CHECK_SHORT_ADDRESSES;

            m_current_mode = mode;

            DetectNumDevicesBtn.Enabled = m_current_mode == eMode.DETECT_ASSIGEND_ADDRESSES;
            ClearAllShortAddressesBtn.Enabled = false;

            AddressNewDevicesBtn.Enabled = m_current_mode == eMode.ASSIGN_ADDRESSES;

            if (m_current_mode == eMode.DETECT_ASSIGEND_ADDRESSES)
            {
                DetectNumDevicesBtn.ButtonText = "Abort: Detect number of assigned addresses";
            }

            if (m_current_mode == eMode.ASSIGN_ADDRESSES)
            {
                AddressNewDevicesBtn.ButtonText = "Abort: Assign addresses (unaddressed only)";
            }


            StartBlockUITimer();
        }

        /// <summary>
        /// Stops the watchdog so it cannot end a later run, clears the mode, and re-enables all
        /// buttons with their idle labels. It sends nothing to the bus, so assign-mode callers send
        /// TERMINATE first where needed. Results already stored in the arrays and in the text box
        /// are kept.
        /// </summary>
        private void ExitFromAnyMode()
        {
            StopBlockUITimer();

            m_current_mode = eMode.NONE;

            m_current_addressing_state = eAddressingStates.CHECK_SHORT_ADDRESSES;

            DetectNumDevicesBtn.Enabled = true;
            ClearAllShortAddressesBtn.Enabled = true;

            AddressNewDevicesBtn.Enabled = true;

            DetectNumDevicesBtn.ButtonText = "Detect number of assigned addresses";
            AddressNewDevicesBtn.ButtonText = "Assign addresses (unaddressed only)";
        }

        /// <summary>
        /// Handles the reply to one sent command. If the reply belongs to the current step, it
        /// records the result and either sends the next command or ends the mode. Replies to other
        /// commands, such as the SEARCHADDR setters inside a command list, are dropped without
        /// restarting the watchdog, so only the reply that closes each list moves the work on. In
        /// NONE mode every reply is ignored.
        /// </summary>
        public void AnswerCallback(Constants.sDRSResult result, cCommandElement3 related_command)
        {
            switch (m_current_mode)
            {
                case eMode.DETECT_ASSIGEND_ADDRESSES:
                    {
                        // Only a short-addressed QUERYCONTROLGEARPRESENT reply belongs to the
                        // scan; anything else returns early and leaves the scan state untouched.
                        if (related_command.m_address_info == null)
                            return;

                        if (related_command.m_command != eDALICommand3.QUERYCONTROLGEARPRESENT)
                            return;

                        if ((related_command.m_address_info.m_device_address_type != eDeviceAddressType.SHORT)
                            || (related_command.m_address_info.m_device_address_value == null))
                            return;

                        // The watchdog is restarted only for a reply that belongs to the scan, so
                        // a stalled scan still ends after 5 seconds.
                        RetriggerBlockUITimer();

                        // Any reply, even one garbled into a framing error, means gear sits at
                        // this short address, while a timeout means none. Any other result kind
                        // leaves the entry null, which keeps has_finished false for the rest of
                        // the scan.
                        if ((related_command.m_address_info.m_device_address_value < 64) == true)
                        {
                            if ((result.IsAnswer() == true) || (result.IsAnswerFramingError() == true))
                                m_detected_addresses[related_command.m_address_info.m_device_address_value.Value] = true;
                            else if (result.IsAnswerTimeout() == true)
                                m_detected_addresses[related_command.m_address_info.m_device_address_value.Value] = false;
                        }


                        // The scan counts as finished only when all 64 entries are non-null. For
                        // example, with gear answering at 0, 1 and 5 and timeouts everywhere else,
                        // the text box shows 3.
                        Boolean has_finished = true;
                        int count_assigned_devices = 0;

                        for (int i = 0; i < 64; i++)
                        {
                            if (m_detected_addresses[i] == null)
                            {
                                has_finished = false;
                            }
                            else if (m_detected_addresses[i] == true)
                            {
                                count_assigned_devices++;
                            }
                        }

                        if (has_finished == true)
                        {
                            TextBoxAnswerNumberDevices.Text = count_assigned_devices.ToString();
                            ExitFromAnyMode();
                            return;
                        }


                        // Queries run one at a time, from 0 upward. Each reply triggers the next
                        // query, so the scan advances only on replies, and the timer ends it if
                        // replies stop. After the last short address the scan ends without a count.
                        if (m_current_check_address >= 63)
                        {
                            ExitFromAnyMode();
                            return;
                        }

                        m_current_check_address++;
                        send_single_command_addressed(eDALICommand3.QUERYCONTROLGEARPRESENT, null, new cAddressInformation3(eDeviceAddressType.SHORT, m_current_check_address));
                    }
                    break;

                case eMode.ASSIGN_ADDRESSES:
                    {
                        switch (m_current_addressing_state)
                        {
                            // Same scan as detect mode but written into m_assigned_addresses, so
                            // the free short addresses are known before any new address is given.
                            case eAddressingStates.CHECK_SHORT_ADDRESSES:
                                {
                                    if (related_command.m_address_info == null)
                                        return;

                                    if (related_command.m_command != eDALICommand3.QUERYCONTROLGEARPRESENT)
                                        return;

                                    if ((related_command.m_address_info.m_device_address_type != eDeviceAddressType.SHORT)
                                        || (related_command.m_address_info.m_device_address_value == null))
                                        return;

                                    RetriggerBlockUITimer();

                                    if ((related_command.m_address_info.m_device_address_value < 64) == true)
                                    {
                                        if ((result.IsAnswer() == true) || (result.IsAnswerFramingError() == true))
                                            m_assigned_addresses[related_command.m_address_info.m_device_address_value.Value] = true;
                                        else if (result.IsAnswerTimeout() == true)
                                            m_assigned_addresses[related_command.m_address_info.m_device_address_value.Value] = false;
                                    }


                                    Boolean has_finished = true;
                                    int count_assigned_devices = 0;

                                    for (int i = 0; i < 64; i++)
                                    {
                                        if (m_assigned_addresses[i] == null)
                                        {
                                            has_finished = false;
                                        }
                                        else if (m_assigned_addresses[i] == true)
                                        {
                                            count_assigned_devices++;
                                        }
                                    }

                                    if (has_finished == true)
                                    {
                                        // While a free short address remains, a fresh search
                                        // starts. TERMINATE ends any earlier special mode,
                                        // INITIALISE opens the addressing commands to the gear it
                                        // selects, and RANDOMISE makes that gear pick a new random
                                        // address. The search address 0xffffff makes the first
                                        // COMPARE ask whether any such gear exists at all. If all
                                        // 64 addresses are taken, the mode ends without sending
                                        // anything.
                                        if (count_assigned_devices < 64)
                                        {
                                            m_verify_short_address = -1;

                                            m_highest_found_search_address = -1;
                                            m_current_search_address = 0xffffff;
                                            m_current_search_address_bit_position = 24;


                                            List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                                            command_list.Add(new cCommandElement3(eDALICommand3.TERMINATE));
                                            command_list.Add(new cCommandElement3(eDALICommand3.INITIALISE, 0x7f));
                                            command_list.Add(new cCommandElement3(eDALICommand3.RANDOMISE));


                                            // Each SEARCHADDR command carries one byte of the
                                            // 24-bit search address: bits 16-23, 8-15 and 0-7. For
                                            // 0xffffff all three bytes are 0xff.
                                            command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRH, (m_current_search_address >> 16) & 0xff));
                                            command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRM, (m_current_search_address >> 8) & 0xff));
                                            command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRL, m_current_search_address & 0xff));
                                            command_list.Add(new cCommandElement3(eDALICommand3.COMPARE));

                                            send_command_list(command_list);

                                            m_current_addressing_state = eAddressingStates.RANDOM_ADDRESS_DETERMINATION;
                                        }
                                        else
                                        {
                                            ExitFromAnyMode();
                                        }

                                        return;
                                    }


                                    // After the last short address the check ends without an assignment.
                                    if (m_current_check_address >= 63)
                                    {
                                        ExitFromAnyMode();
                                        return;
                                    }

                                    m_current_check_address++;
                                    send_single_command_addressed(eDALICommand3.QUERYCONTROLGEARPRESENT, null, new cAddressInformation3(eDeviceAddressType.SHORT, m_current_check_address));
                                }
                                break;

                            // Binary search for the lowest random address among the gear still in
                            // the search. Each step clears the next lower bit of the search
                            // address. If COMPARE still gets an answer, some gear is at or below
                            // the new value and the bit stays cleared; if it times out, the bit is
                            // set back. After bit 0 the search address equals the lowest random
                            // address.
                            case eAddressingStates.RANDOM_ADDRESS_DETERMINATION:
                                {
                                    // Only the COMPARE that closes each command list decides the
                                    // next step.
                                    if (related_command.m_command == eDALICommand3.COMPARE)
                                    {
                                        RetriggerBlockUITimer();

                                        // Marks which bytes of the search address changed in this
                                        // step, so only those SEARCHADDR commands are resent. For
                                        // example, setting back bit 8 and clearing bit 7 touches
                                        // the middle and low bytes, so SEARCHADDRM and SEARCHADDRL
                                        // are sent.
                                        Boolean all_bits_reading = false;
                                        Boolean mid_bits_reading = false;
                                        Boolean low_bits_reading = false;

                                        if ((result.IsAnswer() == true) || (result.IsAnswerFramingError() == true))
                                        {
                                            // At bit position 0 or below every bit has been
                                            // decided, so an answer here ends the search. A clean
                                            // answer leads to programming. A framing error, as
                                            // when several gear answer together, restarts the
                                            // whole search after a new RANDOMISE instead.
                                            if (m_current_search_address_bit_position <= 0)
                                            {
                                                if (result.IsAnswer() == true)
                                                {
                                                    // remember current search address
                                                    m_highest_found_search_address = m_current_search_address;

                                                    // look for the next unassigned address
                                                    int next_free_value = -1;

                                                    // The check step left no entry null, so the first
                                                    // entry not marked true is the lowest short address
                                                    // that timed out. For example, with 0, 1 and 3
                                                    // taken, 2 is chosen.
                                                    for (int i = 0; i < 64; i++)
                                                    {
                                                        if (m_assigned_addresses[i] != true)
                                                        {
                                                            if (next_free_value == -1)
                                                            {
                                                                next_free_value = i;
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    if ((next_free_value >= 0) && (next_free_value < 64))
                                                    {
                                                        // we have found a valid address
                                                        // remember it so the programming step can verified if it runs successfully
                                                        m_verify_short_address = next_free_value;


                                                        List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                                                        // PROGRAMSHORTADDR goes to the gear whose random
                                                        // address matches the current search address, and
                                                        // QUERYSHORTADDR reads the value back. That reply is
                                                        // handled in PROGRAM_SHORT_ADDRESS_CHECK.
                                                        command_list.Add(new cCommandElement3(eDALICommand3.PROGRAMSHORTADDR, next_free_value));
                                                        command_list.Add(new cCommandElement3(eDALICommand3.QUERYSHORTADDR));

                                                        send_command_list(command_list);

                                                        m_current_addressing_state = eAddressingStates.PROGRAM_SHORT_ADDRESS_CHECK;
                                                    }
                                                    else
                                                    {
                                                        // No free short address remains, so the special mode
                                                        // is ended and the run stops.
                                                        send_single_command(eDALICommand3.TERMINATE);
                                                        ExitFromAnyMode();
                                                    }

                                                    return;
                                                }
                                                else if (result.IsAnswerFramingError() == true)
                                                {
                                                    List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                                                    command_list.Add(new cCommandElement3(eDALICommand3.TERMINATE));
                                                    command_list.Add(new cCommandElement3(eDALICommand3.INITIALISE, 0x7f));
                                                    command_list.Add(new cCommandElement3(eDALICommand3.RANDOMISE));


                                                    // Resets the search exactly as the first start does,
                                                    // including m_highest_found_search_address, because
                                                    // the new random addresses replace the ones found so
                                                    // far.
                                                    m_verify_short_address = -1;

                                                    m_highest_found_search_address = -1;
                                                    m_current_search_address = 0xffffff;
                                                    m_current_search_address_bit_position = 24;


                                                    command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRH, (m_current_search_address >> 16) & 0xff));
                                                    command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRM, (m_current_search_address >> 8) & 0xff));
                                                    command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRL, m_current_search_address & 0xff));
                                                    command_list.Add(new cCommandElement3(eDALICommand3.COMPARE));


                                                    send_command_list(command_list);

                                                    m_current_addressing_state = eAddressingStates.RANDOM_ADDRESS_DETERMINATION;
                                                }
                                                else
                                                {
                                                    send_single_command(eDALICommand3.TERMINATE);
                                                    ExitFromAnyMode();
                                                }

                                                return;
                                            }
                                        }
                                        else if (result.IsAnswerTimeout() == true)
                                        {
                                            // A timeout on the very first COMPARE at 0xffffff
                                            // means no selected gear is left, so the run ends. A
                                            // timeout at position -1, after bit 0 has been set
                                            // back, also ends it.
                                            if (m_current_search_address_bit_position == 24)
                                            {
                                                send_single_command(eDALICommand3.TERMINATE);
                                                ExitFromAnyMode();
                                                return;
                                            }
                                            else if (m_current_search_address_bit_position < 0)
                                            {
                                                send_single_command(eDALICommand3.TERMINATE);
                                                ExitFromAnyMode();
                                                return;
                                            }


                                            // No gear is at or below the value just tested, so the
                                            // bit cleared in the last step is set back and its
                                            // byte is marked for resending. For example, a timeout
                                            // at position 23 turns 0x7fffff back into 0xffffff.
                                            int bit_value = 1 << m_current_search_address_bit_position;

                                            m_current_search_address |= bit_value;

                                            all_bits_reading |= (m_current_search_address_bit_position >= 16) && (m_current_search_address_bit_position < 24);
                                            mid_bits_reading |= (m_current_search_address_bit_position >= 8) && (m_current_search_address_bit_position < 16);
                                            low_bits_reading |= (m_current_search_address_bit_position >= 0) && (m_current_search_address_bit_position < 8);
                                        }

                                        Boolean command_list_set = false;

                                        // A candidate that is not above
                                        // m_highest_found_search_address is never sent: its bit is
                                        // set back and the next lower bit is tried, so the search
                                        // covers only values above the last found address. For
                                        // example, starting from 0xffffff at position 24 with
                                        // nothing found yet, the first candidate is 0x7fffff at
                                        // position 23.
                                        do
                                        {
                                            // next value
                                            m_current_search_address_bit_position--;

                                            // clear bit
                                            if (m_current_search_address_bit_position >= 0)
                                            {
                                                int bit_value = 1 << m_current_search_address_bit_position;

                                                m_current_search_address &= ~bit_value;
                                            }


                                            if (m_current_search_address > m_highest_found_search_address)
                                            {
                                                command_list_set = true;
                                            }
                                            else
                                            {
                                                // set bit
                                                if (m_current_search_address_bit_position >= 0)
                                                {
                                                    int bit_value = 1 << m_current_search_address_bit_position;

                                                    m_current_search_address |= bit_value;
                                                }
                                            }
                                        } while ((m_current_search_address_bit_position >= 0) && (command_list_set == false));

                                        // The position can be -1 here after a timeout at bit 0. It
                                        // adds no byte flag, but the flag set by that timeout
                                        // still resends the low byte, and the following COMPARE
                                        // confirms the final address.
                                        if (command_list_set == true)
                                        {
                                            // update from here if the detection request has finished
                                            all_bits_reading |= (m_current_search_address_bit_position >= 16) && (m_current_search_address_bit_position < 24);
                                            mid_bits_reading |= (m_current_search_address_bit_position >= 8) && (m_current_search_address_bit_position < 16);
                                            low_bits_reading |= (m_current_search_address_bit_position >= 0) && (m_current_search_address_bit_position < 8);


                                            List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                                            if (all_bits_reading == true)
                                            {
                                                command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRH, (byte)((m_current_search_address >> 16) & 0xff)));
                                            }

                                            if (mid_bits_reading == true)
                                            {
                                                command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRM, (byte)((m_current_search_address >> 8) & 0xff)));
                                            }

                                            if (low_bits_reading == true)
                                            {
                                                command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRL, (byte)((m_current_search_address >> 0) & 0xff)));
                                            }

                                            command_list.Add(new cCommandElement3(eDALICommand3.COMPARE));

                                            send_command_list(command_list);

                                            m_current_addressing_state = eAddressingStates.RANDOM_ADDRESS_DETERMINATION;
                                        }
                                        else
                                        {
                                            // Every remaining candidate was at or below the last
                                            // found address, so the search ends.
                                            send_single_command(eDALICommand3.TERMINATE);
                                            ExitFromAnyMode();
                                            return;
                                        }
                                    }
                                }
                                break;

                            // Confirms the programmed short address from the QUERYSHORTADDR reply.
                            // Only a clean reply equal to m_verify_short_address counts; a
                            // different value, a framing error or a timeout ends the run with
                            // TERMINATE.
                            case eAddressingStates.PROGRAM_SHORT_ADDRESS_CHECK:
                                {
                                    if (related_command.m_command == eDALICommand3.QUERYSHORTADDR)
                                    {
                                        RetriggerBlockUITimer();

                                        if (result.IsAnswer() == true)
                                        {
                                            if ((m_verify_short_address >= 0) && (m_verify_short_address < 64))
                                            {
                                                if (result.GetAnswer() == m_verify_short_address)
                                                {
                                                    // Records the new address so the next free-address
                                                    // pick skips it.
                                                    m_assigned_addresses[m_verify_short_address] = true;
                                                    m_verify_short_address = -1;

                                                    int count_assigned_addresses = 0;

                                                    for (int i = 0; i < 64; i++)
                                                    {
                                                        if (m_assigned_addresses[i] == true)
                                                        {
                                                            count_assigned_addresses++;
                                                        }
                                                    }


                                                    List<cCommandElementBase> command_list = new List<cCommandElementBase>();

                                                    // withdraw the programmed device from the search
                                                    command_list.Add(new cCommandElement3(eDALICommand3.WITHDRAW, null, new cAddressInformation3(eDeviceAddressType.BROADCAST_DIRECT), null));

                                                    // While a free short address remains, the search
                                                    // restarts from 0xffffff at position 24.
                                                    // m_highest_found_search_address is kept, so the bit
                                                    // loop only looks above the address just programmed.
                                                    if (count_assigned_addresses < 64)
                                                    {
                                                        m_current_search_address = 0xffffff;
                                                        m_current_search_address_bit_position = 24;


                                                        command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRH, (m_current_search_address >> 16) & 0xff, new cAddressInformation3(eDeviceAddressType.BROADCAST_DIRECT), null));
                                                        command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRM, (m_current_search_address >> 8) & 0xff, new cAddressInformation3(eDeviceAddressType.BROADCAST_DIRECT), null));
                                                        command_list.Add(new cCommandElement3(eDALICommand3.SEARCHADDRL, m_current_search_address & 0xff, new cAddressInformation3(eDeviceAddressType.BROADCAST_DIRECT), null));

                                                        command_list.Add(new cCommandElement3(eDALICommand3.COMPARE, null, new cAddressInformation3(eDeviceAddressType.BROADCAST_DIRECT), null));


                                                        send_command_list(command_list);

                                                        m_current_addressing_state = eAddressingStates.RANDOM_ADDRESS_DETERMINATION;
                                                    }
                                                    else
                                                    {
                                                        // All 64 short addresses are now in use, so the
                                                        // special mode is ended.
                                                        send_single_command(eDALICommand3.TERMINATE);
                                                        ExitFromAnyMode();
                                                    }

                                                    return;
                                                }
                                                else
                                                {
                                                    send_single_command(eDALICommand3.TERMINATE);
                                                    ExitFromAnyMode();
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                send_single_command(eDALICommand3.TERMINATE);
                                                ExitFromAnyMode();
                                                return;
                                            }
                                        }

                                        if ((result.IsAnswerFramingError() == true) || (result.IsAnswerTimeout() == true))
                                        {
                                            send_single_command(eDALICommand3.TERMINATE);
                                            ExitFromAnyMode();

                                            return;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// This is the WinForms timer, so BlockUITick runs on the UI thread like the click handlers
        /// and AnswerCallback's button changes.
        /// </summary>
        private void InitBlockUITimer()
        {
            m_block_ui_timer = new Timer();
            m_block_ui_timer.Interval = 5000;
            m_block_ui_timer.Tick += BlockUITick;
        }

        /// <summary>
        /// Fires when no accepted reply has come for 5 seconds. The timer is stopped first so it
        /// ends the run only once. In assign mode TERMINATE is sent so the gear leaves the
        /// addressing mode; in NONE nothing happens.
        /// </summary>
        private void BlockUITick(Object sender, EventArgs e)
        {
            StopBlockUITimer();


            if (m_current_mode == eMode.ASSIGN_ADDRESSES)
            {
                send_single_command(eDALICommand3.TERMINATE);
                ExitFromAnyMode();
            }
            else if (m_current_mode == eMode.DETECT_ASSIGEND_ADDRESSES)
            {
                ExitFromAnyMode();
            }
        }

        /// <summary>
        /// Stop followed by Start restarts the full 5-second interval, so each accepted reply
        /// grants a fresh wait.
        /// </summary>
        private void RetriggerBlockUITimer()
        {
            StopBlockUITimer();
            StartBlockUITimer();
        }

        private void StartBlockUITimer()
        {
            m_block_ui_timer.Start();
        }

        private void StopBlockUITimer()
        {
            m_block_ui_timer.Stop();
        }

        /// <summary>
        /// Starts detect mode from idle, or aborts it when pressed again. All 64 entries are
        /// cleared to null first, because the scan's end test waits for every entry to be set. The
        /// query for short address 0 is sent after EnterMode, so the watchdog is already running
        /// when its reply is handled.
        /// </summary>
        private void DetectNumDevicesBtn_Click(object sender, EventArgs e)
        {
            if (m_current_mode == eMode.NONE)
            {
                for (int i = 0; i < 64; i++)
                {
                    m_detected_addresses[i] = null;
                }

                m_current_check_address = 0;

                EnterMode(eMode.DETECT_ASSIGEND_ADDRESSES);
                send_single_command_addressed(eDALICommand3.QUERYCONTROLGEARPRESENT, null, new cAddressInformation3(eDeviceAddressType.SHORT, m_current_check_address));
            }
            else if (m_current_mode == eMode.DETECT_ASSIGEND_ADDRESSES)
            {
                ExitFromAnyMode();
            }
        }

        /// <summary>
        /// Removes every short address at once: the value 0xff is loaded into DTR0 before
        /// DELETESHORTADDR is broadcast, and the list keeps that order. Replies are not tracked,
        /// since AnswerCallback ignores them in NONE mode, and this button is disabled while a mode
        /// runs.
        /// </summary>
        private void ClearAllShortAddressesBtn_Click(object sender, EventArgs e)
        {
            List<cCommandElementBase> command_list = new List<cCommandElementBase>();

            command_list.Add(new cCommandElement3(eDALICommand3.DTR0, 0xff));
            command_list.Add(new cCommandElement3(eDALICommand3.DELETESHORTADDR, null, new cAddressInformation3(eDeviceAddressType.BROADCAST_DIRECT)));

            send_command_list(command_list);
        }

        /// <summary>
        /// Starts assign mode with a fresh short address scan, or aborts a running one. The abort
        /// sends TERMINATE before going idle so the gear does not stay in the addressing mode.
        /// </summary>
        private void AssignShortAddressesBtn_Click(object sender, EventArgs e)
        {
            if (m_current_mode == eMode.NONE)
            {
                for (int i = 0; i < 64; i++)
                {
                    m_assigned_addresses[i] = null;
                }

                m_current_check_address = 0;

                EnterMode(eMode.ASSIGN_ADDRESSES);
                send_single_command_addressed(eDALICommand3.QUERYCONTROLGEARPRESENT, null, new cAddressInformation3(eDeviceAddressType.SHORT, m_current_check_address));
            }
            else if (m_current_mode == eMode.ASSIGN_ADDRESSES)
            {
                send_single_command(eDALICommand3.TERMINATE);

                ExitFromAnyMode();
            }
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base class release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: three stacked buttons on the left and a read-only box for the detected
        /// count. Each button's Click and DoubleClick both go to the same handler. The button texts
        /// set here are the same idle labels that ExitFromAnyMode restores.
        /// </summary>
        private void InitializeComponent()
        {
            this.TextBoxAnswerNumberDevices = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.AddressNewDevicesBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.ClearAllShortAddressesBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.DetectNumDevicesBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // TextBoxAnswerNumberDevices
            // 
            this.TextBoxAnswerNumberDevices.Location = new System.Drawing.Point(304, 4);
            this.TextBoxAnswerNumberDevices.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxAnswerNumberDevices.Name = "TextBoxAnswerNumberDevices";
            this.TextBoxAnswerNumberDevices.ReadOnly = true;
            this.TextBoxAnswerNumberDevices.Size = new System.Drawing.Size(96, 20);
            this.TextBoxAnswerNumberDevices.TabIndex = 1;
            this.TextBoxAnswerNumberDevices.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxAnswerNumberDevices.UseAnimation = true;
            // 
            // AddressNewDevicesBtn
            // 
            this.AddressNewDevicesBtn.BackColor = System.Drawing.Color.Transparent;
            this.AddressNewDevicesBtn.ButtonText = "Assign addresses (unaddressed only)";
            this.AddressNewDevicesBtn.Clickable = true;
            this.AddressNewDevicesBtn.EnableHoverAnimation = false;
            this.AddressNewDevicesBtn.EnableMouseButtonActionByKey = true;
            this.AddressNewDevicesBtn.FontSizeScale = 1F;
            this.AddressNewDevicesBtn.HoverAnimationRate = 30;
            this.AddressNewDevicesBtn.IsVirtualDisabled = false;
            this.AddressNewDevicesBtn.Location = new System.Drawing.Point(4, 60);
            this.AddressNewDevicesBtn.Margin = new System.Windows.Forms.Padding(2);
            this.AddressNewDevicesBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.AddressNewDevicesBtn.Name = "AddressNewDevicesBtn";
            this.AddressNewDevicesBtn.ProgressAnimationRate = 4;
            this.AddressNewDevicesBtn.ShowFocus = true;
            this.AddressNewDevicesBtn.ShowProgressAnimation = false;
            this.AddressNewDevicesBtn.ShowProgressAnimationVertical = false;
            this.AddressNewDevicesBtn.Size = new System.Drawing.Size(296, 24);
            this.AddressNewDevicesBtn.TabIndex = 3;
            this.AddressNewDevicesBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.AddressNewDevicesBtn.Click += new System.EventHandler(this.AssignShortAddressesBtn_Click);
            this.AddressNewDevicesBtn.DoubleClick += new System.EventHandler(this.AssignShortAddressesBtn_Click);
            // 
            // ClearAllShortAddressesBtn
            // 
            this.ClearAllShortAddressesBtn.BackColor = System.Drawing.Color.Transparent;
            this.ClearAllShortAddressesBtn.ButtonText = "Unassign all addresses";
            this.ClearAllShortAddressesBtn.Clickable = true;
            this.ClearAllShortAddressesBtn.EnableHoverAnimation = false;
            this.ClearAllShortAddressesBtn.EnableMouseButtonActionByKey = true;
            this.ClearAllShortAddressesBtn.FontSizeScale = 1F;
            this.ClearAllShortAddressesBtn.HoverAnimationRate = 30;
            this.ClearAllShortAddressesBtn.IsVirtualDisabled = false;
            this.ClearAllShortAddressesBtn.Location = new System.Drawing.Point(4, 32);
            this.ClearAllShortAddressesBtn.Margin = new System.Windows.Forms.Padding(2);
            this.ClearAllShortAddressesBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.ClearAllShortAddressesBtn.Name = "ClearAllShortAddressesBtn";
            this.ClearAllShortAddressesBtn.ProgressAnimationRate = 4;
            this.ClearAllShortAddressesBtn.ShowFocus = true;
            this.ClearAllShortAddressesBtn.ShowProgressAnimation = false;
            this.ClearAllShortAddressesBtn.ShowProgressAnimationVertical = false;
            this.ClearAllShortAddressesBtn.Size = new System.Drawing.Size(296, 24);
            this.ClearAllShortAddressesBtn.TabIndex = 2;
            this.ClearAllShortAddressesBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ClearAllShortAddressesBtn.Click += new System.EventHandler(this.ClearAllShortAddressesBtn_Click);
            this.ClearAllShortAddressesBtn.DoubleClick += new System.EventHandler(this.ClearAllShortAddressesBtn_Click);
            // 
            // DetectNumDevicesBtn
            // 
            this.DetectNumDevicesBtn.BackColor = System.Drawing.Color.Transparent;
            this.DetectNumDevicesBtn.ButtonText = "Detect number of assigned addresses";
            this.DetectNumDevicesBtn.Clickable = true;
            this.DetectNumDevicesBtn.EnableHoverAnimation = false;
            this.DetectNumDevicesBtn.EnableMouseButtonActionByKey = true;
            this.DetectNumDevicesBtn.FontSizeScale = 1F;
            this.DetectNumDevicesBtn.HoverAnimationRate = 30;
            this.DetectNumDevicesBtn.IsVirtualDisabled = false;
            this.DetectNumDevicesBtn.Location = new System.Drawing.Point(4, 4);
            this.DetectNumDevicesBtn.Margin = new System.Windows.Forms.Padding(2);
            this.DetectNumDevicesBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.DetectNumDevicesBtn.Name = "DetectNumDevicesBtn";
            this.DetectNumDevicesBtn.ProgressAnimationRate = 4;
            this.DetectNumDevicesBtn.ShowFocus = true;
            this.DetectNumDevicesBtn.ShowProgressAnimation = false;
            this.DetectNumDevicesBtn.ShowProgressAnimationVertical = false;
            this.DetectNumDevicesBtn.Size = new System.Drawing.Size(296, 24);
            this.DetectNumDevicesBtn.TabIndex = 0;
            this.DetectNumDevicesBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.DetectNumDevicesBtn.Click += new System.EventHandler(this.DetectNumDevicesBtn_Click);
            this.DetectNumDevicesBtn.DoubleClick += new System.EventHandler(this.DetectNumDevicesBtn_Click);
            // 
            // cMediatorInstallationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TextBoxAnswerNumberDevices);
            this.Controls.Add(this.AddressNewDevicesBtn);
            this.Controls.Add(this.ClearAllShortAddressesBtn);
            this.Controls.Add(this.DetectNumDevicesBtn);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediatorInstallationControl";
            this.Size = new System.Drawing.Size(404, 88);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
