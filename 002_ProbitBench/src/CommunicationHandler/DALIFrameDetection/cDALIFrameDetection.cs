/*
 * Decodes a sampled two-level bus signal into frame, idle, timeout and shortage entries by running
 * a state machine over timed level segments. Each Analyse call passes a timestamp, the level that
 * held since the previous call and an overflow flag. The class keeps the last two edge times,
 * measures each segment against multiples of OneTE, and steps through start-bit, half-bit and
 * end-of-frame states while shifting decoded bits into m_frame. Each outcome is written to the
 * shared cTimeStream with AddElement while holding a lock on that stream, and Analyse returns how
 * many entries it added. Idle and answer-timeout entries are driven by one-shot flags: the states
 * arm them, and CheckIdle and CheckMinMaxTimeouts clear each flag once its entry is written.
 */
using System;
using System.Collections.Generic;
using CommunicationHandler.TimeStream;
using ProbitConstants.DALI.Timings;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using SupportLibrary.List;

namespace CommunicationHandler.DALIFrameDetection
{
	/// <summary>
	/// Not thread-safe on its own state beyond the lock on m_dali_frames, which Analyse and Clear
	/// take, so any other code locking that same cTimeStream instance is serialized with them.
	/// </summary>
	public class cDALIFrameDetection
	{
		/// <summary>
		/// Timing unit and its multiples; TwoTE, FourTE and FiveTE are exactly 2, 4 and 5 times
		/// OneTE here, and the second constructor keeps that ratio for any TE it is given.
		/// </summary>
		private readonly double OneTE = 416.66666666666663;
		private readonly double TwoTE = 833.3333333333333;
		private readonly double FourTE = 1666.6666666666665;
		private readonly double FiveTE = 2083.333333333333;

		/// <summary>
		/// Normal tolerance factors handed to cDALITimings for single segment checks; the second
		/// constructor can replace these two.
		/// </summary>
		private readonly double m_positive_variation          = 1.2;
		private readonly double m_negative_variation          = 0.8;
		/// <summary>
		/// Tighter factors used where two adjacent segments are judged as a pair or a long high run
		/// is judged. Neither constructor changes them, so they stay at 1.1 and 0.9 even when
		/// custom TE or normal variations are supplied.
		/// </summary>
		private readonly double m_special_positive_variation  = 1.1;
		private readonly double m_special_negative_variation  = 0.9;

		/// <summary>
		/// Bit counts that decide how a completed bit sequence is labelled; if both were set equal,
		/// the backward-frame test runs first and wins.
		/// </summary>
		private readonly int NUM_BF_BITS = 8;
		private readonly int NUM_FF_BITS = 16;

		/// <summary>
		/// Uses the default timing constants and starts waiting for a start bit with the idle
		/// notification armed and both timeout notifications disarmed.
		/// </summary>
		public cDALIFrameDetection(eCreator creator,
		                           cTimeStream dali_frames)
		{
			m_creator = creator;
			m_dali_frames = dali_frames;

			// m_last_timestamp starts at 0, so the first Analyse call sees its whole timestamp as
			// the segment duration; m_current_level starts at 0, so a first low, non-overflow call
			// records no edge.
			m_current_state = Defines.eFrameDetectionState.START_LO;
			m_last_timestamp = 0;

			m_idle_return_notification_needed = true;
			m_min_answer_timeout_notification_needed = false;
			m_max_answer_timeout_notification_needed = false;
		}

      /// <summary>
      /// Same start state as the other constructor, but derives all timing multiples from TE. With
      /// TE = 400, TwoTE becomes 800, FourTE 1600 and FiveTE 2000.
      /// </summary>
      public cDALIFrameDetection(eCreator creator, cTimeStream dali_frames, double TE, double pos_variation, double neg_variaten, int num_bf_bits, int num_ff_bits)
		{
			m_creator = creator;
			m_dali_frames = dali_frames;

			m_current_state = Defines.eFrameDetectionState.START_LO;
			m_last_timestamp = 0;

			m_idle_return_notification_needed = true;
			m_min_answer_timeout_notification_needed = false;
			m_max_answer_timeout_notification_needed = false;

			// Readonly fields may still be assigned in a constructor, which overrides the field
			// initializers above.
			OneTE = TE;
			TwoTE = 2 * OneTE;
			FourTE = 4 * OneTE;
			FiveTE = 5 * OneTE;
			m_positive_variation = pos_variation;
			m_negative_variation = neg_variaten;

			NUM_BF_BITS = num_bf_bits;
			NUM_FF_BITS = num_ff_bits;
		}

		/// <summary>
		/// Only re-arms the idle notification and disarms both timeout notifications; the current
		/// state, partial frame and edge timestamps are kept.
		/// </summary>
		public void Clear()
		{
			lock (m_dali_frames)
			{
				m_idle_return_notification_needed = true;
				m_min_answer_timeout_notification_needed = false;
				m_max_answer_timeout_notification_needed = false;
			}
		}

