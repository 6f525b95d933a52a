/*
 * A user control that shows a "Global address selection" panel of six groups of drop-down lists,
 * for 102, 103 device, instance, feature and event, and 105 commands. The constructor builds the
 * layout, turns on double buffering and creates the window handle. It then gives each group's
 * combo boxes to the mediator wrapper's global address handlers and applies the offline state.
 * Init later stores a communication handler, application id and settings path, and reloads the
 * settings. SetOnline leaves the control enabled in every state, and the usability flag is only
 * stored and read back.
 */
using System.Drawing;
using System.Windows.Forms;
using ProbitBench.CommunicationHandler;
using SupportLibrary.Threading;
using ProbitBench.WrapperFramework;

namespace ProbitBench.Mediator2
{
    /// <summary>
    /// Address tab for mediator
    /// </summary>
    internal class cMediatorAddress : UserControl
    {
        /// <summary>
        /// Sized to fit the outer group box placed at (3, 3) with size 314 x 469, leaving a 3 pixel
        /// margin on each side: 3 + 314 + 3 = 320 and 3 + 469 + 3 = 475.
        /// </summary>
        public const int MINIMUM_WIDTH = 320;
        public const int MINIMUM_HEIGHT = 475;

        //****************************************************************************************
        //*** Data fields
        //****************************************************************************************

        private cCommunicationHandler m_com_handler = null;
        /// <summary>
        /// Keeps its previous value when Init gets a null handler, so it can be stale while
        /// m_com_handler is null.
        /// </summary>
        private byte m_app_id;

        /// <summary>
        /// Stays false until SetUsability(true) is called, so IsUsable reports false right after
        /// construction.
        /// </summary>
        private bool m_usability = false;
        /// <summary>
        /// Starts as OFFLINE, but the constructor's forced SetOnline applies that state anyway, so
        /// this initial value never skips the first update.
        /// </summary>
        private eSystemState m_online = eSystemState.OFFLINE;

        /// <summary>
        /// Null from construction until Init assigns it, and Init may also assign null.
        /// </summary>
        private string m_settings_file_name_path;

        //****************************************************************************************
        //*** Public methods
        //****************************************************************************************

        /// <summary>
        /// CTOR
        /// </summary>
        public cMediatorAddress()
        {
            // Every later step in this constructor touches the child controls, so this call has to
            // come first.
            InitializeComponent();
            // Sets the culture of the thread that constructs the control, which is normally the UI
            // thread.
            cThread.SetCurrentThreadToInvarianteCulture();

            // Enable optimized double buffering to reduce flicker
            this.DoubleBuffered = true;
            // Together with DoubleBuffered and OptimizedDoubleBuffer, this skips the separate
            // background erase and draws everything in one buffered paint.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Repaints the whole control on every resize rather than only the newly exposed strip.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Repeats the minimum size already set in InitializeComponent, so both places must
            // change together.
            MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

            // At this point m_settings_file_name_path is still null. Init loads the settings again
            // once a path is given.
            LoadSettingFile();

            // The handle is created here so the selectors have live window handles before
            // InitAddressBox fills them.
            if (!IsHandleCreated)
            {
                // A failure to create the handle is ignored, and construction goes on to fill the
                // address boxes anyway.
                try
                {
                    CreateHandle();
                }
                catch
                {
                }
            }            

            // Must run after InitializeComponent, because the combo box fields are null until the
            // designer code creates them.
            InitAddressBox();
            // Force the update so the first state is applied, whatever m_online already holds.
            SetOnline(eSystemState.OFFLINE, true);
        }

        /// <summary>
        /// Init method
        /// </summary>
        /// <param name="com_handler"></param>
        /// <param name="app_id"></param>
        /// <param name="setting_file_name_path"></param>
        public void Init(cCommunicationHandler com_handler, byte app_id, string setting_file_name_path)
        {
            // Drops any earlier handler first, so calling Init twice never keeps a stale
            // reference.
            Uninit();

            // The handler and the application id are replaced only as a pair, and only when the
            // handler is not null.
            if (com_handler != null)
            {
                m_com_handler = com_handler;
                m_app_id = app_id;
            }
            else
            {
                // With a null handler m_app_id is left unchanged and keeps its earlier value.
                m_com_handler = null;
            }

            // Stored whether or not a handler was given, so a settings path can be set without a
            // connection.
            m_settings_file_name_path = setting_file_name_path;

            // Loads from the path just stored, so the path must be assigned before this call.
            LoadSettingFile();
        }

