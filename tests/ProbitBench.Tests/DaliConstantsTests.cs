using System.Collections.Generic;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using ProbitConstants.DALI.Timings;
using ProbitConstants.DALI.Timings2;
using ProbitConstants.Tag;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using Xunit;
using static ProbitConstants.DALI.Constants;

namespace ProbitBench.Tests
{
    public class DaliConstantsTests
    {
        // The global addresses as the mediator wrapper hands them to PreProcessCommand (index = type version).
        private static object[] Globals(cAddressInformation2 global_2)
        {
            return new object[] { null, null, global_2, new cAddressInformation3(eDeviceAddressType.SHORT, 2) };
        }

        [Theory]
        [InlineData(eDALICommand2.GOTO_SCENE_1, null, eDeviceAddressType.SHORT, 5, 0x0B11)]
        [InlineData(eDALICommand2.QUERY_ACTUAL_LEVEL, null, eDeviceAddressType.GROUP_ADDRESS, 3, 0x87A0)]
        [InlineData(eDALICommand2.OFF, null, eDeviceAddressType.BROADCAST, null, 0xFF00)]
        [InlineData(eDALICommand2.DAPC, 254, eDeviceAddressType.BROADCAST_UNADDRESSED, null, 0xFCFE)]
        [InlineData(eDALICommand2.DTR0, 0x55, eDeviceAddressType.SHORT, 7, 0xA355)]
        [InlineData(eDALICommand2.ENABLE_DEVICE_TYPE, 6, eDeviceAddressType.BROADCAST, null, 0xC106)]
        public void Mediator_frames_are_built_and_decoded_for_each_address_type(eDALICommand2 command, int? data, eDeviceAddressType type, int? address, int frame)
        {
            cCommandElementBase element = new cCommandElement2(command, data, new cAddressInformation2(type, address));
            Assert.True(cDALIHelper.PreProcessCommand(ref element, Globals(null)));
            Assert.Equal((ulong)frame, element.m_preprocessed_data.m_frame);
            Assert.Equal(16, element.m_preprocessed_data.m_frame_size);

            cCommandElement2 decoded;
            Assert.True(cDALIHelper2.GetCommandFromFrame((uint)frame, null, out decoded));
            Assert.Equal(command, decoded.m_command);
            bool special = ((int)command & 0xFF00) == 0x100;
            if (!special)
            {
                Assert.Equal(type == eDeviceAddressType.SHORT ? eDeviceAddressType.SHORT_ADDRESS : type, decoded.m_address_info.m_device_address_type);
                Assert.Equal(address, decoded.m_address_info.m_device_address_value);
            }
            Assert.Equal(data, decoded.m_additional_data);
        }

        [Fact]
        public void Mediator_global_address_control_device_frame_and_missing_address()
        {
            // USE_GLOBAL takes the global address; a configuration command goes out twice.
            cCommandElementBase reset = new cCommandElement2(eDALICommand2.RESET, null, new cAddressInformation2(eDeviceAddressType.USE_GLOBAL));
            Assert.True(cDALIHelper.PreProcessCommand(ref reset, Globals(new cAddressInformation2(eDeviceAddressType.SHORT, 63))));
            Assert.Equal(0x7F20UL, reset.m_preprocessed_data.m_frame);
            Assert.Equal(2, cDALIHelper.GetNumberOfTransmits(reset));

            // IEC 62386-103: address byte 0AAAAAA1, instance byte 0xFE (device), opcode; specials 0xC1.
            cCommandElementBase query = new cCommandElement3(eDALICommand3.QUERY_STATUS);
            Assert.True(cDALIHelper.PreProcessCommand(ref query, Globals(null)));
            Assert.Equal(0x05FE30UL, query.m_preprocessed_data.m_frame);
            Assert.True(cDALIHelper3.IsDeviceCommandFrame(0x05FE30));
            Assert.False(cDALIHelper4.IsInstanceCommandFrame(0x05FE30));
            cCommandElementBase dtr = new cCommandElement3(eDALICommand3.DTR1, 0x12);
            Assert.True(cDALIHelper.PreProcessCommand(ref dtr, Globals(null)));
            Assert.Equal(0xC13112UL, dtr.m_preprocessed_data.m_frame);

            // No address at all: nothing to send.
            cCommandElementBase no_address = new cCommandElement2(eDALICommand2.OFF);
            Assert.False(cDALIHelper.PreProcessCommand(ref no_address, Globals(null)));
        }

