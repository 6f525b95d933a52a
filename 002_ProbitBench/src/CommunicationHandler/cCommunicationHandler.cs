/*
 * Connects a cProbitAPI link to the applications held by cApplicationHandler, in two directions.
 * Outgoing API calls are grouped into application sessions, and a background thread sends them one
 * function at a time through a small state machine. Incoming updates, answers and special events
 * are written into numbered time streams and passed on to the callbacks each application chose.
 * The receive side decodes timing segments, gear-value changes and DALI frames, keeps one shared
 * running timestamp, and labels DALI frames with the application whose session covers them. The
 * answer handler moves the send state machine forward when a reply carries the frame id of the
 * function in flight. Init must follow construction, because it registers the three receive
 * handlers.
 */
using ProbitConstants.Probit.GearsDefines;
using ProbitAPI;
using ProbitAPI.Global.Classes;
using ProbitAPI.Communication;
using ProbitAPI.Global.Defines;
using CommunicationHandler.ApplicationHandler;
using System.Threading;
using System.Collections.Generic;
using CommunicationHandler.TimeStream.TimeStreamHandler;
using SupportLibrary.List;
using ProbitConstants.TimeElement;
using SupportLibrary.Time;
using System;
using ProbitConstants.Tag;
using ProbitConstants.Tag.Defines;
using CommunicationHandler.TimeStream;
using ProbitAPI.Global.Interfaces;
using CommunicationHandler.DALIFrameDetection;
using CommunicationHandler.ApplicationHandler.Classes;
using CommunicationHandler.ApplicationHandler.Defines;
using System.Globalization;
using CommunicationHandler.ApplicationSession.Classes;
using CommunicationHandler.ApplicationSession;
using CommunicationHandler.ApplicationSession.Defines;
using CommunicationHandler.Global.APIDefines;
using CommunicationHandler.DALIInterface;
using CommunicationHandler.ProbitInterface;
using CommunicationHandler.FalconInterface;
using CommunicationHandler.Global.Defines;
using ProbitConstants.Probit.Defines;

namespace CommunicationHandler
{
	/// <summary>
	/// Four threads of control meet here: the transmit thread and the three receive handlers. Each
	/// receive handler has its own lock. m_transmit_lock and the m_session_list array guard the
	/// send side, and m_timestamp_lock guards the shared timestamp.
	/// </summary>
	public class cCommunicationHandler
	{
		/// <summary>
		/// Every receive handler walks its m_application_list to pick callback targets, and
		/// sessions are looked up in it by application id.
		/// </summary>
		public cApplicationHandler m_application_handler;

		/// <summary>
		/// The constructor creates streams 0 to 5. This class writes timing and gear values to 0,
		/// DALI frames to 1, session changes to 3, API calls and answers to 4, and special events
		/// to 5.
		/// </summary>
		public cTimeStreamHandler m_timestream_handler;

		private cProbitAPI m_probit_api;

		/// <summary>
		/// Guards only m_current_timestamp and is held just for one read or write, so it can be
		/// taken while a stream lock or an event lock is already held.
		/// </summary>
		private object m_timestamp_lock;

		/// <summary>
		/// Running timestamp. AddToCurrentTimestamp advances it by segment durations,
		/// SetCurrentTimestamp only moves it forward to frame timestamps, and Clear sets it back to
		/// 0.
		/// </summary>
		private ulong m_current_timestamp;

		/// <summary>
		/// Is given stream 1 at construction. Its Analyse result is the number of frames just
		/// detected, and those frames are then read back from stream 1 by offset.
		/// </summary>
		private cDALIFrameDetection m_dali_detection;

		/// <summary>
		/// Makes UpdateReceiveEvent, Clear and InitReceive exclusive, so the receive state
		/// (m_last_id, m_last_level, edge timestamps and detector) never changes halfway through
		/// decoding an update.
		/// </summary>
		private object m_non_triggered_event_lock;

		/// <summary>
		/// Serialises AnswerReceiveEvent. It is taken before m_transmit_lock, which that handler
		/// acquires inside it.
		/// </summary>
		private object m_triggered_event_lock;

		/// <summary>
		/// Serialises SpecialReceiveEvent. It is not shared with the other handlers.
		/// </summary>
		private object m_special_event_lock;

		/// <summary>
		/// Id carried by the previous update. When the next update carries a different id, a
		/// session element is added to stream 3. Its low byte is taken as the previous application
		/// id for session-change callbacks.
		/// </summary>
		private ushort m_last_id;

		/// <summary>
		/// -1 means the line level is unknown, so the next non-zero segment is tagged with Sync
		/// data. Otherwise it holds 0 for low or 1 for high, taken from the last timing segment.
		/// </summary>
		private int m_last_level;

		/// <summary>
		/// Overflow flag of the last non-zero segment. A change in it forces a new timing tag even
		/// when the level stays the same.
		/// </summary>
		private bool m_last_is_overflow;

		/// <summary>
		/// Last edge of the previous DALI frame, used for the next frame's Delta. InitReceive
		/// resets it to 0.
		/// </summary>
		private ulong m_last_edge_timestamp;

		/// <summary>
		/// First edge of the most recent frame decoded by GetFrameReceivedResultData.
		/// </summary>
		private ulong m_first_edge_timestamp;

		/// <summary>
		/// When true, UpdateReceiveEvent skips session-change and DALI callbacks in the edge-change
		/// and overall-result branches. Stream elements are still recorded and m_last_id is still
		/// updated.
		/// </summary>
		private bool m_mute_update_communication;

		public cDALIInterface m_dali_interface;

		public cProbitInterface m_probit_interface;

		public cFalconInterface m_falcon_interface;

		/// <summary>
		/// One FIFO queue for each priority 0 to 2, and Idle serves index 2 first. The array object
		/// itself is the lock for every access to the queues.
		/// </summary>
		private Queue<cApplicationSession>[] m_session_list = new Queue<cApplicationSession>[3];

		/// <summary>
		/// High byte of the next frame id. SetFrameID increments it and skips 0, and
		/// InitTransmission resets it to 0.
		/// </summary>
		private byte m_sub_id;

		private const int PRIORITIES = 3;

		/// <summary>
		/// Session being sent. Every write to it happens while m_transmit_lock is held, either on
		/// the transmit thread or inside AnswerReceiveEvent or InitTransmission.
		/// </summary>
		private cApplicationSession m_current_session;

		/// <summary>
		/// Function of m_current_session that was sent last. AnswerReceiveEvent compares incoming
		/// frame ids with its m_frame_id.
		/// </summary>
		private cAPIFunction m_current_function;

		/// <summary>
		/// Guards the send state machine fields. Wherever it is held together with m_session_list,
		/// it is taken first.
		/// </summary>
		private object m_transmit_lock;

		/// <summary>
		/// Read and advanced by TransmitThread on each pass; AnswerReceiveEvent also sets it when a
		/// matching answer arrives.
		/// </summary>
		private eTransmitStates m_transmit_state;

		/// <summary>
		/// Time, in the MICROSECONDS_10000 delta format, at which WAIT_FOR_ANSWER started.
		/// TransmitThread measures the answer timeout from it.
		/// </summary>
		private long m_transmit_timeout_timestamp;

		/// <summary>
		/// TransmitThread compares against the same value, 30, written as a literal:
		/// SEND_NEXT_FUNCTION only sends once more than 30 delta units have passed since
		/// m_send_next_timeout_timestamp.
		/// </summary>
		private const int SEND_NEXT_TRANSMISSION_DELAY = 30;

		/// <summary>
		/// Start point for the delay before the next send. It is set each time the state machine
		/// enters SEND_NEXT_FUNCTION.
		/// </summary>
		private long m_send_next_timeout_timestamp;

		private Thread m_transmit_thread;

		/// <summary>
		/// Volatile so the loop in TransmitThread sees a change made on another thread without
		/// taking a lock.
		/// </summary>
		private volatile bool m_transmit_thread_active;

		/// <summary>
		/// Set through SetDefaultSessionParameters, which stores 0 in place of a negative value.
		/// </summary>
		internal int m_default_session_retries;

		internal int m_default_session_priority;

		/// <summary>
		/// Number of functions whose answer result is still UNKNOWN_ERROR, counted over the queued
		/// sessions and the current one. TransmitThread recomputes it on every pass.
		/// </summary>
		private int m_open_calls;

		/// <summary>
		/// Builds the streams, the API and the three interfaces that share it. The session queues
		/// are created before the transmit thread starts. Receive handlers are not registered here,
		/// so no updates arrive until Init or GoOnline runs.
		/// </summary>
		public cCommunicationHandler()
		{
			m_application_handler = new cApplicationHandler();
			m_timestream_handler = new cTimeStreamHandler();
			m_timestream_handler.AddStream(0);
			m_timestream_handler.AddStream(1);
			m_timestream_handler.AddStream(2);
			m_timestream_handler.AddStream(3);
			m_timestream_handler.AddStream(4);
			m_timestream_handler.AddStream(5);
			// Clearing after the streams are added starts every stream empty.
			m_timestream_handler.Clear();
			m_probit_api = new cProbitAPI();
			m_timestamp_lock = new object();
			m_current_timestamp = 0uL;
			m_dali_interface = new cDALIInterface(this, m_probit_api);
			m_probit_interface = new cProbitInterface(this, m_probit_api);
			m_falcon_interface = new cFalconInterface(this);
			m_transmit_lock = new object();
			// Runs before the thread starts so that all three queues exist when TransmitThread
			// first enumerates m_session_list.
			InitTransmission();
			m_transmit_thread_active = true;
			m_transmit_thread = new Thread(TransmitThread);
			m_transmit_thread.IsBackground = true;
			m_transmit_thread.Priority = ThreadPriority.Normal;
			// Formatting on the transmit thread does not depend on the host culture.
			m_transmit_thread.CurrentCulture = CultureInfo.InvariantCulture;
			m_transmit_thread.Start();
			// Created after the stream handler exists, because the detector is bound to stream 1.
			m_dali_detection = new cDALIFrameDetection(eCreator.RECEIVER, m_timestream_handler.GetStream(1));
			m_non_triggered_event_lock = new object();
			m_triggered_event_lock = new object();
			m_special_event_lock = new object();
			InitReceive();
		}

		/// <summary>
		/// Every step runs even when an earlier one fails, because &amp;= on bool does not
		/// short-circuit; the result is true only if all steps succeed. The handlers are registered
		/// first. Then transmission and receive state are reset, and Clear zeroes the timestamp,
		/// detector and streams.
		/// </summary>
		public bool Init()
		{
			bool c = false;
			c = m_probit_api.Init();
			c &= m_probit_api.AddUpdateReceiveEvent(UpdateReceiveEvent);
			c &= m_probit_api.AddAnswerReceiveEvent(AnswerReceiveEvent);
			c &= m_probit_api.AddSpecialReceiveEvent(SpecialReceiveEvent);
		  // The result of this call is not folded into c.
		  m_probit_api.SetRetries(1);
			c &= m_application_handler.Init();
			c &= InitTransmission();
			c &= InitReceive();
			Clear();
			return c;
		}

