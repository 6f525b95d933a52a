/*
 * Provides a WinForms panel for sending DALI arc-power commands. Its slider, text box and level
 * buttons all set one shared level byte and route it through send_arc_power_level. That method
 * sends a DAPC only while no earlier DAPC is still unanswered; otherwise it flags a pending send.
 * AnswerCallback releases that hold when the DAPC answer arrives, and a one-second timer releases
 * it if no answer comes. The remaining buttons each send one fixed command through
 * send_single_command and leave the level untouched.
 */
using System;
using System.Windows.Forms;

using ProbitConstants.DALI;
using ProbitConstants.DALI.Constants2;

using SupportLibrary.LimitedText;
using SkinDesign.PelvoLia.Button;
using SkinDesign.PelvoLia.GroupBox;
using SkinDesign.PelvoLia.Slider;

namespace ProbitBench.Mediator2.Controls
{
    /// <summary>
    /// Mediator für ArcPower-Kommandos
    /// </summary>
    internal class cMediatorArcPowerControl : aMediatorControl
    {
        /// <summary>
        /// Counted in ticks of m_seconds_timer, which fires once per second, so this is how many
        /// ticks the DAPC answer may take before the hold is dropped.
        /// </summary>
        private const int TIMEOUT_TIME = 2; //Sekunden

        /// <summary>
        /// Aktueller Wert des ArcPowerLevels (0...255)
        /// </summary>
        private byte m_arc_power_level = 254;

        /// <summary>
        /// Ist die Variable gesetzt dann wird nach einer gewissen Zeit das DAPC Kommando vom Mediator ausgesendet
        /// </summary>
        private bool m_dapc_send = false;

        /// <summary>
        /// Ist die Variable gesetzt, dann wurde ein DAPC Kommando ausgesendet (und eine Antwort steht noch aus) -> wird benötigt um ein schnelles durchsenden vom DAPC zu verhindern 
        /// und den SDRS Response nicht zu überlasten
        /// </summary>
        private bool m_dapc_sending = false;

        /// <summary>
        /// Eine gesetzte Variable steht für einen Timeout nach x Sekunden
        /// </summary>
        private uint? m_timeout_counter = null;

        /// <summary>
        /// BoundsChecking für die Textbox
        /// </summary>
        private cInt32LimitedText m_arc_power_level_limiter;

        /// <summary>
        /// Its 1000 ms tick is the only thing that advances m_timeout_counter, so the timeout has
        /// one-second resolution.
        /// </summary>
        private System.Windows.Forms.Timer m_seconds_timer = new Timer();

        /// <summary>
        /// Only read in Dispose; InitializeComponent below never assigns it, so it stays null in
        /// this class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private cSlider SliderArcPowerLevel;
        public cButton b_Level0;
        public cButton b_MASK;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxArcPowerLevel;
        private cButton b_Off;
        private cButton b_On_and_Step_Up;
        private cButton b_Step_Down_and_Off;
        private cButton b_Recall_Min_Level;
        private cButton b_Recall_Max_Level;
        private cButton b_Step_Down;
        private cButton b_Step_Up;
        private cButton b_Down;
        private cButton b_Up;
        private cButton cButton1;
        private cButton cButton2;
        private cButton cButton3;
        private cButton cButton4;
        private cButton cButton5;
        private cButton cButton6;
        private cButton cButton7;
        private cButton cButton8;
        private cButton cButton9;
        private cButton cButton10;
        private cButton cButton11;
        private cButton cButton12;
        private cButton cButton13;
        private cButton cButton14;
        private cButton cButton15;
        private cButton cButton16;
        public cButton b_Level254;
        private cGroupBox SceneGroup;
        public cButton b_Level1;
        public cButton b_last_active_level;
        private cButton b_Continuous_Up;
        private cButton b_Continuous_Down;

        /// <summary>
        /// Initialisierung
        /// </summary>
        public cMediatorArcPowerControl()
        {
            //Timer initialisieren
            m_seconds_timer.Stop();
            // One tick per second matches TIMEOUT_TIME being given in seconds.
            m_seconds_timer.Interval = 1000;
            m_seconds_timer.Tick+= new EventHandler(seconds_timer);
            m_seconds_timer.Start();

            // Must run before the limiter and the PreviewKeyDown hookup, because
            // TextBoxArcPowerLevel is created here.
            InitializeComponent();

            // The bounds 0 and 255 span the whole byte range, which the Enter-key handler relies
            // on when it casts the value to byte. The starting value is the field's 254, the same
            // as the text preset in the designer code.
            m_arc_power_level_limiter = new cInt32LimitedText(this.TextBoxArcPowerLevel, m_arc_power_level, 0, 255);

            //Eventhandler setzen
            TextBoxArcPowerLevel.PreviewKeyDown += new PreviewKeyDownEventHandler(TextBoxArcPowerLevel_PreviewKeyDown);

            // Setting Position in code raises ValueChanged, but the slider has no focus at this
            // point, so that handler sends nothing.
            SliderArcPowerLevel.Position = m_arc_power_level;
        }

        /// <summary>
        /// Called with the result of a sent command. Only a DAPC answer matters here; answers to
        /// any other command leave the throttle state alone.
        /// </summary>
        public void AnswerCallback(Constants.sDRSResult result, int? related_device_type, cCommandElement2 related_command)
        {

            // Both sides are compared as integers, so the match is on the numeric command code.
            if ((int)related_command.m_command == (int)eDALICommand2.DAPC)
            {
                //Answerflag von SDRS ausgelesen
                m_dapc_sending = false;
                //DAPC Sending ist ja nur eine Art Prescaler um das Bus nicht mit zuvielen setArcPower Nachrichten zu drosseln
                //welche zum SDRS versendet bzw. von SDRS als Request wieder zurück zu ProBit kommen. Um die Anzahl der Nachrichten
                //zu drosseln wird deswegen abgewartet, bis das letzte DAPC ausgesendet wurde und die Antwort von SDRD belangt wird...
                //aber nur wenn es keinen Timeout gab ansonsten wird neu versucht.
                stop_timeout();

                // A pending send means the level changed while the last DAPC was still out.
                // Because m_arc_power_level is simply overwritten, only the newest value goes out.
                // For example, if the slider moves 100 → 120 → 140 during one wait, 140 is sent
                // and 120 is never sent.
                if (m_dapc_send)
                {
                    m_dapc_send = false;
                    // Clear the flag first, because send_arc_power_level sets it again if this new
                    // send has to wait.
                    send_arc_power_level(true, true);
                }
            }
        }

        /// <summary>
        /// Setzt die Work-Variable für den ArcPower-Level und versendet diesen.
        /// </summary>
        /// <param name="update_slider">Slider updaten</param>
        /// <param name="update_text_box">Textedit updaten</param>
        private void send_arc_power_level(bool update_slider, bool update_text_box)
        {
            // Callers pass false for the control the value came from, so the text box or slider
            // the user is editing is not overwritten.
            if (update_text_box)
            {
                m_arc_power_level_limiter.Value = m_arc_power_level;
            }

            // Assigning Position raises ValueChanged, and only the focus check in that handler
            // keeps this from sending twice.
            if (update_slider)
            {
                SliderArcPowerLevel.Position = m_arc_power_level;
            }
            
            //Ist noch ein Sending aktiv, dann wird das vermerkt und das Send wird automatisch nach Empfang der Response von SDRS ausgelöst...
            if (!m_dapc_sending)
            {
                //DAPC Aussenden und das Empfangen überwachen daher Statusflag setzen
                m_dapc_sending = true;
                //Aufbereitung für das versenden
                send_single_command(eDALICommand2.DAPC, m_arc_power_level);

                //Zeitfenster für Empfang wird aufgestaptelt
                reset_timeout(TIMEOUT_TIME);
            }
            else
            {
                //versende nachdem das letzte gesendet wurde...
                m_dapc_send = true;
            }
        }

        /// <summary>
        /// Timer Callback
        /// 
        /// Eine gesetzte Variable steht für einen Timeout nach x Sekunden
        /// </summary>
        private void seconds_timer(object s, EventArgs e)
        {
            //Eine gesetzte Variable steht für einen Timeout nach x Sekunden
            if (m_timeout_counter != null)
            {
                //Timer runter zählen wenn Timeout noch nicht 0
                if (m_timeout_counter > 0) m_timeout_counter--;
                //Bei 0 Timeout-Event auslösen
                else
                {
                    // The counter goes back to null before timeout_execute runs, so a timeout
                    // fires once per arming. With TIMEOUT_TIME = 2, the ticks run 2→1, 1→0, then
                    // 0→fires. That is three ticks, which is about two to three seconds depending
                    // on where the timer was in its second.
                    m_timeout_counter = null;
                    timeout_execute();
                }
            }
        }

