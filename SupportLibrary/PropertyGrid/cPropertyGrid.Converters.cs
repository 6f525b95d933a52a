using System;
using System.ComponentModel;

namespace SupportLibrary.PropertyGrid
{
    public static partial class cPropertyGrid
    {
        /// <summary>A text property that offers a fixed list of texts.</summary>
        public abstract class aItemsConverter : StringConverter
        {
            protected abstract string[] GetItemList();

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new StandardValuesCollection(GetItemList());
            }

            /// <summary>The text of item index, or the number itself beyond the list.</summary>
            protected static string GetItem(string[] items, byte index)
            {
                if (index < items.Length)
                    return items[index];
                return index.ToString();
            }

            /// <summary>The index of the text in the list; null for a text not in it.</summary>
            protected static byte? GetItem(string[] items, string text)
            {
                int index = Array.IndexOf(items, text);
                if (index < 0)
                    return null;
                return (byte)index;
            }
        }

        public class cYesNo : aItemsConverter
        {
            private static readonly string[] ITEMS = new string[] { "Yes", "No" };

            protected override string[] GetItemList()
            {
                return ITEMS;
            }

            public static string GetItem(bool value)
            {
                return value ? ITEMS[0] : ITEMS[1];
            }

            /// <summary>True for "Yes", false for "No", null for any other text.</summary>
            public static bool? GetItem(string text)
            {
                byte? index = GetItem(ITEMS, text);
                if (index == null)
                    return null;
                return index == 0;
            }
        }

        /// <summary>DALI fade time codes 0..15 (IEC 62386-102).</summary>
        public class cDimmingSpeedConverter : aItemsConverter
        {
            private static readonly string[] ITEMS = new string[] { "0 (no fade)", "1 (0.7 s)", "2 (1.0 s)", "3 (1.4 s)", "4 (2.0 s)", "5 (2.8 s)", "6 (4.0 s)", "7 (5.7 s)", "8 (8.0 s)", "9 (11.3 s)", "10 (16 s)", "11 (22.6 s)", "12 (32 s)", "13 (45.3 s)", "14 (64 s)", "15 (90.5 s)" };

            protected override string[] GetItemList()
            {
                return ITEMS;
            }

            public static string GetItem(byte value)
            {
                return GetItem(ITEMS, value);
            }

            public static byte? GetItem(string text)
            {
                return GetItem(ITEMS, text);
            }
        }

        /// <summary>DALI fade rate codes 1..15 in steps per second (IEC 62386-102); 0 is no rate.</summary>
        public class cDimmingRateConverter : aItemsConverter
        {
            private static readonly string[] ITEMS = new string[] { "0 (n.a.)", "1 (358/s)", "2 (253/s)", "3 (179/s)", "4 (127/s)", "5 (89.4/s)", "6 (63.3/s)", "7 (44.7/s)", "8 (31.6/s)", "9 (22.4/s)", "10 (15.8/s)", "11 (11.2/s)", "12 (7.9/s)", "13 (5.6/s)", "14 (4.0/s)", "15 (2.8/s)" };

            protected override string[] GetItemList()
            {
                return ITEMS;
            }

            public static string GetItem(byte value)
            {
                return GetItem(ITEMS, value);
            }

            public static byte? GetItem(string text)
            {
                return GetItem(ITEMS, text);
            }
        }

        /// <summary>A byte setting shown as its number.</summary>
        public class cByteConverter
        {
            public static string GetItem(byte value)
            {
                return value.ToString();
            }

            /// <summary>The number in the text; null when it is no byte.</summary>
            public static object GetItem(string text)
            {
                byte value;
                if (byte.TryParse(text, out value))
                    return value;
                return null;
            }
        }

        public class cGearModusConverter : cByteConverter
        {
        }

        public class cGearDTModusConverter : cByteConverter
        {
        }

        public class cAssignedColourConverter : cByteConverter
        {
        }

        /// <summary>The DALI colour types (IEC 62386-209), in the order of their codes.</summary>
        public class cColourTypeConverter
        {
            public static object[] GetItems(bool allow_mask)
            {
                if (allow_mask)
                    return new object[] { "XY", "Tc", "Primary N", "RGBWAF", "Mask" };
                return new object[] { "XY", "Tc", "Primary N", "RGBWAF" };
            }
        }
    }
}
