using System.Collections.Generic;

namespace MeasurementAPI.TMCL
{
    /// <summary>
    /// Stepper-controller frame: nine bytes, made of four header bytes, a 32-bit value in
    /// big-endian order and a checksum byte.
    /// </summary>
    public class cTMCLFrame
    {
        /// <summary>
        /// Enumeration, die alle für TMCL verwendeten Kommando-Namen enthält
        /// </summary>
        public enum eTMCLCommand
        {
            UNKNOWN = -1,
        
            /// <summary>
            /// ACKNOWLEDGE and NOT_ACKNOWLEDGE lie above the byte range so they never clash with a
            /// command number; they only mark received replies.
            /// </summary>
            ACKNOWLEDGE = 65535,
            NOT_ACKNOWLEDGE = 65534,
        
            ROTATE_RIGHT = 0x01,
            ROTATE_LEFT = 0x02,
            STOP_MOVEMENT = 0x03,
            MOVE_TO_POSITION = 0x04,
            SET_AXIS_PARAMETER = 0x05,
            GET_AXIS_PARAMETER = 0x06,
            SET_GLOBAL_PARAMETER = 0x09,
            GET_GLOBAL_PARAMETER = 0x0A,
        }

        public eTMCLCommand m_command = eTMCLCommand.UNKNOWN;
        public object[] m_parameters;
        public int m_frame_length;

        /// <summary>
        /// Standard Konstruktor für TMCL-Kommandos
        /// </summary>
        /// <param name="command">TMCL-Kommandonamen</param>
        /// <param name="parameters">Beliebig viele Parameter für das TMCL-Kommando</param>
        public cTMCLFrame(eTMCLCommand command, params object[] parameters)
        {
            m_command = command;
            m_parameters = parameters;
        }

        /// <summary>
        /// Konstruktor zum Erstellen von TMCL-Kommandos
        /// </summary>
        /// <param name="command">TMCL-Kommandonamen</param>
        /// <param name="parameters">Beliebig viele Parameter für das TMCL-Kommando</param>
        public static cTMCLFrame CreateCommand(eTMCLCommand command, params object[] parameters)
        {
            if (command == eTMCLCommand.UNKNOWN)
                return null; //Bei Unbekannten Kommandos, wird kein Frame angelegt

            return new cTMCLFrame(command, parameters);
        }

        /// <summary>
        /// ToBytes Frame-Funktion zum serialisieren des TMCL-Kommandos
        /// </summary>
        /// <param name="list">Liste zum Schreiben der serialisierten Daten</param>
        public void ToBytes(List<byte> list)
        {
            //Byte für Daten vereinbaren
            byte command = (byte)((int)m_command & 0xFF);

            //Platzhalter für Paramewter-Bytes
            byte type = 0;
            byte motor = 0;
            byte value = 0;
            int data = 0;

            int checksum = 0;

            // A null list, a wrong parameter count or a failed range check returns without writing
            // anything, so a partial frame is never appended.
            if (list == null) //Liste prüfen
                return; //Liste ist ungültig --> Else-Block wäre komplizierter

            {
                bool write_data = true;

                switch (m_command)
                {
                    case eTMCLCommand.ROTATE_RIGHT:
                    case eTMCLCommand.ROTATE_LEFT:
                    {
                        if (m_parameters == null)
                            return;

                        if (m_parameters.Length != 2)
                            return;

                        // Parameters must be boxed with the exact types cast here (byte, then
                        // int); a boxed int in a byte position makes the cast throw.
                        type = (byte)m_parameters[0]; //Motornummer
                        value = 0; //Reserviert
                        motor = 0; //Reserviert
                        data = (int)m_parameters[1]; //Geschwindigkeit
                    }
                    break;

                    case eTMCLCommand.STOP_MOVEMENT:
                    {
                        if (m_parameters == null)
                            return; //TMCL für Betriebsart Stop erfodert mindestesn einen Parameter

                        if (m_parameters.Length != 1)
                            return;

                        type = (byte)m_parameters[0]; //Motornummer
                        value = 0; //Reserviert
                        motor = 0; //Reserviert
                        data = 0; //Reserviert

                    }
                    break;

                    case eTMCLCommand.MOVE_TO_POSITION:
                    {
                        if (m_parameters == null)
                            return;

                        if (m_parameters.Length != 4)
                            return;

                        type = (byte)m_parameters[0]; //Motornummer
                        motor = (byte)m_parameters[1]; //Anzahl der absoluten Positionen (0-2)
                        value = (byte)m_parameters[2]; //zweite Position falls motor == 2
                        data = (int)m_parameters[3]; //Erste absolute Position

                        // The position count may be 0, 1 or 2; anything above writes nothing.
                        if (motor > 2)
                            return;

                        //zweite Position muss 0 sein falls nur eine angegeben wird
                        if ((motor < 2) && (value != 0))
                            return;
                    }
                    break;

                    case eTMCLCommand.SET_AXIS_PARAMETER:
                    case eTMCLCommand.GET_AXIS_PARAMETER:
                    {
                        if (m_parameters == null)
                            return;

                        if (m_parameters.Length != 3)
                            return;

                        type = (byte)m_parameters[0]; //Motornummer
                        value = 0; //Reserviert Vorzeichen
                        motor = (byte)m_parameters[1]; //Parameternummer
                        data = (int)m_parameters[2]; //Wert
                    }
                    break;

                    case eTMCLCommand.SET_GLOBAL_PARAMETER:
                    {
                        if (m_parameters == null)
                            return;

                        if (m_parameters.Length != 4)
                            return;

                        type = (byte)m_parameters[0]; //Motornummer
                        value = (byte)m_parameters[1]; //Bank
                        motor = (byte)m_parameters[2]; //Parameternummer
                        data = (int)m_parameters[3]; //Wert
                    }
                    break;

                    case eTMCLCommand.GET_GLOBAL_PARAMETER:
                    {
                        if (m_parameters == null)
                            return;

                        if (m_parameters.Length != 3)
                            return;

                        type = (byte)m_parameters[0]; //Motornummer
                        value = (byte)m_parameters[1]; //Bank
                        motor = (byte)m_parameters[2]; //Parameternummer
                        data = 0;
                    }
                    break;
                    // Commands without a case, including the reply kinds, write nothing.
                    default: write_data = false; break;
                }

                if (write_data)
                {
                    //Daten in Liste schreiben
                    list.Add(type);
                    list.Add(command);
                    list.Add(motor);
                    list.Add(value);

                    //Datenwerte nach TMCL-Reihenfolge in Liste legen
                    list.Add(System.Convert.ToByte((data >> 24) & 0xFF));
                    list.Add(System.Convert.ToByte((data >> 16) & 0xFF));
                    list.Add(System.Convert.ToByte((data >> 8) & 0xFF));
                    list.Add(System.Convert.ToByte((data >> 0) & 0xFF));

                    //Prüfsumme berechnen
                    for (int i = 0; i < 8; i++)
                        checksum += list[list.Count - 1 - i];

                    //Prüfsumm-Byte schreiben
                    list.Add(System.Convert.ToByte((checksum >> 0) & 0xFF));
                }
            }
        }

