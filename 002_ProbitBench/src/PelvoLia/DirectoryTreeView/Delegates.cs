/*
 * Callback for a directory selection, carrying the path and whether it changed.
 */
namespace PelvoLia.DirectoryTreeView
{
    public delegate void dDirectorySelectEvent(string path, bool changed);
}
