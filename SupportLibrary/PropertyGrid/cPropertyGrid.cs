using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace SupportLibrary.PropertyGrid
{
    /// <summary>
    /// Helpers for the Windows Forms property grid, and the converters, editors and property
    /// objects the program shows in it (cPropertyGrid.*.cs).
    /// </summary>
    public static partial class cPropertyGrid
    {
        /// <summary>Expands the first entry with the given label.</summary>
        public static void Expand(System.Windows.Forms.PropertyGrid grid, string label)
        {
            GridItem item = FindItem(GetRoot(grid), label);
            if (item != null && item.Expandable)
                item.Expanded = true;
        }

        /// <summary>
        /// The entries the grid shows, one "label: value" line each; entries of an expanded entry
        /// follow it, indented. Null when the grid shows nothing.
        /// </summary>
        public static List<string> GetStringList(System.Windows.Forms.PropertyGrid grid)
        {
            GridItem root = GetRoot(grid);
            if (root == null)
                return null;
            List<string> list = new List<string>();
            AddStrings(root, "", list);
            return list;
        }

        /// <summary>
        /// Moves the splitter so that the longest label shown fits, but not further than
        /// max_width pixels.
        /// </summary>
        public static void MoveSplitterToLongestDisplayName(System.Windows.Forms.PropertyGrid grid, int max_width)
        {
            GridItem root = GetRoot(grid);
            if (root == null)
                return;
            int width = Math.Min(max_width, GetLongestLabelWidth(grid, root, 0));
            try
            {
                foreach (FieldInfo field in typeof(System.Windows.Forms.PropertyGrid).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    if (field.FieldType.Name != "PropertyGridView")
                        continue;
                    object view = field.GetValue(grid);
                    MethodInfo move = view.GetType().GetMethod("MoveSplitterTo", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                    if (move != null)
                        move.Invoke(view, new object[] { width });
                    else
                        view.GetType().GetProperty("SplitterLocation", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(view, width, null);
                    break;
                }
            }
            catch
            {
                // The grid's inner view differs between framework implementations; the splitter
                // then stays where it is.
            }
        }

        private static GridItem GetRoot(System.Windows.Forms.PropertyGrid grid)
        {
            GridItem item = grid.SelectedGridItem;
            while (item != null && item.Parent != null)
                item = item.Parent;
            return item;
        }

        private static GridItem FindItem(GridItem parent, string label)
        {
            if (parent == null)
                return null;
            foreach (GridItem item in parent.GridItems)
            {
                if (item.Label == label)
                    return item;
                if (item.GridItemType == GridItemType.Category)
                {
                    GridItem found = FindItem(item, label);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        private static void AddStrings(GridItem parent, string indent, List<string> list)
        {
            foreach (GridItem item in parent.GridItems)
            {
                if (item.GridItemType == GridItemType.Category)
                {
                    list.Add(indent + item.Label);
                    AddStrings(item, indent + "  ", list);
                    continue;
                }
                string value = (item.Value == null) ? "" : item.Value.ToString();
                if (item.PropertyDescriptor != null && item.Value != null)
                    value = item.PropertyDescriptor.Converter.ConvertToString(item.Value);
                list.Add(indent + item.Label + ": " + value);
                if (item.Expanded)
                    AddStrings(item, indent + "  ", list);
            }
        }

        private static int GetLongestLabelWidth(System.Windows.Forms.PropertyGrid grid, GridItem parent, int depth)
        {
            int width = 0;
            foreach (GridItem item in parent.GridItems)
            {
                // Labels are indented by one glyph column per level, plus the expand glyph.
                width = Math.Max(width, TextRenderer.MeasureText(item.Label ?? "", grid.Font).Width + (depth + 1) * 16 + 8);
                if (item.Expanded || item.GridItemType == GridItemType.Category)
                    width = Math.Max(width, GetLongestLabelWidth(grid, item, depth + 1));
            }
            return width;
        }
    }
}
