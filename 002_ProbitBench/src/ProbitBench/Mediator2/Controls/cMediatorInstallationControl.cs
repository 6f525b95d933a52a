using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ProbitConstants.DALI;
using ProbitConstants.DALI.Constants2;


namespace ProbitBench.Mediator2.Controls {
	internal partial class cMediatorInstallationControl : aMediatorControl { // aMediatorControl
		#region Inner datatypes
		/// <summary>
		/// Only one mode runs at a time; NONE means idle and all buttons are enabled.
		/// </summary>
		private enum eMode {
			NONE,
			DETECT_ASSIGEND_ADDRESSES,
			ASSIGN_ADDRESSES
		}
		/// <summary>
		/// Substates used only within ASSIGN_ADDRESSES; every entry into a mode resets this to
		/// CHECK_SHORT_ADDRESSES.
		/// </summary>
		private enum eAddressingStates {
			CHECK_SHORT_ADDRESSES,
			RANDOM_ADDRESS_DETERMINATION,
			PROGRAM_SHORT_ADDRESS_CHECK
		}
		#endregion // Inner datatypes

		#region Members
		/* ui states */
		private eMode m_current_mode;
		private eAddressingStates m_current_addressing_state;
		/* bit search
		 * 1 * 2^23, 8 * 2^16, 8 * 2^8, 8 * 2^0 */
		private int m_current_search_address_bit_position;
		/// <summary>
		/// A 24-bit random search address compared against the devices' random addresses; bits
		/// above 23 are never set.
		/// </summary>
		private int m_current_search_address;
		/// <summary>
		/// -1 before the first find, so every candidate address is higher than it.
		/// </summary>
		private int m_highest_found_search_address;
		/// <summary>
		/// -1 means no programming is pending; the verify handler accepts only 0 to 63.
		/// </summary>
		private int m_verify_short_address = -1;
		/* straightforward: sequential addressing */
		private int m_current_check_address;
		/// <summary>
		/// Null means not yet queried, true means the address answered, false means it timed out;
		/// the assignment procedure hands out free slots from this table.
		/// </summary>
		private bool?[] m_assigned_addresses = new bool?[64];
		private bool?[] m_detected_addresses = new bool?[64];
		/* timer to block UI */
		private Timer m_block_ui_timer;
		#endregion //Members

		#region Constructor

		public cMediatorInstallationControl() : base() {
			InitializeComponent();
			// init new block UI timer
			InitBlockUITimer();
			// we must configure some persistent properties
			// let's use a function
			ExitFromAnyMode();
		}
		#endregion //Constructor

		#region Private procedures
		/* State managing functions */
		private void EnterMode(eMode mode) {
			// exit procedure
			if (mode == eMode.NONE) {
				ExitFromAnyMode();
				return;
			}

			// enter a mode
			// if we start e.g. the assignment procedure
			// we first need to ensure all participants
			// must detect no short address => else cancel
			// after that we are free to go ahead and perform random
			// short address assignment
			m_current_addressing_state = eAddressingStates.CHECK_SHORT_ADDRESSES;
			// Setting the mode before the buttons change lets the matching button stay enabled, so
			// it can serve as the abort control.
			m_current_mode = mode;

			DetectNumDevicesBtn.Enabled = (
				(int)m_current_mode
					==
				(int)eMode.DETECT_ASSIGEND_ADDRESSES
			);
			ClearAllShortAddressesBtn.Enabled = false;
			AddressNewDevicesBtn.Enabled = (
				(int)m_current_mode
					==
				(int)eMode.ASSIGN_ADDRESSES
			);

			if (m_current_mode == eMode.DETECT_ASSIGEND_ADDRESSES) {
				DetectNumDevicesBtn.ButtonText = "Abort: Detect number of assigned addresses";
			}
			if (m_current_mode == eMode.ASSIGN_ADDRESSES) {
				AddressNewDevicesBtn.ButtonText = "Abort: Assign addresses (unaddressed only)";
			}
			// finally start timer
			StartBlockUITimer();
		}
		/// <summary>
		/// The constructor calls this as well, so it must work before any mode has been entered and
		/// with the timer not yet started.
		/// </summary>
		private void ExitFromAnyMode() {
			// StopBlockUI
			StopBlockUITimer();
			// reset process states
			m_current_mode = eMode.NONE;
			m_current_addressing_state = eAddressingStates.CHECK_SHORT_ADDRESSES;
			// enable all
			DetectNumDevicesBtn.Enabled = true;
			ClearAllShortAddressesBtn.Enabled = true;
			AddressNewDevicesBtn.Enabled = true;
			// reset text
			DetectNumDevicesBtn.ButtonText = "Detect number of assigned addresses";
			AddressNewDevicesBtn.ButtonText = "Assign addresses (unaddressed only)";
		}
		#endregion //Private procedures

