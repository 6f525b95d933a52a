using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelvoLia.PropertyGrid
{
    public class cPropertyGrid : System.Windows.Forms.PropertyGrid
    {
        /// <summary>
        /// When true, keys are swallowed in ProcessDialogKey, while the grid is still drawn with
        /// active colours.
        /// </summary>
        private bool m_active_readonly;
        #region Properties

        #region Public properties

            /// <summary>
            /// Gets or sets the property if all property fields are readonly but displayed with the active foreground color.
            /// </summary>
            [Category("Darstellung")]
            [Description("Makes all properties readonly but draws them with active color.")]
            public bool ActiveReadonly
            {
                get
                {
                    return m_active_readonly;
                }
                set{
                    m_active_readonly = value;
                }
            }
        #endregion Public properties

        #endregion Properties

        #region Methods

            /// <summary>
            /// Initializes a new instance of the <see cref="cPropertyGrid"/> class.
            /// </summary>
            public cPropertyGrid(){
                this.DoubleBuffered = true;

                //Setting base styles
                this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            }
            #region Protected methods

                /// <summary>
                /// Processes a dialog key.
                /// </summary>
                /// <param name="keyData">One of the System.Windows.Forms.Keys values that represents the key to process.</param>
                /// <returns>true if the key was processed by the control; otherwise, false.</returns>
                protected override bool ProcessDialogKey(Keys keyData)
                {
                    // In active read-only mode, a key-up for Escape (0x0101, WM_KEYUP) is posted
                    // to the grid itself, and every dialog key is reported as handled. Otherwise
                    // Enter or Tab could commit an edit or move focus.
                    if (m_active_readonly)
                    {
                        Native.NativeMethods.SendMessage(this.Handle, 0x0101, (IntPtr)Keys.Escape, IntPtr.Zero);
                        return true;
                    }
                    return base.ProcessDialogKey(keyData);
                }
            #endregion

        #endregion
    }
}
