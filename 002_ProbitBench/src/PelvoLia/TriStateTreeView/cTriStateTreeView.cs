/*
 * A TreeView that shows each node's check box as an image: an unchecked, grey-checked, checked,
 * blank or coloured box. The constructor draws eight 16 by 16 bitmaps into one ImageList, and a
 * node's state is simply its image index. cTreeNode keeps the state in CheckState and derives the
 * index from it, while plain TreeNodes store the state directly in ImageIndex. A click on a node's
 * image or the Space key toggles the node. SetChecked then copies the state to the whole subtree
 * and recomputes every ancestor from its children, and a counter decides whether BeforeCheck and
 * AfterCheck reach handlers.
 */
using System;
using System.ComponentModel;
using SupportLibrary.Enum;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using SkinDesign;


namespace PelvoLia.TriStateTreeView
{
    /// <summary>
    /// Represents a Windows tree view control that supports a tri-state checkbox
    /// </summary>
    public class cTriStateTreeView : TreeView
    {
        /// <summary>
        /// Represents a tree node that supports a tri-state checkbox
        /// </summary>
        public class cTreeNode : TreeNode
        {
            private eCheckState m_check_state;

            /// <summary>
            /// Gets the current tri-state value of the check box for the tree view node.
            /// </summary>
            public eCheckState CheckState
            {
                get { return m_check_state; }
                set
                {
                    // Storing the state also re-derives both image indexes and the Checked flag,
                    // so the three cannot drift apart. Checked is true only for Checked and
                    // GreyChecked; for example, Unknown and Unchecked both leave it false.
                    m_check_state = value;
                    ImageIndex = GetCurrentImageIndex();
                    SelectedImageIndex = GetCurrentImageIndex();
                    this.Checked = (m_check_state == eCheckState.Checked || m_check_state == eCheckState.GreyChecked);
                }
            }

            /// <summary>
            /// Colour choice used only while the state is Unknown. Setting it through UnknownState
            /// does not redraw the node, so a change made after construction needs CustomStateValue
            /// to show.
            /// </summary>
            private int? m_unknown_state = null;
            public int? UnknownState
            {
                get { return m_unknown_state; }
                set { m_unknown_state = value; }
            }

            /// <summary>
            /// The coloured image of a Custom node (UnknownState); the images follow at once.
            /// </summary>
            public int? CustomStateValue
            {
                get { return m_unknown_state; }
                // Re-assigning the current state to itself reruns the CheckState setter, which
                // recomputes both image indexes from the new colour value.
                set { m_unknown_state = value; CheckState = m_check_state; }
            }

            /// <summary>
            /// Maps the state onto the image list built by DrawImages. Unchecked, GreyChecked and
            /// Checked use their own numbers 1 to 3, and Unknown with no UnknownState uses the
            /// blank image 0. Unknown with UnknownState 2 gives 4 + 2 = 6, the first red image.
            /// </summary>
            private int GetCurrentImageIndex()
            {
                if (CheckState != eCheckState.Unknown) return (int)m_check_state;
                if (!UnknownState.HasValue) return 0;
                return 4 + UnknownState.Value;
            }

            /// <summary>
            /// Represents a tree node that supports a tri-state checkbox
            /// </summary>
            public cTreeNode(string str, eCheckState state, int? unknown_state) : base(str)
            {
                // UnknownState must be set before CheckState, because the CheckState setter reads
                // it when it picks the image index.
                UnknownState = unknown_state;
                CheckState = state;
            }

            /// <summary>
            /// Represents a tree node that supports a tri-state checkbox
            /// </summary>
            public cTreeNode(string str, int? unknown_state) : base(str)
            {
                UnknownState = unknown_state;
                CheckState = eCheckState.Unchecked;
            }

            /// <summary>
            /// A node that carries the object it shows in its Tag.
            /// </summary>
            public cTreeNode(string str, eCheckState state, uint? unknown_state, object tag) : this(str, state, (int?)unknown_state)
            {
                // The uint? colour is converted to int? by the chained constructor, so state and
                // images are already set when the Tag is assigned.
                Tag = tag;
            }

