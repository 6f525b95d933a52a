namespace PelvoLia.StringTable
{
    /// <summary>
    /// Delegate for an string table change
    /// </summary>
    /// <param name="sender">The sender control</param>
    /// <param name="grid_table_column">the column of the grid table which was changed</param>
    public delegate void dColumnEventHandler(object sender, int grid_table_column);

    /// <summary>
    /// Delegate for an string table selection change
    /// </summary>
    /// <param name="sender">The sender control</param>
    /// <param name="is_any_selected">Is any row selected on this table?</param>
    public delegate void dSelectionChangedEventHandler(object sender, bool is_any_selected);
}