        [Fact]
        public void Drs_forward_frames_and_their_decoding()
        {
            // cDRS2.SendCommand: ValidateCommand, then GetForwardFrame.
            bool valid;
            Assert.Equal(eDaliCommand.DTR0, cDALIConstants.ValidateCommand(eDaliCommand.DTR0, 0x10, out valid));
            Assert.True(valid);
            cDALIConstants.ValidateCommand(eDaliCommand.DTR0, null, out valid);
            Assert.False(valid);

            ushort frame;
            Assert.True(cDALIConstants.GetForwardFrame(eDaliCommand.QUERY_STATUS, null, eAddressType.SHORT_ADDRESS, 10, out frame));
            Assert.Equal(0x1590, frame);
            Assert.True(cDALIConstants.GetForwardFrame(eDaliCommand.Recall_Max_Level, null, eAddressType.GROUP, 15, out frame));
            Assert.Equal(0x9F05, frame);
            Assert.True(cDALIConstants.GetForwardFrame(eDaliCommand.DAPC_Arc_Power, 128, eAddressType.BROADCAST, null, out frame));
            Assert.Equal(0xFE80, frame);
            Assert.True(cDALIConstants.GetForwardFrame(eDaliCommand.SELECT_DEVICE_TYPE, 8, eAddressType.SHORT6BIT, null, out frame));
            Assert.Equal(0xC108, frame);
            Assert.True(cDALIConstants.HasToSendTwice(eDaliCommand.RESET, null));
            Assert.False(cDALIConstants.GetForwardFrame(eDaliCommand.Off, null, eAddressType.SHORT_ADDRESS, null, out frame));

            eDaliCommand command = eDaliCommand.Off;
            byte? data = null, address = null;
            eAddressType type = eAddressType.NONE;
            cDALIConstants.GetForwardFrameInfo(0x9F05, ref command, ref data, ref type, ref address);
            Assert.Equal(eDaliCommand.Recall_Max_Level, command);
            Assert.Equal(eAddressType.GROUP, type);
            Assert.Equal((byte?)15, address);
            cDALIConstants.GetForwardFrameInfo(0xA9FF, ref command, ref data, ref type, ref address);
            Assert.Equal(eDaliCommand.DALI_COMPARE_CMD, command);
            Assert.Equal(eAddressType.NONE, type);
        }

        [Fact]
        public void Backward_frames_are_read_against_their_query()
        {
            string text = "";
            cDALIHelper2.PrintBackwardFrameEvaluation(0xFF, 0xFF91, null, ref text);
            Assert.EndsWith("= YES", text);
            cDALIHelper2.PrintBackwardFrameEvaluation(0x2A, 0xFFA0, null, ref text);
            Assert.EndsWith("= 42 (0x2A)", text);

            sDRSResult answer = new sDRSResult(eDRSResult.CORRECT, 0xFE, 0xFFA0);
            answer.bf = new cTimeElement(1, eDALIFrameTag.BACKWARD_8_FRAME, eCreator.RECEIVER, null);
            answer.bf_index = 3;
            Assert.True(answer.IsAnswer());
            Assert.False(answer.IsAnswerYes());
            Assert.Equal(0xFE, answer.GetAnswer());

            // Several answers at once: YES for a yes/no query, an error for a value query unless accepted.
            sDRSResult collision = new sDRSResult(eDRSResult.MULTI_TRANSMITTER, 0, 0xFF91);
            cExceptionHandler2 handler = new cExceptionHandler2();
            handler.CheckAnswerException(eDALICommand2.QUERY_CONTROL_GEAR_PRESENT, collision, null);
            Assert.Throws<cTestsequenceException>(() => handler.CheckAnswerException(eDALICommand2.QUERY_ACTUAL_LEVEL, collision, null));
            handler.CheckAnswerException(eDALICommand2.QUERY_ACTUAL_LEVEL, collision, new[] { eExceptionType.FRAMING_ERROR });
            // No answer is NO for a yes/no query but missing for a value query.
            sDRSResult timeout = new sDRSResult(eDRSResult.NO_RESPONSE);
            Assert.True(timeout.IsAnswerTimeout());
            handler.CheckAnswerException(eDALICommand2.QUERY_LAMP_FAILURE, timeout, null);
            Assert.Throws<cTestsequenceException>(() => handler.CheckAnswerException(eDALICommand2.QUERY_ACTUAL_LEVEL, timeout, null));
        }