            /// <summary>
            /// Represents a tree node that supports a tri-state checkbox
            /// </summary>
            public cTreeNode(string str) : base(str)
            {
                UnknownState = null;
                CheckState = eCheckState.Unchecked;
            }
        }

        /// <summary>
        /// Bit flags for hit-test positions. OnItem combines the icon, label and state-icon bits,
        /// so a mask test against it matches any of the three.
        /// </summary>
        [Flags]
        public enum TVHit
        {
            NoWhere = 0x1, OnItemIcon = 0x2, OnItemLabel = 0x4, OnItemIndent = 0x8,
            OnItemButton = 0x10, OnItemRight = 0x20, OnItemStateIcon = 0x40, OnItem = (OnItemIcon | OnItemLabel | OnItemStateIcon),
            Above = 0x100, Below = 0x200, ToRight = 0x400, ToLeft = 0x800
        }

        /// <summary>
        /// Sequential layout keeps the fields in declared order, so the struct can be passed by
        /// reference to SendMessage.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TV_HITTESTINFO
        {
            public Point pt;
            public TVHit flags;
            public IntPtr hItem;
        }
        /// <summary>
        /// Specifies identifiers to indicate the tri state checkbox behavior of this Treeview control
        /// </summary>
        public enum eCheckState { Unknown = 0, Unchecked = 1, GreyChecked = 2, Checked = 3, Custom = Unknown }; // Custom: the coloured image chosen by UnknownState

        ///<Summary>
        ///Defines the Native Windows Messages used for this Treeview control
        ///</Summary>
        public enum TreeViewMessages
        {
            TV_FIRST = 0x1100,
            /// <summary>
            /// Message identifiers are offsets from TV_FIRST; for example, TVM_HITTEST is 0x1100 +
            /// 17 = 0x1111.
            /// </summary>
            TVM_HITTEST = TV_FIRST + 17,
            TVM_SETBKCOLOR = TV_FIRST + 29,
            TVM_SETEXTENDEDSTYLE = TV_FIRST + 44,
            TVS_EX_DOUBLEBUFFER = 0x00000004,
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, TreeViewMessages msg, int wParam, ref TV_HITTESTINFO lParam);

        /// <summary>
        /// Specifies whether this Treeview control should only uses first level checkboxes
        /// </summary>
        private bool m_first_level_check_only;

        /// <summary>
        /// Specifies if this Treeview control should use standard TreeView node CheckBoxes 
        /// </summary>
        [Browsable(false)]
        new public bool CheckBoxes
        {
            // Browsable(false) hides these members from the designer's property grid, while every
            // read and write still passes straight to the base TreeView.
            get { return base.CheckBoxes; }
            set { base.CheckBoxes = value; }
        }

        /// <summary>
        /// Specifies if this Treeview control should use standard TreeView node ImageIndex
        /// </summary>
        [Browsable(false)]
        new public int ImageIndex { get { return base.ImageIndex; } set { base.ImageIndex = value; } }

        /// <summary>
        /// Specifies if this Treeview control should use standard TreeView node ImageList 
        /// </summary>
        [Browsable(false)]
        new public ImageList ImageList
        {
            get { return base.ImageList; }
            set { base.ImageList = value; }
        }

