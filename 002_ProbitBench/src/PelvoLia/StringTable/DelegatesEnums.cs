/*
 * Row, column and line event handler that also passes a list of ints as the line path, plus a
 * three-way scroll alignment.
 */
namespace PelvoLia.StringTable
{
    using System.Collections.Generic;
    
    public delegate void dLineEventHandler(object sender, int grid_table_row, int grid_table_column, cStringLine line, List<int> line_path);

    public enum eScrollAlignment
    {
        TOP = 0,
        CENTER = 1,
        BOTTOM = 2
    }
}