		//Returns number of frames found
		public int Analyse(ulong current_timestamp,
		                   int level,
		                   bool is_overflow)
		{
			// Incremented once after each AddElement, whether the entry is a frame, a shortage, an
			// idle or a timeout entry.
			int analyse_result = 0;

			// The whole update, including the reads and writes of the edge and duration fields,
			// happens under this lock, so one sample's analysis cannot interleave with another or
			// with Clear.
			lock (m_dali_frames)
			{
				// Physical bus value was changed - store old value
				if ((m_current_level != level) || (m_current_overflow != is_overflow) || is_overflow)
				{
					// When the level or overflow flag changes, or on any overflow sample, the edge
					// between the previous segment and this one is taken as the previous call's
					// timestamp. After this step, m_last_edge_timestamp is when the current
					// segment began and m_pre_last_edge_timestamp is when the segment before it
					// began.
					m_pre_last_edge_timestamp = m_last_edge_timestamp;
					m_last_edge_timestamp = m_last_timestamp;
				}

				// Bit classification uses only the time since the previous call, so it expects one
				// call per level segment. Timestamps must not decrease, because ulong subtraction
				// in an unchecked context would wrap to a huge duration.
				m_current_duration = current_timestamp - m_last_timestamp;

				// An overflow sample stores level -1, which makes both IsHighLevel and IsLowLevel
				// false, so the states below treat it as neither level and usually report a
				// shortage.
				if (is_overflow)
					m_current_level = -1;
				else
					m_current_level = level;
				m_current_overflow = is_overflow;

				// State analysis
				switch (m_current_state)
				{
					// Entered after a shortage report. A high sample ends the shortage and re-arms
					// the idle notification. A long enough low sample escalates to a bus-shortage
					// error. Any other level restarts the shortage report.
					case Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE:
					{
						if (IsHighLevel())
						{
							m_idle_return_notification_needed = true;

							m_current_state = Defines.eFrameDetectionState.START_LO;

							CheckIdle(current_timestamp,
							          ref analyse_result);
							CheckMinMaxTimeouts(current_timestamp,
							                    ref analyse_result);
						}
						else
						{
							if (IsLowLevel())
							{
								// Time since the shortage started, compared with a fixed literal
								// that does not scale with TE. Because m_shortage_timestamp is not
								// moved while the level stays low, repeated low calls accumulate
								// toward this limit.
								if (cDALITimings.CheckDurationEqualOrMore(current_timestamp-m_shortage_timestamp,
								                                          500000,
								                                          m_negative_variation))
								{
									// Duration of the low run measured from its starting edge,
									// stored with the error entry.
									m_delta = current_timestamp - m_last_edge_timestamp;

									m_current_state = Defines.eFrameDetectionState.WAIT_FOR_IDLE;

									List<sData> data = cList<sData>
										.CreateList(new sData("Delta",           m_delta));

									m_dali_frames.AddElement(current_timestamp,
									                         eDALIFrameTag.ERROR_BUS_SHORTAGE,
									                         m_creator,
									                         data);

									++analyse_result;
								}
							}
							else
							{
								// Reached for an overflow or other non-binary level; the shortage
								// timer restarts from this sample.
								m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;

								m_shortage_timestamp = current_timestamp;

								// Length of the previous segment: the end of the last call minus
								// the start of the segment before it.
								m_delta = m_last_timestamp - m_pre_last_edge_timestamp;

								List<sData> data = cList<sData>
									.CreateList(new sData("Delta",           m_delta),
									            new sData("First edge",      m_last_edge_timestamp),
									            new sData("Last edge",       current_timestamp),
									            new sData("Frame",           m_frame));

								m_dali_frames.AddElement(current_timestamp,
								                         eDALIFrameTag.BUS_SHORTAGE,
								                         m_creator,
								                         data);

								++analyse_result;

				  				// After a shortage, the answer timeout base is extended by FiveTE,
				  				// the same margin used when a frame ends on a high half-bit.
				  				m_answer_timeout_stopbits_difference = FiveTE;

								m_min_answer_timeout_notification_needed = true;
								m_max_answer_timeout_notification_needed = true;

								CheckMinMaxTimeouts(current_timestamp,
								                    ref analyse_result);
							}
						}
						break;
					}
					// Reached only after the error entry; low samples are absorbed silently, and a
					// return to high re-arms idle reporting and restarts start-bit detection.
					case Defines.eFrameDetectionState.WAIT_FOR_IDLE:
					{
						if (IsHighLevel())
						{
							m_idle_return_notification_needed = true;

							m_current_state = Defines.eFrameDetectionState.START_LO;

							CheckIdle(current_timestamp,
							          ref analyse_result);
							CheckMinMaxTimeouts(current_timestamp,
							                    ref analyse_result);
						}
						else
						{
							// Only a non-binary level reaches here, because low is absorbed and
							// high was handled above.
							if (!IsLowLevel())
							{
								m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;

								m_shortage_timestamp = current_timestamp;

								m_delta = m_last_timestamp - m_pre_last_edge_timestamp;

								List<sData> data = cList<sData>
									.CreateList(new sData("Delta",           m_delta),
									            new sData("First edge",      m_last_edge_timestamp),
									            new sData("Last edge",       current_timestamp),
									            new sData("Frame",           m_frame));

								m_dali_frames.AddElement(current_timestamp,
								                         eDALIFrameTag.BUS_SHORTAGE,
								                         m_creator,
								                         data);

								++analyse_result;

								m_answer_timeout_stopbits_difference = FiveTE;

								m_min_answer_timeout_notification_needed = true;
								m_max_answer_timeout_notification_needed = true;

								CheckMinMaxTimeouts(current_timestamp,
								                    ref analyse_result);
							}
						}

						break;
					}
					// Waiting for a start bit. High samples only poll the idle and timeout checks;
					// a low segment must last one TE and follow an idle high of at least FourTE to
					// count as a start bit.
					case Defines.eFrameDetectionState.START_LO:
					{
						// Discards any partial frame so each decode begins from zero bits.
						m_bit_count = 0;
						m_frame = 0;

						if (IsHighLevel())					//Excessive timeout. Waiting again for start sequence
						{
							m_current_state = Defines.eFrameDetectionState.START_LO;

							CheckIdle(current_timestamp,
							          ref analyse_result);
							CheckMinMaxTimeouts(current_timestamp,
							                    ref analyse_result);
						}
						else
						{
							if (IsLowLevel())
							{
								// A low segment means bus activity, so idle reporting and any
								// pending answer-timeout entries are cancelled for this
								// transaction.
								m_idle_return_notification_needed = false;

								//Reset timeout check
								m_answer_timeout_stopbits_difference = 0;

								m_min_answer_timeout_notification_needed = false;
								m_max_answer_timeout_notification_needed = false;

								// The start bit begins at the falling edge, which the edge update
								// above has just set to the start of this segment.
								m_startbit_timestamp = m_last_edge_timestamp;
								// Length of the high segment before the start bit. For example,
								// edges at 1000 and 3000 with the previous call at 3000 give 2000,
								// which is checked against FourTE (1666.67 by default).
								m_delta = m_last_timestamp - m_pre_last_edge_timestamp;

								// A start bit preceded by too little idle time is rejected, so a
								// low pulse in the middle of traffic is not taken as a new frame.
								bool idle_too_short = cDALITimings.CheckDurationEqualOrMore(m_delta,
								                                                            FourTE,
								                                                            m_negative_variation) == false;
								if (IsOneTELow() && (idle_too_short == false))
								{
									m_current_state = Defines.eFrameDetectionState.START_HI;
								}
								else
								{
									// Either the low lasted the wrong time or the idle before it
									// was too short; both are reported as a shortage using the
									// start-bit edge as the first edge.
									m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;

									m_shortage_timestamp = current_timestamp;

									List<sData> data = cList<sData>
										.CreateList(new sData("Delta",           m_delta),
										            new sData("First edge",      m_startbit_timestamp),
										            new sData("Last edge",       current_timestamp),
										            new sData("Frame",           m_frame));

									m_dali_frames.AddElement(current_timestamp,
									                         eDALIFrameTag.BUS_SHORTAGE,
									                         m_creator,
									                         data);

									++analyse_result;

							  		m_answer_timeout_stopbits_difference = FiveTE;

									m_min_answer_timeout_notification_needed = true;
									m_max_answer_timeout_notification_needed = true;

									CheckMinMaxTimeouts(current_timestamp,
									                    ref analyse_result);
								}
							}
							else
							{
								// Overflow or other level while waiting for a start bit.
								m_idle_return_notification_needed = false;

								m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;

								m_shortage_timestamp = current_timestamp;

								m_delta = m_last_timestamp - m_pre_last_edge_timestamp;

								List<sData> data = cList<sData>
									.CreateList(new sData("Delta",           m_delta),
									            new sData("First edge",      m_last_edge_timestamp),
									            new sData("Last edge",       current_timestamp),
									            new sData("Frame",           m_frame));

								m_dali_frames.AddElement(current_timestamp,
								                         eDALIFrameTag.BUS_SHORTAGE,
								                         m_creator,
								                         data);

								++analyse_result;

				  				m_answer_timeout_stopbits_difference = FiveTE;

								m_min_answer_timeout_notification_needed = true;
								m_max_answer_timeout_notification_needed = true;

								CheckMinMaxTimeouts(current_timestamp,
								                    ref analyse_result);
							}
						}
						break;
					}
					// Decodes the high half of the start bit. A one-TE high means the next bit
					// starts with its own low half, so it is a logical 1. A two-TE high means the
					// start bit's high merged with the first half of a logical 0.
					case Defines.eFrameDetectionState.START_HI:
					{
						bool check_for_shortage = false;

						if (IsOneTEHigh())
						{
							m_current_state = Defines.eFrameDetectionState.LOG_1_LO;

							// Besides each segment being in range, the start bit's low and this
							// high must together add up to about two TE under the tighter special
							// tolerance; otherwise the sequence is reported as a shortage.
							check_for_shortage = Is2TESpecialTolerance(m_current_duration,
							                                           m_last_edge_timestamp-m_pre_last_edge_timestamp) == false;
						}
						else if (IsTwoTEHigh())
						{
							m_current_state = Defines.eFrameDetectionState.LOG_0_LO;

							check_for_shortage = Is2TESpecialTolerance(m_current_duration,
							                                           m_last_edge_timestamp-m_pre_last_edge_timestamp) == false;
						}
						else
						{
							// A high outside both ranges, or a non-high level, ends decoding.
							check_for_shortage = true;
						}

						// Shared shortage exit for the bit states: return to START_LO if the line
						// is high, otherwise begin shortage timing. The entry carries the partial
						// m_frame decoded so far.
						if (check_for_shortage)
						{
							if (IsHighLevel())
							{
								m_current_state = Defines.eFrameDetectionState.START_LO;
							}
							else
							{
								m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;

								m_shortage_timestamp = current_timestamp;
							}

							List<sData> data = cList<sData>
								.CreateList(new sData("Delta",           m_delta),
								            new sData("First edge",      m_startbit_timestamp),
								            new sData("Last edge",       current_timestamp),
								            new sData("Frame",           m_frame));

							m_dali_frames.AddElement(current_timestamp,
							                         eDALIFrameTag.BUS_SHORTAGE,
							                         m_creator,
							                         data);

							++analyse_result;

							m_answer_timeout_stopbits_difference = FiveTE;

							m_min_answer_timeout_notification_needed = true;
							m_max_answer_timeout_notification_needed = true;

							CheckMinMaxTimeouts(current_timestamp,
							                    ref analyse_result);
						}

						break;
					}
					// Expects the first, low half of a logical 1; any other segment aborts the
					// frame as a shortage.
					case Defines.eFrameDetectionState.LOG_1_LO:
					{
						if (IsOneTELow())
						{
							m_current_state = Defines.eFrameDetectionState.LOG_1_HI;
						}
						else
						{
							if (IsHighLevel())
							{
								m_current_state = Defines.eFrameDetectionState.START_LO;
							}
							else
							{
								m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;

								m_shortage_timestamp = current_timestamp;
							}

							List<sData> data = cList<sData>
								.CreateList(new sData("Delta",           m_delta),
								            new sData("First edge",      m_startbit_timestamp),
								            new sData("Last edge",       current_timestamp),
								            new sData("Frame",           m_frame));

							m_dali_frames.AddElement(current_timestamp,
							                         eDALIFrameTag.BUS_SHORTAGE,
							                         m_creator,
							                         data);

							++analyse_result;

							m_answer_timeout_stopbits_difference = FiveTE;

							m_min_answer_timeout_notification_needed = true;
							m_max_answer_timeout_notification_needed = true;

							CheckMinMaxTimeouts(current_timestamp,
							                    ref analyse_result);
						}
						break;
					}
					// Second, high half of a logical 1, where the bit is committed. A one-TE high
					// leads to another 1, a two-TE high merges into the next 0's high half, and a
					// high of about FiveTE or more is taken as the end of the frame.
					case Defines.eFrameDetectionState.LOG_1_HI:
					{
						bool check_for_shortage = false;

						if (IsOneTEHigh())
						{
							// Bits are shifted in most significant first. For example, receiving
							// 1, 0, 1 gives m_frame = 0b101 = 5. m_frame is a uint, so bits beyond
							// 32 shift out.
							m_frame <<= 1;
							m_frame |= 1;
							++m_bit_count;

							m_current_state = Defines.eFrameDetectionState.LOG_1_LO;

							check_for_shortage =Is2TESpecialTolerance(m_current_duration,
							                                          m_last_edge_timestamp-m_pre_last_edge_timestamp) == false;
						}
						else if (IsTwoTEHigh())
						{
							// Same 1 bit committed, but the extra TE of high belongs to the first
							// half of a following 0, so the state jumps to that 0's low half.
							m_frame <<= 1;
							m_frame |= 1;
							++m_bit_count;

							m_current_state = Defines.eFrameDetectionState.LOG_0_LO;

							check_for_shortage =Is2TESpecialTolerance(m_current_duration,
							                                          m_last_edge_timestamp-m_pre_last_edge_timestamp) == false;
						}
						else if (IsMoreThanOrEqualFiveTEHigh())
						{
							// The final 1 bit is committed before the length check below labels
							// the frame.
							m_frame <<= 1;
							m_frame |= 1;
							++m_bit_count;

							m_current_state = Defines.eFrameDetectionState.START_LO;

							// Repeats the long-high test that led here, then also requires the
							// previous low half-bit and the trailing high to be consistent; if
							// they are not, the shortage block below overrides the state set
							// above.
							check_for_shortage =Is5TESpecialTolerance(m_current_duration,
							                                          m_last_edge_timestamp-m_pre_last_edge_timestamp) == false;
							if (check_for_shortage == false)
							{
								List<sData> data = cList<sData>
									.CreateList(new sData("Delta",           m_delta),
									            new sData("First edge",      m_startbit_timestamp),
									            new sData("Last edge",       m_last_edge_timestamp),
									            new sData("Frame",           m_frame));

								// Frame type is chosen only by bit count. An 8-bit frame is named
								// with two hex digits, for example m_frame 0xA5 gives "0xA5"; a
								// 16-bit frame gets four digits.
								if (m_bit_count == NUM_BF_BITS)
								{
									data.Add(new sData("Name",
							 		                   "0x"+m_frame.ToString("X2")));

									m_dali_frames.AddElement(current_timestamp,
							 		                         eDALIFrameTag.BACKWARD_FRAME,
							 		                         m_creator,
							 		                         data);
								}
								else if (m_bit_count == NUM_FF_BITS)
								{
									// Sixteen bits form a forward frame named with four hex
									// digits, for example 0x01FF gives "0x01FF".
									data.Add(new sData("Name",
							 		                   "0x"+m_frame.ToString("X4")));

									m_dali_frames.AddElement(current_timestamp,
							 		                         eDALIFrameTag.FORWARD_FRAME,
							 		                         m_creator,
							 		                         data);
								}
								else
								{
									// Any other bit count is reported as a shortage with the
									// partial frame, and the state is chosen by the current level
									// as in the other shortage exits.
									if (IsHighLevel())
									{
										m_current_state = Defines.eFrameDetectionState.START_LO;
									}
									else
									{
										m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;

										m_shortage_timestamp = current_timestamp;
									}

									m_dali_frames.AddElement(current_timestamp,
									                         eDALIFrameTag.BUS_SHORTAGE,
									                         m_creator,
									                         data);
								}

								++analyse_result;

				  				// After a frame ending on a high half-bit, the answer timeout is
				  				// measured from the last edge plus FiveTE. This matches the high
				  				// length needed to close the frame in this state.
				  				m_answer_timeout_stopbits_difference = FiveTE;

								m_min_answer_timeout_notification_needed = true;
								m_max_answer_timeout_notification_needed = true;

								CheckMinMaxTimeouts(current_timestamp,
								                    ref analyse_result);
							}
						}
						else
						{
							check_for_shortage = true;
						}

						if (check_for_shortage)
						{
							if (IsHighLevel())
							{
								m_current_state = Defines.eFrameDetectionState.START_LO;
							}
							else
							{
								m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;

								m_shortage_timestamp = current_timestamp;
							}

							List<sData> data = cList<sData>
								.CreateList(new sData("Delta",           m_delta),
								            new sData("First edge",      m_startbit_timestamp),
								            new sData("Last edge",       current_timestamp),
								            new sData("Frame",           m_frame));

							m_dali_frames.AddElement(current_timestamp,
							                         eDALIFrameTag.BUS_SHORTAGE,
							                         m_creator,
							                         data);

							++analyse_result;

							m_answer_timeout_stopbits_difference = FiveTE;

							m_min_answer_timeout_notification_needed = true;
							m_max_answer_timeout_notification_needed = true;

							CheckMinMaxTimeouts(current_timestamp,
							                    ref analyse_result);
						}

						break;
					}
					// Expects the high part after a completed 0. A one-TE high is the first half
					// of another 0. A high of at least FourTE under the special tolerance ends the
					// frame. Anything else is a shortage.
					case Defines.eFrameDetectionState.LOG_0_HI:
					{
						if (IsOneTEHigh())
						{
							m_current_state = Defines.eFrameDetectionState.LOG_0_LO;
						}
						else if (IsMoreThanOrEqualFourTEHigh())
						{
							// Frame end after a 0: the last edge is the end of that bit, so only
							// FourTE of high is required here, not FiveTE as after a 1.
							m_current_state = Defines.eFrameDetectionState.START_LO;

							List<sData> data = cList<sData>
								.CreateList(new sData("Delta",           m_delta),
								            new sData("First edge",      m_startbit_timestamp),
								            new sData("Last edge",       m_last_edge_timestamp),
								            new sData("Frame",           m_frame));

							if (m_bit_count == NUM_BF_BITS)
							{
								data.Add(new sData("Name",
						 		                   "0x"+m_frame.ToString("X2")));

								m_dali_frames.AddElement(current_timestamp,
						 		                         eDALIFrameTag.BACKWARD_FRAME,
						 		                         m_creator,
						 		                         data);
							}
							else if (m_bit_count == NUM_FF_BITS)
							{
								data.Add(new sData("Name",
						 		                   "0x"+m_frame.ToString("X4")));

								m_dali_frames.AddElement(current_timestamp,
						 		                         eDALIFrameTag.FORWARD_FRAME,
						 		                         m_creator,
						 		                         data);
							}
							else
							{
								if (IsHighLevel())
								{
									m_current_state = Defines.eFrameDetectionState.START_LO;
								}
								else
								{
									m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;

									m_shortage_timestamp = current_timestamp;
								}

								m_dali_frames.AddElement(current_timestamp,
								                         eDALIFrameTag.BUS_SHORTAGE,
								                         m_creator,
								                         data);
							}

							++analyse_result;

							// Timeout base uses FourTE because the last edge here already marks
							// the end of the final bit.
							m_answer_timeout_stopbits_difference = FourTE;

							m_min_answer_timeout_notification_needed = true;
							m_max_answer_timeout_notification_needed = true;

							CheckMinMaxTimeouts(current_timestamp,
							                    ref analyse_result);
						}
						else
						{
							// A high that is neither one TE nor long enough to end the frame, or a
							// non-high level, aborts the frame.
							if (IsHighLevel())
							{
								m_current_state = Defines.eFrameDetectionState.START_LO;
							}
							else
							{
								m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;

								m_shortage_timestamp = current_timestamp;
							}

							List<sData> data = cList<sData>
								.CreateList(new sData("Delta",           m_delta),
								            new sData("First edge",      m_startbit_timestamp),
								            new sData("Last edge",       current_timestamp),
								            new sData("Frame",           m_frame));

							m_dali_frames.AddElement(current_timestamp,
							                         eDALIFrameTag.BUS_SHORTAGE,
							                         m_creator,
							                         data);

							++analyse_result;

							m_answer_timeout_stopbits_difference = FiveTE;

							m_min_answer_timeout_notification_needed = true;
							m_max_answer_timeout_notification_needed = true;

							CheckMinMaxTimeouts(current_timestamp,
							                    ref analyse_result);
						}
						break;
					}
					// Second, low half of a logical 0, where the 0 is committed. A one-TE low
					// leads to a separate high half for a following 0. A two-TE low merges with
					// the low first half of a following 1.
					case Defines.eFrameDetectionState.LOG_0_LO:
					{
						bool check_for_shortage = false;

						if (IsOneTELow())
						{
							// Shifting without setting bit 0 appends a 0; for example, 0b10
							// becomes 0b100.
							m_frame <<= 1;
							++m_bit_count;

							m_current_state = Defines.eFrameDetectionState.LOG_0_HI;

							check_for_shortage =Is2TESpecialTolerance(m_current_duration,
							                                          m_last_edge_timestamp-m_pre_last_edge_timestamp) == false;
						}
						else if (IsTwoTELow())
						{
							// The extra TE of low is the first half of the next bit, which must
							// therefore be a 1, so decoding continues at that bit's high half.
							m_frame <<= 1;
							++m_bit_count;

							m_current_state = Defines.eFrameDetectionState.LOG_1_HI;

							check_for_shortage =Is2TESpecialTolerance(m_current_duration,
							                                          m_last_edge_timestamp-m_pre_last_edge_timestamp) == false;
						}
						else
						{
							check_for_shortage = true;
						}

						if (check_for_shortage)
						{
							if (IsHighLevel())
							{
								m_current_state = Defines.eFrameDetectionState.START_LO;
							}
							else
							{
								m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;

								m_shortage_timestamp = current_timestamp;
							}

							List<sData> data = cList<sData>
								.CreateList(new sData("Delta",           m_delta),
								            new sData("First edge",      m_startbit_timestamp),
								            new sData("Last edge",       current_timestamp),
								            new sData("Frame",           m_frame));

							m_dali_frames.AddElement(current_timestamp,
							                         eDALIFrameTag.BUS_SHORTAGE,
							                         m_creator,
							                         data);

							++analyse_result;

							m_answer_timeout_stopbits_difference = FiveTE;

							m_min_answer_timeout_notification_needed = true;
							m_max_answer_timeout_notification_needed = true;

							CheckMinMaxTimeouts(current_timestamp,
							                    ref analyse_result);
						}

						break;
					}
					// Handles any other state value. It cancels pending notifications and resyncs
					// on the current level; only a high level re-arms the idle notification.
					default:
					{
						m_idle_return_notification_needed = false;

						//Reset timeout check
						m_answer_timeout_stopbits_difference = 0;

						m_min_answer_timeout_notification_needed = false;
						m_max_answer_timeout_notification_needed = false;

						if (IsHighLevel())			//Idle
						{
							m_current_state = Defines.eFrameDetectionState.START_LO;

							m_idle_return_notification_needed = true;
						}
						else
						{
							m_current_state = Defines.eFrameDetectionState.WAIT_FOR_SHORTAGE;
						}

						break;
					}
				}

				// Stored after the switch so every state above measured durations against the
				// previous call, and the next call measures from this one.
				m_last_timestamp = current_timestamp;
			}

			return analyse_result;
		}

