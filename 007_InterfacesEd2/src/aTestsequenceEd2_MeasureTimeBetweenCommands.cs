/*
 * Measures the time in nanoseconds between a point taken from one recorded command result and a
 * point taken from a second one, for the chosen eTimeMeasurementMode. Each mode picks, for each
 * command, one of three reference points read through cDALIFrameInfo: the first edge of a frame,
 * that first edge moved back by the idle time before the frame, or the last edge plus a stop
 * condition of 1400 ns (when use_minimal_stop_condition is true) or 2400 ns (otherwise). Whether
 * the ff or the bf frame is read depends on the command's eDRSResult and on whether it holds a
 * forward or a backward frame element. When both points are found the method returns true with out
 * minus in; otherwise result_time is null and it returns false.
 */
using System;
using GeneralInterfaces;
using static ProbitConstants.DALI.Constants;
using SupportLibrary.Numbers;
using SupportLibrary.Time;

namespace InterfacesEd2
{
	public abstract partial class aTestsequenceEd2 : aTestsequence
	{
		/// <summary>in and out event times to perform a measurement in the maximum combinations</summary>
		/// <param name="mode">X_TO_Y</param>
		/// <param name="start_cmd">first command</param>
		/// <param name="stop_cmd">second command</param>
		/// <param name="result_time">result time in ns</param>
		/// <param name="use_minimal_stop_condition">use minimal stop condition</param>
		/// <returns>
		/// <c>false</c> if time can't be calculated. <c>true</c> otherwise.
		/// </returns>
		public bool MeasureTimeBetweenCommands(eTimeMeasurementMode mode, sDRSResult start_cmd, sDRSResult stop_cmd, out cTimeValue result_time, bool? use_minimal_stop_condition = null)
		{
			// Both stay null until a branch below finds the matching frame element; a null in
			// either one leads to the false return at the bottom.
			ulong? time_of_in_event = null;
			ulong? time_of_out_event = null;
			// FFSC_TO_FFSC: both points are a forward frame's last edge plus the stop condition,
			// so the offsets cancel and the result is the gap between the two last edges. Example:
			// last edges at 10000 and 35000 become 12400 and 37400 with the default 2400, a delta
			// of 25000.
			if (mode == eTimeMeasurementMode.FFSC_TO_FFSC)
			{
				// All six listed results are accepted here, so for the start command only the
				// element type decides whether a point is taken.
				if ((start_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (start_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (start_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (start_cmd.GetResult() == eDRSResult.BLOCKED) || (start_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (start_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					// The point is read from ff, so a forward frame element is required; any other
					// element leaves time_of_in_event null.
					if (start_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(start_cmd.ff, out dummy);
						ulong sb_end = 0;
						// The last edge of the forward frame marks where the stop condition is
						// counted from.
						cDALIFrameInfo.GetFrameLastEdge(start_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						// Only an explicit true selects 1400; both false and null fall through to
						// 2400.
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						// Example: a last edge at 500000 with the default setting gives an in
						// event at 502400.
						time_of_in_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				// The stop command is tested against the same six results and handled the same
				// way, so the out event is its own frame end plus the same stop condition.
				if ((stop_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (stop_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.BLOCKED) || (stop_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (stop_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (stop_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(stop_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(stop_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						time_of_out_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				// If either command gave no point, this block is skipped and control falls through
				// to the false return after the mode chain.
				if ((time_of_in_event != null) && (time_of_out_event != null))
				{
					// The subtraction is done on ulong values and then cast to long; in the
					// default unchecked context a stop point earlier than the start point wraps,
					// and the cast turns it back into a negative difference, e.g. 300 minus 500
					// gives -200.
					long time_delta = (long)(time_of_out_event - time_of_in_event);
					result_time = new cTimeValue(time_delta, cTime.eDeltaFormat.ns);	// Constructor takes care of longs
					return true;
				}
			}
			else if (mode == eTimeMeasurementMode.FFFE_TO_FFSC)
			{
				if ((start_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (start_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (start_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (start_cmd.GetResult() == eDRSResult.BLOCKED) || (start_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (start_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (start_cmd.IsForwardFrameElement())
					{
						ulong fe_start = 0;
						cDALIFrameInfo.GetFrameFirstEdge(start_cmd.ff, out fe_start);
						// The first edge is used as is, with no stop condition added, so
						// use_minimal_stop_condition affects only the stop side in this mode.
						time_of_in_event = fe_start;
					}
				}
				if ((stop_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (stop_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.BLOCKED) || (stop_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (stop_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (stop_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(stop_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(stop_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						// Example: start first edge at 1000 and stop last edge at 40000 with
						// use_minimal_stop_condition true give 41400 minus 1000, a result of
						// 40400.
						time_of_out_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				if ((time_of_in_event != null) && (time_of_out_event != null))
				{
					long time_delta = (long)(time_of_out_event - time_of_in_event);
					result_time = new cTimeValue(time_delta, cTime.eDeltaFormat.ns);	// Constructor takes care of longs
					return true;
				}
			}
			else if (mode == eTimeMeasurementMode.DELTA_AND_FFFE_TO_FFSC)
			{
				if ((start_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (start_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (start_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (start_cmd.GetResult() == eDRSResult.BLOCKED) || (start_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (start_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (start_cmd.IsForwardFrameElement())
					{
						ulong fe_start = 0;
						cDALIFrameInfo.GetFrameFirstEdge(start_cmd.ff, out fe_start);
						ulong fib_from_bfe_to_ffe = 0;
						// GetFrameIdleTimeBeforeBegin returns the idle span ahead of the start
						// frame, which is then taken off its first edge.
						cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(start_cmd.ff, out fib_from_bfe_to_ffe);
						// Example: a first edge at 50000 and an idle time of 12000 place the in
						// event at 38000.
						time_of_in_event = fe_start - fib_from_bfe_to_ffe;
					}
				}
				if ((stop_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (stop_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.BLOCKED) || (stop_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (stop_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (stop_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(stop_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(stop_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						time_of_out_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				if ((time_of_in_event != null) && (time_of_out_event != null))
				{
					// With the example above and a stop frame ending at 90000 under the default
					// setting, the result is 92400 minus 38000, which is 54400.
					long time_delta = (long)(time_of_out_event - time_of_in_event);
					result_time = new cTimeValue(time_delta, cTime.eDeltaFormat.ns);	// Constructor takes care of longs
					return true;
				}
			}
			else if (mode == eTimeMeasurementMode.FFFE_TO_FFFE)
			{
				if ((start_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (start_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (start_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (start_cmd.GetResult() == eDRSResult.BLOCKED) || (start_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (start_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (start_cmd.IsForwardFrameElement())
					{
						ulong fe_start = 0;
						cDALIFrameInfo.GetFrameFirstEdge(start_cmd.ff, out fe_start);
						time_of_in_event = fe_start;
					}
				}
				if ((stop_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (stop_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.BLOCKED) || (stop_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (stop_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (stop_cmd.IsForwardFrameElement())
					{
						ulong fe_start = 0;
						cDALIFrameInfo.GetFrameFirstEdge(stop_cmd.ff, out fe_start);
						time_of_out_event = fe_start;
					}
				}
				if ((time_of_in_event != null) && (time_of_out_event != null))
				{
					// Example: first edges at 20000 and 42000 give 22000; swapping the two
					// commands gives -22000.
					long time_delta = (long)(time_of_out_event - time_of_in_event);
					result_time = new cTimeValue(time_delta, cTime.eDeltaFormat.ns);	// Constructor takes care of longs
					return true;
				}
			}
			else if (mode == eTimeMeasurementMode.DELTA_AND_FFFE_TO_FFFE)
			{
				if ((start_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (start_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (start_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (start_cmd.GetResult() == eDRSResult.BLOCKED) || (start_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (start_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (start_cmd.IsForwardFrameElement())
					{
						ulong fe_start = 0;
						cDALIFrameInfo.GetFrameFirstEdge(start_cmd.ff, out fe_start);
						ulong fib_from_bfe_to_ffe = 0;
						cDALIFrameInfo.GetFrameIdleTimeBeforeBegin(start_cmd.ff, out fib_from_bfe_to_ffe);
						// Example: first edge 30000 and idle time 5000 give an in event at 25000;
						// a stop first edge at 90000 then yields 65000.
						time_of_in_event = fe_start - fib_from_bfe_to_ffe;
					}
				}
				if ((stop_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (stop_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.BLOCKED) || (stop_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (stop_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (stop_cmd.IsForwardFrameElement())
					{
						ulong fe_start = 0;
						cDALIFrameInfo.GetFrameFirstEdge(stop_cmd.ff, out fe_start);
						time_of_out_event = fe_start;
					}
				}
				if ((time_of_in_event != null) && (time_of_out_event != null))
				{
					long time_delta = (long)(time_of_out_event - time_of_in_event);
					result_time = new cTimeValue(time_delta, cTime.eDeltaFormat.ns);	// Constructor takes care of longs
					return true;
				}
			}
			else if (mode == eTimeMeasurementMode.FFSC_TO_BFFE)
			{
				if ((start_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (start_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (start_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (start_cmd.GetResult() == eDRSResult.BLOCKED) || (start_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (start_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (start_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(start_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(start_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						time_of_in_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				// Only NO_RESPONSE and MISSING_STARTBIT look for a backward frame element here;
				// the two result sets on the stop side share no value, so at most one of the two
				// blocks sets time_of_out_event.
				if ((stop_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.MISSING_STARTBIT))
				{
					if (stop_cmd.IsBackwardFrameElement())
					{
						ulong fe_start = 0;
						// For a backward frame the point is its first edge, with no stop condition
						// added.
						cDALIFrameInfo.GetFrameFirstEdge(stop_cmd.bf, out fe_start);
						time_of_out_event = fe_start;
					}
				}
				// For the other four results the stop point is instead the end of the stop
				// command's forward frame plus the stop condition, so a time can still be returned
				// from ff.
				if ((stop_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.BLOCKED) || (stop_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (stop_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (stop_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(stop_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(stop_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						time_of_out_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				if ((time_of_in_event != null) && (time_of_out_event != null))
				{
					long time_delta = (long)(time_of_out_event - time_of_in_event);
					result_time = new cTimeValue(time_delta, cTime.eDeltaFormat.ns);	// Constructor takes care of longs
					return true;
				}
			}
			else if (mode == eTimeMeasurementMode.FFSC_TO_BFSC)
			{
				if ((start_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (start_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (start_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (start_cmd.GetResult() == eDRSResult.BLOCKED) || (start_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (start_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (start_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(start_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(start_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						time_of_in_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				if ((stop_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.MISSING_STARTBIT))
				{
					if (stop_cmd.IsBackwardFrameElement())
					{
						ulong fe_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(stop_cmd.bf, out fe_end);
						// The backward frame gets the same 1400 or 2400 addition, chosen by the
						// same test as for forward frames.
						if (use_minimal_stop_condition == true)
						{
							time_of_out_event = fe_end + Convert.ToUInt64((int)cNumbers.Round(1400.0));
						}
						else
						{
							// Example: a backward frame whose last edge is at 80000 gives an out
							// event at 82400 by default.
							time_of_out_event = fe_end + Convert.ToUInt64((int)cNumbers.Round(2400.0));
						}
					}
				}
				// Results that do not use a backward frame take the stop command's forward frame
				// end plus the stop condition, exactly as in the FFSC_TO_BFFE branch.
				if ((stop_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.BLOCKED) || (stop_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (stop_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (stop_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(stop_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(stop_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						time_of_out_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				if ((time_of_in_event != null) && (time_of_out_event != null))
				{
					long time_delta = (long)(time_of_out_event - time_of_in_event);
					result_time = new cTimeValue(time_delta, cTime.eDeltaFormat.ns);	// Constructor takes care of longs
					return true;
				}
			}
			else if (mode == eTimeMeasurementMode.FFFE_TO_BFFE)
			{
				if ((start_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (start_cmd.GetResult() == eDRSResult.MISSING_STARTBIT) || (start_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (start_cmd.GetResult() == eDRSResult.BLOCKED) || (start_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (start_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (start_cmd.IsForwardFrameElement())
					{
						ulong fe_start = 0;
						cDALIFrameInfo.GetFrameFirstEdge(start_cmd.ff, out fe_start);
						time_of_in_event = fe_start;
					}
				}
				if ((stop_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.MISSING_STARTBIT))
				{
					if (stop_cmd.IsBackwardFrameElement())
					{
						ulong fe_start = 0;
						cDALIFrameInfo.GetFrameFirstEdge(stop_cmd.bf, out fe_start);
						time_of_out_event = fe_start;
					}
				}
				if ((stop_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.BLOCKED) || (stop_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (stop_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (stop_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(stop_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(stop_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						time_of_out_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				// Example: a forward first edge at 1000 and a backward first edge at 9000 give
				// 8000; the stop condition setting only matters when the stop side falls back to
				// ff.
				if ((time_of_in_event != null) && (time_of_out_event != null))
				{
					long time_delta = (long)(time_of_out_event - time_of_in_event);
					result_time = new cTimeValue(time_delta, cTime.eDeltaFormat.ns);	// Constructor takes care of longs
					return true;
				}
			}
			else if (mode == eTimeMeasurementMode.BFSC_TO_BFFE)
			{
				// Unlike the modes above, the start side here does not accept all six results for
				// a forward frame; the first two results require a backward frame element.
				if ((start_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (start_cmd.GetResult() == eDRSResult.MISSING_STARTBIT))
				{
					if (start_cmd.IsBackwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(start_cmd.bf, out dummy);
						ulong bfe_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(start_cmd.bf, out bfe_end);
						if (use_minimal_stop_condition == true)
						{
							time_of_in_event = bfe_end + Convert.ToUInt64((int)cNumbers.Round(1400.0));
						}
						else
						{
							time_of_in_event = bfe_end + Convert.ToUInt64((int)cNumbers.Round(2400.0));
						}
					}
				}
				// The two start-side result sets share no value, so at most one of these two
				// blocks assigns time_of_in_event.
				if ((start_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (start_cmd.GetResult() == eDRSResult.BLOCKED) || (start_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (start_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (start_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(start_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(start_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						time_of_in_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				// On the stop side a backward frame gives its first edge, as in FFSC_TO_BFFE.
				if ((stop_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.MISSING_STARTBIT))
				{
					if (stop_cmd.IsBackwardFrameElement())
					{
						ulong fe_start = 0;
						cDALIFrameInfo.GetFrameFirstEdge(stop_cmd.bf, out fe_start);
						time_of_out_event = fe_start;
					}
				}
				if ((stop_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.BLOCKED) || (stop_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (stop_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (stop_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(stop_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(stop_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						time_of_out_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				if ((time_of_in_event != null) && (time_of_out_event != null))
				{
					// Example: a start backward frame ending at 60000 with
					// use_minimal_stop_condition true gives 61400; a stop backward frame starting
					// at 70000 then yields 8600.
					long time_delta = (long)(time_of_out_event - time_of_in_event);
					result_time = new cTimeValue(time_delta, cTime.eDeltaFormat.ns);	// Constructor takes care of longs
					return true;
				}
			}
			else if (mode == eTimeMeasurementMode.BFSC_TO_BFSC)
			{
				if ((start_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (start_cmd.GetResult() == eDRSResult.MISSING_STARTBIT))
				{
					if (start_cmd.IsBackwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(start_cmd.bf, out dummy);
						ulong bfe_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(start_cmd.bf, out bfe_end);
						if (use_minimal_stop_condition == true)
						{
							time_of_in_event = bfe_end + Convert.ToUInt64((int)cNumbers.Round(1400.0));
						}
						else
						{
							time_of_in_event = bfe_end + Convert.ToUInt64((int)cNumbers.Round(2400.0));
						}
					}
				}
				if ((start_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (start_cmd.GetResult() == eDRSResult.BLOCKED) || (start_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (start_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (start_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(start_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(start_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						time_of_in_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				// A backward frame on the stop side gives its last edge plus the same stop
				// condition, so with both sides on the same setting the offsets cancel.
				if ((stop_cmd.GetResult() == eDRSResult.NO_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.MISSING_STARTBIT))
				{
					if (stop_cmd.IsBackwardFrameElement())
					{
						ulong fe_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(stop_cmd.bf, out fe_end);
						if (use_minimal_stop_condition == true)
						{
							time_of_out_event = fe_end + Convert.ToUInt64((int)cNumbers.Round(1400.0));
						}
						else
						{
							time_of_out_event = fe_end + Convert.ToUInt64((int)cNumbers.Round(2400.0));
						}
					}
				}
				if ((stop_cmd.GetResult() == eDRSResult.DISTURBED_RESPONSE) || (stop_cmd.GetResult() == eDRSResult.BLOCKED) || (stop_cmd.GetResult() == eDRSResult.MISSING_STOPBIT) || (stop_cmd.GetResult() == eDRSResult.PROPER_RESPONSE))
				{
					if (stop_cmd.IsForwardFrameElement())
					{
						uint dummy = 0;
						cDALIFrameInfo.GetFrameValue(stop_cmd.ff, out dummy);
						ulong sb_end = 0;
						cDALIFrameInfo.GetFrameLastEdge(stop_cmd.ff, out sb_end);
						int stop_conc_minimum = 0;
						if (use_minimal_stop_condition == true)
						{
							stop_conc_minimum = (int)cNumbers.Round(1400.0);
						}
						else
						{
							stop_conc_minimum = (int)cNumbers.Round(2400.0);
						}
						time_of_out_event = sb_end + Convert.ToUInt64(stop_conc_minimum);
					}
				}
				// Example: last edges at 60000 and 95000, both with 2400 added, give 35000.
				if ((time_of_in_event != null) && (time_of_out_event != null))
				{
					long time_delta = (long)(time_of_out_event - time_of_in_event);
					result_time = new cTimeValue(time_delta, cTime.eDeltaFormat.ns);	// Constructor takes care of longs
					return true;
				}
			}
			// Reached for a mode that no branch handles, for a result outside a branch's accepted
			// sets, for a frame element of the wrong kind, or when either point stayed null; the
			// out parameter must still be assigned, so it is set to null.
			result_time = null;
			return false;
		}
	}
}