        /// <summary>
        /// GetMinLength Funktion, zum Ermitteln der Mindestlänge eines Answer-Frames
        /// </summary>
        /// <returns>Mindestlänge des Frames, mit dem das letzte Byte auf Valid überprüft werden kann</returns>
        public static int GetMinLength()
        {
            // Every reply is exactly nine bytes, so there is no length field to read.
            return 9; //konstante Frame-Größe
        }

        /// <summary>
        /// FromBytes Funktion zum Anlegen eines TMCL-Kommandos anhand einer übergebenen Byteliste
        /// </summary>
        /// <param name="list">Liste mit ankommenden Daten</param>
        /// <param name="remove_data">Flag ob bei Erstellung eines Frames die verwendeten Daten aus der Liste gelöscht werden sollen</param>
        /// <param name="enough_data">Flag, das der Aufrufer benachrichtigt, ob nicht genügend Daten für einen Frame in der Liste vorhanden sind</param>
        /// <param name="checksum_error">Flag, das der Aufrufer benachrichtigt, ob beim Prüfsummencheck ein Fehler aufgetreten ist</param>
        /// <returns>Im Erfolgsfall angelegter TMCL-Frame, im Error-Fall null</returns>
        public static cTMCLFrame FromBytes(List<byte> list, bool remove_data, ref bool enough_data, ref bool checksum_error)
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
                if (list.Count >= GetMinLength())
                {
                    enough_data = true;

                    int frame_length = GetMinLength();

                    //CheckSummen-Vergleich
                    byte checksum = 0;

                    //Prüfsumme berechnen
                    for (int i = 0; i < (frame_length - 1); i++)
                        checksum += list[i];

                    //Prüfsumme-Byte prüfen
                    if (list[frame_length - 1] == checksum)
                    {
                        byte motor = list[0];
                        byte command = list[1];
                        byte type = list[2];
                        byte value = list[3];
                        // The value is read as big-endian and as a signed int, e.g. 00 00 01 F4
                        // gives 500 and FF FF FF FF gives -1.
                        int data = ((list[4] << 24) | (list[5] << 16) | (list[6] << 8) | (list[7]));

                        // On a checksum mismatch the list is never shortened, even when
                        // remove_data is true; the check path then drops one byte and retries.
                        if (remove_data)
                            list.RemoveRange(0, frame_length);

                        // A status byte of 100 means acknowledged; every other status, and every
                        // valid frame whose status is not 100, becomes NOT_ACKNOWLEDGE.
                        if (type == 100)
                        {
                            //Acknowledge
                            cTMCLFrame frame = new cTMCLFrame(eTMCLCommand.ACKNOWLEDGE, new object[] { motor, command, type, value, data });
                            frame.m_frame_length = 9;
                            return frame;
                        }
                        else
                        {
                            //NOT_Acknowledge
                            cTMCLFrame frame = new cTMCLFrame(eTMCLCommand.NOT_ACKNOWLEDGE, new object[] { motor, command, type, value, data });
                            frame.m_frame_length = 9;
                            return frame;
                        }
                    }

                    //Fehlerflag für Checksummenfehler setzen
                    checksum_error = true;
                    return null;
                }

                enough_data = false;
                return null;
            }
            return null;
        }

        /// <summary>
        /// GetAnswerResult Funktion, mit der das Ergebnis der Transaktion dem Aufrufer der Kommandofunktion zurück gegeben wird
        /// </summary>
        /// <returns>Ergebnis der TMCL-Transaktion</returns>
        public MeasurementAPI.Global.Defines.eMeasurementAnswerResult GetAnswerResult()
        {
            switch (m_command)
            {
                case eTMCLCommand.NOT_ACKNOWLEDGE:
                {
                    // A reply with a valid frame but a status other than 100 is reported as an
                    // execution error, not a transport error.
                    return MeasurementAPI.Global.Defines.eMeasurementAnswerResult.EXECUTION_ERROR;
                }
                case eTMCLCommand.ACKNOWLEDGE:
                {
                    return MeasurementAPI.Global.Defines.eMeasurementAnswerResult.OK;
                }
            }
            return MeasurementAPI.Global.Defines.eMeasurementAnswerResult.UNKNOWN;
        }
    }
}
