/*
 * Shows shell folders as a tree that loads lazily, with each node's Tag holding a cShellItem.
 * LoadRootNodes adds one root with a placeholder child and expands it. OnBeforeExpand then calls
 * ExpandFolder, which releases the old child items and rebuilds the children from GetSubFolders.
 * Selecting a node stores its path through SetDirectory and raises DirectorySelect. The
 * CurrentDirectory setter walks a path down the tree segment by segment, expanding nodes as it
 * goes, and selects the match. ClearTreeTags releases the items when children are rebuilt and when
 * the control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace SkinDesign.PelvoLia.DirectoryTreeView
{
    [System.ComponentModel.DefaultEvent("DirectorySelect")]
    public class cDirectoryTreeView : TreeView
    {
        /// <summary>
        /// Holds the handlers for DirectorySelect; OnAfterSelect invokes it with the new path and a
        /// flag telling whether that path differs from the previous one.
        /// </summary>
        private dDirectorySelectEvent OnDirectorySelect;

        public cDirectoryTreeView()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Creates the window handle early; any failure is swallowed, and the Handle property
            // creates the handle later when it is first read.
            if (!IsHandleCreated)
            {
                try
                {
                    CreateHandle();
                }
                catch { }
            }
        }

        public void LoadRootNodes()
        {
            // Hands the control's handle to cSystemImageList before any node is added; the
            // ImageIndex values below come from cShellItem.IconIndex.
            cSystemImageList.SetTVImageList(Handle);

            cShellItem root_folder = new cShellItem();

            TreeNode root_node = new TreeNode
            {
                Text = root_folder.DisplayName,
                ImageIndex = root_folder.IconIndex,
                SelectedImageIndex = root_folder.IconIndex,
                Tag = root_folder
            };

            // The placeholder child makes the node show an expand button; ExpandFolder discards it
            // on the first expand.
            root_node.Nodes.Add("Dummy");

            this.Nodes.Clear();
            this.Nodes.Add(root_node);

            // Expanding the root fires OnBeforeExpand, which replaces its placeholder with the
            // top-level subfolders. Within BeginUpdate the tree redraws once instead of scrolling.
            BeginUpdate();
            // Expanding the root fires OnBeforeExpand, which fills in the root's children.
            root_node.Expand();
            EndUpdate();
        }
        /// <summary>
        /// Runs on every expand, so the children are queried again each time rather than cached.
        /// </summary>
        private void ExpandFolder(TreeNode parent_node)
        {
            if (parent_node != null)
            {
                // Children are released before Clear, because the cShellItems of discarded nodes
                // would not be released after that.
                foreach (TreeNode child in parent_node.Nodes)
                {
                    ClearTreeTags(child);
                }

                parent_node.Nodes.Clear();

                cShellItem parent_folder = null;

                // A Tag that is not a cShellItem throws here and leaves parent_folder null; a null
                // Tag also casts to null. Either way the node ends up with no children.
                try
                {
                    parent_folder = (cShellItem)parent_node.Tag;
                }
                catch { parent_folder = null; }

                if (parent_folder != null)
                {
                    List<cShellItem> folders = parent_folder.GetSubFolders();

                    foreach (cShellItem folder in folders)
                    {
                        var node = new TreeNode
                        {
                            Text = folder.DisplayName,
                            ImageIndex = folder.IconIndex,
                            SelectedImageIndex = folder.IconIndex,
                            Tag = folder
                        };

                        // Only folders that report subfolders get a placeholder, so leaf folders
                        // show no expand button.
                        if (folder.IsFolder && folder.HasSubFolder)
                        {
                            node.Nodes.Add("Dummy");
                        }

                        parent_node.Nodes.Add(node);
                    }
                }
            }
        }
        /// <summary>
        /// Last path accepted by SetDirectory; it stays empty until a node with an existing
        /// directory is selected.
        /// </summary>
        string m_current_path = "";

        [System.ComponentModel.Category("Directory")]
        [System.ComponentModel.Description("Get the directory path if available.")]
        public string CurrentDirectory
        {
            get
            {
                return m_current_path;
            }
            // Paths that don't exist, including null, are ignored. Splitting on both separators
            // drops empty parts, so "C:\Users\Me\" gives ["C:", "Users", "Me"]. The first segment
            // is looked for among the roots and up to two levels below them.
            set
            {
                if (Directory.Exists(value))
                {
                    string[] res = value.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);

                    TreeNode root_node = null;

                    foreach (TreeNode root in Nodes)
                    {
                        string dir_name = res[0];
                        string root_name = GetPathName(root);

                        // Drive paths end with a separator, so "C:\" is trimmed to "C:" to match
                        // the first segment.
                        if (root_name.EndsWith("\\")) { root_name = root_name.TrimEnd(new char[] { '\\' }); }

                        // string.Equals compares ordinally and is case-sensitive, so "c:" does not
                        // match "C:".
                        if (string.Equals(dir_name, root_name)) { root_node = root; break; }

                        if (GetIsFolder(root) && GetHasSubFolder(root))
                        {
                            // Expand fires OnBeforeExpand, so the loop below sees freshly built
                            // children; nodes that hold no match are collapsed again.
                            root.Expand();

                            foreach (TreeNode first_sub in root.Nodes)
                            {
                                root_name = GetPathName(first_sub);

                                if (root_name.EndsWith("\\")) { root_name = root_name.TrimEnd(new char[] { '\\' }); }

                                if (string.Equals(dir_name, root_name)) { root_node = first_sub; break; }

                                if (GetIsFolder(first_sub) && GetHasSubFolder(first_sub))
                                {
                                    first_sub.Expand();

                                    foreach (TreeNode sec_sub in first_sub.Nodes)
                                    {
                                        root_name = GetPathName(sec_sub);

                                        if (root_name.EndsWith("\\")) { root_name = root_name.TrimEnd(new char[] { '\\' }); }

                                        if (string.Equals(dir_name, root_name)) { root_node = sec_sub; break; }
                                    }

                                    if (root_node == null) { first_sub.Collapse(); }
                                }

                                if (root_node != null) { break; }
                            }

                            if (root_node == null) { root.Collapse(); }
                        }

                        if (root_node != null) { break; }
                    }

                    TreeNode parent_node = null;

                    if (root_node != null)
                    {
                        if (res.Length == 1) { parent_node = root_node; }
                        else
                        {
                            TreeNode before_node = root_node;

                            string dir_name = res[0];

                            // The full path is rebuilt one segment at a time and compared with
                            // each child's full Path: for i=1 it is "C:\Users", for i=2 it is
                            // "C:\Users\Me".
                            for (int i = 1; i < res.Length; i++)
                            {
                                dir_name = dir_name + "\\" + res[i];

                                bool is_failed = false;

                                if (GetIsFolder(before_node) && GetHasSubFolder(before_node))
                                {
                                    before_node.Expand();

                                    foreach (TreeNode parent in before_node.Nodes)
                                    {
                                        string dir_path = GetPathName(parent);

                                        if (dir_path.EndsWith("\\")) { dir_path = dir_path.TrimEnd(new char[] { '\\' }); }

                                        if (string.Equals(dir_name, dir_path))
                                        {
                                            before_node = parent;
                                            // is_failed is set to true when a child matches; if it
                                            // stays false the walk stops and parent_node stays
                                            // null, so nothing is selected.
                                            is_failed = true;
                                            break;
                                        }
                                    }

                                    if (!is_failed) { before_node.Collapse(); }
                                }

                                if (!is_failed) { break; }

                                // parent_node is set only after the last segment has matched.
                                if (i == (res.Length - 1)) { parent_node = before_node; }
                            }
                        }
                    }

                    if (parent_node != null)
                    {
                        TreeNode before = SelectedNode;

                        // Setting SelectedNode fires OnAfterSelect, which stores the path and
                        // raises DirectorySelect.
                        SelectedNode = parent_node;

                        // Selecting the node that is already selected raises no AfterSelect, so
                        // here the path is stored directly and DirectorySelect is not raised.
                        if (before == parent_node) { SetDirectory(value); }
                    }
                }
            }
        }
        /// <summary>
        /// Returns null when the node is null or its Tag is not a cShellItem; GetIsFolder and
        /// GetHasSubFolder below return false in the same cases.
        /// </summary>
        private string GetPathName(TreeNode node)
        {
            if (node != null)
            {
                cShellItem item = null;

                try
                {
                    item = (cShellItem)node.Tag;
                }
                catch { item = null; }

                if (item != null) { return item.Path; }
            }

            return null;
        }
        private bool GetIsFolder(TreeNode node)
        {
            if (node != null)
            {
                cShellItem item = null;

                try
                {
                    item = (cShellItem)node.Tag;
                }
                catch { item = null; }

                if (item != null) { return item.IsFolder; }
            }

            return false;
        }
        private bool GetHasSubFolder(TreeNode node)
        {
            if (node != null)
            {
                cShellItem item = null;

                try
                {
                    item = (cShellItem)node.Tag;
                }
                catch { item = null; }

                if (item != null) { return item.HasSubFolder; }
            }

            return false;
        }
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            // Children are built before the base raises BeforeExpand, so handlers already see the
            // populated nodes. This code never cancels the expand, even when no subfolders are
            // found.
            ExpandFolder(e.Node);

            base.OnBeforeExpand(e);
        }
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // Base first, so AfterSelect handlers run before DirectorySelect. The event is raised
            // only when the selected item's path exists.
            base.OnAfterSelect(e);
            
            cShellItem item = null;

            try
            {
                item = (cShellItem)e.Node.Tag;
            }
            catch { item = null; }

            if (item != null)
            {
                string before = m_current_path;

                if (SetDirectory(item.Path))
                {
                    if (OnDirectorySelect != null)
                    {
                        OnDirectorySelect(m_current_path, before != m_current_path);
                    }
                }
            }
        }
        [System.ComponentModel.Category("Directory")]
        [System.ComponentModel.Description("Occurs if directory is selected.")]
        public event dDirectorySelectEvent DirectorySelect
        {
            // Custom accessors forward to the private delegate that OnAfterSelect invokes.
            add
            {
                OnDirectorySelect += value;
            }
            remove
            {
                OnDirectorySelect -= value;
            }
        }
        /// <summary>
        /// Returns false and leaves m_current_path unchanged when the path does not exist.
        /// </summary>
        private bool SetDirectory(string new_path)
        {
            if (Directory.Exists(new_path))
            {
                m_current_path = new_path;

                return true;
            }

            return false;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Tags are released while the nodes can still be reached, before the base disposes
                // the control.
                foreach (TreeNode root in Nodes)
                {
                    ClearTreeTags(root);
                }
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Works depth first, so children are released before their parent. The Tag is cleared so
        /// that a later ExpandFolder or Dispose does not release the same item again.
        /// </summary>
        private void ClearTreeTags(TreeNode node)
        {
            if (node != null)
            {
                foreach (TreeNode child in node.Nodes)
                {
                    ClearTreeTags(child);
                }

                cShellItem item = null;

                try
                {
                    // `as` gives null for a Tag of another type instead of throwing.
                    item = node.Tag as cShellItem;
                }
                catch { item = null; }

                if (item != null) { item.Release(); }

                node.Tag = null;
            }
        }
    }
}
