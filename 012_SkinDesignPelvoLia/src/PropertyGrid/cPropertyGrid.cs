/*
 * Extends the WinForms property grid with buffered painting, a way to expand or collapse every
 * grid item that carries a given label, and a mode that swallows dialog keys. Collapse and Expand
 * climb from the selected item up to the root, then hand the root to a recursive walk that covers
 * the whole item tree. ActiveReadonly only changes key handling in this class; while it is set,
 * ProcessDialogKey sends a message to its own window and reports every key as handled.
 */
using System.Windows.Forms;
using SkinDesign.PelvoLia.Native;

namespace SkinDesign.PelvoLia.PropertyGrid
{
   public class cPropertyGrid : System.Windows.Forms.PropertyGrid
   {
      private bool m_active_readonly = false;
      [System.ComponentModel.CategoryAttribute("Darstellung"), System.ComponentModel.DescriptionAttribute("Makes all properties readonly but draws them with active color.")]
      public bool ActiveReadonly
      {
         get { return m_active_readonly; }
         set
         {
            m_active_readonly = value;
         }
      }

      /// <summary>
      /// Turns on buffered painting, and a full repaint on resize, so the grid is drawn off screen
      /// before it is shown.
      /// </summary>
      public cPropertyGrid()
         : base()
      {
         DoubleBuffered = true;
         SetStyle(ControlStyles.AllPaintingInWmPaint,
            true);
         SetStyle(ControlStyles.ResizeRedraw,
            true);
         SetStyle(ControlStyles.OptimizedDoubleBuffer,
            true);
      }

      /// <summary>
      /// Depth-first walk that sets Expanded on each descendant whose label matches exactly. It
      /// also keeps descending through items that matched, so nested items with the same label
      /// change too. A null parent ends that branch.
      /// </summary>
      private void UpdateExpanded(GridItem parent_grid_item, string label, bool expand)
      {
         if (parent_grid_item != null)
         {
            foreach (GridItem grid_item in parent_grid_item.GridItems)
            {
               if (grid_item.Label == label)
               {
                  grid_item.Expanded = expand;
               }
               UpdateExpanded(grid_item, label, expand);
            }
         }
      }

      /// <summary>
      /// Needs a selected item, because the root is found by following Parent links up from
      /// SelectedGridItem; the same walk is used by Expand.
      /// </summary>
      public void Collapse(string label)
      {
         GridItem root_grid_item = SelectedGridItem;
         while (root_grid_item.Parent != null)
         {
            root_grid_item = root_grid_item.Parent;
         }
         UpdateExpanded(root_grid_item, label, false);
      }

      public void Expand(string label)
      {
         GridItem root_grid_item = SelectedGridItem;
         while (root_grid_item.Parent != null)
         {
            root_grid_item = root_grid_item.Parent;
         }
         UpdateExpanded(root_grid_item, label, true);
      }

      protected override bool ProcessDialogKey(Keys keyData)
      {
         // Returning true marks the key as handled, so keys such as Tab and the arrows never reach
         // the base grid in this mode.
         if (m_active_readonly)
         {
            // Cancel focus in color text box for value at right
            // hide carret by killing focus after activation (not working otherwise)
            NativeMethods.SendMessage(Handle, 0x0101, (System.IntPtr)0x1B, System.IntPtr.Zero);
            return true;
         }
         return base.ProcessDialogKey(keyData);
      }
   }
}