        /// <summary>
        /// Uninit method
        /// </summary>
        public void Uninit()
        {
            // Only the reference is released here. The handler itself is not disposed, so its
            // owner stays responsible for it.
            if (m_com_handler != null)
            {
                m_com_handler = null;
            }
        }

        /// <summary>
        /// Load setting from file
        /// </summary>
        public void LoadSettingFile()
        {
            // Public entry point that only forwards to the private LoadSetting. The constructor
            // and Init both go through it.
            LoadSetting();
        }

        /// <summary>
        /// Store setting to file
        /// </summary>
        public void StoreSettingFile()
        {
            // Public entry point that only forwards to the private StoreSetting.
            StoreSetting();
        }

        /// <summary>
        /// Sets object as usable or unusable
        /// </summary>
        /// <param name="usable">[input] true for usable or false for unusable</param>
        public void SetUsability(bool usable)
        {
            // Only the flag is stored. Usability does not change Enabled or any control state.
            m_usability = usable;
            return;
        }

        /// <summary>
        /// Returns information about usablity
        /// </summary>
        /// <returns>true for usable</returns>
        public bool IsUsable()
        {
            // Returns whatever was last passed to SetUsability, or false if it was never called.
            return m_usability;
        }

        /// <summary>
        /// Sets ONLINE state
        /// </summary>
        /// <param name="state">[input] System state</param>
        /// <param name="force_update">[input] force update bool</param>
        public void SetOnline(eSystemState state, bool force_update)
        {
            // OFFLINE always passes this check, so repeated offline calls re-run the block even
            // when the state is unchanged.
            if (force_update || (m_online != state) || (state == eSystemState.OFFLINE))
            {
                // Example: with m_online OFFLINE, SetOnline(ONLINE_ACTIVE, false) passes the check
                // because the states differ. Enabled becomes true and m_online becomes
                // ONLINE_ACTIVE. A second identical call then skips the block.
                if(state == eSystemState.ONLINE_ACTIVE || state == eSystemState.ONLINE_INACTIVE)
                {
                    Enabled = true;
                }
                else
                {
                    // The panel stays enabled in every state, including offline, so addresses can
                    // be chosen before a connection exists.
                    Enabled = true;  //keep alive
                }
                
                // Recorded after Enabled is set, so the change check on the next call compares
                // against the state last applied.
                m_online = state;
            }
        }

        //****************************************************************************************
        //*** Private methods
        //****************************************************************************************

        /// <summary>
        /// Load setting
        /// </summary>
        private void LoadSetting()
        {
        }

        /// <summary>
        /// Store setting
        /// </summary>
        private void StoreSetting()
        {
        }

