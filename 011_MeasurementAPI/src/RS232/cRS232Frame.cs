using System.Collections.Generic;
using SupportLibrary.List;

namespace MeasurementAPI.RS232
{
    /// <summary>
    /// Frame for the raw serial terminal: the payload is passed through unchanged, with no header,
    /// sync byte or checksum.
    /// </summary>
    public class cRS232Frame
    {
        public enum eRS232Command
        {
            UNKNOWN = -1,
            DATA,
        }

        /// <summary>
        /// UNKNOWN writes nothing and reports UNKNOWN; DATA is the only real command.
        /// </summary>
        public eRS232Command m_command = eRS232Command.UNKNOWN;
        public object[] m_parameters;
        public int m_frame_length;

        /// <summary>
        /// Standard Konstruktor für RS232-Kommandos
        /// </summary>
        /// <param name="command">RS232-Kommandonamen</param>
        /// <param name="parameters">Beliebig viele Parameter für das RS232-Kommando</param>
        public cRS232Frame(eRS232Command command, params object[] parameters)
        {
            m_command = command;
            m_parameters = parameters;
        }

        /// <summary>
        /// Konstruktor zum Erstellen von RS232-Kommandos
        /// </summary>
        /// <param name="command">RS232-Kommandonamen</param>
        /// <param name="parameters">Beliebig viele Parameter für das RS232-Kommando</param>
        /// <returns></returns>
        static public cRS232Frame CreateCommand(eRS232Command command, params object[] parameters)
        {
            if (command == eRS232Command.UNKNOWN)
                return null; //Bei Unbekannten Kommandos, wird kein Frame angelegt

            return new cRS232Frame(command, parameters);
        }

        /// <summary>
        /// ToBytes Frame-Funktion zum serialisieren des RS232-Kommandos
        /// </summary>
        /// <param name="list">Liste zum Schreiben der serialisierten Daten</param>
        public void ToBytes(List<byte> list)
        {
            if (list == null)
                return;

            switch (m_command)
            {
                case eRS232Command.DATA:
                {
                    // Exactly one parameter is required.
                    if ((m_parameters != null) && (m_parameters.Length == 1))
                    {
                        // Only byte[] and List<byte> are written; any other type, or null, writes
                        // nothing. Exact type matching means a subclass of List<byte> is also
                        // skipped.
                        if (m_parameters[0] != null)
                            if (m_parameters[0].GetType() == typeof(byte[]))
                                list.AddRange((byte[])m_parameters[0]);
                            else if (m_parameters[0].GetType() == typeof(List<byte>))
                                list.AddRange(((List<byte>)m_parameters[0]).ToArray());
                    }
                }
                break;
                default:break;
            }
        }

        /// <summary>
        /// GetMinLength Funktion, zum Ermitteln der Mindestlänge eines Answer-Frames
        /// </summary>
        /// <returns>Mindestlänge des Frames, das bedeutet für das RS232-Teminal, dass der Frame immer Valid ist, sobald nur ein Datenbyte vorhanden ist</returns>
        public static int GetMinLength()
        {
            //Das RS232-Protokoll besteht nur aus Nutzdaten ohne Protokollverwaltung,
            //deshalb muss die minimale Frame-Länge auf 1 gesetzt werden, damit der Transceiver 
            //alle Daten zum Frame-Serialisierer999 gönnt. Da das Protokoll keine
            //Sync-Bytes besitzt, kann es keine Frame-Übertragungsfehler geben.
            //Um ein minimales Timeout zu erhalten, müssen die Nutzdaten
            //im Dialog mit einem Carriage-Return abgeschlossen werden und könnten in der GUI-Logik zu
            //Zeile gelegt werden und erst angezeigt werden, wenn ein Timeout geschehen ist, oder 
            //auch wenn eine CR angekommen ist.
            return 1;
        }

