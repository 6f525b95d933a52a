using System.Windows.Forms;

namespace SkinDesign.PelvoLia.DirectoryTreeView
{
    public delegate void dDirectorySelectEvent(string path, bool changed);
}
