using System.Collections.Generic;
using System.Text;
using SupportLibrary.List;

namespace MeasurementAPI.Korad
{
    /// <summary>
    /// Command frame for the lab power supply: outgoing commands are serialized as ASCII text and
    /// every reply that parses as a number becomes an ACK_READ_VALUE frame.
    /// </summary>
    public class cKoradFrame
    {
        public enum eKoradCommand
        {
            UNKNOWN = -1,
            CONFIGURE_VOLTAGE,
            CONFIGURE_CURRENT,
            SET_OUTPUT,
            READ_CONFIGURED_VOLTAGE,
            READ_CONFIGURED_CURRENT,
            READ_ACTUAL_VOLTAGE,
            READ_ACTUAL_CURRENT,
            ACK_READ_VALUE,
        }

        /// <summary>
        /// Stays UNKNOWN unless a constructor sets it; ToBytes writes nothing and GetAnswerResult
        /// reports UNKNOWN for UNKNOWN and for every outgoing command.
        /// </summary>
        public eKoradCommand m_command = eKoradCommand.UNKNOWN;
        public object[] m_parameters;
        /// <summary>
        /// Set only on received frames; it is the byte count the receive path keeps in the data
        /// list when splitting off the tail.
        /// </summary>
        public int m_frame_length;

        /// <summary>
        /// Standard Konstruktor für Korad-Kommandos
        /// </summary>
        /// <param name="command">Korad-Kommandonamen</param>
        /// <param name="parameters">Beliebig viele Parameter für das Korad-Kommando</param>
        public cKoradFrame(eKoradCommand command, params object[] parameters)
        {
            m_command = command;
            m_parameters = parameters;
        }

        /// <summary>
        /// Konstruktor zum Erstellen von Korad-Kommandos
        /// </summary>
        /// <param name="command">Korad-Kommandonamen</param>
        /// <param name="parameters">Beliebig viele Parameter für das Korad-Kommando</param>
        /// <returns></returns>
        static public cKoradFrame CreateCommand(eKoradCommand command, params object[] parameters)
        {
            // Callers must treat null as "no frame" because UNKNOWN is never serialized.
            if (command == eKoradCommand.UNKNOWN)
                return null; //Bei Unbekannten Kommandos, wird kein Frame angelegt

            return new cKoradFrame(command, parameters);
        }

