/*
 * Borderless topmost window that shows one cGear's state as a 120-pixel badge. UpdateBitmap clones
 * a background image, writes the number or level text on it, and recolors marker colors in the
 * four side regions, the battery segments and the level bar to match the gear's state. The update
 * limiter's callback, SetBitmapUpdate, pushes current_bmp and the current opacity to the screen
 * with UpdateLayeredWindow. ShowForm and HideForm start a timer that steps opacity in BlendShow.
 * Dragging with the right button moves the window, and releasing snaps it to a 120-pixel grid.
 */
namespace ProbitBench.Simulator.GearBlob
{
    using ProbitBench.SimulatorFramework;
    using PelvoLia.DataGridView;
    using SupportLibrary.Delegates;
    using SupportLibrary.UpdateLimiter;
    using SupportLibrary.Win32;
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using static SupportLibrary.Bitmap.cBitmap;

    internal class cGearBlob : Form
    {
        /// <summary>
        /// The badge size also serves as the pitch of the snap grid in SnapToGrid. center is
        /// subtracted from coordinates in UpdateForm(int, int).
        /// </summary>
        const int wnd_width  = 120;
        const int wnd_height = 120;
        Point center = new Point(wnd_width / 2, wnd_height / 2);

        /// <summary>
        /// A step of 255 means one BlendShow tick goes straight from 0 to fully opaque or back. The
        /// value also serves as the 255 channel in the marker search colors. blend_cycle is the
        /// timer interval in milliseconds.
        /// </summary>
        const int blend_step = 255;
        const int blend_cycle = 20;
        const bool show_help_box = false;

        Bitmap back_bmp;
        /// <summary>
        /// Its UpdateCallback is wired to SetBitmapUpdate in the constructor. Code calls Update()
        /// after changing current_bmp or opacity.
        /// </summary>
        public cUpdateLimiter m_update_limiter = new cUpdateLimiter(200, true);
        Bitmap current_bmp;

        Color status_ok = Color.FromArgb(192, Color.LawnGreen);
        Color status_not_ok = Color.FromArgb(192,255, 10, 00);

        Color battery_color_bk = Color.FromArgb(190, 190, 190);
        Color battery_color    = Color.FromArgb( 16,  16,  16);

        Color level_off_color = Color.FromArgb(192, Color.DarkGray);
        Color level_color     = Color.FromArgb(224, Color.Yellow);

        // r1  37   0  45 37
        // r2   0  38  37 45
        // r3  37  83  45 37
        // r4  83  38  37 45
        Rectangle r_1    = new Rectangle(37,  0, 45, 37);
        Rectangle r_2    = new Rectangle( 0, 38, 37, 45);
        Rectangle r_3    = new Rectangle(37, 83, 45, 37);
        Rectangle r_4    = new Rectangle(83, 38, 37, 45);
        /// <summary>
        /// The level bar area is 106 pixels high, starting at y 7. UpdateBitmap splits that height
        /// between the off color at the top and the level color at the bottom.
        /// </summary>
        Rectangle r_level1 = new Rectangle( 0,  7,120, 106);
        Rectangle r_level2 = new Rectangle( 0,  7,120, 106);
        Rectangle r_level_text = new Rectangle(12, 42, 96, 36);
        Rectangle r_level_text_off = new Rectangle(12, 42, 96, 36);
        Rectangle r_level_text_number = new Rectangle(12, 42, 96, 36);

        /// <summary>
        /// Four battery segments, each 3 pixels wide with a 1-pixel gap, running from x 51 to 66.
        /// r_bat_empty and r_bat_full cover all four segments at once.
        /// </summary>
        Rectangle r_bat1 = new Rectangle(51, 15, 3, 5);
        Rectangle r_bat2 = new Rectangle(55, 15, 3, 5);
        Rectangle r_bat3 = new Rectangle(59, 15, 3, 5);
        Rectangle r_bat4 = new Rectangle(63, 15, 3, 5);
        Rectangle r_bat_empty = new Rectangle(51, 15, 15, 5);
        Rectangle r_bat_full  = new Rectangle(51, 15, 15, 5);
        Rectangle r_battery = new Rectangle(47, 11, 25, 13);

