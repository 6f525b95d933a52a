/*
 * Builds ASCII command lines for a serial multimeter and decodes its replies. A caller creates a
 * frame with CreateCommand and serializes it with ToBytes into a byte list for the transport.
 * Later it passes the accumulated receive buffer to FromBytes, which recognises a reply only by
 * its last four bytes: "=>" CR LF is success, and "?>" or "!>" CR LF is rejection. A successful
 * reply whose text parses as a number becomes an ACK_MEASURE frame holding channel, value and unit
 * in m_parameters. GetAnswerResult and GetValue then read the outcome back from m_command and
 * m_parameters.
 */
using Defines = MeasurementAPI.Global.Defines;
using SupportLibrary.Safe;
using System;
using System.Collections.Generic;
using System.Text;

namespace MeasurementAPI.Fluke
{
    public class cFlukeFrame
    {
        /// <summary>
        /// Outgoing commands and reply kinds share one enum. ToBytes serializes only the outgoing
        /// ones, and FromBytes yields only ACKNOWLEDGE, NOT_ACKNOWLEDGE and ACK_MEASURE.
        /// </summary>
        public enum eFlukeCommand
        {
            UNKNOWN = -1,

            NOT_ACKNOWLEDGE = 0,

            ACKNOWLEDGE = 1,
            RESET = 2,
            FLUSH = 3,

            CONFIGURE_RATE_S = 4,
            CONFIGURE_RATE_M = 5,
            CONFIGURE_RATE_F = 6,
            CONFIGURE_AUTO_RANGE = 7,
            CONFIGURE_FIXED_RANGE = 8,
            CONFIGURE_RANGE = 9, //parameter: int range
            CONFIGURE_VDC = 10,
            CONFIGURE_VAC = 11,
            CONFIGURE_ADC = 12,
            CONFIGURE_AAC = 13,
            CONFIGURE_FREQUENCY = 14,
            CONFIGURE_IMPEDANCE = 15,

            MEASURE = 16,
            /// <summary>
            /// FromBytes fills the parameters in this order and always stores -1 as the channel,
            /// since the reply text carries none.
            /// </summary>
            ACK_MEASURE = 17, //parameters: int channel, double value, string unit

        }



        /// <summary>
        /// Defaults to UNKNOWN. CreateCommand refuses that value, ToBytes appends no bytes for it,
        /// and GetAnswerResult reports UNKNOWN.
        /// </summary>
        public cFlukeFrame.eFlukeCommand m_command = eFlukeCommand.UNKNOWN;
        /// <summary>
        /// Untyped arguments. Readers cast them by position and fall back to defaults when an entry
        /// is missing or of another type.
        /// </summary>
        public object[] m_parameters;
        /// <summary>
        /// Set only by FromBytes, to the whole buffer length at decode time including the four
        /// trailer bytes. It stays zero for frames built for sending.
        /// </summary>
        public int m_frame_length;





        public cFlukeFrame(eFlukeCommand command, params object[] parameters)
        {
            m_command = command;
            m_parameters = parameters;
        }





        ////Frame 

        public static cFlukeFrame CreateCommand(eFlukeCommand command, params object[] parameters)
        {
            // UNKNOWN yields null instead of a frame, so callers must check the result before
            // calling ToBytes.
            if (command == eFlukeCommand.UNKNOWN) return null;
            return new cFlukeFrame(command, parameters);
        }