        /// <summary>
        /// ToBytes Frame-Funktion zum serialisieren des Korad-Kommandos
        /// </summary>
        /// <param name="list">Liste zum Schreiben der serialisierten Daten</param>
        public void ToBytes(List<byte> list)
        {
            if (list == null)
                return;

            // Every command string here is plain ASCII, so one byte is written per character.
            ASCIIEncoding encoding = new ASCIIEncoding();

            switch (m_command)
            {
                case eKoradCommand.CONFIGURE_VOLTAGE:
                {
                    // Two parameters are required even though only the first is read; with any
                    // other count nothing is written and the list stays unchanged.
                    if ((m_parameters != null) && (m_parameters.Length == 2))
                    {
                        // The first parameter must be a boxed double; a boxed int or float makes
                        // this unboxing cast throw.
                        double voltage_value = (double)m_parameters[0];

                        // F2 rounds to two decimals and the comma replace forces a dot in cultures
                        // that format with a comma, e.g. 12.5 becomes "VSET1:12.50". No terminator
                        // byte is appended.
                        string voltage = "VSET1:" + voltage_value.ToString("F2").Replace(",", ".");

                        byte[] bytes = encoding.GetBytes(voltage);
                        if(bytes != null)
                        {
                            foreach (byte b in bytes)
                            {
                                list.Add(b);
                            }
                        }

                    }
                }
                break;
                case eKoradCommand.CONFIGURE_CURRENT:
                {
                    // Same two-parameter rule as CONFIGURE_VOLTAGE; only the first parameter is
                    // used.
                    if ((m_parameters != null) && (m_parameters.Length == 2))
                    {
                        double current_value = (double)m_parameters[0];

                        // The current is formatted with three decimals, e.g. 1.2 becomes
                        // "ISET1:1.200", again with a dot as the separator.
                        string current = "ISET1:" + current_value.ToString("F3").Replace(",", ".");

                        byte[] bytes = encoding.GetBytes(current);
                        if(bytes != null)
                        {
                            foreach (byte b in bytes)
                            {
                                list.Add(b);
                            }
                        }

                    }

                }
                break;
                case eKoradCommand.SET_OUTPUT:
                {
                    // Two parameters are required; the first must be a boxed bool or the cast
                    // throws.
                    if ((m_parameters != null) && (m_parameters.Length == 2))
                    {
                        bool state = (bool)m_parameters[0];

                        string output = "OUT0";
                        if (state)
                            output = "OUT1";

                        byte[] bytes = encoding.GetBytes(output);
                        if(bytes != null)
                        {
                            foreach (byte b in bytes)
                            {
                                list.Add(b);
                            }
                        }



                    }

                }
                break;
                case eKoradCommand.READ_CONFIGURED_VOLTAGE:
                {
                    // The read queries take exactly one parameter, which is not read; any other
                    // count writes nothing.
                    if ((m_parameters != null) && (m_parameters.Length == 1))
                    {
                        string voltage = "VSET1?";

                        byte[] bytes = encoding.GetBytes(voltage);
                        if(bytes != null)
                        {
                            foreach (byte b in bytes)
                            {
                                list.Add(b);
                            }
                        }

                    }
                }
                break;
                case eKoradCommand.READ_CONFIGURED_CURRENT:
                {
                    if ((m_parameters != null) && (m_parameters.Length == 1))
                    {
                        string current = "ISET1?";

                        byte[] bytes = encoding.GetBytes(current);
                        if(bytes != null)
                        {
                            foreach (byte b in bytes)
                            {
                                list.Add(b);
                            }
                        }

                    }
                }
                break;
                case eKoradCommand.READ_ACTUAL_VOLTAGE:
                {
                    if ((m_parameters != null) && (m_parameters.Length == 1))
                    {
                        string voltage = "VOUT1?";

                        byte[] bytes = encoding.GetBytes(voltage);
                        if(bytes != null)
                        {
                            foreach (byte b in bytes)
                            {
                                list.Add(b);
                            }
                        }

                    }
                }
                break;
                case eKoradCommand.READ_ACTUAL_CURRENT:
                {
                    if ((m_parameters != null) && (m_parameters.Length == 1))
                    {
                        string current = "IOUT1?";

                        byte[] bytes = encoding.GetBytes(current);
                        if(bytes != null)
                        {
                            foreach (byte b in bytes)
                            {
                                list.Add(b);
                            }
                        }


                    }
                }
                break;
                // ACK_READ_VALUE and UNKNOWN are receive-only and serialize to nothing.
                default: break;
            }
        }

        /// <summary>
        /// GetMinLength Funktion, zum Ermitteln der Mindestlänge eines Answer-Frames
        /// </summary>
        /// <returns>Mindestlänge des Frames, mit dem das letzte Byte auf Valid überprüft werden kann</returns>
        public static int GetMinLength()
        {
            // The shortest accepted reply is five bytes, enough for a signed value with one
            // decimal and its carriage return.
            return 5; // -XX.X<CR>
        }