		#region Public procedures
        // handle results
        public void AnswerCallback(Constants.sDRSResult result, int? related_device_type, cCommandElement2 related_command) {
            switch (m_current_mode) {
				case eMode.DETECT_ASSIGEND_ADDRESSES : {
					// issue verify command
					if (related_command.m_address_info == null) {
						// Answers without address info are ignored, so other traffic on the bus
						// never moves the detect sequence forward.
						return;
					}
                    if (related_command.m_command == eDALICommand2.QUERY_SHORT_ADDRESS && related_command.m_address_info.m_device_address_type == eDeviceAddressType.SHORT_ADDRESS && related_command.m_address_info.m_device_address_value != null) {
                        // retrigger the 5s block timer
                        RetriggerBlockUITimer();
                        // evaluate
                        if (related_command.m_address_info.m_device_address_value != null && related_command.m_address_info.m_device_address_value < 64) {
							// A framing error still means at least one device answered, possibly
							// several with the same short address, so the address counts as taken.
							if (result.IsAnswer() || result.IsAnswerFramingError()) {
								m_detected_addresses[(int)related_command.m_address_info.m_device_address_value] = true;
							} else if (result.IsAnswerTimeout()) {
								m_detected_addresses[(int)related_command.m_address_info.m_device_address_value] = false;
							}
						}
						// Results may come in any order, so completion depends on every one of the
						// 64 slots holding a value, not on the query counter.
						bool all_data_acquired = true;
						int number_assigned_short_addresses = 0;
						for (int i = 0; i < 64; ++i) {
							if (m_detected_addresses[i] == null) {
								all_data_acquired = false;
							} else if (m_detected_addresses[i] == true) {
								++number_assigned_short_addresses;
							}
						}
						if (all_data_acquired) {
							// set textbox to number assigned addresses
							TextBoxAnswerNumberDevices.Text = number_assigned_short_addresses.ToString();
							// exit
							ExitFromAnyMode();
							return;
						} else {
							// issue next verify
							if (++m_current_check_address < 64)
							// Queries are chained one per answer, so only one query is pending at
							// a time. A query that never gets a clean answer or a timeout leaves
							// its slot null, and the watchdog then ends the run.
							send_single_command_addressed(
								eDALICommand2.QUERY_SHORT_ADDRESS,
								incoming_only: null,
								new cAddressInformation2(
									eDeviceAddressType.SHORT_ADDRESS,
									m_current_check_address
								)
							);
						}
					}
					break;
				}
				case eMode.ASSIGN_ADDRESSES: { // the main procedure is here
					switch (m_current_addressing_state) {
						/* checking short addresses */
						case eAddressingStates.CHECK_SHORT_ADDRESSES: {
							// verify or proceed?
							if (related_command.m_address_info == null) {
								return;
							}
							if (related_command.m_command == eDALICommand2.QUERY_SHORT_ADDRESS && related_command.m_address_info.m_device_address_type == eDeviceAddressType.SHORT_ADDRESS && related_command.m_address_info.m_device_address_value != null) {
								// retrigger the 5s block timer
								RetriggerBlockUITimer();
								// evaluate
								if (related_command.m_address_info.m_device_address_value != null && related_command.m_address_info.m_device_address_value < 64) {
									if (result.IsAnswer() || result.IsAnswerFramingError()) {
										m_assigned_addresses[(int)related_command.m_address_info.m_device_address_value] = true;
									} else if(result.IsAnswerTimeout()) {
										m_assigned_addresses[(int)related_command.m_address_info.m_device_address_value] = false;
									}
								}
								bool all_data_acquired = true;
								int number_assigned_short_addresses = 0;
								for (int i = 0; i < 64; ++i) {
									if (m_assigned_addresses[i] == null) {
										all_data_acquired = false;
									} else if (m_assigned_addresses[i] == true) {
										++number_assigned_short_addresses;
									}
								}
								if (all_data_acquired) {
									// With all 64 short addresses in use none is left to hand out,
									// so the assignment stops before any random search.
									if (number_assigned_short_addresses < 64) {
										// reset random search
										m_verify_short_address = -1;
										m_highest_found_search_address = -1;
										// All 24 bits set is the highest random address, so the
										// first COMPARE is answered by every device still taking
										// part in the search.
										m_current_search_address = 0b_1111_1111_1111_1111_1111_1111; // 24 bit mask
										m_current_search_address_bit_position = 24;
										// issue random addressing preparation
										List<cCommandElementBase> command_list = new List<cCommandElementBase>();
										// terminate + init
										command_list.Add(new cCommandElement2(
											eDALICommand2.TERMINATE
										));
										command_list.Add(new cCommandElement2(
											eDALICommand2.INITIALISE,
											0xFF
										));
										// randomise (sync)
										command_list.Add(new cCommandElement2(
											eDALICommand2.RANDOMISE
										));
										// send search address
										command_list.Add(new cCommandElement2(
											eDALICommand2.SEARCHADDRH,
											(m_current_search_address >> 16) & 0xFF
										));
										command_list.Add(new cCommandElement2(
											eDALICommand2.SEARCHADDRM,
											(m_current_search_address >> 8) & 0xFF
										));
										command_list.Add(new cCommandElement2(
											eDALICommand2.SEARCHADDRL,
											m_current_search_address & 0xFF
										));
										// compare
										command_list.Add(new cCommandElement2(
											eDALICommand2.COMPARE
										));
										// send
										send_command_list(command_list);
										// fire next state
										m_current_addressing_state = eAddressingStates.RANDOM_ADDRESS_DETERMINATION;
									} else {
										// exit since we cannot go further
										ExitFromAnyMode();
										return;
									}
								} else {
									// issue next verify
									if (++m_current_check_address < 64)
									send_single_command_addressed(
										eDALICommand2.QUERY_SHORT_ADDRESS,
										incoming_only: null,
										new cAddressInformation2(
											eDeviceAddressType.SHORT_ADDRESS,
											m_current_check_address
										)
									);
								}
							}
							break;
						}
						/* random address determination */
						case eAddressingStates.RANDOM_ADDRESS_DETERMINATION: {
							// evaluate answer: interpret, change bit pos + issue compare (message)
							// is the incoming being a search address compare response
							if (related_command.m_command == eDALICommand2.COMPARE) {
								// retrigger the 5s block timer
								RetriggerBlockUITimer();
								// search position control
								bool first_byte, second_byte, third_byte;
								first_byte = second_byte = third_byte = false;
								bool ok_with_max_found_search_address = false;
								if (result.IsAnswer() || result.IsAnswerFramingError()) {
									// The bit position reaches zero or below only once all 24 bits
									// are resolved, so a clean answer here means exactly one
									// device holds the lowest random address still on the bus and
									// may be given a short address.
									if (m_current_search_address_bit_position <= 0) {
										// A framing error at full depth means two or more devices
										// answered with the same random address, so they cannot be
										// told apart and the whole search restarts with fresh
										// random numbers instead of programming a short address.
										if (result.IsAnswer()) {
											m_highest_found_search_address = m_current_search_address;
											// zero search = first non assigned short address
											int search_response_short_address = -1;
											// Picks the lowest index not marked true; null and
											// false both count as free, so an address whose query
											// never got a result can be handed out.
											for (int i = 0; i < 64; ++i) {
												if (m_assigned_addresses[i] == true) {
													continue;
												} else {
													// value is either null or false
													if (search_response_short_address == -1) {
														search_response_short_address = i;
														break;
													}
												}
											}
											if (search_response_short_address >= 0 && search_response_short_address < 64) {
												// evaluate, verify and if required program
												m_verify_short_address = search_response_short_address;
												// assemble short address frame = PROGRAM_SHORT_ADDRESS
												List<cCommandElementBase> command_list = new List<cCommandElementBase>();
												command_list.Add(new cCommandElement2(
													eDALICommand2.PROGRAM_SHORT_ADDRESS,
													(search_response_short_address << 1) | 0x01
												));
												// verify short address
												command_list.Add(new cCommandElement2(
													eDALICommand2.VERIFY_SHORT_ADDRESS
												));
												// send
												send_command_list(command_list);
												// fire the state
												m_current_addressing_state = eAddressingStates.PROGRAM_SHORT_ADDRESS_CHECK;
											} else {
												// housekeeping
												send_single_command(eDALICommand2.TERMINATE);
												ExitFromAnyMode();
												return;
											}
										} else if (result.IsAnswerFramingError()) {
											// restart the random search
											List<cCommandElementBase> command_list = new List<cCommandElementBase>();
											// terminate + init
											command_list.Add(new cCommandElement2(
												eDALICommand2.TERMINATE
											));
											command_list.Add(new cCommandElement2(
												eDALICommand2.INITIALISE,
												0xFF
											));
											// randomise (sync)
											command_list.Add(new cCommandElement2(
												eDALICommand2.RANDOMISE
											));
											// reset search addresses
											m_verify_short_address = -1;
											m_highest_found_search_address = -1;
											m_current_search_address = 0b_1111_1111_1111_1111_1111_1111; // 24 bit mask
											m_current_search_address_bit_position = 24;
											// send search address
											command_list.Add(new cCommandElement2(
												eDALICommand2.SEARCHADDRH,
												(m_current_search_address >> 16) & 0xFF
											));
											command_list.Add(new cCommandElement2(
												eDALICommand2.SEARCHADDRM,
												(m_current_search_address >> 8) & 0xFF
											));
											command_list.Add(new cCommandElement2(
												eDALICommand2.SEARCHADDRL,
												m_current_search_address & 0xFF
											));
											// compare
											command_list.Add(new cCommandElement2(
												eDALICommand2.COMPARE
											));
											// send
											send_command_list(command_list);
											// fire next state
											m_current_addressing_state = eAddressingStates.RANDOM_ADDRESS_DETERMINATION;
											return;
										} else {
											// housekeeping
											send_single_command(eDALICommand2.TERMINATE);
											ExitFromAnyMode();
											return;
										}
									} // else continue the search below
								} else if (result.IsAnswerTimeout()) {
									// evaluation
									if (m_current_search_address_bit_position == 24) {
										// housekeeping
										send_single_command(eDALICommand2.TERMINATE);
										ExitFromAnyMode();
										return;
									} else if (m_current_search_address_bit_position < 0) {
										// housekeeping
										send_single_command(eDALICommand2.TERMINATE);
										ExitFromAnyMode();
										return;
									} else {
										// set the last bit for this answer
										m_current_search_address |= (1 << m_current_search_address_bit_position);
										// note: timeouts must take place within their border only
										first_byte |= (m_current_search_address_bit_position >= 16 && m_current_search_address_bit_position < 24);
										second_byte |= (m_current_search_address_bit_position >= 8 && m_current_search_address_bit_position < 16);
										third_byte |= (m_current_search_address_bit_position >= 0 && m_current_search_address_bit_position < 8);
									}
								}
								// identical for answer and error :: incremental search loop
								ok_with_max_found_search_address = false;
								// Walks the bit position down and clears each bit to narrow the
								// search. Any candidate that is not above the highest address
								// already found gets the bit set back, so the search keeps moving
								// upward from that address.
								do {
									// next iteration
									--m_current_search_address_bit_position;
									// just set the current bit to zero
									if (m_current_search_address_bit_position >= 0) {
										m_current_search_address &= ~(1 << m_current_search_address_bit_position);
									}
									// check if the current search address is higher than the highest found short address
									// as we only look for the LOWEST UNASSIGNED short address, we wont need any further search address to lower ones
									if (m_current_search_address > m_highest_found_search_address) {
										ok_with_max_found_search_address = true;
									} else {
										// set next bit and retry next bit in next loop iteration
										if (m_current_search_address_bit_position >= 0) {
											m_current_search_address |= (1 << m_current_search_address_bit_position);
										}
									}
								} while (m_current_search_address_bit_position >= 0 && !ok_with_max_found_search_address);
								// if we arrive here, we have to also indicate which bytes (24, 16, 8 bit) are 
								// affected by the current bitposition to flag using compare and send next command
								// and go to the next state
								if (ok_with_max_found_search_address) {
									// evaluate byte position
									first_byte |= (m_current_search_address_bit_position >= 16 && m_current_search_address_bit_position < 24);
									second_byte |= (m_current_search_address_bit_position >= 8 && m_current_search_address_bit_position < 16);
									third_byte |= (m_current_search_address_bit_position >= 0 && m_current_search_address_bit_position < 8);
									// assemble next search command
									List<cCommandElementBase> command_list = new List<cCommandElementBase>();
									// Only changed SEARCHADDR bytes are sent; unchanged bytes keep
									// the value devices already hold, which saves bus frames per
									// step.
									if (first_byte) {
										command_list.Add(new cCommandElement2(
											eDALICommand2.SEARCHADDRH,
											(byte)((m_current_search_address >> 16) & 0xFF)
										));
									}
									if (second_byte) {
										command_list.Add(new cCommandElement2(
											eDALICommand2.SEARCHADDRM,
											(byte)((m_current_search_address >> 8) & 0xFF)
										));
									}
									if (third_byte) {
										command_list.Add(new cCommandElement2(
											eDALICommand2.SEARCHADDRL,
											(byte)((m_current_search_address) & 0xFF)
										));
									}
									// compare
									command_list.Add(new cCommandElement2(
										eDALICommand2.COMPARE
									));
									// send
									send_command_list(command_list);
									// go to the next state
									m_current_addressing_state = eAddressingStates.RANDOM_ADDRESS_DETERMINATION;
								} else {
									// housekeeping
									send_single_command(eDALICommand2.TERMINATE);
									ExitFromAnyMode();
									return;
								}
							}
							break;
						}
						/* program short address + verify */
						case eAddressingStates.PROGRAM_SHORT_ADDRESS_CHECK: {
							if (related_command.m_command == eDALICommand2.VERIFY_SHORT_ADDRESS) {
								// retrigger the 5s block timer
								RetriggerBlockUITimer();
								if (result.IsAnswer()) {
									if (m_verify_short_address >= 0 && m_verify_short_address < 64) {
										// Must match the encoding used for PROGRAM_SHORT_ADDRESS,
										// e.g. address 5 expects 0x0B; any other answer ends the
										// run.
										byte expected_answer = (byte)((m_verify_short_address << 1) | 0x01);
										if (result.GetAnswer() == expected_answer) {
											// addressing ok
											m_assigned_addresses[m_verify_short_address] = true;
											m_verify_short_address = -1;
											// evaluate need to deal with other members
											int number_assigned_short_addresses = 0;
											List<cCommandElementBase> command_list;
											for (int i = 0; i < 64; ++i) {
												if (m_assigned_addresses[i] == true) {
													++number_assigned_short_addresses;
												}
											}
											command_list = new List<cCommandElementBase>();
											// WITHDRAW takes the device just programmed out of
											// later COMPARE rounds, so the next search can only
											// find devices that still have no short address.
											command_list.Add(new cCommandElement2(
												eDALICommand2.WITHDRAW,
												null,
												new cAddressInformation2(
													eDeviceAddressType.BROADCAST,
													null
												)
											));
											// The count includes addresses found during the check
											// phase, so the loop stops once all 64 short addresses
											// are taken even if unaddressed devices remain.
											if (number_assigned_short_addresses < 64) {
												// still clients with no short address there
												// determine new starting point using previous
												m_current_search_address = 0b_1111_1111_1111_1111_1111_1111; // 24 bit mask
												m_current_search_address_bit_position = 24;
												// send search address
												command_list.Add(new cCommandElement2(
													eDALICommand2.SEARCHADDRH,
													(m_current_search_address >> 16) & 0xFF,
													new cAddressInformation2(
														eDeviceAddressType.BROADCAST,
														null
													)
												));
												command_list.Add(new cCommandElement2(
													eDALICommand2.SEARCHADDRM,
													(m_current_search_address >> 8) & 0xFF,
													new cAddressInformation2(
														eDeviceAddressType.BROADCAST,
														null
													)
												));
												command_list.Add(new cCommandElement2(
													eDALICommand2.SEARCHADDRL,
													m_current_search_address & 0xFF,
													new cAddressInformation2(
														eDeviceAddressType.BROADCAST,
														null
													)
												));
												// compare
												command_list.Add(new cCommandElement2(
													eDALICommand2.COMPARE,
													null,
													new cAddressInformation2(
														eDeviceAddressType.BROADCAST,
														null
													)
												));
												// send
												send_command_list(command_list);
												// fire the next state machine
												m_current_addressing_state = eAddressingStates.RANDOM_ADDRESS_DETERMINATION;
											} else {
												// nothing further to be done
												send_single_command(eDALICommand2.TERMINATE);
												ExitFromAnyMode();
												return;
											}
										} else {
											// housekeeping
											send_single_command(eDALICommand2.TERMINATE);
											ExitFromAnyMode();
											return;
										}
									} else {
										// housekeeping
										send_single_command(eDALICommand2.TERMINATE);
										ExitFromAnyMode();
										return;
									}
								} else if (result.IsAnswerFramingError() || result.IsAnswerTimeout()) {
									// housekeeping
									send_single_command(eDALICommand2.TERMINATE);
									ExitFromAnyMode();
								}
							}
							break;
						}
					}
					break;
				}
			}
		}
		#endregion //Public procedures

