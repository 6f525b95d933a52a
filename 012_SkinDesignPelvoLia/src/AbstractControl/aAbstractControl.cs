/*
 * Base for owner-drawn skinned controls. It sets up double-buffered user painting, routes Paint to
 * the virtual PaintControl, and keeps a list of off-screen BufferedGraphics images that subclasses
 * fill in InitDrawing and choose from in GetCurrentImage. On Resize it reallocates the same number
 * of buffers at the new size and then calls ResizeControl, where subclasses must redraw their
 * images. A skin-change callback registered in the constructor reruns InitDrawing and repaints;
 * Dispose removes it and frees the buffers and their Graphics targets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace SkinDesign.PelvoLia.AbstractControl
{
    public abstract class aAbstractControl : System.Windows.Forms.UserControl
    {
        EventHandler m_control_skin_changed_handler;

        /// <summary>
        /// This is the application-wide context from BufferedGraphicsManager, and every instance
        /// adjusts its MaximumBuffer.
        /// </summary>
        BufferedGraphicsContext m_control_graphic_manager = System.Drawing.BufferedGraphicsManager.Current;
        protected List<BufferedGraphics> m_control_images = new List<BufferedGraphics>();
        /// <summary>
        /// Each buffer is allocated against its own Graphics from CreateGraphics. These are kept
        /// here so they are disposed together with the buffers.
        /// </summary>
        List<Graphics> m_buffer_targets = new List<Graphics>();

        public aAbstractControl()
        {
            // Init is virtual, so this runs the most derived override with first_call true before
            // the subclass constructor body runs.
            Init(true);

            m_control_skin_changed_handler = new EventHandler(Control_SkinChanged);
            cSkinDesign.AddSkinChangeCallback(m_control_skin_changed_handler);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_control_skin_changed_handler != null)
                {
                    cSkinDesign.RemoveSkinChangeCallback(m_control_skin_changed_handler);
                }
                m_control_skin_changed_handler = null;

                // free graphic buffering
                if (m_control_images != null)
                {
                    foreach (BufferedGraphics buffer in m_control_images)
                    {
                        buffer.Dispose();
                    }
                    m_control_images.Clear();
                }
                foreach (Graphics target in m_buffer_targets)
                {
                    target.Dispose();
                }
                m_buffer_targets.Clear();
            }

            // need to call finally
            base.Dispose(disposing);
        }

        /// <summary>
        /// Subclasses call this with false from their own Init; everything here runs regardless of
        /// the flag.
        /// </summary>
        protected virtual void Init(bool first_call)
        {
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            // Using our own Paint-behaviour
            Paint += new PaintEventHandler(Control_Paint);
            Leave += new EventHandler(Control_Leave);
            Resize += new EventHandler(Control_Resize);
            Enter += new EventHandler(Control_Enter);
            EnabledChanged += new EventHandler(Control_EnabledChanged);

            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);  // for CustomFormStyles
            SetStyle(ControlStyles.UserPaint, true);

            BackColor = Color.Transparent; // for CustomFormStyles
            Margin = new Padding(2);

            // allocate same size for graphics
            m_control_graphic_manager.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);

            // Leaves both lists empty; subclasses allocate the number of images they need
            // afterwards.
            ClearBuffers();  // free all and create graphics and back buffers
        }

        #region Graphic backbuffers

        /// <summary>
        /// The count is taken before ClearBuffers empties the list, so the control keeps its number
        /// of images; for example, four buffers at 100×24 become four at the new size. The new
        /// buffers are blank until the subclass redraws them.
        /// </summary>
        private void ResizeBuffers()
        {
            // adjust mamximum buffer
            m_control_graphic_manager.MaximumBuffer = new Size(Width + 1, Height + 1);

            // recreate back buffers
            int num_images = m_control_images.Count;
            ClearBuffers();

            for (int i = 0; i < num_images; ++i)
            {
                AllocateBuffer();
            }
        }

        protected void ClearBuffers()
        {
            // clear 
            foreach (BufferedGraphics buffer in m_control_images)
            {
                buffer.Dispose();
            }
            m_control_images.Clear();
            foreach (Graphics target in m_buffer_targets)
            {
                target.Dispose();
            }
            m_buffer_targets.Clear();
        }

        protected void AllocateBuffer()
        {
            AllocateBuffer(1);
        }

        /// <summary>
        /// A zero width or height is raised to 1 so Allocate never gets an empty rectangle. A
        /// failed allocation is swallowed and adds nothing, so callers must check
        /// m_control_images.Count before indexing.
        /// </summary>
        protected void AllocateBuffer(int num_buffers)
        {
            Rectangle control_rect = this.ClientRectangle;
            if (control_rect.Width == 0) control_rect.Width++;
            if (control_rect.Height == 0) control_rect.Height++;

            for (int i = 0; i < num_buffers; ++i)
            {
                try
                {
                    Graphics target = this.CreateGraphics();
                    m_buffer_targets.Add(target);
                    m_control_images.Add(m_control_graphic_manager.Allocate(target, control_rect));
                }
                catch
                {
                    // ignore, since it is just too early because of graphics is null
                }
            }
        }

        #endregion

        #region Draw Callbacks

        protected virtual void InitDrawing()
        {            
        }

        /// <summary>
        /// The default returns null; subclasses return the image that matches the current state.
        /// </summary>
        protected virtual BufferedGraphics GetCurrentImage()
        {
            return null;
        }

        /// <summary>
        /// Fallback painting for subclasses that do not override it: clear to BackColor and draw a
        /// solid border in ForeColor.
        /// </summary>
        protected virtual void PaintControl(Graphics g)
        {
            g.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);  // Clear background
            ControlPaint.DrawBorder(g, this.ClientRectangle, this.ForeColor, ButtonBorderStyle.Solid);
        }

        protected virtual void ResizeControl()
        {
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// The callback can arrive after the control is disposed, so a disposed control skips
        /// redrawing.
        /// </summary>
        void Control_SkinChanged(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return; // don't paint the control, because error occured
            }

            InitDrawing();

            this.Invalidate();
        }

        void Control_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            PaintControl(g);
        }

        /// <summary>
        /// Buffers are resized before ResizeControl so that any redraw there lands on images of the
        /// new size.
        /// </summary>
        void Control_Resize(object sender, EventArgs e)
        {
            // adjust image buffer to new size
            ResizeBuffers();
            ResizeControl();
        }

        /// <summary>
        /// Enter, Leave and EnabledChanged only trigger a repaint, so the focus and enabled looks
        /// come entirely from PaintControl.
        /// </summary>
        void Control_Enter(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        void Control_Leave(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        void Control_EnabledChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        #endregion
    }
}