        /// <summary>
        /// Specifies if this Treeview control should use standard TreeView node SelectedImageIndex 
        /// </summary>
        [Browsable(false)]
        new public int SelectedImageIndex
        {
            get { return base.SelectedImageIndex; }
            set { base.SelectedImageIndex = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether only the first level Treeview nodes are enabled for checkboxes
        /// </summary>
        public bool FirstLevelCheckOnly
        {
            get { return m_first_level_check_only; }
            set { m_first_level_check_only = value; }
        }

        /// <summary>
        /// When false, SetChecked returns at once, so neither clicks nor the Space key change any
        /// node.
        /// </summary>
        private bool m_checkable = true;
        public bool Checkable
        {
            get { return m_checkable; }
            set { m_checkable = value; }
        }

        /// <summary>
        /// Holds the eight generated images. It is created in InitializeComponent and refilled by
        /// each call to DrawImages.
        /// </summary>
        private ImageList m_img;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Primary constructor for this control class
        /// </summary>
        public cTriStateTreeView()
        {
            // Initiation
            InitializeComponent();

            // Double buffering and painting everything in WM_PAINT keep redraws from flickering
            // while node images change.
            DoubleBuffered = true;
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);

            // DrawImages uses m_img, so it has to follow InitializeComponent. The default index 1
            // is the unchecked box, which matches GetChecked reading a negative node index as
            // Unchecked.
            DrawImages();
            ImageList = m_img;
            ImageIndex = 1;
            SelectedImageIndex = 1;
        }

        private int m_check_size_offset = 1;
        /// <summary>
        /// Pixels left free on each side of the 16 by 16 check box images.
        /// </summary>
        public int CheckSizeOffset
        {
            get { return m_check_size_offset; }
            // Changing the margin redraws every image at once. With offset 1 the box is 14 by 14
            // pixels starting at (1,1); with offset 3 it is 10 by 10.
            set { m_check_size_offset = value; DrawImages(); }
        }

        private void DrawImages()
        {
            // Clearing first makes a redraw replace the eight images instead of appending eight
            // more, which would shift every index.
            m_img.Images.Clear();
            // Shrinking by CheckSizeOffset pixels on each side keeps the drawn box inside the 16
            // by 16 image; each bitmap is drawn and added in image-index order.
            Rectangle r = new Rectangle(0, 0, m_img.ImageSize.Width, m_img.ImageSize.Height);
            r.Inflate(-m_check_size_offset, -m_check_size_offset);
            Bitmap bm; Graphics g;

            bm = new Bitmap(m_img.ImageSize.Width, m_img.ImageSize.Height); g = Graphics.FromImage(bm);

            // Index 0 stays blank, because DrawCheckbox returns before drawing anything for
            // Unknown.
            DrawCheckbox(g, eCheckState.Unknown, r); m_img.Images.Add(bm);
            bm = new Bitmap(m_img.ImageSize.Width, m_img.ImageSize.Height); g = Graphics.FromImage(bm);

            DrawCheckbox(g, eCheckState.Unchecked, r); m_img.Images.Add(bm);
            bm = new Bitmap(m_img.ImageSize.Width, m_img.ImageSize.Height); g = Graphics.FromImage(bm);

            DrawCheckbox(g, eCheckState.GreyChecked, r); m_img.Images.Add(bm);
            bm = new Bitmap(m_img.ImageSize.Width, m_img.ImageSize.Height); g = Graphics.FromImage(bm);

            DrawCheckbox(g, eCheckState.Checked, r); m_img.Images.Add(bm);
            bm = new Bitmap(m_img.ImageSize.Width, m_img.ImageSize.Height); g = Graphics.FromImage(bm);

            // Indexes 4 to 7 are the coloured boxes reached through 4 + UnknownState; indexes 6
            // and 7 are both red.
            DrawCheckbox2(g, Color.DodgerBlue, r); m_img.Images.Add(bm);
            bm = new Bitmap(m_img.ImageSize.Width, m_img.ImageSize.Height); g = Graphics.FromImage(bm);

            DrawCheckbox2(g, Color.LawnGreen, r); m_img.Images.Add(bm);
            bm = new Bitmap(m_img.ImageSize.Width, m_img.ImageSize.Height); g = Graphics.FromImage(bm);

            DrawCheckbox2(g, Color.Red, r); m_img.Images.Add(bm);
            bm = new Bitmap(m_img.ImageSize.Width, m_img.ImageSize.Height); g = Graphics.FromImage(bm);

            DrawCheckbox2(g, Color.Red, r); m_img.Images.Add(bm);
        }



        /// <summary>
        /// Unknown draws nothing and Unchecked draws the empty box. GreyChecked adds six nested
        /// inline rings, and every other value draws the glowing checked box.
        /// </summary>
        protected virtual void DrawCheckbox(Graphics g, eCheckState s, Rectangle client)
        {
            int border = 2;
            Pen inline = cSkinDesign.CheckBoxInlineCheckedColor;
            Pen outline = cSkinDesign.CheckBoxOutlineColor;
            byte background_transparency = 127;
            byte highlight_transparency = 110;
            byte highlight_transparency_height = 12;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // The interpolation mode is already set when this return leaves the bitmap empty.
            if (s == eCheckState.Unknown) return;

            if (s == eCheckState.Unchecked)
            {
                cSkinDesign.DrawBackground(g, client, cSkinDesign.CheckBoxBaseStartColor, cSkinDesign.CheckBoxBaseStopColor, border, null, background_transparency);
                cSkinDesign.DrawHighlight(g, client, cSkinDesign.CheckBoxHighlightStartColor, cSkinDesign.CheckBoxHighlightStopColor, border, null, highlight_transparency, highlight_transparency_height);
                cSkinDesign.DrawOutline(g, client, outline, border, null);
            }
            else if (s == eCheckState.GreyChecked)
            {
                cSkinDesign.DrawBackground(g, client, cSkinDesign.CheckBoxBaseStartColor, cSkinDesign.CheckBoxBaseStopColor, border, null, background_transparency);
                cSkinDesign.DrawHighlight(g, client, cSkinDesign.CheckBoxHighlightStartColor, cSkinDesign.CheckBoxHighlightStopColor, border, null, highlight_transparency, highlight_transparency_height);
                cSkinDesign.DrawOutline(g, client, outline, border, null);
                inline = cSkinDesign.CheckBoxInlineChecked1Color;
                cSkinDesign.DrawInline(g, client, inline, border, null);

                // Rectangle is a struct, so shrinking client here leaves the caller's rectangle
                // unchanged. Each Inflate(-1,-1) removes two pixels of width, so a 14-pixel box
                // gives rings 14, 12, 10, 8, 6 and 4 pixels wide.
                client.Inflate(-1, -1);
                inline = cSkinDesign.CheckBoxInlineChecked2Color;
                cSkinDesign.DrawInline(g, client, inline, border, null);

                client.Inflate(-1, -1);
                inline = cSkinDesign.CheckBoxInlineChecked3Color;
                cSkinDesign.DrawInline(g, client, inline, border, null);

                client.Inflate(-1, -1);
                inline = cSkinDesign.CheckBoxInlineChecked4Color;
                cSkinDesign.DrawInline(g, client, inline, border, null);

                client.Inflate(-1, -1);
                inline = cSkinDesign.CheckBoxInlineChecked5Color;
                cSkinDesign.DrawInline(g, client, inline, border, null);

                client.Inflate(-1, -1);
                inline = cSkinDesign.CheckBoxInlineChecked6Color;
                cSkinDesign.DrawInline(g, client, inline, border, null);
            }
            else
            {
                // This branch handles Checked and any other value not tested above. It adds the
                // glow and draws the inline with the default checked pen.
                cSkinDesign.DrawBackground(g, client, cSkinDesign.CheckBoxBaseStartColor, cSkinDesign.CheckBoxBaseStopColor, border, null, background_transparency);
                cSkinDesign.DrawHighlight(g, client, cSkinDesign.CheckBoxHighlightStartColor, cSkinDesign.CheckBoxHighlightStopColor, border, null, highlight_transparency, highlight_transparency_height);
                cSkinDesign.DrawGlowRect(g, client, cSkinDesign.CheckBoxGlowStartColor, cSkinDesign.CheckBoxGlowStopColor, border, null, 255);
                cSkinDesign.DrawOutline(g, client, outline, border, null);
                cSkinDesign.DrawInline(g, client, inline, border, null);
            }
        }

        /// <summary>
        /// Draws the same base box as Unchecked, but the background is a solid fill of the given
        /// colour and no inline or glow is added.
        /// </summary>
        protected virtual void DrawCheckbox2(Graphics g, Color color, Rectangle client)
        {
            int border = 2;
            Pen inline = cSkinDesign.CheckBoxInlineCheckedColor;
            Pen outline = cSkinDesign.CheckBoxOutlineColor;
            byte background_transparency = 127;
            byte highlight_transparency = 110;
            byte highlight_transparency_height = 12;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            cSkinDesign.DrawBackground(g, client, new SolidBrush(color), new SolidBrush(color), border, null, background_transparency);
            cSkinDesign.DrawHighlight(g, client, cSkinDesign.CheckBoxHighlightStartColor, cSkinDesign.CheckBoxHighlightStopColor, border, null, highlight_transparency, highlight_transparency_height);
            cSkinDesign.DrawOutline(g, client, outline, border, null);
        }

        /// <summary>
        /// The Win32 Process WndProc to handle any incoming messages 
        /// to the control
        /// </summary>
        /// <param name="msg"></param>
        protected override void WndProc(ref Message msg)
        {
            // 0x14 is WM_ERASEBKGND. Dropping it means the background is never erased separately
            // before painting.
            if (msg.Msg == 0x14) return;
            base.WndProc(ref msg);
        }

        /// <summary>
        /// Dispose of any resources that is still in use
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_img = new System.Windows.Forms.ImageList(this.components);
            this.m_img.ImageSize = new System.Drawing.Size(16, 16);
            this.m_img.TransparentColor = System.Drawing.Color.Magenta;
        }
        #endregion

