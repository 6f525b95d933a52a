/*
 * Turns button clicks into single commands for device type 209, sent through the inherited
 * send_single_command_with_dtr. InitializeComponent builds the panel and wires both Click and
 * DoubleClick of all five buttons to ButtonClick_Handler. The constructor then wraps the three
 * text boxes in range-limited Int32 readers. The handler picks the command by comparing the
 * sender's Name, reads the matching value through a getter and sends it. AnswerCallback has an
 * empty body, so backend answers have no effect on this panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SkinDesign;
using SkinDesign.PelvoLia.Button;
using SupportLibrary.LimitedText;
using ProbitConstants.DALI;
using Constants2 = ProbitConstants.DALI.Constants2;

namespace ProbitBench.Mediator2.Controls {
    /// <summary>
    /// Settings panel for device type 209. Each button sends one command, and its value comes from
    /// a range-limited text box or the limit drop-down.
    /// </summary>
    internal class cMediator209ConfigurationControl : aMediatorControl {

        /// <summary>
        /// Read only when the increment button is clicked, so the value sent is whatever the box
        /// holds at that moment.
        /// </summary>
        private cInt32LimitedText m_tc_increment;
        /// <summary>
        /// Its Value is split by the handler into a low and a high byte before sending.
        /// </summary>
        private cInt32LimitedText m_tc_limit;
        /// <summary>
        /// Holds the six-bit channel mask sent by the enabled-channels button.
        /// </summary>
        private cInt32LimitedText m_enabled_channels;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The handler tells buttons apart only by their Name strings, so every button Name must
        /// stay distinct. A renamed or duplicated Name would send the wrong command or none.
        /// </summary>
        private cButton Button209TcIncrement;
        private cButton Button209EnableAutomaticActivation;
        private cButton Button209EnabledChannels;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209EnabledChannels;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TcIncrement;
        private cButton Button209TcLimit;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox209TcLimit;
        private cButton Button209DisableAutomaticActivation;
        /// <summary>
        /// DropDownList style allows only the four listed items to be chosen. The chosen item's
        /// position becomes the limit type byte.
        /// </summary>
        private System.Windows.Forms.ComboBox dd_209TcLimit;

        /// <summary>
        /// Public constructor for the cMediator209ConfigurationControl Class
        /// </summary>
        public cMediator209ConfigurationControl( ) {
            // Must run first, because the limited-text wrappers below need the designer-created
            // text boxes.
            InitializeComponent( );

            // Step size limited to 1 to 100, with 1 as the default.
            m_tc_increment = new cInt32LimitedText( 
                TextBox209TcIncrement,
                1,
                new int? ( 1 ),
                new int? ( 100 )
                );
            // The limit value covers the full 16-bit range, 0 to 65535.
            m_tc_limit = new cInt32LimitedText(
                TextBox209TcLimit,
                0,
                new int? ( 0 ),
                new int? ( 65535 )
                );
            // Channel mask limited to 0 to 63, which is six bits. The default 63 enables all six
            // channels.
            m_enabled_channels = new cInt32LimitedText(
                TextBox209EnabledChannels,
                63,
                new int? ( 0 ),
                new int? ( 63 )
                );
            // Starts on Coolest, so the limit button sends a valid type even if the user never
            // opens the list.
            dd_209TcLimit.SelectedIndex = 0;
        }

        /// <summary>
        /// Receives answer from the backends when a given command has been answered
        /// </summary>
        /// <param name="result">DRS result parameters, see <see cref="Constants.sDRSResult"/></param>
        /// <param name="related_device_type">Related device type number for the requesting command in <see cref="Constants2.eDALIDeviceType2"/></param>
        /// <param name="related_command">Related command as a full | combined DRS backend command number (see <see cref="Constants2.eDALICommand2"/>, 
        /// or <see cref="Constants2.cCommandElement2"/> if a combination of the two is required</param>
        public void AnswerCallback( Constants.sDRSResult result, int? related_device_type, Constants2.cCommandElement2 related_command ) {
        }

        /// <summary>
        /// Handler for Button Click events
        /// </summary>
        /// <param name="sender">The <see cref="cButton"/> instance sending the click event</param>
        /// <param name="e">Event arguments</param>
        private void ButtonClick_Handler( object sender, EventArgs e ) {
            //check if we come from a button click
            if ( sender != null && sender.GetType( ) == typeof( cButton ) ) {

                //cast our sender to a button
                cButton button = ( cButton ) sender;

                //set automatic activation
                if ( button.Name == Button209EnableAutomaticActivation.Name ) {
                    // Value 1 enables automatic activation. The disable button sends 0 with the
                    // same command.
                    send_single_command_with_dtr( 
                        Constants2.eDALICommand2.SET_AUTO_ACTIVATION, null, Constants2.eDALIDeviceType2.DEVICE_209, 1 );
                }

                //disable automatin activation
                else if ( button.Name == Button209DisableAutomaticActivation.Name ) {
                    // Neither automatic-activation button reads any input, so these two branches
                    // send fixed values.
                    send_single_command_with_dtr( 
                        Constants2.eDALICommand2.SET_AUTO_ACTIVATION, null, Constants2.eDALIDeviceType2.DEVICE_209, 0 );
                }

                //set automatic activation increment from Textbox
                else if ( button.Name == Button209TcIncrement.Name ) {
                    // A null value from the text box is passed on unchanged.
                    send_single_command_with_dtr( 
                        Constants2.eDALICommand2.SET_TC_INCREMENT, null, Constants2.eDALIDeviceType2.DEVICE_209, GetCurrentTcIncrement( ) );
                }

                //set tc limit
                else if ( button.Name == Button209TcLimit.Name ) {

                    // SelectedIndex is -1 when nothing is selected, and the byte cast turns that
                    // into 255. The check below then skips the send, so only indexes 0 to 3 go
                    // out.
                    byte tc_type = ( byte ) dd_209TcLimit.SelectedIndex;

                    // A byte cannot be negative, so this single upper bound is the only check
                    // needed once -1 has wrapped to 255.
                    if ( tc_type <= 3 ) {
                        // For a nullable int, & and >> give null when the operand is null. An
                        // empty limit box therefore sends null for both bytes rather than zero. At
                        // the top of the range, 65535 goes out as 255 and 255.
                        int? tc_value = GetCurrentTcLimit( );
                        // The limit goes out as two bytes, low byte first, then the high byte,
                        // then the limit type. For example, 4000 is sent as 160 and 15. The 0 to
                        // 65535 range keeps it within 16 bits. Reordering the drop-down items
                        // changes which type index is sent.
                        send_single_command_with_dtr( 
                            Constants2.eDALICommand2.SET_TC_LIMIT,
                            null,
                            Constants2.eDALIDeviceType2.DEVICE_209,
                            tc_value & 0xFF,
                            ( tc_value >> 8 ) & 0xFF,
                            tc_type );
                    }
                }

                //set enabled channels
                else if ( button.Name == Button209EnabledChannels.Name ) {
                    // The mask goes out as one value. For example, 5 (binary 000101) sets only
                    // bits 0 and 2, and 63 sets all six bits.
                    send_single_command_with_dtr( 
                        Constants2.eDALICommand2.SET_ENABLED_CHANNELS, null, Constants2.eDALIDeviceType2.DEVICE_209, GetCurrentEnabledChannels( ) );
                }
            }
        }

        /// <summary>
        /// Gets the current tc increment from its textbox
        /// </summary>
        /// <returns></returns>
        private int? GetCurrentTcIncrement( ) {

            // Returns the wrapper's Value with no further checks, and the handler forwards it
            // unchanged.
            return m_tc_increment.Value;
        }

        /// <summary>
        /// Gets the current TC limit from its textbox
        /// </summary>
        /// <returns></returns>
        private int? GetCurrentTcLimit( ) {

            // Only this getter's result is split into bytes. The other two are sent whole.
            return m_tc_limit.Value;
        }

        /// <summary>
        /// Gets the current enabled channels value from its textbox
        /// </summary>
        /// <returns></returns>
        private int? GetCurrentEnabledChannels( ) {

            // Same pattern as the other getters, so range limits come only from the wrapper's
            // configured minimum and maximum.
            return m_enabled_channels.Value;
        }

        #region

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            // components stays null when the designer created no components, so it is only
            // disposed when present.
            if ( disposing && ( components != null ) ) {
                // Releases any designer-created components together with the control.
                components.Dispose( );
            }
            // Runs for both values of disposing, so the base control's own cleanup is never
            // skipped.
            base.Dispose( disposing );
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent( ) {
            this.dd_209TcLimit = new System.Windows.Forms.ComboBox();
            this.TextBox209TcIncrement = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209TcLimit = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox209EnabledChannels = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.Button209DisableAutomaticActivation = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209EnableAutomaticActivation = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209TcLimit = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209EnabledChannels = new SkinDesign.PelvoLia.Button.cButton();
            this.Button209TcIncrement = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // dd_209TcLimit
            // 
            this.dd_209TcLimit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dd_209TcLimit.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dd_209TcLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dd_209TcLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dd_209TcLimit.FormattingEnabled = true;
            this.dd_209TcLimit.Items.AddRange(new object[] {
            "Coolest",
            "Warmest",
            "Physical Coolest",
            "Physical Warmest"});
            this.dd_209TcLimit.Location = new System.Drawing.Point(204, 88);
            this.dd_209TcLimit.Margin = new System.Windows.Forms.Padding(2);
            this.dd_209TcLimit.MaxDropDownItems = 4;
            this.dd_209TcLimit.Name = "dd_209TcLimit";
            this.dd_209TcLimit.Size = new System.Drawing.Size(96, 21);
            this.dd_209TcLimit.TabIndex = 11;
            // 
            // TextBox209TcIncrement
            // 
            this.TextBox209TcIncrement.AcceptsReturn = true;
            this.TextBox209TcIncrement.AcceptsTab = true;
            this.TextBox209TcIncrement.Location = new System.Drawing.Point(204, 60);
            this.TextBox209TcIncrement.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TcIncrement.MaxLength = 3;
            this.TextBox209TcIncrement.Name = "TextBox209TcIncrement";
            this.TextBox209TcIncrement.Size = new System.Drawing.Size(96, 20);
            this.TextBox209TcIncrement.TabIndex = 9;
            this.TextBox209TcIncrement.Text = "255";
            this.TextBox209TcIncrement.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TcIncrement.UseAnimation = false;
            // 
            // TextBox209TcLimit
            // 
            this.TextBox209TcLimit.AcceptsReturn = true;
            this.TextBox209TcLimit.AcceptsTab = true;
            this.TextBox209TcLimit.Location = new System.Drawing.Point(304, 88);
            this.TextBox209TcLimit.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209TcLimit.MaxLength = 5;
            this.TextBox209TcLimit.Name = "TextBox209TcLimit";
            this.TextBox209TcLimit.Size = new System.Drawing.Size(96, 20);
            this.TextBox209TcLimit.TabIndex = 12;
            this.TextBox209TcLimit.Text = "255";
            this.TextBox209TcLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209TcLimit.UseAnimation = false;
            // 
            // TextBox209EnabledChannels
            // 
            this.TextBox209EnabledChannels.AcceptsReturn = true;
            this.TextBox209EnabledChannels.AcceptsTab = true;
            this.TextBox209EnabledChannels.Location = new System.Drawing.Point(204, 144);
            this.TextBox209EnabledChannels.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox209EnabledChannels.MaxLength = 3;
            this.TextBox209EnabledChannels.Name = "TextBox209EnabledChannels";
            this.TextBox209EnabledChannels.Size = new System.Drawing.Size(96, 20);
            this.TextBox209EnabledChannels.TabIndex = 15;
            this.TextBox209EnabledChannels.Text = "255";
            this.TextBox209EnabledChannels.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox209EnabledChannels.UseAnimation = false;
            // 
            // Button209DisableAutomaticActivation
            // 
            this.Button209DisableAutomaticActivation.BackColor = System.Drawing.Color.Transparent;
            this.Button209DisableAutomaticActivation.ButtonText = "Disable Automatic Activation";
            this.Button209DisableAutomaticActivation.Clickable = true;
            this.Button209DisableAutomaticActivation.EnableHoverAnimation = false;
            this.Button209DisableAutomaticActivation.EnableMouseButtonActionByKey = true;
            this.Button209DisableAutomaticActivation.FontSizeScale = 1F;
            this.Button209DisableAutomaticActivation.HoverAnimationRate = 30;
            this.Button209DisableAutomaticActivation.IsVirtualDisabled = false;
            this.Button209DisableAutomaticActivation.Location = new System.Drawing.Point(204, 4);
            this.Button209DisableAutomaticActivation.Margin = new System.Windows.Forms.Padding(2);
            this.Button209DisableAutomaticActivation.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209DisableAutomaticActivation.Name = "Button209DisableAutomaticActivation";
            this.Button209DisableAutomaticActivation.ProgressAnimationRate = 4;
            this.Button209DisableAutomaticActivation.ShowFocus = true;
            this.Button209DisableAutomaticActivation.ShowProgressAnimation = false;
            this.Button209DisableAutomaticActivation.ShowProgressAnimationVertical = false;
            this.Button209DisableAutomaticActivation.Size = new System.Drawing.Size(196, 24);
            this.Button209DisableAutomaticActivation.TabIndex = 1;
            this.Button209DisableAutomaticActivation.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209DisableAutomaticActivation.TextMargin = 4;
            this.Button209DisableAutomaticActivation.TextXOffset = 0;
            this.Button209DisableAutomaticActivation.TextYOffset = 0;
            this.Button209DisableAutomaticActivation.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209DisableAutomaticActivation.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209EnableAutomaticActivation
            // 
            this.Button209EnableAutomaticActivation.BackColor = System.Drawing.Color.Transparent;
            this.Button209EnableAutomaticActivation.ButtonText = "Enable Automatic Activation";
            this.Button209EnableAutomaticActivation.Clickable = true;
            this.Button209EnableAutomaticActivation.EnableHoverAnimation = false;
            this.Button209EnableAutomaticActivation.EnableMouseButtonActionByKey = true;
            this.Button209EnableAutomaticActivation.FontSizeScale = 1F;
            this.Button209EnableAutomaticActivation.HoverAnimationRate = 30;
            this.Button209EnableAutomaticActivation.IsVirtualDisabled = false;
            this.Button209EnableAutomaticActivation.Location = new System.Drawing.Point(4, 4);
            this.Button209EnableAutomaticActivation.Margin = new System.Windows.Forms.Padding(2);
            this.Button209EnableAutomaticActivation.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209EnableAutomaticActivation.Name = "Button209EnableAutomaticActivation";
            this.Button209EnableAutomaticActivation.ProgressAnimationRate = 4;
            this.Button209EnableAutomaticActivation.ShowFocus = true;
            this.Button209EnableAutomaticActivation.ShowProgressAnimation = false;
            this.Button209EnableAutomaticActivation.ShowProgressAnimationVertical = false;
            this.Button209EnableAutomaticActivation.Size = new System.Drawing.Size(196, 24);
            this.Button209EnableAutomaticActivation.TabIndex = 0;
            this.Button209EnableAutomaticActivation.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209EnableAutomaticActivation.TextMargin = 4;
            this.Button209EnableAutomaticActivation.TextXOffset = 0;
            this.Button209EnableAutomaticActivation.TextYOffset = 0;
            this.Button209EnableAutomaticActivation.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209EnableAutomaticActivation.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209TcLimit
            // 
            this.Button209TcLimit.BackColor = System.Drawing.Color.Transparent;
            this.Button209TcLimit.ButtonText = "Tc Limit";
            this.Button209TcLimit.Clickable = true;
            this.Button209TcLimit.EnableHoverAnimation = false;
            this.Button209TcLimit.EnableMouseButtonActionByKey = true;
            this.Button209TcLimit.FontSizeScale = 1F;
            this.Button209TcLimit.HoverAnimationRate = 30;
            this.Button209TcLimit.IsVirtualDisabled = false;
            this.Button209TcLimit.Location = new System.Drawing.Point(4, 88);
            this.Button209TcLimit.Margin = new System.Windows.Forms.Padding(2);
            this.Button209TcLimit.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209TcLimit.Name = "Button209TcLimit";
            this.Button209TcLimit.ProgressAnimationRate = 4;
            this.Button209TcLimit.ShowFocus = true;
            this.Button209TcLimit.ShowProgressAnimation = false;
            this.Button209TcLimit.ShowProgressAnimationVertical = false;
            this.Button209TcLimit.Size = new System.Drawing.Size(196, 24);
            this.Button209TcLimit.TabIndex = 10;
            this.Button209TcLimit.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209TcLimit.TextMargin = 4;
            this.Button209TcLimit.TextXOffset = 0;
            this.Button209TcLimit.TextYOffset = 0;
            this.Button209TcLimit.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209TcLimit.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209EnabledChannels
            // 
            this.Button209EnabledChannels.BackColor = System.Drawing.Color.Transparent;
            this.Button209EnabledChannels.ButtonText = "Enabled Channels";
            this.Button209EnabledChannels.Clickable = true;
            this.Button209EnabledChannels.EnableHoverAnimation = false;
            this.Button209EnabledChannels.EnableMouseButtonActionByKey = true;
            this.Button209EnabledChannels.FontSizeScale = 1F;
            this.Button209EnabledChannels.HoverAnimationRate = 30;
            this.Button209EnabledChannels.IsVirtualDisabled = false;
            this.Button209EnabledChannels.Location = new System.Drawing.Point(4, 144);
            this.Button209EnabledChannels.Margin = new System.Windows.Forms.Padding(2);
            this.Button209EnabledChannels.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209EnabledChannels.Name = "Button209EnabledChannels";
            this.Button209EnabledChannels.ProgressAnimationRate = 4;
            this.Button209EnabledChannels.ShowFocus = true;
            this.Button209EnabledChannels.ShowProgressAnimation = false;
            this.Button209EnabledChannels.ShowProgressAnimationVertical = false;
            this.Button209EnabledChannels.Size = new System.Drawing.Size(196, 24);
            this.Button209EnabledChannels.TabIndex = 13;
            this.Button209EnabledChannels.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209EnabledChannels.TextMargin = 4;
            this.Button209EnabledChannels.TextXOffset = 0;
            this.Button209EnabledChannels.TextYOffset = 0;
            this.Button209EnabledChannels.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209EnabledChannels.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // Button209TcIncrement
            // 
            this.Button209TcIncrement.BackColor = System.Drawing.Color.Transparent;
            this.Button209TcIncrement.ButtonText = "Tc Increment";
            this.Button209TcIncrement.Clickable = true;
            this.Button209TcIncrement.EnableHoverAnimation = false;
            this.Button209TcIncrement.EnableMouseButtonActionByKey = true;
            this.Button209TcIncrement.FontSizeScale = 1F;
            this.Button209TcIncrement.HoverAnimationRate = 30;
            this.Button209TcIncrement.IsVirtualDisabled = false;
            this.Button209TcIncrement.Location = new System.Drawing.Point(4, 60);
            this.Button209TcIncrement.Margin = new System.Windows.Forms.Padding(2);
            this.Button209TcIncrement.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button209TcIncrement.Name = "Button209TcIncrement";
            this.Button209TcIncrement.ProgressAnimationRate = 4;
            this.Button209TcIncrement.ShowFocus = true;
            this.Button209TcIncrement.ShowProgressAnimation = false;
            this.Button209TcIncrement.ShowProgressAnimationVertical = false;
            this.Button209TcIncrement.Size = new System.Drawing.Size(196, 24);
            this.Button209TcIncrement.TabIndex = 8;
            this.Button209TcIncrement.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button209TcIncrement.TextMargin = 4;
            this.Button209TcIncrement.TextXOffset = 0;
            this.Button209TcIncrement.TextYOffset = 0;
            this.Button209TcIncrement.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.Button209TcIncrement.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // cMediator209ConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dd_209TcLimit);
            this.Controls.Add(this.TextBox209TcIncrement);
            this.Controls.Add(this.TextBox209TcLimit);
            this.Controls.Add(this.TextBox209EnabledChannels);
            this.Controls.Add(this.Button209DisableAutomaticActivation);
            this.Controls.Add(this.Button209EnableAutomaticActivation);
            this.Controls.Add(this.Button209TcLimit);
            this.Controls.Add(this.Button209EnabledChannels);
            this.Controls.Add(this.Button209TcIncrement);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediator209ConfigurationControl";
            this.Size = new System.Drawing.Size(404, 172);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
