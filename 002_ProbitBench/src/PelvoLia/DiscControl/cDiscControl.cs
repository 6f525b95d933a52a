/*
 * Shows a borderless, topmost layered window that draws a circular menu disc from ten pre-labelled
 * bitmaps and reports the segment picked with the mouse. The constructor loads the layers and
 * draws the nine labels onto every layer. While the disc is visible, mouse moves go through
 * UpdateForm, which turns the cursor offset from the centre into polar coordinates, picks a layer
 * and pushes it to the screen through SetBitmap. ShowForm and HideForm flip the shared hided flag
 * and start a timer whose BlendShow ticks fade opacity up or down; HideForm also hands the
 * selection to the callback. A rotate mode instead turns one image to follow the cursor angle.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using SupportLibrary.Win32;
using SupportLibrary.Numbers;

namespace PelvoLia.DiscControl
{
    public partial class cDiscControl : Form
    {
        /// <summary>
        /// Layer per selection value: 0 is outside the disc, 1 is inside the inner circle, and 2–9
        /// are the eight ring sectors.
        /// </summary>
        Bitmap[] newBitmap = new Bitmap[10];
        /// <summary>
        /// Label 0 is drawn at the centre, and labels 1–8 around the ring at 45° steps starting
        /// from straight up.
        /// </summary>
        string[] text_segments = new string[9];

        private const int rotationStep = 45;
        private const int inner_radius = 48;
        private const int outter_radius = 140;
        private const int num_segments = 9;
        private const int wnd_width = 300;
        private const int wnd_height = 300;
        /// <summary>
        /// Opacity change per timer tick: from 0, the fade-in passes 50, 100, 150, 200 and 250,
        /// then clamps to 255, so it takes six ticks of blend_cycle (20 ms).
        /// </summary>
        private const int blend_step = 50;
        private const int blend_cycle = 20;

        private Bitmap rotateBitmap;
        private Bitmap current_bmp;

        Timer t1;
        /// <summary>
        /// Constant alpha given to UpdateLayeredWindow; it starts at 0, so the window is
        /// transparent until a fade-in runs.
        /// </summary>
        byte opacity;
        Point center = new Point(150, 150);
        private double last_w;
        private int last_x;
        private int last_y;
        private int last_selected;
        double current_rotation;
        private double last_w_offset;

        /// <summary>
        /// Set only while the right button is held down over the disc; it enables dragging the
        /// window.
        /// </summary>
        private bool mouse_down;
        private int mouse_down_x;
        private int mouse_down_y;

        private const bool show_help_box = false;
        /// <summary>
        /// True while the disc is hidden or fading out, and false while it is shown or fading in;
        /// BlendShow reads it to choose the fade direction.
        /// </summary>
        private bool hided;
        public bool rotateMode;
        public const bool persistentMode = true;
        dSelectCallback m_select_callback;

        /// <summary>
        /// Resource names are built as application_name + ".Resources.cNN.png", so application_name
        /// must match the assembly's root namespace or GetManifestResourceStream finds nothing.
        /// </summary>
        public cDiscControl(List<string> text, List<Bitmap> bmps, dSelectCallback select_callback, string application_name)
        {
            InitializeComponent();

            // paint disc
            TopMost = true;
            ShowInTaskbar = false;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // register callback
            m_select_callback = select_callback;

            // load layers
            Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();

            newBitmap[0] = Image.FromStream(executingAssembly.GetManifestResourceStream(application_name + ".Resources.c00.png")) as Bitmap;
            newBitmap[1] = Image.FromStream(executingAssembly.GetManifestResourceStream(application_name + ".Resources.c0.png")) as Bitmap;
            newBitmap[2] = Image.FromStream(executingAssembly.GetManifestResourceStream(application_name + ".Resources.c1.png")) as Bitmap;
            newBitmap[3] = Image.FromStream(executingAssembly.GetManifestResourceStream(application_name + ".Resources.c2.png")) as Bitmap;
            newBitmap[4] = Image.FromStream(executingAssembly.GetManifestResourceStream(application_name + ".Resources.c3.png")) as Bitmap;
            newBitmap[5] = Image.FromStream(executingAssembly.GetManifestResourceStream(application_name + ".Resources.c4.png")) as Bitmap;
            newBitmap[6] = Image.FromStream(executingAssembly.GetManifestResourceStream(application_name + ".Resources.c5.png")) as Bitmap;
            newBitmap[7] = Image.FromStream(executingAssembly.GetManifestResourceStream(application_name + ".Resources.c6.png")) as Bitmap;
            newBitmap[8] = Image.FromStream(executingAssembly.GetManifestResourceStream(application_name + ".Resources.c7.png")) as Bitmap;
            newBitmap[9] = Image.FromStream(executingAssembly.GetManifestResourceStream(application_name + ".Resources.c8.png")) as Bitmap;
            rotateBitmap = Image.FromStream(executingAssembly.GetManifestResourceStream(application_name + ".Resources.c00.png")) as Bitmap;

            text_segments[0] = "Close";
            text_segments[1] = "Sniffer";
            text_segments[2] = "Mediator";
            text_segments[3] = "Sequences";
            text_segments[4] = "BitScope";
            text_segments[5] = "Macro";
            text_segments[6] = "Probit";
            text_segments[7] = "EasterEgg";
            text_segments[8] = "Help";

            // Caller bitmaps replace all ten defaults only when at least ten are given; a shorter
            // list is ignored entirely. The labels are later drawn into these same bitmap objects.
            if (bmps != null && bmps.Count >= 10)
            {
                for (int i = 0; i < 10; i++)
                {
                    newBitmap[i] = bmps[i];
                }
                rotateBitmap = bmps[0];
            }
            // The same all-or-nothing rule applies to the labels, which need at least nine
            // entries.
            if (text != null && text.Count >= 9)
            {
                for (int i = 0; i < 9; i++)
                {
                    text_segments[i] = text[i];
                }
            }

            // Bitmap i gets highlight index i-1, so layer 0 matches no label, layer 1 matches the
            // centre label 0, and ring layer k matches label k-1.
            for (int i = 0; i < 10; i++)
            {
                WriteTextSegments(newBitmap[i], i - 1);
            }

            if (rotateMode)
            {
                current_rotation = 45 * cNumbers.Round(last_w / 45);
                current_bmp = RotateImageByAngle(rotateBitmap, Convert.ToSingle(last_w));
            }
            else current_bmp = newBitmap[1];

            // Opacity is still 0 here, so this only binds the first layer to the layered window
            // without making it visible.
            SetBitmap(current_bmp, opacity);
            this.Invalidate();

            // The disc starts hidden, so the first middle click through ShowForm is needed to
            // display it.
            hided = true;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        // display image
        private void SetBitmap(Bitmap bitmap, byte opacity)
        {
            // 32ppp with alpha-channel
            if (bitmap.PixelFormat != PixelFormat.Format32bppArgb)
                throw new ApplicationException("The bitmap must be 32ppp with alpha-channel.");

            // The screen DC and a memory DC holding the GDI bitmap are what UpdateLayeredWindow
            // composites from; each handle is released in the finally block.
            IntPtr screenDc = cWin32.GetDC(IntPtr.Zero);
            IntPtr memDc = cWin32.CreateCompatibleDC(screenDc);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr hOldBitmap = IntPtr.Zero;

            try
            {
                // The bitmap must be 32bpp ARGB (checked above) so that its per-pixel alpha
                // reaches the layered window.
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                hOldBitmap = cWin32.SelectObject(memDc, hBitmap);

                cWin32.Size size = new cWin32.Size(bitmap.Width, bitmap.Height);
                cWin32.Point pointSource = new cWin32.Point(0, 0);
                cWin32.Point topPos = new cWin32.Point(Left, Top);

                cWin32.BLENDFUNCTION blend = new cWin32.BLENDFUNCTION();
                blend.BlendOp = cWin32.AC_SRC_OVER;
                blend.BlendFlags = 0;
                blend.SourceConstantAlpha = opacity;
                blend.AlphaFormat = cWin32.AC_SRC_ALPHA;

                // ULW_ALPHA combines each pixel's own alpha with SourceConstantAlpha, and the
                // window is placed at its current Left/Top.
                cWin32.UpdateLayeredWindow(Handle, screenDc, ref topPos, ref size,
                    memDc, ref pointSource, 0, ref blend, cWin32.ULW_ALPHA);
            }
            finally
            {
                // The old object is selected back into the memory DC before the GDI bitmap is
                // deleted, because an object still selected into a DC cannot be deleted.
                cWin32.ReleaseDC(IntPtr.Zero, screenDc);
                if (hBitmap != IntPtr.Zero)
                {
                    cWin32.SelectObject(memDc, hOldBitmap);
                    cWin32.DeleteObject(hBitmap);
                }
                cWin32.DeleteDC(memDc);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_LAYERED is required for the UpdateLayeredWindow calls in SetBitmap to take
                // effect.
                cp.ExStyle |= cWin32.WS_EX_LAYERED;
                return cp;
            }
        }

        /// <summary>
        /// Toggles the disc: a hidden disc goes to ShowForm, which reacts only to the middle
        /// button, and a shown disc goes to HideForm, which reacts to any button.
        /// </summary>
        public void ParentMouseClick(MouseEventArgs e)
        {
            if (hided == true)
            {
                // send to showform
                ShowForm(e);
            }
            else if (hided == false)
            {
                // send to hideform
                HideForm(e);
            }
            switch (e.Button)
            {
                case MouseButtons.Right:
                    break;
            }
        }

        public void ParentMouseDown(MouseEventArgs e)
        {
        }

        public void ParentMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// MousePosition is in screen coordinates; subtracting Left/Top turns it into window-local
        /// coordinates, the same space used by DiscControl_MouseMove.
        /// </summary>
        public void ParentMouseMove(MouseEventArgs e)
        {
            if (hided == false)
            {
                // update selection
                UpdateForm(MousePosition.X - Left, MousePosition.Y - Top);
            }
        }

        // parent's control mouse up events are handled here

        public void OtherControlMouseUp(MouseEventArgs e)
        {
            if (hided == true)
            {
                // send to showform
                ShowForm(e);
            }
            else if (hided == false)
            {
                // send to hideform
                HideForm(e);
            }
        }

        // show/hide details

        public void HideForm(MouseEventArgs e)
        {
            // Acts only when the disc is shown. Outside rotate mode, a non-null callback receives
            // last_selected - 1 through BeginInvoke, so it runs asynchronously: -1 means outside
            // the disc, 0 the centre, and 1–8 the ring labels.
            if (hided == false)
            {
                hided = true;

                // The summed angle is wrapped once into 0–360; for example last_w 300 plus offset
                // 90 gives 390, which is stored as 30.
                if (rotateMode)
                {
                    // wrap offset if over-limit
                    if ((last_w + last_w_offset) > 360)
                    {
                        // overflowed
                        last_w_offset = (last_w + last_w_offset) - 360;
                    }
                    else if ((last_w + last_w_offset) < 0)
                    {
                        // underflowed
                        last_w_offset = (last_w + last_w_offset) + 360;
                    }
                    else
                    {
                        last_w_offset = last_w + last_w_offset;
                    }
                    Cursor.Show();
                }
                else if (m_select_callback != null)
                {
                    // invoke selected click protocol
                    m_select_callback.BeginInvoke(last_selected - 1, null, null);
                }

                // Because hided is now true, each BlendShow tick lowers opacity until the window
                // hides.
                t1 = new Timer();
                t1.Tick += new EventHandler(BlendShow);
                t1.Interval = blend_cycle;
                t1.Enabled = true;
            }
        }

        public void ShowForm(MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Middle:
                    // Showing happens only from the hidden state, so a second middle click while
                    // the disc is visible does nothing here.
                    if (hided == true)
                    {
                        this.Width = wnd_width;
                        this.Height = wnd_height;

                        // Places the window so that the disc centre (150,150) sits under the
                        // cursor.
                        Left = MousePosition.X - center.X;
                        Top = MousePosition.Y - center.Y;
                        this.Show();

                        // The cursor is moved to 100 px at angle 0, which GetCarthCoordinates maps
                        // to (0,-100), that is straight above the centre.
                        if (rotateMode)
                        {
                            // rotate to origin, 0 degree
                            last_w = 0;

                            // offset angle snaps
                            last_w_offset = 45 * cNumbers.Round(last_w_offset / 45);

                            // ---- move it
                            GetCarthCoordinates(ref last_x, ref last_y, 100, last_w);
                            System.Windows.Forms.Cursor.Position = new System.Drawing.Point(Left + center.X + last_x, Top + center.Y + last_y);
                            // ----
                        }
                        else
                        {
                            // invoke top
                            current_bmp = newBitmap[1];
                        }

                        // Must be cleared before the timer starts, because BlendShow uses it to
                        // fade in rather than out.
                        hided = false;

                        t1 = new Timer();
                        t1.Tick += new EventHandler(BlendShow);
                        t1.Interval = blend_cycle;
                        t1.Enabled = true;
                    }
                    break;
            }
        }

        public bool IsHided()
        {
            return hided;
        }

        private void DiscControl_MouseMove(object sender, MouseEventArgs e)
        {
            // A right-button drag keeps the grab offset recorded in DiscControl_MouseDown, so the
            // window moves with the cursor without jumping.
            if (e.Button == MouseButtons.Right && mouse_down == true)
            {
                this.Left = MousePosition.X - mouse_down_x;
                this.Top = MousePosition.Y - mouse_down_y;
                return;
            }
            
            // end move event
            mouse_down = false;

            // continue update
            UpdateForm(e.X, e.Y);
        }

        /// <summary>
        /// A left or middle click on the disc confirms the current selection and starts the
        /// fade-out.
        /// </summary>
        private void DiscControl_MouseClick(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    HideForm(e);
                    break;
                case MouseButtons.Middle:
                    HideForm(e);
                    break;
            }
        }

        private void DiscControl_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Right:
                    mouse_down = true;
                    mouse_down_x = e.X;
                    mouse_down_y = e.Y;
                    break;
            }
        }

        private void DiscControl_MouseUp(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Right:
                    mouse_down = false;
                    break;
            }
        }

        /// <summary>
        /// Expects window-local coordinates and does nothing while the disc is hidden.
        /// </summary>
        private void UpdateForm(int X, int Y)
        {
            if (hided == false)
            {
                X = X - center.X;
                Y = Y - center.Y;

                double r, w;
                r = 0; w = 0;
                GetPolarCoordinates(X, Y, ref r, ref w);

                // At the exact centre the angle is undefined, so the previous angle is kept.
                if (r == 0) w = last_w;

                int selected;
                // The ring bounds are inclusive, so r = 48 and r = 140 both count as ring
                // positions.
                if (r <= outter_radius && r >= inner_radius)
                {
                    // 360 / 16 and 360 / 8 are integer divisions giving 22 and 45, so the sectors
                    // are offset by 22°; for example w = 30 gives (30+22)/45 = 1.15, which makes
                    // selection 3.
                    double angle = w + 360 / 16;
                    angle /= 360 / 8;
                    angle %= 8;

                    // The modulo folds angles past 338° back to sector 0; for example w = 360
                    // gives 382/45 % 8 = 0.49, which makes selection 2, the top sector.
                    selected = Convert.ToInt32(Math.Truncate(angle)) + 2;
                }
                else if (r < inner_radius)
                {
                    selected = 1;
                }
                else
                {
                    selected = 0;
                }

                last_w = w;
                last_x = X;
                last_y = Y;
                last_selected = selected;

                if (rotateMode)
                {
                    // snap to angle
                    w = cNumbers.Round(w / Convert.ToDouble(rotationStep)) * Convert.ToDouble(rotationStep);
                    // Repaints only when the snapped angle moves to a new 45° step; the image
                    // turns by the negated angle plus the stored offset.
                    if (current_rotation != w)
                    {
                        current_rotation = w;

                        // rotate start
                        current_bmp = RotateImageByAngle(rotateBitmap, Convert.ToSingle(-(current_rotation + last_w_offset)));

                        // paint immediately
                        SetBitmap(current_bmp, opacity);

                        // force it to redraw
                        this.Invalidate();
                    }
                }
                else
                {
                    // Reference comparison, so the window is repainted only when the cursor enters
                    // a different selection.
                    if (current_bmp != newBitmap[selected])
                    {
                        current_bmp = newBitmap[selected];

                        // paint immediately
                        SetBitmap(current_bmp, opacity);

                        // force it to redraw
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// One timer tick: fading out steps down from 255 through 205, 155, 105, 55 and 5 to 0,
        /// then stops the timer and hides the window.
        /// </summary>
        private void BlendShow(object sender, EventArgs e)
        {
            int op;
            if (hided == true)
            {
                // level down
                op = opacity - blend_step;
                // finish
                if (op <= 0)
                {
                    opacity = 0;

                    // paint immediately
                    SetBitmap(current_bmp, opacity);

                    // off
                    t1.Enabled = false;

                    // force it to redraw
                    this.Invalidate();

                    // finish hide
                    this.Hide();
                }
                else
                {
                    // next level
                    opacity = Convert.ToByte(op);

                    // paint immediately
                    SetBitmap(current_bmp, opacity);

                    // force it to redraw
                    this.Invalidate();
                }
            }
            else
            {
                // level up
                op = opacity + blend_step;
                // finish
                if (op >= 255)
                {
                    // Clamped to 255 because 250 + 50 would not fit in a byte.
                    opacity = 255;

                    // paint immediately
                    SetBitmap(current_bmp, opacity);

                    // force it to redraw
                    this.Invalidate();

                    // stop timer
                    t1.Enabled = false;
                }
                else
                {
                    // next level
                    opacity = Convert.ToByte(op);

                    // paint immediately
                    SetBitmap(current_bmp, opacity);

                    // force it to redraw
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Angle w is in degrees, measured from straight up and increasing counter-clockwise on
        /// screen: left is 90, down is 180 and right is 270.
        /// </summary>
        private void GetPolarCoordinates(int x, int y, ref double r, ref double w)
        {
            r = Math.Sqrt(x * x + y * y);

            if (r > 0)
            {
                // Screen y grows downward, so -y/r equals 1 straight up and -1 straight down.
                double acosv = Math.Acos(-y / r);

                if (x < 0)
                {
                    // Points left of centre use the arccosine directly, which gives 0–180.
                    w = acosv * 180 / Math.PI;
                }
                else if (x >= 0)
                {
                    // Points on or right of the vertical axis are mirrored to 180–360; straight up
                    // gives 360 rather than 0.
                    w = 360 - acosv * 180 / Math.PI;
                }
            }
            else
            {
                w = 0;
            }
        }

        /// <summary>
        /// Inverse of GetPolarCoordinates: w = 0 gives (0,-r), above the centre, and w = 90 gives
        /// (-r,0), to its left, with results rounded to whole pixels.
        /// </summary>
        private void GetCarthCoordinates(ref int x, ref int y, double r, double w)
        {
            x = -Convert.ToInt32(cNumbers.Round((r * Math.Sin(w * Math.PI / 180))));
            y = -Convert.ToInt32(cNumbers.Round((r * Math.Cos(w * Math.PI / 180))));
        }

        /// <summary>
        /// Rotates about the image centre onto a new bitmap of the same size, so corners that turn
        /// outside it are cut off.
        /// </summary>
        private static Bitmap RotateImageByAngle(System.Drawing.Image oldBitmap, float angle)
        {
            // Bitmap(int, int) creates a 32bpp ARGB bitmap, which SetBitmap requires.
            Bitmap tempBitmap = new Bitmap(oldBitmap.Width, oldBitmap.Height);
            tempBitmap.SetResolution(oldBitmap.HorizontalResolution, oldBitmap.VerticalResolution);

            Graphics g = Graphics.FromImage(tempBitmap);
            g.TranslateTransform((float)oldBitmap.Width / 2, (float)oldBitmap.Height / 2);
            g.RotateTransform(angle);
            g.TranslateTransform(-(float)oldBitmap.Width / 2, -(float)oldBitmap.Height / 2);
            g.DrawImage(oldBitmap, new Point(0, 0));

            return tempBitmap;
        }

        /// <summary>
        /// Draws the labels straight into the given image, so the text becomes part of the layer;
        /// index is the label to draw with invertBrush.
        /// </summary>
        private void WriteTextSegments(Image bitmap, int index)
        {
            Brush regularBrush = new SolidBrush(Color.Black);
            Brush invertBrush = new SolidBrush(Color.Black);
            Graphics g = Graphics.FromImage(bitmap);
            Rectangle r;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            int x, y;
            // Each label sits in a 70 × 20 box centred on its anchor; for the centre label this
            // box is (115,140,70,20).
            x = center.X - 35;
            y = center.Y - blend_cycle / 2;
            r = new Rectangle(x, y, 70, blend_cycle);
            if (index == 0)
                g.DrawString(text_segments[0], new Font("Arial", 11, FontStyle.Regular), invertBrush, r, sf);
            else
                g.DrawString(text_segments[0], new Font("Arial", 11, FontStyle.Regular), regularBrush, r, sf);

            for (int i = 1; i < num_segments; i++)
            {
                // Label i is anchored 96 px from the centre at (i-1)·45°, so label 1 is at the top
                // and label 3 is at the left, matching the sectors that UpdateForm maps to
                // selections 2 and 4.
                GetCarthCoordinates(ref x, ref y, 96, (i - 1) * rotationStep);
                x = center.X + x - 35;
                y = center.Y + y - blend_cycle / 2;
                r = new Rectangle(x, y, 70, blend_cycle);
                if (index == i)
                    g.DrawString(text_segments[i], new Font("Arial", 11, FontStyle.Regular), invertBrush, r, sf);
                else
                    g.DrawString(text_segments[i], new Font("Arial", 11, FontStyle.Regular), regularBrush, r, sf);
            }
        }
    }
}