        /// <summary>
        /// FromBytes Funktion zum Anlegen eines RS232-Kommandos anhand einer übergebenen Byteliste
        /// </summary>
        /// <param name="list">Liste mit ankommenden Daten</param>
        /// <param name="remove_data">Flag ob bei Erstellung eines Frames die verwendeten Daten aus der Liste gelöscht werden sollen</param>
        /// <param name="enough_data">Flag, das der Aufrufer benachrichtigt, ob nicht genügend Daten für einen Frame in der Liste vorhanden sind</param>
        /// <param name="checksum_error">Flag, das der Aufrufer benachrichtigt, ob beim Prüfsummencheck ein Fehler aufgetreten ist</param>
        /// <returns>Im Erfolgsfall angelegter cRs232Frame, im Error-Fall null</returns>
        public static cRS232Frame FromBytes(List<byte> list, bool remove_data, ref bool enough_data, ref bool checksum_error)
        {
            /*
            Dem Aufrufer ist beim Aufruf nicht bekannt, ob sein Aufruf erfolgreich war, weil genug Daten in der übergebenen Liste
            vorhanden waren, oder ob ein Fehler aufgetreten ist. Deshalb wird durch Referenzierung die vom Aufrufer übergebenen
            Flags vor der Funktion geprüft und wenn die Enough Data Liste zu kurz ist, wird das Enough-Data-Flag nicht gesetzt
            und null zurückgegeben
            */
            enough_data = false;
            checksum_error = false;

            //Da die Protokollverwaltung des RS232-Protokolls im GUI-Frontend stattfindet, besitzt
            //das Protokoll keine Protklonverwaltung. Ein Frame sollte schon angelegt werden, wenn
            //auch nur ein Byte auf dem RS232-Stream anliegt, da sonst beim Timeout nicht die Puffer
            //in der Logik ausgelesen werden können, um dieses Einzelne Zeichen anzeigen zu können,
            //weil ja das zugrunde liegende RS232-Protokoll kein Sync-Byte besitzt
            if (list != null)
                if (list.Count >= GetMinLength())
                {
                    enough_data = true;

                    // Each frame holds exactly one byte, so a burst of n bytes produces n frames,
                    // one per call.
                    List<byte> data = cList<byte>.CopyList(list, 0, GetMinLength());
                    // Only the receive path removes the byte; the check path copies it and leaves
                    // trimming to SplitList.
                    if (remove_data)
                        list.RemoveRange(0, GetMinLength());

                    cRS232Frame frame = new cRS232Frame(eRS232Command.DATA, new object[] { data });
                    // This is always 1, so SplitList keeps one byte in data and hands the rest to
                    // tail_data.
                    frame.m_frame_length = data.Count;
                    return frame;
                }
            return null;
        }

        /// <summary>
        /// GetAnswerResult Funktion, mit der das Ergebnis der Transaktion dem Aufrufer der Kommandofunktion zurück gegeben wird
        /// </summary>
        /// <returns>Ergebnis der RS2323-Transaktion</returns>
        public MeasurementAPI.Global.Defines.eMeasurementAnswerResult GetAnswerResult()
        {
            switch (m_command)
            {
                case eRS232Command.DATA:
                {
                    //Bei Datentransfer, kann hier immer OK zurückgeliefert werden, da es im Frontend
                    //keine Fehlererkennung gibt
                    return MeasurementAPI.Global.Defines.eMeasurementAnswerResult.OK;
                }
            }
            return MeasurementAPI.Global.Defines.eMeasurementAnswerResult.UNKNOWN;
        }

        /// <summary>
        /// GetData Funktion, mit der die im Frame enthaltenen Nutzdaten ausgelesen werden können
        /// </summary>
        /// <returns>Liste mit empfangenen Daten, null im Fehlerfall</returns>
        public List<byte> GetData()
        {
            List<byte> data = new List<byte>();

            switch (m_command)
            {
                case eRS232Command.DATA:
                {
                    // m_parameters must not be null here, otherwise reading Length throws; a null
                    // or unsupported payload yields an empty list, never null.
                    if ((this.m_parameters.Length == 1) && (this.m_parameters[0] != null))
                    {
                        if (m_parameters[0].GetType() == typeof(byte[]))
                            data.AddRange((byte[])m_parameters[0]);
                        else if (m_parameters[0].GetType() == typeof(List<byte>))
                            data.AddRange(((List<byte>)m_parameters[0]).ToArray());
                    }

                }
                break;

            }

            return data;
        }
    }
}