        /// <summary>
        /// Init of the global address panels
        /// </summary>
        private void InitAddressBox()
        {
            // Only the 103 instance, feature and event groups have a second selector and index
            // pair. The other groups pass null for that pair.
            cWrapperFramework.m_mediator_wrapper.InitGlobalAddressHandler2(DAS102, DAI102, null, null);
            // The handlers are numbered 2 to 7 in the same top-to-bottom order as the groups on
            // screen: 102, 103 device, 103 instance, 103 feature, 103 event, 105.
            cWrapperFramework.m_mediator_wrapper.InitGlobalAddressHandler3(DAS103D, DAI103D, null, null);
            cWrapperFramework.m_mediator_wrapper.InitGlobalAddressHandler4(DAS103I, DAI103I, IAS103I, IAI103I);
            cWrapperFramework.m_mediator_wrapper.InitGlobalAddressHandler5(DAS103F, DAI103F, FAS103F, FAI103F);
            cWrapperFramework.m_mediator_wrapper.InitGlobalAddressHandler6(DAS103E, DAI103E, IAS103E, IAI103E);
            // The 105 group, like the 102 and 103 device groups, has only the device pair, so its
            // second pair is null.
            cWrapperFramework.m_mediator_wrapper.InitGlobalAddressHandler7(DAS105, DAI105, null, null);
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing is true, and never from the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base dispose also disposes the child controls in Controls, which includes the
            // outer group box and all combo boxes.
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Outer group at (3, 3) that holds all six inner groups. Removing it from Controls would
        /// hide every selector.
        /// </summary>
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox2;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox3;
        /// <summary>
        /// In each inner group the wide 232 px selector sits at y 24 and starts enabled. The narrow
        /// 50 px index list sits to its right at x 244 and starts disabled.
        /// </summary>
        private System.Windows.Forms.ComboBox DAS102;
        private System.Windows.Forms.ComboBox DAI102;
        /// <summary>
        /// Its Y position is set from MINIMUM_WIDTH (320), so changing that constant also moves
        /// this group. 320 is also where the stacking puts it: 232 + 82 + 6.
        /// </summary>
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox7;
        /// <summary>
        /// The second row at y 53 (IAS/IAI, FAS/FAI) starts with both lists disabled.
        /// </summary>
        private System.Windows.Forms.ComboBox IAS103E;
        private System.Windows.Forms.ComboBox IAI103E;
        private System.Windows.Forms.ComboBox DAS103E;
        private System.Windows.Forms.ComboBox DAI103E;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox6;
        private System.Windows.Forms.ComboBox FAS103F;
        private System.Windows.Forms.ComboBox FAI103F;
        private System.Windows.Forms.ComboBox DAS103F;
        private System.Windows.Forms.ComboBox DAI103F;
        /// <summary>
        /// The inner groups stack with a 6 px gap: 26 + 53 + 6 = 85, 85 + 53 + 6 = 144, 144 + 82 +
        /// 6 = 232. Two-row groups are 82 px tall and one-row groups 53 px.
        /// </summary>
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox5;
        private System.Windows.Forms.ComboBox IAS103I;
        private System.Windows.Forms.ComboBox IAI103I;
        private System.Windows.Forms.ComboBox DAS103I;
        private System.Windows.Forms.ComboBox DAI103I;
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox4;
        private System.Windows.Forms.ComboBox DAS103D;
        private System.Windows.Forms.ComboBox DAI103D;
        /// <summary>
        /// Lowest group at y 408. Its bottom edge, 408 + 53 = 461, stays inside the outer group's
        /// 469 px height.
        /// </summary>
        private SkinDesign.PelvoLia.GroupBox.cGroupBox cGroupBox1;
        private System.Windows.Forms.ComboBox DAS105;
        private System.Windows.Forms.ComboBox DAI105;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.cGroupBox2 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.cGroupBox7 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.IAS103E = new System.Windows.Forms.ComboBox();
            this.IAI103E = new System.Windows.Forms.ComboBox();
            this.DAS103E = new System.Windows.Forms.ComboBox();
            this.DAI103E = new System.Windows.Forms.ComboBox();
            this.cGroupBox6 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.FAS103F = new System.Windows.Forms.ComboBox();
            this.FAI103F = new System.Windows.Forms.ComboBox();
            this.DAS103F = new System.Windows.Forms.ComboBox();
            this.DAI103F = new System.Windows.Forms.ComboBox();
            this.cGroupBox5 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.IAS103I = new System.Windows.Forms.ComboBox();
            this.IAI103I = new System.Windows.Forms.ComboBox();
            this.DAS103I = new System.Windows.Forms.ComboBox();
            this.DAI103I = new System.Windows.Forms.ComboBox();
            this.cGroupBox4 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.DAS103D = new System.Windows.Forms.ComboBox();
            this.DAI103D = new System.Windows.Forms.ComboBox();
            this.cGroupBox3 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.DAS102 = new System.Windows.Forms.ComboBox();
            this.DAI102 = new System.Windows.Forms.ComboBox();
            this.cGroupBox1 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.DAS105 = new System.Windows.Forms.ComboBox();
            this.DAI105 = new System.Windows.Forms.ComboBox();
            this.cGroupBox2.SuspendLayout();
            this.cGroupBox7.SuspendLayout();
            this.cGroupBox6.SuspendLayout();
            this.cGroupBox5.SuspendLayout();
            this.cGroupBox4.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.ClipBoxLength = 7;
            this.cGroupBox2.Controls.Add(this.cGroupBox7);
            this.cGroupBox2.Controls.Add(this.cGroupBox6);
            this.cGroupBox2.Controls.Add(this.cGroupBox5);
            this.cGroupBox2.Controls.Add(this.cGroupBox4);
            this.cGroupBox2.Controls.Add(this.cGroupBox1);
            this.cGroupBox2.Controls.Add(this.cGroupBox3);
            this.cGroupBox2.FullBoxDrawing = true;
            this.cGroupBox2.Location = new System.Drawing.Point(3, 3);
            this.cGroupBox2.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Size = new System.Drawing.Size(314, 469);
            this.cGroupBox2.TabIndex = 0;
            this.cGroupBox2.TabStop = false;
            this.cGroupBox2.Text = "Global address selection";
            this.cGroupBox2.TitleMiddlePosition = false;
            this.cGroupBox2.TitleVerticalOffset = 0;
            // 
            // cGroupBox7
            // 
            this.cGroupBox7.ClipBoxLength = 7;
            this.cGroupBox7.Controls.Add(this.IAS103E);
            this.cGroupBox7.Controls.Add(this.IAI103E);
            this.cGroupBox7.Controls.Add(this.DAS103E);
            this.cGroupBox7.Controls.Add(this.DAI103E);
            this.cGroupBox7.FullBoxDrawing = true;
            this.cGroupBox7.Location = new System.Drawing.Point(7, MINIMUM_WIDTH);
            this.cGroupBox7.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox7.Name = "cGroupBox7";
            this.cGroupBox7.Size = new System.Drawing.Size(300, 82);
            this.cGroupBox7.TabIndex = 4;
            this.cGroupBox7.TabStop = false;
            this.cGroupBox7.Text = "for 103 events";
            this.cGroupBox7.TitleMiddlePosition = false;
            this.cGroupBox7.TitleVerticalOffset = 0;
            // 
            // IAS103E
            // 
            this.IAS103E.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IAS103E.Enabled = false;
            this.IAS103E.FormattingEnabled = true;
            this.IAS103E.ItemHeight = 13;
            this.IAS103E.Location = new System.Drawing.Point(6, 53);
            this.IAS103E.Name = "IAS103E";
            this.IAS103E.Size = new System.Drawing.Size(232, 21);
            this.IAS103E.TabIndex = 2;
            // 
            // IAI103E
            // 
            this.IAI103E.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IAI103E.Enabled = false;
            this.IAI103E.FormattingEnabled = true;
            this.IAI103E.ItemHeight = 13;
            this.IAI103E.Location = new System.Drawing.Point(244, 53);
            this.IAI103E.Name = "IAI103E";
            this.IAI103E.Size = new System.Drawing.Size(50, 21);
            this.IAI103E.TabIndex = 3;
            // 
            // DAS103E
            // 
            this.DAS103E.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAS103E.FormattingEnabled = true;
            this.DAS103E.ItemHeight = 13;
            this.DAS103E.Location = new System.Drawing.Point(6, 24);
            this.DAS103E.Name = "DAS103E";
            this.DAS103E.Size = new System.Drawing.Size(232, 21);
            this.DAS103E.TabIndex = 0;
            // 
            // DAI103E
            // 
            this.DAI103E.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAI103E.Enabled = false;
            this.DAI103E.FormattingEnabled = true;
            this.DAI103E.ItemHeight = 13;
            this.DAI103E.Location = new System.Drawing.Point(244, 24);
            this.DAI103E.Name = "DAI103E";
            this.DAI103E.Size = new System.Drawing.Size(50, 21);
            this.DAI103E.TabIndex = 1;
            // 
            // cGroupBox6
            // 
            this.cGroupBox6.ClipBoxLength = 7;
            this.cGroupBox6.Controls.Add(this.FAS103F);
            this.cGroupBox6.Controls.Add(this.FAI103F);
            this.cGroupBox6.Controls.Add(this.DAS103F);
            this.cGroupBox6.Controls.Add(this.DAI103F);
            this.cGroupBox6.FullBoxDrawing = true;
            this.cGroupBox6.Location = new System.Drawing.Point(7, 232);
            this.cGroupBox6.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox6.Name = "cGroupBox6";
            this.cGroupBox6.Size = new System.Drawing.Size(300, 82);
            this.cGroupBox6.TabIndex = 3;
            this.cGroupBox6.TabStop = false;
            this.cGroupBox6.Text = "for 103 feature commands";
            this.cGroupBox6.TitleMiddlePosition = false;
            this.cGroupBox6.TitleVerticalOffset = 0;
            // 
            // FAS103F
            // 
            this.FAS103F.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FAS103F.Enabled = false;
            this.FAS103F.FormattingEnabled = true;
            this.FAS103F.ItemHeight = 13;
            this.FAS103F.Location = new System.Drawing.Point(6, 53);
            this.FAS103F.Name = "FAS103F";
            this.FAS103F.Size = new System.Drawing.Size(232, 21);
            this.FAS103F.TabIndex = 2;
            // 
            // FAI103F
            // 
            this.FAI103F.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FAI103F.Enabled = false;
            this.FAI103F.FormattingEnabled = true;
            this.FAI103F.ItemHeight = 13;
            this.FAI103F.Location = new System.Drawing.Point(244, 53);
            this.FAI103F.Name = "FAI103F";
            this.FAI103F.Size = new System.Drawing.Size(50, 21);
            this.FAI103F.TabIndex = 3;
            // 
            // DAS103F
            // 
            this.DAS103F.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAS103F.FormattingEnabled = true;
            this.DAS103F.ItemHeight = 13;
            this.DAS103F.Location = new System.Drawing.Point(6, 24);
            this.DAS103F.Name = "DAS103F";
            this.DAS103F.Size = new System.Drawing.Size(232, 21);
            this.DAS103F.TabIndex = 0;
            // 
            // DAI103F
            // 
            this.DAI103F.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAI103F.Enabled = false;
            this.DAI103F.FormattingEnabled = true;
            this.DAI103F.ItemHeight = 13;
            this.DAI103F.Location = new System.Drawing.Point(244, 24);
            this.DAI103F.Name = "DAI103F";
            this.DAI103F.Size = new System.Drawing.Size(50, 21);
            this.DAI103F.TabIndex = 1;
            // 
            // cGroupBox5
            // 
            this.cGroupBox5.ClipBoxLength = 7;
            this.cGroupBox5.Controls.Add(this.IAS103I);
            this.cGroupBox5.Controls.Add(this.IAI103I);
            this.cGroupBox5.Controls.Add(this.DAS103I);
            this.cGroupBox5.Controls.Add(this.DAI103I);
            this.cGroupBox5.FullBoxDrawing = true;
            this.cGroupBox5.Location = new System.Drawing.Point(7, 144);
            this.cGroupBox5.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox5.Name = "cGroupBox5";
            this.cGroupBox5.Size = new System.Drawing.Size(300, 82);
            this.cGroupBox5.TabIndex = 2;
            this.cGroupBox5.TabStop = false;
            this.cGroupBox5.Text = "for 103 instance commands";
            this.cGroupBox5.TitleMiddlePosition = false;
            this.cGroupBox5.TitleVerticalOffset = 0;
            // 
            // IAS103I
            // 
            this.IAS103I.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IAS103I.Enabled = false;
            this.IAS103I.FormattingEnabled = true;
            this.IAS103I.ItemHeight = 13;
            this.IAS103I.Location = new System.Drawing.Point(6, 53);
            this.IAS103I.Name = "IAS103I";
            this.IAS103I.Size = new System.Drawing.Size(232, 21);
            this.IAS103I.TabIndex = 2;
            // 
            // IAI103I
            // 
            this.IAI103I.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IAI103I.Enabled = false;
            this.IAI103I.FormattingEnabled = true;
            this.IAI103I.ItemHeight = 13;
            this.IAI103I.Location = new System.Drawing.Point(244, 53);
            this.IAI103I.Name = "IAI103I";
            this.IAI103I.Size = new System.Drawing.Size(50, 21);
            this.IAI103I.TabIndex = 3;
            // 
            // DAS103I
            // 
            this.DAS103I.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAS103I.FormattingEnabled = true;
            this.DAS103I.ItemHeight = 13;
            this.DAS103I.Location = new System.Drawing.Point(6, 24);
            this.DAS103I.Name = "DAS103I";
            this.DAS103I.Size = new System.Drawing.Size(232, 21);
            this.DAS103I.TabIndex = 0;
            // 
            // DAI103I
            // 
            this.DAI103I.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAI103I.Enabled = false;
            this.DAI103I.FormattingEnabled = true;
            this.DAI103I.ItemHeight = 13;
            this.DAI103I.Location = new System.Drawing.Point(244, 24);
            this.DAI103I.Name = "DAI103I";
            this.DAI103I.Size = new System.Drawing.Size(50, 21);
            this.DAI103I.TabIndex = 1;
            // 
            // cGroupBox4
            // 
            this.cGroupBox4.ClipBoxLength = 7;
            this.cGroupBox4.Controls.Add(this.DAS103D);
            this.cGroupBox4.Controls.Add(this.DAI103D);
            this.cGroupBox4.FullBoxDrawing = true;
            this.cGroupBox4.Location = new System.Drawing.Point(7, 85);
            this.cGroupBox4.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox4.Name = "cGroupBox4";
            this.cGroupBox4.Size = new System.Drawing.Size(300, 53);
            this.cGroupBox4.TabIndex = 1;
            this.cGroupBox4.TabStop = false;
            this.cGroupBox4.Text = "for 103 device commands";
            this.cGroupBox4.TitleMiddlePosition = false;
            this.cGroupBox4.TitleVerticalOffset = 0;
            // 
            // DAS103D
            // 
            this.DAS103D.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAS103D.FormattingEnabled = true;
            this.DAS103D.ItemHeight = 13;
            this.DAS103D.Location = new System.Drawing.Point(6, 24);
            this.DAS103D.Name = "DAS103D";
            this.DAS103D.Size = new System.Drawing.Size(232, 21);
            this.DAS103D.TabIndex = 0;
            // 
            // DAI103D
            // 
            this.DAI103D.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAI103D.Enabled = false;
            this.DAI103D.FormattingEnabled = true;
            this.DAI103D.ItemHeight = 13;
            this.DAI103D.Location = new System.Drawing.Point(244, 24);
            this.DAI103D.Name = "DAI103D";
            this.DAI103D.Size = new System.Drawing.Size(50, 21);
            this.DAI103D.TabIndex = 1;
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.ClipBoxLength = 7;
            this.cGroupBox3.Controls.Add(this.DAS102);
            this.cGroupBox3.Controls.Add(this.DAI102);
            this.cGroupBox3.FullBoxDrawing = true;
            this.cGroupBox3.Location = new System.Drawing.Point(7, 26);
            this.cGroupBox3.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.Size = new System.Drawing.Size(300, 53);
            this.cGroupBox3.TabIndex = 0;
            this.cGroupBox3.TabStop = false;
            this.cGroupBox3.Text = "for 102 device commands";
            this.cGroupBox3.TitleMiddlePosition = false;
            this.cGroupBox3.TitleVerticalOffset = 0;
            // 
            // DAS102
            // 
            this.DAS102.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAS102.FormattingEnabled = true;
            this.DAS102.ItemHeight = 13;
            this.DAS102.Location = new System.Drawing.Point(6, 24);
            this.DAS102.Name = "DAS102";
            this.DAS102.Size = new System.Drawing.Size(232, 21);
            this.DAS102.TabIndex = 0;
            // 
            // DAI102
            // 
            this.DAI102.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAI102.Enabled = false;
            this.DAI102.FormattingEnabled = true;
            this.DAI102.ItemHeight = 13;
            this.DAI102.Location = new System.Drawing.Point(244, 24);
            this.DAI102.Name = "DAI102";
            this.DAI102.Size = new System.Drawing.Size(50, 21);
            this.DAI102.TabIndex = 1;
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.ClipBoxLength = 7;
            this.cGroupBox1.Controls.Add(this.DAS105);
            this.cGroupBox1.Controls.Add(this.DAI105);
            this.cGroupBox1.FullBoxDrawing = true;
            this.cGroupBox1.Location = new System.Drawing.Point(6, 408);
            this.cGroupBox1.MinimumSize = new System.Drawing.Size(16, 8);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.Size = new System.Drawing.Size(300, 53);
            this.cGroupBox1.TabIndex = 0;
            this.cGroupBox1.TabStop = false;
            this.cGroupBox1.Text = "for 105 device commands";
            this.cGroupBox1.TitleMiddlePosition = false;
            this.cGroupBox1.TitleVerticalOffset = 0;
            // 
            // DAS105
            // 
            this.DAS105.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAS105.FormattingEnabled = true;
            this.DAS105.ItemHeight = 13;
            this.DAS105.Location = new System.Drawing.Point(6, 24);
            this.DAS105.Name = "DAS105";
            this.DAS105.Size = new System.Drawing.Size(232, 21);
            this.DAS105.TabIndex = 0;
            // 
            // DAI105
            // 
            this.DAI105.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DAI105.Enabled = false;
            this.DAI105.FormattingEnabled = true;
            this.DAI105.ItemHeight = 13;
            this.DAI105.Location = new System.Drawing.Point(244, 24);
            this.DAI105.Name = "DAI105";
            this.DAI105.Size = new System.Drawing.Size(50, 21);
            this.DAI105.TabIndex = 1;
            // 
            // cMediatorAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cGroupBox2);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);
            this.Name = "cMediatorAddress";
            this.Size = new System.Drawing.Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox7.ResumeLayout(false);
            this.cGroupBox6.ResumeLayout(false);
            this.cGroupBox5.ResumeLayout(false);
            this.cGroupBox4.ResumeLayout(false);
            this.cGroupBox3.ResumeLayout(false);
            this.cGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