		#region Private procedures

		/* constructor timer to block UI functionality */
		private void InitBlockUITimer() {
			// we first instanciate the block timer
			m_block_ui_timer = new Timer();
			// Each matching answer restarts the timer, so a run is aborted only after five seconds
			// with no progress.
			m_block_ui_timer.Interval = 5000; // 5s
			// we also attach its ticker event
			m_block_ui_timer.Tick += BlockUITick;
		}
		/* timer timeout callback */
		private void BlockUITick(object sender, EventArgs e) {
			// for each command we
			// 	- either stop with an answer
			//  - terminate with an error
			//  - end up here with this fallback
			// 		=> this should not happen if
			// 		   the device acts within the 
			// 		   DALI specification
			// therefore we can reset this search
			// to its initial address using
			// TERMINATE broadcast
			StopBlockUITimer();
			// Only the assignment mode has put devices into a search session, so only it needs the
			// TERMINATE broadcast.
			if (m_current_mode == eMode.ASSIGN_ADDRESSES) {
				// fallback: broadcast terminate
                send_single_command(eDALICommand2.TERMINATE);
				// exit, reset
				ExitFromAnyMode();
			} else if (m_current_mode == eMode.DETECT_ASSIGEND_ADDRESSES) {
				//  go back to default 
				ExitFromAnyMode();
			}
		}
		/* start timer to block UI functionality */
		private void RetriggerBlockUITimer() {
            StopBlockUITimer();
            StartBlockUITimer();
        }
        private void StartBlockUITimer() {
            m_block_ui_timer.Start();
        }
        /* timer stop to block UI functionality during transceiver operation */
        private void StopBlockUITimer() {
            m_block_ui_timer.Stop();
        }
        #endregion //Private procedures