        /// <summary>
        /// Appends the command's ASCII text, ending in CR LF, to the end of list without clearing
        /// what is already there. ACKNOWLEDGE, NOT_ACKNOWLEDGE, ACK_MEASURE and UNKNOWN have no
        /// case here and append nothing. A null list is ignored.
        /// </summary>
        public void ToBytes(List<byte> list)
        {
            if (list == null) return;

            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();
            switch (m_command)
            {
                case eFlukeCommand.RESET:
                    {
                        // *RST and *CLS are the reset and clear-status common commands of IEEE
                        // 488.2.
                        byte[] bytes_rst = encoder.GetBytes("*RST\r\n");
                        if (bytes_rst != null)
                            foreach (byte b in bytes_rst) list.Add(b);
                        return;
                    }

                case eFlukeCommand.FLUSH:
                    {
                        byte[] bytes_cls = encoder.GetBytes("*CLS\r\n");
                        if (bytes_cls != null)
                            foreach (byte b in bytes_cls) list.Add(b);
                        return;
                    }

                case eFlukeCommand.MEASURE:
                    {
                        // Requests one reading. The answer comes back through FromBytes as
                        // ACK_MEASURE when its text parses as a number.
                        byte[] bytes_meas = encoder.GetBytes("MEAS1?\r\n");
                        if (bytes_meas != null)
                            foreach (byte b in bytes_meas) list.Add(b);
                        return;
                    }

                case eFlukeCommand.CONFIGURE_VDC:
                    {
                        byte[] bytes_vdc = encoder.GetBytes("VDC\r\n");
                        if (bytes_vdc != null)
                            foreach (byte b in bytes_vdc) list.Add(b);
                        return;
                    }
                case eFlukeCommand.CONFIGURE_VAC:
                    {
                        byte[] bytes_vac = encoder.GetBytes("VAC\r\n");
                        if (bytes_vac != null)
                            foreach (byte b in bytes_vac) list.Add(b);
                        return;
                    }
                case eFlukeCommand.CONFIGURE_ADC:
                    {
                        byte[] bytes_adc = encoder.GetBytes("ADC\r\n");
                        if (bytes_adc != null)
                            foreach (byte b in bytes_adc) list.Add(b);
                        return;
                    }
                case eFlukeCommand.CONFIGURE_AAC:
                    {
                        byte[] bytes_aac = encoder.GetBytes("AAC\r\n");
                        if (bytes_aac != null)
                            foreach (byte b in bytes_aac) list.Add(b);
                        return;
                    }
                case eFlukeCommand.CONFIGURE_FREQUENCY:
                    {
                        byte[] bytes_freq = encoder.GetBytes("FREQ\r\n");
                        if (bytes_freq != null)
                            foreach (byte b in bytes_freq) list.Add(b);
                        return;
                    }
                case eFlukeCommand.CONFIGURE_IMPEDANCE:
                    {
                        byte[] bytes_ohm = encoder.GetBytes("OHMS\r\n");
                        if (bytes_ohm != null)
                            foreach (byte b in bytes_ohm) list.Add(b);
                        return;
                    }

                case eFlukeCommand.CONFIGURE_RATE_S:
                    {
                        byte[] bytes_s = encoder.GetBytes("RATE S\r\n");
                        if (bytes_s != null)
                            foreach (byte b in bytes_s) list.Add(b);
                        return;
                    }
                case eFlukeCommand.CONFIGURE_RATE_M:
                    {
                        byte[] bytes_m = encoder.GetBytes("RATE M\r\n");
                        if (bytes_m != null)
                            foreach (byte b in bytes_m) list.Add(b);
                        return;
                    }
                case eFlukeCommand.CONFIGURE_RATE_F:
                    {
                        byte[] bytes_f = encoder.GetBytes("RATE F\r\n");
                        if (bytes_f != null)
                            foreach (byte b in bytes_f) list.Add(b);
                        return;
                    }

                case eFlukeCommand.CONFIGURE_AUTO_RANGE:
                    {
                        byte[] bytes_auto = encoder.GetBytes("AUTO\r\n");
                        if (bytes_auto != null)
                            foreach (byte b in bytes_auto) list.Add(b);
                        return;
                    }
                case eFlukeCommand.CONFIGURE_FIXED_RANGE:
                    {
                        byte[] bytes_fixed = encoder.GetBytes("FIXED\r\n");
                        if (bytes_fixed != null)
                            foreach (byte b in bytes_fixed) list.Add(b);
                        return;
                    }
                case eFlukeCommand.CONFIGURE_RANGE:
                    {
                        // Falls back to range 1 whenever the parameter cannot be read as a boxed
                        // int, for example when too few parameters were passed or the value was
                        // boxed as a long. With a range of 3 the line sent is "RANGE 3" CR LF.
                        int range = 1;
                        try
                        {
                            range = (int)m_parameters[1];
                        }
                        catch
                        {
                            range = 1;
                        }
                        byte[] bytes_range = encoder.GetBytes("RANGE " + range.ToString() + "\r\n");
                        if (bytes_range != null)
                            foreach (byte b in bytes_range) list.Add(b);
                        return;
                    }
            }
        }

        /// <summary>
        /// Length of the reply trailer: "=&gt;", "?&gt;" or "!&gt;" followed by CR LF. FromBytes
        /// needs at least this many bytes before it inspects a buffer.
        /// </summary>
        public static int GetMinLength()
        {
            return 4;
        }