		/// <summary>
		/// Checks that two adjacent segments, each one or two TE long, are consistent. Each is
		/// normalized to a single TE, halving it if it matched two TE, and their sum must be within
		/// the special tolerance of TwoTE. For example, a previous segment of 860 becomes 430, a
		/// current segment of 420 stays 420, and the sum 850 is compared with 833.33.
		/// </summary>
		private bool Is2TESpecialTolerance(ulong current_duration,
		                                   ulong prev_duration)
		{
			ulong prev_std_duration = 0;
			if (CheckDurationEqual(prev_duration,
			                       OneTE,
			                       m_positive_variation,
			                       m_negative_variation))
			{
				prev_std_duration = prev_duration;
			}
			else if (CheckDurationEqual(prev_duration,
			                            TwoTE,
			                            m_positive_variation,
			                            m_negative_variation))
			{
				// Integer division truncates, so an odd two-TE duration such as 861 becomes 430.
				prev_std_duration = prev_duration / 2;
			}
			else
			{
				return false;
			}

			ulong curr_std_duration = 0;
			if (CheckDurationEqual(current_duration,
			                       OneTE,
			                       m_positive_variation,
			                       m_negative_variation))
			{
				curr_std_duration = current_duration;
			}
			else if (CheckDurationEqual(current_duration,
			                            TwoTE,
			                            m_positive_variation,
			                            m_negative_variation))
			{
				curr_std_duration = current_duration / 2;
			}
			else
			{
				return false;
			}

			// The pair sum is judged with the tighter 1.1/0.9 factors, so two half-bits that each
			// drift toward the same edge of their own range can fail together.
			return CheckDurationEqual(prev_std_duration+curr_std_duration,
			                          TwoTE,
			                          m_special_positive_variation,
			                          m_special_negative_variation);
		}

