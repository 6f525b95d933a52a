/*
 * Selects how a raw value is converted for display, such as percentage, binary, hex width, time
 * units, fade values or colour temperature, with NONE = 0 leaving it unconverted.
 */
namespace PelvoLia.DataGridView
{
    public enum eConvertToValue
    {
        /// <summary>
        /// Every member has an explicit number, so list position carries no meaning; 19 sits after
        /// 18 although its name groups it with the 254 percentage members.
        /// </summary>
        NONE = 0,
        CONVERT_BYTE_TO_PERCENTAGE = 1,
        CONVERT_BYTE_254_TO_PERCENTAGE = 2,
        CONVERT_BYTE_254_TO_PERCENTAGE_2_ROWS = 3,
        CONVERT_BYTE_254_TO_PERCENTAGE_ONLY = 4,
        CONVERT_BYTE_TO_BINARY = 5,
        CONVERT_TO_HEX2 = 6,
        CONVERT_TO_HEX4 = 7,
        CONVERT_TO_HEX6 = 8,
        CONVERT_TO_HEX8 = 9,
        CONVERT_TO_MICRO_SECONDS = 10,
        CONVERT_TO_SECONDS = 11,
        CONVERT_TO_MINUTES = 12,
        CONVERT_TO_DAYS = 13,
        CONVERT_TO_WEEKS = 14,
        CONVERT_BYTE_TO_HALF_MINUTES = 15,
        CONVERT_BYTE_TO_TWO_MINUTES = 16,
        CONVERT_BYTE_TO_FADE_TIME = 17,
        CONVERT_BYTE_TO_FADE_RATE = 18,
        CONVERT_BYTE_254_TO_PERCENTAGE_2_ROWS_LOGARITHMIC = 19,
        CONVERT_BYTE_TO_ONE_HOURS = 20,
        CONVERT_BYTE_TO_FOUR_HOURS = 21,
        CONVERT_USHORT_TO_QUARTER_HOURS = 22,
        CONVERT_TO_COLOUR_TEMPERATURE = 23
    }
}