        [Fact]
        public void Bus_timing_rules()
        {
            // Edition 2 settling windows by priority; edition 1 needs 22 Te (9167 us) before a forward frame.
            Assert.Equal(13500.0, cDALITimings2.GetRecommendedSettlingTime());
            Assert.Equal(16300.0, cDALITimings2.GetRecommendedSettlingTime(3));
            Assert.Equal(21100.0, cDALITimings2.GetMaxSettlingTime(5));
            Assert.True(cDALITimings.IsMinIdleTime(9200, false));
            Assert.False(cDALITimings.IsMinIdleTime(9100, false));
            Assert.False(cDALITimings.IsMinIdleTime(9200, true));
            Assert.True(cDALITimings.IsInBackwardTime(3000));
            Assert.False(cDALITimings.IsInBackwardTime(2800));
            // The stop condition after the last edge is one Te longer when the last bit is 1.
            Assert.Equal(4 * cDALITimings.TE, cDALITimings.GetStopbitIdle(0x0B10u), 3);
            Assert.Equal(5 * cDALITimings.TE, cDALITimings.GetStopbitIdle(0x0B11u), 3);
            Assert.True(cDALITimings.CheckDurationEqualOrMore(400001, 500000, 0.2));
            Assert.False(cDALITimings.CheckDurationEqualOrMore(399990, 500000, 0.2));
        }

        [Fact]
        public void Time_stream_element_is_written_and_read_back()
        {
            cTimeElement element = new cTimeElement(123456, eDALIFrameTag.FORWARD_FRAME, eCreator.RECEIVER,
                new List<sData> { new sData("Frame value", 0x0B11u), new sData("Last edge", 99UL), new sData("Name", "a \"<b>\" & c"), new sData("reserved", new byte[] { 1, 0xAB }) });
            string text = "junk " + element.ToString(1, "", "   ") + "\r\n<INDEX time=\"5\" />";

            cTagNode node = cTagNode.CreateTagNode(ref text);
            Assert.Equal("FORWARD_FRAME", node.m_tag_name);
            Assert.StartsWith("\r\n<INDEX", text);

            cTimeElement read = new cTimeElement();
            int stream_id = 0;
            Assert.True(cTimeElement.FromNode(node, ref read, ref stream_id));
            Assert.Equal(1, stream_id);
            Assert.Equal(123456UL, read.GetTime());
            Assert.Equal(eDALIFrameTag.FORWARD_FRAME, (eDALIFrameTag)read.GetTag());
            uint frame;
            Assert.True(cDALIFrameInfo.GetFrameValue(read, out frame));
            Assert.Equal(0x0B11u, frame);
            string name;
            Assert.True(read.GetData("Name", out name));
            Assert.Equal("a \"<b>\" & c", name);
            byte[] bytes = null;
            Assert.True(read.GetData("reserved", ref bytes));
            Assert.Equal(new byte[] { 1, 0xAB }, bytes);

            // A node cut off in the middle is no node yet.
            string part = element.ToString(1, "", "   ").Substring(0, 60);
            Assert.Null(cTagNode.CreateTagNode(ref part));
        }
    }
}
