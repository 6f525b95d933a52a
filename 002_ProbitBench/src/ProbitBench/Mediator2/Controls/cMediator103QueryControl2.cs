/*
 * Sends query commands about one instance's features when a button is clicked, and shows each
 * reply in a read-only text box. ButtonClick_Handler picks the commands from the clicked button's
 * Name and passes them to send_single_command or send_command_list. Replies come back through
 * AnswerCallback, which ignores commands it does not handle and formats the rest with
 * cMediatorWrapper.PrintBackwardFrame. Group and event filter replies are not written straight to
 * a box. They are kept in six nullable fields that AnswerCallback writes and that
 * PrintInstanceGroups and PrintEventFilter read, so each combined box is rebuilt from every part
 * stored so far.
 */
namespace ProbitBench.Mediator2.Controls
{
    using System;
    using System.Collections.Generic;

    using static ProbitConstants.DALI.Constants ;
    using ProbitConstants.DALI.Constants2 ;

    /// <summary>
    /// control class for query of instance features
    /// </summary>
    internal class cMediator103QueryControl2 : ProbitBench.Mediator2.Controls.aMediatorControl
    {
        /// <summary>
        /// primary instance group
        /// </summary>
        private int? primary_instance_group = null;

        /// <summary>
        /// instance group 1
        /// </summary>
        private int? instance_group_1 = null;

        /// <summary>
        /// instance group 2
        /// </summary>
        private int? instance_group_2 = null;

        /// <summary>
        /// event filter h value
        /// </summary>
        private int? event_filter_h = 0x00;

        /// <summary>
        /// event filter m value
        /// </summary>
        private int? event_filter_m = 0x00;

        /// <summary>
        /// event filter l value
        /// </summary>
        private int? event_filter_l = 0x00;

        /// <summary>
        /// constructor
        /// </summary>
        public cMediator103QueryControl2()
        {
            // InitializeComponent creates every button and text box and wires each button's Click
            // and DoubleClick events to ButtonClick_Handler. The text box fields that
            // AnswerCallback writes to stay null until this call has run.
            this.InitializeComponent();
        }

        /// <summary>
        /// answer callback
        /// </summary>
        /// <param name="result">result</param>
        /// <param name="related_command">related command</param>
        public void AnswerCallback(ProbitConstants.DALI.Constants.sDRSResult result,  ProbitConstants.DALI.Constants2.cCommandElement4 related_command)
        {
            // Only the commands listed here are handled by this panel; replies for any other
            // command return at once, before any formatting or state change.
            switch( related_command.m_command )
            {
                // These seventeen commands are the same ones the Query all button sends. A command
                // added to a button must also be listed here and given a case in the second
                // switch, or its reply is dropped.
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_INSTANCE_IEC_TYPE:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_RESOLUTION:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_INSTANCE_GROUPS_PRIMARY:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_INSTANCE_GROUPS_1:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_INSTANCE_GROUPS_2:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_EVENT_PRIORITY:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_INSTANCE_ENABLED:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_INSTANCE_ERROR:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_INSTANCE_STATUS:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_EVENT_SCHEME:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_EVENT_FILTER_H:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_EVENT_FILTER_M:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_EVENT_FILTER_L:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_INPUT_VALUE:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_INPUT_VALUE_LATCH:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_FEATURE_TYPE:
                case ProbitConstants.DALI.Constants2.eDALICommand4.QUERY_NEXT_FEATURE_TYPE:
                    break;
                default:
                    return;

            }

            // PrintBackwardFrame fills this through its ref parameter; only the returned answer
            // string is used below.
            string print_command_string = "" ;
            // The formatted answer is computed for every handled command, but the group and event
            // filter cases ignore it and build their own text from r_number.
            string print_answer_string = ProbitBench.MediatorWrapper.cMediatorWrapper.PrintBackwardFrame( result , related_command.m_command , ref print_command_string, true) ;

            // Encoding of a reply value kept for the combined fields: an answer byte is stored as
            // its non-negative value, a timeout as null, and a framing error as -1.
            // PrintEventFilter and PrintInstanceGroups rely on this, so a new result kind must not
            // be mapped onto null or a negative number without changing both of them.
            int?    r_number = null ;
            if( result.IsAnswer() )
            {
                // The answer is cast to int so it fits the same nullable fields that also hold the
                // timeout and framing error markers.
                r_number = (int)result.GetAnswer() ;
            }
            else if( result.IsAnswerTimeout() )
            {
                // A timeout replaces whatever was stored before, so a part that once had a value
                // shows "[timeout]" after a later query times out.
                r_number = null ;
            }
            else if( result.IsAnswerFramingError() )
            { 
                // The Print helpers test for any value below zero, not for -1 exactly, so every
                // negative value would print as "[error]".
                r_number = -1 ; 
            }
            else
            { 
                // Any other result kind leaves every field and text box as it was.
                return ; 
            }



            // Group and event filter replies are first stored in fields and the whole combined
            // string is redrawn, so a reply for one part never wipes what the other parts showed.
            // Every other query writes the wrapper's formatted string straight into its own box.
            switch( related_command.m_command )
            {
                // For these single-value boxes, a timeout or framing error is shown only as
                // whatever text PrintBackwardFrame returned for it; r_number is not used.
                case eDALICommand4.QUERY_INSTANCE_ENABLED:
                    this.TextBoxInstanceEnabled.Text = print_answer_string ;
                    break ;

                case eDALICommand4.QUERY_INSTANCE_ERROR:
                    this.TextBoxInstanceError.Text = print_answer_string ;
                    break ;

                case eDALICommand4.QUERY_INSTANCE_STATUS:
                    this.TextBoxInstanceStatus.Text = print_answer_string ;
                    break ;

                case eDALICommand4.QUERY_INSTANCE_IEC_TYPE:
                    this.TextBoxInstanceType.Text = print_answer_string ;
                    break ;

                case eDALICommand4.QUERY_INSTANCE_GROUPS_PRIMARY:
                    // All three group replies redraw the single TextBoxPrimaryGroup box, which
                    // shows primary, 1 and 2 together.
                    this.primary_instance_group = r_number ;
                    // Groups 1 and 2 start as null, so a first primary answer of 5 on a fresh
                    // control gives "5 / [timeout] / [timeout]".
                    this.TextBoxPrimaryGroup.Text = this.PrintInstanceGroups() ;
                    break ;

                case eDALICommand4.QUERY_INSTANCE_GROUPS_1:
                    this.instance_group_1 = r_number ;
                    this.TextBoxPrimaryGroup.Text = this.PrintInstanceGroups() ;
                    break ;

                case eDALICommand4.QUERY_INSTANCE_GROUPS_2:
                    // Once all three group replies of an Instance Groups click have been stored,
                    // the box shows every part. Until then, each part not yet answered in this
                    // control's lifetime reads "[timeout]".
                    this.instance_group_2 = r_number ;
                    this.TextBoxPrimaryGroup.Text = this.PrintInstanceGroups() ;
                    break ;

                case eDALICommand4.QUERY_EVENT_PRIORITY:
                    this.TextBoxEventPriority.Text = print_answer_string ;
                    break ;

                case eDALICommand4.QUERY_EVENT_SCHEME:
                    this.TextBoxEventScheme.Text = print_answer_string ;
                    break ;

                case eDALICommand4.QUERY_EVENT_FILTER_H:
                    // Each filter byte redraws the whole filter box, so while a multi-command
                    // query is running the box can briefly mix new and older bytes.
                    this.event_filter_h = r_number ;
                    // The filter fields start at 0 rather than null, so before any other filter
                    // reply a single valid byte already yields a combined value. For example,
                    // H=0x12 on a fresh control gives "0x120000".
                    this.TextBoxEventFilter.Text = this.PrintEventFilter() ;
                    break ;

                case eDALICommand4.QUERY_EVENT_FILTER_M:
                    // The M reply only replaces the middle byte; H and L keep their last stored
                    // values, whether answers, timeouts or errors.
                    this.event_filter_m = r_number ;
                    this.TextBoxEventFilter.Text = this.PrintEventFilter() ;
                    break ;

                case eDALICommand4.QUERY_EVENT_FILTER_L:
                    // L is the first filter command both buttons send, so on a fresh control it is
                    // stored while H and M still hold their starting 0.
                    this.event_filter_l = r_number ;
                    this.TextBoxEventFilter.Text = this.PrintEventFilter() ;
                    break ;

                case eDALICommand4.QUERY_INPUT_VALUE:
                    this.TextBoxInputValue.Text = print_answer_string ;
                    break ;

                case eDALICommand4.QUERY_INPUT_VALUE_LATCH:
                    this.TextBoxInputValueLatch.Text = print_answer_string ;
                    break ;

                case eDALICommand4.QUERY_RESOLUTION:
                    this.TextBoxResolution.Text = print_answer_string ;
                    break ;

                case eDALICommand4.QUERY_FEATURE_TYPE:
                    this.TextBoxFeatureType.Text = print_answer_string ;
                    break ;

                case eDALICommand4.QUERY_NEXT_FEATURE_TYPE:
                    // No default case is needed, because the first switch has already returned for
                    // every command not listed in both switches.
                    this.TextBoxNextFeatureType.Text = print_answer_string ;
                    break ;
            }





        }