        #region Event Handlers
        private void DetectNumDevicesBtn_Click(object sender, EventArgs e) {
			// While another mode runs this button is disabled. In its own mode the same click
			// aborts the run.
			if (m_current_mode == eMode.NONE) {
				// clear detected
				for (int i = 0; i < 64; ++i) {
					m_detected_addresses[i] = null;
				}
				// reset counters
				m_current_check_address = 0;
				// change UI
				EnterMode(eMode.DETECT_ASSIGEND_ADDRESSES);
				// send mesage >> we wont care now about any response
				send_single_command_addressed(
					eDALICommand2.QUERY_SHORT_ADDRESS,
					incoming_only: null,
					new cAddressInformation2(
						eDeviceAddressType.SHORT_ADDRESS,
						m_current_check_address
					)
				);
			} else if (m_current_mode == eMode.DETECT_ASSIGEND_ADDRESSES) {
				// exit
				ExitFromAnyMode();
			}
		}
        private void ClearAllShortAddressesBtn_Click(object sender, EventArgs e) {
			// one single message = building a list helps managing
			List<cCommandElementBase> command_list = new List<cCommandElementBase>();
			// load 0xFF (no address) and store it as short address on all devices
			command_list.Add(new cCommandElement2(
				eDALICommand2.DTR0,
				0xFF
			));
			// SET_SHORT_ADDRESS stores the DTR0 value, so DTR0 must be loaded first; 0xFF means no
			// short address. This runs in any mode and does not change the UI state.
			command_list.Add(new cCommandElement2(
				eDALICommand2.SET_SHORT_ADDRESS,
				null,
				new cAddressInformation2(
					eDeviceAddressType.BROADCAST,
					null
				)
			));
			// write payload
			send_command_list(command_list);
		}
		private void AssignShortAddressesBtn_Click(object sender, EventArgs e) {
			// toggle mode and decide if abort or start assign procedure
			if (m_current_mode == eMode.NONE) {
				// clear detected
				for (int i = 0; i < 64; ++i) {
					m_assigned_addresses[i] = null;
				}
				// reset counters
				m_current_check_address = 0;
				// change UI
				EnterMode(eMode.ASSIGN_ADDRESSES);
				// proceed by sending simple message
				send_single_command_addressed(
					eDALICommand2.QUERY_SHORT_ADDRESS,
					incoming_only: null,
					new cAddressInformation2(
						eDeviceAddressType.SHORT_ADDRESS,
						m_current_check_address
					)
				);
			} else if (m_current_mode == eMode.ASSIGN_ADDRESSES) {
				// send broadcast terminate
				send_single_command(eDALICommand2.TERMINATE);
				// exit, reset
				ExitFromAnyMode();
			}
		}
		#endregion //Event Handlers
	}
}