		/// <summary>
		/// Checks a frame-ending high after a 1 bit. The previous low half-bit is normalized to one
		/// TE. A one-TE share of the long high is then removed so that the pair fits within TwoTE,
		/// and the rest must still be at least FourTE under the special tolerance.
		/// </summary>
		private bool Is5TESpecialTolerance(ulong current_duration,
		                                   ulong prev_duration)
		{
			ulong prev_TE_duration = 0;
			if (CheckDurationEqual(prev_duration,
			                       OneTE,
			                       m_positive_variation,
			                       m_negative_variation))
			{
				prev_TE_duration = prev_duration;
			}
			else if (CheckDurationEqual(prev_duration,
			                            TwoTE,
			                            m_positive_variation,
			                            m_negative_variation))
			{
				prev_TE_duration = prev_duration / 2;
			}
			else
			{
				return false;
			}

			ulong curr_TE_duration = 0;

			// Blends four parts special tolerance with one part normal tolerance. With the
			// defaults this is (4 × 0.9 + 0.8) / 5 = 0.88; with a normal negative variation of 0.7
			// it is 0.86.
			double maxspecial = (4*m_special_negative_variation + m_negative_variation) / 5;

			if (cDALITimings.CheckDurationEqualOrMore(current_duration,
			                                          FiveTE,
			                                          maxspecial))
			{
				double minTE = -1;
				double maxTE = -1;
				// Bounds for the one-TE share. For example, with defaults and a previous low of
				// 420, min_previous = 666.67 − 420 = 246.67, max_previous = 1000 − 420 = 580,
				// min_current = 333.33 and max_current = 500. That gives a share range of 333.33
				// to 500.
				double min_previous = TwoTE * m_negative_variation - prev_TE_duration;
				double max_previous = TwoTE * m_positive_variation - prev_TE_duration;
				double min_current = OneTE * m_negative_variation;
				double max_current = OneTE * m_positive_variation;

				if (max_current < max_previous)
					maxTE = max_current;
				else
					maxTE = max_previous;

				if (min_previous > min_current)
					minTE = min_previous;
				else
					minTE = min_current;

				if (minTE <= maxTE)
				{
					// Takes the smallest allowed share, so as much as possible remains for the
					// FourTE check. Convert.ToUInt64 rounds 333.33 to 333, which is then
					// subtracted from the high duration.
					curr_TE_duration = Convert.ToUInt64(minTE);
					current_duration -= curr_TE_duration;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			// What remains of the long high after removing the share must reach FourTE under the
			// special negative factor.
			return cDALITimings.CheckDurationEqualOrMore(current_duration,
			                                             FourTE,
			                                             m_special_negative_variation);
		}

		/// <summary>
		/// Level 1 is high. Overflow samples store -1 and never match.
		/// </summary>
		private bool IsHighLevel()
		{
			return m_current_level == 1;
		}

		/// <summary>
		/// Level 0 is low.
		/// </summary>
		private bool IsLowLevel()
		{
			return m_current_level == 0;
		}

		/// <summary>
		/// True for the -1 overflow marker or any level of 2 or more.
		/// </summary>
		private bool IsOverflowError()
		{
			return (m_current_level >= 2) ||
			       (m_current_level < 0);
		}

		/// <summary>
		/// Both bounds must hold: at most compare_duration under the positive factor and at least
		/// compare_duration under the negative factor.
		/// </summary>
		private bool CheckDurationEqual(ulong duration,
		                                double compare_duration,
		                                double positive_variation,
		                                double negative_variation)
		{
			return cDALITimings.CheckDurationEqualOrLess(duration,
			                                             compare_duration,
			                                             positive_variation) &&
			       cDALITimings.CheckDurationEqualOrMore(duration,
			                                             compare_duration,
			                                             negative_variation);
		}

		/// <summary>
		/// The helpers from here on combine a duration test on m_current_duration, the time since
		/// the previous call, with a level test, so they describe only the segment just ended.
		/// </summary>
		private bool IsLessThanOneTEHigh()
		{
			return (IsHighLevel() &&
			        (cDALITimings.CheckDurationEqualOrMore(m_current_duration,
			                                               OneTE,
			                                               m_negative_variation) == false));
		}

		private bool IsOneTEHigh()
		{
			return CheckDurationEqual(m_current_duration,
			                          OneTE,
			                          m_positive_variation,
			                          m_negative_variation) && IsHighLevel();
		}

		private bool IsTwoTEHigh()
		{
			return CheckDurationEqual(m_current_duration,
			                          TwoTE,
			                          m_positive_variation,
			                          m_negative_variation) && IsHighLevel();
		}

		private bool IsFourTEHigh()
		{
			return CheckDurationEqual(m_current_duration,
			                          FourTE,
			                          m_positive_variation,
			                          m_negative_variation) && IsHighLevel();
		}

		private bool IsMoreThanFourTEHigh()
		{
			return (IsHighLevel() &&
			        (cDALITimings.CheckDurationEqualOrLess(m_current_duration,
			                                               FourTE,
			                                               m_positive_variation) == false));
		}

		/// <summary>
		/// Uses the special factor rather than the normal one, unlike the other one- and two-TE
		/// tests.
		/// </summary>
		private bool IsMoreThanOrEqualFourTEHigh()
		{
			return (IsHighLevel() &&
			        cDALITimings.CheckDurationEqualOrMore(m_current_duration,
			                                              FourTE,
			                                              m_special_negative_variation));
		}

		/// <summary>
		/// Uses the same blended factor as Is5TESpecialTolerance, so both judge the end-of-frame
		/// high by one threshold.
		/// </summary>
		private bool IsMoreThanOrEqualFiveTEHigh()
		{
			double maxspecial = (4*m_special_negative_variation + m_negative_variation) / 5;

			return (IsHighLevel() &&
			        cDALITimings.CheckDurationEqualOrMore(m_current_duration,
			                                              FiveTE,
			                                              maxspecial));
		}

		private bool IsLessThanOneTELow()
		{
			return (IsLowLevel() &&
			        (cDALITimings.CheckDurationEqualOrMore(m_current_duration,
			                                               OneTE,
			                                               m_negative_variation) == false));
		}

		private bool IsOneTELow()
		{
			return CheckDurationEqual(m_current_duration,
			                          OneTE,
			                          m_positive_variation,
			                          m_negative_variation) && IsLowLevel();
		}

		private bool IsMoreThanOneTELow()
		{
			return (IsLowLevel() &&
			        (cDALITimings.CheckDurationEqualOrLess(m_current_duration,
			                                               OneTE,
			                                               m_positive_variation) == false));
		}

		private bool IsTwoTELow()
		{
			return CheckDurationEqual(m_current_duration,
			                          TwoTE,
			                          m_positive_variation,
			                          m_negative_variation) && IsLowLevel();
		}

		private bool IsMoreThanTwoTELow()
		{
			return (IsLowLevel() &&
			        (cDALITimings.CheckDurationEqualOrLess(m_current_duration,
			                                               TwoTE,
			                                               m_positive_variation) == false));
		}

		/// <summary>
		/// Adds at most one IO_PORT_IDLE entry per arming. It needs the flag, a high level and at
		/// least FourTE since the last edge. Because START_LO clears the flag at a start bit and
		/// only the shortage states or the default state re-arm it, a normally decoded frame leaves
		/// it cleared.
		/// </summary>
		private void CheckIdle(ulong current_timestamp,
		                       ref int result)
		{
			if (m_idle_return_notification_needed &&
			    IsHighLevel() &&
			    cDALITimings.CheckDurationEqualOrMore(current_timestamp-m_last_edge_timestamp,
			                                          FourTE,
			                                          m_negative_variation))
			{
				// Measured from the last edge, not the last call, so repeated high calls with no
				// level change keep extending this value until the threshold is met.
				m_delta = current_timestamp - m_last_edge_timestamp;

				List<sData> data = cList<sData>
					.CreateList(new sData("Delta",           m_delta));

				m_dali_frames.AddElement(current_timestamp,
				                         eDALIFrameTag.IO_PORT_IDLE,
				                         m_creator,
				                         data);

				++result;

				// Disarmed so later high samples of the same idle run add no further entries.
				m_idle_return_notification_needed = false;
			}
		}

		/// <summary>
		/// Adds one entry each when the high time since the last edge passes the answer-timeout
		/// base under the negative factor (minimum) and under the positive factor (maximum). The
		/// base is a fixed literal plus m_answer_timeout_stopbits_difference, and the fixed part
		/// does not scale with TE.
		/// </summary>
		private void CheckMinMaxTimeouts(ulong current_timestamp,
		                                 ref int result)
		{
			if (m_min_answer_timeout_notification_needed && IsHighLevel() &&
			    cDALITimings.CheckDurationEqualOrMore(current_timestamp-m_last_edge_timestamp,
			                                          9166.666666666666+m_answer_timeout_stopbits_difference,
			                                          m_negative_variation))
			{
				m_delta = current_timestamp - m_last_edge_timestamp;

				// Timeout point reported with the entry. For example, after a frame ending on a 1
				// the base is 9166.67 + 2083.33 = 11250, so the minimum point is the last edge
				// plus round(11250 × 0.8) = 9000.
				ulong timeout_point = m_last_edge_timestamp + Convert.ToUInt64(Math.Round((9166.666666666666+m_answer_timeout_stopbits_difference)*m_negative_variation));
				List<sData> data = cList<sData>
					.CreateList(new sData("Delta",           m_delta),
					            new sData("Timeout point",   timeout_point));

				m_dali_frames.AddElement(current_timestamp,
				                         eDALIFrameTag.MIN_TIMEOUT_CONSTRAINT,
				                         m_creator,
				                         data);

				++result;

				m_min_answer_timeout_notification_needed = false;
			}

			// Checked separately, so one call can add both entries if enough time has passed since
			// the last edge.
			if (m_max_answer_timeout_notification_needed && IsHighLevel() &&
			    cDALITimings.CheckDurationEqualOrMore(current_timestamp-m_last_edge_timestamp,
			                                          9166.666666666666+m_answer_timeout_stopbits_difference,
			                                          m_positive_variation))
			{
				m_delta = current_timestamp - m_last_edge_timestamp;

				// Continuing the example, the maximum point is the last edge plus round(11250 ×
				// 1.2) = 13500. After a frame ending on a 0 the base is 10833.33, giving points at
				// 8667 and 13000.
				ulong timeout_point = m_last_edge_timestamp + Convert.ToUInt64(Math.Round((9166.666666666666+m_answer_timeout_stopbits_difference)*m_positive_variation));
				List<sData> data = cList<sData>
					.CreateList(new sData("Delta",           m_delta),
					            new sData("Timeout point",   timeout_point));

				m_dali_frames.AddElement(current_timestamp,
				                         eDALIFrameTag.MAX_TIMEOUT_CONSTRAINT,
				                         m_creator,
				                         data);

				++result;

				m_max_answer_timeout_notification_needed = false;
			}
		}

		//External parameters
		private eCreator m_creator;
		/// <summary>
		/// Output stream for every entry and also the lock object for all updates, so it must not
		/// be replaced while Analyse may run.
		/// </summary>
		private cTimeStream m_dali_frames;

		//Internal parameters
		private Defines.eFrameDetectionState m_current_state;

		/// <summary>
		/// End time of the previous Analyse call; durations and edge times are derived from it.
		/// </summary>
		private ulong m_last_timestamp;

		/// <summary>
		/// Falling edge of the start bit, used as the first edge of frame and frame-abort entries.
		/// </summary>
		private ulong m_startbit_timestamp;
		/// <summary>
		/// When shortage timing began; WAIT_FOR_SHORTAGE compares elapsed time against it.
		/// </summary>
		private ulong m_shortage_timestamp;

		/// <summary>
		/// Shared by all entry types and overwritten by each writer. The bit states never reassign
		/// it, so frame entries carry the value last set, which after a normal start bit is the
		/// idle time measured in START_LO.
		/// </summary>
		private ulong m_delta;

		/// <summary>
		/// Committed bits in m_frame; reset to 0 in START_LO and compared with NUM_BF_BITS and
		/// NUM_FF_BITS at frame end.
		/// </summary>
		private int m_bit_count;

		/// <summary>
		/// Decoded bits accumulated most significant first; also attached to shortage entries as
		/// the partial frame.
		/// </summary>
		private uint m_frame;


		/// <summary>
		/// Time since the previous call, used by the segment classification helpers.
		/// </summary>
		private ulong m_current_duration;

		/// <summary>
		/// Level of the segment just ended, or -1 for an overflow sample.
		/// </summary>
		private int m_current_level;
		private bool m_current_overflow;

		/// <summary>
		/// Start times of the current and previous level segments, updated together so their
		/// difference is the previous segment's length.
		/// </summary>
		private ulong m_last_edge_timestamp;
		private ulong m_pre_last_edge_timestamp;


		/// <summary>
		/// One-shot permission for the IO_PORT_IDLE entry.
		/// </summary>
		private bool m_idle_return_notification_needed;

		/// <summary>
		/// Extra time added to the fixed answer-timeout base: FourTE or FiveTE depending on how the
		/// frame or shortage ended, and 0 after a start bit.
		/// </summary>
		private double m_answer_timeout_stopbits_difference;

		/// <summary>
		/// One-shot permissions for the minimum and maximum timeout entries; both are set together
		/// and cleared independently as each fires.
		/// </summary>
		private bool m_min_answer_timeout_notification_needed;
		private bool m_max_answer_timeout_notification_needed;
	}


}