        /// <summary>
        /// FromBytes Funktion zum Anlegen eines Korad-Kommandos anhand einer übergebenen Byteliste
        /// </summary>
        /// <param name="list">Liste mit ankommenden Daten</param>
        /// <param name="remove_data">Flag ob bei Erstellung eines Frames die verwendeten Daten aus der Liste gelöscht werden sollen</param>
        /// <param name="enough_data">Flag, das der Aufrufer benachrichtigt, ob nicht genügend Daten für einen Frame in der Liste vorhanden sind</param>
        /// <param name="checksum_error">Flag, das der Aufrufer benachrichtigt, ob beim Prüfsummencheck ein Fehler aufgetreten ist</param>
        /// <returns>Im Erfolgsfall angelegter cKoradFrame, im Error-Fall null</returns>
        public static cKoradFrame FromBytes(List<byte> list, bool remove_data, ref bool enough_data, ref bool checksum_error)
        {
            /*
            Dem Aufrufer ist beim Aufruf nicht bekannt, ob sein Aufruf erfolgreich war, weil genug Daten in der übergebenen Liste
            vorhanden waren, oder ob ein Fehler aufgetreten ist. Deshalb wird durch Referenzierung die vom Aufrufer übergebenen
            Flags vor der Funktion geprüft und wenn die Enough Data Liste zu kurz ist, wird das Enough-Data-Flag nicht gesetzt
            und null zurückgegeben
            */
            enough_data = false;
            checksum_error = false;

            if (list != null)
            {
                // Below five bytes enough_data stays false, so the receive loop waits for more
                // input instead of dropping bytes.
                if (list.Count >= GetMinLength()) // 5 Bytes
                {

                    enough_data = true; //ja es sind genug Daten vorhanden

                    int list_count = list.Count;

                    // The list is only read through a copy and is never shortened here, whatever
                    // remove_data says.
                    List<byte> list_copy = cList<byte>.CopyList(list);
                    string answer_string = new System.Text.ASCIIEncoding().GetString(list_copy.ToArray());
                    // Trim strips the trailing carriage return and surrounding whitespace so the
                    // number can be parsed.
                    answer_string = answer_string.Trim();

                    // Any text containing k or K is rejected as a reply before parsing is tried.
                    if((!answer_string.Contains("k"))&&(!answer_string.Contains("K")))
                    {

                        bool valid_convert = false;
                        double value = 0.0;

                        try
                        {
                            value = System.Convert.ToDouble(answer_string, System.Globalization.CultureInfo.InvariantCulture);
                            valid_convert = true;
                        }
                        catch
                        {
                            valid_convert = false;
                        }


                        if (valid_convert)
                        {
                            // Channel is stored as -1 because the reply carries no channel, and
                            // the value sits at index 1 for GetValue.
                            cKoradFrame frame = new cKoradFrame(eKoradCommand.ACK_READ_VALUE, new object[] { -1, value });
                            // The frame spans the whole buffer, so a successful parse consumes
                            // every byte received so far.
                            frame.m_frame_length = list_count;

                            return frame;
                        }
                        // With enough bytes but no number, null is returned while enough_data
                        // stays true, which makes the receive loop drop the first byte and count a
                        // sync error.
                        return null;
                    }
                    return null;
                }
                return null;
            }
            return null;

        }

        /// <summary>
        /// GetAnswerResult Funktion, mit der das Ergebnis der Transaktion dem Aufrufer der Kommandofunktion zurück gegeben wird
        /// </summary>
        /// <returns>Ergebnis der Korad-Transaktion</returns>
        public MeasurementAPI.Global.Defines.eMeasurementAnswerResult GetAnswerResult()
        {
            switch (m_command)
            {
                case eKoradCommand.ACK_READ_VALUE:
                {
                    // Only a parsed reply is OK; outgoing commands report UNKNOWN.
                    return MeasurementAPI.Global.Defines.eMeasurementAnswerResult.OK;
                }
            }
            return MeasurementAPI.Global.Defines.eMeasurementAnswerResult.UNKNOWN;
        }

        /// <summary>
        /// GetValue Funktion, mit der ein im Frame enthaltener Messwert ausgelesen werden kann
        /// </summary>
        /// <param name="channel">[out] Kanal, bei dem der Messwert gemessen wurde</param>
        /// <returns>Gewünschter Messwert</returns>
        public double? GetValue(ref int? channel)
        {
            double? value = null;
            channel = null;
            switch (m_command)
            {
                case eKoradCommand.ACK_READ_VALUE:
                {
                    try
                    {
                        // Each cast is guarded on its own, so a bad channel entry does not hide a
                        // good value and both come back as null on failure.
                        channel = (int)m_parameters[0];
                    }
                    catch
                    {
                        channel = null;
                    }
                    try
                    {
                        value = (double)m_parameters[1];
                    }
                    catch
                    {
                        value = null;
                    }
                }
                break;
            }

            return value;
        }
    }
}