        /// <summary>
        /// The type test is an exact match, so only nodes whose runtime type is cTreeNode report
        /// CheckState. Any other node's state is read back from its image index; for example, index
        /// 2 gives GreyChecked and -1 gives Unchecked.
        /// </summary>
        public eCheckState GetChecked(TreeNode node)
        {
            if (node.GetType() == typeof(cTreeNode))
            {
                return ((cTreeNode)node).CheckState;
            }
            else
            {
                if (node.ImageIndex < 0) return eCheckState.Unchecked;
                return (eCheckState)node.ImageIndex;
            }
        }
        public void SetChecked(TreeNode node, eCheckState state)
        {
            SetChecked(node, state, false);
        }
        public void SetChecked(TreeNode node, eCheckState state, bool suppress_events)
        {
            // These early exits leave both the node and the events untouched: either the tree is
            // not checkable, or only roots may be checked and this node has a parent.
            if (!m_checkable) return;
            if (m_first_level_check_only && node.Parent != null) return;
            // This is a counter rather than a flag, so this increment stacks with the one below.
            // OnBeforeCheck and OnAfterCheck reach the base only when the count is zero.
            if (suppress_events) m_suppress_counter++;
            // The requested state travels in the event's Action through CodeState, so a handler
            // can read it back with DecodeState.
            TreeViewCancelEventArgs cancel = new TreeViewCancelEventArgs(node, false, CodeState(state));
            OnBeforeCheck(cancel);
            // A handler that sets Cancel stops the change before any node is touched.
            if (cancel.Cancel) return;

            // While the counter is raised, check events caused by the node updates below are
            // swallowed. The subtree is set first, so each parent is then recomputed from the new
            // child states.
            m_suppress_counter++;
            SetCheckNodeRecursive(node, state);
            SetCheckParentRecursive(node.Parent);
            m_suppress_counter--;

            // Raises one AfterCheck for the node the caller named, unless suppress_events is set.
            OnAfterCheck(new TreeViewEventArgs(node, TreeViewAction.Unknown));
            if (suppress_events) m_suppress_counter--;
        }

