/*
 * Callback that reports the index of the selected item.
 */
namespace PelvoLia.DiscControl
{
    public delegate void dSelectCallback(int selected_index);
}
