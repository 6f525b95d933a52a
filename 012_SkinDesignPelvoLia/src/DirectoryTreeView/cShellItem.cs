using System;
using System.Collections.Generic;
using System.IO;

namespace SkinDesign.PelvoLia.DirectoryTreeView
{
    /// <summary>
    /// One folder of the directory tree. The item made without a path is the computer itself,
    /// whose subfolders are the drives.
    /// </summary>
    public class cShellItem
    {
        private string m_path;

        public cShellItem()
        {
            m_path = "";
        }

        public cShellItem(string path)
        {
            m_path = path;
        }

        public string Path
        {
            get { return m_path; }
        }

        public string DisplayName
        {
            get
            {
                if (m_path == "") { return Environment.MachineName; }

                string name = System.IO.Path.GetFileName(m_path.TrimEnd(new char[] { '\\', '/' }));

                // Drive roots have no folder name and show their path.
                return name == "" ? m_path : name;
            }
        }

        public int IconIndex
        {
            get { return cSystemImageList.FOLDER_ICON_INDEX; }
        }

        public bool IsFolder
        {
            get { return m_path == "" || Directory.Exists(m_path); }
        }

        public bool HasSubFolder
        {
            get { return GetSubFolders().Count > 0; }
        }

        public List<cShellItem> GetSubFolders()
        {
            List<cShellItem> folders = new List<cShellItem>();

            try
            {
                string[] paths = m_path == "" ? Directory.GetLogicalDrives() : Directory.GetDirectories(m_path);

                Array.Sort(paths, StringComparer.OrdinalIgnoreCase);

                foreach (string path in paths)
                {
                    folders.Add(new cShellItem(path));
                }
            }
            catch (Exception)
            {
                // Folders that can't be read show no subfolders.
            }

            return folders;
        }

        /// <summary>
        /// No native handle is held; the released item forgets its folder.
        /// </summary>
        public void Release()
        {
            m_path = null;
        }
    }

    /// <summary>
    /// The icon list of the directory tree: one blank folder image that every item uses.
    /// </summary>
    public static class cSystemImageList
    {
        public const int FOLDER_ICON_INDEX = 0;

        public static void SetTVImageList(IntPtr tree_view_handle)
        {
            System.Windows.Forms.TreeView tree_view = System.Windows.Forms.Control.FromHandle(tree_view_handle) as System.Windows.Forms.TreeView;

            if (tree_view != null)
            {
                System.Windows.Forms.ImageList image_list = new System.Windows.Forms.ImageList();
                image_list.Images.Add(new System.Drawing.Bitmap(16, 16));
                tree_view.ImageList = image_list;
            }
        }
    }
}