        /// <summary>
        /// printing event filter
        /// </summary>
        /// <returns>printed event filter string</returns>
        private string PrintEventFilter()
        {
            // Builds the event filter text from the three stored bytes. When all three are valid
            // answers they are joined into one 24-bit hex value, H in the top byte and L in the
            // bottom. For example H=0x12, M=0x34, L=0x56 gives "0x123456".
            string print_answer_string = "" ;

            // If any byte is missing or a framing error, the combined value would be meaningless,
            // so each byte is shown on its own instead. For example H=0x12, M=timeout, L=framing
            // error gives "[0x12] [timeout] [error]".
            if( this.event_filter_h == null || this.event_filter_m == null || this.event_filter_l == null || this.event_filter_h < 0x00 || this.event_filter_m < 0x00 || this.event_filter_l < 0x00 )
            {
                // The negative check must come before the plain null check, because -1 is non-null
                // and would otherwise be printed as a hex byte.
                if( this.event_filter_h != null && this.event_filter_h < 0x00 )
                {
                    // Only one marker per byte is written; the three branches for each byte cannot
                    // combine.
                    print_answer_string += "[error]" ;
                }
                else if( this.event_filter_h != null)
                {
                    // X2 pads to at least two uppercase hex digits, so 5 prints as "[0x05]" and
                    // 171 as "[0xAB]".
                    print_answer_string += "[0x" + ((int)(this.event_filter_h)).ToString("X2") + "]" ;
                }
                else
                {
                    print_answer_string += "[timeout]" ;
                }

                // A single space separates the parts, and the order is always H, M, L, whatever
                // order the replies arrived in.
                print_answer_string += " " ;
                if( this.event_filter_m != null && this.event_filter_m < 0x00 )
                {
                    print_answer_string += "[error]" ;
                }
                else if( this.event_filter_m != null)
                {
                    // The M byte is formatted the same way as H, so a mixed result such as H=0x01,
                    // M=0x0A, L=timeout reads "[0x01] [0x0A] [timeout]".
                    print_answer_string += "[0x" + ((int)(this.event_filter_m)).ToString("X2") + "]" ;
                }
                else
                {
                    print_answer_string += "[timeout]" ;
                }

                print_answer_string += " " ;
                if( this.event_filter_l != null && this.event_filter_l < 0x00 )
                {
                    print_answer_string += "[error]" ;
                }
                else if( this.event_filter_l != null)
                {
                    print_answer_string += "[0x" + ((int)(this.event_filter_l)).ToString("X2") + "]" ;
                }
                else
                {
                    print_answer_string += "[timeout]" ;
                }
            }
            else
            {
                // The casts are safe here because the branch above has ruled out null. A byte
                // above 0xFF would spill into the next byte's position, so this assumes each
                // answer fits in eight bits.
                print_answer_string = "0x" + (((int)this.event_filter_h << 16) | ((int)this.event_filter_m << 8) | (int)this.event_filter_l).ToString("X6") ;
            }

            // Either form ends up in TextBoxEventFilter, which is sized wider than the
            // single-value boxes to fit the three-part form.
            return print_answer_string ;
        }


