using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using SupportLibrary.ArrayConvert;
using SupportLibrary.ConfigurationHandler;
using SupportLibrary.Crypto;
using SupportLibrary.Numbers;
using SupportLibrary.Time;
using Xunit;

namespace ProbitBench.Tests
{
    public class SupportLibraryTests
    {
        [Fact]
        public void ConfigurationHandlerRoundTripsSettingsFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".cfg");
            try
            {
                cConfigurationHandler2 store = new cConfigurationHandler2(file, true);
                Assert.True(store.WriteVariable("width", 480));
                Assert.True(store.WriteVariable("visible", true));
                Assert.True(store.WriteVariable("path", @"C:\Logs=Main"));
                Assert.True(store.WriteVariable("location", new Point(10, -20)));
                Assert.True(store.WriteVariable("format", cTime.eDeltaFormat.SECONDS));
                Assert.True(store.WriteVariable("user_profile0", "A"));
                Assert.True(store.WriteVariable("user_profile1", "B"));
                Assert.False(File.Exists(file));
                Assert.True(store.WriteCache());

                cConfigurationHandler2 load = new cConfigurationHandler2(file, true);
                int width = 0;
                bool visible = false;
                string path = null;
                Point location = Point.Empty;
                cTime.eDeltaFormat format = cTime.eDeltaFormat.MS;
                List<string> profiles = new List<string>();
                Assert.True(load.ReadVariable<int>("width", ref width));
                Assert.True(load.ReadVariable<bool>("visible", ref visible));
                Assert.True(load.ReadVariable("path", ref path));
                Assert.True(load.ReadVariable("location", ref location));
                Assert.True(load.ReadVariable("format", ref format));
                Assert.True(load.ReadVariableList<string>("user_profile", ref profiles));
                Assert.Equal(480, width);
                Assert.True(visible);
                Assert.Equal(@"C:\Logs=Main", path);
                Assert.Equal(new Point(10, -20), location);
                Assert.Equal(cTime.eDeltaFormat.SECONDS, format);
                Assert.Equal(new[] { "A", "B" }, profiles);

                // An uncached handler writes through, and the old key-value handler reads the same file.
                Assert.True(new cConfigurationHandler2(file, false).WriteVariable("width", 640));
                cConfigurationHandler plain = new cConfigurationHandler(file);
                string text = "";
                Assert.True(plain.Load());
                Assert.True(plain.GetConfig("width", ref text));
                Assert.Equal("640", text);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ConfigurationHandlerMissingOrBadEntryLeavesValue()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".cfg");
            try
            {
                cConfigurationHandler2 missing_file = new cConfigurationHandler2(file, true);
                int value = 7;
                Assert.False(missing_file.ReadVariable<int>("width", ref value));
                Assert.Equal(7, value);

                File.WriteAllText(file, "width=abc\r\n");
                cConfigurationHandler2 handler = new cConfigurationHandler2(file, true);
                Assert.False(handler.ReadVariable<int>("width", ref value));
                Assert.False(handler.ReadVariable<int>("Width", ref value));
                Assert.Equal(7, value);
                List<string> list = null;
                Assert.False(handler.ReadVariableList<string>("user_profile", ref list));
                Assert.Null(list);
                string text = "keep";
                Assert.False(new cConfigurationHandler(file).GetConfig("width", ref text));
                Assert.Equal("keep", text);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ArrayConvertParsesAndFormatsBytes()
        {
            Assert.Equal(new byte[] { 0x01, 0x00, 0x01 }, cArrayConvert.ToArray("01 00 01", " ", true, true));
            Assert.Equal(new byte[] { 0x34, 0x12 }, cArrayConvert.ToArray("12 34", " ", true, true));
            Assert.Equal(new byte[] { 0x12, 0xAB }, cArrayConvert.ToArray("12 AB", " ", true, false));
            Assert.Equal(new byte[] { 12, 0x4D }, cArrayConvert.ToArray("12,0x4D", ",", false, false));
            Assert.Null(cArrayConvert.ToArray("12 XZ", " ", true, false));
            Assert.Null(cArrayConvert.ToArray("256", ",", false, false));

            byte[] data = new byte[] { 0x0A, 0xFF, 0x00 };
            Assert.Equal("0aff00", cArrayConvert.ToString(data, null, "x2"));
            Assert.Equal("0x0A,0xFF,0x00", cArrayConvert.ToString(data, ",", "X2", "0x", null, -1));
            Assert.Equal("FF 00", cArrayConvert.ToString(data, 1, 2, " ", "X2"));
            Assert.Equal("AB", cArrayConvert.ToText(new byte[] { 0x41, 0x42, 0x00, 0x43 }, true));
        }

        [Fact]
        public void NumberHelpersEdgeCases()
        {
            Assert.Equal(3, cNumbers.Round(2.5));
            Assert.Equal(-3, cNumbers.Round(-2.5));
            Assert.Equal(417, cNumbers.Round(1000000.0 / 2400.0));
            Assert.Equal(0.13, cNumbers.Round(0.125, 2));

            int value = 40000;
            cNumbers.Clip(ref value, 32767, 1);
            Assert.Equal(32767, value);
            value = 0;
            cNumbers.Clip(ref value, 32767, 1);
            Assert.Equal(1, value);
            int? unset = null;
            cNumbers.Clip(ref unset, 10, 0);
            Assert.Null(unset);
            double? cycle = 1500.0;
            cNumbers.Clip(ref cycle, 1000, 0.1, 2);
            Assert.Equal(1000.0, cycle);
            Assert.Equal(946684800L, cNumbers.Clip(0L, 4102444799L, 946684800L));

            Assert.Equal(1000.0, cNumbers.Min(1200.0, 1000.0));
            Assert.Equal(1200.0, cNumbers.Max(1200.0, 1000.0));
            Assert.Equal(1062.5, cNumbers.Mid(1000.0, 1125.0, 0));

            Assert.True(cNumbers.CompareObject(new byte[] { 0x34, 0x12 }, (ushort)0x1234, false));
            Assert.False(cNumbers.CompareObject(new byte[] { 0x34, 0x12 }, (ushort)0x1234, true));
        }

        [Fact]
        public void SimpleRsaRefusesWithoutValidSignature()
        {
            byte[] e = cArrayConvert.ToArray("01 00 01", " ", true, true);
            byte[] zero_modulus = cArrayConvert.ToArray("00 00 00 00 00 00 00 00", " ", true, true);
            byte[] modulus = cArrayConvert.ToArray("C5 0B 7F 21 9D 43 E8 11 6A F0 33 9C 5D 27 81 B9", " ", true, true);
            byte[] data = new byte[] { 1, 2, 3 };

            Assert.False(new cSimpleRSA(e, null, zero_modulus, false, 0).Verify(data, new byte[8], false));
            Assert.False(new cSimpleRSA(e, null, modulus).Verify(data, new byte[16]));
            Assert.False(new cSimpleRSA(e, null, modulus).Verify(data, null));
        }
    }
}
