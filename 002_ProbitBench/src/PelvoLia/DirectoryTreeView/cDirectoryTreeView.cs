/*
 * A tree view of shell folders rooted at the desktop and filled lazily: a folder node that reports
 * subfolders gets a placeholder child so its expand button shows, and OnBeforeExpand replaces its
 * children with real subfolder nodes when it opens. Each real node's Tag holds a cShellItem, which
 * ClearTreeTags releases when the node is discarded or the control is disposed. Selecting a node
 * raises DirectorySelect with the item's path and whether it differs from the previous selection.
 * LoadRootNodes must be called to fill the tree.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;


namespace PelvoLia.DirectoryTreeView
{
    [DefaultEvent("DirectorySelect")]
    public class cDirectoryTreeView : TreeView
    {
        private String m_current_path = "";

        public cDirectoryTreeView() :
            base()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Forces creation of the window handle so LoadRootNodes can pass this.Handle to the
            // system image list; failures are ignored.
            try
            {
                this.CreateHandle();
            }
            catch
            {
            }
        }

        [Description("Get the directory path if available.")]
        [Category("Directory")]
        public String CurrentDirectory
        {
            get
            {
                return m_current_path;
            }
        }

        /// <summary>
        /// Rebuilds the tree with a single desktop root holding its direct subfolders, then expands
        /// that root.
        /// </summary>
        public void LoadRootNodes()
        {
            cSystemImageList.SetTVImageList(this.Handle);
            cShellItem desktop = new cShellItem();
            TreeNode root_node = new TreeNode();
            root_node.Text = desktop.DisplayName;
            root_node.ImageIndex = desktop.IconIndex;
            root_node.SelectedImageIndex = desktop.IconIndex;
            root_node.Tag = desktop;
            ArrayList Folders = desktop.GetSubFolders();
            foreach (cShellItem folder in Folders)
            {
                TreeNode child_node = new TreeNode();
                child_node.Text = folder.DisplayName;
                child_node.ImageIndex = folder.IconIndex;
                child_node.SelectedImageIndex = folder.IconIndex;
                child_node.Tag = folder;
                if (folder.IsFolder && folder.HasSubFolder)
                {
                    // Placeholder so the node shows an expand button; its Tag is null, so
                    // ClearTreeTags releases nothing for it.
                    child_node.Nodes.Add("Dummy");
                }
                root_node.Nodes.Add(child_node);
            }
            this.Nodes.Clear();
            Nodes.Add(root_node);
            // Expanding the root goes through OnBeforeExpand, which releases the children added
            // above and enumerates the desktop again.
            root_node.Expand();
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            // Releases the shell items of the previous children and their whole subtrees before
            // they are discarded; on the first expand this is only the placeholder.
            foreach (TreeNode child in e.Node.Nodes)
            {
                this.ClearTreeTags(child);
            }
            e.Node.Nodes.Clear();
            cShellItem folder = (cShellItem)e.Node.Tag;
            ArrayList Folders = folder.GetSubFolders();
            foreach (cShellItem subfolder in Folders)
            {
                TreeNode child_node = new TreeNode();
                child_node.Text = subfolder.DisplayName;
                child_node.ImageIndex = subfolder.IconIndex;
                child_node.SelectedImageIndex = subfolder.IconIndex;
                child_node.Tag = subfolder;
                if (subfolder.IsFolder && subfolder.HasSubFolder)
                {
                    child_node.Nodes.Add("Dummy");
                }
                e.Node.Nodes.Add(child_node);
            }
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            cShellItem folder = null;
            try
            {
                // A Tag that is null gives a null folder, and one of another type fails the cast;
                // neither raises the event.
                folder = (cShellItem)e.Node.Tag;
            }
            catch
            {
                folder = null;
            }
            if (folder != null)
            {
                this.RaiseOnDirectorySelectEvent(folder.Path);
            }
        }

        private dDirectorySelectEvent OnDirectorySelect;

        [Description("Occurs if directory is selected.")]
        [Category("Directory")]
        public event dDirectorySelectEvent DirectorySelect
        {
            add
            {
                OnDirectorySelect += value;
            }
            remove
            {
                OnDirectorySelect -= value;
            }
        }

        private void RaiseOnDirectorySelectEvent(String path)
        {
            // Determine the event arguments. The path is kept even when no handler is subscribed.
            bool path_changed = m_current_path != path;
            m_current_path = path;
            // Handlers receive the new path and whether it differs from the previous selection.
            if (OnDirectorySelect != null)
            {
                // Call event.
                OnDirectorySelect(m_current_path, path_changed);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (TreeNode node in Nodes)
                {
                    this.ClearTreeTags(node);
                }
                System.GC.Collect();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Depth first, it releases every descendant's item before the node's own and then clears
        /// the Tag, so a later call does not release the same item again.
        /// </summary>
        private void ClearTreeTags(TreeNode node)
        {
            if (node != null)
            {
                foreach (TreeNode child in node.Nodes)
                {
                    this.ClearTreeTags(child);
                }
                cShellItem item = null;
                try
                {
                    item = (cShellItem)node.Tag;
                }
                catch
                {
                    item = null;
                }
                if (item != null)
                {
                    item.Release();
                }
                node.Tag = null;
            }
        }
    }
}