        /// <summary>
        /// Treats the whole list as one candidate reply ending at its last byte. enough_data is
        /// true only when a known trailer is found. For a null or short list, or when the last four
        /// bytes are not a trailer, it returns null with enough_data false, which tells the caller
        /// to keep reading. checksum_error is never set to true. With remove_data, the entire list
        /// is cleared once a trailer matches, so any bytes before the reply are dropped as well.
        /// </summary>
        public static cFlukeFrame FromBytes(List<byte> list, bool remove_data, out bool enough_data, out bool checksum_error)
        {
            enough_data = false;
            checksum_error = false;
            if (list != null && list.Count >= GetMinLength())
            {
                enough_data = true;
                int length = list.Count;
                // Packs the last four bytes big-endian so that one comparison tests the whole
                // trailer. Bytes 3D 3E 0D 0A give 0x3D3E0D0A.
                uint control_end = (uint)list[length - 4] << 24 | (uint)list[length - 3] << 16 | (uint)list[length - 2] << 8 | list[length - 1];
                if (control_end == 0x3D3E0D0A)
                {
                    //"=>" CR LF (0x3D3E0D0A)
                    List<byte> payload = SupportLibrary.List.cList<byte>.CopyList(list);
                    // Strips the trailer and leaves only the reply text. An empty remainder is a
                    // bare prompt with no data and counts as an acknowledgement.
                    payload.RemoveRange(payload.Count - GetMinLength(), GetMinLength());
                    if (remove_data == true)
                    {
                        list.RemoveRange(0, length);
                    }
                    if (payload.Count == 0)
                    {
                        return new cFlukeFrame(eFlukeCommand.ACKNOWLEDGE) { m_frame_length = length };
                    }

                    // Removes CR LF pairs and splits the text on single spaces, so "1.5 V" gives
                    // ["1.5", "V"]. A double space produces an empty extra part, giving three
                    // parts, and the reply is then not read as a number.
                    string[] parts = new ASCIIEncoding().GetString(payload.ToArray()).Replace("\r\n", "").Trim().Split(new char[] { ' ' });
                    Nullable<double> value = null;
                    string unit = "";
                    if (parts != null && (parts.Length == 1 || parts.Length == 2))
                    {
                        double parsed = 0d;
                        // The second attempt swaps dots for commas. A reply with a decimal point
                        // can therefore still parse when the first conversion rejects it, for
                        // example under a culture whose decimal separator is a comma.
                        if (cSafe.ConvertTo<double>(parts[0], ref parsed) == true
                            || cSafe.ConvertTo<double>(parts[0].Replace(".", ","), ref parsed) == true)
                        {
                            value = parsed;
                            if (parts.Length == 2) unit = parts[1];
                        }
                    }

                    // Text that is not a number, or that has more than two parts, still counts as
                    // a plain acknowledgement rather than an error.
                    if (value != null)
                    {
                        return new cFlukeFrame(eFlukeCommand.ACK_MEASURE, -1, value, unit) { m_frame_length = length };
                    }
                    return new cFlukeFrame(eFlukeCommand.ACKNOWLEDGE) { m_frame_length = length };
                }
                else if (control_end == 0x3F3E0D0A || control_end == 0x213E0D0A)
                {
                    //"?>" CR LF (0x3F3E0D0A)
                    //"!>" CR LF (0x213E0D0A)
                    if (remove_data == true)
                    {
                        list.RemoveRange(0, length);
                    }
                    // Both rejection trailers map to NOT_ACKNOWLEDGE, and any text before them is
                    // discarded unparsed.
                    return new cFlukeFrame(eFlukeCommand.NOT_ACKNOWLEDGE) { m_frame_length = length };
                }
                else
                {
                    enough_data = false;
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Both acknowledgement kinds map to OK and NOT_ACKNOWLEDGE maps to EXECUTION_ERROR. Every
        /// other command, including all outgoing ones, maps to UNKNOWN.
        /// </summary>
        public Defines.eMeasurementAnswerResult GetAnswerResult()
        {
            switch (m_command)
            {
                case eFlukeCommand.ACKNOWLEDGE:
                case eFlukeCommand.ACK_MEASURE:
                    return Defines.eMeasurementAnswerResult.OK;
                case eFlukeCommand.NOT_ACKNOWLEDGE:
                    return Defines.eMeasurementAnswerResult.EXECUTION_ERROR;
            }
            return Defines.eMeasurementAnswerResult.UNKNOWN;
        }

        /// <summary>
        /// Resets channel and unit to null first. For anything other than ACK_MEASURE, all three
        /// results stay null. Each parameter is cast separately, so a bad entry nulls only its own
        /// result. Frames produced by FromBytes give a channel of -1.
        /// </summary>
        public Nullable<double> GetValue(ref Nullable<int> channel, ref string unit)
        {
            Nullable<double> value = null;
            channel = null;
            unit = null;
            if (m_command == eFlukeCommand.ACK_MEASURE)
            {
                try
                {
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
                try
                {
                    unit = (string)m_parameters[2];
                }
                catch
                {
                    unit = null;
                }
            }
            return value;
        }
    }
}
