/*
 * Makes a ListBox whose items can be dragged to a new position within it. Pressing the mouse
 * starts a move drag of the selected item. A drop takes the dragged object out of the list and
 * puts it back at the index under the cursor. Drops are applied only when DataType is set and the
 * drag data can be read as that type.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PelvoLia.ReorderableListBox
{
    public class ReorderableListBox : ListBox
    {
        private Type data_type;

        public Type DataType
        {
            get 
            { 
                return data_type; 
            }
            set 
            { 
                data_type = value;
            }
        }

        public ReorderableListBox()
        {
            AllowDrop = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (SelectedItem == null)
            {
                return;
            }
            // DoDragDrop does not return until the drag ends, so the selection-changed
            // notification fires after the move.
            DoDragDrop(SelectedItem, System.Windows.Forms.DragDropEffects.Move);
            OnSelectedIndexChanged(null);
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            drgevent.Effect = DragDropEffects.Move;
        }
        
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            System.Drawing.Point point = PointToClient(new Point(drgevent.X, drgevent.Y));
            int index = IndexFromPoint(point);

            if (index < 0)
            {
                // A drop below the last item maps to the final index. With 5 items, index 4 is
                // used, and after Remove leaves 4 items, Insert at 4 appends.
                index = Items.Count - 1;
            }
            if (DataType != null)
            {
                object data = drgevent.Data.GetData(DataType);
                if (data != null)
                {
                    // Remove takes out the first equal item, so with duplicate items the first
                    // match is the one moved.
                    Items.Remove(data);
                    Items.Insert(index, data);
                    SelectedIndex = index;
                }
            }
        }
    }
}
