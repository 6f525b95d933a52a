/*
 * Declares the callback signature that carries a path string and a bool named changed.
 */
namespace SkinDesign.PelvoLia.DirectoryTreeView
{
    public delegate void dDirectorySelectEvent(string path, bool changed);
}