		/// <summary>
		/// Transmission is reset first, so queued and running sessions end with
		/// FINISHED_UNKNOWN_ERROR and their waiters wake before the API is shut down.
		/// </summary>
		public bool Uninit()
		{
			bool c = false;
			c = UninitTransmission();
			c &= UninitReceive();
			c &= m_application_handler.Uninit();
			c &= m_probit_api.Uninit();
			return c;
		}

		public bool GetProbitList(List<cProbitConnectionInfo> probit_list)
		{
			return m_probit_api.GetProbitList(probit_list);
		}

		/// <summary>
		/// Resets transmission before connecting. Sessions queued for an earlier connection end
		/// with FINISHED_UNKNOWN_ERROR instead of being sent over the new one.
		/// </summary>
		public bool ConnectToProbit(cProbitConnectionInfo connection, string pin)
		{
			InitTransmission();
			return m_probit_api.ConnectToProbit(connection, pin);
		}

		/// <summary>
		/// Resets transmission before disconnecting, which also wakes any caller waiting on a
		/// session.
		/// </summary>
		public bool DisconnetFromProbit()
		{
			InitTransmission();
			return m_probit_api.DisconnectFromProbit();
		}

		/// <summary>
		/// Reading under the lock means a 64-bit value is never seen half-written, since every
		/// writer takes the same lock.
		/// </summary>
		public ulong GetCurrentTimestamp()
		{
			bool lockTaken = false;
			ulong result;
			try
			{
				Monitor.Enter(m_timestamp_lock, ref lockTaken);
				result = m_current_timestamp;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(m_timestamp_lock);
				}
			}
			return result;
		}

		public void MuteStreamLostTimeout(bool mute)
		{
			m_probit_api.MuteStreamLostTimeout(mute);
		}