        /// <summary>
        /// Used as the constant alpha in SetBitmap. It starts at 0, so the window stays invisible
        /// until a fade-in raises it.
        /// </summary>
        byte opacity;
        System.Windows.Forms.Timer t1;
        StringFormat strf = new StringFormat();
        SolidBrush text_color = new SolidBrush(Color.Black);

        bool mouse_down = false;
        int mouse_down_x;
        int mouse_down_y;
        
        /// <summary>
        /// Set at the end of the constructor, so the badge counts as hidden until ShowForm runs.
        /// While it is set, mouse-driven redraws are skipped.
        /// </summary>
        bool hided = false;

        public cGear m_gear;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The background must exist as an embedded resource named application_name plus
        /// ".Resources.Gear4.png" in the executing assembly. The first render happens here with
        /// opacity still 0.
        /// </summary>
        public cGearBlob(cGear gear, Bitmap bmps, string application_name)
        {
            this.InitializeComponent();

            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            m_update_limiter.UpdateCallback += SetBitmapUpdate;

            this.m_gear = gear;

            Assembly asm = Assembly.GetExecutingAssembly();
            this.back_bmp = System.Drawing.Image.FromStream(asm.GetManifestResourceStream(application_name + ".Resources.Gear4.png")) as System.Drawing.Bitmap;

            this.UpdateBitmap(ref this.current_bmp);
            this.m_update_limiter.Update();

            hided = true;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        private void SetBitmapUpdate()
        {
            this.SetBitmap(this.current_bmp, this.opacity);
        }

        private void SetBitmap(Bitmap bitmap, byte opacity)
        {
            if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format32bppArgb) throw new ApplicationException("The bitmap must be 32ppp with alpha-channel.");

            IntPtr HDC = cWin32.GetDC(IntPtr.Zero);
            IntPtr HDCMem = cWin32.CreateCompatibleDC(HDC);
            IntPtr HBitmap = IntPtr.Zero;
            IntPtr HOld = IntPtr.Zero;

            try
            {
                // The HBITMAP is made with a fully transparent background color, so the alpha
                // channel carries through to the layered window.
                HBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                HOld = cWin32.SelectObject(HDCMem, HBitmap);
                cWin32.Size size = new cWin32.Size(bitmap.Width, bitmap.Height);
                cWin32.Point pointSource = new cWin32.Point(0, 0);
                cWin32.Point topPos = new cWin32.Point(this.Left, this.Top);
                cWin32.BLENDFUNCTION blend = new cWin32.BLENDFUNCTION();
                blend.BlendOp = 0;      // AC_SRC_OVER
                blend.BlendFlags = 0;
                blend.SourceConstantAlpha = opacity;
                blend.AlphaFormat = 1;  // AC_SRC_ALPHA

                // The window is placed at its current Left and Top and takes the bitmap's size, so
                // the 300x300 designer size does not matter. The constant opacity is combined with
                // per-pixel alpha. Exceptions from this block are swallowed.
                if (!IsDisposed) cWin32.UpdateLayeredWindow(this.Handle, HDC, ref topPos, ref size, HDCMem, ref pointSource, 0, ref blend, 2); // ULW_ALPHA
            }
            catch { }
            finally
            {
                cWin32.ReleaseDC(IntPtr.Zero, HDC);
                // HOld only holds a value once HBitmap has been selected, so the old object is
                // restored and the bitmap deleted only in that case. Both DCs are released
                // whatever happens.
                if (HBitmap != IntPtr.Zero)
                {
                    cWin32.SelectObject(HDCMem, HOld);
                    cWin32.DeleteObject(HBitmap);
                }
                cWin32.DeleteDC(HDCMem);
            }

            this.Invalidate();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x80000;
                return cp;
            }
        }

