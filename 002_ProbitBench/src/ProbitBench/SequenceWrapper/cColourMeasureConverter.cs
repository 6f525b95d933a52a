/*
 * Two property-grid string converters map measurement-mode enum values to fixed display strings
 * and back, and offer those strings as the only choices in a drop-down list. For each converter,
 * GetItem(enum) produces the text and GetItem(string) reverses it by comparing against that same
 * text. GetStandardValues builds the list from GetItem, so changing one label changes the display,
 * the list and the reverse lookup together.
 */
using System.ComponentModel;

namespace ProbitBench.SequenceWrapper
{
    class cColourMeasureConverter : StringConverter
    {
        /// <summary>
        /// Any value other than EXTERNAL_COLOUR_METER, MANUAL included, yields "MANUAL", so a new
        /// enum member would also show as MANUAL unless it gets its own case.
        /// </summary>
        public static string GetItem(eColourMeasure e)
        {
            switch (e)
            {
                case eColourMeasure.EXTERNAL_COLOUR_METER: return "AUTOMATIC: external colour meter";

                default: return "MANUAL";
            }
        }

        /// <summary>
        /// Reverse lookup by exact, case-sensitive comparison against the GetItem text; any other
        /// string, null included, returns null.
        /// </summary>
        public static eColourMeasure? GetItem(string value)
        {
            string v = GetItem(eColourMeasure.EXTERNAL_COLOUR_METER);
            if (value == v)
            {
                return eColourMeasure.EXTERNAL_COLOUR_METER;
            }

            v = GetItem(eColourMeasure.MANUAL);
            if (value == v)
            {
                return eColourMeasure.MANUAL;
            }

            return null;
        }

        /// <summary>
        /// Returning true makes the property grid reject typed text that is not one of the standard
        /// values.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // exclusive (only selectable with mouse or arrow
            return true;
        }

        /// <summary>
        /// MANUAL is listed first, ahead of the automatic entry.
        /// </summary>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(
                new string[] 
                  { GetItem(eColourMeasure.MANUAL),
                    GetItem(eColourMeasure.EXTERNAL_COLOUR_METER)
                  }
            );
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // list elements are available
            return true;
        }
    }

    class cScopeMeasureConverter : StringConverter
    {
        public static string GetItem(eScopeMeasure e)
        {
            switch (e)
            {
                case eScopeMeasure.PICO_SCOPE: return "AUTOMATIC: pico scope";

                default: return "MANUAL";
            }
        }

        /// <summary>
        /// Only the exact PICO_SCOPE or MANUAL label maps back to an enum value; anything else
        /// gives null.
        /// </summary>
        public static eScopeMeasure? GetItem(string value)
        {
            string v = GetItem(eScopeMeasure.PICO_SCOPE);
            if (value == v)
            {
                return eScopeMeasure.PICO_SCOPE;
            }

            v = GetItem(eScopeMeasure.MANUAL);
            if (value == v)
            {
                return eScopeMeasure.MANUAL;
            }

            return null;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // exclusive (only selectable with mouse or arrow
            return true;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(
                new string[] 
                  { GetItem(eScopeMeasure.MANUAL),
                    GetItem(eScopeMeasure.PICO_SCOPE)
                  }
            );
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // list elements are available
            return true;
        }
    }
}