        /// <summary>
        /// printing instance groups
        /// </summary>
        /// <returns>printed instance groups</returns>
        private string PrintInstanceGroups()
        {
            // Builds the group text as "primary / 1 / 2" in decimal. Each part is "[error]" for a
            // framing error and "[timeout]" for null, which includes a group never queried yet.
            // For example 3, timeout and 0 give "3 / [timeout] / 0".
            string print_answer_string = "" ;

            // The error test has to precede the value test, because -1 is non-null and would
            // otherwise print as "-1".
            if( primary_instance_group != null && primary_instance_group < 0x00 )
            {
                // This test reads the field without "this." but refers to the same
                // primary_instance_group field as the lines below.
                print_answer_string += "[error]" ;
            }
            else if( this.primary_instance_group != null)
            {
                // Values are printed in plain decimal with no padding, so 3 prints as "3" and 12
                // as "12", unlike the hex used for the event filter.
                print_answer_string += this.primary_instance_group.ToString() ;
            }
            else
            {
                print_answer_string += "[timeout]" ;
            }

            // " / " sits between the parts in fixed order primary, 1, 2, so the box always has
            // three parts even when nothing has been queried yet: "[timeout] / [timeout] /
            // [timeout]".
            print_answer_string += " / " ;
            if( this.instance_group_1 != null && this.instance_group_1 < 0x00 )
            {
                print_answer_string += "[error]" ;
            }
            else if( this.instance_group_1 != null)
            {
                print_answer_string += this.instance_group_1.ToString() ;
            }
            else
            {
                print_answer_string += "[timeout]" ;
            }

            print_answer_string += " / " ;
            if( this.instance_group_2 != null && this.instance_group_2 < 0x00 )
            {
                print_answer_string += "[error]" ;
            }
            else if( this.instance_group_2 != null)
            {
                print_answer_string += this.instance_group_2.ToString() ;
            }
            else
            {
                print_answer_string += "[timeout]" ;
            }

            // The caller writes this string into TextBoxPrimaryGroup after every group reply, so
            // the box always reflects all three stored fields.
            return print_answer_string ;
        }

