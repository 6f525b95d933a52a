using System;
using System.Collections.Generic;
using System.Text;
using SupportLibrary.List;
using MeasurementAPI.Global.Defines;

namespace MeasurementAPI.Extech
{
    /// <summary>
    /// Frame Klasse für ein Ausenanderlegen einer Nachricht
    /// </summary>
    public class cExtechFrame
    {
        #region Defines

        /// <summary>
        /// Command / Answer Typ außerhalb der API
        /// </summary>
        public enum eExtechCommand : int
        {
            UNKNOWN = -1,

            NOT_ACKNOWLEDGE = 0,

            ACKNOWLEDGE = 1,

            MEASURE = 2,
            ACK_MEASURE = 3,
        }
        #endregion

        #region Variables
        /// <summary>
        /// Command / Antwort
        /// </summary>
        public eExtechCommand m_command = eExtechCommand.UNKNOWN;

        /// <summary>
        /// Parameter der Message (nur wichtig für die API)
        /// </summary>
        public object[] m_parameters;

        /// <summary>
        /// Verarbeitete Framegröße (nur wichtig wenn von SEN Bytestream Daten zurückgegeben werden)
        /// </summary>
        public int m_frame_length;
        #endregion

        #region Constructor
        /// <summary>
        /// Initalisiert die Nachricht
        /// </summary>
        /// <param name="command">Command oder Antwort</param>
        /// <param name="parameters">Übergabe Parameter</param>
        public cExtechFrame(eExtechCommand command, params object[] parameters)
        {
            this.m_command = command;
            this.m_parameters = parameters;
        }

        /// <summary>
        /// Erzeugt eine Nachricht
        /// </summary>
        /// <param name="command">Command oder Antwort</param>
        /// <param name="parameters">Übergabe Parameter</param>
        /// <returns></returns>
        public static cExtechFrame CreateCommand(eExtechCommand command, params object[] parameters)
        {
            if (command == eExtechCommand.UNKNOWN)
            {
                return null;
            }

            return new cExtechFrame(command, parameters);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Generiert den Bytestream der Nachricht.
        /// </summary>
        /// <param name="list">Bytestream der Nachricht</param>
        public void ToBytes(List<byte> list)
        {
        }

        /// <summary>
        /// Every frame has this fixed length. The parse and the resync logic both depend on this
        /// single value.
        /// </summary>
        public static int GetMinLength()
        {
            return 16;
        }

        /// <summary>
        /// Intepretiert einen empfangenen Bytestream
        /// </summary>
        /// <param name="list">Bytestream der Nachricht</param>
        /// <param name="remove_data">Erkannte Protokoll Daten aus dem Puffer entfernen</param>
        /// <param name="checksum_error">Gibt an ob ein Prüfsummenfehler vorliegt</param>
        /// <param name="enough_data">Gibt an ob ein Protokoll Datum vollständig ist.</param>
        /// <returns>Instanz oder null</returns>
        public static cExtechFrame FromBytes(List<byte> list, bool remove_data, out bool enough_data, out bool checksum_error)
        {
            enough_data = false;

            checksum_error = false;

            if (list != null && list.Count >= GetMinLength())
            {
                enough_data = true;
                // Only the two boundary bytes are checked: 0x02 first and 0x0D at index 15.
                if (list[0] == 0x02 && //Bereich 1
                    list[GetMinLength() - 1] == 0x0D) //Bereich 1
                {
                    // The frame is copied before any removal, so decoding works the same with
                    // either value of remove_data.
                    List<byte> remove_frame = cList<byte>.CopyList(list, 0, GetMinLength());
                    if(remove_data == true)
                    {
                        list.RemoveRange(0, GetMinLength());
                    }

                    //Convert to ASCII
                    string dataString = (new ASCIIEncoding()).GetString(remove_frame.ToArray());

                    //Frame Bytes loslösen
                    string frameBytes_b = dataString.Substring(1, 1);
                    string frameBytes_c = dataString.Substring(2, 1);
                    string frameBytes_d = dataString.Substring(3, 2);
                    string frameBytes_e = dataString.Substring(5, 1);
                    string frameBytes_f = dataString.Substring(6, 1);
                    string frameBytes_g = dataString.Substring(7, 8);

                    //Wert erzeugen

                    double? wert = null;
                    bool doubleError = false;

                    // Frames whose header fields do not match leave wert null and doubleError
                    // false, so no frame is returned.
                    if (frameBytes_b == "4" && frameBytes_c == "1" && frameBytes_d == "15")
                    {
                        try
                        {
                            wert = Convert.ToDouble(frameBytes_g);

                            // Field f is the number of decimal places. For example, digits
                            // "00001234" with f "2" give 12.34 lx, and with f "0" give 1234 lx.
                            // Any other e or f, or digits that do not parse, produce
                            // NOT_ACKNOWLEDGE.
                            if (frameBytes_e == "0")
                            {
                                if (frameBytes_f == "0")  // Wert muss nicht angepasst werden
                                {
                                }
                                else if (frameBytes_f == "1")
                                {
                                    wert = wert / 10;
                                }
                                else if (frameBytes_f == "2")
                                {
                                    wert = wert / 100;
                                }
                                else if (frameBytes_f == "3")
                                {
                                    wert = wert / 1000;
                                }
                                else
                                {
                                    wert = null;
                                    doubleError = true;
                                }
                            }
                            else
                            {
                                wert = null;
                                doubleError = true;
                            }
                        }
                        catch
                        {
                            wert = null;
                            doubleError = true;
                        }
                    }

                    if (wert.HasValue)
                    {
                        // Parameter order must match GetValue: channel (always -1 here), value,
                        // and unit "lx".
                        return new cExtechFrame(eExtechCommand.ACK_MEASURE, -1, wert, "lx") { m_frame_length = GetMinLength() };
                    }
                    else if(doubleError)
                    {
                        return new cExtechFrame(eExtechCommand.NOT_ACKNOWLEDGE) { m_frame_length = GetMinLength() };
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Abfrage ob das Frame Acknowledge / Execution Error ist.
        /// </summary>
        /// <returns>Answer result</returns>
        public eMeasurementAnswerResult GetAnswerResult()
        {
            switch (this.m_command)
            {
                // A plain ACKNOWLEDGE is reported as OK, the same as a measurement answer.
                case eExtechCommand.ACKNOWLEDGE: //fakes same return as if Measure Answer Ack would be de facto
                case eExtechCommand.ACK_MEASURE:
                    return eMeasurementAnswerResult.OK;
                case eExtechCommand.NOT_ACKNOWLEDGE:
                    return eMeasurementAnswerResult.EXECUTION_ERROR;
                default:
                    break;
            }
            return eMeasurementAnswerResult.UNKNOWN;
        }

        /// <summary>
        /// Abfrage eines Measure Tiles
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public double? GetValue(out int? channel, out string unit)
        {
            double? pos_value = null;
            channel = null;
            unit = null;

            if (this.m_command == eExtechCommand.ACK_MEASURE)
            {
                try
                {
                    channel = (int)this.m_parameters[0];
                }
                catch
                {
                    channel = null;
                }

                try
                {
                    // The unboxing works because FromBytes stores the value as a boxed double.
                    pos_value = (double)this.m_parameters[1];
                }
                catch
                {
                    pos_value = null;
                }

                try
                {
                    unit = (string)this.m_parameters[2];
                }
                catch
                {
                    unit = null;
                }
            }
            return pos_value;
        }
        #endregion
    }
}
