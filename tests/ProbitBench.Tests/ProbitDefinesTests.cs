using System.Collections.Generic;
using System.Linq;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using Xunit;

namespace ProbitBench.Tests
{
    public class ProbitDefinesTests
    {
        private static cGearData Scene0(byte level)
        {
            return cGearData.CreateFromVariable(new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_0(level));
        }

        [Fact]
        public void GearDataValueConvertsAndComparesByRange()
        {
            cGearData read = Scene0(200);

            // The plain byte becomes the byte type the device carries, addressed by part/category/index
            Assert.Equal(200, ((cUChar)read.m_values.Single()).m_value);
            Assert.Equal(cGearDataEnums.ePartSelection.PART_101_102__CONTROL_GEARS, read.m_data_type.m_part);
            Assert.Equal(cGearDataEnums.eGearDataCategory.PERMANENT, read.m_data_type.m_category);
            Assert.Equal((byte)cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.eVariables.SCENE_LEVEL_0, read.m_data_type.m_variable_index);

            // Range rules as ExpectAnswerBetween uses them: 1 above, -1 below, 0 equal
            Assert.Equal(1, read.Compare(Scene0(100)));
            Assert.Equal(-1, read.Compare(Scene0(254)));
            Assert.Equal(0, read.Compare(Scene0(200)));
            // -2: other variable or other value type, -3: nothing valid to compare
            Assert.Equal(-2, read.Compare(cGearData.CreateFromVariable(new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.SCENE_LEVEL_1(200))));
            Assert.Equal(-2, cGearData.CreateFromVariable(new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.MEMORY(new List<object> { (byte)1 }))
                .Compare(cGearData.CreateFromVariable(new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.MEMORY(new List<object> { (ushort)1 }))));
            Assert.Equal(-3, read.Compare(null));
        }

        [Fact]
        public void DeviceDataPayloadRoundTrip()
        {
            cDeviceData sent = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.DEVICE, (ushort)cDeviceDataEnums.eDevice.DIGITAL_SWITCH, 3,
                new List<object> { true, (byte)7, (ushort)0x1234, 16.5 });
            cGearData gear = cGearData.CreateFromVariables(new cGearDataEnums.c101_102__CONTROL_GEAR.cNVM.MEMORY(new List<object> { (byte)254, (uint)0xA1B2C3D4 }))[0];

            List<byte> bytes = new List<byte>();
            sent.ToBytes(bytes);
            sent.ToBytes(bytes);
            // The frame checksum is the byte sum of the payload, so both ways of summing must agree
            Assert.Equal((byte)(2 * sent.GetChecksum()), (byte)bytes.Sum(b => b));

            bool is_multi_data;
            List<aProbitDataType> parsed = (List<aProbitDataType>)aProbitDataType.FromBytes(bytes, true, typeof(List<cDeviceData>), out is_multi_data);
            Assert.True(is_multi_data);
            Assert.Empty(bytes);
            Assert.Equal(2, parsed.Count);
            cDeviceData received = (cDeviceData)parsed[1];
            Assert.Equal(cDeviceDataEnums.eDeviceDataCategory.DEVICE, received.m_data_type.m_category);
            Assert.Equal((ushort)cDeviceDataEnums.eDevice.DIGITAL_SWITCH, received.m_data_type.m_id);
            Assert.Equal(3, received.m_data_type.m_parameters);
            Assert.True(((cBool)received.m_values[0]).m_value);
            Assert.Equal(7, ((cUChar)received.m_values[1]).m_value);
            Assert.Equal(0x1234, ((cUShort)received.m_values[2]).m_value);
            Assert.Equal(16.5, ((cVoltage)received.m_values[3]).Voltage);

            // A gear data answer: gear number, then the gear data list
            bytes.Clear();
            new cUChar(5).ToBytes(bytes);
            gear.ToBytes(bytes);
            Assert.Equal(5, ((cUChar)aProbitDataType.FromBytes(bytes, true, typeof(cUChar), out is_multi_data)).m_value);
            List<byte> truncated = bytes.Take(bytes.Count - 1).ToList();
            cGearData gear_received = (cGearData)((List<aProbitDataType>)aProbitDataType.FromBytes(bytes, false, typeof(List<cGearData>), out is_multi_data)).Single();
            Assert.Equal(0, gear_received.Compare(gear));
            Assert.Equal(0xA1B2C3D4, ((cULong)gear_received.m_values[1]).m_value);
            // A cut-off value is no value
            Assert.Null(aProbitDataType.FromBytes(truncated, true, typeof(List<cGearData>), out is_multi_data));
        }
    }
}
