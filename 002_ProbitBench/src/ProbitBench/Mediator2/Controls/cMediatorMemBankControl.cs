/*
 * Runs a memory-bank panel where the user can read or write one location, reset a bank, or read a
 * whole bank into a table. A whole-bank read is a chain of requests and answers. A readout button
 * clears m_current_readout, enters a mode that disables the buttons and starts a 5-second timer,
 * then requests address 0. Each answer to command code 197 reaches AnswerCallback, is stored, and
 * triggers the request for the next address until the last address reported by location 0 is
 * passed. ExitFromAnyMode runs at the end, on a failed answer or on timeout; it re-enables the
 * buttons and redraws the table. The table's descriptions come from the edition 1 or edition 2
 * tables, chosen by cGlobalProbit.EDITION2_MODE.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.LimitedText;

using PelvoLia.StringTable2;
using ProbitBench.MediatorWrapper;

using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;

namespace ProbitBench.Mediator2.Controls {
	internal partial class cMediatorMemBankControl : aMediatorControl {

		/// <summary>
		/// Says which whole-bank read is running, with NONE meaning idle. The value is also copied
		/// into m_current_readout_layout, which later picks the description layout.
		/// </summary>
		private enum eMode {
			NONE,
			MEMBANK0_READ,
			MEMBANK1_READ,
			MEMBANKX_READ
		}

		/// <summary>
		/// The first answer of a bank read (address 0) is taken as the last address. Every later
		/// answer is a plain location value.
		/// </summary>
		private enum eReadingStates {
			CHECK_LAST_ADDRESS,
			MEMBANK_READ
		}

		/// <summary>
		/// Holds one entry per address, so the list index equals the address. An entry is a byte
		/// value, -1 for a framing error, or null for a timeout.
		/// </summary>
		private List<int?> m_current_readout = new List<int?>();

		private eMode m_current_mode;

		private eReadingStates m_current_reading_state;

		/// <summary>
		/// m_current_reading_address is the next address to request. m_current_last_address stays
		/// -1 until address 0 has been answered.
		/// </summary>
		private int m_current_reading_bank;
		private int m_current_reading_address;
		private int m_current_last_address;

		/// <summary>
		/// Holds the layout and bank of the readout shown in the table. These stay set after the
		/// read ends, so the table can be redrawn later, for example when the edition changes.
		/// </summary>
		private eMode m_current_readout_layout;
		private int m_current_readout_bank;

		/// <summary>
		/// Each field wraps one of the bank, address and value text boxes. Its Value is a nullable
		/// int, and the Bank X handlers do nothing when it is null.
		/// </summary>
		private cInt32LimitedText m_dtr_mem_addr;
		private cInt32LimitedText m_dtr_mem_bank;
		private cInt32LimitedText m_dtr_mem_value;

		private System.Windows.Forms.Timer m_block_ui_timer;

		public cMediatorMemBankControl() {
			InitializeComponent();

			this.m_dtr_mem_addr = new cInt32LimitedText(this.TextBoxAddress, 0, 0, 255);
			this.m_dtr_mem_bank = new cInt32LimitedText(this.TextBoxBank, 0, 0, 255);
			this.m_dtr_mem_value = new cInt32LimitedText(this.TextBoxMemoryValue, 255, 0, 255);

			this.MemoryBankReadOutTable.InitGrid(1000);
			this.MemoryBankReadOutTable.AddColumn("Address", 110, false);
			this.MemoryBankReadOutTable.AddColumn("Value", 70, false);
			this.MemoryBankReadOutTable.AddColumn("Description", 186, false);

			// The timer must exist before ExitFromAnyMode runs, because that method stops it.
			InitBlockUITimer();
			this.ExitFromAnyMode();
		}

		/// <summary>
		/// Sets the state to CHECK_LAST_ADDRESS so the first answer is read as the last address. It
		/// also disables every action button, so no other read, write or reset can be started while
		/// the chain runs.
		/// </summary>
		private void EnterMode(eMode mode) {
			if (mode == eMode.NONE) {
				this.ExitFromAnyMode();
				return;
			}

			this.m_current_reading_state = eReadingStates.CHECK_LAST_ADDRESS;
			this.m_current_mode = mode;
			this.ClearBankReadoutButton.Enabled = false;
			this.Bank0ReadoutButton.Enabled = false;
			this.Bank1ReadoutButton.Enabled = false;
			this.BankXReadoutButton.Enabled = false;
			this.Bank0ResetButton.Enabled = false;
			this.Bank1ResetButton.Enabled = false;
			this.BankXResetButton.Enabled = false;
			this.WriteMemoryButton.Enabled= false;
			this.ReadMemoryButton.Enabled = false;

			this.StartBlockUITimer();
		}

		/// <summary>
		/// Returns to idle and makes the table show whatever m_current_readout holds. This path is
		/// used on completion, on failure, on timeout and at construction.
		/// </summary>
		private void ExitFromAnyMode() {
			this.StopBlockUITimer();

			this.m_current_mode = eMode.NONE;
			this.m_current_reading_state = eReadingStates.CHECK_LAST_ADDRESS;

			this.ClearBankReadoutButton.Enabled = true;
			this.Bank0ReadoutButton.Enabled = true;
			this.Bank1ReadoutButton.Enabled = true;
			this.BankXReadoutButton.Enabled = true;
			this.Bank0ResetButton.Enabled = true;
			this.Bank1ResetButton.Enabled = true;
			this.BankXResetButton.Enabled = true;
			this.WriteMemoryButton.Enabled= true;
			this.ReadMemoryButton.Enabled = true;

			this.UpdateMemoryBankReadoutTable();
		}

		public void EditionModeHasChanged() {
			this.UpdateMemoryBankReadoutTable();
		}

		/// <summary>
		/// Rebuilds all rows from m_current_readout. The header names the bank only when there is
		/// data. Example: entry 5 holding 18 becomes row "0x05", the text cDALIHelper.GetValue
		/// gives for 18, and the description for address 5 of the current layout.
		/// </summary>
		private void UpdateMemoryBankReadoutTable() {
			this.MemoryBankReadOutTable.ClearRows();
			if(this.m_current_readout.Count > 0) {
				this.MemoryBankReadOutTable.SetColumn(0, "Address of bank " + this.m_current_readout_bank.ToString(), null, null);
			} else {
				this.MemoryBankReadOutTable.SetColumn(0, "Address", null, null);
			}

			for(int i = 0; i < this.m_current_readout.Count; i++) {
				string value_text = "timeout";

				// A null entry stays "timeout" and -1 shows as "error". Only values of zero or
				// more are cast to byte and formatted.
				if((this.m_current_readout[i] != null) && (this.m_current_readout[i] > -1)) {
					value_text = cDALIHelper.GetValue((byte)this.m_current_readout[i].Value);
				} else if(this.m_current_readout[i] == -1) {
					value_text = "error";
				}

				string description = "";
				if(cGlobalProbit.EDITION2_MODE) {
					description = GetDescriptionEd2(this.m_current_readout_layout, this.m_current_readout_bank, (int)i);
				} else {
					description = GetDescriptionEd1(this.m_current_readout_layout, this.m_current_readout_bank, (int)i);
				}
				this.MemoryBankReadOutTable.AddRow(new cStringTable2.cRow(new List<string> { "0x" + i.ToString("X2"), value_text, description }, null, null, null, (int)i));
			}
		}

		/// <summary>
		/// Maps a Bank X read of bank 0 or 1 onto the fixed layouts, so those banks get the same
		/// descriptions as Read Bank 0 or Read Bank 1. The layout NONE yields an empty text.
		/// </summary>
		private static string GetDescriptionEd1(eMode layout, int bank, int address) {
			if((layout == eMode.MEMBANKX_READ) && (bank == 0)) {
				layout = eMode.MEMBANK0_READ;
			} else if((layout == eMode.MEMBANKX_READ) && (bank == 1)) {
				layout = eMode.MEMBANK1_READ;
			}

			switch(layout) {
				case eMode.MEMBANK0_READ:
				return GetDescriptionEd1(0, address, true);

				case eMode.MEMBANK1_READ:
				return GetDescriptionEd1(1, address, true);

				case eMode.MEMBANKX_READ:
				return GetDescriptionEd1(bank, address, true);
			}
			return "";
		}

		private static string GetDescriptionEd2(eMode layout, int bank, int address) {
			if((layout == eMode.MEMBANKX_READ) && (bank == 0)) {
				layout = eMode.MEMBANK0_READ;
			} else if((layout == eMode.MEMBANKX_READ) && (bank == 1)) {
				layout = eMode.MEMBANK1_READ;
			}

			switch(layout) {
				case eMode.MEMBANK0_READ:
				return GetDescriptionEd2(0, address, true);

				case eMode.MEMBANK1_READ:
				return GetDescriptionEd2(1, address, true);

				case eMode.MEMBANKX_READ:
				return GetDescriptionEd2(bank, address, true);
			}
			return "";
		}

		public void AnswerCallback(sDRSResult result, int? related_device_type, cCommandElement2 related_command) {
			// Only answers to command code 197 are handled; any other answer is ignored entirely.
			if((int)related_command.m_command == 197) {
				switch(this.m_current_mode) {
					case eMode.MEMBANK0_READ:
					case eMode.MEMBANK1_READ:
					case eMode.MEMBANKX_READ:
					// Restarts the 5-second timer on each answer, so the timeout counts from the
					// latest answer rather than from the start of the read.
					this.RetriggerBlockUITimer();

					switch(this.m_current_reading_state) {
						case eReadingStates.CHECK_LAST_ADDRESS:
						if(result.IsAnswer()) {
							// The value of address 0 is stored at index 0 and also becomes the
							// last address. Example: if it is 0, the address becomes 1, which is
							// greater than 0, so the readout ends with one entry.
							int last_address = result.GetAnswer();
							this.m_current_readout.Add(last_address);
							this.m_current_last_address = last_address;
							m_current_reading_address++;

							if(this.m_current_reading_address > this.m_current_last_address) {
								this.ExitFromAnyMode();
								break;
							}

							this.m_current_reading_state = eReadingStates.MEMBANK_READ;
							this.send_memory_read_command_102(this.m_current_reading_bank, this.m_current_reading_address);
						} else {
							// Any result other than an answer ends the chain. A framing error or
							// timeout is recorded at index 0, and any other result adds nothing.
							if(result.IsAnswerFramingError()) {
								this.m_current_readout.Add(-1);
							} else if(result.IsAnswerTimeout()) {
								this.m_current_readout.Add(null);
							}

							this.ExitFromAnyMode();
						}
						break;

						case eReadingStates.MEMBANK_READ:
						// Timeouts and framing errors do not stop the read; they are stored as
						// null or -1 and the next address is requested. Any other kind of result
						// ends the chain.
						if(result.IsAnswer() || result.IsAnswerTimeout() || result.IsAnswerFramingError()) {

							int? add_result = null;
							if(result.IsAnswer()) {
								add_result = (int)result.GetAnswer();
							}else if(result.IsAnswerFramingError()) {
								add_result = -1;
							}

							this.m_current_readout.Add(add_result);
							this.m_current_reading_address++;

							// Example: a last address of 0x10 means addresses 1 to 16 are read
							// after address 0, giving 17 entries in total.
							if(this.m_current_reading_address > this.m_current_last_address) {
								this.ExitFromAnyMode();
								break;
							}

							this.send_memory_read_command_102(this.m_current_reading_bank, this.m_current_reading_address);
						} else {
							this.ExitFromAnyMode();
						}
						break;

						default:
						this.ExitFromAnyMode();
						break;
					}

					break;
				}

				// Every 197 answer is printed into the single value box, whatever the mode. This
				// covers answers within a bank read as well as single reads.
				string dummy = "";
				this.ReadMemoryBankValueTextBox.Text = cMediatorWrapper.PrintBackwardFrame(result, related_device_type, related_command.m_command, ref dummy, false);
			}
		}

		/// <summary>
		/// Names a location of bank 0, bank 1 or banks 2 to 255, and returns an empty text for
		/// unnamed locations. name_free_locations decides whether the free upper ranges get a
		/// label.
		/// </summary>
		public static string GetDescriptionEd1(int bank, int address, bool name_free_locations) {
			switch(bank) {
				case 0:
				switch(address) {
					case 0x00:
					return "last accessible memory location";

					case 0x01:
					return "checksum";

					case 0x02:
					return "last accessible memory bank";

					case 0x03:
					case 0x04:
					case 0x05:
					case 0x06:
					case 0x07:
					case 0x08:
					// Address 0x03 gives "GTIN byte 0" and 0x08 gives "GTIN byte 5".
					return "GTIN byte " + (address - 3).ToString();

					case 0x09:
					return "firmware version (major)";

					case 0x0A:
					return "firmware version (minor)";

					case 0x0B:
					case 0x0C:
					case 0x0D:
					case 0x0E:
					// Addresses 0x0B to 0x0E map to serial number bytes 1 to 4.
					return "serial number byte " + (address - 10).ToString();

					default:
					if((address >= 0x0F) && (address <= 0xFF) && (name_free_locations == true)) {
						return "additional control gear information";
					}

					break;
				}
				break;

				case 1:
				switch(address) {
					case 0x00:
					return "last accessible memory location";

					case 0x01:
					return "checksum";

					case 0x02:
					return "lock byte";

					case 0x03:
					case 0x04:
					case 0x05:
					case 0x06:
					case 0x07:
					case 0x08:
					return "OEM GTIN byte " + (address - 3).ToString();

					case 0x09:
					case 0x0A:
					case 0x0B:
					case 0x0C:
					// Addresses 0x09 to 0x0C map to OEM identification number bytes 1 to 4.
					return "OEM identification number byte " + (address - 8).ToString();

					case 0x0D:
					return "subsystem / device number";

					case 0x0E:
					case 0x0F:
					return "lamp type number";

					default:
					if((address >= 0x10) && (address <= 0xFF) && (name_free_locations == true)) {
						return "additional OEM information";
					}

					break;
				}
				break;

				default:
				// Banks 2 to 255 have names for their first three locations only.
				if((bank >= 0x02) && (bank <= 0xFF)) {
					switch(address) {
						case 0x00:
						return "last accessible memory location";

						case 0x01:
						return "checksum";

						case 0x02:
						return "lock byte";
					}
				}
				break;
			}

			return "";
		}

		/// <summary>
		/// Uses the edition 2 layout: location 0x01 is "reserved" in bank 0 and the indicator byte
		/// in the other banks, and 0xFF is reserved in every bank.
		/// </summary>
		public static string GetDescriptionEd2(int bank, int address, bool name_free_locations) {
			switch(bank) {
				case 0:
				switch(address) {
					case 0x00:
					return "last accessible memory location";

					case 0x01:
					return "reserved";

					case 0x02:
					return "last accessible memory bank";

					case 0x03:
					case 0x04:
					case 0x05:
					case 0x06:
					case 0x07:
					case 0x08:
					return "GTIN byte " + (address - 3).ToString();

					case 0x09:
					return "firmware version (major)";

					case 0x0A:
					return "firmware version (minor)";

					case 0x0B:
					case 0x0C:
					case 0x0D:
					case 0x0E:
					case 0x0F:
					case 0x10:
					case 0x11:
					case 0x12:
					// Addresses 0x0B to 0x12 map to identification number bytes 0 to 7.
					return "identification number byte " + (address - 11).ToString();

					case 0x13:
					return "hardware version (major)";

					case 0x14:
					return "hardware version (minor)";

					case 0x15:
					return "101 version number";

					case 0x16:
					return "102 version number";

					case 0x17:
					return "103 version number";

					case 0x18:
					return "number of logical control devices";

					case 0x19:
					return "number of logical control gears";

					case 0x1A:
					return "index of logical control gear";

					default:
					// In bank 0, 0x1B to 0x7F and 0xFF are always "reserved". The range 0x80 to
					// 0xFE is named only when name_free_locations is true.
					if((address >= 0x1B) && (address <= 0x7F)) {
						return "reserved";
					} else if((address >= 0x80) && (address <= 0xFE) && (name_free_locations == true)) {
						return "additional control gear information";
					} else if(address == 0xFF) {
						return "reserved";
					}

					break;
				}
				break;

				case 1:
				switch(address) {
					case 0x00:
					return "last accessible memory location";

					case 0x01:
					return "indicator byte";

					case 0x02:
					return "lock byte";

					case 0x03:
					case 0x04:
					case 0x05:
					case 0x06:
					case 0x07:
					case 0x08:
					return "OEM GTIN byte " + (address - 3).ToString();

					case 0x09:
					case 0x0A:
					case 0x0B:
					case 0x0C:
					case 0x0D:
					case 0x0E:
					case 0x0F:
					case 0x10:
					// Addresses 0x09 to 0x10 map to OEM identification number bytes 0 to 7.
					return "OEM identification number byte " + (address - 9).ToString();

					default:
					if((address >= 0x11) && (address <= 0xFE) && (name_free_locations == true)) {
						return "additional control gear information";
					} else if(address == 0xFF) {
						return "reserved";
					}

					break;
				}
				break;

				default:
				if((bank >= 0x02) && (bank <= 0xFF)) {
					switch(address) {
						case 0x00:
						return "last accessible memory location";

						case 0x01:
						return "indicator byte";

						case 0x02:
						return "lock byte";

						default:
						if(address == 0xFF) {
							return "reserved";
						}
						break;
					}
				}
				break;
			}

			return "";
		}

		/// <summary>
		/// A Windows Forms timer raises Tick on the UI thread, so BlockUITick can change controls
		/// directly.
		/// </summary>
		private void InitBlockUITimer() {
			this.m_block_ui_timer = new System.Windows.Forms.Timer();
			this.m_block_ui_timer.Interval = 5000;
			this.m_block_ui_timer.Tick += new EventHandler(this.BlockUITick);
		}

		/// <summary>
		/// Fires only after 5000 ms without an answer and stops itself, so it acts once. The mode
		/// check makes a tick that arrives while idle do nothing.
		/// </summary>
		private void BlockUITick(object sender, EventArgs e) {
			this.StopBlockUITimer();

			if(this.m_current_mode != eMode.NONE) {
				this.ExitFromAnyMode();
			}
		}

		private void RetriggerBlockUITimer() {
			this.StopBlockUITimer();
			this.StartBlockUITimer();
		}

		private void StartBlockUITimer() {
			this.m_block_ui_timer.Start();
		}

		private void StopBlockUITimer() {
			this.m_block_ui_timer.Stop();
		}

		private int? GetCurrentAddress() {
			return this.m_dtr_mem_addr.Value;
		}

		private int? GetCurrentBank() {
			return this.m_dtr_mem_bank.Value;
		}

		private int? GetCurrentMemoryValue() {
			return this.m_dtr_mem_value.Value;
		}

		private void WriteMemoryButton_Click(object sender, EventArgs e) {
			int? address = this.GetCurrentAddress();
			int? bank = this.GetCurrentBank();
			int? value = this.GetCurrentMemoryValue();

			this.send_memory_write_command_102(bank, address, value);
		}

		/// <summary>
		/// A single read does not enter a mode, so its answer reaches AnswerCallback with the mode
		/// NONE. The answer is only printed in the value box and never added to the table.
		/// </summary>
		private void ReadMemoryButton_Click(object sender, EventArgs e) {
			int? address = this.GetCurrentAddress();
			int? bank = this.GetCurrentBank();

			this.send_memory_read_command_102(bank, address);
		}

		/// <summary>
		/// Empties the data and the layout, and the table header goes back to "Address".
		/// </summary>
		private void ClearBankReadoutButton_Click(object sender, EventArgs e) {
			this.m_current_readout.Clear();
			this.m_current_readout_layout = eMode.NONE;
			this.UpdateMemoryBankReadoutTable();
		}

		/// <summary>
		/// EnterMode must run first, because the next lines copy m_current_mode into the layout.
		/// </summary>
		private void Bank0ReadoutButton_Click(object sender, EventArgs e) {
			this.EnterMode(eMode.MEMBANK0_READ);

			this.m_current_readout.Clear();

			this.m_current_readout_layout = this.m_current_mode;
			this.m_current_readout_bank = 0;

			this.m_current_reading_bank = this.m_current_readout_bank;
			this.m_current_reading_address = 0;
			this.m_current_last_address = -1;

			this.send_memory_read_command_102(this.m_current_reading_bank, this.m_current_reading_address);
		}

		private void Bank1ReadoutButton_Click(object sender, EventArgs e) {
			this.EnterMode(eMode.MEMBANK1_READ);

			this.m_current_readout.Clear();

			this.m_current_readout_layout = this.m_current_mode;
			this.m_current_readout_bank = 1;

			this.m_current_reading_bank = this.m_current_readout_bank;
			this.m_current_reading_address = 0;
			this.m_current_last_address = -1;

			this.send_memory_read_command_102(this.m_current_reading_bank, this.m_current_reading_address);
		}

		/// <summary>
		/// The bank comes from the bank text box. When that box yields no value, nothing is sent
		/// and no mode is entered.
		/// </summary>
		private void BankXReadoutButton_Click(object sender, EventArgs e) {
			int? bank = this.GetCurrentBank();
			if(bank == null) return;

			this.EnterMode(eMode.MEMBANKX_READ);

			this.m_current_readout.Clear();

			this.m_current_readout_layout = this.m_current_mode;
			this.m_current_readout_bank = (int)bank;

			this.m_current_reading_bank = this.m_current_readout_bank;
			this.m_current_reading_address = 0;
			this.m_current_last_address = -1;

			this.send_memory_read_command_102(this.m_current_reading_bank, this.m_current_reading_address);
		}

		/// <summary>
		/// Resets are sent at once without entering a mode, so the buttons stay enabled and the
		/// timer is not started.
		/// </summary>
		private void Bank0ResetButton_Click(object sender, EventArgs e) {
			this.send_memory_reset_command_102(0);
		}

		private void Bank1ResetButton_Click(object sender, EventArgs e) {
			this.send_memory_reset_command_102(1);
		}

		private void BankXResetButton_Click(object sender, EventArgs e) {
			int? bank = this.GetCurrentBank();
			if(bank == null) return;

			this.send_memory_reset_command_102(bank);
		}
	}
}
