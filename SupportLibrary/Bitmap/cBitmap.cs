using System.Collections.Generic;
using System.Drawing;

namespace SupportLibrary.Bitmap
{
    public static class cBitmap
    {
        /// <summary>Which pixels of the colour ReplaceColor changes.</summary>
        public enum eFindColorMode
        {
            /// <summary>every pixel of the colour in the area</summary>
            ALL,
            /// <summary>the pixels of the colour that border on another colour</summary>
            EDGES,
            /// <summary>the connected region of the colour that holds its first pixel in the area</summary>
            FILL,
        }

        /// <summary>
        /// Gives the pixels of colour find (compared without alpha) inside area the colour
        /// replace; each keeps its own alpha, scaled by the alpha of replace.
        /// </summary>
        public static void ReplaceColor(System.Drawing.Bitmap bitmap, eFindColorMode mode, Color find, Color replace, Rectangle area)
        {
            area.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            List<Point> points = new List<Point>();
            for (int y = area.Top; y < area.Bottom; y++)
            {
                for (int x = area.Left; x < area.Right; x++)
                {
                    if (!IsColor(bitmap, x, y, find, area))
                        continue;
                    if (mode == eFindColorMode.FILL)
                    {
                        Fill(bitmap, new Point(x, y), find, area, points);
                        y = area.Bottom;
                        break;
                    }
                    if (mode == eFindColorMode.ALL || !IsColor(bitmap, x - 1, y, find, area) || !IsColor(bitmap, x + 1, y, find, area) || !IsColor(bitmap, x, y - 1, find, area) || !IsColor(bitmap, x, y + 1, find, area))
                        points.Add(new Point(x, y));
                }
            }
            foreach (Point point in points)
            {
                int alpha = bitmap.GetPixel(point.X, point.Y).A * replace.A / 255;
                bitmap.SetPixel(point.X, point.Y, Color.FromArgb(alpha, replace.R, replace.G, replace.B));
            }
        }

        private static bool IsColor(System.Drawing.Bitmap bitmap, int x, int y, Color find, Rectangle area)
        {
            if (!area.Contains(x, y))
                return false;
            Color color = bitmap.GetPixel(x, y);
            return color.R == find.R && color.G == find.G && color.B == find.B;
        }

        private static void Fill(System.Drawing.Bitmap bitmap, Point start, Color find, Rectangle area, List<Point> points)
        {
            HashSet<Point> found = new HashSet<Point>();
            Stack<Point> open = new Stack<Point>();
            open.Push(start);
            while (open.Count > 0)
            {
                Point point = open.Pop();
                if (found.Contains(point) || !IsColor(bitmap, point.X, point.Y, find, area))
                    continue;
                found.Add(point);
                points.Add(point);
                open.Push(new Point(point.X - 1, point.Y));
                open.Push(new Point(point.X + 1, point.Y));
                open.Push(new Point(point.X, point.Y - 1));
                open.Push(new Point(point.X, point.Y + 1));
            }
        }
    }
}
