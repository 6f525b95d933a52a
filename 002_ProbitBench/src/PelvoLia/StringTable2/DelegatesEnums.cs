/*
 * Same handler and alignment shape as StringTable, but the handler takes no line path.
 */
namespace PelvoLia.StringTable2
{
    public delegate void dLineEventHandler2(object sender, int grid_table_row, int grid_table_column, cStringLine2 line);

    public enum eScrollAlignment2
    {
        TOP = 0,
        CENTER = 1,
        BOTTOM = 2
    }
}