        public void ParentMouseClick(MouseEventArgs e)
        {
        }

        public void ParentMouseDown(MouseEventArgs e)
        {
        }

        public void ParentMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Converts the screen cursor position to form coordinates and redraws, but only while the
        /// badge is shown.
        /// </summary>
        public void ParentMouseMove(MouseEventArgs e)
        {
            if (!this.hided)
            {
                this.UpdateForm(Control.MousePosition.X - this.Left, Control.MousePosition.Y - this.Top);
            }
        }

        public void OtherControlMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// hided is set before the timer starts, so BlendShow fades out. With a step of 255 the
        /// first tick reaches 0, stops the timer and hides the form. The attached gear is made
        /// invisible too.
        /// </summary>
        public void HideForm()
        {
            this.hided = true;

            this.t1 = new System.Windows.Forms.Timer();
            this.t1.Tick += new EventHandler(this.BlendShow);
            this.t1.Interval = blend_cycle;
            this.t1.Enabled = true;

            if ((m_gear != null) && (m_gear.Visible))
            {
                m_gear.Visible = false;
            }
        }

        /// <summary>
        /// Clears hided before the timer starts so BlendShow fades in. The direct BlendShow call
        /// raises opacity at once instead of waiting one tick; from 0 it reaches 255 and stops the
        /// timer at the same time.
        /// </summary>
        public void ShowForm()
        {
            this.Show();
            this.UpdateBitmap(ref this.current_bmp);

            this.hided = false;

            this.t1 = new System.Windows.Forms.Timer();
            this.t1.Tick += new EventHandler(this.BlendShow);
            this.t1.Interval = blend_cycle;
            this.t1.Enabled = true;
            this.BlendShow(null, null);

            if ((m_gear != null) && (!m_gear.Visible))
            {
                m_gear.Visible = true;
            }
        }

        /// <summary>
        /// Left and Top are set before rendering because SetBitmap places the layered window at
        /// those coordinates.
        /// </summary>
        public void ShowForm(int new_x, int new_y)
        {
            this.Show();
            this.Left = new_x;
            this.Top  = new_y;
            this.UpdateBitmap(ref this.current_bmp);

            this.hided = false;

            this.t1 = new System.Windows.Forms.Timer();
            this.t1.Tick += new EventHandler(this.BlendShow);
            this.t1.Interval = blend_cycle;
            this.t1.Enabled = true;
            this.BlendShow(null, null);

            if ((m_gear != null) && (!m_gear.Visible))
            {
                m_gear.Visible = true;
            }
        }

        public bool IsHided()
        {
            return this.hided;
        }
  
