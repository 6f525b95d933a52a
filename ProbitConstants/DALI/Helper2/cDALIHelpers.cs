using System;
using System.Collections.Generic;
using ProbitConstants.DALI.Constants2;
using static ProbitConstants.DALI.Constants;

namespace ProbitConstants.DALI.Helper2
{
    /// <summary>Frames, names and meta information of eDALICommand2 (see cCodec2).</summary>
    public static class cDALIHelper2
    {
        internal static readonly cCodec2 m_codec = new cCodec2();

        public static bool PreProcessCommand(ref cCommandElement2 command, cAddressInformation2 global_address) { return m_codec.PreProcessCommand(command, global_address); }
        public static ushort GetNumberOfTransmits(cCommandElement2 command) { return m_codec.GetNumberOfTransmits(command); }
        public static bool GetCommandFromFrame(ulong frame, int? device_type, out cCommandElement2 command) { return m_codec.GetCommandFromFrame(frame, device_type, out command); }
        public static bool GetCommandMetaInfo(eDALICommand2 command, ref cDALICommand2MetaInfo meta_info) { return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static bool GetCommandMetaInfo(eDALICommand2 command, out cDALICommand2MetaInfo meta_info, bool unused = false) { meta_info = null; return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static string GetCommandName(eDALICommand2 command, int? additional_data, int? unused_1 = null, int? unused_2 = null) { return m_codec.GetCommandName(command, additional_data); }
        public static List<eDALICommand2> GetDALICommandList(bool with_bench_entries) { return m_codec.GetDALICommandList(with_bench_entries); }
        public static void PrintForwardFrame(ulong frame, int? device_type, out string address, out string data) { m_codec.PrintForwardFrame(frame, device_type, out address, out data); }
        public static void PrintForwardFrame(ulong frame, int? device_type, ref string address, ref string data, bool unused = false) { m_codec.PrintForwardFrame(frame, device_type, out address, out data); }
        public static void PrintBackwardFrame(ulong frame, out string hex, out string text) { m_codec.PrintBackwardFrame(frame, out hex, out text); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, int? device_type, ref string evaluation) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, device_type); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, int? device_type, out string evaluation, bool unused = false) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, device_type); }
    }

    /// <summary>Frames, names and meta information of eDALICommand3 (see cCodec3).</summary>
    public static class cDALIHelper3
    {
        internal static readonly cCodec3 m_codec = new cCodec3();

        public static bool PreProcessCommand(ref cCommandElement3 command, cAddressInformation3 global_address) { return m_codec.PreProcessCommand(command, global_address); }
        public static ushort GetNumberOfTransmits(cCommandElement3 command) { return m_codec.GetNumberOfTransmits(command); }
        public static bool GetCommandFromFrame(ulong frame, out cCommandElement3 command) { return m_codec.GetCommandFromFrame(frame, null, out command); }
        public static bool GetCommandMetaInfo(eDALICommand3 command, ref cDALICommand3MetaInfo meta_info) { return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static bool GetCommandMetaInfo(eDALICommand3 command, out cDALICommand3MetaInfo meta_info, bool unused = false) { meta_info = null; return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static string GetCommandName(eDALICommand3 command, int? additional_data, int? unused_1 = null, int? unused_2 = null) { return m_codec.GetCommandName(command, additional_data); }
        public static List<eDALICommand3> GetDALICommandList(bool with_bench_entries) { return m_codec.GetDALICommandList(with_bench_entries); }
        public static void PrintForwardFrame(ulong frame, out string address, out string data) { m_codec.PrintForwardFrame(frame, null, out address, out data); }
        public static void PrintBackwardFrame(ulong frame, out string hex, out string text) { m_codec.PrintBackwardFrame(frame, out hex, out text); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, ref string evaluation) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, null); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, out string evaluation, bool unused = false) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, null); }
        public static bool IsDeviceCommandFrame(ulong frame) { return frame <= 0xFFFFFF && ((frame >> 16) & 0xFF) == 0xC1 || (((frame >> 16) & 0x01) == 1 && ((frame >> 8) & 0xFF) == 0xFE); }
    }

    /// <summary>Frames, names and meta information of eDALICommand4 (see cCodec4).</summary>
    public static class cDALIHelper4
    {
        internal static readonly cCodec4 m_codec = new cCodec4();

        public static bool PreProcessCommand(ref cCommandElement4 command, cAddressInformation4 global_address) { return m_codec.PreProcessCommand(command, global_address); }
        public static ushort GetNumberOfTransmits(cCommandElement4 command) { return m_codec.GetNumberOfTransmits(command); }
        public static bool GetCommandFromFrame(ulong frame, out cCommandElement4 command) { return m_codec.GetCommandFromFrame(frame, null, out command); }
        public static bool GetCommandMetaInfo(eDALICommand4 command, ref cDALICommand4MetaInfo meta_info) { return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static bool GetCommandMetaInfo(eDALICommand4 command, out cDALICommand4MetaInfo meta_info, bool unused = false) { meta_info = null; return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static string GetCommandName(eDALICommand4 command, int? additional_data, int? unused_1 = null, int? unused_2 = null) { return m_codec.GetCommandName(command, additional_data); }
        public static List<eDALICommand4> GetDALICommandList(bool with_bench_entries) { return m_codec.GetDALICommandList(with_bench_entries); }
        public static void PrintForwardFrame(ulong frame, out string address, out string data) { m_codec.PrintForwardFrame(frame, null, out address, out data); }
        public static void PrintBackwardFrame(ulong frame, out string hex, out string text) { m_codec.PrintBackwardFrame(frame, out hex, out text); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, ref string evaluation) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, null); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, out string evaluation, bool unused = false) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, null); }
        public static bool IsInstanceCommandFrame(ulong frame) { return ((frame >> 16) & 0xFF) != 0xC1 && ((frame >> 16) & 0x01) == 1 && cAddressBytes.IsInstanceByte((byte)(frame >> 8)); }
    }

    /// <summary>Frames, names and meta information of eDALICommand5 (see cCodec5).</summary>
    public static class cDALIHelper5
    {
        internal static readonly cCodec5 m_codec = new cCodec5();

        public static bool PreProcessCommand(ref cCommandElement5 command, cAddressInformation5 global_address) { return m_codec.PreProcessCommand(command, global_address); }
        public static ushort GetNumberOfTransmits(cCommandElement5 command) { return m_codec.GetNumberOfTransmits(command); }
        public static bool GetCommandFromFrame(ulong frame, out cCommandElement5 command) { return m_codec.GetCommandFromFrame(frame, null, out command); }
        public static bool GetCommandMetaInfo(eDALICommand5 command, ref cDALICommand5MetaInfo meta_info) { return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static bool GetCommandMetaInfo(eDALICommand5 command, out cDALICommand5MetaInfo meta_info, bool unused = false) { meta_info = null; return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static string GetCommandName(eDALICommand5 command, int? additional_data, int? unused_1 = null, int? unused_2 = null) { return m_codec.GetCommandName(command, additional_data); }
        public static List<eDALICommand5> GetDALICommandList(bool with_bench_entries) { return m_codec.GetDALICommandList(with_bench_entries); }
        public static void PrintForwardFrame(ulong frame, out string address, out string data) { m_codec.PrintForwardFrame(frame, null, out address, out data); }
        public static void PrintBackwardFrame(ulong frame, out string hex, out string text) { m_codec.PrintBackwardFrame(frame, out hex, out text); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, ref string evaluation) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, null); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, out string evaluation, bool unused = false) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, null); }
        public static bool IsFeatureCommandFrame(ulong frame) { return ((frame >> 16) & 0xFF) != 0xC1 && ((frame >> 16) & 0x01) == 1 && cAddressBytes.IsFeatureByte((byte)(frame >> 8)); }
    }

    /// <summary>Frames, names and meta information of eDALICommand6 (see cCodec6).</summary>
    public static class cDALIHelper6
    {
        internal static readonly cCodec6 m_codec = new cCodec6();

        public static bool PreProcessCommand(ref cCommandElement6 command, cAddressInformation6 global_address) { return m_codec.PreProcessCommand(command, global_address); }
        public static ushort GetNumberOfTransmits(cCommandElement6 command) { return m_codec.GetNumberOfTransmits(command); }
        public static bool GetCommandFromFrame(ulong frame, out cCommandElement6 command) { return m_codec.GetCommandFromFrame(frame, null, out command); }
        public static bool GetCommandMetaInfo(eDALICommand6 command, ref cDALICommand6MetaInfo meta_info) { return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static bool GetCommandMetaInfo(eDALICommand6 command, out cDALICommand6MetaInfo meta_info, bool unused = false) { meta_info = null; return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static string GetCommandName(eDALICommand6 command, int? additional_data, int? unused_1 = null, int? unused_2 = null) { return m_codec.GetCommandName(command, additional_data); }
        public static List<eDALICommand6> GetDALICommandList(bool with_bench_entries) { return m_codec.GetDALICommandList(with_bench_entries); }
        public static void PrintForwardFrame(ulong frame, out string address, out string data) { m_codec.PrintForwardFrame(frame, null, out address, out data); }
        public static void PrintBackwardFrame(ulong frame, out string hex, out string text) { m_codec.PrintBackwardFrame(frame, out hex, out text); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, ref string evaluation) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, null); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, out string evaluation, bool unused = false) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, null); }
        public static bool IsEventFrame(ulong frame) { return ((frame >> 16) & 0x01) == 0; }
    }

    /// <summary>Frames, names and meta information of eDALICommand7 (see cCodec7).</summary>
    public static class cDALIHelper7
    {
        internal static readonly cCodec7 m_codec = new cCodec7();

        public static bool PreProcessCommand(ref cCommandElement7 command, cAddressInformation7 global_address) { return m_codec.PreProcessCommand(command, global_address); }
        public static ushort GetNumberOfTransmits(cCommandElement7 command) { return m_codec.GetNumberOfTransmits(command); }
        public static bool GetCommandFromFrame(ulong frame, out cCommandElement7 command) { return m_codec.GetCommandFromFrame(frame, null, out command); }
        public static bool GetCommandMetaInfo(eDALICommand7 command, ref cDALICommand7MetaInfo meta_info) { return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static bool GetCommandMetaInfo(eDALICommand7 command, out cDALICommand7MetaInfo meta_info, bool unused = false) { meta_info = null; return m_codec.GetCommandMetaInfo(command, ref meta_info); }
        public static string GetCommandName(eDALICommand7 command, long? additional_data, int? unused_1 = null, int? unused_2 = null) { return m_codec.GetCommandName(command, additional_data); }
        public static List<eDALICommand7> GetDALICommandList(bool with_bench_entries) { return m_codec.GetDALICommandList(with_bench_entries); }
        public static void PrintForwardFrame(ulong frame, out string address, out string data) { m_codec.PrintForwardFrame(frame, null, out address, out data); }
        public static void PrintBackwardFrame(ulong frame, out string hex, out string text) { m_codec.PrintBackwardFrame(frame, out hex, out text); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, ref string evaluation) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, null); }
        public static void PrintBackwardFrameEvaluation(long backward_frame, ulong forward_frame, out string evaluation, bool unused = false) { evaluation = m_codec.PrintBackwardFrameEvaluation(backward_frame, forward_frame, null); }
    }
}