        /// <summary>
        /// handles the button clicks and sends the related query commands
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void ButtonClick_Handler( object sender , EventArgs e )
        {
            // Only senders whose exact runtime type is cButton are handled; a subclass of cButton
            // or any other control is ignored silently.
            if( sender != null && sender.GetType() == typeof(SkinDesign.PelvoLia.Button.cButton) )
            {
                // The cast cannot fail, because the exact runtime type was checked just above.
                SkinDesign.PelvoLia.Button.cButton sender_button = (SkinDesign.PelvoLia.Button.cButton)sender ;

                // Buttons are matched by Name rather than by reference, so each button's Name must
                // stay unique within this control.
                if( sender_button.Name == this.QueryAllBtn.Name )
                {
                    // Query all sends every handled command as one list. The filter bytes go in
                    // the order L, M, H, the same order the Event Filter button uses.
                    List<ProbitConstants.DALI.Constants2.cCommandElementBase> commands = new List<cCommandElementBase>();
                    // The list's order is the order in which the commands are handed to
                    // send_command_list. The boxes are laid out differently, but each reply still
                    // finds its box through AnswerCallback's switch.
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INSTANCE_STATUS));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INSTANCE_ERROR));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INSTANCE_ENABLED));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INSTANCE_IEC_TYPE));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INSTANCE_GROUPS_PRIMARY));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INSTANCE_GROUPS_1));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INSTANCE_GROUPS_2));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_EVENT_PRIORITY));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_EVENT_SCHEME));
                    // The three filter bytes are added here in the same L, M, H order as the Event
                    // Filter button.
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_EVENT_FILTER_L));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_EVENT_FILTER_M));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_EVENT_FILTER_H));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INPUT_VALUE));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INPUT_VALUE_LATCH));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_RESOLUTION));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_FEATURE_TYPE));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_NEXT_FEATURE_TYPE));
                    // One call sends the whole list. A list of cCommandElementBase lets
                    // cCommandElement4 items be passed where the base type is expected.
                    this.send_command_list(commands);
                    // Returning here stops the remaining Name checks, so a click on Query all
                    // sends its list once and nothing else.
                    return;
                }

                // Each single-value button sends one command and returns at once, so at most one
                // branch runs per click.
                if( sender_button.Name == this.ButtonInstanceStatus.Name )
                {
                    this.send_single_command(eDALICommand4.QUERY_INSTANCE_STATUS );
                    return ;
                }

                if( sender_button.Name == this.ButtonInstanceError.Name )
                {
                    this.send_single_command(eDALICommand4.QUERY_INSTANCE_ERROR );
                    return ;
                }

                if( sender_button.Name == this.ButtonInstanceEnabled.Name )
                {
                    this.send_single_command(eDALICommand4.QUERY_INSTANCE_ENABLED );
                    return ;
                }

                if( sender_button.Name == this.ButtonInstanceType.Name )
                {
                    this.send_single_command(eDALICommand4.QUERY_INSTANCE_IEC_TYPE );
                    return ;
                }


                // The three group queries are sent together so the combined group box fills in one
                // pass.
                if( sender_button.Name == this.ButtonInstanceGroups.Name )
                {
                    // The three group commands go out in one call to send_command_list rather than
                    // three single sends.
                    List<ProbitConstants.DALI.Constants2.cCommandElementBase> commands = new List<cCommandElementBase>();
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INSTANCE_GROUPS_PRIMARY));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INSTANCE_GROUPS_1));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_INSTANCE_GROUPS_2));
                    this.send_command_list(commands);
                    return;
                }


                if( sender_button.Name == this.ButtonEventPriority.Name )
                {
                    this.send_single_command(eDALICommand4.QUERY_EVENT_PRIORITY );
                    return ;
                }

                if( sender_button.Name == this.ButtonEventScheme.Name )
                {
                    this.send_single_command(eDALICommand4.QUERY_EVENT_SCHEME );
                    return ;
                }

                if( sender_button.Name == this.ButtonEventFilter.Name )
                {
                    // The three filter bytes are sent together; the combined hex value only
                    // appears once all three have arrived as valid answers.
                    List<ProbitConstants.DALI.Constants2.cCommandElementBase> commands = new List<ProbitConstants.DALI.Constants2.cCommandElementBase>();
                    // L is sent first and H last, while PrintEventFilter always shows H first; the
                    // send order has no effect on the displayed order.
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_EVENT_FILTER_L));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_EVENT_FILTER_M));
                    commands.Add(new cCommandElement4(eDALICommand4.QUERY_EVENT_FILTER_H));
                    this.send_command_list(commands);
                    return;
                }




                // A name that matches none of these checks falls through to the end of the method
                // without sending anything.
                if( sender_button.Name == this.ButtonInputValue.Name )
                {
                    this.send_single_command(eDALICommand4.QUERY_INPUT_VALUE );
                    return ;
                }

                if( sender_button.Name == this.ButtonInputValueLatch.Name )
                {
                    this.send_single_command(eDALICommand4.QUERY_INPUT_VALUE_LATCH );
                    return ;
                }

                if( sender_button.Name == this.ButtonResolution.Name )
                {
                    this.send_single_command(eDALICommand4.QUERY_RESOLUTION );
                    return ;
                }

                if( sender_button.Name == this.ButtonFeatureType.Name )
                {
                    this.send_single_command(eDALICommand4.QUERY_FEATURE_TYPE );
                    return ;
                }

                if( sender_button.Name == this.ButtonNextFeatureType.Name )
                {
                    this.send_single_command(eDALICommand4.QUERY_NEXT_FEATURE_TYPE );
                    return ;
                }
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is declared null and InitializeComponent never assigns it, so here this
            // test is false and only the base call below runs.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // base.Dispose is called whatever disposing is, so the base class's own cleanup always
            // runs.
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.TextBoxEventPriority = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBoxEventScheme = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBoxNextFeatureType = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBoxFeatureType = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBoxEventFilter = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBoxInstanceType = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBoxInputValueLatch = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.ButtonEventPriority = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonEventScheme = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBoxPrimaryGroup = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBoxInstanceEnabled = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.ButtonNextFeatureType = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonFeatureType = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBoxResolution = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBoxInstanceError = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBoxInputValue = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.ButtonEventFilter = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonInstanceType = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonInputValueLatch = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBoxInstanceStatus = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.ButtonInstanceGroups = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonInstanceEnabled = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonInstanceError = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonResolution = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonInputValue = new SkinDesign.PelvoLia.Button.cButton();
            this.ButtonInstanceStatus = new SkinDesign.PelvoLia.Button.cButton();
            this.QueryAllBtn = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // TextBoxEventPriority
            // 
            this.TextBoxEventPriority.Location = new System.Drawing.Point(104, 144);
            this.TextBoxEventPriority.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxEventPriority.Name = "TextBoxEventPriority";
            this.TextBoxEventPriority.ReadOnly = true;
            this.TextBoxEventPriority.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxEventPriority.Size = new System.Drawing.Size(96, 20);
            this.TextBoxEventPriority.TabIndex = 12;
            this.TextBoxEventPriority.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxEventPriority.UseAnimation = true;
            // 
            // TextBoxEventScheme
            // 
            this.TextBoxEventScheme.Location = new System.Drawing.Point(304, 144);
            this.TextBoxEventScheme.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxEventScheme.Name = "TextBoxEventScheme";
            this.TextBoxEventScheme.ReadOnly = true;
            this.TextBoxEventScheme.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxEventScheme.Size = new System.Drawing.Size(96, 20);
            this.TextBoxEventScheme.TabIndex = 14;
            this.TextBoxEventScheme.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxEventScheme.UseAnimation = true;
            // 
            // TextBoxNextFeatureType
            // 
            this.TextBoxNextFeatureType.Location = new System.Drawing.Point(304, 312);
            this.TextBoxNextFeatureType.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxNextFeatureType.Name = "TextBoxNextFeatureType";
            this.TextBoxNextFeatureType.ReadOnly = true;
            this.TextBoxNextFeatureType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxNextFeatureType.Size = new System.Drawing.Size(96, 20);
            this.TextBoxNextFeatureType.TabIndex = 26;
            this.TextBoxNextFeatureType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxNextFeatureType.UseAnimation = true;
            // 
            // TextBoxFeatureType
            // 
            this.TextBoxFeatureType.Location = new System.Drawing.Point(104, 312);
            this.TextBoxFeatureType.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxFeatureType.Name = "TextBoxFeatureType";
            this.TextBoxFeatureType.ReadOnly = true;
            this.TextBoxFeatureType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxFeatureType.Size = new System.Drawing.Size(96, 20);
            this.TextBoxFeatureType.TabIndex = 24;
            this.TextBoxFeatureType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxFeatureType.UseAnimation = true;
            // 
            // TextBoxEventFilter
            // 
            this.TextBoxEventFilter.BackColor = System.Drawing.SystemColors.Control;
            this.TextBoxEventFilter.Location = new System.Drawing.Point(204, 172);
            this.TextBoxEventFilter.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxEventFilter.Name = "TextBoxEventFilter";
            this.TextBoxEventFilter.ReadOnly = true;
            this.TextBoxEventFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxEventFilter.Size = new System.Drawing.Size(196, 20);
            this.TextBoxEventFilter.TabIndex = 16;
            this.TextBoxEventFilter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxEventFilter.UseAnimation = true;
            // 
            // TextBoxInstanceType
            // 
            this.TextBoxInstanceType.Location = new System.Drawing.Point(304, 60);
            this.TextBoxInstanceType.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxInstanceType.Name = "TextBoxInstanceType";
            this.TextBoxInstanceType.ReadOnly = true;
            this.TextBoxInstanceType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxInstanceType.Size = new System.Drawing.Size(96, 20);
            this.TextBoxInstanceType.TabIndex = 8;
            this.TextBoxInstanceType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxInstanceType.UseAnimation = true;
            // 
            // TextBoxInputValueLatch
            // 
            this.TextBoxInputValueLatch.Location = new System.Drawing.Point(304, 228);
            this.TextBoxInputValueLatch.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxInputValueLatch.Name = "TextBoxInputValueLatch";
            this.TextBoxInputValueLatch.ReadOnly = true;
            this.TextBoxInputValueLatch.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxInputValueLatch.Size = new System.Drawing.Size(96, 20);
            this.TextBoxInputValueLatch.TabIndex = 20;
            this.TextBoxInputValueLatch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxInputValueLatch.UseAnimation = true;
            // 
            // ButtonEventPriority
            // 
            this.ButtonEventPriority.BackColor = System.Drawing.Color.Transparent;
            this.ButtonEventPriority.ButtonText = "Event priority";
            this.ButtonEventPriority.Clickable = true;
            this.ButtonEventPriority.EnableHoverAnimation = false;
            this.ButtonEventPriority.EnableMouseButtonActionByKey = true;
            this.ButtonEventPriority.FontSizeScale = 1F;
            this.ButtonEventPriority.HoverAnimationRate = 30;
            this.ButtonEventPriority.IsVirtualDisabled = false;
            this.ButtonEventPriority.Location = new System.Drawing.Point(4, 144);
            this.ButtonEventPriority.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonEventPriority.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonEventPriority.Name = "ButtonEventPriority";
            this.ButtonEventPriority.ProgressAnimationRate = 4;
            this.ButtonEventPriority.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ButtonEventPriority.ShowFocus = true;
            this.ButtonEventPriority.ShowProgressAnimation = false;
            this.ButtonEventPriority.ShowProgressAnimationVertical = false;
            this.ButtonEventPriority.Size = new System.Drawing.Size(96, 24);
            this.ButtonEventPriority.TabIndex = 11;
            this.ButtonEventPriority.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonEventPriority.TextMargin = 4;
            this.ButtonEventPriority.TextXOffset = 0;
            this.ButtonEventPriority.TextYOffset = 0;
            this.ButtonEventPriority.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonEventPriority.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // ButtonEventScheme
            // 
            this.ButtonEventScheme.BackColor = System.Drawing.Color.Transparent;
            this.ButtonEventScheme.ButtonText = "Event Scheme";
            this.ButtonEventScheme.Clickable = true;
            this.ButtonEventScheme.EnableHoverAnimation = false;
            this.ButtonEventScheme.EnableMouseButtonActionByKey = true;
            this.ButtonEventScheme.FontSizeScale = 1F;
            this.ButtonEventScheme.HoverAnimationRate = 30;
            this.ButtonEventScheme.IsVirtualDisabled = false;
            this.ButtonEventScheme.Location = new System.Drawing.Point(204, 144);
            this.ButtonEventScheme.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonEventScheme.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonEventScheme.Name = "ButtonEventScheme";
            this.ButtonEventScheme.ProgressAnimationRate = 4;
            this.ButtonEventScheme.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ButtonEventScheme.ShowFocus = true;
            this.ButtonEventScheme.ShowProgressAnimation = false;
            this.ButtonEventScheme.ShowProgressAnimationVertical = false;
            this.ButtonEventScheme.Size = new System.Drawing.Size(96, 24);
            this.ButtonEventScheme.TabIndex = 13;
            this.ButtonEventScheme.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonEventScheme.TextMargin = 4;
            this.ButtonEventScheme.TextXOffset = 0;
            this.ButtonEventScheme.TextYOffset = 0;
            this.ButtonEventScheme.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonEventScheme.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // TextBoxPrimaryGroup
            // 
            this.TextBoxPrimaryGroup.Location = new System.Drawing.Point(204, 88);
            this.TextBoxPrimaryGroup.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxPrimaryGroup.Name = "TextBoxPrimaryGroup";
            this.TextBoxPrimaryGroup.ReadOnly = true;
            this.TextBoxPrimaryGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxPrimaryGroup.Size = new System.Drawing.Size(196, 20);
            this.TextBoxPrimaryGroup.TabIndex = 10;
            this.TextBoxPrimaryGroup.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxPrimaryGroup.UseAnimation = true;
            // 
            // TextBoxInstanceEnabled
            // 
            this.TextBoxInstanceEnabled.Location = new System.Drawing.Point(104, 60);
            this.TextBoxInstanceEnabled.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxInstanceEnabled.Name = "TextBoxInstanceEnabled";
            this.TextBoxInstanceEnabled.ReadOnly = true;
            this.TextBoxInstanceEnabled.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxInstanceEnabled.Size = new System.Drawing.Size(96, 20);
            this.TextBoxInstanceEnabled.TabIndex = 6;
            this.TextBoxInstanceEnabled.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxInstanceEnabled.UseAnimation = true;
            // 
            // ButtonNextFeatureType
            // 
            this.ButtonNextFeatureType.BackColor = System.Drawing.Color.Transparent;
            this.ButtonNextFeatureType.ButtonText = "Next Feature Type";
            this.ButtonNextFeatureType.Clickable = true;
            this.ButtonNextFeatureType.EnableHoverAnimation = false;
            this.ButtonNextFeatureType.EnableMouseButtonActionByKey = true;
            this.ButtonNextFeatureType.FontSizeScale = 0.93F;
            this.ButtonNextFeatureType.HoverAnimationRate = 30;
            this.ButtonNextFeatureType.IsVirtualDisabled = false;
            this.ButtonNextFeatureType.Location = new System.Drawing.Point(204, 312);
            this.ButtonNextFeatureType.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonNextFeatureType.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonNextFeatureType.Name = "ButtonNextFeatureType";
            this.ButtonNextFeatureType.ProgressAnimationRate = 4;
            this.ButtonNextFeatureType.ShowFocus = true;
            this.ButtonNextFeatureType.ShowProgressAnimation = false;
            this.ButtonNextFeatureType.ShowProgressAnimationVertical = false;
            this.ButtonNextFeatureType.Size = new System.Drawing.Size(96, 24);
            this.ButtonNextFeatureType.TabIndex = 25;
            this.ButtonNextFeatureType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonNextFeatureType.TextMargin = 4;
            this.ButtonNextFeatureType.TextXOffset = 0;
            this.ButtonNextFeatureType.TextYOffset = 0;
            this.ButtonNextFeatureType.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonNextFeatureType.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // ButtonFeatureType
            // 
            this.ButtonFeatureType.BackColor = System.Drawing.Color.Transparent;
            this.ButtonFeatureType.ButtonText = "Feature Type";
            this.ButtonFeatureType.Clickable = true;
            this.ButtonFeatureType.EnableHoverAnimation = false;
            this.ButtonFeatureType.EnableMouseButtonActionByKey = true;
            this.ButtonFeatureType.FontSizeScale = 1F;
            this.ButtonFeatureType.HoverAnimationRate = 30;
            this.ButtonFeatureType.IsVirtualDisabled = false;
            this.ButtonFeatureType.Location = new System.Drawing.Point(4, 312);
            this.ButtonFeatureType.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonFeatureType.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonFeatureType.Name = "ButtonFeatureType";
            this.ButtonFeatureType.ProgressAnimationRate = 4;
            this.ButtonFeatureType.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ButtonFeatureType.ShowFocus = true;
            this.ButtonFeatureType.ShowProgressAnimation = false;
            this.ButtonFeatureType.ShowProgressAnimationVertical = false;
            this.ButtonFeatureType.Size = new System.Drawing.Size(96, 24);
            this.ButtonFeatureType.TabIndex = 23;
            this.ButtonFeatureType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonFeatureType.TextMargin = 4;
            this.ButtonFeatureType.TextXOffset = 0;
            this.ButtonFeatureType.TextYOffset = 0;
            this.ButtonFeatureType.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonFeatureType.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // TextBoxResolution
            // 
            this.TextBoxResolution.Location = new System.Drawing.Point(104, 256);
            this.TextBoxResolution.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxResolution.Name = "TextBoxResolution";
            this.TextBoxResolution.ReadOnly = true;
            this.TextBoxResolution.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxResolution.Size = new System.Drawing.Size(96, 20);
            this.TextBoxResolution.TabIndex = 22;
            this.TextBoxResolution.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxResolution.UseAnimation = true;
            // 
            // TextBoxInstanceError
            // 
            this.TextBoxInstanceError.Location = new System.Drawing.Point(304, 32);
            this.TextBoxInstanceError.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxInstanceError.Name = "TextBoxInstanceError";
            this.TextBoxInstanceError.ReadOnly = true;
            this.TextBoxInstanceError.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxInstanceError.Size = new System.Drawing.Size(96, 20);
            this.TextBoxInstanceError.TabIndex = 4;
            this.TextBoxInstanceError.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxInstanceError.UseAnimation = true;
            // 
            // TextBoxInputValue
            // 
            this.TextBoxInputValue.Location = new System.Drawing.Point(104, 228);
            this.TextBoxInputValue.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxInputValue.Name = "TextBoxInputValue";
            this.TextBoxInputValue.ReadOnly = true;
            this.TextBoxInputValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxInputValue.Size = new System.Drawing.Size(96, 20);
            this.TextBoxInputValue.TabIndex = 18;
            this.TextBoxInputValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxInputValue.UseAnimation = true;
            // 
            // ButtonEventFilter
            // 
            this.ButtonEventFilter.BackColor = System.Drawing.Color.Transparent;
            this.ButtonEventFilter.ButtonText = "Event Filter";
            this.ButtonEventFilter.Clickable = true;
            this.ButtonEventFilter.EnableHoverAnimation = false;
            this.ButtonEventFilter.EnableMouseButtonActionByKey = true;
            this.ButtonEventFilter.FontSizeScale = 1F;
            this.ButtonEventFilter.HoverAnimationRate = 30;
            this.ButtonEventFilter.IsVirtualDisabled = false;
            this.ButtonEventFilter.Location = new System.Drawing.Point(4, 172);
            this.ButtonEventFilter.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonEventFilter.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonEventFilter.Name = "ButtonEventFilter";
            this.ButtonEventFilter.ProgressAnimationRate = 4;
            this.ButtonEventFilter.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ButtonEventFilter.ShowFocus = true;
            this.ButtonEventFilter.ShowProgressAnimation = false;
            this.ButtonEventFilter.ShowProgressAnimationVertical = false;
            this.ButtonEventFilter.Size = new System.Drawing.Size(196, 24);
            this.ButtonEventFilter.TabIndex = 15;
            this.ButtonEventFilter.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonEventFilter.TextMargin = 4;
            this.ButtonEventFilter.TextXOffset = 0;
            this.ButtonEventFilter.TextYOffset = 0;
            this.ButtonEventFilter.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonEventFilter.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // ButtonInstanceType
            // 
            this.ButtonInstanceType.BackColor = System.Drawing.Color.Transparent;
            this.ButtonInstanceType.ButtonText = "Inst. Type";
            this.ButtonInstanceType.Clickable = true;
            this.ButtonInstanceType.EnableHoverAnimation = false;
            this.ButtonInstanceType.EnableMouseButtonActionByKey = true;
            this.ButtonInstanceType.FontSizeScale = 1F;
            this.ButtonInstanceType.HoverAnimationRate = 30;
            this.ButtonInstanceType.IsVirtualDisabled = false;
            this.ButtonInstanceType.Location = new System.Drawing.Point(204, 60);
            this.ButtonInstanceType.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonInstanceType.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonInstanceType.Name = "ButtonInstanceType";
            this.ButtonInstanceType.ProgressAnimationRate = 4;
            this.ButtonInstanceType.ShowFocus = true;
            this.ButtonInstanceType.ShowProgressAnimation = false;
            this.ButtonInstanceType.ShowProgressAnimationVertical = false;
            this.ButtonInstanceType.Size = new System.Drawing.Size(96, 24);
            this.ButtonInstanceType.TabIndex = 7;
            this.ButtonInstanceType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonInstanceType.TextMargin = 4;
            this.ButtonInstanceType.TextXOffset = 0;
            this.ButtonInstanceType.TextYOffset = 0;
            this.ButtonInstanceType.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonInstanceType.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // ButtonInputValueLatch
            // 
            this.ButtonInputValueLatch.BackColor = System.Drawing.Color.Transparent;
            this.ButtonInputValueLatch.ButtonText = "Input Value Latch";
            this.ButtonInputValueLatch.Clickable = true;
            this.ButtonInputValueLatch.EnableHoverAnimation = false;
            this.ButtonInputValueLatch.EnableMouseButtonActionByKey = true;
            this.ButtonInputValueLatch.FontSizeScale = 0.95F;
            this.ButtonInputValueLatch.HoverAnimationRate = 30;
            this.ButtonInputValueLatch.IsVirtualDisabled = false;
            this.ButtonInputValueLatch.Location = new System.Drawing.Point(204, 228);
            this.ButtonInputValueLatch.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonInputValueLatch.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonInputValueLatch.Name = "ButtonInputValueLatch";
            this.ButtonInputValueLatch.ProgressAnimationRate = 4;
            this.ButtonInputValueLatch.ShowFocus = true;
            this.ButtonInputValueLatch.ShowProgressAnimation = false;
            this.ButtonInputValueLatch.ShowProgressAnimationVertical = false;
            this.ButtonInputValueLatch.Size = new System.Drawing.Size(96, 24);
            this.ButtonInputValueLatch.TabIndex = 19;
            this.ButtonInputValueLatch.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonInputValueLatch.TextMargin = 4;
            this.ButtonInputValueLatch.TextXOffset = 0;
            this.ButtonInputValueLatch.TextYOffset = 0;
            this.ButtonInputValueLatch.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonInputValueLatch.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // TextBoxInstanceStatus
            // 
            this.TextBoxInstanceStatus.Location = new System.Drawing.Point(104, 32);
            this.TextBoxInstanceStatus.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxInstanceStatus.Name = "TextBoxInstanceStatus";
            this.TextBoxInstanceStatus.ReadOnly = true;
            this.TextBoxInstanceStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TextBoxInstanceStatus.Size = new System.Drawing.Size(96, 20);
            this.TextBoxInstanceStatus.TabIndex = 2;
            this.TextBoxInstanceStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxInstanceStatus.UseAnimation = true;
            // 
            // ButtonInstanceGroups
            // 
            this.ButtonInstanceGroups.BackColor = System.Drawing.Color.Transparent;
            this.ButtonInstanceGroups.ButtonText = "Instance Groups (Primary/1/2)";
            this.ButtonInstanceGroups.Clickable = true;
            this.ButtonInstanceGroups.EnableHoverAnimation = false;
            this.ButtonInstanceGroups.EnableMouseButtonActionByKey = true;
            this.ButtonInstanceGroups.FontSizeScale = 1F;
            this.ButtonInstanceGroups.HoverAnimationRate = 30;
            this.ButtonInstanceGroups.IsVirtualDisabled = false;
            this.ButtonInstanceGroups.Location = new System.Drawing.Point(4, 88);
            this.ButtonInstanceGroups.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonInstanceGroups.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonInstanceGroups.Name = "ButtonInstanceGroups";
            this.ButtonInstanceGroups.ProgressAnimationRate = 4;
            this.ButtonInstanceGroups.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ButtonInstanceGroups.ShowFocus = true;
            this.ButtonInstanceGroups.ShowProgressAnimation = false;
            this.ButtonInstanceGroups.ShowProgressAnimationVertical = false;
            this.ButtonInstanceGroups.Size = new System.Drawing.Size(196, 24);
            this.ButtonInstanceGroups.TabIndex = 9;
            this.ButtonInstanceGroups.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonInstanceGroups.TextMargin = 4;
            this.ButtonInstanceGroups.TextXOffset = 0;
            this.ButtonInstanceGroups.TextYOffset = 0;
            this.ButtonInstanceGroups.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonInstanceGroups.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // ButtonInstanceEnabled
            // 
            this.ButtonInstanceEnabled.BackColor = System.Drawing.Color.Transparent;
            this.ButtonInstanceEnabled.ButtonText = "Inst. Enabled";
            this.ButtonInstanceEnabled.Clickable = true;
            this.ButtonInstanceEnabled.EnableHoverAnimation = false;
            this.ButtonInstanceEnabled.EnableMouseButtonActionByKey = true;
            this.ButtonInstanceEnabled.FontSizeScale = 1F;
            this.ButtonInstanceEnabled.HoverAnimationRate = 30;
            this.ButtonInstanceEnabled.IsVirtualDisabled = false;
            this.ButtonInstanceEnabled.Location = new System.Drawing.Point(4, 60);
            this.ButtonInstanceEnabled.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonInstanceEnabled.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonInstanceEnabled.Name = "ButtonInstanceEnabled";
            this.ButtonInstanceEnabled.ProgressAnimationRate = 4;
            this.ButtonInstanceEnabled.ShowFocus = true;
            this.ButtonInstanceEnabled.ShowProgressAnimation = false;
            this.ButtonInstanceEnabled.ShowProgressAnimationVertical = false;
            this.ButtonInstanceEnabled.Size = new System.Drawing.Size(96, 24);
            this.ButtonInstanceEnabled.TabIndex = 5;
            this.ButtonInstanceEnabled.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonInstanceEnabled.TextMargin = 4;
            this.ButtonInstanceEnabled.TextXOffset = 0;
            this.ButtonInstanceEnabled.TextYOffset = 0;
            this.ButtonInstanceEnabled.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonInstanceEnabled.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // ButtonInstanceError
            // 
            this.ButtonInstanceError.BackColor = System.Drawing.Color.Transparent;
            this.ButtonInstanceError.ButtonText = "Inst. Error";
            this.ButtonInstanceError.Clickable = true;
            this.ButtonInstanceError.EnableHoverAnimation = false;
            this.ButtonInstanceError.EnableMouseButtonActionByKey = true;
            this.ButtonInstanceError.FontSizeScale = 1F;
            this.ButtonInstanceError.HoverAnimationRate = 30;
            this.ButtonInstanceError.IsVirtualDisabled = false;
            this.ButtonInstanceError.Location = new System.Drawing.Point(204, 32);
            this.ButtonInstanceError.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonInstanceError.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonInstanceError.Name = "ButtonInstanceError";
            this.ButtonInstanceError.ProgressAnimationRate = 4;
            this.ButtonInstanceError.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ButtonInstanceError.ShowFocus = true;
            this.ButtonInstanceError.ShowProgressAnimation = false;
            this.ButtonInstanceError.ShowProgressAnimationVertical = false;
            this.ButtonInstanceError.Size = new System.Drawing.Size(96, 24);
            this.ButtonInstanceError.TabIndex = 3;
            this.ButtonInstanceError.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonInstanceError.TextMargin = 4;
            this.ButtonInstanceError.TextXOffset = 0;
            this.ButtonInstanceError.TextYOffset = 0;
            this.ButtonInstanceError.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonInstanceError.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // ButtonResolution
            // 
            this.ButtonResolution.BackColor = System.Drawing.Color.Transparent;
            this.ButtonResolution.ButtonText = "Resolution";
            this.ButtonResolution.Clickable = true;
            this.ButtonResolution.EnableHoverAnimation = false;
            this.ButtonResolution.EnableMouseButtonActionByKey = true;
            this.ButtonResolution.FontSizeScale = 1F;
            this.ButtonResolution.HoverAnimationRate = 30;
            this.ButtonResolution.IsVirtualDisabled = false;
            this.ButtonResolution.Location = new System.Drawing.Point(4, 256);
            this.ButtonResolution.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonResolution.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonResolution.Name = "ButtonResolution";
            this.ButtonResolution.ProgressAnimationRate = 4;
            this.ButtonResolution.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ButtonResolution.ShowFocus = false;
            this.ButtonResolution.ShowProgressAnimation = false;
            this.ButtonResolution.ShowProgressAnimationVertical = false;
            this.ButtonResolution.Size = new System.Drawing.Size(96, 24);
            this.ButtonResolution.TabIndex = 21;
            this.ButtonResolution.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonResolution.TextMargin = 4;
            this.ButtonResolution.TextXOffset = 0;
            this.ButtonResolution.TextYOffset = 0;
            this.ButtonResolution.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonResolution.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // ButtonInputValue
            // 
            this.ButtonInputValue.BackColor = System.Drawing.Color.Transparent;
            this.ButtonInputValue.ButtonText = "Input Value";
            this.ButtonInputValue.Clickable = true;
            this.ButtonInputValue.EnableHoverAnimation = false;
            this.ButtonInputValue.EnableMouseButtonActionByKey = true;
            this.ButtonInputValue.FontSizeScale = 1F;
            this.ButtonInputValue.HoverAnimationRate = 30;
            this.ButtonInputValue.IsVirtualDisabled = false;
            this.ButtonInputValue.Location = new System.Drawing.Point(4, 228);
            this.ButtonInputValue.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonInputValue.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonInputValue.Name = "ButtonInputValue";
            this.ButtonInputValue.ProgressAnimationRate = 4;
            this.ButtonInputValue.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ButtonInputValue.ShowFocus = true;
            this.ButtonInputValue.ShowProgressAnimation = false;
            this.ButtonInputValue.ShowProgressAnimationVertical = false;
            this.ButtonInputValue.Size = new System.Drawing.Size(96, 24);
            this.ButtonInputValue.TabIndex = 17;
            this.ButtonInputValue.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonInputValue.TextMargin = 4;
            this.ButtonInputValue.TextXOffset = 0;
            this.ButtonInputValue.TextYOffset = 0;
            this.ButtonInputValue.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonInputValue.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // ButtonInstanceStatus
            // 
            this.ButtonInstanceStatus.BackColor = System.Drawing.Color.Transparent;
            this.ButtonInstanceStatus.ButtonText = "Inst. Status";
            this.ButtonInstanceStatus.Clickable = true;
            this.ButtonInstanceStatus.EnableHoverAnimation = false;
            this.ButtonInstanceStatus.EnableMouseButtonActionByKey = true;
            this.ButtonInstanceStatus.FontSizeScale = 1F;
            this.ButtonInstanceStatus.HoverAnimationRate = 30;
            this.ButtonInstanceStatus.IsVirtualDisabled = false;
            this.ButtonInstanceStatus.Location = new System.Drawing.Point(4, 32);
            this.ButtonInstanceStatus.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonInstanceStatus.MinimumSize = new System.Drawing.Size(0, 24);
            this.ButtonInstanceStatus.Name = "ButtonInstanceStatus";
            this.ButtonInstanceStatus.ProgressAnimationRate = 4;
            this.ButtonInstanceStatus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ButtonInstanceStatus.ShowFocus = true;
            this.ButtonInstanceStatus.ShowProgressAnimation = false;
            this.ButtonInstanceStatus.ShowProgressAnimationVertical = false;
            this.ButtonInstanceStatus.Size = new System.Drawing.Size(96, 24);
            this.ButtonInstanceStatus.TabIndex = 1;
            this.ButtonInstanceStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonInstanceStatus.TextMargin = 4;
            this.ButtonInstanceStatus.TextXOffset = 0;
            this.ButtonInstanceStatus.TextYOffset = 0;
            this.ButtonInstanceStatus.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.ButtonInstanceStatus.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // QueryAllBtn
            // 
            this.QueryAllBtn.BackColor = System.Drawing.Color.Transparent;
            this.QueryAllBtn.ButtonText = "Query all";
            this.QueryAllBtn.Clickable = true;
            this.QueryAllBtn.EnableHoverAnimation = false;
            this.QueryAllBtn.EnableMouseButtonActionByKey = true;
            this.QueryAllBtn.FontSizeScale = 1F;
            this.QueryAllBtn.HoverAnimationRate = 30;
            this.QueryAllBtn.IsVirtualDisabled = false;
            this.QueryAllBtn.Location = new System.Drawing.Point(4, 4);
            this.QueryAllBtn.Margin = new System.Windows.Forms.Padding(2);
            this.QueryAllBtn.MinimumSize = new System.Drawing.Size(0, 24);
            this.QueryAllBtn.Name = "QueryAllBtn";
            this.QueryAllBtn.ProgressAnimationRate = 4;
            this.QueryAllBtn.ShowFocus = true;
            this.QueryAllBtn.ShowProgressAnimation = false;
            this.QueryAllBtn.ShowProgressAnimationVertical = false;
            this.QueryAllBtn.Size = new System.Drawing.Size(396, 24);
            this.QueryAllBtn.TabIndex = 0;
            this.QueryAllBtn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.QueryAllBtn.TextMargin = 4;
            this.QueryAllBtn.TextXOffset = 0;
            this.QueryAllBtn.TextYOffset = 0;
            this.QueryAllBtn.Click += new System.EventHandler(this.ButtonClick_Handler);
            this.QueryAllBtn.DoubleClick += new System.EventHandler(this.ButtonClick_Handler);
            // 
            // cMediator103QueryControl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TextBoxEventPriority);
            this.Controls.Add(this.TextBoxEventScheme);
            this.Controls.Add(this.TextBoxNextFeatureType);
            this.Controls.Add(this.TextBoxFeatureType);
            this.Controls.Add(this.TextBoxEventFilter);
            this.Controls.Add(this.TextBoxInstanceType);
            this.Controls.Add(this.TextBoxInputValueLatch);
            this.Controls.Add(this.ButtonEventPriority);
            this.Controls.Add(this.ButtonEventScheme);
            this.Controls.Add(this.TextBoxPrimaryGroup);
            this.Controls.Add(this.TextBoxInstanceEnabled);
            this.Controls.Add(this.ButtonNextFeatureType);
            this.Controls.Add(this.ButtonFeatureType);
            this.Controls.Add(this.TextBoxResolution);
            this.Controls.Add(this.TextBoxInstanceError);
            this.Controls.Add(this.TextBoxInputValue);
            this.Controls.Add(this.ButtonEventFilter);
            this.Controls.Add(this.ButtonInstanceType);
            this.Controls.Add(this.ButtonInputValueLatch);
            this.Controls.Add(this.TextBoxInstanceStatus);
            this.Controls.Add(this.ButtonInstanceGroups);
            this.Controls.Add(this.ButtonInstanceEnabled);
            this.Controls.Add(this.ButtonInstanceError);
            this.Controls.Add(this.ButtonResolution);
            this.Controls.Add(this.ButtonInputValue);
            this.Controls.Add(this.ButtonInstanceStatus);
            this.Controls.Add(this.QueryAllBtn);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediator103QueryControl2";
            this.Size = new System.Drawing.Size(404, 340);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// InitializeComponent gives these buttons the Name strings that ButtonClick_Handler
        /// compares against. Renaming a button there changes which branch its click reaches.
        /// </summary>
        private SkinDesign.PelvoLia.Button.cButton QueryAllBtn;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxInstanceStatus;
        private SkinDesign.PelvoLia.Button.cButton ButtonInstanceStatus;
        private SkinDesign.PelvoLia.Button.cButton ButtonInputValue;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxInputValue;
        private SkinDesign.PelvoLia.Button.cButton ButtonResolution;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxResolution;
        private SkinDesign.PelvoLia.Button.cButton ButtonInstanceEnabled;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxInstanceEnabled;
        private SkinDesign.PelvoLia.Button.cButton ButtonInstanceGroups;
        /// <summary>
        /// Despite its name, this box shows all three groups, primary, 1 and 2, and is sized 196
        /// wide to fit them.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxPrimaryGroup;
        private SkinDesign.PelvoLia.Button.cButton ButtonInputValueLatch;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxInputValueLatch;
        private SkinDesign.PelvoLia.Button.cButton ButtonInstanceType;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxInstanceType;
        private SkinDesign.PelvoLia.Button.cButton ButtonEventFilter;
        /// <summary>
        /// This box shows either one six-digit hex value or three bracketed parts, depending on
        /// whether all three stored bytes are valid answers.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxEventFilter;
        private SkinDesign.PelvoLia.Button.cButton ButtonFeatureType;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxFeatureType;
        private SkinDesign.PelvoLia.Button.cButton ButtonInstanceError;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxInstanceError;
        /// <summary>
        /// This button and TextBoxNextFeatureType below handle QUERY_NEXT_FEATURE_TYPE, which is
        /// sent and displayed separately from QUERY_FEATURE_TYPE.
        /// </summary>
        private SkinDesign.PelvoLia.Button.cButton ButtonNextFeatureType;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxNextFeatureType;
        private SkinDesign.PelvoLia.Button.cButton ButtonEventScheme;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxEventScheme;
        private SkinDesign.PelvoLia.Button.cButton ButtonEventPriority;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxEventPriority;
    }
}