        /// <summary>
        /// While the right button is held after a right press, the form follows the cursor and
        /// keeps the grab offset. If a move arrives with the right button no longer held but a drag
        /// still open, the drag ends and the form snaps, just as on release.
        /// </summary>
        private void DiscControl_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && (mouse_down))
            {
                this.Left = Control.MousePosition.X - this.mouse_down_x;
                this.Top  = Control.MousePosition.Y - this.mouse_down_y;
            }
            else
            {
                if (this.mouse_down)
                {
                    this.mouse_down = false;
                    this.SnapToGrid(e);
                }
            }
        }

        private void DiscControl_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The grab offset is stored in form coordinates. SnapToGrid adds it back to Left and Top
        /// to find the point that was held.
        /// </summary>
        private void DiscControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.mouse_down = true;
                this.mouse_down_x = e.X;
                this.mouse_down_y = e.Y;
            }
        }

        private void DiscControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.mouse_down = false;
                this.SnapToGrid(e);
            }
        }

        /// <summary>
        /// The target cell depends on the held point, not the window's corner. For example, Left
        /// 200 with offset 30 gives 230 / 120 = 1, so Left becomes 120.
        /// </summary>
        private void SnapToGrid(MouseEventArgs e)
        {
            int new_wnd_x = (this.Left + this.mouse_down_x) / wnd_width;
            int new_wnd_y = (this.Top + this.mouse_down_y) / wnd_height;

            // Integer division rounds toward zero, so a negative position that is not a whole
            // multiple of the cell needs one step down to reach the cell on its left. For -50 the
            // division gives 0 and the decrement gives -1, so Left becomes -120.
            if ((this.Left + this.mouse_down_x) < 0 && (this.Left + this.mouse_down_x) % wnd_width != 0) new_wnd_x--;
            if ((this.Top + this.mouse_down_y) < 0 && (this.Top + this.mouse_down_y) % wnd_height != 0) new_wnd_y--;

            this.Left = new_wnd_x * wnd_width;
            this.Top  = new_wnd_y * wnd_height;

            this.UpdateForm(e.X, e.Y);
        }

        /// <summary>
        /// Redraws only when the badge is shown.
        /// </summary>
        private void UpdateForm(int X, int Y)
        {
            if (!this.hided)
            {
                X -= this.center.X;
                Y -= this.center.Y;

                this.UpdateForm();
            }
        }

        /// <summary>
        /// Redraws whether or not the badge is hidden. The new bitmap reaches the screen through
        /// the limiter callback.
        /// </summary>
        public void UpdateForm()
        {
            this.UpdateBitmap(ref this.current_bmp);
            this.m_update_limiter.Update();
        }

        /// <summary>
        /// Each tick moves opacity one step toward the target. On reaching it, the tick stops the
        /// timer; when fading out, it also hides the form.
        /// </summary>
        private void BlendShow(System.Object sender, System.EventArgs e)
        {
            if (this.hided)
            {
                int r_int = this.opacity - blend_step;
                if (r_int > 0)
                {
                    this.opacity = Convert.ToByte(r_int);
                    this.m_update_limiter.Update();
                }
                else
                {
                    this.opacity = 0;
                    this.m_update_limiter.Update();
                    this.t1.Enabled = false;
                    this.Hide();
                }
            }
            else
            {
                int r_int = this.opacity + blend_step;
                // Below the full step the value is simply stored; otherwise opacity is clamped to
                // 255. From 0, 0 + 255 is not below 255, so a single tick ends the fade-in.
                if (r_int < blend_step)
                {
                    this.opacity = Convert.ToByte(r_int);
                    this.m_update_limiter.Update();
                }
                else
                {
                    this.opacity = (byte)(blend_step);
                    this.m_update_limiter.Update();
                    this.t1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Nullable gear flags count as true only when they are set and true. The bitmap passed by
        /// ref is replaced with a fresh clone of back_bmp, and the old one is disposed after the
        /// field already points at the new clone.
        /// </summary>
        private void UpdateBitmap(ref Bitmap bitmap)
        {
            int number = this.m_gear.Number + 1;
            bool value = this.m_gear.m_gear_powered          != null && (bool)this.m_gear.m_gear_powered          == true;
            bool status1 = this.m_gear.m_gear_mains_connected != null && (bool)this.m_gear.m_gear_mains_connected == true;
            bool status2 = this.m_gear.m_102.m_lamp_failure   != null && (bool)this.m_gear.m_102.m_lamp_failure   == true;
            bool status3 = this.m_gear.m_dali_bus_connected   != null && (bool)this.m_gear.m_dali_bus_connected   == true;
            bool value2 = this.m_gear.DT202Enabled;
            byte? level = this.m_gear.m_102.m_arc_power_level;
            // quadratic is fixed at false, so the logarithmic percentage conversion is the branch
            // taken.
            bool quadratic = false;
            byte? level_battery = this.m_gear.m_202.m_battery_charge;

            this.strf.Alignment = StringAlignment.Center;
            this.strf.LineAlignment = StringAlignment.Center;

            Rectangle rectangle = new Rectangle(0, 0, this.back_bmp.Size.Width, this.back_bmp.Size.Height);
            Bitmap old_bitmap = bitmap;
            bitmap = this.back_bmp.Clone(rectangle, this.back_bmp.PixelFormat);
            if (old_bitmap != null) old_bitmap.Dispose();

            Graphics g = Graphics.FromImage(bitmap);
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;


            // While the cursor hovers over the badge, it shows the gear number (Number + 1)
            // instead of the level text or "off".
            if (this.m_mouse_hover)
            {
                using (Font font = new Font("Arial", 20, FontStyle.Bold))
                    g.DrawString(number.ToString(), font, this.text_color, this.r_level_text_number, this.strf);
            }
            else
            {
                String level_text = "";
                if (quadratic)
                {
                    level_text = cDataGridCell.ConvertToValue(level, eConvertToValue.CONVERT_BYTE_254_TO_PERCENTAGE_2_ROWS).ToString();
                }
                else
                {
                    level_text = cDataGridCell.ConvertToValue(level, eConvertToValue.CONVERT_BYTE_254_TO_PERCENTAGE_2_ROWS_LOGARITHMIC).ToString();
                }

                if (value)
                {
                    using (Font font = new Font("Arial", 12, FontStyle.Bold))
                        g.DrawString(level_text, font, this.text_color, this.r_level_text, this.strf);
                }
                else
                {
                    using (Font font = new Font("Arial", 14, FontStyle.Bold))
                        g.DrawString("off", font, this.text_color, this.r_level_text_off, this.strf);
                }
            }


            // The battery area is filled with the same color that the later ReplaceColor calls use
            // as their search color.
            if (!value2)
            {
                Color disabled_color = Color.FromArgb(blend_step, 0, 0);
                using (SolidBrush disabled_brush = new SolidBrush(disabled_color))
                    g.FillRectangle(disabled_brush, this.r_battery);
            }
            g.Dispose();


            // r_1 always gets status_ok. r_2 is ok when mains are connected, r_3 is not ok on a
            // lamp failure, and r_4 is ok when the bus is connected.
            Color final_status_ok = this.status_ok;
            ReplaceColor(bitmap, eFindColorMode.ALL, Color.FromArgb(blend_step, 0, 0), final_status_ok, this.r_1);
            Color final_status_not_ok = this.status_not_ok;
            if (status1)
            {
                final_status_not_ok = this.status_ok;
            }
            ReplaceColor(bitmap, eFindColorMode.ALL, Color.FromArgb(blend_step, 0, 0), final_status_not_ok, this.r_2);
            Color color = this.status_not_ok;
            if (!status2)
            {
                color = this.status_ok;
            }
            ReplaceColor(bitmap, eFindColorMode.ALL, Color.FromArgb(blend_step, 0, 0), color, this.r_3);
            Color color2 = this.status_not_ok;
            if (status3)
            {
                color2 = this.status_ok;
            }
            ReplaceColor(bitmap, eFindColorMode.ALL, Color.FromArgb(blend_step, 0, 0), color2, this.r_4);

            // A null or 255 battery charge and a charge of 0 both draw all segments in the
            // background color, while 254 draws them all full. Other values light segment 1 above
            // 0, segment 2 from 84 and segment 3 from 168; segment 4 always stays background. For
            // example, 100 lights segments 1 and 2.
            if (value2)
            {
                if (level_battery == null || level_battery == blend_step)
                {
                    Color color3 = this.battery_color_bk;
                    ReplaceColor(bitmap, eFindColorMode.EDGES, Color.FromArgb(0, 0, blend_step), color3, this.r_bat_empty);
                }
                else if (level_battery == 0)
                {
                    Color color3 = this.battery_color_bk;
                    ReplaceColor(bitmap, eFindColorMode.EDGES, Color.FromArgb(0, 0, blend_step), color3, this.r_bat_empty);
                }
                else if (level_battery == 254)
                {
                    Color color3 = this.battery_color;
                    ReplaceColor(bitmap, eFindColorMode.EDGES, Color.FromArgb(0, 0, blend_step), color3, this.r_bat_full);
                }
                else
                {
                    Color color3 = this.battery_color_bk;
                    if (level_battery > 0)
                    {
                        color3 = this.battery_color;
                    }
                    ReplaceColor(bitmap, eFindColorMode.EDGES, Color.FromArgb(0, 0, blend_step), color3, this.r_bat1);
                    color3 = this.battery_color_bk;
                    if (level_battery >= 84)
                    {
                        color3 = this.battery_color;
                    }
                    ReplaceColor(bitmap, eFindColorMode.EDGES, Color.FromArgb(0, 0, blend_step), color3, this.r_bat2);
                    color3 = this.battery_color_bk;
                    if (level_battery >= 168)
                    {
                        color3 = this.battery_color;
                    }
                    ReplaceColor(bitmap, eFindColorMode.EDGES, Color.FromArgb(0, 0, blend_step), color3, this.r_bat3);
                    color3 = this.battery_color_bk;
                    ReplaceColor(bitmap, eFindColorMode.EDGES, Color.FromArgb(0, 0, blend_step), color3, this.r_bat4);
                }
            }

            if (value && level != null)
            {
                if ((byte)level < 1)
                {
                    ReplaceColor(bitmap, eFindColorMode.FILL, Color.FromArgb(0, blend_step, 0), this.level_off_color, this.r_level2);
                }
                else
                {
                    // Alpha is scaled to the range 55 to 255. For example, level 254 gives 200 +
                    // 55 = 255 and level 1 gives 0 + 55 = 55. The result is written back into the
                    // level_color field, so it stays until the next redraw.
                    int num = (int)((byte)level * 200 / 254);
                    this.level_color = Color.FromArgb(num + 55, this.level_color);
                    ReplaceColor(bitmap, eFindColorMode.FILL, Color.FromArgb(0, blend_step, 0), this.level_color, this.r_level2);
                }
                // The filled height is level × 106 / 254, taken from the bottom. For example,
                // level 127 gives 53 filled pixels and 53 off pixels at the top; level 254 fills
                // all 106, so no off part is drawn.
                int num2 = (int)((byte)level * 106 / 254);
                int num3 = 106 - num2;
                if (num3 > 0)
                {
                    Rectangle r_level3 = new Rectangle(this.r_level2.X, this.r_level2.Y, this.r_level2.Width, num3);
                    ReplaceColor(bitmap, eFindColorMode.FILL, Color.FromArgb(0, blend_step, 0), this.level_off_color, r_level3);
                }
                if (num2 > 0)
                {
                    Rectangle r_level4 = new Rectangle(this.r_level2.X, this.r_level2.Y + num3, this.r_level2.Width, num2);
                    ReplaceColor(bitmap, eFindColorMode.FILL, Color.FromArgb(0, blend_step, 0), this.level_color, r_level4);
                    return;
                }
            }
            else
            {
                // When the gear is unpowered or has no level, the whole bar gets the off color.
                ReplaceColor(bitmap, eFindColorMode.FILL, Color.FromArgb(0,blend_step,0), this.level_off_color, this.r_level2);
            }
        }

        /// <summary>
        /// Toggled by MouseEnter and MouseLeave, each of which redraws at once to switch between
        /// the number and the level text.
        /// </summary>
        bool m_mouse_hover = false;

        private void cGearBlob_MouseEnter(object sender, EventArgs e)
        {
            m_mouse_hover = true;
            UpdateForm();
        }

        private void cGearBlob_MouseLeave(object sender, EventArgs e)
        {
            m_mouse_hover = false;
            UpdateForm();
        }

        /// <summary>
        /// The brush and string format are owned by this form, so they are released along with the
        /// designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                text_color.Dispose();
                strf.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cGearBlob));
            this.SuspendLayout();
            // 
            // cGearBlob
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "cGearBlob";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "GearBlob";
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DiscControl_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DiscControl_MouseDown);
            this.MouseEnter += new System.EventHandler(this.cGearBlob_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.cGearBlob_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DiscControl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DiscControl_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
