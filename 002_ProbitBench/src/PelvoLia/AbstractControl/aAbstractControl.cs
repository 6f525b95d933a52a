/*
 * Base user control that switches to double-buffered, user-painted drawing with a transparent
 * background and sends Paint to the virtual PaintControl and Resize to the virtual ResizeControl.
 * It also keeps a list of BufferedGraphics objects for derived classes. Each is allocated from
 * BufferedGraphicsManager.Current against its own Graphics created from the control. On resize the
 * same number is reallocated at the new size, and on Dispose both lists are released. The
 * constructor calls the virtual Init(true), so derived overrides run before the derived
 * constructor body.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace PelvoLia.AbstractControl
{
    public abstract class aAbstractControl : UserControl
    {
        /// <summary>
        /// BufferedGraphicsManager.Current is the context shared by the application domain, so the
        /// MaximumBuffer set here also applies to any other user of it.
        /// </summary>
        private BufferedGraphicsContext m_control_graphic_manager = BufferedGraphicsManager.Current;
        /// <summary>
        /// Buffers added by AllocateBuffer. Derived classes index into this list, and ResizeBuffers
        /// keeps its count.
        /// </summary>
        protected List<BufferedGraphics> m_control_images = new List<BufferedGraphics>();
        /// <summary>
        /// Graphics objects created for the buffers in m_control_images, one per buffer, kept so
        /// they can be disposed along with them.
        /// </summary>
        private List<Graphics> m_buffer_targets = new List<Graphics>();

        public aAbstractControl()
            : base()
        {
            // Virtual call from the constructor: a derived Init runs before the derived
            // constructor body.
            Init(true);
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (m_control_images != null)
                {
                    foreach (BufferedGraphics bmp in m_control_images)
                    {
                        bmp.Dispose();
                    }
                    m_control_images.Clear();
                }
                foreach (Graphics target in m_buffer_targets)
                {
                    target.Dispose();
                }
                m_buffer_targets.Clear();
            }
            base.Dispose(disposing);            
        }        

        protected virtual void Init(bool first_call)
        {
            AutoScaleMode = AutoScaleMode.None;
            this.Paint += Control_Paint;
            this.Leave += Control_Leave;
            this.Resize += Control_Resize;
            this.Enter += Control_Enter;
            this.EnabledChanged += Control_EnabledChanged;

            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            BackColor = Color.Transparent;
            Margin = new Padding(2);

            // Sizes the shared context to the control plus one pixel on each axis, so buffers of
            // the client size fit within it. The list is still empty here, so clearing only resets
            // it.
            m_control_graphic_manager.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);
            ClearBuffers();
        }

        private void ResizeBuffers()
        {
            // Records how many buffers exist, disposes them, and allocates the same number at the
            // new client size. For example, two buffers become two new ones.
            m_control_graphic_manager.MaximumBuffer = new Size(Width + 1, Height + 1);
            int cnt = m_control_images.Count;
            ClearBuffers();
            for(int i=0;i<cnt;i++)
            {
                AllocateBuffer();
            }
        }

        protected void ClearBuffers()
        {
            foreach (BufferedGraphics el in m_control_images)
            {
                el.Dispose();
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

        protected void AllocateBuffer(int num_buffers)
        {
            Rectangle bounds = this.ClientRectangle;
            // A zero width or height is raised to 1. For example, a 0×30 client area gets 1×30
            // buffers.
            if (bounds.Width == 0) 
            { 
                bounds.Width += 1;
            }
            if (bounds.Height == 0) 
            { 
                bounds.Height += 1;
            }
            for(int i=0;i<num_buffers;i++)
            {
                // Each buffer gets its own Graphics from CreateGraphics, which is stored so
                // ClearBuffers and Dispose release it.
                Graphics target = CreateGraphics();
                m_buffer_targets.Add(target);
                m_control_images.Add(m_control_graphic_manager.Allocate(target, bounds));
            }
        }

        protected virtual void PaintControl(Graphics g)
        {
            // Default look: fill with BackColor and draw a one-pixel solid border in ForeColor.
            // Derived classes override this to paint themselves.
            g.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
            ControlPaint.DrawBorder(g, ClientRectangle,
                    ForeColor, ButtonBorderStyle.Solid);
        }

        protected virtual void ResizeControl() 
        { 
        }        

        private void Control_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            PaintControl(g);                        
        }

        private void Control_Resize(object sender, EventArgs e)
        {
            ResizeBuffers();
            ResizeControl();
        }

        private void Control_Enter(object sender, EventArgs e)
        {
            // Redraws on focus entry, and likewise on leave and enabled changes below, so derived
            // painting can reflect focus and enabled state.
            this.Invalidate();
        }

        private void Control_Leave(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void Control_EnabledChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }
    }
}
