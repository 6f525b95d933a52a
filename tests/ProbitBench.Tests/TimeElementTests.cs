using System.Collections.Generic;
using ProbitConstants.Probit.GearsDefines;
using ProbitConstants.Tag;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using Xunit;

namespace ProbitBench.Tests
{
    public class TimeElementTests
    {
        [Fact]
        public void SavedGearElementReadsBackFromItsXml()
        {
            // The element as the simulator saves a gear: tag base + save version, payload values
            eGearDataValueChangeTag tag = (eGearDataValueChangeTag)(cEnums.SIMULATOR_SAVE_VERSION + (ushort)eGearDataValueChangeTag.eGearDataValueChangeTag);
            cGearData saved = cGearData.CreateFromVariable(new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_0(200));
            cTimeElement element = new cTimeElement(0, tag, eCreator.eCreator_Communication, new List<sData>()
                { new sData("Gear number", new cUChar(3)), new sData("List length", 1), new sData("List element[0]", saved) });

            // Written by the stream writer, read back by the stream reader
            string text = element.ToString(7, "", "   ") + "\r\n";
            cTimeElement read = new cTimeElement();
            int stream_id = 0;
            Assert.True(cTimeElement.FromNode(cTagNode.CreateTagNode(ref text), ref read, ref stream_id));

            Assert.Equal(7, stream_id);
            Assert.Equal(tag, (eGearDataValueChangeTag)(object)read.GetTag());
            cUChar gear_number = null;
            cGearData gear_data = null;
            int length = 0;
            Assert.True(read.GetData("Gear number", ref gear_number));
            Assert.Equal(3, gear_number.m_byte);
            Assert.True(read.GetData("List length", ref length));
            Assert.Equal(1, length);
            Assert.True(read.GetData("List element[0]", ref gear_data));
            Assert.Equal(0, gear_data.Compare(saved));
        }
    }
}
