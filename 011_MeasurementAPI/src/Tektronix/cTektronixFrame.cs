/*
 * Represents one oscilloscope exchange, in either direction, as a command code plus an object
 * array of parameters. For sending, CreateCommand or the constructor packs the parameters, and
 * ToBytes appends one ASCII command line. Each line starts with :HEADER ON, joins settings with
 * semicolons and ends with one or more queries and CR LF. For receiving, FromBytes reads a buffer
 * ending in CR or LF and classifies it by header text as a plain acknowledgement, a measurement
 * reply or a waveform reply. It stores the parsed values in the parameter array in a fixed order.
 * GetAnswerResult and the two GetValue overloads read those arrays back by position, so their
 * index order must match what FromBytes writes.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MeasurementAPI.Global.Defines;

namespace MeasurementAPI.Tektronix
{
    public class cTektronixFrame
    {
        /// <summary>
        /// Selects both the ToBytes case used for sending and which GetValue overload returns data.
        /// </summary>
        public eTektronixCommand m_command = eTektronixCommand.UNKNOWN;
        /// <summary>
        /// Layout depends on m_command: for example CONFIGURE_HORIZONTAL expects two doubles, while
        /// ACK_MEASURE_VALUE holds channel, value, unit and type. Each case reads elements by index
        /// with casts, so order and types must match exactly.
        /// </summary>
        public object[] m_parameters;

        /// <summary>
        /// Set only by FromBytes, to the byte count of the whole buffer it parsed including the
        /// terminator; zero for frames built for sending.
        /// </summary>
        public int m_frame_length;

        public  enum eTektronixCommand
        {
            /// <summary>
            /// UNKNOWN is -1, so the members after it number from 0, starting with ACKNOWLEDGE.
            /// </summary>
            UNKNOWN = -1,

            ACKNOWLEDGE,  // Visa ACK
            CONFIGURE_HORIZONTAL,
            CONFIGURE_VERTICAL,
            SHOW_VERTICAL,
            CONFIGURE_TRIGGER,
            SET_ACQUISITION_MODE,

            MEASURE_VALUE,
            ACK_MEASURE_VALUE,

            GET_DATA,
            ACK_GET_DATA,

            PRINT,	// Responce = ACK
        }

        /// <summary>
        /// Stores the array reference as given; because of params, passing an existing object[]
        /// stores that same array, so later changes to it change the frame.
        /// </summary>
        public cTektronixFrame(eTektronixCommand command, params object[] parameters)
        {
            this.m_command = command;
            this.m_parameters = parameters;
        }

        /// <summary>
        /// Refuses UNKNOWN with null; any other code, reply kinds included, yields a frame without
        /// checking the parameter count, which ToBytes checks later.
        /// </summary>
        public static cTektronixFrame CreateCommand(eTektronixCommand command, params object[] parameters)
        {
            if (command == eTektronixCommand.UNKNOWN)
            {
                return null;
            }

            return new cTektronixFrame(command, parameters);
        }

        /// <summary>
        /// Appends the command line for m_command to list. A null list, a null parameter array, a
        /// wrong parameter count, or a code with no case here, such as the reply kinds, adds
        /// nothing.
        /// </summary>
        public void ToBytes(List<byte> list)
        {
            if (null != list)
            {
                ASCIIEncoding ascii_encoding = new ASCIIEncoding();

                switch (this.m_command)
                {
                    case eTektronixCommand.CONFIGURE_HORIZONTAL:
                        {
                            if ((null != this.m_parameters) && (2 == this.m_parameters.Length))
                            {
                                // These are unboxing casts, so a boxed int in either slot throws
                                // InvalidCastException instead of converting.
                                double scale_s = (double)this.m_parameters[0];
                                double position_s = (double)this.m_parameters[1];

                                // The E format gives six fraction digits and a three-digit
                                // exponent in the current culture, and Replace turns a comma
                                // separator into a point. Example: 0.001 under a comma culture
                                // gives 1,000000E-003 and is sent as 1.000000E-003.
                                string scale = scale_s.ToString("E").Replace(",", ".");
                                string position = position_s.ToString("E").Replace(",", ".");

                                // FromBytes treats any reply line containing :HORIZONTAL:MAIN as
                                // an ACKNOWLEDGE, keeping its semicolon fields as parameters.
                                string command = ":HEADER ON;:HORIZONTAL:MAIN:SECDIV " + scale + ";:HORIZONTAL:MAIN:POSITION " + position + ";:HORIZONTAL:MAIN?\r\n";

                                byte[] bytes = ascii_encoding.GetBytes(command);
                                if (null != bytes)
                                {
                                    foreach (byte b in bytes)
                                    {
                                        list.Add(b);
                                    }
                                }
                            }
                        }
                        break;
                    case eTektronixCommand.CONFIGURE_VERTICAL:
                        {
                            // Parameters, in this order: double scale, double position,
                            // eScopeVerticalCoupling, bool invert and int channel.
                            if ((null != this.m_parameters) && (5 == this.m_parameters.Length))
                            {
                                double voltage_per_screen_div = (double)this.m_parameters[0];
                                double screen_voltage_position = (double)this.m_parameters[1];
                                eScopeVerticalCoupling coupling = (eScopeVerticalCoupling)this.m_parameters[2];
                                bool invert = (bool)this.m_parameters[3];
                                int channel = (int)this.m_parameters[4];

                                string scale = voltage_per_screen_div.ToString("E").Replace(",", ".");		// %e
                                string position = screen_voltage_position.ToString("E").Replace(",", ".");	// %e
                                // AC maps to AC, GROUND to GND, and every other coupling value to
                                // DC.
                                string coup = "DC";
                                if (coupling == eScopeVerticalCoupling.AC)
                                {
                                    coup = "AC";
                                }
                                else if (coupling == eScopeVerticalCoupling.GROUND)
                                {
                                    coup = "GND";
                                }
                                string invert_s = "OFF";
                                if (invert)
                                {
                                    invert_s = "ON";
                                }
                                // Channel 2 becomes CH2; the number is not range-checked.
                                string chan = "CH" + channel.ToString();

                                // For CH1 the line begins :HEADER ON;:CH1:SCALE and ends with
                                // :SELECT?;:CH1?; a reply containing :SELECT is classed as
                                // ACKNOWLEDGE by FromBytes.
                                string command = ":HEADER ON;:" + chan + ":SCALE " + scale + ";:" + chan + ":POSITION " + position + ";:" + chan + ":COUPLING " + coup + ";:" + chan + ":INVERT " + invert_s + ";:SELECT?;:" + chan + "?\r\n";

                                byte[] bytes = ascii_encoding.GetBytes(command);
                                if (null != bytes)
                                {
                                    foreach (byte b in bytes)
                                    {
                                        list.Add(b);
                                    }
                                }
                            }
                        }
                        break;
                    case eTektronixCommand.SHOW_VERTICAL:
                        {
                            // Parameters: bool show and int channel; show true with channel 3
                            // gives :SELECT:CH3 ON followed by the :SELECT:CH3? query.
                            if ((null != this.m_parameters) && (2 == this.m_parameters.Length))
                            {
                                bool show = (bool)this.m_parameters[0];
                                int channel = (int)this.m_parameters[1];

                                string show_s = "OFF";
                                if (show == true)
                                {
                                    show_s = "ON";
                                }
                                string chan = "CH" + channel.ToString();	// %d

                                string command = ":HEADER ON;:SELECT:" + chan + " " + show_s + ";:SELECT:" + chan + "?\r\n";

                                byte[] bytes = ascii_encoding.GetBytes(command);
                                if (null != bytes)
                                {
                                    foreach (byte b in bytes)
                                    {
                                        list.Add(b);
                                    }
                                }
                            }
                        }
                        break;
                    case eTektronixCommand.CONFIGURE_TRIGGER:
                        {
                            // Parameters, in this order: eScopeTriggerMode, eScopeTriggerType,
                            // eScopeTriggerCoupling, double level and int channel.
                            if ((null != this.m_parameters) && (5 == this.m_parameters.Length))
                            {
                                eScopeTriggerMode trigger_mode = (eScopeTriggerMode)this.m_parameters[0];
                                eScopeTriggerType trigger_type = (eScopeTriggerType)this.m_parameters[1];
                                eScopeTriggerCoupling trigger_coupling = (eScopeTriggerCoupling)this.m_parameters[2];
                                double voltage_trigger_level = (double)this.m_parameters[3];
                                int channel = (int)this.m_parameters[4];

                                // Only AUTO is sent as AUTO; every other mode is sent as NORMAL.
                                string mode = "NORMAL";
                                if (trigger_mode == eScopeTriggerMode.AUTO)
                                {
                                    mode = "AUTO";
                                }
                                // The trigger type is always EDGE. The edge value only picks the
                                // slope: FALLING_EDGE gives FALL, FALLING_AND_RISING_EDGE gives
                                // BOTH, and anything else gives RISE.
                                string type = "EDGE";
                                string slope = "RISE";	// TRIGGER:MAIN:EDGE:SLOPE
                                if (trigger_type == eScopeTriggerType.FALLING_EDGE)
                                {
                                    slope = "FALL";
                                }
                                else if (trigger_type == eScopeTriggerType.FALLING_AND_RISING_EDGE)
                                {
                                    slope = "BOTH";
                                }
                                // Coupling falls back to DC for any value not listed below.
                                string coupl = "DC";
                                if (trigger_coupling == eScopeTriggerCoupling.AC)
                                {
                                    coupl = "AC";
                                }
                                else if (trigger_coupling == eScopeTriggerCoupling.HF_REJECT)
                                {
                                    coupl = "HFREJ";
                                }
                                else if (trigger_coupling == eScopeTriggerCoupling.LF_REJECT)
                                {
                                    coupl = "LFREJ";
                                }
                                else if (trigger_coupling == eScopeTriggerCoupling.NOISE_REJECT)
                                {
                                    coupl = "NOISEREJ";
                                }
                                string source = "CH" + channel.ToString();							// TRIGGER:MAIN:EDGE:SOURCE CH%d
                                // Formatted like the other doubles, e.g. 1.5 is sent as
                                // 1.500000E+000.
                                string level = voltage_trigger_level.ToString("E").Replace(",", ".");		// TRIGGER:MAIN:LEVEL %e

                                // A reply to the four closing queries is classed as ACKNOWLEDGE by
                                // FromBytes when it contains :TRIGGER:MAIN.
                                string command = ":HEADER ON;:TRIGGER:MAIN:MODE " + mode + ";:TRIGGER:MAIN:TYPE " + type + ";:TRIGGER:MAIN:EDGE:SLOPE " + slope + ";:TRIGGER:MAIN:EDGE:COUPLING " + coupl + ";:TRIGGER:MAIN:EDGE:SOURCE " + source + ";:TRIGGER:MAIN:LEVEL " + level + ";:TRIGGER:MAIN:MODE?;:TRIGGER:MAIN:TYPE?;:TRIGGER:MAIN:EDGE?;:TRIGGER:MAIN:LEVEL?\r\n";

                                byte[] bytes = ascii_encoding.GetBytes(command);
                                if (null != bytes)
                                {
                                    foreach (byte b in bytes)
                                    {
                                        list.Add(b);
                                    }
                                }
                            }
                        }
                        break;
                    case eTektronixCommand.SET_ACQUISITION_MODE:
                        {
                            // A single parameter: the eAcquisitionMode.
                            if ((null != this.m_parameters) && (1 == this.m_parameters.Length))
                            {
                                eAcquisitionMode acq_mode = (eAcquisitionMode)this.m_parameters[0];

                                // Any mode other than SINGLE_SEQUENCE or STOP gives continuous acquisition,
                                // that is RUNSTOP with RUN.
                                string mode = "RUNSTOP";
                                string state = "RUN";
                                if (acq_mode == eAcquisitionMode.SINGLE_SEQUENCE)
                                {
                                    mode = "SEQUENCE";
                                    state = "RUN";
                                }
                                else if (acq_mode == eAcquisitionMode.STOP)
                                {
                                    mode = "RUNSTOP";
                                    state = "STOP";
                                }
                                // Hinweis: "ACQUIRE:STOPAFTER RUNSTOP" oder "ACQUIRE:STOPAFTER SEQUENCE"
                                // -> führt zu HARDCOPY:DATA FAST
                                // Hinweis: "ACQUIRE:STATE RUN" oder  "ACQUIRE:STATE STOP"
                                // -> führt zu HARDCOPY:STATE RUN

                                //	"ACQUIRE:STOPAFTER RUNSTOP":ACQUIRE:STATE RUN	-> cont. Messung
                                //	"ACQUIRE:STOPAFTER RUNSTOP":ACQUIRE:STATE STOP	-> einmalige Messung und Stop
                                //	"ACQUIRE:STOPAFTER SEQUENCE":ACQUIRE:STATE RUN	-> einmalige Messung und Stop
                                //	"ACQUIRE:STOPAFTER SEQUENCE":ACQUIRE:STATE STOP	-> einmalige Messung und Stop

                                string command = ":HEADER ON;:ACQUIRE:STOPAFTER " + mode + ";:ACQUIRE:STATE " + state + ";:ACQUIRE:STOPAFTER?;:ACQUIRE:STATE?\r\n";

                                // A reply containing :ACQUIRE is classed as ACKNOWLEDGE by
                                // FromBytes.
                                byte[] bytes = ascii_encoding.GetBytes(command);
                                if (null != bytes)
                                {
                                    foreach (byte b in bytes)
                                    {
                                        list.Add(b);
                                    }
                                }
                            }
                        }
                        break;
                    case eTektronixCommand.MEASURE_VALUE:
                        {
                            // Parameters: eScopeMeasureType and int channel.
                            if ((null != this.m_parameters) && (2 == this.m_parameters.Length))
                            {
                                eScopeMeasureType type_i = (eScopeMeasureType)this.m_parameters[0];
                                int channel = (int)this.m_parameters[1];

                                // MEAN is the fallback for any measure type not mapped below.
                                string type = "MEAN";
                                if (type_i == eScopeMeasureType.POS_WIDTH)
                                {
                                    type = "PWIDTH";
                                }
                                else if (type_i == eScopeMeasureType.NEG_WIDTH)
                                {
                                    type = "NWIDTH";
                                }
                                else if (type_i == eScopeMeasureType.RISE_TIME)
                                {
                                    type = "RISE";
                                }
                                else if (type_i == eScopeMeasureType.FALL_TIME)
                                {
                                    type = "FALL";
                                }
                                else if (type_i == eScopeMeasureType.FREQUENCY)
                                {
                                    type = "FREQUENCY";
                                }
                                string chan = "CH" + channel.ToString();

                                // FromBytes turns a reply containing :MEASUREMENT:IMMED into
                                // ACK_MEASURE_VALUE only when, with that header removed, it splits
                                // into exactly four fields: TYPE, UNITS, SOURCE and VALUE.
                                string command = ":HEADER ON;:MEASUREMENT:IMMED:TYPE " + type + ";:MEASUREMENT:IMMED:SOURCE " + chan + ";:MEASUREMENT:IMMED?;:MEASUREMENT:IMMED:VALUE?\r\n";

                                byte[] bytes = ascii_encoding.GetBytes(command);
                                if (null != bytes)
                                {
                                    foreach (byte b in bytes)
                                    {
                                        list.Add(b);
                                    }
                                }
                            }
                        }
                        break;
                    case eTektronixCommand.GET_DATA:
                        {
                            // Parameters: int channel and int byte width, both sent as plain
                            // decimal numbers.
                            if ((null != this.m_parameters) && (2 == this.m_parameters.Length))
                            {
                                int channel = (int)this.m_parameters[0];
                                int byte_width = (int)this.m_parameters[1];

                                // DATA:START 1 and DATA:STOP 1000000 set the requested point
                                // range. FromBytes parses the reply to the closing :DATA?;:CURVE?
                                // as ACK_GET_DATA and accepts only ASCII encoded points.
                                string chan = "CH" + channel.ToString();
                                string width = byte_width.ToString();

                                // Hinweis: Zeitrange "DATA:START 1000:STOP 1000"-> führt zu ACQUIRE:STOPAFTER RUNSTOP

                                string command = ":HEADER ON;:DATA:SOURCE " + chan + ";:DATA:WIDTH " + width + ";:DATA:START 1;:DATA:STOP 1000000;:DATA?;:CURVE?\r\n";

                                byte[] bytes = ascii_encoding.GetBytes(command);
                                if (null != bytes)
                                {
                                    foreach (byte b in bytes)
                                    {
                                        list.Add(b);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Any buffer with at least one byte passes the length gate in FromBytes.
        /// </summary>
        public static int GetMinLength()
        {
            return 1;
        }
        
        /// <summary>
        /// Parses a whole buffered reply line. enough_data is false for a null or empty list, or
        /// when the last byte is neither LF nor CR, which means wait for more bytes. In every other
        /// case it is true, and a null result then means the line was not recognised.
        /// checksum_error is always false here, and the caller's list keeps its bytes because
        /// parsing runs on a copy.
        /// </summary>
        public static cTektronixFrame FromBytes(List<byte> list, bool remove_data, out bool enough_data, out bool checksum_error)
        {
            enough_data = false;
            checksum_error = false;

            if (null != list)
            {
                if (list.Count >= cTektronixFrame.GetMinLength())
                {
                    enough_data = true;

                    int length = list.Count;
                    // Only the final byte is checked, so a terminator followed by more bytes does
                    // not end a frame until another terminator arrives last.
                    if
                    (
                        (list[length - 1] == 10)	// "LF" Line Feed
                        ||
                        (list[length - 1] == 13)	// "CR" Carriage Return
                    )
                    {
                        List<byte> listh = SupportLibrary.List.cList<byte>.CopyList(list);
                        // Removes just the final terminator; in a reply ending in CR LF the CR is
                        // left and stripped by the Replace calls below.
                        listh.RemoveRange(listh.Count - 1, 1); // Lösche Lise-Feed
                        if (listh.Count == 0)
                        {
                            // A lone CR or LF gives an empty line: null, with enough_data still
                            // true.
                            return null;
                        }

                        ASCIIEncoding ascii_encoding = new ASCIIEncoding();
                        String str = ascii_encoding.GetString(listh.ToArray());
                        // CR and LF are removed anywhere in the text, then outer whitespace is
                        // trimmed.
                        str = str.Replace("\r", "");
                        str = str.Replace("\n", "");
                        str = str.Trim();

                        // These are checked first, and Contains matches anywhere in the line, so a
                        // line with one of these headers is an ACKNOWLEDGE even if it also
                        // contains :CURVE or :MEASUREMENT:IMMED.
                        if (str.Contains(":HORIZONTAL:MAIN") || str.Contains(":SELECT") || str.Contains(":TRIGGER:MAIN") || str.Contains(":ACQUIRE"))
                        {
                            string[] val_list = str.Split(';');

                            // string[] converts to object[], so the split fields themselves become
                            // the parameters, one per element: a reply with three fields gives a
                            // three-element array.
                            return new cTektronixFrame(eTektronixCommand.ACKNOWLEDGE, val_list) { m_frame_length = length };
                        }
                        else if (str.Contains(":CURVE"))
                        {
                            // Strips every :DATA: and the :CURVE header, so each field starts with
                            // its own name and the point list, the last field, is left bare: a
                            // trailing :CURVE 5,-2,7 becomes 5,-2,7.
                            str = str.Replace(":DATA:", "");
                            str = str.Replace(":CURVE ", "");
                            string[] val_list = str.Split(';');

                            // Exactly seven fields are needed, in the order encoding, destination,
                            // source, start, stop, width and points; any other count gives null.
                            if (val_list.Length == 7)
                            {
                                bool format_correct = true;
                                // Each Replace strips the field's name, e.g. SOURCE CH1 leaves 1;
                                // a field lacking that name keeps its text and then fails the
                                // conversion below unless it is already a number.
                                string format = val_list[0].Replace("ENCDG ", "");	// ".ENCDG:8,16,ASCII"
                                string dest = val_list[1].Replace("DESITINATION ", "");
                                string source = val_list[2].Replace("SOURCE CH", "");
                                string start = val_list[3].Replace("START ", "");
                                string stop = val_list[4].Replace("STOP ", "");
                                string width = val_list[5].Replace("WIDTH ", "");
                                string data = val_list[6];

                                int source_i = 0;
                                int start_i = 0;
                                int stop_i = 0;
                                int width_i = 0;
                                // One failed conversion marks the frame invalid, but the remaining
                                // steps still run.
                                try
                                {
                                    source_i = Convert.ToInt32(source);
                                    start_i = Convert.ToInt32(start);
                                    stop_i = Convert.ToInt32(stop);
                                    width_i = Convert.ToInt32(width);
                                }
                                catch
                                {
                                    format_correct = false;
                                }

                                List<int> value_list = new List<int>();
                                // Only ASCII encoding is accepted; any other encoding text yields
                                // null.
                                if (format == "ASCII")
                                {
                                    // Example: 5,-2,7 gives the values 5, -2 and 7; a single
                                    // unparsable value, or an empty point list, makes the whole
                                    // frame null.
                                    string[] data_list = data.Split(',');
                                    if (null != data_list)
                                    {
                                        foreach (string val in data_list)
                                        {
                                            try
                                            {
                                                value_list.Add(Convert.ToInt32(val));
                                            }
                                            catch
                                            {
                                                format_correct = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        format_correct = false;
                                    }
                                }
                                else
                                {
                                    format_correct = false;
                                }

                                if (format_correct)
                                {
                                    // The order channel, points, start, stop, width is the one the
                                    // list GetValue overload reads by index.
                                    return new cTektronixFrame(eTektronixCommand.ACK_GET_DATA, new object[] { source_i, value_list, start_i, stop_i, width_i }) { m_frame_length = length };
                                }
                                else
                                {
                                    return null;
                                }
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else if (str.Contains(":MEASUREMENT:IMMED"))
                        {
                            // Removes every :MEASUREMENT:IMMED: header, leaving fields such as
                            // TYPE MEAN;UNITS V;SOURCE CH1;VALUE 1.2345E0.
                            str = str.Replace(":MEASUREMENT:IMMED:", "");
                            string[] val_list = str.Split(';');

                            // Any count other than four leaves this branch without a return and
                            // reaches the final return null with enough_data true.
                            if (val_list.Length == 4)
                            {
                                bool format_correct = true;
                                string type = val_list[0].Replace("TYPE ", "");		// "MEASUREMENT:IMMED:TYPE MEAN"
                                // The unit text is kept as the device sent it, without conversion.
                                string unit = val_list[1].Replace("UNITS ", "");	// "MEASUREMENT:IMMED:UNITS V"
                                string source = val_list[2].Replace("SOURCE CH", "");	// "MEASUREMENT:IMMED:SOURCE CH1"
                                string value = val_list[3].Replace("VALUE ", "");		// "MEASUREMENT:IMMED:VALUE 1.2345E0"

                                int source_i = 0;
                                double value_i = 0;
                                try
                                {
                                    source_i = Convert.ToInt32(source);
                                    // Parsed with the invariant culture, so 1.2345E0 gives 1.2345
                                    // whatever the current culture's decimal separator.
                                    value_i = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    format_correct = false;
                                }
                                if (format_correct)
                                {
                                    // The order channel, value, unit, type is the one the double
                                    // GetValue overload reads by index.
                                    return new cTektronixFrame(eTektronixCommand.ACK_MEASURE_VALUE, new object[] { source_i, value_i, unit, type }) { m_frame_length = length };
                                }
                                else
                                {
                                    return null;
                                }
                            }
                        }
                        else
                        {
                            // A line matching none of the checked headers gives null with
                            // enough_data true, so ProofReceiveCallback drops its bytes to
                            // resynchronise.
                            return null;
                        }
                    }
                    else
                    {
                        // No terminator yet: enough_data goes back to false, so callers wait
                        // instead of dropping bytes.
                        enough_data = false;
                        return null;
                    }
                }
            }

            // Reached for a null list, a list shorter than GetMinLength, or a measurement reply
            // with the wrong field count; only the first two leave enough_data false.
            return null;
        }

        /// <summary>
        /// OK for the three reply kinds FromBytes can produce; every kind built for sending gives
        /// UNKNOWN.
        /// </summary>
        public eMeasurementAnswerResult GetAnswerResult()
        {
            switch (this.m_command)
            {
                case eTektronixCommand.ACKNOWLEDGE:
                case eTektronixCommand.ACK_MEASURE_VALUE:
                case eTektronixCommand.ACK_GET_DATA:
                    return eMeasurementAnswerResult.OK;
            }

            return eMeasurementAnswerResult.UNKNOWN;
        }

        /// <summary>
        /// Returns the measured value of an ACK_MEASURE_VALUE frame together with its channel, unit
        /// and type; for any other command all four results are null. Each element is read in its
        /// own try, so a missing or wrongly typed element, or a null array, only nulls the results
        /// it affects.
        /// </summary>
        public double? GetValue(out int? channel, out string unit, out string type)
        {
            double? value = null;
            channel = null;
            unit = null;
            type = null;

            if (this.m_command == eTektronixCommand.ACK_MEASURE_VALUE)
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
                    value = (double)this.m_parameters[1];
                }
                catch
                {
                    value = null;
                }
                try
                {
                    unit = (string)this.m_parameters[2];
                }
                catch
                {
                    unit = null;
                }
                try
                {
                    type = (string)this.m_parameters[3];
                }
                catch
                {
                    type = null;
                }
            }

            return value;
        }

        /// <summary>
        /// Returns the point list of an ACK_GET_DATA frame with channel, start, stop and byte
        /// width, or all null for other commands; each element is read under its own guard, as in
        /// the measurement overload.
        /// </summary>
        public List<int> GetValue(out int? channel, out int? start_index, out int? stop_index, out int? byte_width)
        {
            List<int> value_list = null;
            channel = null;
            start_index = null;
            stop_index = null;
            byte_width = null;

            if (this.m_command == eTektronixCommand.ACK_GET_DATA)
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
                    // The cast returns the list stored in the frame, not a copy, so changes the
                    // caller makes show up in m_parameters.
                    value_list = (List<int>)this.m_parameters[1];
                }
                catch
                {
                    value_list = null;
                }
                try
                {
                    start_index = (int)this.m_parameters[2];
                }
                catch
                {
                    start_index = null;
                }
                try
                {
                    stop_index = (int)this.m_parameters[3];
                }
                catch
                {
                    stop_index = null;
                }
                try
                {
                    byte_width = (int)this.m_parameters[4];
                }
                catch
                {
                    byte_width = null;
                }
            }

            return value_list;
        }
    }
}