        /// <summary>
        /// Timeout anhalten (im nächsten Tick passiert nichts)
        /// </summary>
        private void stop_timeout()
        {
            // A null counter is the idle state that seconds_timer skips.
            m_timeout_counter = null;
        }

        /// <summary>
        /// Timeout x sekunden später erneut starten (ein im n Tick löst die Aktion aus...)
        /// </summary>
        /// <param name="timeout_time">Timeout</param>
        private void reset_timeout(uint timeout_time)
        {
            // Re-arming replaces any running count, so each DAPC gets its own full window.
            m_timeout_counter = timeout_time;
        }

        /// <summary>
        /// Diese Funktion wird im Falle eines Timeouts ausgelöst (= Funktion soll aufgeräumt werden, damit es am Bus nicht zu übermäßigem Traffic kommt
        /// </summary>
        private void timeout_execute()
        {
            // Only the in-flight flag is cleared; m_dapc_send is left as it is. After this, the
            // next call to send_arc_power_level sends at once.
            m_dapc_sending = false;
        }
        
        /// <summary>
        /// ArcPowerLevel-Slider
        /// </summary>
        private void SliderArcPowerLevel_ValueChanged(object sender, EventArgs e)
        {
            //Überprüfung ob der Slider Focus parallel zu diesem Event hat - damit werden andere Events abgefangen, welche dieses Event aber eigenständig triggern
            //(in dem die Eigenschaft Position gesetzt wird).
            if (this.SliderArcPowerLevel.ContainsFocus)
            {
                // The slider range is 1..254 (Min and Max in the designer code), so the cast to
                // byte cannot wrap. The text box is refreshed, but the slider is not written back
                // to.
                m_arc_power_level = (byte)SliderArcPowerLevel.Position;
                send_arc_power_level(false, true);
            }
        }

        /// <summary>
        /// Ändert die ArcPowerLevel, wenn ein Wert von 0 bzw. 255 im Slider gesetzt wird
        /// </summary>
        private void SliderArcPowerLevel_Enter(object sender, EventArgs e)
        {
            // The levels 0 and 255 lie outside the slider's 1..254 range, so they are pulled to
            // the nearest end the moment the slider gets focus, and the DAPC is sent. Example:
            // after "DAPC 0" is clicked, focusing the slider sends DAPC 1. Levels 1..254 send
            // nothing here.
            if (m_arc_power_level == 0)
            {
                m_arc_power_level = 1;
                send_arc_power_level(false, true);
            }
            else if (m_arc_power_level == 255)
            {
                m_arc_power_level = 254;
                send_arc_power_level(false, true);
            }
        }

        /// <summary>
        /// Textedit: GetCurrentArcPowerLevel
        /// </summary>
        private int? GetCurrentArcPowerLevel()
        {
            // Nullable: callers must treat null as "no usable number in the box" and skip the
            // send.
            return m_arc_power_level_limiter.Value;
        }

        /// <summary>
        /// Textedit: PreviewKeyDown
        /// </summary>
        private void TextBoxArcPowerLevel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Only the Enter key commits typed text, so typing alone sends no DAPC.
            if (e.KeyCode == Keys.Enter)
            {
                if (GetCurrentArcPowerLevel() != null)
                {
                    // The limiter's bounds of 0..255 make the byte cast exact. The slider is
                    // updated, but the text box is not rewritten while the user is in it.
                    m_arc_power_level = (byte)GetCurrentArcPowerLevel();
                    send_arc_power_level(true, false);
                }
                    
            }
        }

        /// <summary>
        /// Button: b_Off_Click
        /// </summary>
        private void b_Off_Click(object sender, EventArgs e)
        {
            // Fixed commands like this one skip the DAPC throttle entirely and do not change
            // m_arc_power_level, so the slider and text box keep showing the last DAPC level.
            send_single_command(eDALICommand2.OFF);
        }