        public static TreeViewAction CodeState(eCheckState state)
        {
            // The state's integer value is passed to cEnum.GetEnum with TreeViewAction.Unknown as
            // the second argument; DecodeState reverses this, passing GreyChecked.
            return cEnum.GetEnum<TreeViewAction>((int)state, TreeViewAction.Unknown);
        }
        public static eCheckState DecodeState(TreeViewAction state)
        {
            return cEnum.GetEnum<eCheckState>((int)state, eCheckState.GreyChecked);
        }

        /// <summary>
        /// Re-applies every node's own current state, at every depth. This re-syncs images and
        /// Checked, and enforces FirstLevelCheckOnly on child nodes.
        /// </summary>
        public void RefreshNodes()
        {
            
            foreach (TreeNode node in Nodes)
            {
                RefreshNodesRecursive(node);
            }
        }

        private void RefreshNodesRecursive(TreeNode node)
        {
            InternalSetCheckedState(node, GetChecked(node));
            
            foreach (TreeNode sub_node in node.Nodes)
            {
                RefreshNodesRecursive(sub_node);
            }
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            // MousePosition is in screen coordinates, so it is converted to client coordinates
            // before the hit test. Only a click on the node's image, the drawn check box, toggles
            // the node.
            TreeViewHitTestInfo tvht = HitTest(this.PointToClient(Control.MousePosition));
            if ((tvht.Location & TreeViewHitTestLocations.Image) == TreeViewHitTestLocations.Image)
            {
                
                TreeNode node = tvht.Node;
                if (node != null)
                {
                    
                    ToggleNodeState(node);
                }
            }
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Space toggles the selected node the same way a click on its image does.
            if (e.KeyCode == System.Windows.Forms.Keys.Space && SelectedNode != null)
            {
                ToggleNodeState(SelectedNode);
            }
        }