		/// <summary>
		/// Holds m_non_triggered_event_lock so that no update is decoded while the timestamp is
		/// zeroed and the detector reset. The streams are cleared only after that lock is released.
		/// </summary>
		public void Clear()
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(m_non_triggered_event_lock, ref lockTaken);
				bool timestampLockTaken = false;
				try
				{
					Monitor.Enter(m_timestamp_lock, ref timestampLockTaken);
					m_current_timestamp = 0uL;
				}
				finally
				{
					if (timestampLockTaken)
					{
						Monitor.Exit(m_timestamp_lock);
					}
				}
				m_dali_detection.Clear();
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(m_non_triggered_event_lock);
				}
			}
			m_timestream_handler.Clear();
		}

		/// <summary>
		/// Same as Uninit except that the application handler stays initialised, so registered
		/// applications survive going offline.
		/// </summary>
		public bool GoOffline()
		{
			bool c = false;
			c = UninitTransmission();
			c &= UninitReceive();
			c &= m_probit_api.Uninit();
			return c;
		}

		/// <summary>
		/// Re-registers the receive handlers after GoOffline. Unlike Init, it does not set retries,
		/// reinitialise the applications or clear the timestamp and streams.
		/// </summary>
		public bool GoOnline()
		{
			bool c = false;
			c = m_probit_api.Init();
			c &= m_probit_api.AddUpdateReceiveEvent(UpdateReceiveEvent);
			c &= m_probit_api.AddAnswerReceiveEvent(AnswerReceiveEvent);
			c &= m_probit_api.AddSpecialReceiveEvent(SpecialReceiveEvent);
			c &= InitTransmission();
			c &= InitReceive();
			return c;
		}

		public int GetChecksumErrors()
		{
			// These counters are static fields of cProbitAPI, so every instance reads and clears
			// the same values.
			return cProbitAPI.m_checksum_error_counter;
		}

		public void ClearChecksumErrors()
		{
			cProbitAPI.m_checksum_error_counter = 0;
		}

		public int GetSyncCounter()
		{
			return cProbitAPI.m_sync_counter;
		}

		public void ClearSyncCounter()
		{
			cProbitAPI.m_sync_counter = 0;
		}

		/// <summary>
		/// Adds a segment duration and returns the new value; for example 1000 plus 250 gives 1250.
		/// There is no upper bound check.
		/// </summary>
		private ulong AddToCurrentTimestamp(ulong duration)
		{
			bool lockTaken = false;
			ulong result;
			try
			{
				Monitor.Enter(m_timestamp_lock, ref lockTaken);
				m_current_timestamp += duration;
				result = m_current_timestamp;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(m_timestamp_lock);
				}
			}
			return result;
		}

		/// <summary>
		/// Moves only forward and returns the resulting value. With a current value of 5000, an
		/// argument of 4800 leaves 5000 and returns 5000, while 5200 stores and returns 5200. An
		/// equal value is accepted.
		/// </summary>
		private ulong SetCurrentTimestamp(ulong timestamp)
		{
			bool lockTaken = false;
			ulong result;
			try
			{
				Monitor.Enter(m_timestamp_lock, ref lockTaken);
				if (m_current_timestamp <= timestamp)
				{
					m_current_timestamp = timestamp;
				}
				result = m_current_timestamp;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(m_timestamp_lock);
				}
			}
			return result;
		}

		/// <summary>
		/// Formats t as microseconds in the form HH:MM:SS.mmm::uuu. For example, 3723004005 splits
		/// into 1 hour, 2 minutes, 3 seconds, 4 ms and 5 µs, giving 01:02:03.004::005.
		/// </summary>
		public string PrintTime(ulong t)
		{
			ulong hours = t / 3600000000uL;
			t %= 3600000000uL;
			ulong minutes = t / 60000000;
			t %= 60000000uL;
			ulong seconds = t / 1000000;
			t %= 1000000uL;
			ulong milliseconds = t / 1000;
			t %= 1000uL;
			ulong microseconds = t;
			// Hours are padded to two digits but not capped, so 100 hours prints as 100:.
			string hours_text = ((hours >= 10) ? (hours + ":") : ("0" + hours + ":"));
			string minutes_text = ((minutes >= 10) ? (minutes + ":") : ("0" + minutes + ":"));
			string seconds_text = ((seconds >= 10) ? (seconds + ".") : ("0" + seconds + "."));
			// Milliseconds and microseconds are padded to three digits; for example 7 becomes 007.
			string milliseconds_text = ((milliseconds >= 100) ? (milliseconds + "::") : ((milliseconds >= 10) ? ("0" + milliseconds + "::") : ("00" + milliseconds + "::")));
			string microseconds_text = ((microseconds >= 100) ? microseconds.ToString() : ((microseconds >= 10) ? ("0" + microseconds) : ("00" + microseconds)));
			return hours_text + minutes_text + seconds_text + milliseconds_text + microseconds_text;
		}

		/// <summary>
		/// Resets the receive-side memory under m_non_triggered_event_lock. m_last_level -1 makes
		/// the next timing segment a sync point, and a 0 edge timestamp makes the next frame's
		/// Delta equal its first edge. It always returns true.
		/// </summary>
		internal bool InitReceive()
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(m_non_triggered_event_lock, ref lockTaken);
				m_last_id = 0;
				m_last_level = -1;
				m_last_edge_timestamp = 0uL;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(m_non_triggered_event_lock);
				}
			}
			return true;
		}

		/// <summary>
		/// Uninit and init of the receive side do the same reset.
		/// </summary>
		internal bool UninitReceive()
		{
			return InitReceive();
		}

		/// <summary>
		/// Maps OK, UPDATE and NO_ANSWER to OK, and TIMEOUT and EXECUTION_DENIED to their own
		/// values. Every other result, including the values listed with break, becomes
		/// UNKNOWN_ERROR.
		/// </summary>
		internal eAPICallbackResult GetAPICallbackResult(eProbitAnswerResult result)
		{
			switch (result)
			{
			case eProbitAnswerResult.OK:
			case eProbitAnswerResult.UPDATE:
			case eProbitAnswerResult.NO_ANSWER:
				return eAPICallbackResult.OK;
			case eProbitAnswerResult.UNKNOWN_ERROR:
			case eProbitAnswerResult.SENDING_ANSWERED:
			case eProbitAnswerResult.LIST_INVALID:
			case eProbitAnswerResult.CHECKSUM_ERROR:
				break;
			case eProbitAnswerResult.TIMEOUT:
				return eAPICallbackResult.TIMEOUT;
			case eProbitAnswerResult.EXECUTION_DENIED:
				return eAPICallbackResult.EXECUTION_DENIED;
			}
			return eAPICallbackResult.UNKNOWN_ERROR;
		}

		/// <summary>
		/// Builds the sData list logged with API calls and answers. AppID and SubID come first,
		/// then the optional name, retries and frame contents.
		/// </summary>
		private List<sData> GetAPICallResultData(byte app_id, byte sub_id, cProbitFrame probit_frame, int used_retries, string api_call_name)
		{
			List<sData> list = cList<sData>.CreateList(new sData("AppID", app_id), new sData("SubID", sub_id));
			// A null name adds no APIName entry, while an empty name is logged as unknown.
			if (api_call_name != null)
			{
				if (api_call_name.Length > 0)
				{
					list.Add(new sData("APIName", api_call_name));
				}
				else
				{
					list.Add(new sData("APIName", "unknown"));
				}
			}
			// A negative count leaves out the Used retries entry. SendNextFunction passes -1 and a
			// null frame when it logs a call that is not waited on.
			if (used_retries >= 0)
			{
				list.Add(new sData("Used retries", used_retries));
			}
			// Each frame data element gets its own indexed entry after Packet index and List
			// length.
			if (probit_frame != null)
			{
				list.Add(new sData("Packet index", probit_frame.m_frame_packet_index));
				list.Add(new sData("List length", probit_frame.m_frame_data.Count));
				for (int i = 0; i < probit_frame.m_frame_data.Count; i++)
				{
					list.Add(new sData("List element[" + i + "]", probit_frame.m_frame_data[i]));
				}
			}
			return list;
		}

		/// <summary>
		/// Expects frame data laid out as [timestamp, gear number, gear data...]. The timestamp is
		/// also returned through the ref argument so the caller can advance the shared clock. A
		/// null frame leaves the timestamp untouched.
		/// </summary>
		private List<sData> GetGearDataValueChangeResultData(byte app_id, byte sub_id, cProbitFrame probit_frame, ref ulong timestamp)
		{
			List<sData> list = cList<sData>.CreateList(new sData("AppID", app_id), new sData("SubID", sub_id));
			if (probit_frame != null)
			{
				list.Add(new sData("Timestamp", ((cULongLong)probit_frame.m_frame_data[0]).m_ulong));
				timestamp = ((cULongLong)probit_frame.m_frame_data[0]).m_ulong;
				list.Add(new sData("Gear number", (cUChar)probit_frame.m_frame_data[1]));
				// Only the elements after the first two are listed; five data elements give a list
				// length of 3.
				list.Add(new sData("List length", probit_frame.m_frame_data.Count - 2));
				for (int i = 0; i < probit_frame.m_frame_data.Count - 2; i++)
				{
					list.Add(new sData("List element[" + i + "]", (cGearData)probit_frame.m_frame_data[i + 2]));
				}
			}
			return list;
		}

		/// <summary>
		/// Expects exactly six frame data elements: timestamp, frame state, first edge, last edge,
		/// bit count and frame value. The frame timestamp and the chosen stream tag are returned
		/// through ref arguments.
		/// </summary>
		private List<sData> GetFrameReceivedResultData(byte app_id, byte sub_id, cProbitFrame probit_frame, ref ulong timestamp, ref eDALIFrameTag tag)
		{
			List<sData> list = cList<sData>.CreateList(new sData("AppID", app_id), new sData("SubID", sub_id));
			timestamp = ((cULongLong)probit_frame.m_frame_data[0]).m_ulong;
			byte frame_state = ((cUChar)probit_frame.m_frame_data[1]).m_byte;
			ulong first_edge = ((cULongLong)probit_frame.m_frame_data[2]).m_ulong;
			ulong last_edge = ((cULongLong)probit_frame.m_frame_data[3]).m_ulong;
			byte number_of_bits = ((cUChar)probit_frame.m_frame_data[4]).m_byte;
			uint frame = ((cULong)probit_frame.m_frame_data[5]).m_uint;
			list.Add(new sData("Timestamp", timestamp));
			list.Add(new sData("First edge", first_edge));
			list.Add(new sData("Last edge", last_edge));
			// Delta is this frame's first edge minus the previous frame's last edge. Right after
			// InitReceive the previous edge is 0, so Delta equals the first edge.
			list.Add(new sData("Delta", first_edge - m_last_edge_timestamp));
			// Stored after Delta is computed, so the next frame is measured from this frame's last
			// edge.
			m_last_edge_timestamp = last_edge;
			m_first_edge_timestamp = first_edge;
			list.Add(new sData("Number of bits", number_of_bits));
			list.Add(new sData("Frame", frame));
			// The tag depends on frame_state and, for state 0, on the bit count. State 0 with 8
			// bits gives the _16 tag, 16 bits gives the _8 tag, and any other count gives _24.
			// States 1 to 3 and any other value map directly.
			switch (frame_state)
			{
			case 0:
				if (number_of_bits == 16)
				{
					tag = eDALIFrameTag.DALI_FRAME_RECEIVED_BACKWARD_FRAME_RECEIVED_8;
				}
				else if (number_of_bits == 8)
				{
					tag = eDALIFrameTag.DALI_FRAME_RECEIVED_BACKWARD_FRAME_RECEIVED_16;
				}
				else
				{
					tag = eDALIFrameTag.DALI_FRAME_RECEIVED_BACKWARD_FRAME_RECEIVED_24;
				}
				break;
			case 1:
				tag = eDALIFrameTag.DALI_FRAME_RECEIVED_BACKWARD_FRAME_RECEIVED_24;
				break;
			case 2:
				tag = eDALIFrameTag.DALI_FRAME_RECEIVED_BACKWARD_FRAME_ERROR;
				break;
			case 3:
				tag = eDALIFrameTag.DALI_FRAME_RECEIVED_BACKWARD_FRAME_UNKNOWN;
				break;
			default:
				tag = eDALIFrameTag.DALI_FRAME_RECEIVED_BACKWARD_FRAME_UNKNOWN;
				break;
			}
			// A Name entry is added only for state 0, with a hex width that follows the tag. For
			// example, 8 bits with frame 0xA5 gives the _16 tag and Name 0xA5.
			if (frame_state == 0 && tag == eDALIFrameTag.DALI_FRAME_RECEIVED_BACKWARD_FRAME_RECEIVED_16)
			{
				list.Add(new sData("Name", "0x" + frame.ToString("X2")));
			}
			if (frame_state == 0 && tag == eDALIFrameTag.DALI_FRAME_RECEIVED_BACKWARD_FRAME_RECEIVED_8)
			{
				list.Add(new sData("Name", "0x" + frame.ToString("X4")));
			}
			if (frame_state == 0 && tag == eDALIFrameTag.DALI_FRAME_RECEIVED_BACKWARD_FRAME_RECEIVED_24)
			{
				list.Add(new sData("Name", "0x" + frame.ToString("X8")));
			}
			return list;
		}

		/// <summary>
		/// Handles unsolicited updates under m_non_triggered_event_lock. The frame id is split into
		/// application and sub id, then the handler dispatches on the answer header. All three
		/// branches first record a session change in stream 3 if the id changed. Each then writes
		/// its own data: a DALI frame to stream 1, gear values to stream 0, or timing segments to
		/// stream 0 with DALI detection. Callback exceptions are swallowed, and because the try
		/// encloses the whole loop, one failing callback stops delivery to the remaining
		/// applications.
		/// </summary>
		private void UpdateReceiveEvent(eProbitAnswerResult result, List<object> parameters)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(m_non_triggered_event_lock, ref lockTaken);
				// Only UPDATE results with a parameter list are handled. Anything else returns
				// without touching state.
				if (parameters == null || result != eProbitAnswerResult.UPDATE)
				{
					return;
				}
				// The three parameters are used retries, the frame id and the frame, in that
				// order.
				if (parameters.Count < 3)
				{
					return;
				}
				// Snapshot taken before any branch changes the timestamp. Session elements and
				// gear-value elements are stamped with it.
				ulong currentTimestamp = GetCurrentTimestamp();
				int used_retries = (int)parameters[0];
				ushort frame_id = (ushort)parameters[1];
				cProbitFrame probit_frame = (cProbitFrame)parameters[2];
				// The low byte is the application id and the high byte is the sub id; for example,
				// frame id 0x1205 gives app 0x05 and sub 0x12. SetFrameID builds ids in the same
				// way.
				byte app_id = Convert.ToByte(frame_id & 0xFF);
				byte last_app_id = 0;
				byte sub_id = Convert.ToByte((frame_id >> 8) & 0xFF);
				bool valid = true;
				cProbitFrame.eProbitAnswerAndUpdate answerHeader = probit_frame.GetAnswerHeader();
				// Headers other than these three fall through and nothing is recorded.
				switch (answerHeader)
				{
				case cProbitFrame.eProbitAnswerAndUpdate.detected_edge_change_id_update:
				{
					if (valid)
					{
						// Exactly six data elements are required, matching the indices read by
						// GetFrameReceivedResultData.
						valid = probit_frame.m_frame_data.Count == 6;
					}
					if (valid)
					{
						cTimeStream session_stream = m_timestream_handler.GetStream(3);
						object[] session_parameters = null;
						if (session_stream != null)
						{
							bool session_changed = false;
							// The element stores the whole 16-bit id under ChangeID. A zero id is
							// tagged UPDATE_RECEIVED and a non-zero id is tagged ERROR.
							List<sData> session_data = cList<sData>.CreateList(new sData("ChangeID", frame_id));
							if (m_last_id < 0)
							{
								last_app_id = 0;
								bool streamLockTaken = false;
								try
								{
									Monitor.Enter(session_stream, ref streamLockTaken);
									if (frame_id == 0)
									{
										session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_UPDATE_RECEIVED, eCreator.RECEIVER, session_data);
									}
									else
									{
										session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_ERROR, eCreator.RECEIVER, session_data);
									}
									session_parameters = GetCallbackParameters(session_stream);
								}
								finally
								{
									if (streamLockTaken)
									{
										Monitor.Exit(session_stream);
									}
								}
								session_changed = true;
							}
							else
							{
								// Low byte of the previous id, so session-change callbacks reach
								// both the application that was active and the one now reported.
								last_app_id = Convert.ToByte(m_last_id & 0xFF);
								// An unchanged id adds no element, so repeated updates from the
								// same session produce one session entry.
								if (m_last_id != frame_id)
								{
									bool streamLockTaken = false;
									try
									{
										Monitor.Enter(session_stream, ref streamLockTaken);
										if (frame_id == 0)
										{
											session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_UPDATE_RECEIVED, eCreator.RECEIVER, session_data);
										}
										else
										{
											session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_ERROR, eCreator.RECEIVER, session_data);
										}
										session_parameters = GetCallbackParameters(session_stream);
									}
									finally
									{
										if (streamLockTaken)
										{
											Monitor.Exit(session_stream);
										}
									}
									session_changed = true;
								}
							}
							if (session_changed && session_parameters != null && !m_mute_update_communication)
							{
								try
								{
									foreach (cApplicationInfo application in m_application_handler.m_application_list)
									{
										// An application is called when its mode is ALL, or when
										// its mode is APP_ONLY and its id matches either the
										// previous or the current application id.
										if (((application.m_id == last_app_id || application.m_id == app_id) && application.m_session_change_mode == eCallbackMode.APP_ONLY) || application.m_session_change_mode == eCallbackMode.ALL)
										{
											application.m_callback_session_change?.Invoke(session_parameters);
										}
									}
								}
								catch (Exception)
								{
								}
							}
							// Stored whether or not anything changed, so the next update is
							// compared with this one.
							m_last_id = frame_id;
						}
					}
					if (valid)
					{
						cTimeStream dali_stream = m_timestream_handler.GetStream(1);
						if (valid && dali_stream != null)
						{
							object[] dali_parameters = null;
							bool streamLockTaken = false;
							try
							{
								Monitor.Enter(dali_stream, ref streamLockTaken);
								List<sData> frame_data = null;
								eDALIFrameTag tag = eDALIFrameTag.DALI_FRAME_RECEIVED_BACKWARD_FRAME_UNKNOWN;
								ulong timestamp = 0uL;
								// The DALI element is stamped with the frame's own timestamp,
								// which then moves the shared clock forward through
								// SetCurrentTimestamp.
								frame_data = GetFrameReceivedResultData(app_id, sub_id, probit_frame, ref timestamp, ref tag);
								dali_stream.AddElement(timestamp, tag, eCreator.RECEIVER, frame_data);
								// The (byte) cast selects the overload that attaches a fixed
								// application id of 0, not the offset overload that looks up the
								// application from the frame's first edge.
								dali_parameters = GetCallbackParametersWithAppID(dali_stream, (byte)0);
								currentTimestamp = SetCurrentTimestamp(timestamp);
							}
							finally
							{
								if (streamLockTaken)
								{
									Monitor.Exit(dali_stream);
								}
							}
							if (dali_parameters != null && !m_mute_update_communication)
							{
								try
								{
									foreach (cApplicationInfo application in m_application_handler.m_application_list)
									{
										// DALI callbacks go to applications in ALL mode, or in
										// APP_ONLY mode when their id matches the update's
										// application id.
										if ((application.m_id == app_id && application.m_dali_mode == eCallbackMode.APP_ONLY) || application.m_dali_mode == eCallbackMode.ALL)
										{
											application.m_callback_dali?.Invoke(dali_parameters);
										}
									}
								}
								catch (Exception)
								{
								}
							}
						}
					}
					break;
				}
				case cProbitFrame.eProbitAnswerAndUpdate.gear_data_value_change_update:
				{
					if (valid)
					{
						// At least the timestamp and gear number must be present; zero gear data
						// elements is allowed.
						valid = probit_frame.m_frame_data.Count >= 2;
					}
					if (valid)
					{
						cTimeStream session_stream = m_timestream_handler.GetStream(3);
						object[] session_parameters = null;
						if (session_stream != null)
						{
							bool session_changed = false;
							List<sData> session_data = cList<sData>.CreateList(new sData("ChangeID", frame_id));
							if (m_last_id < 0)
							{
								last_app_id = 0;
								bool streamLockTaken = false;
								try
								{
									Monitor.Enter(session_stream, ref streamLockTaken);
									if (frame_id == 0)
									{
										session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_UPDATE_RECEIVED, eCreator.RECEIVER, session_data);
									}
									else
									{
										session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_ERROR, eCreator.RECEIVER, session_data);
									}
									session_parameters = GetCallbackParameters(session_stream);
								}
								finally
								{
									if (streamLockTaken)
									{
										Monitor.Exit(session_stream);
									}
								}
								session_changed = true;
							}
							else
							{
								last_app_id = Convert.ToByte(m_last_id & 0xFF);
								if (m_last_id != frame_id)
								{
									bool streamLockTaken = false;
									try
									{
										Monitor.Enter(session_stream, ref streamLockTaken);
										if (frame_id == 0)
										{
											session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_UPDATE_RECEIVED, eCreator.RECEIVER, session_data);
										}
										else
										{
											session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_ERROR, eCreator.RECEIVER, session_data);
										}
										session_parameters = GetCallbackParameters(session_stream);
									}
									finally
									{
										if (streamLockTaken)
										{
											Monitor.Exit(session_stream);
										}
									}
									session_changed = true;
								}
							}
							if (session_changed && session_parameters != null)
							{
								try
								{
									foreach (cApplicationInfo application in m_application_handler.m_application_list)
									{
										if (((application.m_id == last_app_id || application.m_id == app_id) && application.m_session_change_mode == eCallbackMode.APP_ONLY) || application.m_session_change_mode == eCallbackMode.ALL)
										{
											application.m_callback_session_change?.Invoke(session_parameters);
										}
									}
								}
								catch (Exception)
								{
								}
							}
							m_last_id = frame_id;
						}
					}
					if (valid)
					{
						cTimeStream value_stream = m_timestream_handler.GetStream(0);
						if (valid && value_stream != null)
						{
							object[] value_parameters = null;
							bool streamLockTaken = false;
							try
							{
								Monitor.Enter(value_stream, ref streamLockTaken);
								List<sData> value_data = null;
								ulong timestamp = 0uL;
								value_data = GetGearDataValueChangeResultData(app_id, sub_id, probit_frame, ref timestamp);
								// The stream element uses the timestamp from before this frame.
								// SetCurrentTimestamp then moves the clock to the frame's
								// timestamp if that is later.
								value_stream.AddElement(currentTimestamp, eGearDataValueChangeTag.GEAR_DATA_VALUE_CHANGE_UPDATE_DATA_VALUE_CHANGE, eCreator.RECEIVER, value_data);
								value_parameters = GetCallbackParameters(value_stream);
								currentTimestamp = SetCurrentTimestamp(timestamp);
							}
							finally
							{
								if (streamLockTaken)
								{
									Monitor.Exit(value_stream);
								}
							}
							if (value_parameters != null)
							{
								try
								{
									foreach (cApplicationInfo application in m_application_handler.m_application_list)
									{
										// Value-change callbacks go to applications in ALL mode,
										// or in APP_ONLY mode when their id matches the update's
										// application id.
										if ((application.m_id == app_id && application.m_value_change_mode == eCallbackMode.APP_ONLY) || application.m_value_change_mode == eCallbackMode.ALL)
										{
											application.m_callback_value_change?.Invoke(value_parameters);
										}
									}
								}
								catch (Exception)
								{
								}
							}
						}
					}
					break;
				}
				case cProbitFrame.eProbitAnswerAndUpdate.overall_result_update:
				{
					if (valid)
					{
						// The first element is the overflow flag, and every later element is a
						// cTimingData segment. One element alone means no segments.
						valid = probit_frame.m_frame_data.Count >= 1;
					}
					if (valid)
					{
						cTimeStream session_stream = m_timestream_handler.GetStream(3);
						object[] session_parameters = null;
						if (session_stream != null)
						{
							bool session_changed = false;
							// This branch stores the id under SessionID, which is the key
							// FindApplicationID reads back.
							List<sData> session_data = cList<sData>.CreateList(new sData("SessionID", frame_id));
							if (m_last_id < 0)
							{
								last_app_id = 0;
								bool streamLockTaken = false;
								try
								{
									Monitor.Enter(session_stream, ref streamLockTaken);
									if (frame_id == 0)
									{
										session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_UPDATE_RECEIVED, eCreator.RECEIVER, session_data);
									}
									else
									{
										session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_ERROR, eCreator.RECEIVER, session_data);
									}
									session_parameters = GetCallbackParameters(session_stream);
								}
								finally
								{
									if (streamLockTaken)
									{
										Monitor.Exit(session_stream);
									}
								}
								session_changed = true;
							}
							else
							{
								last_app_id = Convert.ToByte(m_last_id & 0xFF);
								if (m_last_id != frame_id)
								{
									bool streamLockTaken = false;
									try
									{
										Monitor.Enter(session_stream, ref streamLockTaken);
										if (frame_id == 0)
										{
											session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_UPDATE_RECEIVED, eCreator.RECEIVER, session_data);
										}
										else
										{
											session_stream.AddElement(currentTimestamp, eSessionTag.MEG_SESSION_OVERALL_RESULT_UPDATE_APPLICATION_OVERALL_RESULT_ERROR, eCreator.RECEIVER, session_data);
										}
										session_parameters = GetCallbackParameters(session_stream);
									}
									finally
									{
										if (streamLockTaken)
										{
											Monitor.Exit(session_stream);
										}
									}
									session_changed = true;
								}
							}
							if (session_changed && session_parameters != null && !m_mute_update_communication)
							{
								try
								{
									foreach (cApplicationInfo application in m_application_handler.m_application_list)
									{
										if (((application.m_id == last_app_id || application.m_id == app_id) && application.m_session_change_mode == eCallbackMode.APP_ONLY) || application.m_session_change_mode == eCallbackMode.ALL)
										{
											application.m_callback_session_change?.Invoke(session_parameters);
										}
									}
								}
								catch (Exception)
								{
								}
							}
							m_last_id = frame_id;
						}
					}
					if (valid)
					{
						cTimeStream timing_stream = m_timestream_handler.GetStream(0);
						if (valid && timing_stream != null)
						{
							bool streamLockTaken = false;
							try
							{
								Monitor.Enter(timing_stream, ref streamLockTaken);
								// One overflow flag covers every segment in the frame.
								bool is_overflow = ((cBool)probit_frame.m_frame_data[0]).m_bool;
								// Each segment is tagged at the current time and then advances it.
								// Take a clock at 1000 and segments high 200, then low 300: a high
								// tag is added at 1000 and the clock becomes 1200, then a low tag
								// is added at 1200 and the clock becomes 1500.
								for (int i = 1; i < probit_frame.m_frame_data.Count; i++)
								{
									cTimingData timing_data = (cTimingData)probit_frame.m_frame_data[i];
									ulong duration = Convert.ToUInt64(timing_data.m_duration);
									bool is_high = timing_data.m_high;
									// A zero-length segment adds a SEGMENT or EXTENSION boundary
									// element and resets the level to -1, so the following
									// non-zero segment is treated as a new sync point.
									if (duration == 0)
									{
										if (is_overflow)
										{
											timing_stream.AddElement(currentTimestamp, eTimingTag.GEAR_TIMING_DATA_RECEIVED_UPDATE_EXTENSION, eCreator.RECEIVER);
										}
										else
										{
											timing_stream.AddElement(currentTimestamp, eTimingTag.GEAR_TIMING_DATA_RECEIVED_UPDATE_SEGMENT, eCreator.RECEIVER);
										}
										m_last_level = -1;
									}
									else
									{
										// The first segment after a boundary or reset gets a HIGH
										// or LOW tag with Sync data, whatever the previous level
										// was.
										if (m_last_level < 0)
										{
											List<sData> sync_data = cList<sData>.CreateList(new sData("Sync", "Sync"));
											if (is_high)
											{
												if (is_overflow)
												{
													timing_stream.AddElement(currentTimestamp, eTimingTag.GEAR_TIMING_DATA_RECEIVED_UPDATE_HIGH_EXTENSION, eCreator.RECEIVER, sync_data);
												}
												else
												{
													timing_stream.AddElement(currentTimestamp, eTimingTag.GEAR_TIMING_DATA_RECEIVED_UPDATE_HIGH_SEGMENT, eCreator.RECEIVER, sync_data);
												}
											}
											else if (is_overflow)
											{
												timing_stream.AddElement(currentTimestamp, eTimingTag.GEAR_TIMING_DATA_RECEIVED_UPDATE_LOW_EXTENSION, eCreator.RECEIVER, sync_data);
											}
											else
											{
												timing_stream.AddElement(currentTimestamp, eTimingTag.GEAR_TIMING_DATA_RECEIVED_UPDATE_LOW_SEGMENT, eCreator.RECEIVER, sync_data);
											}
										}
										else if (Convert.ToBoolean(m_last_level) != is_high || m_last_is_overflow != is_overflow)
										{
											if (is_high)
											{
												if (is_overflow)
												{
													timing_stream.AddElement(currentTimestamp, eTimingTag.GEAR_TIMING_DATA_RECEIVED_UPDATE_HIGH_EXTENSION, eCreator.RECEIVER);
												}
												else
												{
													timing_stream.AddElement(currentTimestamp, eTimingTag.GEAR_TIMING_DATA_RECEIVED_UPDATE_HIGH_SEGMENT, eCreator.RECEIVER);
												}
											}
											else if (is_overflow)
											{
												timing_stream.AddElement(currentTimestamp, eTimingTag.GEAR_TIMING_DATA_RECEIVED_UPDATE_LOW_EXTENSION, eCreator.RECEIVER);
											}
											else
											{
												timing_stream.AddElement(currentTimestamp, eTimingTag.GEAR_TIMING_DATA_RECEIVED_UPDATE_LOW_SEGMENT, eCreator.RECEIVER);
											}
										}
										// The clock moves after the tag is added, so each tag
										// marks the start of its segment.
										currentTimestamp = AddToCurrentTimestamp(duration);
										m_last_level = Convert.ToInt32(is_high);
										m_last_is_overflow = is_overflow;
									}
									cTimeStream dali_stream = m_timestream_handler.GetStream(1);
									// The detector runs for every segment, including zero-length
									// ones for which m_last_level is -1. It returns how many new
									// frames it placed in stream 1.
									int detected_frames = m_dali_detection.Analyse(currentTimestamp, m_last_level, is_overflow);
									if (dali_stream != null && !m_mute_update_communication)
									{
										// Offsets are passed to GetLastElementWithOffset from
										// detected_frames - 1 down to 0, one callback round per
										// frame. With no detected frames the loop does not run.
										for (int offset = detected_frames - 1; offset >= 0; offset--)
										{
											// This overload finds the application from the frame's
											// first edge through FindApplicationID.
											object[] dali_parameters = GetCallbackParametersWithAppID(dali_stream, offset);
											if (dali_parameters == null)
											{
												continue;
											}
											try
											{
												foreach (cApplicationInfo application in m_application_handler.m_application_list)
												{
													if ((application.m_id == app_id && application.m_dali_mode == eCallbackMode.APP_ONLY) || application.m_dali_mode == eCallbackMode.ALL)
													{
														application.m_callback_dali?.Invoke(dali_parameters);
													}
												}
											}
											catch (Exception)
											{
											}
										}
									}
								}
							}
							finally
							{
								if (streamLockTaken)
								{
									Monitor.Exit(timing_stream);
								}
							}
						}
					}
					break;
				}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(m_non_triggered_event_lock);
				}
			}
		}

		/// <summary>
		/// Handles answers to sent functions under m_triggered_event_lock. An answer whose frame id
		/// matches the function being waited on drives the send state machine. Any other answer is
		/// only logged as a non-gear event. Either way an element is added to stream 4, and probit
		/// callbacks run after m_transmit_lock is released.
		/// </summary>
		private void AnswerReceiveEvent(eProbitAnswerResult result, List<object> parameters)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(m_triggered_event_lock, ref lockTaken);
				if (parameters == null)
				{
					return;
				}
				// Only OK, EXECUTION_DENIED and TIMEOUT answers are handled.
				if (result != eProbitAnswerResult.OK && result != eProbitAnswerResult.EXECUTION_DENIED && result != eProbitAnswerResult.TIMEOUT)
				{
					return;
				}
				if (parameters.Count < 3)
				{
					return;
				}
				// Snapshot used to stamp every element added by this answer.
				ulong currentTimestamp = GetCurrentTimestamp();
				int used_retries = (int)parameters[0];
				ushort frame_id = (ushort)parameters[1];
				cProbitFrame probit_frame = (cProbitFrame)parameters[2];
				byte used_app_id = Convert.ToByte(frame_id & 0xFF);
				byte sub_id = Convert.ToByte((frame_id >> 8) & 0xFF);
				bool valid = true;
				if (valid)
				{
					cTimeStream stream = m_timestream_handler.GetStream(4);
					object[] callback_parameters = null;
					bool transmitLockTaken = false;
					try
					{
						Monitor.Enter(m_transmit_lock, ref transmitLockTaken);
						List<sData> element_data = null;
						bool is_current_function = false;
						// An answer counts as belonging to the current function only while the
						// state is WAIT_FOR_ANSWER and the frame ids are equal. A late answer
						// arriving after a retry or a timeout is logged as non-gear.
						if (m_current_function != null && m_transmit_state == eTransmitStates.WAIT_FOR_ANSWER)
						{
							is_current_function = m_current_function.m_frame_id == frame_id;
						}
						if (is_current_function)
						{
							// The stored answer result is read later by Retry to choose the
							// session's final result.
							m_current_function.m_answer_result = GetAPICallbackResult(result);
							element_data = GetAPICallResultData(used_app_id, sub_id, probit_frame, used_retries, m_current_function.m_name);
							switch (m_current_function.m_answer_result)
							{
							case eAPICallbackResult.OK:
							{
								if (stream != null)
								{
									bool streamLockTaken = false;
									try
									{
										Monitor.Enter(stream, ref streamLockTaken);
										stream.AddElement(currentTimestamp, eTriggeredEventTag.TRIGGERED_EVENT_GEAR_FUNCTION_RETURNED_OK, eCreator.RECEIVER, element_data);
										callback_parameters = GetCallbackParameters(stream);
									}
									finally
									{
										if (streamLockTaken)
										{
											Monitor.Exit(stream);
										}
									}
								}
								// The element just logged becomes the function's result data. The
								// next function is sent once the 30-unit delay from this moment
								// has passed.
								m_current_function.m_result_data = callback_parameters;
								m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MICROSECONDS_10000);
								m_transmit_state = eTransmitStates.SEND_NEXT_FUNCTION;
								break;
							}
							case eAPICallbackResult.EXECUTION_DENIED:
							{
								if (stream != null)
								{
									bool streamLockTaken = false;
									try
									{
										Monitor.Enter(stream, ref streamLockTaken);
										stream.AddElement(currentTimestamp, eTriggeredEventTag.TRIGGERED_EVENT_GEAR_EXECUTION_DENIED, eCreator.RECEIVER, element_data);
										callback_parameters = GetCallbackParameters(stream);
									}
									finally
									{
										if (streamLockTaken)
										{
											Monitor.Exit(stream);
										}
									}
								}
								// A denied function ends the whole session. WakeUp releases the
								// waiter and calls Idle, which may start the next queued session
								// straight away.
								m_current_session.m_result.SetStopTimestamp(currentTimestamp);
								m_current_session.m_result.SetResult(eSessionResult.FINISHED_EXECUTION_DENIED);
								m_transmit_state = eTransmitStates.WAKE_UP_APP;
								WakeUp();
								break;
							}
							case eAPICallbackResult.TIMEOUT:
							{
								if (stream != null)
								{
									bool streamLockTaken = false;
									try
									{
										Monitor.Enter(stream, ref streamLockTaken);
										stream.AddElement(currentTimestamp, eTriggeredEventTag.TRIGGERED_EVENT_GEAR_TIMEOUT, eCreator.RECEIVER, element_data);
										callback_parameters = GetCallbackParameters(stream);
									}
									finally
									{
										if (streamLockTaken)
										{
											Monitor.Exit(stream);
										}
									}
								}
								// Timeout and unknown errors go straight into Retry while the
								// transmit lock is still held. Retry either restarts the session
								// or finishes it.
								m_transmit_state = eTransmitStates.RETRY;
								Retry();
								break;
							}
							default:
							{
								if (stream != null)
								{
									bool streamLockTaken = false;
									try
									{
										Monitor.Enter(stream, ref streamLockTaken);
										stream.AddElement(currentTimestamp, eTriggeredEventTag.TRIGGERED_EVENT_GEAR_UNKNOWN_ERROR, eCreator.RECEIVER, element_data);
										callback_parameters = GetCallbackParameters(stream);
									}
									finally
									{
										if (streamLockTaken)
										{
											Monitor.Exit(stream);
										}
									}
								}
								m_transmit_state = eTransmitStates.RETRY;
								Retry();
								break;
							}
							}
						}
						else
						{
							// The name for an unmatched answer is looked up from the frame's
							// answer header, because no function is known for it.
							element_data = GetAPICallResultData(used_app_id, sub_id, probit_frame, used_retries, cAPIDefines.TryGetNameFromProbitAnswerHeader(probit_frame));
							switch (GetAPICallbackResult(result))
							{
							case eAPICallbackResult.OK:
							{
								if (stream != null)
								{
									bool streamLockTaken = false;
									try
									{
										Monitor.Enter(stream, ref streamLockTaken);
										stream.AddElement(currentTimestamp, eTriggeredEventTag.TRIGGERED_EVENT_NON_GEAR_FUNCTION_RETURNED_OK, eCreator.RECEIVER, element_data);
										callback_parameters = GetCallbackParameters(stream);
									}
									finally
									{
										if (streamLockTaken)
										{
											Monitor.Exit(stream);
										}
									}
								}
								break;
							}
							case eAPICallbackResult.EXECUTION_DENIED:
							{
								if (stream != null)
								{
									bool streamLockTaken = false;
									try
									{
										Monitor.Enter(stream, ref streamLockTaken);
										stream.AddElement(currentTimestamp, eTriggeredEventTag.TRIGGERED_EVENT_NON_GEAR_EXECUTION_DENIED, eCreator.RECEIVER, element_data);
										callback_parameters = GetCallbackParameters(stream);
									}
									finally
									{
										if (streamLockTaken)
										{
											Monitor.Exit(stream);
										}
									}
								}
								break;
							}
							case eAPICallbackResult.TIMEOUT:
							{
								if (stream != null)
								{
									bool streamLockTaken = false;
									try
									{
										Monitor.Enter(stream, ref streamLockTaken);
										stream.AddElement(currentTimestamp, eTriggeredEventTag.TRIGGERED_EVENT_NON_GEAR_TIMEOUT, eCreator.RECEIVER, element_data);
										callback_parameters = GetCallbackParameters(stream);
									}
									finally
									{
										if (streamLockTaken)
										{
											Monitor.Exit(stream);
										}
									}
								}
								break;
							}
							default:
							{
								if (stream != null)
								{
									bool streamLockTaken = false;
									try
									{
										Monitor.Enter(stream, ref streamLockTaken);
										stream.AddElement(currentTimestamp, eTriggeredEventTag.TRIGGERED_EVENT_NON_GEAR_UNKNOWN_ERROR, eCreator.RECEIVER, element_data);
										callback_parameters = GetCallbackParameters(stream);
									}
									finally
									{
										if (streamLockTaken)
										{
											Monitor.Exit(stream);
										}
									}
								}
								break;
							}
							}
						}
					}
					finally
					{
						if (transmitLockTaken)
						{
							Monitor.Exit(m_transmit_lock);
						}
					}
					// Callbacks run outside m_transmit_lock, so a callback that queues new
					// sessions does not wait on the transmit thread.
					if (callback_parameters != null)
					{
						try
						{
							foreach (cApplicationInfo application in m_application_handler.m_application_list)
							{
								// Probit callbacks go to applications in ALL mode, or in APP_ONLY
								// mode when their id matches the answer's application id.
								if (((application.m_id == used_app_id && application.m_probit_mode == eCallbackMode.APP_ONLY) || application.m_probit_mode == eCallbackMode.ALL) && application.m_callback_probit != null)
								{
									application.m_callback_probit(callback_parameters);
								}
							}
						}
						catch (Exception)
						{
						}
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(m_triggered_event_lock);
				}
			}
		}

		/// <summary>
		/// Handles special events under m_special_event_lock. NO_ANSWER, SENDING_ANSWERED,
		/// UNKNOWN_ERROR and LIST_INVALID each add one tagged element to stream 5, and every
		/// application with special callbacks enabled is notified.
		/// </summary>
		private void SpecialReceiveEvent(eProbitAnswerResult result, List<object> parameters)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(m_special_event_lock, ref lockTaken);
				if (parameters == null)
				{
					return;
				}
				if (result != eProbitAnswerResult.NO_ANSWER && result != eProbitAnswerResult.SENDING_ANSWERED && result != eProbitAnswerResult.UNKNOWN_ERROR && result != eProbitAnswerResult.LIST_INVALID)
				{
					return;
				}
				if (parameters.Count < 3)
				{
					return;
				}
				ulong currentTimestamp = GetCurrentTimestamp();
				// For special events the first parameter is a delta, and it is logged only for
				// LIST_INVALID.
				int delta = (int)parameters[0];
				ushort frame_id = (ushort)parameters[1];
				cProbitFrame probit_frame = (cProbitFrame)parameters[2];
				bool valid = true;
				if (valid)
				{
					cTimeStream stream = m_timestream_handler.GetStream(5);
					object[] callback_parameters = null;
					if (stream != null)
					{
						bool known_event = true;
						// Every element carries the wall-clock time from cTime in addition to the
						// stream timestamp.
						List<sData> element_data = cList<sData>.CreateList(new sData("Clock", cTime.GetClockTime()));
						switch (result)
						{
						case eProbitAnswerResult.NO_ANSWER:
						{
							bool streamLockTaken = false;
							try
							{
								Monitor.Enter(stream, ref streamLockTaken);
								stream.AddElement(currentTimestamp, eSpecialEventTag.SPECIAL_EVENT_TIMEOUT, eCreator.RECEIVER, element_data);
								callback_parameters = GetCallbackParameters(stream);
							}
							finally
							{
								if (streamLockTaken)
								{
									Monitor.Exit(stream);
								}
							}
							break;
						}
						case eProbitAnswerResult.SENDING_ANSWERED:
						{
							bool streamLockTaken = false;
							try
							{
								Monitor.Enter(stream, ref streamLockTaken);
								stream.AddElement(currentTimestamp, eSpecialEventTag.SPECIAL_EVENT_PACKET_RECEIVED, eCreator.RECEIVER, element_data);
								callback_parameters = GetCallbackParameters(stream);
							}
							finally
							{
								if (streamLockTaken)
								{
									Monitor.Exit(stream);
								}
							}
							break;
						}
						case eProbitAnswerResult.UNKNOWN_ERROR:
						{
							bool streamLockTaken = false;
							try
							{
								Monitor.Enter(stream, ref streamLockTaken);
								stream.AddElement(currentTimestamp, eSpecialEventTag.SPECIAL_EVENT_UNKNOWN_ERROR, eCreator.RECEIVER, element_data);
								callback_parameters = GetCallbackParameters(stream);
							}
							finally
							{
								if (streamLockTaken)
								{
									Monitor.Exit(stream);
								}
							}
							break;
						}
						case eProbitAnswerResult.LIST_INVALID:
						{
							element_data.Add(new sData("Delta", delta));
							bool streamLockTaken = false;
							try
							{
								Monitor.Enter(stream, ref streamLockTaken);
								stream.AddElement(currentTimestamp, eSpecialEventTag.SPECIAL_EVENT_TIMING_FRAME_INVALID, eCreator.RECEIVER, element_data);
								callback_parameters = GetCallbackParameters(stream);
							}
							finally
							{
								if (streamLockTaken)
								{
									Monitor.Exit(stream);
								}
							}
							break;
						}
						default:
							known_event = false;
							break;
						}
						if (known_event && callback_parameters != null)
						{
							try
							{
								foreach (cApplicationInfo application in m_application_handler.m_application_list)
								{
									// No application id is compared here, so APP_ONLY and ALL both
									// deliver every special event.
									if (((application.m_special_mode == eCallbackMode.APP_ONLY) || application.m_special_mode == eCallbackMode.ALL) && application.m_callback_special != null)
									{
										application.m_callback_special(callback_parameters);
									}
								}
							}
							catch (Exception)
							{
							}
						}
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(m_special_event_lock);
				}
			}
		}

		/// <summary>
		/// Returns the low byte of the SessionID stored in the stream 3 element whose time interval
		/// contains time. The result is 0 when the stream reports a negative index, when time is
		/// before the last element, when no interval matches, or when GetData reports no SessionID.
		/// </summary>
		private byte FindApplicationID(ulong time)
		{
			cTimeStream stream = m_timestream_handler.GetStream(3);
			bool lockTaken = false;
			try
			{
				Monitor.Enter(stream, ref lockTaken);
				int zeroIndexOfTime = stream.GetZeroIndexOfTime(time);
				int length = stream.GetLength();
				byte result = 0;
				if (zeroIndexOfTime >= 0)
				{
					// For the last element the interval is open-ended, so any time at or after it
					// matches.
					if (zeroIndexOfTime == length - 1)
					{
						cTimeElement element = default(cTimeElement);
						stream.GetElementByZeroIndex(zeroIndexOfTime, ref element);
						if (time >= element.GetTime())
						{
							ushort session_id = 0;
							result = (element.GetData<ushort>("SessionID", ref session_id) ? Convert.ToByte(session_id & 0xFF) : ((byte)0));
						}
					}
					else
					{
						// Scans consecutive pairs for current <= time < next. The first matching
						// pair that yields a SessionID ends the search.
						for (int i = zeroIndexOfTime; i < length - 1; i++)
						{
							cTimeElement current_element = default(cTimeElement);
							cTimeElement next_element = default(cTimeElement);
							stream.GetElementByZeroIndex(i, ref current_element);
							stream.GetElementByZeroIndex(i + 1, ref next_element);
							if (time >= current_element.GetTime() && time < next_element.GetTime())
							{
								ushort session_id = 0;
								if (current_element.GetData<ushort>("SessionID", ref session_id))
								{
									result = Convert.ToByte(session_id & 0xFF);
									break;
								}
								result = 0;
							}
						}
					}
				}
				return result;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(stream);
				}
			}
		}

		/// <summary>
		/// Packs the last element of a stream as {tag, element, creator} for callbacks. A null
		/// stream gives {-1, default element, -1}.
		/// </summary>
		public object[] GetCallbackParameters(cTimeStream timestream)
		{
			cTimeElement result = default(cTimeElement);
			int tag = -1;
			int creator = -1;
			bool lockTaken = false;
			if (timestream != null)
			{
				try
				{
					Monitor.Enter(timestream, ref lockTaken);
					timestream.GetLastElement(ref tag, ref creator, ref result);
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(timestream);
					}
				}
			}
			return new object[3] { tag, result, creator };
		}

		/// <summary>
		/// Same as GetCallbackParameters with the given application id appended as a fourth item.
		/// </summary>
		public object[] GetCallbackParametersWithAppID(cTimeStream timestream, byte app_id)
		{
			cTimeElement result = default(cTimeElement);
			int tag = -1;
			int creator = -1;
			bool lockTaken = false;
			if (timestream != null)
			{
				try
				{
					Monitor.Enter(timestream, ref lockTaken);
					timestream.GetLastElement(ref tag, ref creator, ref result);
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(timestream);
					}
				}
			}
			return new object[4] { tag, result, creator, app_id };
		}

		/// <summary>
		/// Reads the element offset_from_last_offset back from the last one. It attaches the
		/// application whose session covered the element's First edge, or 0 when the stream is
		/// null.
		/// </summary>
		public object[] GetCallbackParametersWithAppID(cTimeStream timestream, int offset_from_last_offset)
		{
			cTimeElement result = default(cTimeElement);
			int tag = -1;
			int creator = -1;
			byte app_id = 0;
			bool lockTaken = false;
			if (timestream != null)
			{
				try
				{
					Monitor.Enter(timestream, ref lockTaken);
					timestream.GetLastElementWithOffset(ref tag, ref creator, ref result, offset_from_last_offset);
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(timestream);
					}
				}
				ulong first_edge = 0uL;
				// If the element has no First edge entry, the lookup is done for time 0.
				result.GetData<ulong>("First edge", ref first_edge);
				app_id = FindApplicationID(first_edge);
			}
			return new object[4] { tag, result, creator, app_id };
		}

		public void SetMuteUpdateCommunication(bool mute)
		{
			m_mute_update_communication = mute;
		}

		/// <summary>
		/// Resets the send side under m_transmit_lock, then m_session_list. Every queued session
		/// and the current one are finished with FINISHED_UNKNOWN_ERROR and woken, the queues are
		/// emptied, and the state returns to IDLE with sub id and counters at 0. It always returns
		/// true.
		/// </summary>
		internal bool InitTransmission()
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(m_transmit_lock, ref lockTaken);
				bool sessionLockTaken = false;
				try
				{
					Monitor.Enter(m_session_list, ref sessionLockTaken);
					m_sub_id = 0;
					for (int i = 0; i < 3; i++)
					{
						// Queues are created on the first call; later calls empty the existing
						// ones.
						if (m_session_list[i] == null)
						{
							m_session_list[i] = new Queue<cApplicationSession>();
						}
						else
						{
							foreach (cApplicationSession session in m_session_list[i])
							{
								session.m_result.SetResult(eSessionResult.FINISHED_UNKNOWN_ERROR);
								session.m_result.WakeUp();
							}
							m_session_list[i].Clear();
						}
					}
					if (m_current_session != null)
					{
						m_current_session.m_result.SetResult(eSessionResult.FINISHED_UNKNOWN_ERROR);
						m_current_session.m_result.WakeUp();
						m_current_session = null;
					}
					m_current_function = null;
					m_transmit_state = eTransmitStates.IDLE;
					m_transmit_timeout_timestamp = 0L;
					m_open_calls = 0;
				}
				finally
				{
					if (sessionLockTaken)
					{
						Monitor.Exit(m_session_list);
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(m_transmit_lock);
				}
			}
			return true;
		}

		internal bool UninitTransmission()
		{
			return InitTransmission();
		}

		/// <summary>
		/// Creates a session that waits for each answer and makes it the application's open
		/// session, replacing any earlier unstarted one. The caller gets its cSessionResult to wait
		/// on. It returns false for an unknown application id.
		/// </summary>
		public bool OpenNewApplicationSession(byte id, int session_retries, ref cSessionResult session_result)
		{
			cApplicationInfo applicationInfo = m_application_handler.GetApplicationInfo(id);
			if (applicationInfo != null)
			{
				applicationInfo.m_open_session = new cApplicationSession(applicationInfo.m_id, session_retries, wait_for_answers: true);
				session_result = applicationInfo.m_open_session.m_result;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same as OpenNewApplicationSession, but the session does not wait for answers and sends
		/// functions back to back.
		/// </summary>
		public bool OpenNewFastApplicationSession(byte id, int session_retries, ref cSessionResult session_result)
		{
			cApplicationInfo applicationInfo = m_application_handler.GetApplicationInfo(id);
			if (applicationInfo != null)
			{
				applicationInfo.m_open_session = new cApplicationSession(applicationInfo.m_id, session_retries, wait_for_answers: false, fast_sending: true);
				session_result = applicationInfo.m_open_session.m_result;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Moves the open session into the queue for session_priority, which must be below 3. The
		/// open session is detached first, so it cannot be started twice.
		/// </summary>
		public bool StartApplicationSession(byte id, int session_priority)
		{
			cApplicationInfo applicationInfo = m_application_handler.GetApplicationInfo(id);
			if (applicationInfo != null && applicationInfo.m_open_session != null && session_priority < 3)
			{
				cApplicationSession open_session = applicationInfo.m_open_session;
				applicationInfo.m_open_session = null;
				// An empty or already finished session is not queued. It is finished at once with
				// FINISHED_NO_VALID_SESSION and equal start and stop times, its waiter is woken,
				// and false is returned.
				if (open_session.IsSessionEmpty() || open_session.IsSessionFinished())
				{
					ulong currentTimestamp = GetCurrentTimestamp();
					open_session.m_result.SetStartTimestamp(currentTimestamp);
					open_session.m_result.SetStopTimestamp(currentTimestamp);
					open_session.m_result.SetResult(eSessionResult.FINISHED_NO_VALID_SESSION);
					open_session.m_result.WakeUp();
					return false;
				}
				bool lockTaken = false;
				try
				{
					Monitor.Enter(m_session_list, ref lockTaken);
					// Marked WAIT_FOR_START until Idle dequeues it and sets IS_RUNNING.
					open_session.m_result.SetResult(eSessionResult.WAIT_FOR_START);
					m_session_list[session_priority].Enqueue(open_session);
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(m_session_list);
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Negative values are stored as 0; values above the highest priority are stored unchanged.
		/// </summary>
		public void SetDefaultSessionParameters(int session_retries, int session_priority)
		{
			m_default_session_retries = ((session_retries >= 0) ? session_retries : 0);
			m_default_session_priority = ((session_priority >= 0) ? session_priority : 0);
		}

		public int GetNumberOfCommands()
		{
			if (m_probit_api != null)
			{
				// Functions still awaiting an answer in the sessions, plus the count reported by
				// the API.
				return m_open_calls + m_probit_api.GetNumberOfCommands();
			}
			return m_open_calls;
		}

		public int GetNumberOfOpenCalls()
		{
			return m_open_calls;
		}

		public int GetNumberOfClosedCalls()
		{
			if (m_probit_api != null)
			{
				return m_probit_api.GetNumberOfCommands();
			}
			return 0;
		}

		/// <summary>
		/// These block calls are forwarded to the API. While IsBlockActive is true,
		/// SendNextFunction neither waits for answers nor pauses between sends.
		/// </summary>
		public void BeginBlock()
		{
			if (m_probit_api != null)
			{
				m_probit_api.BeginBlock();
			}
		}

		public void CancelBlock()
		{
			if (m_probit_api != null)
			{
				m_probit_api.CancelBlock();
			}
		}

		public void EndBlock()
		{
			if (m_probit_api != null)
			{
				m_probit_api.EndBlock();
			}
		}

		/// <summary>
		/// When the application already has an open session, the functions are appended to it and
		/// it is left for the caller to start. Otherwise a session is opened, filled and started
		/// immediately with the given retries and priority. It returns false for an unknown id or
		/// an empty or null list.
		/// </summary>
		internal bool AddAPIFunctionsToApplicationSession(byte id, List<cAPIFunction> function_list, int default_session_retries, int default_session_priority, ref cSessionResult session_result)
		{
			cApplicationInfo applicationInfo = m_application_handler.GetApplicationInfo(id);
			if (applicationInfo != null && function_list != null && function_list.Count > 0)
			{
				bool success = true;
				if (applicationInfo.m_open_session != null)
				{
					foreach (cAPIFunction function in function_list)
					{
						success &= applicationInfo.m_open_session.AddFunction(function);
					}
					session_result = applicationInfo.m_open_session.m_result;
				}
				else
				{
					// The &= operators keep going after a failure, so the remaining functions are
					// still added and a start is still attempted.
					success &= OpenNewApplicationSession(id, default_session_retries, ref session_result);
					foreach (cAPIFunction function in function_list)
					{
						success &= applicationInfo.m_open_session.AddFunction(function);
					}
					success &= StartApplicationSession(id, default_session_priority);
					if (!success)
					{
						// Clears the open session so a failed attempt does not leave partly filled
						// functions to be reused on the next call.
						applicationInfo.m_open_session = null;
					}
				}
				return success;
			}
			return false;
		}

		/// <summary>
		/// Same flow as AddAPIFunctionsToApplicationSession, but a new session is opened as a fast
		/// session.
		/// </summary>
		internal bool AddAPIFunctionsToFastApplicationSession(byte id, List<cAPIFunction> function_list, int default_session_retries, int default_session_priority, ref cSessionResult session_result)
		{
			cApplicationInfo applicationInfo = m_application_handler.GetApplicationInfo(id);
			if (applicationInfo != null && function_list != null && function_list.Count > 0)
			{
				bool success = true;
				if (applicationInfo.m_open_session != null)
				{
					foreach (cAPIFunction function in function_list)
					{
						success &= applicationInfo.m_open_session.AddFunction(function);
					}
					session_result = applicationInfo.m_open_session.m_result;
				}
				else
				{
					success &= OpenNewFastApplicationSession(id, default_session_retries, ref session_result);
					foreach (cAPIFunction function in function_list)
					{
						success &= applicationInfo.m_open_session.AddFunction(function);
					}
					success &= StartApplicationSession(id, default_session_priority);
					if (!success)
					{
						applicationInfo.m_open_session = null;
					}
				}
				return success;
			}
			return false;
		}

		/// <summary>
		/// Any value other than OK or ERROR maps to UNKNOWN_ERROR.
		/// </summary>
		internal eAPICallResult GetAPICallResult(eProbitResult result)
		{
			switch (result)
			{
			case eProbitResult.OK:
				return eAPICallResult.OK;
			case eProbitResult.ERROR:
				return eAPICallResult.ERROR;
			default:
				return eAPICallResult.UNKNOWN_ERROR;
			}
		}

		/// <summary>
		/// Builds the next frame id from a sub id that is never 0 after the increment: 255 wraps to
		/// 0 and is bumped to 1. With id 0x05 and m_sub_id at 0x11, the result is 0x1205, and the
		/// API is told to use it.
		/// </summary>
		internal ushort SetFrameID(byte id)
		{
			m_sub_id++;
			if (m_sub_id == 0)
			{
				m_sub_id++;
			}
			ushort frame_id = Convert.ToUInt16(Convert.ToUInt16(m_sub_id) << 8 | id);
			m_probit_api.SetFrameID(frame_id);
			return frame_id;
		}

		/// <summary>
		/// The change id is the application id itself, widened to 16 bits.
		/// </summary>
		internal ushort GetChangeID(byte id)
		{
			return id;
		}

		internal int GetRetries()
		{
			return m_probit_api.GetRetries();
		}

		/// <summary>
		/// Flattens call parameters into sData entries. Null parameters are skipped, a
		/// List&lt;byte&gt; becomes one Param[i][j] entry per byte (an empty list becomes a single
		/// Param[i] entry), and a cDeviceData array becomes a length entry plus one entry per
		/// element.
		/// </summary>
		private List<sData> GetAPICallData(byte app_id, byte sub_id, string api_call_name, int api_retries, object[] parameters)
		{
			List<sData> list = cList<sData>.CreateList(new sData("AppID", app_id), new sData("SubID", sub_id), new sData("APIName", api_call_name), new sData("Retries", api_retries));
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i] == null)
				{
					continue;
				}
				if (parameters[i].GetType() == typeof(List<byte>))
				{
					List<byte> byte_list = parameters[i] as List<byte>;
					if (byte_list.Count == 0)
					{
						list.Add(new sData("Param[" + i + "]", parameters[i]));
						continue;
					}
					for (int j = 0; j < byte_list.Count; j++)
					{
						list.Add(new sData("Param[" + i + "][" + j + "]", byte_list[j]));
					}
				}
				else if (parameters[i].GetType() == typeof(cDeviceData[]))
				{
					cDeviceData[] device_data = (cDeviceData[])parameters[i];
					list.Add(new sData("List length", device_data.Length));
					for (int k = 0; k < device_data.Length; k++)
					{
						list.Add(new sData("List element[" + k + "]", device_data[k]));
					}
				}
				else
				{
					list.Add(new sData("Param[" + i + "]", parameters[i]));
				}
			}
			return list;
		}

		/// <summary>
		/// Calls the function's delegate, which fills in its frame id and retry count, then logs
		/// the call in stream 4 with a tag chosen by the call result. It returns true whenever the
		/// delegate was invoked, whatever the result, and false only when the command or its
		/// delegate is null.
		/// </summary>
		private bool SendCommand(byte id, cAPIFunction command, ulong current_timestamp)
		{
			if (command != null && command.m_function != null)
			{
				command.m_result = command.m_function(id, command.m_parameters, ref command.m_frame_id, ref command.m_api_retries);
				cTimeStream stream = m_timestream_handler.GetStream(4);
				// The sub id is read from m_current_function, and SendNextFunction always passes
				// that same object as command.
				List<sData> element_data = GetAPICallData(id, Convert.ToByte((m_current_function.m_frame_id >> 8) & 0xFF), command.m_name, command.m_api_retries, command.m_parameters);
				switch (command.m_result)
				{
				case eAPICallResult.OK:
				{
					if (stream != null)
					{
						bool lockTaken = false;
						try
						{
							Monitor.Enter(stream, ref lockTaken);
							stream.AddElement(current_timestamp, eTriggeredEventTag.TRIGGERED_EVENT_GEAR_FUNCTION_CALL, eCreator.RECEIVER, element_data);
						}
						finally
						{
							if (lockTaken)
							{
								Monitor.Exit(stream);
							}
						}
					}
					break;
				}
				case eAPICallResult.ERROR:
				{
					if (stream != null)
					{
						bool lockTaken = false;
						try
						{
							Monitor.Enter(stream, ref lockTaken);
							stream.AddElement(current_timestamp, eTriggeredEventTag.TRIGGERED_EVENT_GEAR_FUNCTION_CALL_ERROR, eCreator.RECEIVER, element_data);
						}
						finally
						{
							if (lockTaken)
							{
								Monitor.Exit(stream);
							}
						}
					}
					break;
				}
				default:
				{
					if (stream != null)
					{
						bool lockTaken = false;
						try
						{
							Monitor.Enter(stream, ref lockTaken);
							stream.AddElement(current_timestamp, eTriggeredEventTag.TRIGGERED_EVENT_GEAR_FUNCTION_CALL_UNKNOWN_ERROR, eCreator.RECEIVER, element_data);
						}
						finally
						{
							if (lockTaken)
							{
								Monitor.Exit(stream);
							}
						}
					}
					break;
				}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs until m_transmit_thread_active is false. Each pass holds m_transmit_lock, refreshes
		/// m_open_calls, performs one step of the state machine and sleeps about 1 ms. Steps that
		/// call Idle, WakeUp or Retry may chain into further states within the same pass.
		/// </summary>
		private void TransmitThread()
		{
			Thread.CurrentThread.Name = "CHT Thread";
			m_transmit_timeout_timestamp = 0L;
			while (m_transmit_thread_active)
			{
				bool lockTaken = false;
				try
				{
					Monitor.Enter(m_transmit_lock, ref lockTaken);
					int open_calls = 0;
					bool sessionLockTaken = false;
					try
					{
						Monitor.Enter(m_session_list, ref sessionLockTaken);
						// Counted under m_session_list, so the queues cannot change while they are
						// enumerated.
						foreach (Queue<cApplicationSession> queue in m_session_list)
						{
							foreach (cApplicationSession session in queue)
							{
								foreach (cAPIFunction session_api in session.m_session_api_list)
								{
									if (session_api.m_answer_result == eAPICallbackResult.UNKNOWN_ERROR)
									{
										open_calls++;
									}
								}
							}
						}
						if (m_current_session != null)
						{
							foreach (cAPIFunction session_api in m_current_session.m_session_api_list)
							{
								if (session_api.m_answer_result == eAPICallbackResult.UNKNOWN_ERROR)
								{
									open_calls++;
								}
							}
						}
					}
					finally
					{
						if (sessionLockTaken)
						{
							Monitor.Exit(m_session_list);
						}
					}
					m_open_calls = open_calls;
					switch (m_transmit_state)
					{
					// An unrecognised state falls back to IDLE.
					default:
					{
						m_transmit_state = eTransmitStates.IDLE;
						break;
					}
					case eTransmitStates.IDLE:
						Idle();
						break;
					case eTransmitStates.SEND_NEXT_FUNCTION:
						// The next function waits until more than 30 delta units have passed since
						// m_send_next_timeout_timestamp.
						if (cTime.GetDelta(cTime.eDeltaFormat.MICROSECONDS_10000, m_send_next_timeout_timestamp) > 30)
						{
							SendNextFunction();
						}
						break;
					case eTransmitStates.WAIT_FOR_ANSWER:
					{
						// The wait grows with the retry count the API reported. With m_api_retries
						// 2, the limit is (2 + 10) * 1000 = 12000 delta units, after which RETRY
						// is handled on the next pass.
						long timeout = (m_current_function.m_api_retries + 10) * 1000;
						if (cTime.GetDelta(cTime.eDeltaFormat.MICROSECONDS_10000, m_transmit_timeout_timestamp) > timeout)
						{
							m_transmit_state = eTransmitStates.RETRY;
						}
						else
						{
							m_transmit_state = eTransmitStates.WAIT_FOR_ANSWER;
						}
						break;
					}
					case eTransmitStates.WAKE_UP_APP:
						WakeUp();
						break;
					case eTransmitStates.RETRY:
						Retry();
						break;
					}
				}
				finally
				{
					if (lockTaken)
					{
						Monitor.Exit(m_transmit_lock);
					}
				}
				if (m_transmit_thread_active)
				{
					// The 1 ms sleep is the loop's only pacing; the delays above are measured
					// against cTime.
					Thread.Sleep(1);
				}
			}
		}

		/// <summary>
		/// Dequeues one session from the highest non-empty priority and starts it, with its start
		/// timestamp set and the send delay timer running. With every queue empty the state stays
		/// IDLE.
		/// </summary>
		private void Idle()
		{
			bool found = false;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(m_session_list, ref lockTaken);
				// The found flag stops further dequeues once one session is taken; if queues 2 and
				// 0 both hold sessions, only the one in queue 2 is taken.
				for (int priority = 2; priority >= 0; priority--)
				{
					if (!found && m_session_list[priority].Count > 0)
					{
						m_current_session = m_session_list[priority].Dequeue();
						found = true;
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(m_session_list);
				}
			}
			if (found && m_current_session != null)
			{
				m_current_session.m_result.SetStartTimestamp(GetCurrentTimestamp());
				m_current_session.m_result.SetResult(eSessionResult.IS_RUNNING);
				m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MICROSECONDS_10000);
				m_transmit_state = eTransmitStates.SEND_NEXT_FUNCTION;
			}
			else
			{
				m_transmit_state = eTransmitStates.IDLE;
			}
		}

		/// <summary>
		/// Sends functions of the current session until one must be waited on, an error occurs or
		/// the session ends. It loops without delay only for fast sessions or while a block is
		/// active. With no current session it drops to Idle.
		/// </summary>
		private void SendNextFunction()
		{
			ulong currentTimestamp = GetCurrentTimestamp();
			if (m_current_session != null)
			{
				bool send_next = true;
				while (send_next)
				{
					send_next = false;
					// A session with nothing left to send finishes with FINISHED_OK and releases
					// its waiter.
					if (m_current_session.IsSessionFinished())
					{
						m_current_session.m_result.SetStopTimestamp(currentTimestamp);
						m_current_session.m_result.SetResult(eSessionResult.FINISHED_OK);
						m_transmit_state = eTransmitStates.WAKE_UP_APP;
						WakeUp();
						break;
					}
					m_current_function = null;
					m_current_session.GetNextFunction(ref m_current_function);
					// A missing function or delegate ends the session with FINISHED_APICALL_ERROR.
					if (!SendCommand(m_current_session.m_id, m_current_function, currentTimestamp))
					{
						m_current_session.m_result.SetStopTimestamp(currentTimestamp);
						m_current_session.m_result.SetResult(eSessionResult.FINISHED_APICALL_ERROR);
						m_transmit_state = eTransmitStates.WAKE_UP_APP;
						WakeUp();
						break;
					}
					bool block_active = false;
					if (m_probit_api != null)
					{
						block_active = m_probit_api.IsBlockActive();
					}
					switch (m_current_function.m_result)
					{
					default:
					{
						m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MICROSECONDS_10000);
						m_transmit_state = eTransmitStates.SEND_NEXT_FUNCTION;
						// A result that is neither OK nor ERROR is treated like a send that needs
						// no answer.
						send_next = m_current_session.m_fast_sending || block_active;
						break;
					}
					case eAPICallResult.OK:
					{
						// A session that waits for answers stops here until AnswerReceiveEvent or
						// the timeout moves the state on. Continue exits the loop because
						// send_next is still false.
						if (m_current_session.m_wait_for_answers && !block_active)
						{
							m_transmit_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MICROSECONDS_10000);
							m_transmit_state = eTransmitStates.WAIT_FOR_ANSWER;
							continue;
						}
						// A call sent without waiting is logged as returned OK at once, with no
						// frame data and null result data.
						List<sData> element_data = GetAPICallResultData(m_current_session.m_id, 0, null, -1, m_current_function.m_name);
						cTimeStream stream = m_timestream_handler.GetStream(4);
						object[] result_data = null;
						if (stream != null)
						{
							bool lockTaken = false;
							try
							{
								Monitor.Enter(stream, ref lockTaken);
								stream.AddElement(currentTimestamp, eTriggeredEventTag.TRIGGERED_EVENT_GEAR_FUNCTION_RETURNED_OK, eCreator.RECEIVER, element_data);
								result_data = null;
							}
							finally
							{
								if (lockTaken)
								{
									Monitor.Exit(stream);
								}
							}
						}
						m_current_function.m_result_data = result_data;
						m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MICROSECONDS_10000);
						m_transmit_state = eTransmitStates.SEND_NEXT_FUNCTION;
						send_next = m_current_session.m_fast_sending || block_active;
						break;
					}
					// A failed call goes to RETRY, which the next pass of the thread handles.
					case eAPICallResult.ERROR:
						m_transmit_state = eTransmitStates.RETRY;
						break;
					}
				}
			}
			else
			{
				m_transmit_state = eTransmitStates.IDLE;
				Idle();
			}
		}

		/// <summary>
		/// Releases the waiter of the current session, forgets that session, and calls Idle, which
		/// may start the next queued session.
		/// </summary>
		private void WakeUp()
		{
			if (m_current_session != null)
			{
				m_current_session.m_result.WakeUp();
				m_current_session = null;
			}
			m_transmit_state = eTransmitStates.IDLE;
			Idle();
		}

		/// <summary>
		/// Restarts the current session when RetrySession allows it. Otherwise the session is
		/// finished with a result derived from the last function and woken. With no current session
		/// the state returns to Idle.
		/// </summary>
		private void Retry()
		{
			ulong currentTimestamp = GetCurrentTimestamp();
			if (m_current_session != null)
			{
				// After a successful retry the session resumes from SEND_NEXT_FUNCTION after the
				// usual 30-unit delay.
				if (m_current_session.RetrySession())
				{
					m_send_next_timeout_timestamp = cTime.GetNow(cTime.eDeltaFormat.MICROSECONDS_10000);
					m_transmit_state = eTransmitStates.SEND_NEXT_FUNCTION;
					return;
				}
				m_current_session.m_result.SetStopTimestamp(currentTimestamp);
				if (m_current_function != null)
				{
					switch (m_current_function.m_result)
					{
					// A call that was sent but got no answer (answer result still UNKNOWN_ERROR,
					// or TIMEOUT) finishes as FINISHED_TIMEOUT. Any other answer gives
					// FINISHED_ERROR.
					case eAPICallResult.OK:
						switch (m_current_function.m_answer_result)
						{
						case eAPICallbackResult.UNKNOWN_ERROR:
							m_current_session.m_result.SetResult(eSessionResult.FINISHED_TIMEOUT);
							break;
						case eAPICallbackResult.TIMEOUT:
							m_current_session.m_result.SetResult(eSessionResult.FINISHED_TIMEOUT);
							break;
						default:
							m_current_session.m_result.SetResult(eSessionResult.FINISHED_ERROR);
							break;
						}
						break;
					case eAPICallResult.ERROR:
						m_current_session.m_result.SetResult(eSessionResult.FINISHED_APICALL_ERROR);
						break;
					default:
						m_current_session.m_result.SetResult(eSessionResult.FINISHED_UNKNOWN_ERROR);
						break;
					}
					m_transmit_state = eTransmitStates.WAKE_UP_APP;
					WakeUp();
				}
				else
				{
					// With no function recorded, the session ends as FINISHED_ERROR.
					m_current_session.m_result.SetResult(eSessionResult.FINISHED_ERROR);
					m_transmit_state = eTransmitStates.WAKE_UP_APP;
					WakeUp();
				}
			}
			else
			{
				m_transmit_state = eTransmitStates.IDLE;
				Idle();
			}
		}
	}
}