        /// <summary>
        /// Button: b_Recall_Min_Level_Click
        /// </summary>
        private void b_Recall_Min_Level_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.GOTO_MIN_LEVEL);
        }

        /// <summary>
        /// Button: b_Recall_Max_Level_Click
        /// </summary>
        private void b_Recall_Max_Level_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.GOTO_MAX_LEVEL);
        }

        /// <summary>
        /// Button: b_Up_Click
        /// </summary>
        private void b_Up_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.UP);
        }

        /// <summary>
        /// Button: b_Down_Click
        /// </summary>
        private void b_Down_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.DOWN);
        }

        /// <summary>
        /// Button: b_Continuous_Up_Click
        /// </summary>
        private void b_Continuous_Up_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.CONTINUOUS_UP);
        }

        /// <summary>
        /// Button: b_Continuous_Down_Click
        /// </summary>
        private void b_Continuous_Down_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.CONTINUOUS_DOWN);
        }

        /// <summary>
        /// Button: b_Enable_DAPC_Sequence_Click
        /// </summary>
        private void b_Enable_DAPC_Sequence_Click(object sender, EventArgs e)
        {
            // Goes out at once through send_single_command; the DAPC throttle does not cover it.
            send_single_command(eDALICommand2.ENABLE_DAPC_SEQUENCE);
        }

        /// <summary>
        /// Button: b_Step_Up_Click
        /// </summary>
        private void b_Step_Up_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.STEP_UP);
        }

        /// <summary>
        /// Button: b_Step_Down_Click
        /// </summary>
        private void b_Step_Down_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.STEP_DOWN);
        }

        /// <summary>
        /// Button: b_On_and_Step_Up_Click
        /// </summary>
        private void b_On_and_Step_Up_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.STEP_UP_AND_ON);
        }

        /// <summary>
        /// Button: b_Step_Down_and_Off_Click
        /// </summary>
        private void b_Step_Down_and_Off_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.STEP_DOWN_AND_OFF);
        }

        /// <summary>
        /// Button: b_last_active_level_Click
        /// </summary>
        private void b_last_active_level_Click(object sender, EventArgs e)
        {
            // Like the other fixed commands, the level this produces on the device is not read
            // back into the slider or text box.
            send_single_command(eDALICommand2.GOTO_LAST_ACTIVE_LEVEL);
        }

        /// <summary>
        /// Button: b_Level0_Click
        /// </summary>
        private void b_Level0_Click(object sender, EventArgs e)
        {
            // Level 0 is reachable only through this button or the text box, since the slider
            // stops at 1.
            m_arc_power_level = 0;
            send_arc_power_level(true, true);
        }

        /// <summary>
        /// Button: b_Level1_Click
        /// </summary>
        private void b_Level1_Click(object sender, EventArgs e)
        {
            m_arc_power_level = 1;
            send_arc_power_level(true, true);
        }

        /// <summary>
        /// Button: b_Level254_Click
        /// </summary>
        private void b_Level254_Click(object sender, EventArgs e)
        {
            // Sets the same level the control starts with.
            m_arc_power_level = 254;
            send_arc_power_level(true, true);
        }

        /// <summary>
        /// Button: b_MASK_Click
        /// </summary>
        private void b_MASK_Click(object sender, EventArgs e)
        {
            // 255 is sent as an ordinary DAPC value through the same throttle; the button label
            // calls it stop fade.
            m_arc_power_level = 255;
            send_arc_power_level(true, true);
        }

        /// <summary>
        /// Button: b_gotoscene_x_Click
        /// </summary>
        private void b_gotoscene_x_Click(object sender, EventArgs e)
        {
            // All sixteen scene buttons share this handler, so the scene number has to come from
            // the clicked button itself.
            if (sender != null)
            {
                string s = ((cButton)sender).Text;
                // Any "Scene " prefix is removed from Text before parsing, so both "Scene 5" and
                // "5" give 5.
                s = s.Replace("Scene ", "");

                int x = -1;

                try
                {
                    // A parse failure of any kind is caught, and x becomes -1.
                    x = Convert.ToInt32(s);
                }
                catch
                {
                    x = -1;
                }

                // Only 0..15 map to a GOTO_SCENE command. -1 from a failed parse, or any other
                // number, falls to default and sends nothing.
                switch (x)
                {
                    case 0:
                        send_single_command(eDALICommand2.GOTO_SCENE_0);
                        break;
                    case 1:
                        send_single_command(eDALICommand2.GOTO_SCENE_1);
                        break;
                    case 2:
                        send_single_command(eDALICommand2.GOTO_SCENE_2);
                        break;
                    case 3:
                        send_single_command(eDALICommand2.GOTO_SCENE_3);
                        break;
                    case 4:
                        send_single_command(eDALICommand2.GOTO_SCENE_4);
                        break;
                    case 5:
                        send_single_command(eDALICommand2.GOTO_SCENE_5);
                        break;
                    case 6:
                        send_single_command(eDALICommand2.GOTO_SCENE_6);
                        break;
                    case 7:
                        send_single_command(eDALICommand2.GOTO_SCENE_7);
                        break;
                    case 8:
                        send_single_command(eDALICommand2.GOTO_SCENE_8);
                        break;
                    case 9:
                        send_single_command(eDALICommand2.GOTO_SCENE_9);
                        break;
                    case 10:
                        send_single_command(eDALICommand2.GOTO_SCENE_10);
                        break;
                    case 11:
                        send_single_command(eDALICommand2.GOTO_SCENE_11);
                        break;
                    case 12:
                        send_single_command(eDALICommand2.GOTO_SCENE_12);
                        break;
                    case 13:
                        send_single_command(eDALICommand2.GOTO_SCENE_13);
                        break;
                    case 14:
                        send_single_command(eDALICommand2.GOTO_SCENE_14);
                        break;
                    case 15:
                        send_single_command(eDALICommand2.GOTO_SCENE_15);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null in this class, so in practice only the base Dispose runs here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and event wiring. Every button has both Click and DoubleClick attached
        /// to the same handler. The slider's Min 1 and Max 254 set the range that its handlers
        /// depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.b_Level1 = new cButton();
            this.SceneGroup = new cGroupBox();
            this.cButton1 = new cButton();
            this.cButton16 = new cButton();
            this.cButton9 = new cButton();
            this.cButton8 = new cButton();
            this.cButton2 = new cButton();
            this.cButton15 = new cButton();
            this.cButton10 = new cButton();
            this.cButton7 = new cButton();
            this.cButton3 = new cButton();
            this.cButton14 = new cButton();
            this.cButton11 = new cButton();
            this.cButton6 = new cButton();
            this.cButton4 = new cButton();
            this.cButton13 = new cButton();
            this.cButton12 = new cButton();
            this.cButton5 = new cButton();
            this.b_Off = new cButton();
            this.b_On_and_Step_Up = new cButton();
            this.b_Step_Down_and_Off = new cButton();
            this.b_Recall_Min_Level = new cButton();
            this.b_Recall_Max_Level = new cButton();
            this.b_Step_Down = new cButton();
            this.b_Step_Up = new cButton();
            this.b_Down = new cButton();
            this.b_Up = new cButton();
            this.TextBoxArcPowerLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.b_MASK = new cButton();
            this.b_Level254 = new cButton();
            this.b_last_active_level = new cButton();
            this.b_Level0 = new cButton();
            this.SliderArcPowerLevel = new cSlider();
            this.b_Continuous_Up = new cButton();
            this.b_Continuous_Down = new cButton();
            this.SceneGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // b_Level1
            // 
            this.b_Level1.BackColor = System.Drawing.Color.Transparent;
            this.b_Level1.ButtonText = "DAPC 1";
            this.b_Level1.Clickable = true;
            this.b_Level1.EnableHoverAnimation = false;
            this.b_Level1.EnableMouseButtonActionByKey = true;
            this.b_Level1.FontSizeScale = 1F;
            this.b_Level1.HoverAnimationRate = 30;
            this.b_Level1.IsVirtualDisabled = false;
            this.b_Level1.Location = new System.Drawing.Point(71, 32);
            this.b_Level1.Margin = new System.Windows.Forms.Padding(2);
            this.b_Level1.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Level1.Name = "b_Level1";
            this.b_Level1.ProgressAnimationRate = 4;
            this.b_Level1.ShowFocus = true;
            this.b_Level1.ShowProgressAnimation = false;
            this.b_Level1.ShowProgressAnimationVertical = false;
            this.b_Level1.Size = new System.Drawing.Size(62, 24);
            this.b_Level1.TabIndex = 4;
            this.b_Level1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Level1.TextMargin = 4;
            this.b_Level1.TextXOffset = 0;
            this.b_Level1.TextYOffset = 0;
            this.b_Level1.Click += new System.EventHandler(this.b_Level1_Click);
            this.b_Level1.DoubleClick += new System.EventHandler(this.b_Level1_Click);
            // 
            // SceneGroup
            // 
            this.SceneGroup.ClipBoxLength = 7;
            this.SceneGroup.Controls.Add(this.cButton1);
            this.SceneGroup.Controls.Add(this.cButton16);
            this.SceneGroup.Controls.Add(this.cButton9);
            this.SceneGroup.Controls.Add(this.cButton8);
            this.SceneGroup.Controls.Add(this.cButton2);
            this.SceneGroup.Controls.Add(this.cButton15);
            this.SceneGroup.Controls.Add(this.cButton10);
            this.SceneGroup.Controls.Add(this.cButton7);
            this.SceneGroup.Controls.Add(this.cButton3);
            this.SceneGroup.Controls.Add(this.cButton14);
            this.SceneGroup.Controls.Add(this.cButton11);
            this.SceneGroup.Controls.Add(this.cButton6);
            this.SceneGroup.Controls.Add(this.cButton4);
            this.SceneGroup.Controls.Add(this.cButton13);
            this.SceneGroup.Controls.Add(this.cButton12);
            this.SceneGroup.Controls.Add(this.cButton5);
            this.SceneGroup.FullBoxDrawing = false;
            this.SceneGroup.Location = new System.Drawing.Point(84, 154);
            this.SceneGroup.Margin = new System.Windows.Forms.Padding(2);
            this.SceneGroup.MinimumSize = new System.Drawing.Size(16, 8);
            this.SceneGroup.Name = "SceneGroup";
            this.SceneGroup.Size = new System.Drawing.Size(316, 70);
            this.SceneGroup.TabIndex = 18;
            this.SceneGroup.TabStop = false;
            this.SceneGroup.Text = "Go to Scene";
            this.SceneGroup.TitleMiddlePosition = true;
            this.SceneGroup.TitleVerticalOffset = 0;
            // 
            // cButton1
            // 
            this.cButton1.BackColor = System.Drawing.Color.Transparent;
            this.cButton1.ButtonText = "0";
            this.cButton1.Clickable = true;
            this.cButton1.EnableHoverAnimation = false;
            this.cButton1.EnableMouseButtonActionByKey = true;
            this.cButton1.FontSizeScale = 1F;
            this.cButton1.HoverAnimationRate = 30;
            this.cButton1.IsVirtualDisabled = false;
            this.cButton1.Location = new System.Drawing.Point(0, 18);
            this.cButton1.Margin = new System.Windows.Forms.Padding(2);
            this.cButton1.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton1.Name = "cButton1";
            this.cButton1.ProgressAnimationRate = 4;
            this.cButton1.ShowFocus = true;
            this.cButton1.ShowProgressAnimation = false;
            this.cButton1.ShowProgressAnimationVertical = false;
            this.cButton1.Size = new System.Drawing.Size(36, 24);
            this.cButton1.TabIndex = 0;
            this.cButton1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton1.TextMargin = 4;
            this.cButton1.TextXOffset = 0;
            this.cButton1.TextYOffset = 0;
            this.cButton1.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton1.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton16
            // 
            this.cButton16.BackColor = System.Drawing.Color.Transparent;
            this.cButton16.ButtonText = "15";
            this.cButton16.Clickable = true;
            this.cButton16.EnableHoverAnimation = false;
            this.cButton16.EnableMouseButtonActionByKey = true;
            this.cButton16.FontSizeScale = 1F;
            this.cButton16.HoverAnimationRate = 30;
            this.cButton16.IsVirtualDisabled = false;
            this.cButton16.Location = new System.Drawing.Point(280, 46);
            this.cButton16.Margin = new System.Windows.Forms.Padding(2);
            this.cButton16.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton16.Name = "cButton16";
            this.cButton16.ProgressAnimationRate = 4;
            this.cButton16.ShowFocus = true;
            this.cButton16.ShowProgressAnimation = false;
            this.cButton16.ShowProgressAnimationVertical = false;
            this.cButton16.Size = new System.Drawing.Size(36, 24);
            this.cButton16.TabIndex = 15;
            this.cButton16.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton16.TextMargin = 4;
            this.cButton16.TextXOffset = 0;
            this.cButton16.TextYOffset = 0;
            this.cButton16.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton16.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton9
            // 
            this.cButton9.BackColor = System.Drawing.Color.Transparent;
            this.cButton9.ButtonText = "8";
            this.cButton9.Clickable = true;
            this.cButton9.EnableHoverAnimation = false;
            this.cButton9.EnableMouseButtonActionByKey = true;
            this.cButton9.FontSizeScale = 1F;
            this.cButton9.HoverAnimationRate = 30;
            this.cButton9.IsVirtualDisabled = false;
            this.cButton9.Location = new System.Drawing.Point(0, 46);
            this.cButton9.Margin = new System.Windows.Forms.Padding(2);
            this.cButton9.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton9.Name = "cButton9";
            this.cButton9.ProgressAnimationRate = 4;
            this.cButton9.ShowFocus = true;
            this.cButton9.ShowProgressAnimation = false;
            this.cButton9.ShowProgressAnimationVertical = false;
            this.cButton9.Size = new System.Drawing.Size(36, 24);
            this.cButton9.TabIndex = 8;
            this.cButton9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton9.TextMargin = 4;
            this.cButton9.TextXOffset = 0;
            this.cButton9.TextYOffset = 0;
            this.cButton9.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton9.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton8
            // 
            this.cButton8.BackColor = System.Drawing.Color.Transparent;
            this.cButton8.ButtonText = "7";
            this.cButton8.Clickable = true;
            this.cButton8.EnableHoverAnimation = false;
            this.cButton8.EnableMouseButtonActionByKey = true;
            this.cButton8.FontSizeScale = 1F;
            this.cButton8.HoverAnimationRate = 30;
            this.cButton8.IsVirtualDisabled = false;
            this.cButton8.Location = new System.Drawing.Point(280, 18);
            this.cButton8.Margin = new System.Windows.Forms.Padding(2);
            this.cButton8.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton8.Name = "cButton8";
            this.cButton8.ProgressAnimationRate = 4;
            this.cButton8.ShowFocus = true;
            this.cButton8.ShowProgressAnimation = false;
            this.cButton8.ShowProgressAnimationVertical = false;
            this.cButton8.Size = new System.Drawing.Size(36, 24);
            this.cButton8.TabIndex = 7;
            this.cButton8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton8.TextMargin = 4;
            this.cButton8.TextXOffset = 0;
            this.cButton8.TextYOffset = 0;
            this.cButton8.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton8.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton2
            // 
            this.cButton2.BackColor = System.Drawing.Color.Transparent;
            this.cButton2.ButtonText = "1";
            this.cButton2.Clickable = true;
            this.cButton2.EnableHoverAnimation = false;
            this.cButton2.EnableMouseButtonActionByKey = true;
            this.cButton2.FontSizeScale = 1F;
            this.cButton2.HoverAnimationRate = 30;
            this.cButton2.IsVirtualDisabled = false;
            this.cButton2.Location = new System.Drawing.Point(40, 18);
            this.cButton2.Margin = new System.Windows.Forms.Padding(2);
            this.cButton2.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton2.Name = "cButton2";
            this.cButton2.ProgressAnimationRate = 4;
            this.cButton2.ShowFocus = true;
            this.cButton2.ShowProgressAnimation = false;
            this.cButton2.ShowProgressAnimationVertical = false;
            this.cButton2.Size = new System.Drawing.Size(36, 24);
            this.cButton2.TabIndex = 1;
            this.cButton2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton2.TextMargin = 4;
            this.cButton2.TextXOffset = 0;
            this.cButton2.TextYOffset = 0;
            this.cButton2.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton2.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton15
            // 
            this.cButton15.BackColor = System.Drawing.Color.Transparent;
            this.cButton15.ButtonText = "14";
            this.cButton15.Clickable = true;
            this.cButton15.EnableHoverAnimation = false;
            this.cButton15.EnableMouseButtonActionByKey = true;
            this.cButton15.FontSizeScale = 1F;
            this.cButton15.HoverAnimationRate = 30;
            this.cButton15.IsVirtualDisabled = false;
            this.cButton15.Location = new System.Drawing.Point(240, 46);
            this.cButton15.Margin = new System.Windows.Forms.Padding(2);
            this.cButton15.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton15.Name = "cButton15";
            this.cButton15.ProgressAnimationRate = 4;
            this.cButton15.ShowFocus = true;
            this.cButton15.ShowProgressAnimation = false;
            this.cButton15.ShowProgressAnimationVertical = false;
            this.cButton15.Size = new System.Drawing.Size(36, 24);
            this.cButton15.TabIndex = 14;
            this.cButton15.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton15.TextMargin = 4;
            this.cButton15.TextXOffset = 0;
            this.cButton15.TextYOffset = 0;
            this.cButton15.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton15.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton10
            // 
            this.cButton10.BackColor = System.Drawing.Color.Transparent;
            this.cButton10.ButtonText = "9";
            this.cButton10.Clickable = true;
            this.cButton10.EnableHoverAnimation = false;
            this.cButton10.EnableMouseButtonActionByKey = true;
            this.cButton10.FontSizeScale = 1F;
            this.cButton10.HoverAnimationRate = 30;
            this.cButton10.IsVirtualDisabled = false;
            this.cButton10.Location = new System.Drawing.Point(40, 46);
            this.cButton10.Margin = new System.Windows.Forms.Padding(2);
            this.cButton10.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton10.Name = "cButton10";
            this.cButton10.ProgressAnimationRate = 4;
            this.cButton10.ShowFocus = true;
            this.cButton10.ShowProgressAnimation = false;
            this.cButton10.ShowProgressAnimationVertical = false;
            this.cButton10.Size = new System.Drawing.Size(36, 24);
            this.cButton10.TabIndex = 9;
            this.cButton10.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton10.TextMargin = 4;
            this.cButton10.TextXOffset = 0;
            this.cButton10.TextYOffset = 0;
            this.cButton10.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton10.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton7
            // 
            this.cButton7.BackColor = System.Drawing.Color.Transparent;
            this.cButton7.ButtonText = "6";
            this.cButton7.Clickable = true;
            this.cButton7.EnableHoverAnimation = false;
            this.cButton7.EnableMouseButtonActionByKey = true;
            this.cButton7.FontSizeScale = 1F;
            this.cButton7.HoverAnimationRate = 30;
            this.cButton7.IsVirtualDisabled = false;
            this.cButton7.Location = new System.Drawing.Point(240, 18);
            this.cButton7.Margin = new System.Windows.Forms.Padding(2);
            this.cButton7.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton7.Name = "cButton7";
            this.cButton7.ProgressAnimationRate = 4;
            this.cButton7.ShowFocus = true;
            this.cButton7.ShowProgressAnimation = false;
            this.cButton7.ShowProgressAnimationVertical = false;
            this.cButton7.Size = new System.Drawing.Size(36, 24);
            this.cButton7.TabIndex = 6;
            this.cButton7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton7.TextMargin = 4;
            this.cButton7.TextXOffset = 0;
            this.cButton7.TextYOffset = 0;
            this.cButton7.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton7.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton3
            // 
            this.cButton3.BackColor = System.Drawing.Color.Transparent;
            this.cButton3.ButtonText = "2";
            this.cButton3.Clickable = true;
            this.cButton3.EnableHoverAnimation = false;
            this.cButton3.EnableMouseButtonActionByKey = true;
            this.cButton3.FontSizeScale = 1F;
            this.cButton3.HoverAnimationRate = 30;
            this.cButton3.IsVirtualDisabled = false;
            this.cButton3.Location = new System.Drawing.Point(80, 18);
            this.cButton3.Margin = new System.Windows.Forms.Padding(2);
            this.cButton3.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton3.Name = "cButton3";
            this.cButton3.ProgressAnimationRate = 4;
            this.cButton3.ShowFocus = true;
            this.cButton3.ShowProgressAnimation = false;
            this.cButton3.ShowProgressAnimationVertical = false;
            this.cButton3.Size = new System.Drawing.Size(36, 24);
            this.cButton3.TabIndex = 2;
            this.cButton3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton3.TextMargin = 4;
            this.cButton3.TextXOffset = 0;
            this.cButton3.TextYOffset = 0;
            this.cButton3.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton3.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton14
            // 
            this.cButton14.BackColor = System.Drawing.Color.Transparent;
            this.cButton14.ButtonText = "13";
            this.cButton14.Clickable = true;
            this.cButton14.EnableHoverAnimation = false;
            this.cButton14.EnableMouseButtonActionByKey = true;
            this.cButton14.FontSizeScale = 1F;
            this.cButton14.HoverAnimationRate = 30;
            this.cButton14.IsVirtualDisabled = false;
            this.cButton14.Location = new System.Drawing.Point(200, 46);
            this.cButton14.Margin = new System.Windows.Forms.Padding(2);
            this.cButton14.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton14.Name = "cButton14";
            this.cButton14.ProgressAnimationRate = 4;
            this.cButton14.ShowFocus = true;
            this.cButton14.ShowProgressAnimation = false;
            this.cButton14.ShowProgressAnimationVertical = false;
            this.cButton14.Size = new System.Drawing.Size(36, 24);
            this.cButton14.TabIndex = 13;
            this.cButton14.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton14.TextMargin = 4;
            this.cButton14.TextXOffset = 0;
            this.cButton14.TextYOffset = 0;
            this.cButton14.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton14.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton11
            // 
            this.cButton11.BackColor = System.Drawing.Color.Transparent;
            this.cButton11.ButtonText = "10";
            this.cButton11.Clickable = true;
            this.cButton11.EnableHoverAnimation = false;
            this.cButton11.EnableMouseButtonActionByKey = true;
            this.cButton11.FontSizeScale = 1F;
            this.cButton11.HoverAnimationRate = 30;
            this.cButton11.IsVirtualDisabled = false;
            this.cButton11.Location = new System.Drawing.Point(80, 46);
            this.cButton11.Margin = new System.Windows.Forms.Padding(2);
            this.cButton11.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton11.Name = "cButton11";
            this.cButton11.ProgressAnimationRate = 4;
            this.cButton11.ShowFocus = true;
            this.cButton11.ShowProgressAnimation = false;
            this.cButton11.ShowProgressAnimationVertical = false;
            this.cButton11.Size = new System.Drawing.Size(36, 24);
            this.cButton11.TabIndex = 10;
            this.cButton11.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton11.TextMargin = 4;
            this.cButton11.TextXOffset = 0;
            this.cButton11.TextYOffset = 0;
            this.cButton11.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton11.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton6
            // 
            this.cButton6.BackColor = System.Drawing.Color.Transparent;
            this.cButton6.ButtonText = "5";
            this.cButton6.Clickable = true;
            this.cButton6.EnableHoverAnimation = false;
            this.cButton6.EnableMouseButtonActionByKey = true;
            this.cButton6.FontSizeScale = 1F;
            this.cButton6.HoverAnimationRate = 30;
            this.cButton6.IsVirtualDisabled = false;
            this.cButton6.Location = new System.Drawing.Point(200, 18);
            this.cButton6.Margin = new System.Windows.Forms.Padding(2);
            this.cButton6.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton6.Name = "cButton6";
            this.cButton6.ProgressAnimationRate = 4;
            this.cButton6.ShowFocus = true;
            this.cButton6.ShowProgressAnimation = false;
            this.cButton6.ShowProgressAnimationVertical = false;
            this.cButton6.Size = new System.Drawing.Size(36, 24);
            this.cButton6.TabIndex = 5;
            this.cButton6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton6.TextMargin = 4;
            this.cButton6.TextXOffset = 0;
            this.cButton6.TextYOffset = 0;
            this.cButton6.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton6.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton4
            // 
            this.cButton4.BackColor = System.Drawing.Color.Transparent;
            this.cButton4.ButtonText = "3";
            this.cButton4.Clickable = true;
            this.cButton4.EnableHoverAnimation = false;
            this.cButton4.EnableMouseButtonActionByKey = true;
            this.cButton4.FontSizeScale = 1F;
            this.cButton4.HoverAnimationRate = 30;
            this.cButton4.IsVirtualDisabled = false;
            this.cButton4.Location = new System.Drawing.Point(120, 18);
            this.cButton4.Margin = new System.Windows.Forms.Padding(2);
            this.cButton4.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton4.Name = "cButton4";
            this.cButton4.ProgressAnimationRate = 4;
            this.cButton4.ShowFocus = true;
            this.cButton4.ShowProgressAnimation = false;
            this.cButton4.ShowProgressAnimationVertical = false;
            this.cButton4.Size = new System.Drawing.Size(36, 24);
            this.cButton4.TabIndex = 3;
            this.cButton4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton4.TextMargin = 4;
            this.cButton4.TextXOffset = 0;
            this.cButton4.TextYOffset = 0;
            this.cButton4.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton4.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton13
            // 
            this.cButton13.BackColor = System.Drawing.Color.Transparent;
            this.cButton13.ButtonText = "12";
            this.cButton13.Clickable = true;
            this.cButton13.EnableHoverAnimation = false;
            this.cButton13.EnableMouseButtonActionByKey = true;
            this.cButton13.FontSizeScale = 1F;
            this.cButton13.HoverAnimationRate = 30;
            this.cButton13.IsVirtualDisabled = false;
            this.cButton13.Location = new System.Drawing.Point(160, 46);
            this.cButton13.Margin = new System.Windows.Forms.Padding(2);
            this.cButton13.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton13.Name = "cButton13";
            this.cButton13.ProgressAnimationRate = 4;
            this.cButton13.ShowFocus = true;
            this.cButton13.ShowProgressAnimation = false;
            this.cButton13.ShowProgressAnimationVertical = false;
            this.cButton13.Size = new System.Drawing.Size(36, 24);
            this.cButton13.TabIndex = 12;
            this.cButton13.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton13.TextMargin = 4;
            this.cButton13.TextXOffset = 0;
            this.cButton13.TextYOffset = 0;
            this.cButton13.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton13.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton12
            // 
            this.cButton12.BackColor = System.Drawing.Color.Transparent;
            this.cButton12.ButtonText = "11";
            this.cButton12.Clickable = true;
            this.cButton12.EnableHoverAnimation = false;
            this.cButton12.EnableMouseButtonActionByKey = true;
            this.cButton12.FontSizeScale = 1F;
            this.cButton12.HoverAnimationRate = 30;
            this.cButton12.IsVirtualDisabled = false;
            this.cButton12.Location = new System.Drawing.Point(120, 46);
            this.cButton12.Margin = new System.Windows.Forms.Padding(2);
            this.cButton12.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton12.Name = "cButton12";
            this.cButton12.ProgressAnimationRate = 4;
            this.cButton12.ShowFocus = true;
            this.cButton12.ShowProgressAnimation = false;
            this.cButton12.ShowProgressAnimationVertical = false;
            this.cButton12.Size = new System.Drawing.Size(36, 24);
            this.cButton12.TabIndex = 11;
            this.cButton12.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton12.TextMargin = 4;
            this.cButton12.TextXOffset = 0;
            this.cButton12.TextYOffset = 0;
            this.cButton12.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton12.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // cButton5
            // 
            this.cButton5.BackColor = System.Drawing.Color.Transparent;
            this.cButton5.ButtonText = "4";
            this.cButton5.Clickable = true;
            this.cButton5.EnableHoverAnimation = false;
            this.cButton5.EnableMouseButtonActionByKey = true;
            this.cButton5.FontSizeScale = 1F;
            this.cButton5.HoverAnimationRate = 30;
            this.cButton5.IsVirtualDisabled = false;
            this.cButton5.Location = new System.Drawing.Point(160, 18);
            this.cButton5.Margin = new System.Windows.Forms.Padding(2);
            this.cButton5.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton5.Name = "cButton5";
            this.cButton5.ProgressAnimationRate = 4;
            this.cButton5.ShowFocus = true;
            this.cButton5.ShowProgressAnimation = false;
            this.cButton5.ShowProgressAnimationVertical = false;
            this.cButton5.Size = new System.Drawing.Size(36, 24);
            this.cButton5.TabIndex = 4;
            this.cButton5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton5.TextMargin = 4;
            this.cButton5.TextXOffset = 0;
            this.cButton5.TextYOffset = 0;
            this.cButton5.Click += new System.EventHandler(this.b_gotoscene_x_Click);
            this.cButton5.DoubleClick += new System.EventHandler(this.b_gotoscene_x_Click);
            // 
            // b_Off
            // 
            this.b_Off.BackColor = System.Drawing.Color.Transparent;
            this.b_Off.ButtonText = "Off";
            this.b_Off.Clickable = true;
            this.b_Off.EnableHoverAnimation = false;
            this.b_Off.EnableMouseButtonActionByKey = true;
            this.b_Off.FontSizeScale = 1F;
            this.b_Off.HoverAnimationRate = 30;
            this.b_Off.IsVirtualDisabled = false;
            this.b_Off.Location = new System.Drawing.Point(4, 116);
            this.b_Off.Margin = new System.Windows.Forms.Padding(2);
            this.b_Off.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Off.Name = "b_Off";
            this.b_Off.ProgressAnimationRate = 4;
            this.b_Off.ShowFocus = true;
            this.b_Off.ShowProgressAnimation = false;
            this.b_Off.ShowProgressAnimationVertical = false;
            this.b_Off.Size = new System.Drawing.Size(396, 24);
            this.b_Off.TabIndex = 8;
            this.b_Off.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Off.TextMargin = 4;
            this.b_Off.TextXOffset = 0;
            this.b_Off.TextYOffset = 0;
            this.b_Off.Click += new System.EventHandler(this.b_Off_Click);
            this.b_Off.DoubleClick += new System.EventHandler(this.b_Off_Click);
            // 
            // b_On_and_Step_Up
            // 
            this.b_On_and_Step_Up.BackColor = System.Drawing.Color.Transparent;
            this.b_On_and_Step_Up.ButtonText = "On and Step Up";
            this.b_On_and_Step_Up.Clickable = true;
            this.b_On_and_Step_Up.EnableHoverAnimation = false;
            this.b_On_and_Step_Up.EnableMouseButtonActionByKey = true;
            this.b_On_and_Step_Up.FontSizeScale = 1F;
            this.b_On_and_Step_Up.HoverAnimationRate = 30;
            this.b_On_and_Step_Up.IsVirtualDisabled = false;
            this.b_On_and_Step_Up.Location = new System.Drawing.Point(304, 60);
            this.b_On_and_Step_Up.Margin = new System.Windows.Forms.Padding(2);
            this.b_On_and_Step_Up.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_On_and_Step_Up.Name = "b_On_and_Step_Up";
            this.b_On_and_Step_Up.ProgressAnimationRate = 4;
            this.b_On_and_Step_Up.ShowFocus = true;
            this.b_On_and_Step_Up.ShowProgressAnimation = false;
            this.b_On_and_Step_Up.ShowProgressAnimationVertical = false;
            this.b_On_and_Step_Up.Size = new System.Drawing.Size(96, 24);
            this.b_On_and_Step_Up.TabIndex = 15;
            this.b_On_and_Step_Up.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_On_and_Step_Up.TextMargin = 4;
            this.b_On_and_Step_Up.TextXOffset = 0;
            this.b_On_and_Step_Up.TextYOffset = 0;
            this.b_On_and_Step_Up.Click += new System.EventHandler(this.b_On_and_Step_Up_Click);
            this.b_On_and_Step_Up.DoubleClick += new System.EventHandler(this.b_On_and_Step_Up_Click);
            // 
            // b_Step_Down_and_Off
            // 
            this.b_Step_Down_and_Off.BackColor = System.Drawing.Color.Transparent;
            this.b_Step_Down_and_Off.ButtonText = "Step Down and Off";
            this.b_Step_Down_and_Off.Clickable = true;
            this.b_Step_Down_and_Off.EnableHoverAnimation = false;
            this.b_Step_Down_and_Off.EnableMouseButtonActionByKey = true;
            this.b_Step_Down_and_Off.FontSizeScale = 0.9F;
            this.b_Step_Down_and_Off.HoverAnimationRate = 30;
            this.b_Step_Down_and_Off.IsVirtualDisabled = false;
            this.b_Step_Down_and_Off.Location = new System.Drawing.Point(304, 88);
            this.b_Step_Down_and_Off.Margin = new System.Windows.Forms.Padding(2);
            this.b_Step_Down_and_Off.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Step_Down_and_Off.Name = "b_Step_Down_and_Off";
            this.b_Step_Down_and_Off.ProgressAnimationRate = 4;
            this.b_Step_Down_and_Off.ShowFocus = true;
            this.b_Step_Down_and_Off.ShowProgressAnimation = false;
            this.b_Step_Down_and_Off.ShowProgressAnimationVertical = false;
            this.b_Step_Down_and_Off.Size = new System.Drawing.Size(96, 24);
            this.b_Step_Down_and_Off.TabIndex = 16;
            this.b_Step_Down_and_Off.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Step_Down_and_Off.TextMargin = 4;
            this.b_Step_Down_and_Off.TextXOffset = 0;
            this.b_Step_Down_and_Off.TextYOffset = 0;
            this.b_Step_Down_and_Off.Click += new System.EventHandler(this.b_Step_Down_and_Off_Click);
            this.b_Step_Down_and_Off.DoubleClick += new System.EventHandler(this.b_Step_Down_and_Off_Click);
            // 
            // b_Recall_Min_Level
            // 
            this.b_Recall_Min_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_Recall_Min_Level.ButtonText = "Recall Min";
            this.b_Recall_Min_Level.Clickable = true;
            this.b_Recall_Min_Level.EnableHoverAnimation = false;
            this.b_Recall_Min_Level.EnableMouseButtonActionByKey = true;
            this.b_Recall_Min_Level.FontSizeScale = 0.95F;
            this.b_Recall_Min_Level.HoverAnimationRate = 30;
            this.b_Recall_Min_Level.IsVirtualDisabled = false;
            this.b_Recall_Min_Level.Location = new System.Drawing.Point(4, 88);
            this.b_Recall_Min_Level.Margin = new System.Windows.Forms.Padding(2);
            this.b_Recall_Min_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Recall_Min_Level.Name = "b_Recall_Min_Level";
            this.b_Recall_Min_Level.ProgressAnimationRate = 4;
            this.b_Recall_Min_Level.ShowFocus = true;
            this.b_Recall_Min_Level.ShowProgressAnimation = false;
            this.b_Recall_Min_Level.ShowProgressAnimationVertical = false;
            this.b_Recall_Min_Level.Size = new System.Drawing.Size(63, 24);
            this.b_Recall_Min_Level.TabIndex = 7;
            this.b_Recall_Min_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Recall_Min_Level.TextMargin = 4;
            this.b_Recall_Min_Level.TextXOffset = 0;
            this.b_Recall_Min_Level.TextYOffset = 0;
            this.b_Recall_Min_Level.Click += new System.EventHandler(this.b_Recall_Min_Level_Click);
            this.b_Recall_Min_Level.DoubleClick += new System.EventHandler(this.b_Recall_Min_Level_Click);
            // 
            // b_Recall_Max_Level
            // 
            this.b_Recall_Max_Level.BackColor = System.Drawing.Color.Transparent;
            this.b_Recall_Max_Level.ButtonText = "Recall Max";
            this.b_Recall_Max_Level.Clickable = true;
            this.b_Recall_Max_Level.EnableHoverAnimation = false;
            this.b_Recall_Max_Level.EnableMouseButtonActionByKey = true;
            this.b_Recall_Max_Level.FontSizeScale = 0.95F;
            this.b_Recall_Max_Level.HoverAnimationRate = 30;
            this.b_Recall_Max_Level.IsVirtualDisabled = false;
            this.b_Recall_Max_Level.Location = new System.Drawing.Point(4, 60);
            this.b_Recall_Max_Level.Margin = new System.Windows.Forms.Padding(2);
            this.b_Recall_Max_Level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Recall_Max_Level.Name = "b_Recall_Max_Level";
            this.b_Recall_Max_Level.ProgressAnimationRate = 4;
            this.b_Recall_Max_Level.ShowFocus = true;
            this.b_Recall_Max_Level.ShowProgressAnimation = false;
            this.b_Recall_Max_Level.ShowProgressAnimationVertical = false;
            this.b_Recall_Max_Level.Size = new System.Drawing.Size(63, 24);
            this.b_Recall_Max_Level.TabIndex = 6;
            this.b_Recall_Max_Level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Recall_Max_Level.TextMargin = 4;
            this.b_Recall_Max_Level.TextXOffset = 0;
            this.b_Recall_Max_Level.TextYOffset = 0;
            this.b_Recall_Max_Level.Click += new System.EventHandler(this.b_Recall_Max_Level_Click);
            this.b_Recall_Max_Level.DoubleClick += new System.EventHandler(this.b_Recall_Max_Level_Click);
            // 
            // b_Step_Down
            // 
            this.b_Step_Down.BackColor = System.Drawing.Color.Transparent;
            this.b_Step_Down.ButtonText = "Step Down";
            this.b_Step_Down.Clickable = true;
            this.b_Step_Down.EnableHoverAnimation = false;
            this.b_Step_Down.EnableMouseButtonActionByKey = true;
            this.b_Step_Down.FontSizeScale = 1F;
            this.b_Step_Down.HoverAnimationRate = 30;
            this.b_Step_Down.IsVirtualDisabled = false;
            this.b_Step_Down.Location = new System.Drawing.Point(204, 88);
            this.b_Step_Down.Margin = new System.Windows.Forms.Padding(2);
            this.b_Step_Down.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Step_Down.Name = "b_Step_Down";
            this.b_Step_Down.ProgressAnimationRate = 4;
            this.b_Step_Down.ShowFocus = true;
            this.b_Step_Down.ShowProgressAnimation = false;
            this.b_Step_Down.ShowProgressAnimationVertical = false;
            this.b_Step_Down.Size = new System.Drawing.Size(96, 24);
            this.b_Step_Down.TabIndex = 14;
            this.b_Step_Down.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Step_Down.TextMargin = 4;
            this.b_Step_Down.TextXOffset = 0;
            this.b_Step_Down.TextYOffset = 0;
            this.b_Step_Down.Click += new System.EventHandler(this.b_Step_Down_Click);
            this.b_Step_Down.DoubleClick += new System.EventHandler(this.b_Step_Down_Click);
            // 
            // b_Step_Up
            // 
            this.b_Step_Up.BackColor = System.Drawing.Color.Transparent;
            this.b_Step_Up.ButtonText = "Step Up";
            this.b_Step_Up.Clickable = true;
            this.b_Step_Up.EnableHoverAnimation = false;
            this.b_Step_Up.EnableMouseButtonActionByKey = true;
            this.b_Step_Up.FontSizeScale = 1F;
            this.b_Step_Up.HoverAnimationRate = 30;
            this.b_Step_Up.IsVirtualDisabled = false;
            this.b_Step_Up.Location = new System.Drawing.Point(204, 60);
            this.b_Step_Up.Margin = new System.Windows.Forms.Padding(2);
            this.b_Step_Up.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Step_Up.Name = "b_Step_Up";
            this.b_Step_Up.ProgressAnimationRate = 4;
            this.b_Step_Up.ShowFocus = true;
            this.b_Step_Up.ShowProgressAnimation = false;
            this.b_Step_Up.ShowProgressAnimationVertical = false;
            this.b_Step_Up.Size = new System.Drawing.Size(96, 24);
            this.b_Step_Up.TabIndex = 13;
            this.b_Step_Up.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Step_Up.TextMargin = 4;
            this.b_Step_Up.TextXOffset = 0;
            this.b_Step_Up.TextYOffset = 0;
            this.b_Step_Up.Click += new System.EventHandler(this.b_Step_Up_Click);
            this.b_Step_Up.DoubleClick += new System.EventHandler(this.b_Step_Up_Click);
            // 
            // b_Down
            // 
            this.b_Down.BackColor = System.Drawing.Color.Transparent;
            this.b_Down.ButtonText = "Down";
            this.b_Down.Clickable = true;
            this.b_Down.EnableHoverAnimation = false;
            this.b_Down.EnableMouseButtonActionByKey = true;
            this.b_Down.FontSizeScale = 1F;
            this.b_Down.HoverAnimationRate = 30;
            this.b_Down.IsVirtualDisabled = false;
            this.b_Down.Location = new System.Drawing.Point(71, 88);
            this.b_Down.Margin = new System.Windows.Forms.Padding(2);
            this.b_Down.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Down.Name = "b_Down";
            this.b_Down.ProgressAnimationRate = 4;
            this.b_Down.ShowFocus = true;
            this.b_Down.ShowProgressAnimation = false;
            this.b_Down.ShowProgressAnimationVertical = false;
            this.b_Down.Size = new System.Drawing.Size(62, 24);
            this.b_Down.TabIndex = 10;
            this.b_Down.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Down.TextMargin = 4;
            this.b_Down.TextXOffset = 0;
            this.b_Down.TextYOffset = 0;
            this.b_Down.Click += new System.EventHandler(this.b_Down_Click);
            this.b_Down.DoubleClick += new System.EventHandler(this.b_Down_Click);
            // 
            // b_Up
            // 
            this.b_Up.BackColor = System.Drawing.Color.Transparent;
            this.b_Up.ButtonText = "Up";
            this.b_Up.Clickable = true;
            this.b_Up.EnableHoverAnimation = false;
            this.b_Up.EnableMouseButtonActionByKey = true;
            this.b_Up.FontSizeScale = 1F;
            this.b_Up.HoverAnimationRate = 30;
            this.b_Up.IsVirtualDisabled = false;
            this.b_Up.Location = new System.Drawing.Point(71, 60);
            this.b_Up.Margin = new System.Windows.Forms.Padding(2);
            this.b_Up.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Up.Name = "b_Up";
            this.b_Up.ProgressAnimationRate = 4;
            this.b_Up.ShowFocus = true;
            this.b_Up.ShowProgressAnimation = false;
            this.b_Up.ShowProgressAnimationVertical = false;
            this.b_Up.Size = new System.Drawing.Size(62, 24);
            this.b_Up.TabIndex = 9;
            this.b_Up.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Up.TextMargin = 4;
            this.b_Up.TextXOffset = 0;
            this.b_Up.TextYOffset = 0;
            this.b_Up.Click += new System.EventHandler(this.b_Up_Click);
            this.b_Up.DoubleClick += new System.EventHandler(this.b_Up_Click);
            // 
            // TextBoxArcPowerLevel
            // 
            this.TextBoxArcPowerLevel.Location = new System.Drawing.Point(337, 32);
            this.TextBoxArcPowerLevel.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxArcPowerLevel.MaxLength = 3;
            this.TextBoxArcPowerLevel.Name = "TextBoxArcPowerLevel";
            this.TextBoxArcPowerLevel.Size = new System.Drawing.Size(63, 20);
            this.TextBoxArcPowerLevel.TabIndex = 1;
            this.TextBoxArcPowerLevel.Text = "254";
            this.TextBoxArcPowerLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxArcPowerLevel.UseAnimation = true;
            // 
            // b_MASK
            // 
            this.b_MASK.BackColor = System.Drawing.Color.Transparent;
            this.b_MASK.ButtonText = "Stop fade (DAPC 255)";
            this.b_MASK.Clickable = true;
            this.b_MASK.EnableHoverAnimation = false;
            this.b_MASK.EnableMouseButtonActionByKey = true;
            this.b_MASK.FontSizeScale = 1F;
            this.b_MASK.HoverAnimationRate = 30;
            this.b_MASK.IsVirtualDisabled = false;
            this.b_MASK.Location = new System.Drawing.Point(204, 32);
            this.b_MASK.Margin = new System.Windows.Forms.Padding(2);
            this.b_MASK.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_MASK.Name = "b_MASK";
            this.b_MASK.ProgressAnimationRate = 4;
            this.b_MASK.ShowFocus = true;
            this.b_MASK.ShowProgressAnimation = false;
            this.b_MASK.ShowProgressAnimationVertical = false;
            this.b_MASK.Size = new System.Drawing.Size(129, 24);
            this.b_MASK.TabIndex = 2;
            this.b_MASK.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_MASK.TextMargin = 4;
            this.b_MASK.TextXOffset = 0;
            this.b_MASK.TextYOffset = 0;
            this.b_MASK.Click += new System.EventHandler(this.b_MASK_Click);
            this.b_MASK.DoubleClick += new System.EventHandler(this.b_MASK_Click);
            // 
            // b_Level254
            // 
            this.b_Level254.BackColor = System.Drawing.Color.Transparent;
            this.b_Level254.ButtonText = "DAPC 254";
            this.b_Level254.Clickable = true;
            this.b_Level254.EnableHoverAnimation = false;
            this.b_Level254.EnableMouseButtonActionByKey = true;
            this.b_Level254.FontSizeScale = 0.95F;
            this.b_Level254.HoverAnimationRate = 30;
            this.b_Level254.IsVirtualDisabled = false;
            this.b_Level254.Location = new System.Drawing.Point(137, 32);
            this.b_Level254.Margin = new System.Windows.Forms.Padding(2);
            this.b_Level254.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Level254.Name = "b_Level254";
            this.b_Level254.ProgressAnimationRate = 4;
            this.b_Level254.ShowFocus = true;
            this.b_Level254.ShowProgressAnimation = false;
            this.b_Level254.ShowProgressAnimationVertical = false;
            this.b_Level254.Size = new System.Drawing.Size(63, 24);
            this.b_Level254.TabIndex = 3;
            this.b_Level254.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Level254.TextMargin = 4;
            this.b_Level254.TextXOffset = 0;
            this.b_Level254.TextYOffset = 0;
            this.b_Level254.Click += new System.EventHandler(this.b_Level254_Click);
            this.b_Level254.DoubleClick += new System.EventHandler(this.b_Level254_Click);
            // 
            // b_last_active_level
            // 
            this.b_last_active_level.BackColor = System.Drawing.Color.Transparent;
            this.b_last_active_level.ButtonText = "Go to Last Active Level";
            this.b_last_active_level.Clickable = true;
            this.b_last_active_level.EnableHoverAnimation = false;
            this.b_last_active_level.EnableMouseButtonActionByKey = true;
            this.b_last_active_level.FontSizeScale = 1F;
            this.b_last_active_level.HoverAnimationRate = 30;
            this.b_last_active_level.IsVirtualDisabled = false;
            this.b_last_active_level.Location = new System.Drawing.Point(4, 172);
            this.b_last_active_level.Margin = new System.Windows.Forms.Padding(2);
            this.b_last_active_level.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_last_active_level.Name = "b_last_active_level";
            this.b_last_active_level.ProgressAnimationRate = 4;
            this.b_last_active_level.ShowFocus = true;
            this.b_last_active_level.ShowProgressAnimation = false;
            this.b_last_active_level.ShowProgressAnimationVertical = false;
            this.b_last_active_level.Size = new System.Drawing.Size(76, 52);
            this.b_last_active_level.TabIndex = 17;
            this.b_last_active_level.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_last_active_level.TextMargin = 4;
            this.b_last_active_level.TextXOffset = 0;
            this.b_last_active_level.TextYOffset = 0;
            this.b_last_active_level.Click += new System.EventHandler(this.b_last_active_level_Click);
            this.b_last_active_level.DoubleClick += new System.EventHandler(this.b_last_active_level_Click);
            // 
            // b_Level0
            // 
            this.b_Level0.BackColor = System.Drawing.Color.Transparent;
            this.b_Level0.ButtonText = "DAPC 0";
            this.b_Level0.Clickable = true;
            this.b_Level0.EnableHoverAnimation = false;
            this.b_Level0.EnableMouseButtonActionByKey = true;
            this.b_Level0.FontSizeScale = 1F;
            this.b_Level0.HoverAnimationRate = 30;
            this.b_Level0.IsVirtualDisabled = false;
            this.b_Level0.Location = new System.Drawing.Point(4, 32);
            this.b_Level0.Margin = new System.Windows.Forms.Padding(2);
            this.b_Level0.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Level0.Name = "b_Level0";
            this.b_Level0.ProgressAnimationRate = 4;
            this.b_Level0.ShowFocus = true;
            this.b_Level0.ShowProgressAnimation = false;
            this.b_Level0.ShowProgressAnimationVertical = false;
            this.b_Level0.Size = new System.Drawing.Size(63, 24);
            this.b_Level0.TabIndex = 5;
            this.b_Level0.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Level0.TextMargin = 4;
            this.b_Level0.TextXOffset = 0;
            this.b_Level0.TextYOffset = 0;
            this.b_Level0.Click += new System.EventHandler(this.b_Level0_Click);
            this.b_Level0.DoubleClick += new System.EventHandler(this.b_Level0_Click);
            // 
            // SliderArcPowerLevel
            // 
            this.SliderArcPowerLevel.BackColor = System.Drawing.Color.Transparent;
            this.SliderArcPowerLevel.Location = new System.Drawing.Point(4, 3);
            this.SliderArcPowerLevel.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.SliderArcPowerLevel.Max = 254;
            this.SliderArcPowerLevel.Min = 1;
            this.SliderArcPowerLevel.MinimumSize = new System.Drawing.Size(0, 24);
            this.SliderArcPowerLevel.Name = "SliderArcPowerLevel";
            this.SliderArcPowerLevel.Position = 254;
            this.SliderArcPowerLevel.Size = new System.Drawing.Size(396, 24);
            this.SliderArcPowerLevel.TabIndex = 0;
            this.SliderArcPowerLevel.TickStep = 10;
            this.SliderArcPowerLevel.ValueChanged += new System.EventHandler(this.SliderArcPowerLevel_ValueChanged);
            this.SliderArcPowerLevel.Enter += new System.EventHandler(this.SliderArcPowerLevel_Enter);
            // 
            // b_Continuous_Up
            // 
            this.b_Continuous_Up.BackColor = System.Drawing.Color.Transparent;
            this.b_Continuous_Up.ButtonText = "Cont. Up";
            this.b_Continuous_Up.Clickable = true;
            this.b_Continuous_Up.EnableHoverAnimation = false;
            this.b_Continuous_Up.EnableMouseButtonActionByKey = true;
            this.b_Continuous_Up.FontSizeScale = 1F;
            this.b_Continuous_Up.HoverAnimationRate = 30;
            this.b_Continuous_Up.IsVirtualDisabled = false;
            this.b_Continuous_Up.Location = new System.Drawing.Point(137, 60);
            this.b_Continuous_Up.Margin = new System.Windows.Forms.Padding(2);
            this.b_Continuous_Up.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Continuous_Up.Name = "b_Continuous_Up";
            this.b_Continuous_Up.ProgressAnimationRate = 4;
            this.b_Continuous_Up.ShowFocus = true;
            this.b_Continuous_Up.ShowProgressAnimation = false;
            this.b_Continuous_Up.ShowProgressAnimationVertical = false;
            this.b_Continuous_Up.Size = new System.Drawing.Size(63, 24);
            this.b_Continuous_Up.TabIndex = 11;
            this.b_Continuous_Up.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Continuous_Up.TextMargin = 4;
            this.b_Continuous_Up.TextXOffset = 0;
            this.b_Continuous_Up.TextYOffset = 0;
            this.b_Continuous_Up.Click += new System.EventHandler(this.b_Continuous_Up_Click);
            this.b_Continuous_Up.DoubleClick += new System.EventHandler(this.b_Continuous_Up_Click);
            // 
            // b_Continuous_Down
            // 
            this.b_Continuous_Down.BackColor = System.Drawing.Color.Transparent;
            this.b_Continuous_Down.ButtonText = "Cont. Down";
            this.b_Continuous_Down.Clickable = true;
            this.b_Continuous_Down.EnableHoverAnimation = false;
            this.b_Continuous_Down.EnableMouseButtonActionByKey = true;
            this.b_Continuous_Down.FontSizeScale = 0.9F;
            this.b_Continuous_Down.HoverAnimationRate = 30;
            this.b_Continuous_Down.IsVirtualDisabled = false;
            this.b_Continuous_Down.Location = new System.Drawing.Point(137, 88);
            this.b_Continuous_Down.Margin = new System.Windows.Forms.Padding(2);
            this.b_Continuous_Down.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Continuous_Down.Name = "b_Continuous_Down";
            this.b_Continuous_Down.ProgressAnimationRate = 4;
            this.b_Continuous_Down.ShowFocus = true;
            this.b_Continuous_Down.ShowProgressAnimation = false;
            this.b_Continuous_Down.ShowProgressAnimationVertical = false;
            this.b_Continuous_Down.Size = new System.Drawing.Size(63, 24);
            this.b_Continuous_Down.TabIndex = 12;
            this.b_Continuous_Down.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Continuous_Down.TextMargin = 4;
            this.b_Continuous_Down.TextXOffset = 0;
            this.b_Continuous_Down.TextYOffset = 0;
            this.b_Continuous_Down.Click += new System.EventHandler(this.b_Continuous_Down_Click);
            this.b_Continuous_Down.DoubleClick += new System.EventHandler(this.b_Continuous_Down_Click);
            // 
            // cMediatorArcPowerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.b_Level1);
            this.Controls.Add(this.SceneGroup);
            this.Controls.Add(this.b_Off);
            this.Controls.Add(this.b_On_and_Step_Up);
            this.Controls.Add(this.b_Step_Down_and_Off);
            this.Controls.Add(this.b_Recall_Min_Level);
            this.Controls.Add(this.b_Recall_Max_Level);
            this.Controls.Add(this.b_Step_Down);
            this.Controls.Add(this.b_Step_Up);
            this.Controls.Add(this.b_Continuous_Down);
            this.Controls.Add(this.b_Down);
            this.Controls.Add(this.b_Continuous_Up);
            this.Controls.Add(this.b_Up);
            this.Controls.Add(this.TextBoxArcPowerLevel);
            this.Controls.Add(this.b_MASK);
            this.Controls.Add(this.b_Level254);
            this.Controls.Add(this.b_last_active_level);
            this.Controls.Add(this.b_Level0);
            this.Controls.Add(this.SliderArcPowerLevel);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediatorArcPowerControl";
            this.Size = new System.Drawing.Size(404, 228);
            this.SceneGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
