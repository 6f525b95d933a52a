/*
 * Frames a byte stream for measurement communication by handing it to a cStreamTransceiver, which
 * calls back into ProofReceiveCallback to cut candidate frames from buffered bytes and into
 * ReceiveCallback to decode a cut frame and pass it to the API frame callback. InitTransceiver
 * must run before any traffic. Both callbacks do nothing and return null until it has run, and
 * again after either uninit method. Checksum errors and bytes dropped while resynchronising are
 * counted, and GetCommunicationCounter reports them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MeasurementAPI.Global.Defines;
using MeasurementAPI.StreamTransceiver;

namespace MeasurementAPI.TMCL
{
	internal class cTMCLCommunication : iMeasurementCommunication
	{
		cStreamTransceiver m_stream_transceiver;
		bool m_stream_initialized;
		/// <summary>
		/// Both API callbacks are set in InitTransceiver and cleared to null by either uninit
		/// method.
		/// </summary>
		dMeasurementFrameReceive m_api_frame_receive_callback;
		dMeasurementDirectReceive m_api_direct_receive_callback;
		/// <summary>
		/// Incremented for each failed checksum that cTMCLFrame.FromBytes reports during frame
		/// search; ClearCommunicationCounter resets it.
		/// </summary>
		int m_checksum_error_counter;
		/// <summary>
		/// Counts bytes dropped from the front of the buffer while searching for a frame start.
		/// </summary>
		int m_sync_counter;

		//=====================================================================
		public bool InitTransceiver(Stream stream, dMeasurementFrameReceive api_frame_receive_callback, cStreamTransceiver.dErrorNotification error_callback, dMeasurementDirectReceive api_direct_receive_callback)
		{
			// Any earlier transceiver is stopped and its callbacks dropped first, so a repeated
			// call replaces the old session. A null stream still leaves the object uninitialised.
			this.UninitTransceiver();

			if (stream == null)
				return false;

			m_api_frame_receive_callback = api_frame_receive_callback;
			m_api_direct_receive_callback = api_direct_receive_callback;
			// The same stream serves as both input and output.
			m_stream_transceiver = new cStreamTransceiver(stream, stream, this.ReceiveCallback, this.ProofReceiveCallback, error_callback);
			m_stream_transceiver.StartTransceive();
			m_stream_initialized = true;

			return true;
		}

		//=====================================================================
		public bool UninitTransceiver()
		{
			m_api_frame_receive_callback = null;
			m_api_direct_receive_callback = null;

			if (m_stream_transceiver != null)
				m_stream_transceiver.StopTransceive();

			m_stream_transceiver = null;
			m_stream_initialized = false;

			return true;
		}

		//=====================================================================
		public bool ExceptionUninitTransceiver()
		{
			m_api_frame_receive_callback = null;
			m_api_direct_receive_callback = null;

			if (m_stream_transceiver != null)
				m_stream_transceiver.StopTransceive();

			// In addition to what UninitTransceiver does, this keeps the finalizer of the stopped
			// transceiver from running.
			if (m_stream_transceiver != null)
				GC.SuppressFinalize(m_stream_transceiver);

			m_stream_transceiver = null;
			m_stream_initialized = false;

			return true;
		}

		//=====================================================================
		public bool FlushTransceiver()
		{
			if (m_stream_transceiver != null)
			{
				m_stream_transceiver.FlushStreams();
				return true;
			}
			return false;
		}

		//=====================================================================
		public int? GetSerialNumber()
		{
			// This channel never supplies a serial number.
			return null;
		}

		//=====================================================================
		public bool SendData(List<byte> data)
		{
			return ((m_stream_transceiver != null) && m_stream_transceiver.TransmitData(data));
		}

		//=====================================================================
		public bool SendData(byte[] data)
		{
			bool ret = false;

			if (data != null)
			{
				// The array is copied into a list because TransmitData takes a List; null data
				// returns false without sending.
				List<byte> list = new List<byte>(data);
				if (m_stream_transceiver != null)
					ret = m_stream_transceiver.TransmitData(list);
			}
			return ret;
		}

		//=====================================================================
		public bool MeasureStopNotificiation()
		{
			// Nothing needs stopping here, so this always reports success.
			return true;
		}

		//=====================================================================
		public void ClearCommunicationCounter()
		{
			m_checksum_error_counter = 0;
			m_sync_counter = 0;
		}

		//=====================================================================
		public void GetCommunicationCounter(ref int checksum_errors, ref int sync)
		{
			sync = m_sync_counter;
			checksum_errors = m_checksum_error_counter;
		}

		//=====================================================================
		private bool? ProofReceiveCallback(List<byte> data, List<byte> tail_data)
		{
			if ((data != null) && (tail_data != null) && m_stream_initialized)
			{
				// This is the last byte the buffer held on entry, captured before the search loop
				// can shorten the list.
				byte? lastByte = null;
				if (data.Count > 0)
					lastByte = data[data.Count - 1];

				bool frameFound = false;
				while (data.Count > 0 && !frameFound)
				{
					bool isResponse = false;
					bool checksumError = false;

					// FromBytes is called with false here and with true in ReceiveCallback.
					cTMCLFrame frame = cTMCLFrame.FromBytes(data, false, ref isResponse, ref checksumError);

					if (checksumError)
						m_checksum_error_counter++;

					if (frame != null)
					{
						frameFound = true;
						SplitList(data, tail_data, frame.m_frame_length);
					}
					else if (isResponse)
					{
						m_sync_counter++;
						data.RemoveAt(0);
					}
					else
						break;
				}

				if (lastByte != null && m_api_direct_receive_callback != null)
				{
					List<byte> tailList = null;
					// After a split, data holds only the frame bytes, so the direct callback gets
					// a copy of the frame, or null if no frame was found.
					if (frameFound)
						tailList = SupportLibrary.List.cList<byte>.CopyList(data);
					m_api_direct_receive_callback.Invoke((byte)lastByte, tailList);
				}

				// The result is true when a frame was cut, false when more bytes are needed, and
				// null if the arguments are null or the transceiver is not initialised.
				return frameFound;
			}
			return null;
		}

		//=====================================================================
		private bool? ReceiveCallback(List<byte> data)
		{
			if ((data != null) && m_stream_initialized)
			{
				bool isResponse = false;
				bool checksumError = false;

				cTMCLFrame frame = cTMCLFrame.FromBytes(data, true, ref isResponse, ref checksumError);
				if (frame != null)
				{
					// The delegate is read once into a local, so the null check and the call use
					// the same delegate even if an uninit method clears the field in between.
					dMeasurementFrameReceive callback = m_api_frame_receive_callback;
					if (callback != null)
					{
						return callback(frame);
					}
					// A valid frame with no registered callback still counts as consumed.
					return true;
				}

				return false;
			}

			return null;
		}

		//=====================================================================
		private bool SplitList(List<byte> data, List<byte> tail_data, int length)
		{
			if ((data != null) && (tail_data != null))
			{
				if (data.Count > 0 && length > 0)
				{
					SupportLibrary.List.cList<byte>.CopyList(data, length, tail_data);
					// This keeps only the first length bytes. For example, 10 bytes with length 7
					// means RemoveRange(7, 3) leaves 7 bytes, and the other 3 go to tail_data
					// through CopyList.
					data.RemoveRange(length, data.Count - length);
					data.TrimExcess();
					tail_data.TrimExcess();
				}
			}

			return true;
		}
	}
}
