/*
 * Shows a borderless start dialog that lists devices found by a caller-supplied scan delegate and
 * lets the user connect, continue offline or quit. On load a runtime version check decides whether
 * scanning may run, and if so RescanBtn_Click starts a background thread that hands m_device_list
 * to the delegate, then marshals ScanInvoke onto the UI thread to fill the combo box. Combo box
 * and list are filled in the same order, so a combo index is also a list index. The caller reads
 * DialogResult and m_selected_probit after closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using ProbitBench.cProbitBenchCF;
using SkinDesign;

namespace Splashscreen
{
    public class cSplashscreen : Form
    {
        private const string SCANNING_TEXT = "Scanning...";
        private const string RESCAN_TEXT = "Rescan";

        /// <summary>
        /// The chosen item after Connect; null after Continue offline or Quit.
        /// </summary>
        public cProbitItem m_selected_probit;
        /// <summary>
        /// Set by cSplashscreen_Load; while false RescanBtn_Click starts no scan.
        /// </summary>
        public bool m_supported_framework;

        private string m_supported_text;
        private string m_not_supported_text;

        /// <summary>
        /// Runs on the worker thread and receives m_device_list, which ScanInvoke then reads on the
        /// UI thread.
        /// </summary>
        private dGetList m_get_list;

        public List<cProbitItem> m_device_list;

        private Thread m_scan_thread;
        /// <summary>
        /// Read in cSplashscreen_Load, so it must be set before the form loads to take effect.
        /// </summary>
        public bool m_show_quit = true;

        #region Form Contructor

        public cSplashscreen(string supported_text, string not_supported_text, dGetList get_list)
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            m_selected_probit = null;
            m_supported_framework = false;
            m_supported_text = supported_text;
            m_not_supported_text = not_supported_text;
            m_get_list = get_list;

            m_device_list = new List<cProbitItem>();

            m_scan_thread = null;
        }

        #endregion

        #region Quit and Continue Button

        /// <summary>
        /// Abort and Join sit in separate try blocks so a failed Abort still lets Join run;
        /// exceptions are dropped.
        /// </summary>
        private void QuitBtn_Click(object sender, EventArgs e)
        {
            if (m_scan_thread != null)
            {
                try
                {
                    m_scan_thread.Abort();
                }
                catch
                {
                }

                try
                {
                    m_scan_thread.Join();
                }
                catch
                {
                }

                m_scan_thread = null;
            }

            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Connect Button

        /// <summary>
        /// ConnectBtn is enabled only by ProbitListBox_SelectedIndexChanged for a connectable item,
        /// so the item stored here is one that was connectable when selected.
        /// </summary>
        private void ConnectBtn_Click(object sender, EventArgs e)
        {
            m_selected_probit = (cProbitItem)ProbitListBox.SelectedItem;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region Rescan Button

        /// <summary>
        /// Clears combo box and list together to keep indices matched; without a delegate or a
        /// supported runtime it stops there and leaves the list empty.
        /// </summary>
        private void RescanBtn_Click(object sender, EventArgs e)
        {
            ProbitListBox.Items.Clear();
            ProbitListBox.SelectedIndex = -1;
            ProbitListBox.Text = "";

            m_device_list.Clear();

            this.ConnectBtn.Enabled = false;

            if (m_get_list != null && m_supported_framework == true)
            {
                RescanBtn.ShowProgressAnimation = true;
                RescanBtn.Text = SCANNING_TEXT;

                ProbitListBox.Enabled = false;
                RescanBtn.Enabled = false;
                ContinueBtn.Enabled = false;

                // An earlier scan is aborted and joined first so two workers never fill
                // m_device_list at once.
                if (m_scan_thread != null)
                {
                    try
                    {
                        m_scan_thread.Abort();
                        m_scan_thread.Join();
                    }
                    catch
                    {
                    }

                    m_scan_thread = null;
                }

                m_scan_thread = new Thread(ScanningThread);
                m_scan_thread.IsBackground = true;

                m_scan_thread.Start();
            }
        }

        /// <summary>
        /// Worker body; controls may only be touched on the UI thread, hence the Invoke afterwards.
        /// </summary>
        private void ScanningThread()
        {
            m_get_list.Invoke(m_device_list);

            // Invoke throws if the form's handle is gone, e.g. after closing mid-scan; the catch
            // then drops the result.
            try
            {
                this.Invoke(new EventHandler(ScanInvoke));
            }
            catch
            {
            }
        }

        private void ScanInvoke(Object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                int selected_item = -1;

                for (int i = 0; i < m_device_list.Count; i++)
                {
                    ProbitListBox.Items.Add(m_device_list[i]);

                    // Preselects the first connectable entry: flags false, true, true give index
                    // 1; with none connectable it stays -1 and nothing is selected.
                    if (selected_item < 0 && m_device_list[i].connectable == true)
                    {
                        selected_item = i;
                    }
                }

                ProbitListBox.SelectedIndex = selected_item;

                ProbitListBox.Enabled = true;
                RescanBtn.Enabled = true;
                RescanBtn.Text = RESCAN_TEXT;
                ContinueBtn.Enabled = true;

                RescanBtn.ShowProgressAnimation = false;
            }
        }


        #endregion

        #region Continue Button

        /// <summary>
        /// Returns OK like Connect but with a null selection, which is how the caller tells offline
        /// use from a device choice.
        /// </summary>
        private void ContinueBtn_Click(object sender, EventArgs e)
        {
            m_selected_probit = null;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        /// <summary>
        /// Below runtime major version 2, all controls except Quit are disabled and the unsupported
        /// text shows; otherwise the supported text shows and a first scan starts immediately.
        /// </summary>
        private void cSplashscreen_Load(object sender, EventArgs e)
        {
            if (Environment.Version.Major < 2)
            {
                m_supported_framework = false;
                ProbitListBox.Enabled = false;
                RescanBtn.Enabled = false;
                RescanBtn.ShowProgressAnimation = false;
                this.ConnectBtn.Enabled = false;
                ContinueBtn.Enabled = false;
                InfoBox.Visible = true;

                InfoBox.BackColor = cSkinDesign.ButtonBaseStartColor.Color;
                InfoBox.Font = cSkinDesign.ButtonFont;

                this.InfoBox.Text = m_not_supported_text;

                QuitBtn.Visible = this.m_show_quit;
            }
            else
            {
                m_supported_framework = true;
                ProbitListBox.Enabled = true;
                RescanBtn.Enabled = true;
                RescanBtn.ShowProgressAnimation = false;
                this.ConnectBtn.Enabled = false;
                ContinueBtn.Enabled = true;
                InfoBox.Visible = true;

                InfoBox.BackColor = cSkinDesign.ButtonBaseStartColor.Color;
                InfoBox.Font = cSkinDesign.ButtonFont;

                this.InfoBox.Text = m_supported_text;

                this.QuitBtn.Visible = this.m_show_quit;

                this.RescanBtn_Click(null, null);
            }
        }

        /// <summary>
        /// Indexes m_device_list by combo index, relying on ScanInvoke filling both in the same
        /// order.
        /// </summary>
        private void ProbitListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ProbitListBox.SelectedIndex >= 0)
            {
                this.ConnectBtn.Enabled = m_device_list[this.ProbitListBox.SelectedIndex].connectable;
            }
            else
            {
                this.ConnectBtn.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a centred, topmost form fixed at 820 by 360 and wires each Click and the Load
        /// event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cSplashscreen));
            this.ProbitListBox = new System.Windows.Forms.ComboBox();
            this.InfoBox = new System.Windows.Forms.RichTextBox();
            this.QuitBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.RescanBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.ContinueBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.ConnectBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // ProbitListBox
            // 
            this.ProbitListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.ProbitListBox.FormattingEnabled = true;
            this.ProbitListBox.Location = new System.Drawing.Point(495, 35);
            this.ProbitListBox.Name = "ProbitListBox";
            this.ProbitListBox.Size = new System.Drawing.Size(140, 20);
            this.ProbitListBox.TabIndex = 1;
            this.ProbitListBox.SelectedIndexChanged += new System.EventHandler(this.ProbitListBox_SelectedIndexChanged);
            // 
            // InfoBox
            // 
            this.InfoBox.BackColor = System.Drawing.SystemColors.Control;
            this.InfoBox.Location = new System.Drawing.Point(40, 308);
            this.InfoBox.Name = "InfoBox";
            this.InfoBox.ReadOnly = true;
            this.InfoBox.Size = new System.Drawing.Size(740, 34);
            this.InfoBox.TabIndex = 5;
            this.InfoBox.TabStop = false;
            this.InfoBox.Text = resources.GetString("InfoBox.Text");
            // 
            // QuitBtn
            // 
            this.QuitBtn.BackColor = System.Drawing.Color.Transparent;
            this.QuitBtn.ButtonText = "Quit";
            this.QuitBtn.Clickable = true;
            this.QuitBtn.EnableHoverAnimation = false;
            this.QuitBtn.HoverAnimationRate = 30;
            this.QuitBtn.Location = new System.Drawing.Point(640, 111);
            this.QuitBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.QuitBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.QuitBtn.Name = "QuitBtn";
            this.QuitBtn.ProgressAnimationRate = 4;
            this.QuitBtn.ShowFocus = true;
            this.QuitBtn.ShowProgressAnimation = false;
            this.QuitBtn.ShowProgressAnimationVertical = false;
            this.QuitBtn.Size = new System.Drawing.Size(140, 24);
            this.QuitBtn.TabIndex = 5;
            this.QuitBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.QuitBtn.Click += new System.EventHandler(this.QuitBtn_Click);
            // 
            // RescanBtn
            // 
            this.RescanBtn.BackColor = System.Drawing.Color.Transparent;
            this.RescanBtn.ButtonText = "Rescan";
            this.RescanBtn.Clickable = true;
            this.RescanBtn.EnableHoverAnimation = false;
            this.RescanBtn.HoverAnimationRate = 30;
            this.RescanBtn.Location = new System.Drawing.Point(495, 63);
            this.RescanBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.RescanBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.RescanBtn.Name = "RescanBtn";
            this.RescanBtn.ProgressAnimationRate = 1;
            this.RescanBtn.ShowFocus = true;
            this.RescanBtn.ShowProgressAnimation = false;
            this.RescanBtn.ShowProgressAnimationVertical = true;
            this.RescanBtn.Size = new System.Drawing.Size(140, 24);
            this.RescanBtn.TabIndex = 2;
            this.RescanBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.RescanBtn.Click += new System.EventHandler(this.RescanBtn_Click);
            // 
            // ContinueBtn
            // 
            this.ContinueBtn.BackColor = System.Drawing.Color.Transparent;
            this.ContinueBtn.ButtonText = "Continue offline";
            this.ContinueBtn.Clickable = true;
            this.ContinueBtn.EnableHoverAnimation = false;
            this.ContinueBtn.HoverAnimationRate = 30;
            this.ContinueBtn.Location = new System.Drawing.Point(640, 63);
            this.ContinueBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ContinueBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.ContinueBtn.Name = "ContinueBtn";
            this.ContinueBtn.ProgressAnimationRate = 4;
            this.ContinueBtn.ShowFocus = true;
            this.ContinueBtn.ShowProgressAnimation = false;
            this.ContinueBtn.ShowProgressAnimationVertical = false;
            this.ContinueBtn.Size = new System.Drawing.Size(140, 24);
            this.ContinueBtn.TabIndex = 4;
            this.ContinueBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ContinueBtn.Click += new System.EventHandler(this.ContinueBtn_Click);
            // 
            // ConnectBtn
            // 
            this.ConnectBtn.BackColor = System.Drawing.Color.Transparent;
            this.ConnectBtn.ButtonText = "Connect";
            this.ConnectBtn.Clickable = true;
            this.ConnectBtn.EnableHoverAnimation = false;
            this.ConnectBtn.HoverAnimationRate = 30;
            this.ConnectBtn.Location = new System.Drawing.Point(640, 35);
            this.ConnectBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ConnectBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.ConnectBtn.Name = "ConnectBtn";
            this.ConnectBtn.ProgressAnimationRate = 4;
            this.ConnectBtn.ShowFocus = true;
            this.ConnectBtn.ShowProgressAnimation = false;
            this.ConnectBtn.ShowProgressAnimationVertical = false;
            this.ConnectBtn.Size = new System.Drawing.Size(140, 24);
            this.ConnectBtn.TabIndex = 3;
            this.ConnectBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ConnectBtn.Click += new System.EventHandler(this.ConnectBtn_Click);
            // 
            // cSplashscreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(820, 360);
            this.ControlBox = false;
            this.Controls.Add(this.InfoBox);
            this.Controls.Add(this.QuitBtn);
            this.Controls.Add(this.RescanBtn);
            this.Controls.Add(this.ProbitListBox);
            this.Controls.Add(this.ContinueBtn);
            this.Controls.Add(this.ConnectBtn);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(820, 360);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(820, 360);
            this.Name = "cSplashscreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Splashscreen";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.cSplashscreen_Load);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private SkinDesign.PelvoLia.Button.cButton ConnectBtn;
        private System.Windows.Forms.ComboBox ProbitListBox;
        private SkinDesign.PelvoLia.Button.cButton RescanBtn;
        private SkinDesign.PelvoLia.Button.cButton QuitBtn;
        private System.Windows.Forms.RichTextBox InfoBox;
        private SkinDesign.PelvoLia.Button.cButton ContinueBtn;
    }
}
