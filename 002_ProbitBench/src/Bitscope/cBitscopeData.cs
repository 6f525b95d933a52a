using System;

using SupportLibrary.Numbers;

using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using ProbitConstants.DALI.Timings;

using CommunicationHandler;
using CommunicationHandler.TimeStream;

namespace Bitscope
	{
	/// <summary>
	/// Holds three captured streams for the single capture shown by the viewer, plus the time range
	/// currently loaded. All members are static, so every caller shares one range and one set of
	/// streams.
	/// </summary>
	internal static class cBitscopeData
		{
		//********************************************************************************
		//
		// Members area
		//
		//********************************************************************************
		// Work variables.
		private static cTimeStream m_timingstream;
		private static cTimeStream m_sessionstream;
		private static cTimeStream m_framestream;

		private static Int64 m_absolute_start_time;
		private static Int64 m_absolute_duration;
		private static Int64 m_absolute_stop_time;

		//********************************************************************************
		//
		// Methods area
		//
		//********************************************************************************
		/// <param name="com_handler"></param>
		public static void Init ( cCommunicationHandler com_handler )
			{
			// Resetta tutto.
			Uninit ( );

			if ( com_handler != null ) // Se il parametro riferisce l'instanza Master, carica le streams.
				{
				// Stream numbers as used here: 0 holds the level edges, 3 the session edges and 1
				// the decoded frames. Changing these numbers swaps which layer each Get...Segment
				// method reads.
				m_timingstream = com_handler.m_timestream_handler.GetStream ( 0 );
				m_sessionstream = com_handler.m_timestream_handler.GetStream ( 3 );
				m_framestream = com_handler.m_timestream_handler.GetStream ( 1 );
				}
			else // Se il parametro riferisce l'instanza Slave, le streams e i dati riamengono azzerate.
				{
				// With no handler the streams stay null. LoadData then leaves the zeroed range
				// alone, and every segment query returns false.
				m_timingstream = null;
				m_sessionstream = null;
				m_framestream = null;

				m_absolute_start_time = 0;
				m_absolute_stop_time = 0;
				m_absolute_duration = 0;
				}

			// This fills the range only when a timing stream is present. The range always comes
			// from the timing stream, even for the session and frame layers.
			LoadData ( );
			}

		public static void Uninit ( )
			{
			m_timingstream = null;
			m_sessionstream = null;
			m_framestream = null;

			m_absolute_start_time = 0;
			m_absolute_stop_time = 0;
			m_absolute_duration = 0;
			}

		//********************************************************************************
		public static void LoadData ( )
			{
			// With no timing stream the previous range is left as it is. Init and Uninit have
			// already zeroed it.
			if ( m_timingstream != null )
				{
				cTimeElement start_element = new cTimeElement ( );
				cTimeElement stop_element = new cTimeElement ( );

				if ( m_timingstream.GetFirstElement ( ref start_element ) && m_timingstream.GetLastElement ( ref stop_element ) )
					{
					// Convert.ToInt64 throws OverflowException if a stored time is above
					// Int64.MaxValue.
					m_absolute_start_time = Convert.ToInt64 ( start_element.GetTime ( ) );
					m_absolute_stop_time = Convert.ToInt64 ( stop_element.GetTime ( ) );
					m_absolute_duration = m_absolute_stop_time - m_absolute_start_time;
					}
				else // Se lo stream esiste, ma non ci sono dati.
					{
					// A stream with no elements gives an empty range. Every window then fails the
					// range test unless it is exactly zero to zero.
					m_absolute_start_time = 0;
					m_absolute_stop_time = 0;
					m_absolute_duration = 0;
					}
				}
			}

		/// <summary>
		/// Carica gli zoom specificati.
		/// </summary>
		/// <param name="start_time">
		/// Start in nanosecondi.
		/// </param>
		/// <param name="duration">
		/// Durata in nanosecondi.
		/// </param>
		public static void LoadData ( Int64 start_time, Int64 duration )
			{
			// The full capture range is reloaded first, so each zoom is clamped against the whole
			// capture and not against the previous zoom. Zooming in twice therefore never narrows
			// the result cumulatively.
			LoadData ( );

			// Stop in nanosecondi.
			Int64 stop_time = start_time + duration;

			// Relativizza/Limita lo start. Rende/lascia lo stesso start per chi non ha causa di variazione.
			if ( start_time < m_absolute_start_time )
				start_time = m_absolute_start_time;

			// Relativizza/Limita lo stop. Rende/lascia lo stesso stop per chi non ha causa di variazione.
			if ( stop_time > ( m_absolute_start_time + m_absolute_duration ) )
				stop_time = m_absolute_stop_time;

			// After this the zoom replaces the absolute range. Later segment queries reject any
			// window outside the zoom.
			m_absolute_start_time = start_time;
			m_absolute_stop_time = stop_time;
			m_absolute_duration = m_absolute_stop_time - m_absolute_start_time;
			}

		//********************************************************************************
		public static Int64 GetAbsoluteStartTime ( )
			{
			return m_absolute_start_time;
			}

		public static Int64 GetAbsoluteDuration ( )
			{
			return m_absolute_duration;
			}

		//********************************************************************************
		/// <summary>
		/// Ritorna informazioni sul segmento del livello specificato. Il segmento è l'intervallo di tempo compreso tra
		/// i due estremi.
		/// Se esiste solo il primo estremo, l'intero intervallo è occupato dal segmento avente lo stesso livello di
		/// detto estremo.
		/// Se esistono entrmbi gli estremi, la somma di tutti i segmenti è pari all'intero intervallo, a patto che
		/// tra i due estremi non siano presenti posizioni di overflow dell'intervallo.
		/// Se esiste solo il secondo estremo, l'intero intervallo è occupato dal segmento avente livello opposto a
		/// quello di detto estremo.
		/// Se non c'è alcuno dei due estremi, l'intero intervallo è occupato da un segmento con livello overflow.
		/// </summary>
		/// <param name="start_time">
		/// Start in nanosecondi.
		/// </param>
		/// <param name="duration">
		/// Durata in nanosecondi.
		/// </param>
		/// <param name="segment">
		/// Ritorna le informazioni sul segmento.
		/// </param>
		/// <returns>
		/// True se almeno un estremo di transizione è presente. Altrimenti false.
		/// </returns>
		public static bool GetLevelSegment ( Int64 start_time, Int64 duration, ref sLevelSegment segment )
			{
			// UNKNOWN with ref_index -1 is what the caller gets back when the window is rejected
			// or no element is found.
			segment.level = eLevel.UNKNOWN;
			segment.ref_index = -1;

			if ( m_timingstream != null )
				{
				// Stop.
				Int64 stop_time = start_time + duration;

				// Verifica che non stia richiedendo dati in fasce temporali non ancora acquisite/presenti nello stream.
				if ( start_time >= m_absolute_start_time && stop_time >= m_absolute_start_time
				 && start_time <= m_absolute_stop_time && stop_time <= m_absolute_stop_time )
					{
					bool is_ok = true;
					bool edge_present = false;
					cTimeElement start_element = new cTimeElement ( );
					cTimeElement current_element = new cTimeElement ( );
					int zero_index = m_timingstream.GetZeroIndexOfTime ( Convert.ToUInt64 ( start_time ) );
					// If no element exists at this index, edge_present stays false. The method
					// then returns false with the level still UNKNOWN.
					if ( m_timingstream.GetElementByZeroIndex ( zero_index, ref start_element ) )
						{
						edge_present = true;
						eTimingTag start_tag = ( eTimingTag ) start_element.GetTag ( );
						// The element lies inside the window and gives the level of its own edge.
						if ( Convert.ToInt64 ( start_element.GetTime ( ) ) >= start_time ) // Se il campione di analisi fa parte del segmento.
							{
							if ( start_tag == eTimingTag.LOW_EDGE )
								{
								segment.level = eLevel.LOW;
								segment.ref_index = zero_index;
								}
							else if ( start_tag == eTimingTag.HIGH_EDGE )
								{
								segment.level = eLevel.HIGH;
								segment.ref_index = zero_index;
								}
							else if ( start_tag == eTimingTag.HIGH_AND_LOW_EDGE )
								{
								segment.level = eLevel.HIGH_AND_LOW;
								// HIGH_AND_LOW and OVERFLOW are final. The method returns at once,
								// and no single element is referenced.
								segment.ref_index = -1;
								return edge_present;
								}
							// Posizione di overflow: la fine delle acquisizioni è quella inferiore dell'intervallo.
							else
								{
								segment.level = eLevel.OVERFLOW;

								// L'overflow completo non ha analizzato alcun elemento.
								segment.ref_index = -1;
								return edge_present;
								}
							}
						else if ( start_tag == eTimingTag.LOW_EDGE )
							{
							segment.level = eLevel.LOW;
							segment.ref_index = zero_index;
							}
						else if ( start_tag == eTimingTag.HIGH_EDGE )
							{
							segment.level = eLevel.HIGH;
							segment.ref_index = zero_index;
							}
				
						zero_index++;

						// The loop tests the time of the previous element. As a result, exactly
						// one element past stop_time is still read, and the level can be inferred
						// from it.
						while ( Convert.ToInt64 ( start_element.GetTime ( ) ) <= stop_time && is_ok != false )
							{
							// A failed read ends the loop at the end of the stream. The result so
							// far is kept.
							is_ok &= m_timingstream.GetElementByZeroIndex ( zero_index, ref current_element );

							if ( is_ok )
								{
								eTimingTag tag = ( eTimingTag ) current_element.GetTag ( );
								if ( Convert.ToInt64 ( current_element.GetTime ( ) ) <= stop_time ) // Se il campione di analisi fa parte del segmento.
									{
									// The first in-window edge fixes the level. Later edges can
									// only widen it to HIGH_AND_LOW or OVERFLOW.
									if ( segment.level == eLevel.UNKNOWN )
										{
										if ( tag == eTimingTag.LOW_EDGE )
											{
											segment.level = eLevel.LOW;
											segment.ref_index = zero_index;
											}
										else if ( tag == eTimingTag.HIGH_EDGE )
											{
											segment.level = eLevel.HIGH;
											segment.ref_index = zero_index;
											}
										else if ( tag == eTimingTag.HIGH_AND_LOW_EDGE )
											{
											segment.level = eLevel.HIGH_AND_LOW;
											segment.ref_index = -1;
											return edge_present;
											}
										// Posizione di overflow: la fine delle acquisizioni è quella inferiore dell'intervallo.
										else
											{
											segment.level = eLevel.OVERFLOW;

											// L'overflow completo non ha analizzato alcun elemento.
											segment.ref_index = -1;
											return edge_present;
											}
										}
									else if ( segment.level == eLevel.LOW )
										{
										// A setup, start or stop edge inside a window that holds a
										// single level makes the whole window OVERFLOW.
										if ( tag == eTimingTag.SETUP_EDGE || tag == eTimingTag.START_EDGE || tag == eTimingTag.STOP_EDGE )
											{
											segment.level = eLevel.OVERFLOW;
											segment.ref_index = -1;
											return edge_present;
											}
										else if ( tag == eTimingTag.HIGH_EDGE || tag == eTimingTag.HIGH_AND_LOW_EDGE )
											{
											// An opposite edge in the same window means both
											// levels are present. No single element can be
											// referenced.
											segment.level = eLevel.HIGH_AND_LOW;
											segment.ref_index = -1;
											return edge_present;
											}
										}
									else if ( segment.level == eLevel.HIGH )
										{
										if ( tag == eTimingTag.SETUP_EDGE || tag == eTimingTag.START_EDGE || tag == eTimingTag.STOP_EDGE )
											{
											segment.level = eLevel.OVERFLOW;
											segment.ref_index = -1;
											return edge_present;
											}
										else if ( tag == eTimingTag.LOW_EDGE || tag == eTimingTag.HIGH_AND_LOW_EDGE )
											{
											segment.level = eLevel.HIGH_AND_LOW;
											segment.ref_index = -1;
											return edge_present;
											}
										}
									else if ( segment.level == eLevel.HIGH_AND_LOW )
										{
										// HIGH_AND_LOW never returns to a single level. Only a
										// setup, start or stop edge can still change it.
										if ( tag == eTimingTag.SETUP_EDGE || tag == eTimingTag.START_EDGE || tag == eTimingTag.STOP_EDGE )
											{
											segment.level = eLevel.OVERFLOW;
											// Tutti gli elementi sono stati analizzati e non hanno generato overflow.
											// Il riferimento per overflow non è necessario.
											segment.ref_index = -1;
											return edge_present;
											}
										}
									else if ( segment.level == eLevel.OVERFLOW ) // Per sicurezza. Questa condizione, se entrata, non permette di uscire.
										{}
									}
								// Posizione di overflow: la fine delle acquisizioni è quella inferiore dell'intervallo.
								else
									{
									// The element lies after the window. If no level was found
									// yet, the window holds the level that precedes this edge,
									// which is the opposite of it. For example, a HIGH_EDGE after
									// stop_time means the window was LOW.
									if ( segment.level == eLevel.UNKNOWN )
										{
										if ( tag == eTimingTag.HIGH_EDGE )
											{
											segment.level = eLevel.LOW;
											segment.ref_index = zero_index;
											}
										else if ( tag == eTimingTag.LOW_EDGE )
											{
											segment.level = eLevel.HIGH;
											segment.ref_index = zero_index;
											}
										}
									}

								// Advancing start_element is what lets the loop condition
								// eventually fail once an element beyond stop_time has been read.
								start_element = current_element;
								}

							zero_index++;
							}
						}				

					return edge_present;
					}
				}

			return false;			
			}

		/// <summary>
		/// Ritorna informazioni sul segmento della sessione specificata.
		/// Il segmento è l'intervallo di tempo compreso tra i due estremi.
		/// Se esiste solo il primo estremo, l'intero intervallo è occupato dal segmento avente la stessa sessione di
		/// detto estremo.
		/// Se esistono entrmbi gli estremi, la somma di tutti i segmenti è pari all'intero intervallo, a patto che
		/// tra i due estremi non siano presenti posizioni di overflow dell'intervallo.
		/// Se esiste solo il secondo estremo, l'intero intervallo è occupato dal segmento avente sessione
		/// diversa da quella di detto estremo.
		/// Se non c'è alcuno dei due estremi, l'intero intervallo è occupato da un segmento con sessione overflow.
		/// </summary>
		/// <param name="start_time">
		/// Start in nanosecondi.
		/// </param>
		/// <param name="duration">
		/// Durata in nanosecondi.
		/// </param>
		/// <param name="segment">
		/// Ritorna le informazioni sul segmento.
		/// </param>
		/// <returns>
		/// True se almeno un estremo di transizione è presente. Altrimenti false.
		/// </returns>
		public static bool GetSessionSegment ( Int64 start_time, Int64 duration, ref sSessionSegment segment )
			{
			// The session layer has no OVERFLOW state. Setup-like tags are ignored, and an element
			// after the window is never used to infer the session.
			segment.session = eSession.UNKNOWN;
			segment.ref_index = -1;

			if ( m_sessionstream != null )
				{
				// Stop.
				Int64 stop_time = start_time + duration;

				// Verifica che non stia richiedendo dati in fasce temporali non ancora acquisite/presenti nello stream.
				if ( start_time >= m_absolute_start_time && stop_time >= m_absolute_start_time
				 && start_time <= m_absolute_stop_time && stop_time <= m_absolute_stop_time )
					{
					bool is_ok = true;
					bool edge_present = false;
					cTimeElement start_element = new cTimeElement ( );
					cTimeElement current_element = new cTimeElement ( );
					int zero_index = m_sessionstream.GetZeroIndexOfTime ( Convert.ToUInt64 ( start_time ) );
					if ( m_sessionstream.GetElementByZeroIndex ( zero_index, ref start_element ) )
						{
						edge_present = true;
						eSessionTag start_tag = ( eSessionTag ) start_element.GetTag ( );
						// An element inside the window and one before it set the same session. The
						// split only marks which case applies.
						if ( Convert.ToInt64 ( start_element.GetTime ( ) ) >= start_time ) // Se il campione di analisi fa parte del segmento.
							{
							if ( start_tag == eSessionTag.SYSTEM_EDGE )
								{
								segment.session = eSession.SYSTEM;
								segment.ref_index = zero_index;
								}
							else if ( start_tag == eSessionTag.APPLICATION_EDGE )
								{
								segment.session = eSession.APPLICATION;
								segment.ref_index = zero_index;
								}
							}
						else if ( start_tag == eSessionTag.SYSTEM_EDGE )
							{
							segment.session = eSession.SYSTEM;
							segment.ref_index = zero_index;
							}
						else if ( start_tag == eSessionTag.APPLICATION_EDGE )
							{
							segment.session = eSession.APPLICATION;
							segment.ref_index = zero_index;
							}
				
						zero_index++;

						// Same look-ahead as the level loop: one element past stop_time is read,
						// but it has no effect here.
						while ( Convert.ToInt64 ( start_element.GetTime ( ) ) <= stop_time && is_ok != false )
							{
							is_ok &= m_sessionstream.GetElementByZeroIndex ( zero_index, ref current_element );

							if ( is_ok )
								{
								eSessionTag tag = ( eSessionTag ) current_element.GetTag ( );
								if ( Convert.ToInt64 ( current_element.GetTime ( ) ) <= stop_time ) // Se il campione di analisi fa parte del segmento.
									{
									if ( segment.session == eSession.UNKNOWN )
										{
										if ( tag == eSessionTag.SYSTEM_EDGE )
											{
											segment.session = eSession.SYSTEM;
											segment.ref_index = zero_index;
											}
										else if ( tag == eSessionTag.APPLICATION_EDGE )
											{
											segment.session = eSession.APPLICATION;
											segment.ref_index = zero_index;
											}
										}
									else if ( segment.session == eSession.SYSTEM )
										{
										// Seeing both session kinds in one window gives
										// SYSTEM_AND_APPLICATION. It never reverts to a single
										// session.
										if ( tag == eSessionTag.APPLICATION_EDGE )
											{
											segment.session = eSession.SYSTEM_AND_APPLICATION;
											segment.ref_index = -1;
											}
										}
									else if ( segment.session == eSession.APPLICATION )
										{
										if ( tag == eSessionTag.SYSTEM_EDGE )
											{
											segment.session = eSession.SYSTEM_AND_APPLICATION;
											segment.ref_index = -1;
											}
										}
									}

								start_element = current_element;
								}

							zero_index++;
							}
						}
				
					return edge_present;
					}
				}

			return false;			
			}

		/// <summary>
		/// Ritorna informazioni sul segmento del frame specificato.
		/// Il segmento è l'intervallo di tempo compreso tra i due estremi.
		/// Se esiste solo il primo estremo, l'intero intervallo è occupato dal segmento avente lo stesso frame di
		/// detto estremo.
		/// Se esistono entrmbi gli estremi, la somma di tutti i segmenti è pari all'intero intervallo, a patto che
		/// tra i due estremi non siano presenti posizioni di overflow dell'intervallo.
		/// Se esiste solo il secondo estremo, l'intero intervallo è occupato dal segmento avente frame
		/// diverso da quello di detto estremo.
		/// Se non c'è alcuno dei due estremi, l'intero intervallo è occupato da un segmento con frame overflow.
		/// </summary>
		/// <param name="start_time">
		/// Start in nanosecondi.
		/// </param>
		/// <param name="duration">
		/// Durata in nanosecondi.
		/// </param>
		/// <param name="segment">
		/// Ritorna le informazioni sul segmento.
		/// </param>
		/// <returns>
		/// True se almeno un estremo di transizione è presente. Altrimenti false.
		/// </returns>
		public static bool GetFrameSegment ( Int64 start_time, Int64 duration, ref sFrameSegment segment )
			{
			// duration and start_time stay -1 when no frame is found. Callers must check frame
			// before using them.
			segment.frame = eFrame.UNKNOWN;
			segment.frame_data = 0;
			segment.ref_index = -1;
			segment.duration = -1;
			segment.start_time = -1;

			if ( m_framestream != null )
				{
				// Stop.
				Int64 stop_time = start_time + duration;

				// Verifica che non stia richiedendo dati in fasce temporali non ancora acquisite/presenti nello stream.
				if ( start_time >= m_absolute_start_time && stop_time >= m_absolute_start_time
				 && start_time <= m_absolute_stop_time && stop_time <= m_absolute_stop_time )
					{
					bool is_ok = true;
					bool edge_present = false;
					cTimeElement start_element = new cTimeElement ( );
					cTimeElement current_element = new cTimeElement ( );
					int zero_index = m_framestream.GetZeroIndexOfTime ( Convert.ToUInt64 ( start_time ) );
					if ( m_framestream.GetElementByZeroIndex ( zero_index, ref start_element ) )
						{
						edge_present = true;
						eDALIFrameTag start_tag = ( eDALIFrameTag ) start_element.GetTag ( );
						// Times are read as ulong, and a field that is absent keeps the value set
						// here or the value from the previous element.
						ulong first_edge = 0;
						ulong last_edge = 0;
						ulong frame_end = 0;
						uint frame_data = 0;
						start_element.GetData ( "First edge", ref first_edge );
						start_element.GetData ( "Last edge", ref last_edge );
						start_element.GetData ( "Frame", ref frame_data );
						// Pixel 22, segmenti di disegno black frames and "others" non si allineano perché qui
						// non si tiene conto dello spazio tra frame.
						double default_idle = 0.0;
						if ( start_tag == eDALIFrameTag.BACKWARD || start_tag == eDALIFrameTag.FORWARD )
							{
							default_idle = cDALITimings.GetStopbitIdle ( frame_data );
							}
						// Example: with last edge 9000 and an idle of 2400.4 that rounds to 2400,
						// frame_end is 11400. A frame with first edge 1000 then has a duration of
						// 10400.
						frame_end = last_edge + Convert.ToUInt64 ( cNumbers.Round ( default_idle ) );

						// The frame starts inside the window. A frame starting after stop_time is
						// ignored in this branch.
						if ( Convert.ToInt64 ( first_edge ) >= start_time ) // Se il campione di analisi fa parte del segmento.
							{
							if ( Convert.ToInt64 ( first_edge ) <= stop_time )
								{
								if ( start_tag == eDALIFrameTag.BACKWARD )
									{
									segment.frame = eFrame.BF;
									segment.frame_data = frame_data;
									segment.ref_index = zero_index;
									segment.duration = Convert.ToInt64 ( frame_end - first_edge );
									segment.start_time = Convert.ToInt64 ( first_edge );
									}
								else if ( start_tag == eDALIFrameTag.FORWARD )
									{
									segment.frame = eFrame.FF;
									segment.frame_data = frame_data;
									segment.ref_index = zero_index;
									segment.duration = Convert.ToInt64 ( frame_end - first_edge );
									segment.start_time = Convert.ToInt64 ( first_edge );
									}
								else if ( start_tag == eDALIFrameTag.OTHERS )
									{
									segment.frame = eFrame.FE;
									segment.frame_data = frame_data;
									segment.ref_index = zero_index;
									// In frame other, le posizioni sono misurate in funzione delle transizioni in ingresso.
									segment.duration = Convert.ToInt64 ( last_edge - first_edge );
									segment.start_time = Convert.ToInt64 ( first_edge );
									}
								}
							}
						else if ( Convert.ToInt64 ( frame_end ) >= start_time )
							{
							if ( start_tag == eDALIFrameTag.BACKWARD ) // Se il campione di analisi fa parte del segmento.
								{
								segment.frame = eFrame.BF;
								segment.frame_data = frame_data;
								segment.ref_index = zero_index;
								segment.duration = Convert.ToInt64 ( frame_end - first_edge );
								segment.start_time = Convert.ToInt64 ( first_edge );
								}
							else if ( start_tag == eDALIFrameTag.FORWARD ) // Se il campione di analisi fa parte del segmento.
								{
								segment.frame = eFrame.FF;
								segment.frame_data = frame_data;
								segment.ref_index = zero_index;
								segment.duration = Convert.ToInt64 ( frame_end - first_edge );
								segment.start_time = Convert.ToInt64 ( first_edge );
								}
							else if ( start_tag == eDALIFrameTag.OTHERS ) // Se il campione di analisi fa parte del segmento.
								{
								segment.frame = eFrame.FE;
								segment.frame_data = frame_data;
								segment.ref_index = zero_index;
								// In frame other, le posizioni sono misurate in funzione delle transizioni di ingresso.
								segment.duration = Convert.ToInt64 ( last_edge - first_edge );
								segment.start_time = Convert.ToInt64 ( first_edge );
								}
							}

						zero_index++;

						// The loop condition uses the first edge of the latest frame read. The
						// frame that starts after stop_time is read once and then ends the loop.
						while ( Convert.ToInt64 ( first_edge ) <= stop_time && is_ok != false )
							{
							is_ok &= m_framestream.GetElementByZeroIndex ( zero_index, ref current_element );

							if ( is_ok )
								{
								eDALIFrameTag tag = ( eDALIFrameTag ) current_element.GetTag ( );
								// The same locals are reused for every element. Values from the
								// start element are overwritten here.
								current_element.GetData ( "First edge", ref first_edge );
								current_element.GetData ( "Last edge", ref last_edge );
								current_element.GetData ( "Frame", ref frame_data );
								// Pixel 22, segmenti di disegno black frames and "others" non si allineano perché qui
								// non si tiene conto dello spazio tra frame.
								default_idle = 0.0;
								if ( tag == eDALIFrameTag.BACKWARD || tag == eDALIFrameTag.FORWARD )
									{
									default_idle = cDALITimings.GetStopbitIdle ( frame_data );
									}
								frame_end = last_edge + Convert.ToUInt64 ( cNumbers.Round ( default_idle ) );

								if ( Convert.ToInt64 ( first_edge ) >= start_time ) // Se il campione di analisi fa parte del segmento.
									{
									if ( Convert.ToInt64 ( first_edge ) <= stop_time )
										{
										// The first frame found in or overlapping the window fills
										// all fields of the segment.
										if ( segment.frame == eFrame.UNKNOWN )
											{
											if ( tag == eDALIFrameTag.BACKWARD )
												{
												segment.frame = eFrame.BF;
												segment.frame_data = frame_data;
												segment.ref_index = zero_index;
												segment.duration = Convert.ToInt64 ( frame_end - first_edge );
												segment.start_time = Convert.ToInt64 ( first_edge );
												}

											else if ( tag == eDALIFrameTag.FORWARD )
												{
												segment.frame = eFrame.FF;
												segment.frame_data = frame_data;
												segment.ref_index = zero_index;
												segment.duration = Convert.ToInt64 ( frame_end - first_edge );
												segment.start_time = Convert.ToInt64 ( first_edge );
												}
											else if ( tag == eDALIFrameTag.OTHERS )
												{
												segment.frame = eFrame.FE;
												segment.frame_data = frame_data;
												segment.ref_index = zero_index;
												// In frame other, le posizioni sono misurate in funzione delle transizioni in ingresso.
												segment.duration = Convert.ToInt64 ( last_edge - first_edge );
												segment.start_time = Convert.ToInt64 ( first_edge );
												}
											}
										else if ( segment.frame == eFrame.BF )
											{
											// A second frame in the same window gives COM.
											// frame_data and ref_index are cleared, but duration
											// and start_time keep the values of the first frame.
											if ( tag == eDALIFrameTag.BACKWARD || tag == eDALIFrameTag.FORWARD || tag == eDALIFrameTag.OTHERS )
												{
												segment.frame = eFrame.COM;
												segment.frame_data = 0;
												segment.ref_index = -1;
												}
											}
										else if ( segment.frame == eFrame.FF )
											{
											if ( tag == eDALIFrameTag.BACKWARD || tag == eDALIFrameTag.FORWARD || tag == eDALIFrameTag.OTHERS )
												{
												segment.frame = eFrame.COM;
												segment.frame_data = 0;
												segment.ref_index = -1;
												}
											}
										else if ( segment.frame == eFrame.FE ) // Di questa classe non si può avere più di un frame.
											{
											if ( tag == eDALIFrameTag.BACKWARD || tag == eDALIFrameTag.FORWARD || tag == eDALIFrameTag.OTHERS )
												{
												segment.frame = eFrame.COM;
												segment.frame_data = 0;
												segment.ref_index = -1;
												}
											}
										else if ( segment.frame == eFrame.COM ) // Per sicurezza. Questa condizione, se entrata, non permette di uscire.
											{}
										}
									// Posizione di overflow: la fine delle acquisizioni è quella inferiore dell'intervallo.
									else
										{
										// A frame starting after stop_time fills the segment only
										// if nothing was found yet. The window still gets a frame
										// reference even though that frame begins later.
										if ( segment.frame == eFrame.UNKNOWN )
											{
											if ( tag == eDALIFrameTag.BACKWARD )
												{
												segment.frame = eFrame.BF;
												segment.frame_data = frame_data;
												segment.ref_index = zero_index;
												segment.duration = Convert.ToInt64 ( frame_end - first_edge );
												segment.start_time = Convert.ToInt64 ( first_edge );
												}
											else if ( tag == eDALIFrameTag.FORWARD )
												{
												segment.frame = eFrame.FF;
												segment.frame_data = frame_data;
												segment.ref_index = zero_index;
												segment.duration = Convert.ToInt64 ( frame_end - first_edge );
												segment.start_time = Convert.ToInt64 ( first_edge );
												}
											else if ( tag == eDALIFrameTag.OTHERS )
												{
												segment.frame = eFrame.FE;
												segment.frame_data = frame_data;
												segment.ref_index = zero_index;
												// In frame other, le posizioni sono misurate in funzione delle transizioni in ingresso.
												segment.duration = Convert.ToInt64 ( last_edge - first_edge );
												segment.start_time = Convert.ToInt64 ( first_edge );
												}
											}
										}
									}
								else if ( Convert.ToInt64 ( frame_end ) >= start_time )
									{
									if ( segment.frame == eFrame.UNKNOWN )
										{
										if ( tag == eDALIFrameTag.BACKWARD )
											{
											segment.frame = eFrame.BF;
											segment.frame_data = frame_data;
											segment.ref_index = zero_index;
											segment.duration = Convert.ToInt64 ( frame_end - first_edge );
											segment.start_time = Convert.ToInt64 ( first_edge );
											}
										else if ( tag == eDALIFrameTag.FORWARD )
											{
											segment.frame = eFrame.FF;
											segment.frame_data = frame_data;
											segment.ref_index = zero_index;
											segment.duration = Convert.ToInt64 ( frame_end - first_edge );
											segment.start_time = Convert.ToInt64 ( first_edge );
											}
										else if ( tag == eDALIFrameTag.OTHERS )
											{
											segment.frame = eFrame.FE;
											segment.frame_data = frame_data;
											segment.ref_index = zero_index;
											// In frame other, le posizioni sono misurate in funzione delle transizioni in ingresso.
											segment.duration = Convert.ToInt64 ( last_edge - first_edge );
											segment.start_time = Convert.ToInt64 ( first_edge );
											}
										}
									else if ( segment.frame == eFrame.BF )
										{
										if ( tag == eDALIFrameTag.BACKWARD
										  || tag == eDALIFrameTag.FORWARD || tag == eDALIFrameTag.OTHERS )
											{
											segment.frame = eFrame.COM;
											segment.frame_data = 0;
											segment.ref_index = -1;
											}
										}
									else if ( segment.frame == eFrame.FF )
										{
										if ( tag == eDALIFrameTag.BACKWARD
										  || tag == eDALIFrameTag.FORWARD || tag == eDALIFrameTag.OTHERS )
											{
											segment.frame = eFrame.COM;
											segment.frame_data = 0;
											segment.ref_index = -1;
											}
										}
									else if ( segment.frame == eFrame.FE ) // Di questa classe non si può avere più di un frame.
										{
										if ( tag == eDALIFrameTag.BACKWARD || tag == eDALIFrameTag.FORWARD || tag == eDALIFrameTag.OTHERS )
											{
											segment.frame = eFrame.COM;
											segment.frame_data = 0;
											segment.ref_index = -1;
											}
										}
									}

								// Without this the loop would never advance past the window's
								// first element.
								start_element = current_element;
								}

							zero_index++;
							}
						}

					return edge_present;
					}
				}

			return false;			
			}

		//********************************************************************************
		/// <param name="start_index"></param>
		/// <param name="stop_index"></param>
		public static Int64 GetDuration ( int start_index, int stop_index )
			{
			if ( m_timingstream != null )
				{
				cTimeElement start_element = new cTimeElement ( );
				cTimeElement stop_element = new cTimeElement ( );

				if ( m_timingstream.GetElementByZeroIndex ( start_index, ref start_element )
				  && m_timingstream.GetElementByZeroIndex ( stop_index, ref stop_element ) )
					{
					return Convert.ToInt64 ( stop_element.GetTime ( ) ) - Convert.ToInt64 ( start_element.GetTime ( ) );
					}
				}

			return 0;
			}

		/// <param name="selected_layer"></param>
		/// <param name="ref_index"></param>
		/// <param name="element"></param>
		public static bool GetElement ( eHighlight selected_layer, int ref_index, ref cTimeElement element )
			{
			switch ( selected_layer )
				{
				case eHighlight.FRAME:
					if ( m_framestream != null && m_framestream.GetElementByZeroIndex ( ref_index, ref element ) )
						{
						return true;
						}
					break;

				case eHighlight.LEVEL:
					if ( m_timingstream != null && m_timingstream.GetElementByZeroIndex ( ref_index, ref element ) )
						{
						return true;
						}
					break;

				case eHighlight.SESSION:
					if ( m_sessionstream != null && m_sessionstream.GetElementByZeroIndex ( ref_index, ref element ) )
						{
						return true;
						}
					break;

				default:
					break;
				}

			return false;
			}

		}
	}
