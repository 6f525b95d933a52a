/*
 * Declares the data model for a layered trace view. sPixel holds one segment for each of the four
 * layers named in eLayer. Each segment pairs a classification enum with a reference index range,
 * plus timing and data specific to its layer. Every enum reserves zero for UNKNOWN or NONE, so a
 * default-initialised sPixel reads as unclassified on every layer.
 */
using System;


namespace ProbitBench.Bitscope
{
	#region Enumerations
	//--------------------------------------------------------------------------------
	internal enum eFrame { UNKNOWN=0, BF, FF, FF24, FF32, UF, FE, COM }
	internal enum eLayer { NONE=0, LEVEL, SESSION, FRAME, TIME_EVENT }
	internal enum eLevel { UNKNOWN=0, OVERFLOW, LOW, HIGH, HIGH_AND_LOW }
	internal enum eSession { UNKNOWN=0, SYSTEM, APPLICATION, SYSTEM_AND_APPLICATION }
	internal enum eTimeEvent { UNKNOWN=0, EVENT, MULTIPLE_EVENTS }
	#endregion

	//--------------------------------------------------------------------------------
	internal struct sPixel
	{
		/// <summary>
		/// These are struct fields, so a segment assigned out of an sPixel is a copy, and changing
		/// that copy leaves the pixel unchanged.
		/// </summary>
		internal sLevelSegment		level;
		internal sSessionSegment	session;
		internal sFrameSegment		frame;
		internal sTimeEventSegment	timeevent;
	}

	//--------------------------------------------------------------------------------
	internal struct sLevelSegment
	{
		internal eLevel		level;

		/// <summary>
		/// Every segment type carries this start/end index pair; ref_first_found_index belongs only
		/// to level segments.
		/// </summary>
		internal int		ref_start_index;
		internal int		ref_end_index;
		internal int		ref_first_found_index;
		internal long		start_time;
	}

	//--------------------------------------------------------------------------------
	internal struct sSessionSegment
	{
		internal eSession	session;

		internal int		ref_start_index;
		internal int		ref_end_index;
	}

	//--------------------------------------------------------------------------------
	internal struct sFrameSegment
	{
		internal eFrame		frame;

		internal int		ref_start_index;
		internal int		ref_end_index;

		internal uint		frame_data;
		internal sbyte		frame_data_size;

		internal long		start_timestamp;
		internal long		duration;
		internal ulong		delta;

		/// <summary>
		/// Nullable, so null marks an absent time, distinct from any DateTime value.
		/// </summary>
		internal DateTime?	time;

		internal int?		ff_device_type;
		internal uint		bf_prev_frame_data;
		internal sbyte		bf_prev_frame_data_size;
		internal int?		bf_prev_frame_device_type;

		/// <summary>
		/// Validity flags are split by edition (ed1, ed2) and by role, and a default segment has
		/// all of them false.
		/// </summary>
		internal bool		valid_receiver_ed1_logical_bits;
		internal bool		valid_receiver_ed1_bit_timings;
		internal bool		valid_transmitter_ed1_bit_timings;
		internal bool		valid_receiver_ed1_interframe_timing;
		internal bool		valid_transmitter_ed1_interframe_timing;

		internal bool		valid_receiver_ed2_bit_timings;
		internal bool		valid_transmitter_ed2_bit_timings;
		internal bool		valid_multi_transmitter_ed2_bit_timings;
		internal bool		valid_receiver_ed2_interframe_timing;
		internal bool		valid_transmitter_ed2_interframe_timing;
		internal bool		valid_multi_transmitter_ed2_interframe_timing;

		internal long		bit_time_violation_start_time;
		internal long		bit_time_violation_duration;
	};

	//--------------------------------------------------------------------------------
	internal struct sTimeEventSegment
	{
		internal eTimeEvent time_event;

		internal int ref_start_index;
		internal int ref_end_index;

		internal long start_time;
		internal long detection_duration;
		/// <summary>
		/// The event source is typed by the shared ProbitConstants time-event enum.
		/// </summary>
		internal ProbitConstants.Probit.Defines.cTimeEventEnums.eEventSource event_source;
		internal uint event_data;
	}
}