        /// <summary>
        /// Works in pre-order: the node is set before its children, and every descendant gets the
        /// same state.
        /// </summary>
        private void SetCheckNodeRecursive(TreeNode node, eCheckState state)
        {
            InternalSetCheckedState(node, state);
            foreach (TreeNode sub_node in node.Nodes)
            {
                SetCheckNodeRecursive(sub_node, state);
            }
        }

        /// <summary>
        /// Derives a parent's state from its direct children and repeats for each ancestor up to a
        /// root. For example, children Checked and Checked give Checked, while Checked and
        /// Unchecked give GreyChecked.
        /// </summary>
        private void SetCheckParentRecursive(TreeNode node)
        {
            if (node == null) return;

            // Unknown marks "no child taken yet", so a leading Unknown child is skipped: Unknown
            // then Checked gives Checked, but Checked then Unknown gives GreyChecked.
            eCheckState s = eCheckState.Unknown;
            eCheckState t;
            foreach (TreeNode sub_node in node.Nodes)
            {
                if (sub_node != null)
                {
                    t = GetChecked(sub_node);
                    if (s == eCheckState.Unknown)
                    {
                        s = t;
                    }
                    else if (s != t)
                    {
                        // Once the result is GreyChecked it stays so, because any later child
                        // differs from it or equals it.
                        s = eCheckState.GreyChecked;
                    }
                }
            }
            InternalSetCheckedState(node, s);
            SetCheckParentRecursive(node.Parent);
        }
        
        protected void ToggleNodeState(System.Windows.Forms.TreeNode node)
        {
            // Repainting is held off until EndUpdate, while the subtree and its ancestors change.
            this.BeginUpdate();
            eCheckState state;
            
            // Unchecked (1) or no image switches to Checked. Every other index, including
            // GreyChecked and the blank or coloured images, switches to Unchecked.
            if (node.ImageIndex == 1 || node.ImageIndex < 0)
            {
                state = eCheckState.Checked;
            }
            else
            {
                state = eCheckState.Unchecked;
            }
            // Uses the overload that raises events, so user toggles fire BeforeCheck and
            // AfterCheck.
            SetChecked(node, state);

            this.EndUpdate();
        }

        private void InternalSetCheckedState(TreeNode node, eCheckState state)
        {
            if (node.GetType() == typeof(cTreeNode))
            {
                // In first-level-only mode, a child node is forced to Unknown. It then shows the
                // blank image, or its coloured image if UnknownState is set.
                if (m_first_level_check_only && node.Parent != null)
                {
                    ((cTreeNode)node).CheckState = eCheckState.Unknown;
                    return;
                }
                ((cTreeNode)node).CheckState = state;
            }
            else
            {
                if (m_first_level_check_only && node.Parent != null)
                {
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    node.Checked = false;
                    return;
                }
                // Plain nodes store the state as their image index. Checked is true for every
                // state but Unchecked, so here GreyChecked and Unknown count as checked, unlike in
                // cTreeNode.
                node.ImageIndex = (int)state;
                node.SelectedImageIndex = (int)state;
                node.Checked = (state != eCheckState.Unchecked);
            }
        }
        /// <summary>
        /// Counts nested suppressions. SetChecked adds one for its own updates and one more when
        /// the caller asks to suppress events.
        /// </summary>
        private int m_suppress_counter = 0;

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            // The base handler, and with it the public event, runs only when no suppression is
            // active.
            if (m_suppress_counter == 0) base.OnBeforeCheck(e);
        }
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (m_suppress_counter == 0) base.OnAfterCheck(e);
        }
    }
}
