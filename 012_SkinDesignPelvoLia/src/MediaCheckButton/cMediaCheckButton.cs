/*
 * A Windows Forms button that can hold a checked state and paints one of many small vector symbols
 * over its face. The button keeps eight image buffers, indexed by eImageState. InitDrawing tops
 * the list up to eight and renders the four checked looks (indices 4–7): the skin background, an
 * inset panel in the check colour mode's gradient, and a half-transparent wash for the disabled
 * slot. GetCurrentImage maps checked, enabled and button state to one of those buffers.
 * PaintControl runs the base painting and then sends MediaState to one of four drawing methods,
 * which size a symbol box near the top of the client area and fill and outline polygons with
 * brushes and pens kept in shared fields. A left mouse-up toggles Checked through its setter,
 * which acts only while EnableCheckability is set, and every setter that changes check colours or
 * inset must call InitDrawing before Invalidate because those looks are baked into the buffers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

using SkinDesign.PelvoLia.Button;

/// <summary>
/// BravilixControl namespace.
/// </summary>
namespace SkinDesign.PelvoLia.MediaCheckButton
{
    /// <summary>
    /// MediaButton type.
    /// </summary>
    [DefaultEvent("MouseUp")]
    public class cMediaCheckButton : cButton
    {
        #region buffer number

        /// <summary>
        /// Number of buffers.
        /// </summary>
        protected const int NUM_BUFFERS = 8;

        #endregion

        #region image state

        /// <summary>
        /// Enumerates image states.
        /// </summary>
        enum eImageState
        {
            /// <summary>
            /// Each value is used directly as an index into m_control_images. GetCurrentImage
            /// returns 0–3 for an unchecked button and 4–7 for a checked one, and this class draws
            /// only 4–7. NUM_BUFFERS equals the number of values, so adding a state means raising
            /// that constant too.
            /// </summary>
            DISABLED = 0,
            ENABLED_NORMAL = 1,
            ENABLE_PRESSED = 2,
            ENABLED_HOVER = 3,
            /// <summary>
            /// DISABLED_X is the only checked look drawn with the disabled skin design and a
            /// half-alpha wash of the original background over the check panel.
            /// </summary>
            DISABLED_X = 4,
            ENABLED_NORMAL_X = 5,
            ENABLE_PRESSED_X = 6,
            /// <summary>
            /// ENABLED_HOVER_X is also what GetCurrentImage returns for a checked, enabled button
            /// in any button state other than Normal or Pressed.
            /// </summary>
            ENABLED_HOVER_X = 7,
        };

        #endregion

        #region media state

        /// <summary>
        /// Enables media symbols.
        /// </summary>
        public enum eMediaState
        {
            /// <summary>
            /// The values are numbered in order from zero, so None is 0. A freshly created control
            /// therefore has MediaState None and PaintControl draws no symbol until a value is
            /// assigned.
            /// </summary>
            None,
            Play,
            Stop,
            Pause,
            Record,
            Delete,
            Search,
            Power,
            Switch,
            /// <summary>
            /// SwitchInverse uses exactly the same two circles as Switch but swaps which connecting
            /// line is drawn for the checked and unchecked states.
            /// </summary>
            SwitchInverse,
            Refresh,
            Save,
            Load,
            Print,
            Copy,
            Paste,
            /// <summary>
            /// Add and AddTwice share one drawing case in DrawMedia, and AddTwice only adds a bold
            /// "2" label beside the plus sign.
            /// </summary>
            Add,
            AddTwice,
            Remove,
            Transmit,
            /// <summary>
            /// Transmit and TransmitTwice share one drawing case; TransmitTwice draws the arrow
            /// twice at two offsets and adds a "2" label. TransmitMirrored uses the same arrow
            /// flipped to point left.
            /// </summary>
            TransmitTwice,
            TransmitMirrored,
            /// <summary>
            /// The status values are drawn by DrawMedia: StatusUnknown as a "?" string,
            /// StatusActive as two opposed arrows, StatusIdle as a checkmark polygon and
            /// StatusError as the Delete cross moved down by an eighth of the symbol box.
            /// </summary>
            StatusUnknown,
            StatusActive,
            StatusIdle,
            StatusError,

            // Other names the callers use for these symbols.
            normal_state = None,
            /// <summary>
            /// Each alias has the same integer as the symbol it is set to, so a switch on
            /// MediaState reaches that symbol's case and the alias draws exactly that symbol.
            /// Enum.ToString returns one of the names for a shared value without a promise which
            /// one, so callers should not rely on the text of MediaState.
            /// </summary>
            Deactivated = None,
            Middle = Play,
            STOP = Stop,
            eMEDIA_STILL = Stop,
            eMEDIA_OFF = Record,
            BACKWARD = Record,
            eMEDIA_ERASE = Delete,
            FASTBACK = Delete,
            Preceding = Search,
            PowerSupply = Power,
            Plug = Switch,
            NotPlugged = SwitchInverse,
            REFRESH = Refresh,
            SAVE = Save,
            OPEN_FILE = Load,
            eMEDIA_CP = Copy,
            Cross = Remove,
            Send = Transmit,
            SMALL = StatusUnknown,
            SMALL_ACTIVE = StatusActive,
            /// <summary>
            /// SMALL_ACTIVE, SMALL_GREEN_ACTIVE, ALERT_GREEN and OK all equal StatusActive, so all
            /// four draw the same two-arrow symbol with no difference in colour or shape.
            /// </summary>
            SMALL_GREEN_ACTIVE = StatusActive,
            ALERT_GREEN = StatusActive,
            OK = StatusActive,
            SMALL_INACTIVE = StatusIdle,
            PLAYBACK_IDLE = StatusIdle,
            /// <summary>
            /// ALERT_BLINK equals StatusError and draws the same shifted cross; nothing in this
            /// class times or repeats the drawing.
            /// </summary>
            ALERT_BLINK = StatusError,
        };

        /// <summary>
        /// Stores media state.
        /// </summary>
        eMediaState m_media_state;

        /// <summary>
        /// Stores media check-mark state.
        /// </summary>
        bool m_change_check_stated_on_click = true;

        /// <summary>
        /// Media symbol offset.
        /// </summary>
        int m_media_symbol_y_offset;

        #endregion

        #region property MediaState

        /// <summary>
        /// Gets or sets if media symbol.
        /// </summary>
        [
        Category("MediaCheckButton"),
        Description("Shows the media symbol."),
        ]
        public eMediaState MediaState
        {
            get { return m_media_state; }
            // Only Invalidate is needed: symbols are drawn straight onto the paint Graphics in
            // PaintControl on every paint and are not part of any buffered image, so InitDrawing
            // is not called.
            set { m_media_state = value; Invalidate(); }
        }

        #endregion

        #region property MediaSymbolYOffset

        /// <summary>
        /// Gets or sets media symbol offset.
        /// </summary>
        [
        Category("MediaCheckButton"),
        Description("Shows the media symbol y offset."),
        ]
        public int MediaSymbolYOffset
        {
            get { return m_media_symbol_y_offset; }
            // Every drawing method adds this value to the Y of its symbol box, and positive values
            // move the symbol down. Example: at the default 56×48 size the box top goes from 6 to
            // 6 + offset. The value is neither range-checked nor clipped, so a large offset can
            // place the symbol partly or wholly outside the client area.
            set { m_media_symbol_y_offset = value; Invalidate(); }
        }


        #endregion

        #region check button

        #region property EnableCheckability

        /// <summary>
        /// Stores check enables.
        /// </summary>
        private bool m_enable_checkability;

        /// <summary>
        /// Enables the media check button. Therefore the toolstrip
        /// is able to mark a button in selected state if it was
        /// previously clicked.
        /// </summary>
        [
        Category("CheckButton"),
        Description("Enables the checkbox control."),
        ]
        public bool EnableCheckability
        {
            get { return m_enable_checkability; }
            set
            {
                // The equality test keeps repeated assignments of the same value from clearing the
                // check or repainting.
                if (m_enable_checkability != value)
                {
                    m_enable_checkability = value;
                    // Turning checkability off clears the check by writing the field directly
                    // rather than through Checked. ValueChanged is therefore not raised for this
                    // change, even when the button was checked.
                    if (!m_enable_checkability)
                    {
                        // Together with the guard in the Checked setter, this keeps the rule that
                        // m_checked can only be true while m_enable_checkability is true. Turning
                        // checkability back on leaves Checked false until it is assigned.
                        m_checked = false;
                    }
                    // Repaint so GetCurrentImage switches to one of the unchecked buffers.
                    Invalidate();
                }
            }
        }

        #endregion
    
        #region property ChangeCheckStateOnClick

        /// <summary>
        /// Gets or sets change mode.
        /// </summary>
        [
        Category("CheckButton"), 
        Description("Change checkbox state on click."),
        ]
        public bool ChangeCheckStateOnClick
        {
            get { return m_change_check_stated_on_click; }
            set
            {
                // The flag is read only in ButtonMouseLeftUp, where it decides whether a click
                // toggles Checked. Its field initializer makes it true for a new control.
                if (m_change_check_stated_on_click != value)
                {
                    m_change_check_stated_on_click = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region property Checked

        /// <summary>
        /// Stores checked state.
        /// </summary>
        private bool m_checked;

        /// <summary>
        /// Occurs if checkbox state changes.
        /// </summary>
        private EventHandler OnValueChanged;

        /// <summary>
        /// Set the checkbox status. Only available if check mode is enabled.
        /// </summary>
        [
        Category("CheckButton"), 
        Description("Set checkbox status."),
        ]
        public bool Checked
        {
            get { return m_checked; }
            set
            {
                // Both conditions must hold. Assigning the current value does nothing, so
                // ValueChanged fires only on real changes. While EnableCheckability is false every
                // assignment is silently ignored, including the toggle from a click, so Checked
                // stays false.
                if (m_checked != value && m_enable_checkability)
                {
                    m_checked = value;
                    // Handlers receive this control as sender and null instead of an EventArgs
                    // instance, so handlers must not use the second argument.
                    if (OnValueChanged != null)
                    {
                        // The event is raised after the field is updated and before Invalidate, so
                        // a handler that reads Checked sees the new value while the control still
                        // shows the old image.
                        OnValueChanged(this, null);
                    }
                    // Repaint so GetCurrentImage moves between the plain and _X buffers.
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Occurs if checkbox state changes.
        /// </summary>
        [
        Category("CheckButton"), 
        Description("Occurs if checkbox state changes."),
        ]
        public new event EventHandler ValueChanged
        {
            // The new modifier hides the inherited ValueChanged member. Subscribers that hold a
            // cMediaCheckButton reference are added to the private OnValueChanged delegate, which
            // the Checked setter invokes. Code holding the control as the base type subscribes to
            // the inherited event instead and is not notified by the Checked setter.
            add { OnValueChanged += value; }
            remove { OnValueChanged -= value; }
        }

        #endregion

        #endregion

        #region property CheckSizeOffset

        /// <summary>
        /// Stores checkbox size offset.
        /// </summary>
        private int m_check_size_offset;

        /// <summary>
        /// Set the check size offset.
        /// </summary>
        [
        Category("CheckButton"), 
        Description("Set the check size offset."),
        ]
        public int CheckSizeOffset
        {
            get { return m_check_size_offset; }
            set
            {
                // The inset is baked into the checked buffers, so InitDrawing must redraw them
                // before Invalidate; without it the old panel size would keep showing. Example: an
                // offset of 4 on a 56×48 client gives a check panel at (4,4) of 48×40; a negative
                // value inflates the panel beyond the client rectangle.
                if (m_check_size_offset != value)
                {
                    m_check_size_offset = value;
                    InitDrawing();
                    Invalidate();
                }
            }
        }

        #endregion

        #region CheckColorMode

        #region enum eCheckColorMode

        /// <summary>
        /// Enumerates check color mode.
        /// </summary>
        public enum eCheckColorMode
        {
            /// <summary>
            /// DEFAULT is 0, so a mode that was never set uses the default colour pair, which
            /// InitDrawing reloads from the skin. The other four select the fixed colour pairs held
            /// in the fields below, which their public setters can replace.
            /// </summary>
            DEFAULT,
            OK,
            NOT_OK,
            ACTIVITY,
            NEUTRAL,

            // Other names the callers use for these modes.
            MediaStateDependent = DEFAULT,
            /// <summary>
            /// Every alias equals one of the five modes above, for example GREEN, OKIfChecked,
            /// OKNotOK and EXTRA_OK all select the OK pair. No alias adds behaviour, because
            /// CurrentCheckedColorStart and CurrentCheckedColorStop compare only against the five
            /// base values.
            /// </summary>
            Inclined = DEFAULT,
            GREEN = OK,
            OKIfChecked = OK,
            OKNotOK = OK,
            EXTRA_OK = OK,
            RED = NOT_OK,
            eCOLOR_NOT_OK = NOT_OK,
            YELLOW = ACTIVITY,
            Activity = ACTIVITY,
            ActivityMode = ACTIVITY,
            activity_homogeneous = ACTIVITY,
            eCOLOR_ACTIVITY = ACTIVITY,
            Neutral = NEUTRAL,
            NeutralIfChecked = NEUTRAL,
            NeutralRunning = NEUTRAL,
            GroupTab = NEUTRAL
        }

        #endregion

        #region property CurrentCheckedColorStart

        /// <summary>
        /// Gets current check color.
        /// </summary>
        protected virtual Color CurrentCheckedColorStart
        {
            get
            {
                // The mode is checked against the four named modes in order, and anything else
                // falls through to the default start colour. That includes DEFAULT, its aliases
                // and any undefined integer cast to the enum.
                if (m_check_color_mode == eCheckColorMode.OK) return m_ok_checked_color_start;
                else if (m_check_color_mode == eCheckColorMode.NOT_OK) return m_not_ok_checked_color_start;
                else if (m_check_color_mode == eCheckColorMode.ACTIVITY) return m_activity_checked_color_start;
                else if (m_check_color_mode == eCheckColorMode.NEUTRAL) return m_neutral_checked_color_start;
                else return m_default_checked_color_start;
            }
        }

        #endregion

        #region property CurrentCheckedColorStop

        /// <summary>
        /// Gets current check color.
        /// </summary>
        protected virtual Color CurrentCheckedColorStop
        {
            get
            {
                // This uses the same branch order as CurrentCheckedColorStart, so each mode always
                // pairs its own start and stop colours. Both properties are virtual and are read
                // together when the check panel gradient is drawn, so a change to one mapping must
                // be matched in the other.
                if (m_check_color_mode == eCheckColorMode.OK) return m_ok_checked_color_stop;
                else if (m_check_color_mode == eCheckColorMode.NOT_OK) return m_not_ok_checked_color_stop;
                else if (m_check_color_mode == eCheckColorMode.ACTIVITY) return m_activity_checked_color_stop;
                else if (m_check_color_mode == eCheckColorMode.NEUTRAL) return m_neutral_checked_color_stop;
                else return m_default_checked_color_stop;
            }
        }

        #endregion

        #region property CheckColorMode

        /// <summary>
        /// Stores check color mode.
        /// </summary>
        private eCheckColorMode m_check_color_mode = eCheckColorMode.DEFAULT;

        /// <summary>
        /// Stores default check mode color.
        /// </summary>
        protected Color m_default_checked_color_start = Color.Black;

        /// <summary>
        /// Stores default check mode color.
        /// </summary>
        protected Color m_default_checked_color_stop = Color.DarkSlateGray;

        /// <summary>
        /// Stores ok check mode color.
        /// </summary>
        private Color m_ok_checked_color_start = Color.Green;

        /// <summary>
        /// Stores ok check mode color.
        /// </summary>
        private Color m_ok_checked_color_stop = Color.LawnGreen;

        /// <summary>
        /// Stores not ok check mode color.
        /// </summary>
        private Color m_not_ok_checked_color_start = Color.Red;

        /// <summary>
        /// Stores not ok check mode color.
        /// </summary>
        private Color m_not_ok_checked_color_stop = Color.Salmon;

        /// <summary>
        /// Stores activity check mode color.
        /// </summary>
        private Color m_activity_checked_color_start = Color.Yellow;

        /// <summary>
        /// Stores activity check mode color.
        /// </summary>
        private Color m_activity_checked_color_stop = Color.Khaki;

        /// <summary>
        /// Stores neutral check mode color.
        /// </summary>
        private Color m_neutral_checked_color_start = Color.DodgerBlue;

        /// <summary>
        /// Stores neutral check mode color.
        /// </summary>
        private Color m_neutral_checked_color_stop = Color.LightSkyBlue;

        /// <summary>
        /// Set check color mode.
        /// </summary>
        [
        Category("MediaCheckButton"), 
        Description("Set check color mode."),
        ]
        public eCheckColorMode CheckColorMode
        {
            get { return m_check_color_mode; }
            set
            {
                // Unlike most setters in this class there is no equality test. Every assignment,
                // even of the current mode, redraws all four checked buffers through InitDrawing
                // and then repaints.
                m_check_color_mode = value;
                InitDrawing();
                Invalidate();
            }
        }

        /// <summary>
        /// The color is only used if the mode is set to color.
        /// </summary>
        [
        Category("MediaCheckButton"),
        Description("Set checked color in OK mode."),
        ]
        public Color OKCheckedColorStart
        {
            get { return m_ok_checked_color_start; }
            // InitDrawing redraws every checked buffer whatever the current mode is. A new OK
            // colour is therefore stored and redrawn at once, but it only becomes visible when
            // CheckColorMode selects OK or one of its aliases.
            set { m_ok_checked_color_start = value; InitDrawing(); Invalidate(); }
        }

        /// <summary>
        /// The color is only used if the mode is set to color.
        /// </summary>
        [
        Category("MediaCheckButton"),
        Description("Set checked color in OK mode."),
        ]
        public Color OKCheckedColorStop
        {
            get { return m_ok_checked_color_stop; }
            // The stop colour is the second end of the gradient used for the inset check panel,
            // and setting it rebuilds the checked buffers just like the start colour.
            set { m_ok_checked_color_stop = value; InitDrawing(); Invalidate(); }
        }

        /// <summary>
        /// The color is only used if the mode is set to color.
        /// </summary>
        [
        Category("MediaCheckButton"),
        Description("Set checked color in NOT OK mode."),
        ]
        public Color NotOKCheckedColorStart
        {
            get { return m_not_ok_checked_color_start; }
            // The NOT_OK start colour starts out as Red. As with every colour setter here, no
            // equality test is made, so each assignment rebuilds all checked buffers.
            set { m_not_ok_checked_color_start = value; InitDrawing(); Invalidate(); }
        }

        /// <summary>
        /// The color is only used if the mode is set to color.
        /// </summary>
        [
        Category("MediaCheckButton"),
        Description("Set checked color in NOT OK mode."),
        ]
        public Color NotOKCheckedColorStop
        {
            get { return m_not_ok_checked_color_stop; }
            // The NOT_OK stop colour starts out as Salmon and is read only by
            // CurrentCheckedColorStop when the mode is NOT_OK.
            set { m_not_ok_checked_color_stop = value; InitDrawing(); Invalidate(); }
        }

        /// <summary>
        /// The color is only used if the mode is set to color.
        /// </summary>
        [
        Category("MediaCheckButton"),
        Description("Set checked color in ACTIVITY mode."),
        ]
        public Color ActivityCheckedColorStart
        {
            get { return m_activity_checked_color_start; }
            // The ACTIVITY start colour starts out as Yellow. When checked, DrawMediaPower also
            // uses it at alpha 32 for the normal outline of the power, switch and refresh symbols.
            set { m_activity_checked_color_start = value; InitDrawing(); Invalidate(); }
        }

        /// <summary>
        /// The color is only used if the mode is set to color.
        /// </summary>
        [
        Category("MediaCheckButton"),
        Description("Set checked color in ACTIVITY mode."),
        ]
        public Color ActivityCheckedColorStop
        {
            get { return m_activity_checked_color_stop; }
            // The ACTIVITY stop colour starts out as Khaki. When checked, DrawMediaPower also uses
            // it at alpha 32 for the pressed outline of its symbols.
            set { m_activity_checked_color_stop = value; InitDrawing(); Invalidate(); }
        }

        /// <summary>
        /// The color is only used if the mode is set to color.
        /// </summary>
        [
        Category("MediaCheckButton"),
        Description("Set checked color in NEUTRAL mode."),
        ]
        public Color NeutralCheckedColorStart
        {
            get { return m_neutral_checked_color_start; }
            // The NEUTRAL start colour starts out as DodgerBlue and is applied the next time the
            // buffers are drawn, which happens inside this setter.
            set { m_neutral_checked_color_start = value; InitDrawing(); Invalidate(); }
        }

        /// <summary>
        /// The color is only used if the mode is set to color.
        /// </summary>
        [
        Category("MediaCheckButton"),
        Description("Set checked color in NEUTRAL mode."),
        ]
        public Color NeutralCheckedColorStop
        {
            get { return m_neutral_checked_color_stop; }
            // The NEUTRAL stop colour starts out as LightSkyBlue. Like the others, this setter
            // calls InitDrawing before Invalidate because the colour is stored in the checked
            // images, not applied at paint time.
            set { m_neutral_checked_color_stop = value; InitDrawing(); Invalidate(); }
        }

        #endregion

        #endregion

        #region needed drawing variables

        /// <summary>
        /// Brush to fill symbol.
        /// </summary>
        private SolidBrush fill_color = new SolidBrush(Color.White);

        /// <summary>
        /// Pen to draw outline for filled object.
        /// </summary>
        private Pen fill_line_color = new Pen(Color.White);

        /// <summary>
        /// Disabled line colour.
        /// </summary>
        Pen line_color = new Pen(Color.White);

        /// <summary>
        /// Highlighted line colour.
        /// </summary>
        Pen highlight_line_color = new Pen(Color.White);

        /// <summary>
        /// Pressed line colour.
        /// </summary>
        Pen pressed_line_color = new Pen(Color.White);

        /// <summary>
        /// Stores triangle array.
        /// </summary>
        private Point[] triangle = new Point[3];

        /// <summary>
        /// Stores cross array.
        /// </summary>
        private Point[] cross = new Point[12];

        /// <summary>
        /// Stores checkmark array.
        /// </summary>
        private Point[] checkmark = new Point[6];

        /// <summary>
        /// Stores plus sign array.
        /// </summary>
        private Point[] plus = new Point[12];

        /// <summary>
        /// Stores arrow array.
        /// </summary>
        private Point[] arrow = new Point[7];

        /// <summary>
        /// Stores disk array.
        /// </summary>
        private Point[] disk = new Point[9];

        /// <summary>
        /// Stores folder array.
        /// </summary>
        private Point[] folder = new Point[7];

        /// <summary>
        /// Stores folder 2. array.
        /// </summary>
        private Point[] folder2 = new Point[4];

        /// <summary>
        /// Stores printer array.
        /// </summary>
        private PointF[] print = new PointF[8];

        /// <summary>
        /// Stores printer array.
        /// </summary>
        private PointF[] print2 = new PointF[4];

        /// <summary>
        /// Stores printer array.
        /// </summary>
        private PointF[] print3 = new PointF[4];

        /// <summary>
        /// Stores copy array.
        /// </summary>
        private Point[] copy = new Point[5];

        /// <summary>
        /// Stores copy 2. array.
        /// </summary>
        private Point[] copy2 = new Point[5];

        /// <summary>
        /// Stores paste array.
        /// </summary>
        private Point[] paste = new Point[4];

        /// <summary>
        /// Stores paste 2. array.
        /// </summary>
        private Point[] paste2 = new Point[8];

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Initialize all parameter depending on Windows Designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Name = "cMediaCheckButton";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new Size(8, 24);
            this.Size = new System.Drawing.Size(56, 48);
            this.TextAlignment = ContentAlignment.BottomCenter;
            this.TextMargin = 4;

            this.ResumeLayout(false);
        }

        #endregion

        #region constructor

        /// <summary>
        /// Initialize new MediaCheckButton.
        /// </summary>
        public cMediaCheckButton()
              : base()
        {
        }

        #endregion

        #region Init

        /// <summary>
        /// Initialize components.
        /// </summary>
        protected override void Init(bool first_call)
        {
            // base.Init always receives false, whatever this call received.
            base.Init(false);
            // InitializeComponent runs after base.Init, so the name, size, minimum size, text
            // alignment and text margin set there replace any values assigned during the base
            // initialisation.
            InitializeComponent();
            // InitDrawing runs only on the first call, after the size has been set, because
            // DrawCheckButtonBuffer renders at ClientRectangle. After that, the setters and any
            // later InitDrawing calls rebuild the buffers.
            if (first_call) InitDrawing();
        }

        #endregion

        #region InitDrawing

        /// <summary>
        /// Initialize drawing.
        /// </summary>
        protected override void InitDrawing()
        {
            // The base drawing setup runs first, so the image list it fills is what the count
            // below tops up.
            base.InitDrawing();

            // The default check colours follow the current skin's normal text and outline colours.
            // This overwrites the Black and DarkSlateGray initializers every time InitDrawing
            // runs, so the DEFAULT mode tracks skin changes as soon as the buffers are redrawn.
            m_default_checked_color_start = cSkinDesign.CurrentSkin.ButtonDesignNormal.TextColor.Color;
            m_default_checked_color_stop = cSkinDesign.CurrentSkin.ButtonDesignNormal.OutlineColor.Color;

            // AllocateBuffer receives the shortfall between the list and the eight slots
            // eImageState indexes. Example: a list holding 4 buffers gives n = 4; a list already
            // holding 8 gives n = 0.
            int n = NUM_BUFFERS - m_control_images.Count;
            AllocateBuffer(n);
        
            // Only the four checked looks are drawn here. DrawCheckButtonBuffer returns early for
            // an index the list does not reach or a slot that is null, so a missing buffer leaves
            // that look undrawn instead of throwing.
            DrawCheckButtonBuffer(eImageState.DISABLED_X);
            DrawCheckButtonBuffer(eImageState.ENABLED_NORMAL_X);
            DrawCheckButtonBuffer(eImageState.ENABLE_PRESSED_X);
            DrawCheckButtonBuffer(eImageState.ENABLED_HOVER_X);
        }

        #endregion

        #region DrawCheckButtonBuffer

        /// <summary>
        /// Draw check button into buffer.
        /// </summary>
        private void DrawCheckButtonBuffer(eImageState state)
        {
            // The cast gives the list index, for example DISABLED_X = 4. If the list is too short
            // or the slot is empty, the method returns silently; GetCurrentImage later catches the
            // failed lookup or passes the null on.
            if ((int)state >= m_control_images.Count) return;
            if (m_control_images[(int)state] == null) return;
            
            // Drawing goes straight into the buffer's Graphics, so the image persists until the
            // next InitDrawing. Nothing clears it first; each layer below paints over the one
            // before.
            Graphics g = m_control_images[(int)state].Graphics;

            // These quality settings are applied before any of the skin helpers draw into this
            // Graphics and stay set on it afterwards.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            cSkinDesign.cControlColourDesign c;
            // Only DISABLED_X uses the disabled skin design. The three enabled checked slots run
            // the same calls with the normal design, so in this method they differ only by their
            // index.
            if(state == eImageState.DISABLED_X)
                c = cSkinDesign.CurrentSkin.ButtonDesignDisabled.GetCopy();
            else
                c = cSkinDesign.CurrentSkin.ButtonDesignNormal.GetCopy();

            // The skin's own background gradient is saved before c is changed below, because the
            // disabled wash in the third layer needs the original colours.
            Color start_back = c.BackgroundStartColor;
            Color end_back = c.BackgroundStopColor;
            // Layer one fills the whole client rectangle with the skin background.
            cSkinDesign.DrawBackground(g, ClientRectangle, c, false);

            // Layer two replaces the gradient on c with the colours of the current check mode and
            // paints an inset panel.
            c.BackgroundStartColor = this.CurrentCheckedColorStart;
            c.BackgroundStopColor = this.CurrentCheckedColorStop;
            Rectangle check_rect = ClientRectangle;
            // Inflating by the negative offset shrinks the rectangle on all four sides. Example:
            // client 56×48 with offset 6 gives (6,6,44,36); offset 0 covers the whole first layer
            // with the check colours.
            check_rect.Inflate( - m_check_size_offset, - m_check_size_offset);
            cSkinDesign.DrawBackground(g, check_rect, c, false);

            // Layer three, for the disabled slot only, repaints the original skin background over
            // the full rectangle.
            if (state == eImageState.DISABLED_X)
            {
                c.BackgroundStartColor = start_back;
                c.BackgroundStopColor = end_back;
                // Both gradient ends get alpha 128, so the check panel shows through at roughly
                // half strength on a disabled checked button.
                c.BackgroundStartAlpha = 128;
                c.BackgroundStopAlpha = 128;
                cSkinDesign.DrawBackground(g, ClientRectangle, c, false);
            }

            // Highlight and outline are drawn last so they lie on top of every fill, in each of
            // the four states.
            cSkinDesign.DrawHighlight(g, ClientRectangle, c, true);
            cSkinDesign.DrawOutline(g, ClientRectangle, c);
        }

        #endregion

        #region drawing symbols

        #region save / load / print

        /// <summary>
        /// Draw save, load and print symbols.
        /// </summary>
        private void DrawMediaSaveLoadPrint(Graphics g, Rectangle client)
        {
            // Symbols are skipped when the client is 6 pixels or less in either dimension. At such
            // sizes the thirds, fifths and eighths below truncate to zero or near zero.
            if (client.Width > 6 && client.Height > 6)
            {
                cSkinDesign.cControlColourDesign button_design;
                // Colours come from the normal or the disabled skin design depending on
                // EnabledStatus. They are written into the shared brush and pen fields, and each
                // of the four drawing methods sets them again before use, so none relies on values
                // another method left behind.
                if (EnabledStatus) 
                    button_design = cSkinDesign.CurrentSkin.ButtonDesignNormal;
                else
                    button_design = cSkinDesign.CurrentSkin.ButtonDesignDisabled;
                fill_color.Color = button_design.TextColor.Color;

                // These are the three outline choices: the normal pen is the inline colour at
                // alpha 128, the hover pen uses the glow start colour, and the pressed pen uses
                // the full inline colour.
                line_color.Color = Color.FromArgb(128, button_design.InlineColor.Color);
                highlight_line_color.Color = button_design.GlowStartColor;
                pressed_line_color.Color = button_design.InlineColor.Color;
                // Widths for this group are 1.8 for hover and 1.5 for the others.
                // DrawMediaCopyPaste uses much wider pens, so these lines must run before any
                // drawing here.
                highlight_line_color.Width = 1.8f;
                pressed_line_color.Width = 1.5f;
                line_color.Width = 1.5f;

                // Only Save, Load and Print have cases here, matching the states PaintControl
                // sends to this method; any other value draws nothing.
                switch (this.MediaState)
                {
                    case eMediaState.Save:
                        // The symbol box is square, a third of the shorter side. Example: at the
                        // default 56×48 the height is shorter, so wlock = hlock = 16.
                        int wlock = 0;
                        int hlock = 0;
                        if (client.Height < client.Width)
                        {
                            wlock = client.Height / 3;
                            hlock = client.Height / 3;
                        }
                        else
                        {
                            wlock = client.Width / 3;
                            hlock = client.Width / 3;
                        }

                        // The box is centred horizontally. Example: 0 + 28 − 8 gives X = 20.
                        client.X = client.X + client.Width / 2 - wlock / 2;
                        // Y is an eighth of the client height from the top, because
                        // ClientRectangle starts at 0. Example: 48 / 8 = 6, giving the box
                        // (20,6,16,16) before the offset below.
                        client.Y = client.Height / 8;

                        client.Width = wlock;
                        client.Height = hlock;
                        // The Rectangle parameter is a struct passed by value, so moving it here
                        // does not affect the caller's ClientRectangle.
                        client.Offset(0, m_media_symbol_y_offset);

                        // The disk outline is traced clockwise from the top-left. Points 1–4 dip
                        // to half height between the first and last quarter of the width, cutting
                        // a notch, and points 6–7 clip the bottom-right corner by a fifth. Example
                        // with (20,6,16,16): notch (24,6)-(24,14)-(32,14)-(32,6), corner
                        // (36,19)-(33,22).
                        disk[0].X = client.X;
                        disk[0].Y = client.Y;
                        disk[1].X = client.X + client.Width / 4;
                        disk[1].Y = client.Y;
                        disk[2].X = client.X + client.Width / 4;
                        disk[2].Y = client.Y + client.Height / 2;
                        disk[3].X = client.X + client.Width - client.Width / 4;
                        disk[3].Y = client.Y + client.Height / 2;
                        disk[4].X = client.X + client.Width - client.Width / 4;
                        disk[4].Y = client.Y;
                        disk[5].X = client.X + client.Width;
                        disk[5].Y = client.Y;
                        disk[6].X = client.X + client.Width;
                        disk[6].Y = client.Y + client.Height - client.Height / 5;
                        disk[7].X = client.X + client.Width - client.Width / 5;
                        disk[7].Y = client.Y + client.Height;
                        disk[8].X = client.X;
                        disk[8].Y = client.Y + client.Height;

                        // The notch area is filled and outlined separately as a rectangle from
                        // disk[1] to disk[4] and half the box height, so it shows as its own block
                        // inside the notch: (24,6,8,8) in the example.
                        Rectangle disk_rect = new Rectangle();
                        disk_rect.X = disk[1].X;
                        disk_rect.Y = disk[1].Y;
                        disk_rect.Height = client.Height / 2;
                        disk_rect.Width = disk[4].X - disk[1].X;

                        // Fill first and outline afterwards, so the outline is not covered by the
                        // fill.
                        g.FillPolygon(fill_color, disk);
                        g.FillRectangle(fill_color, disk_rect);

                        // The outline pen is picked from m_button_state in the order Hover,
                        // Pressed, otherwise normal. The same three-way choice repeats for every
                        // symbol in this class.
                        if (m_button_state == eButtonState.Hover)
                        {
                            g.DrawPolygon(highlight_line_color, disk);
                            g.DrawRectangle(highlight_line_color, disk_rect);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                        {
                            g.DrawPolygon(pressed_line_color, disk);
                            g.DrawRectangle(pressed_line_color, disk_rect);
                        }
                        else
                        {
                            g.DrawPolygon(line_color, disk);
                            g.DrawRectangle(line_color, disk_rect);
                        }

                        break;

                    case eMediaState.Load:
                        int wunlock = 0;
                        int hunlock = 0;
                        if (client.Height < client.Width)
                        {
                            // On a wide client the Load box is wider and flatter than a square
                            // third. Example: height 48 gives width 16 + 4 = 20 and height 16 − 1
                            // = 15; a tall client falls back to a square third of its width.
                            wunlock = client.Height / 3 + client.Height / 12;
                            hunlock = client.Height / 3 - client.Height / 32;
                        }
                        else
                        {
                            wunlock = client.Width / 3;
                            hunlock = client.Width / 3;
                        }

                        // Example: 0 + 28 − 10 gives X = 18, so the box is (18,6,20,15) before the
                        // offset.
                        client.X = client.X + client.Width / 2 - wunlock / 2;
                        client.Y = client.Height / 8;

                        client.Width = wunlock;
                        client.Height = hunlock;
                        client.Offset(0, m_media_symbol_y_offset);

                        // folder traces the rear outline: a top edge with a tab stepping down a
                        // seventh of the height, a ledge at a third of the height, then a line to
                        // the bottom-left corner. Example with (18,6,20,15):
                        // (18,6),(26,6),(28,8),(33,8),(34,11),(24,11),(18,21).
                        folder[0].X = client.X;
                        folder[0].Y = client.Y;
                        folder[1].X = client.X + client.Width / 2 - client.Width / 10;
                        folder[1].Y = client.Y;
                        folder[2].X = client.X + client.Width / 2 - client.Width / 10 + client.Width / 7;
                        folder[2].Y = client.Y + client.Height / 7;
                        folder[3].X = client.X + client.Width - (client.Width / 2 - client.Width / 4);
                        folder[3].Y = client.Y + client.Height / 7;
                        folder[4].X = client.X + client.Width - (client.Width / 2 - client.Width / 3);
                        folder[4].Y = client.Y + client.Height / 3;
                        folder[5].X = client.X + client.Width / 2 - client.Width / 5;
                        folder[5].Y = client.Y + client.Height / 3;
                        folder[6].X = client.X;
                        folder[6].Y = client.Y + client.Height;

                        // folder2 is the front panel, a slanted quadrilateral from the bottom-left
                        // up to the third-height line, across to the right edge and back down to
                        // the bottom. Example: (18,21),(24,11),(38,11),(32,21).
                        folder2[0].X = client.X;
                        folder2[0].Y = client.Y + client.Height;
                        folder2[1].X = client.X + client.Width / 2 - client.Width / 5;
                        folder2[1].Y = client.Y + client.Height / 3;
                        folder2[2].X = client.X + client.Width;
                        folder2[2].Y = client.Y + client.Height / 3;
                        folder2[3].X = client.X + client.Width - (client.Width / 2 - client.Width / 5);
                        folder2[3].Y = client.Y + client.Height;

                        // The rear outline is filled before the front panel, so the front panel's
                        // fill covers their overlap.
                        g.FillPolygon(fill_color, folder);
                        g.FillPolygon(fill_color, folder2);

                        if (m_button_state == eButtonState.Hover)
                        {
                            g.DrawPolygon(highlight_line_color, folder);
                            g.DrawPolygon(highlight_line_color, folder2);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                        {
                            g.DrawPolygon(pressed_line_color, folder);
                            g.DrawPolygon(pressed_line_color, folder2);
                        }
                        else
                        {
                            g.DrawPolygon(line_color, folder);
                            g.DrawPolygon(line_color, folder2);
                        }

                        break;

                    case eMediaState.Print:
                        int wprint = 0;
                        int hprint = 0;
                        if (client.Height < client.Width)
                        {
                            // Print uses the same flattened box as Load, (18,6,20,15) at the
                            // default size.
                            wprint = client.Height / 3 + client.Height / 12;
                            hprint = client.Height / 3 - client.Height / 32;
                        }
                        else
                        {
                            wprint = client.Width / 3;
                            hprint = client.Width / 3;
                        }

                        client.X = client.X + client.Width / 2 - wprint / 2;
                        client.Y = client.Height / 8;

                        client.Width = wprint;
                        client.Height = hprint;
                        client.Offset(0, m_media_symbol_y_offset);

                        // The conversion to RectangleF lets the fractions below, such as 0.27 of
                        // the height, keep sub-pixel precision in PointF coordinates.
                        RectangleF clientf = (RectangleF)client;

                        // print is the body: a full-width band from 27% to 85% of the box height,
                        // with a notch cut from 20% to 76% of the width up to 68% of the height.
                        // Example with (18,6,20,15): the top edge is at 10.05, the bottom at 18.75
                        // and the notch top at 16.2.
                        print[0].X = clientf.X;
                        print[0].Y = clientf.Y + clientf.Height * 0.27f;
                        print[1].X = clientf.X + clientf.Width;
                        print[1].Y = clientf.Y + clientf.Height * 0.27f;
                        print[2].X = clientf.X + clientf.Width;
                        print[2].Y = clientf.Y + clientf.Height - clientf.Height * 0.15f;
                        print[3].X = clientf.X + clientf.Width - clientf.Width * 0.30f;
                        print[3].Y = clientf.Y + clientf.Height - clientf.Height * 0.15f;
                        print[4].X = clientf.X + clientf.Width - clientf.Width * 0.24f;
                        print[4].Y = clientf.Y + clientf.Height - clientf.Height * 0.32f;
                        print[5].X = clientf.X + clientf.Width * 0.26f;
                        print[5].Y = clientf.Y + clientf.Height - clientf.Height * 0.32f;
                        print[6].X = clientf.X + clientf.Width * 0.20f;
                        print[6].Y = clientf.Y + clientf.Height - clientf.Height * 0.15f;
                        print[7].X = clientf.X;
                        print[7].Y = clientf.Y + clientf.Height - clientf.Height * 0.15f;

                        // print2 is the top part: a trapezoid whose top edge runs from 30% to 75%
                        // of the width and whose bottom edge, a quarter down, runs from 25% to
                        // 70%. client.Height is an int but has the same value as clientf.Height,
                        // so the result is unchanged. Example: (23,9.75),(24,6),(33,6),(32,9.75).
                        print2[0].X = clientf.X + clientf.Width * 0.25f;
                        print2[0].Y = clientf.Y + client.Height * 0.25f;
                        print2[1].X = clientf.X + clientf.Width * 0.30f;
                        print2[1].Y = clientf.Y;
                        print2[2].X = clientf.X + clientf.Width - clientf.Width * 0.25f;
                        print2[2].Y = clientf.Y;
                        print2[3].X = clientf.X + clientf.Width - clientf.Width * 0.30f;
                        print2[3].Y = clientf.Y + client.Height * 0.25f;

                        // print3 is the part under the body: from 70% of the height to the bottom,
                        // 27%–74% wide at its top and 16%–63% at its bottom, so it leans left.
                        // Example: (23.4,16.5),(32.8,16.5),(30.6,21),(21.2,21).
                        print3[0].X = clientf.X + clientf.Width * 0.27f;
                        print3[0].Y = clientf.Y + clientf.Height - clientf.Height * 0.30f;
                        print3[1].X = clientf.X + clientf.Width - clientf.Width * 0.26f;
                        print3[1].Y = clientf.Y + clientf.Height - clientf.Height * 0.30f;
                        print3[2].X = clientf.X + clientf.Width - clientf.Width * 0.37f;
                        print3[2].Y = clientf.Y + clientf.Height;
                        print3[3].X = clientf.X + clientf.Width * 0.16f;
                        print3[3].Y = clientf.Y + clientf.Height;

                        // All three shapes are filled before any outline, so no fill covers an
                        // outline already drawn.
                        g.FillPolygon(fill_color, print);
                        g.FillPolygon(fill_color, print2);
                        g.FillPolygon(fill_color, print3);

                        // Each of the three shapes gets the same pen, chosen by button state as
                        // elsewhere.
                        if (m_button_state == eButtonState.Hover)
                        {
                            g.DrawPolygon(highlight_line_color, print);
                            g.DrawPolygon(highlight_line_color, print2);
                            g.DrawPolygon(highlight_line_color, print3);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                        {
                            g.DrawPolygon(pressed_line_color, print);
                            g.DrawPolygon(pressed_line_color, print2);
                            g.DrawPolygon(pressed_line_color, print3);
                        }
                        else
                        {
                            g.DrawPolygon(line_color, print);
                            g.DrawPolygon(line_color, print2);
                            g.DrawPolygon(line_color, print3);
                        }

                        break;
                }
            }
        }

        #endregion

        #region copy und paste

        /// <summary>
        /// Draw copy and paste button symbols.
        /// </summary>
        private void DrawMediaCopyPaste(Graphics g, Rectangle client)
        {
            // The same 6-pixel minimum applies here as in the other drawing methods.
            if (client.Width > 6 && client.Height > 6)
            {
                cSkinDesign.cControlColourDesign button_design;
                if (EnabledStatus)
                    button_design = cSkinDesign.CurrentSkin.ButtonDesignNormal;
                else
                    button_design = cSkinDesign.CurrentSkin.ButtonDesignDisabled;

                // fill_line_color is used only by this method. The wide state outlines are drawn
                // first, and this thin pen in the text colour then traces the same paths, leaving
                // a coloured halo around lines in the text colour.
                fill_color.Color = button_design.TextColor.Color;
                fill_line_color.Color = button_design.TextColor.Color;
                line_color.Color = Color.FromArgb(128, button_design.InlineColor.Color);
                highlight_line_color.Color = button_design.GlowStartColor;
                pressed_line_color.Color = button_design.InlineColor.Color;
                // The outline widths here (5, 4 and 2) are far wider than in the other methods so
                // the halo shows around the 1.8-pixel lines.
                fill_line_color.Width = 1.8f;
                highlight_line_color.Width = 5f;
                pressed_line_color.Width = 4f;
                line_color.Width = 2f;

                // Only Copy and Paste have cases here, matching what PaintControl sends to this
                // method.
                switch (this.MediaState)
                {
                    case eMediaState.Copy:
                        int wcopy = 0;
                        int hcopy = 0;
                        // The box is a square third of the shorter side, as for Save; the default
                        // size again gives (20,6,16,16).
                        if (client.Height < client.Width)
                        {
                            wcopy = client.Height / 3;
                            hcopy = client.Height / 3;
                        }
                        else
                        {
                            wcopy = client.Width / 3;
                            hcopy = client.Width / 3;
                        }

                        client.X = client.X + client.Width / 2 - wcopy / 2;
                        client.Y = client.Height / 8;

                        client.Width = wcopy;
                        client.Height = hcopy;
                        client.Offset(0, m_media_symbol_y_offset);

                        // copy is the rear sheet as an open path. Points 3 and 4 cut the top-right
                        // corner by a sixth of the width. Example:
                        // (32,22),(20,22),(20,6),(30,6),(32,8).
                        copy[0].X = client.X + client.Width - client.Width / 4;
                        copy[0].Y = client.Y + client.Height;
                        copy[1].X = client.X;
                        copy[1].Y = client.Y + client.Height;
                        copy[2].X = client.X;
                        copy[2].Y = client.Y;
                        copy[3].X = client.X + client.Width - client.Width / 6 - client.Width / 4;
                        copy[3].Y = client.Y;
                        copy[4].X = client.X + client.Width - client.Width / 4;
                        copy[4].Y = client.Y + client.Width / 6;

                        // The rear sheet moves left by an eighth (2 px) and copy2 becomes the
                        // front sheet, moved right by 3/8 and down by a quarter from there. Point
                        // is a struct, so copy2[i] = copy[i] copies the value and offsetting copy2
                        // leaves copy unchanged. Example front sheet:
                        // (36,26),(24,26),(24,10),(34,10),(36,12).
                        for (int i = 0; i < copy.Length; i++)
                        {
                            copy[i].Offset(-client.Width / 8, 0);
                            copy2[i] = copy[i];
                            copy2[i].Offset(client.Width / 4 + client.Width / 8, client.Width / 4);
                        }

                        // The rear sheet's path is trimmed to end where the front sheet begins.
                        // Its bottom end moves to the front's left edge, (24,22), and its right
                        // end drops to the front's top, (30,10), so it reads as a sheet behind.
                        copy[0].X = copy2[2].X;
                        copy[4].Y = copy2[2].Y;
                        
                        // DrawLines leaves the rear path open, while DrawPolygon closes the front
                        // sheet.
                        if (m_button_state == eButtonState.Hover)
                        {
                            g.DrawLines(highlight_line_color, copy);
                            g.DrawPolygon(highlight_line_color, copy2);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                        {
                            g.DrawLines(pressed_line_color, copy);
                            g.DrawPolygon(pressed_line_color, copy2);
                        }
                        else
                        {
                            g.DrawLines(line_color, copy);
                            g.DrawPolygon(line_color, copy2);
                        }

                        // The thin pen in the text colour retraces the rear path over the wide
                        // outline.
                        g.DrawLines(fill_line_color, copy);

                        // Two text lines on the rear sheet sit at a quarter and a half of the box
                        // height, running from a fifth of the width in to one pixel left of the
                        // front sheet. Example: x 21 to 23 at y 10 and 14.
                        g.DrawLine(fill_line_color, copy[2].X + client.Width / 5, 
                            copy[2].Y + client.Height / 4,
                            copy2[2].X - 1, copy[2].Y + client.Height / 4);

                        g.DrawLine(fill_line_color, copy[2].X + client.Width / 5,
                            copy[2].Y + 2 * client.Height / 4,
                            copy2[2].X - 1, copy[2].Y + 2 * client.Height / 4);

                        g.DrawPolygon(fill_line_color, copy2);

                        // Two text lines on the front sheet start a fifth in and stop two fifths
                        // short of its width, minus one. Example: x 27 to 33 at y 14 and 18.
                        g.DrawLine(fill_line_color, copy2[2].X + client.Width / 5,
                            copy2[2].Y + client.Height / 4,
                            copy2[2].X + client.Width - 2 * client.Width / 5 - 1, copy2[2].Y + client.Height / 4);

                        g.DrawLine(fill_line_color, copy2[2].X + client.Width / 5,
                            copy2[2].Y + 2 * client.Height / 4,
                            copy2[2].X + client.Width - 2 * client.Width / 5 - 1, copy2[2].Y + 2 * client.Height / 4);

                        break;

                    // Paste reuses the copy and copy2 arrays for a board and a sheet and adds
                    // paste2 as a solid tab on the board's top edge.
                    case eMediaState.Paste:
                        int wpaste = 0;
                        int hpaste = 0;
                        if (client.Height < client.Width)
                        {
                            wpaste = client.Height / 3;
                            hpaste = client.Height / 3;
                        }
                        else
                        {
                            wpaste = client.Width / 3;
                            hpaste = client.Width / 3;
                        }

                        client.X = client.X + client.Width / 2 - wpaste / 2;
                        client.Y = client.Height / 8;

                        client.Width = wpaste;
                        client.Height = hpaste;
                        client.Offset(0, m_media_symbol_y_offset);

                        // Here copy is the board, a rectangle whose right side stops halfway down
                        // at copy[4]. Example before the shift:
                        // (32,22),(20,22),(20,6),(32,6),(32,14).
                        copy[0].X = client.X + client.Width - client.Width / 4;
                        copy[0].Y = client.Y + client.Height;
                        copy[1].X = client.X;
                        copy[1].Y = client.Y + client.Height;
                        copy[2].X = client.X;
                        copy[2].Y = client.Y;
                        copy[3].X = client.X + client.Width - client.Width / 4;
                        copy[3].Y = client.Y;
                        copy[4].X = client.X + client.Width - client.Width / 4;
                        copy[4].Y = client.Y + client.Height / 2;

                        // The board moves left by an eighth and down by a sixteenth of the box.
                        // Example: (30,23),(18,23),(18,7),(30,7),(30,15).
                        for (int i = 0; i < copy.Length; i++)
                        {
                            copy[i].Offset(-client.Width / 8, client.Height / 16);
                        }

                        // copy2 is rebuilt from the unshifted box with the same cut-corner shape
                        // as in Copy, not copied from the board.
                        copy2[0].X = client.X + client.Width - client.Width / 4;
                        copy2[0].Y = client.Y + client.Height;
                        copy2[1].X = client.X;
                        copy2[1].Y = client.Y + client.Height;
                        copy2[2].X = client.X;
                        copy2[2].Y = client.Y;
                        copy2[3].X = client.X + client.Width - client.Width / 6 - client.Width / 4;
                        copy2[3].Y = client.Y;
                        copy2[4].X = client.X + client.Width - client.Width / 4;
                        copy2[4].Y = client.Y + client.Width / 6;

                        // The sheet moves right by 3/8 of the width and down by a quarter plus a
                        // sixteenth. Example: (38,27),(26,27),(26,11),(36,11),(38,13).
                        for (int i = 0; i < copy2.Length; i++)
                        {
                            copy2[i].Offset(client.Width / 4 + client.Width / 8, client.Width / 4 + client.Height / 16);
                        }

                        // As in Copy, the board's open path is trimmed to meet the sheet: copy[0]
                        // becomes (26,23) and copy[4] becomes (30,11).
                        copy[0].X = copy2[2].X;
                        copy[4].Y = copy2[2].Y;

                        // paste2 is an 8-point outline: a narrow top part an eighth either side of
                        // the centre and a wider base a quarter either side, from an eighth to a
                        // quarter of the height. Example before the shift:
                        // (24,8),(26,8),(26,6),(30,6),(30,8),(32,8),(32,10),(24,10).
                        paste2[0].X = client.X + client.Width / 2 - client.Width / 4;
                        paste2[0].Y = client.Y + client.Height / 8;
                        paste2[1].X = client.X + client.Width / 2 - client.Width / 8;
                        paste2[1].Y = client.Y + client.Height / 8;
                        paste2[2].X = client.X + client.Width / 2 - client.Width / 8;
                        paste2[2].Y = client.Y;
                        paste2[3].X = client.X + client.Width / 2 + client.Width / 8;
                        paste2[3].Y = client.Y;
                        paste2[4].X = client.X + client.Width / 2 + client.Width / 8;
                        paste2[4].Y = client.Y + client.Height / 8;
                        paste2[5].X = client.X + client.Width / 2 + client.Width / 4;
                        paste2[5].Y = client.Y + client.Height / 8;
                        paste2[6].X = client.X + client.Width / 2 + client.Width / 4;
                        paste2[6].Y = client.Y + client.Height / 4;
                        paste2[7].X = client.X + client.Width / 2 - client.Width / 4;
                        paste2[7].Y = client.Y + client.Height / 4;
           
                        // The tab moves left by a quarter and up by an eighth of the width less a
                        // sixteenth of the height. Example: (20,7)…(20,9), centred at x 24 on the
                        // board's top edge at y 7, over a board from x 18 to 30.
                        for (int i = 0; i < paste2.Length; i++)
                        {
                            paste2[i].Offset(-client.Width / 4, -client.Width / 8 + client.Height / 16);
                        }

                        // Board, sheet and tab all get the state outline before the thin retrace,
                        // as in Copy.
                        if (m_button_state == eButtonState.Hover)
                        {
                            g.DrawLines(highlight_line_color, copy);
                            g.DrawPolygon(highlight_line_color, copy2);
                            g.DrawPolygon(highlight_line_color, paste2);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                        {
                            g.DrawLines(pressed_line_color, copy);
                            g.DrawPolygon(pressed_line_color, copy2);
                            g.DrawPolygon(pressed_line_color, paste2);
                        }
                        else
                        {
                            g.DrawLines(line_color, copy);
                            g.DrawPolygon(line_color, copy2);
                            g.DrawPolygon(line_color, paste2);
                        }

                        // The board and sheet are retraced with the thin pen in the text colour,
                        // while the tab is filled solid so it covers its own outline's inner half.
                        g.DrawLines(fill_line_color, copy);
                        g.DrawPolygon(fill_line_color, copy2);
                        g.FillPolygon(fill_color, paste2);

                        // Text lines appear only on the front sheet, using the same fifths as in
                        // Copy. Example: x 29 to 35 at y 15 and 19.
                        g.DrawLine(fill_line_color, copy2[2].X + client.Width / 5,
                            copy2[2].Y + client.Height / 4,
                            copy2[2].X + client.Width - 2 * client.Width / 5 - 1, copy2[2].Y + client.Height / 4);

                        g.DrawLine(fill_line_color, copy2[2].X + client.Width / 5,
                            copy2[2].Y + 2 * client.Height / 4,
                            copy2[2].X + client.Width - 2 * client.Width / 5 - 1, copy2[2].Y + 2 * client.Height / 4);

                        break;
                }
            }
        }

        #endregion

        #region power, refresh

        /// <summary>
        /// Draw power symbol.
        /// </summary>
        private void DrawMediaPower(Graphics g, Rectangle client)
        {
            // The same 6-pixel minimum applies here as in the other drawing methods.
            if (client.Width > 6 && client.Height > 6)
            {
                cSkinDesign.cControlColourDesign button_design;
                if (EnabledStatus) 
                    button_design = cSkinDesign.CurrentSkin.ButtonDesignNormal;
                else
                    button_design = cSkinDesign.CurrentSkin.ButtonDesignDisabled;

                // Brush and pen colours are reset on each call because the fields are shared with
                // the other drawing methods.
                fill_color.Color = button_design.TextColor.Color;
                line_color.Color = Color.FromArgb(128, button_design.InlineColor.Color);
                highlight_line_color.Color = button_design.GlowStartColor;
                pressed_line_color.Color = button_design.InlineColor.Color;
                // When checked, the normal and pressed outline colours become the current check
                // start and stop colours at alpha 32, a faint tint. The hover colour keeps the
                // glow colour, and the symbol fill keeps the text colour.
                if (Checked)
                {
                    line_color.Color = Color.FromArgb(32, this.CurrentCheckedColorStart);
                    pressed_line_color.Color = Color.FromArgb(32, this.CurrentCheckedColorStop);
                }
                // The hover pen width here is 1.75, slightly under the 1.8 used for Save, Load and
                // Print.
                highlight_line_color.Width = 1.75f;
                pressed_line_color.Width = 1.5f;
                line_color.Width = 1.5f;

                // Unlike the other grouped method, the box is computed once for all four cases
                // before the switch. The default size again gives (20,6,16,16).
                int w = 0;
                int h = 0;
                if (client.Height < client.Width)
                {
                    w = client.Height / 3;
                    h = client.Height / 3;
                }
                else
                {
                    w = client.Width / 3;
                    h = client.Width / 3;
                }

                // The Rectangle parameter is a copy, so reshaping it here leaves the caller's
                // ClientRectangle untouched.
                client.X = client.X + client.Width / 2 - w / 2;
                client.Y = client.Height / 8;

                client.Width = w;
                client.Height = h;
                client.Offset(0, m_media_symbol_y_offset);

                // Cases exist only for Power, Switch, SwitchInverse and Refresh, the four states
                // PaintControl sends here.
                switch (this.MediaState)
                {
                    case eMediaState.Power:
                        #region eMediaState.Power

                        // The power symbol drops by a fifth of the box: 16 / 5 = 3, so Y goes from
                        // 6 to 9.
                        client.Offset(0, client.Height / 5);

                        // The stroke width is a sixth of the box (2 px). halfAngle 35 leaves a 70°
                        // gap centred on −90°, the top in GDI+, where angles run clockwise from
                        // the +X axis: start −55°, sweep 290°.
                        int wp = client.Width / 6;
                        float halfAngle = 35.0f;
                        Rectangle rectp = client;
                        Rectangle rectl = client;
                        // rectl is the vertical bar: stroke-wide, half the box tall, centred, with
                        // its top raised an eighth above the box. Example: (27,7,2,8) for the box
                        // (20,9,16,16).
                        rectl.Width = wp;
                        rectl.Height = client.Height / 2;
                        rectl.X = client.X + client.Width / 2 - rectl.Width / 2;
                        rectl.Y = client.Y - client.Height / 8;
                        // The ring is drawn as a thick arc in the fill colour, wp + 0.75 = 2.75 px
                        // wide, along the box outline.
                        g.DrawArc(new Pen(fill_color, Convert.ToSingle(wp) + 0.75f), rectp, -90.0f + halfAngle, 360.0f - 2.0f * halfAngle);
                        // Inflating by half the stroke (1 px) moves the outline arc to the outer
                        // edge of the thick ring.
                        rectp.Inflate(wp / 2, wp / 2);

                        // The outline arc uses the same start and sweep as the ring, so the gap
                        // stays open in the outline too.
                        if (m_button_state == eButtonState.Hover)
                            g.DrawArc(highlight_line_color, rectp, -90.0f + halfAngle, 360.0f - 2.0f * halfAngle);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawArc(pressed_line_color, rectp, -90.0f + halfAngle, 360.0f - 2.0f * halfAngle);
                        else
                        {
                            // When enabled, the normal outline widens to 1.6. The width stays on
                            // the shared pen until the next drawing method resets it to 1.5.
                            if (EnabledStatus) line_color.Width = 1.6f;
                            g.DrawArc(line_color, rectp, -90.0f + halfAngle, 360.0f - 2.0f * halfAngle);
                        }

                        // The bar is filled after the ring so it covers the ring's inner outline
                        // where they meet inside the gap.
                        g.FillRectangle(fill_color, rectl);

                        if (m_button_state == eButtonState.Hover)
                        {
                            // On hover the bar's outline rectangle is grown by one pixel on each
                            // side, so the wider glow line clears the fill.
                            rectl.Inflate(1, 1);
                            g.DrawRectangle(highlight_line_color, rectl);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawRectangle(pressed_line_color, rectl);
                        else
                        {
                            if (EnabledStatus) line_color.Width = 1.6f;
                            g.DrawRectangle(line_color, rectl);
                        }

                        #endregion
                        break;

                    case eMediaState.Switch:
                        #region eMediaState.Switch

                        // The stroke is an eighth of the box (2 px). The two circles are each half
                        // the box size and sit below-left and below-right of the box. Example:
                        // rects (12,14,8,8) and rectss (36,14,8,8) for the box (20,6,16,16).
                        int ws = client.Width / 8;
                        Rectangle rects = client;
                        Rectangle rectss = client;
                        // Switch does not shift the box down; unlike Power and Refresh it keeps
                        // the top at the box's own Y.
                        rects.Width = client.Width / 2;
                        rects.Height = client.Height / 2;
                        rects.X = client.X - rects.Width;
                        rects.Y = (client.Bottom) - client.Height / 2;
                        rectss.Width = client.Width / 2;
                        rectss.Height = client.Height / 2;
                        rectss.X = client.Right;
                        rectss.Y = (client.Bottom) - client.Height / 2;

                        // Each circle is stroked in the fill colour at ws − 0.25 = 1.75 px. It is
                        // then inflated by half the stroke so the state outline runs just outside
                        // it.
                        g.DrawArc(new Pen(fill_color, Convert.ToSingle(ws) - 0.25f), rects, 0.0f, 360.0f);
                        // After inflating, rects is (11,13,10,10) in the example; the line
                        // coordinates below are based on these inflated rectangles.
                        rects.Inflate(ws / 2, ws / 2);

                        // A full 360° sweep closes the circle, so the outline has no gap.
                        if (m_button_state == eButtonState.Hover)
                            g.DrawArc(highlight_line_color, rects, 0.0f, 360.0f);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawArc(pressed_line_color, rects, 0.0f, 360.0f);
                        else
                        {
                            if (EnabledStatus) line_color.Width = 1.6f;
                            g.DrawArc(line_color, rects, 0.0f, 360.0f);
                        }

                        g.DrawArc(new Pen(fill_color, Convert.ToSingle(ws) - 0.25f), rectss, 0.0f, 360.0f);
                        rectss.Inflate(ws / 2, ws / 2);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawArc(highlight_line_color, rectss, 0.0f, 360.0f);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawArc(pressed_line_color, rectss, 0.0f, 360.0f);
                        else
                        {
                            if (EnabledStatus) line_color.Width = 1.6f;
                            g.DrawArc(line_color, rectss, 0.0f, 360.0f);
                        }

                        // When checked, the circles are joined by a horizontal line one pixel
                        // above their centres. Example: (22,17) to (34,17). When unchecked, a
                        // slanted line runs from above the left circle to near the top of the
                        // right one instead.
                        if (Checked)
                        {
                            g.DrawLine(new Pen(fill_color, Convert.ToSingle(ws) - 0.25f),
                                rects.Right + ws / 2, (rects.Top) + rects.Height / 2 - 1,
                                rectss.Left - ws / 2, (rectss.Top) + rectss.Height / 2 - 1);

                            // The hover line is drawn one pixel higher than the filled line, while
                            // the pressed and normal lines overlay it exactly.
                            if (m_button_state == eButtonState.Hover)
                                g.DrawLine(highlight_line_color,
                                    rects.Right + ws / 2, (rects.Top) + rects.Height / 2 - 1 - 1,
                                    rectss.Left - ws / 2, (rectss.Top) + rectss.Height / 2 - 1 - 1);
                            else if (m_button_state == eButtonState.Pressed)
                                g.DrawLine(pressed_line_color,
                                    rects.Right + ws / 2, (rects.Top) + rects.Height / 2 - 1,
                                    rectss.Left - ws / 2, (rectss.Top) + rectss.Height / 2 - 1);
                            else
                            {
                                if (EnabledStatus) line_color.Width = 1.6f;
                                g.DrawLine(line_color,
                                    rects.Right + ws / 2, (rects.Top) + rects.Height / 2 - 1,
                                    rectss.Left - ws / 2, (rectss.Top) + rectss.Height / 2 - 1);
                            }
                        }
                        else
                        {
                            // Unchecked line example: from (11 + 10 + 4, 13 − 5) = (25,8) to (35 −
                            // 0, 13 + 5 − 3) = (35,15); ws / 3 truncates to 0 at this size.
                            g.DrawLine(new Pen(fill_color, Convert.ToSingle(ws) - 0.25f),
                                rects.Right + ws * 2, (rects.Top) - rects.Height / 2,
                                rectss.Left - ws / 3, (rectss.Top) + rectss.Height / 2 - 3 * ws / 2);

                            if (m_button_state == eButtonState.Hover)
                                g.DrawLine(highlight_line_color,
                                    rects.Right + ws * 2, (rects.Top) - rects.Height / 2 - 1,
                                    rectss.Left - ws / 3, (rectss.Top) + rectss.Height / 2 - 3 * ws / 2 - 1);
                            else if (m_button_state == eButtonState.Pressed)
                                g.DrawLine(pressed_line_color,
                                    rects.Right + ws * 2, (rects.Top) - rects.Height / 2,
                                    rectss.Left - ws / 3, (rectss.Top) + rectss.Height / 2 - 3 * ws / 2);
                            else
                            {
                                if (EnabledStatus) line_color.Width = 1.6f;
                                g.DrawLine(line_color,
                                    rects.Right + ws * 2, (rects.Top) - rects.Height / 2,
                                    rectss.Left - ws / 3, (rectss.Top) + rectss.Height / 2 - 3 * ws / 2);
                            }
                        }

                        #endregion
                        break;

                    // SwitchInverse repeats the Switch geometry with its own variable names,
                    // because locals declared in one switch section are visible across the whole
                    // switch block.
                    case eMediaState.SwitchInverse:
                        #region eMediaState.SwitchInverse

                        int wsi = client.Width / 8;
                        Rectangle rectsi = client;
                        Rectangle rectssi = client;
                        rectsi.Width = client.Width / 2;
                        rectsi.Height = client.Height / 2;
                        rectsi.X = client.X - rectsi.Width;
                        rectsi.Y = (client.Bottom) - client.Height / 2;
                        rectssi.Width = client.Width / 2;
                        rectssi.Height = client.Height / 2;
                        rectssi.X = client.Right;
                        rectssi.Y = (client.Bottom) - client.Height / 2;

                        g.DrawArc(new Pen(fill_color, Convert.ToSingle(wsi) - 0.25f), rectsi, 0.0f, 360.0f);
                        rectsi.Inflate(wsi / 2, wsi / 2);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawArc(highlight_line_color, rectsi, 0.0f, 360.0f);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawArc(pressed_line_color, rectsi, 0.0f, 360.0f);
                        else
                        {
                            if (EnabledStatus) line_color.Width = 1.6f;
                            g.DrawArc(line_color, rectsi, 0.0f, 360.0f);
                        }

                        g.DrawArc(new Pen(fill_color, Convert.ToSingle(wsi) - 0.25f), rectssi, 0.0f, 360.0f);
                        rectssi.Inflate(wsi / 2, wsi / 2);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawArc(highlight_line_color, rectssi, 0.0f, 360.0f);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawArc(pressed_line_color, rectssi, 0.0f, 360.0f);
                        else
                        {
                            if (EnabledStatus) line_color.Width = 1.6f;
                            g.DrawArc(line_color, rectssi, 0.0f, 360.0f);
                        }

                        // Checked draws the slanted line that Switch draws when unchecked.
                        if (Checked)
                        {
                            g.DrawLine(new Pen(fill_color, Convert.ToSingle(wsi) - 0.25f),
                                rectsi.Right + wsi * 2, (rectsi.Top) - rectsi.Height / 2,
                                rectssi.Left - wsi / 3, (rectssi.Top) + rectssi.Height / 2 - 3 * wsi / 2);

                            if (m_button_state == eButtonState.Hover)
                                g.DrawLine(highlight_line_color,
                                    rectsi.Right + wsi * 2, (rectsi.Top) - rectsi.Height / 2 - 1,
                                    rectssi.Left - wsi / 3, (rectssi.Top) + rectssi.Height / 2 - 3 * wsi / 2 - 1);
                            else if (m_button_state == eButtonState.Pressed)
                                g.DrawLine(pressed_line_color,
                                    rectsi.Right + wsi * 2, (rectsi.Top) - rectsi.Height / 2,
                                    rectssi.Left - wsi / 3, (rectssi.Top) + rectssi.Height / 2 - 3 * wsi / 2);
                            else
                            {
                                if (EnabledStatus) line_color.Width = 1.6f;
                                g.DrawLine(line_color,
                                    rectsi.Right + wsi * 2, (rectsi.Top) - rectsi.Height / 2,
                                    rectssi.Left - wsi / 3, (rectssi.Top) + rectssi.Height / 2 - 3 * wsi / 2);
                            }
                        }
                        else
                        {
                            // Unchecked draws the joining horizontal line that Switch draws when
                            // checked.
                            g.DrawLine(new Pen(fill_color, Convert.ToSingle(wsi) - 0.25f),
                                rectsi.Right + wsi / 2, (rectsi.Top) + rectsi.Height / 2 - 1,
                                rectssi.Left - wsi / 2, (rectssi.Top) + rectssi.Height / 2 - 1);

                            if (m_button_state == eButtonState.Hover)
                                g.DrawLine(highlight_line_color,
                                    rectsi.Right + wsi / 2, (rectsi.Top) + rectsi.Height / 2 - 1 - 1,
                                    rectssi.Left - wsi / 2, (rectssi.Top) + rectssi.Height / 2 - 1 - 1);
                            else if (m_button_state == eButtonState.Pressed)
                                g.DrawLine(pressed_line_color,
                                    rectsi.Right + wsi / 2, (rectsi.Top) + rectsi.Height / 2 - 1,
                                    rectssi.Left - wsi / 2, (rectssi.Top) + rectssi.Height / 2 - 1);
                            else
                            {
                                if (EnabledStatus) line_color.Width = 1.6f;
                                g.DrawLine(line_color,
                                    rectsi.Right + wsi / 2, (rectsi.Top) + rectsi.Height / 2 - 1,
                                    rectssi.Left - wsi / 2, (rectssi.Top) + rectssi.Height / 2 - 1);
                            }
                        }

                        #endregion
                        break;

                    case eMediaState.Refresh:
                        #region eMediaState.Refresh

                        // The refresh ring drops by a fifth, like Power: the box becomes
                        // (20,9,16,16).
                        client.Offset(0, client.Height / 5);

                        // halfAngler 45 leaves a 90° gap centred on +90°, the bottom in GDI+:
                        // start 135°, sweep 270°, ending at 45°.
                        int wr = client.Width / 6;
                        float halfAngler = 45.0f;
                        Rectangle rectr = client;
                        // The ring is drawn in the fill colour at wr + 0.75 = 2.75 px, then
                        // inflated by half the stroke for the outline.
                        g.DrawArc(new Pen(fill_color, Convert.ToSingle(wr) + 0.75f), rectr, 90.0f + halfAngler, 360.0f - 2.0f * halfAngler);
                        rectr.Inflate(wr / 2, wr / 2);

                        // Refresh has only a pressed branch; a hovered button gets the normal
                        // outline pen here.
                        if (m_button_state == eButtonState.Pressed)
                            g.DrawArc(pressed_line_color, rectr, 90.0f + halfAngler, 360.0f - 2.0f * halfAngler);
                        else
                        {
                            if (EnabledStatus) line_color.Width = 1.6f;
                            g.DrawArc(line_color, rectr, 90.0f + halfAngler, 360.0f - 2.0f * halfAngler);
                        }

                        // The arrowhead is placed relative to the inflated ring rectr
                        // (19,8,18,18): wt = 4, ht = −6 (the unary minus applies before the
                        // division), wt2 = 4, ht2 = 9.
                        int wt = rectr.Width / 4;
                        int ht = -rectr.Height / 3;
                        int wt2 = rectr.Width / 4;
                        int ht2 = rectr.Height / 2;

                        // Example: the points work out to (32,16), (28,29) and (40,24), a triangle
                        // at the ring's right-hand gap end.
                        triangle[0].X = rectr.X + rectr.Width / 2 + rectr.Width / 4 + wt - wt2;
                        triangle[0].Y = rectr.Bottom - rectr.Height / 4 + ht;
                        triangle[1].X = rectr.X + rectr.Width / 2 - rectr.Width / 4 + wt;
                        triangle[1].Y = rectr.Bottom + ht + ht2;
                        triangle[2].X = rectr.X + rectr.Width / 2 + rectr.Width / 4 + wt + wt2;
                        triangle[2].Y = rectr.Bottom + rectr.Height / 4 + ht;
                        g.FillPolygon(fill_color, triangle);

                        // As with the ring, only pressed gets its own outline pen.
                        if (m_button_state == eButtonState.Pressed)
                            g.DrawPolygon(pressed_line_color, triangle);
                        else
                        {
                            if (EnabledStatus) line_color.Width = 1.6f;
                            g.DrawPolygon(line_color, triangle);
                        }

                        #endregion
                        break;
                }
            }
        }

        #endregion

        #region playback and general

        /// <summary>
        /// Draw media symbols.
        /// </summary>
        private void DrawMedia(Graphics g, Rectangle client)
        {
            // The same 6-pixel minimum applies as in the grouped drawing methods.
            if (client.Width > 6 && client.Height > 6)
            {
                client.Offset(0, m_media_symbol_y_offset);

                // The design chosen by EnabledStatus supplies the fill and the three outline
                // colours, which are written into the shared fields.
                cSkinDesign.cControlColourDesign button_design;
                if (EnabledStatus)
                    button_design = cSkinDesign.CurrentSkin.ButtonDesignNormal;
                else
                    button_design = cSkinDesign.CurrentSkin.ButtonDesignDisabled;

                // All widths are reset to this method's values because the other drawing methods
                // may have left different widths, up to 5 px, on the same pens.
                fill_color.Color = button_design.TextColor.Color;
                line_color.Color = Color.FromArgb(128, button_design.InlineColor.Color);
                highlight_line_color.Color = button_design.GlowStartColor;
                pressed_line_color.Color = button_design.InlineColor.Color;
                highlight_line_color.Width = 1.75f;
                pressed_line_color.Width = 1.5f;
                line_color.Width = 1.5f;

                // The box is a square third of the shorter side; the default 56×48 gives
                // (20,6,16,16) before the offset.
                int w = 0;
                int h = 0;
                if (client.Height < client.Width)
                {
                    w = client.Height / 3;
                    h = client.Height / 3;
                }
                else
                {
                    w = client.Width / 3;
                    h = client.Width / 3;
                }

                // X is centred on the client, and Y is set from the client height, an eighth below
                // the top edge.
                client.X = client.X + client.Width / 2 - w / 2;
                client.Y = client.Height / 8;

                client.Width = w;
                client.Height = h;
                client.Offset(0, m_media_symbol_y_offset);

                // These rectangles are declared once before the switch because several case
                // sections assign them; locals declared inside one case are visible to the whole
                // switch block, so the cases use different names such as ws and wr.
                Rectangle rects, recto, rectd, rectt, rectssi;

            
                switch (this.MediaState)
                {
                    // These states belong to the other drawing methods. PaintControl never sends
                    // them here, and if it did they would simply draw nothing.
                    case eMediaState.Power:
                    case eMediaState.Switch:
                    case eMediaState.SwitchInverse:
                    case eMediaState.Refresh:
                    case eMediaState.Save:
                    case eMediaState.Load:
                    case eMediaState.Print:
                    case eMediaState.Copy:
                    case eMediaState.Paste:
                        break;

                    case eMediaState.Play:
                        #region eMediaState.Play

                        // Play is a right-pointing triangle spanning the box. Example: (20,6),
                        // (36,14), (20,22).
                        triangle[0].X = client.X;
                        triangle[0].Y = client.Y;
                        triangle[1].X = client.X + client.Width;
                        triangle[1].Y = client.Y + client.Height / 2;
                        triangle[2].X = client.X;
                        triangle[2].Y = client.Y + client.Height;
                        g.FillPolygon(fill_color, triangle);

                        // Fill first and outline second, with the pen chosen by button state, as
                        // in every symbol below.
                        if (m_button_state == eButtonState.Hover)
                            g.DrawPolygon(highlight_line_color, triangle);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawPolygon(pressed_line_color, triangle);
                        else
                            g.DrawPolygon(line_color, triangle);

                        #endregion
                        break;

                    case eMediaState.Record:
                        #region eMediaState.Record

                        // Record is a filled circle inscribed in the box.
                        g.FillEllipse(fill_color, client);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawEllipse(highlight_line_color, client);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawEllipse(pressed_line_color, client);
                        else
                        {
                            // The normal outline is widened to 1.6 only when enabled, so disabled
                            // buttons keep the thinner 1.5 line.
                            if (EnabledStatus) line_color.Width = 1.6f;
                            g.DrawEllipse(line_color, client);
                        }

                        #endregion
                        break;

                    case eMediaState.Stop:
                        #region eMediaState.Stop

                        // Stop is the box itself filled as a square.
                        g.FillRectangle(fill_color, client);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawRectangle(highlight_line_color, client);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawRectangle(pressed_line_color, client);
                        else
                            g.DrawRectangle(line_color, client);

                        #endregion
                        break;

                    case eMediaState.Pause:
                        #region eMediaState.Pause

                        // Each pause bar is a third of the width plus one: 16 / 3 + 1 = 6 px. The
                        // left bar starts at 20 and the right bar at 36 − 6 = 30, leaving a 4-px
                        // gap.
                        Rectangle rectp2 = client;
                        rectp2.Width = rectp2.Width / 3 + 1;
                        Rectangle rectp3 = client;
                        rectp3.Width = rectp2.Width;
                        // The right bar is aligned to the box's right edge, so both bars stay
                        // inside the box at any size.
                        rectp3.X = client.Right - rectp3.Width;

                        g.FillRectangle(fill_color, rectp2);
                        g.FillRectangle(fill_color, rectp3);

                        if (m_button_state == eButtonState.Hover)
                        {
                            g.DrawRectangle(highlight_line_color, rectp2);
                            g.DrawRectangle(highlight_line_color, rectp3);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                        {
                            g.DrawRectangle(pressed_line_color, rectp2);
                            g.DrawRectangle(pressed_line_color, rectp3);
                        }
                        else
                        {
                            g.DrawRectangle(line_color, rectp2);
                            g.DrawRectangle(line_color, rectp3);
                        }

                        #endregion
                        break;

                    case eMediaState.Delete:
                        #region eMediaState.Delete

                        // Delete is a 12-point X outline with arms a quarter of the width wide and
                        // inner corners a fifth from the centre. Example: inner points (28,11),
                        // (31,14), (28,17), (25,14).
                        cross[0].X = client.X;
                        cross[0].Y = client.Y;
                        cross[1].X = client.X + client.Width / 4;
                        cross[1].Y = client.Y;
                        cross[2].X = client.X + client.Width / 2;
                        cross[2].Y = client.Y + client.Height / 2 - client.Height / 5;
                        cross[3].X = client.Right - client.Width / 4;
                        cross[3].Y = client.Y;
                        cross[4].X = client.Right;
                        cross[4].Y = client.Y;
                        cross[5].X = client.Right - client.Width / 2 + client.Width / 5;
                        cross[5].Y = client.Y + client.Height / 2;
                        cross[6].X = client.Right;
                        cross[6].Y = client.Bottom;
                        cross[7].X = client.Right - client.Width / 4;
                        cross[7].Y = client.Bottom;
                        cross[8].X = client.X + client.Width / 2;
                        cross[8].Y = client.Bottom - client.Height / 2 + client.Height / 5;
                        cross[9].X = client.X + client.Width / 4;
                        cross[9].Y = client.Bottom;
                        cross[10].X = client.X;
                        cross[10].Y = client.Bottom;
                        cross[11].X = client.X + client.Width / 2 - client.Width / 5;
                        cross[11].Y = client.Y + client.Height / 2;

                        // The whole cross is one closed polygon, so a single fill and a single
                        // outline draw it.
                        g.FillPolygon(fill_color, cross);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawPolygon(highlight_line_color, cross);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawPolygon(pressed_line_color, cross);
                        else
                            g.DrawPolygon(line_color, cross);

                        #endregion
                        break;

                    case eMediaState.Search:
                        #region eMediaState.Search

                        // The search symbol drops by a fifth: the box becomes (20,9,16,16).
                        client.Offset(0, client.Height / 5);

                        // The stroke is a sixth of the box: 2 px, with the thick pens at 2.75.
                        int ws = client.Width / 6;
                        float startAngles = 0.0f;
                        float halfAngles = 45.0f;
                        // The lens circle is the box moved up and left by a quarter: (16,5,16,16).
                        Rectangle rects2 = client;
                        rects2.X = client.X - client.Width / 4;
                        rects2.Y = client.Y - client.Height / 4;
                        // The handle's bounding box is half the box size, placed below-right of
                        // the centre by a tenth: (29,18,8,8). The handle is its diagonal from
                        // top-left to bottom-right.
                        Rectangle recto2 = client;
                        recto2.Width = client.Width / 2;
                        recto2.Height = client.Height / 2;
                        recto2.X = client.X + client.Width / 2 + client.Width / 10;
                        recto2.Y = client.Y + client.Height / 2 + client.Height / 10;

                        // The handle is drawn first so the lens ring drawn afterwards covers its
                        // upper end.
                        g.DrawLine(new Pen(fill_color, Convert.ToSingle(ws) + 0.75f), recto2.Left, recto2.Top, recto2.Right, recto2.Bottom);

                        if (m_button_state == eButtonState.Hover)
                        {
                            // On hover the handle box grows by a pixel, so the glow line extends
                            // slightly past the filled handle at both ends.
                            recto2.Inflate(1, 1);
                            g.DrawLine(highlight_line_color, recto2.Left, recto2.Top, recto2.Right, recto2.Bottom);
                        }
                        else if (m_button_state == eButtonState.Pressed)
                        {
                            // Pressed also outlines the handle's bounding rectangle, not just the
                            // diagonal.
                            g.DrawLine(pressed_line_color, recto2.Left, recto2.Top, recto2.Right, recto2.Bottom);
                            g.DrawRectangle(pressed_line_color, recto2);
                        }
                        else
                        {
                            if (EnabledStatus) line_color.Width = 1.6f;
                            g.DrawLine(line_color, recto2.Left, recto2.Top, recto2.Right, recto2.Bottom);
                        }

                        // startAngles is 0, so the sweep is a full 360° starting at 45° and the
                        // lens is a closed ring.
                        g.DrawArc(new Pen(fill_color, Convert.ToSingle(ws) + 0.75f), rects2, halfAngles + startAngles, 360.0f - 2.0f * startAngles);
                        rects2.Inflate(ws / 2, ws / 2);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawArc(highlight_line_color, rects2, halfAngles + startAngles, 360.0f - 2.0f * startAngles);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawArc(pressed_line_color, rects2, halfAngles + startAngles, 360.0f - 2.0f * startAngles);
                        else
                        {
                            if (EnabledStatus) line_color.Width = 1.6f;
                            g.DrawArc(line_color, rects2, halfAngles + startAngles, 360.0f - 2.0f * startAngles);
                        }

                        #endregion
                        break;

                    case eMediaState.Add:
                    case eMediaState.AddTwice:
                        #region eMediaState.Add

                        // The horizontal bar is the full box width and a third of its height.
                        rects = client;
                        rects.Height = rects.Height / 3;
                        // Widths and heights are forced even so that halving them while centring
                        // loses nothing and both bars share one centre. Example: height 16 / 3 = 5
                        // becomes 4, giving rects (20,12,16,4).
                        if ((rects.Width % 2) == 1)
                        {
                            rects.Width = rects.Width - 1;
                        }
                        if ((rects.Height % 2) == 1)
                        {
                            rects.Height = rects.Height - 1;
                        }
                        rects.Y = (client.Bottom) - client.Height / 2 - rects.Height / 2;
                        rects.X = client.Right - client.Width / 2 - rects.Width / 2;

                        // The vertical bar swaps the horizontal bar's dimensions and centres on
                        // the same point: (26,6,4,16).
                        recto = client;
                        recto.Height = rects.Width;
                        recto.Width = rects.Height;
                        recto.Y = (client.Bottom) - client.Height / 2 - recto.Height / 2;
                        recto.X = client.Right - client.Width / 2 - recto.Width / 2;

                        // Twelve points trace the plus outline clockwise, starting at the top-left
                        // of the horizontal bar and stepping around each arm.
                        plus[0].X = rects.Left;
                        plus[0].Y = rects.Top;
                        plus[1].X = recto.Left;
                        plus[1].Y = rects.Top;
                        plus[2].X = recto.Left;
                        plus[2].Y = recto.Top;
                        plus[3].X = recto.Right;
                        plus[3].Y = recto.Top;
                        plus[4].X = recto.Right;
                        plus[4].Y = rects.Top;
                        plus[5].X = rects.Right;
                        plus[5].Y = rects.Top;
                        plus[6].X = rects.Right;
                        plus[6].Y = rects.Bottom;
                        plus[7].X = recto.Right;
                        plus[7].Y = rects.Bottom;
                        plus[8].X = recto.Right;
                        plus[8].Y = recto.Bottom;
                        plus[9].X = recto.Left;
                        plus[9].Y = recto.Bottom;
                        plus[10].X = recto.Left;
                        plus[10].Y = rects.Bottom;
                        plus[11].X = rects.Left;
                        plus[11].Y = rects.Bottom;

                        // One polygon for both bars means the centre is filled once and the
                        // outline never crosses it.
                        g.FillPolygon(fill_color, plus);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawPolygon(highlight_line_color, plus);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawPolygon(pressed_line_color, plus);
                        else
                            g.DrawPolygon(line_color, plus);

                        // AddTwice adds a bold "2" at font size box / 3 + 2 = 7, placed
                        // above-right of the plus at (36 − 5, 6 − 5) = (31,1).
                        if (MediaState == eMediaState.AddTwice)
                            g.DrawString("2",
                                cSkinDesign.GetFontWithNewSizeAndStyle(cSkinDesign.CurrentSkin.ButtonDesignNormal.TextFont, client.Height / 3 + 2, FontStyle.Bold),
                                fill_color, (PointF)new Point(rects.Right - client.Width / 3, recto.Top - client.Height / 3));
                        #endregion
                        break;

                    case eMediaState.Remove:
                        #region eMediaState.Remove

                        // The minus bar is four fifths of the width and a third of the height,
                        // forced even. Example: 16 − 3 = 13 becomes 12 and 5 becomes 4, giving
                        // (22,12,12,4).
                        rectd = client;
                        // Keeping the bar narrower than the plus makes its ends fall inside the
                        // horizontal extent Add uses for the same box.
                        rectd.Width = rectd.Width - rectd.Width / 5;
                        rectd.Height = rectd.Height / 3;
                        if ((rectd.Width % 2) == 1)
                        {
                            rectd.Width = rectd.Width - 1;
                        }
                        if ((rectd.Height % 2) == 1)
                        {
                            rectd.Height = rectd.Height - 1;
                        }
                        rectd.Y = (client.Bottom) - client.Height / 2 - rectd.Height / 2;
                        rectd.X = client.Right - client.Width / 2 - rectd.Width / 2;

                        g.FillRectangle(fill_color, rectd);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawRectangle(highlight_line_color, rectd);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawRectangle(pressed_line_color, rectd);
                        else
                            g.DrawRectangle(line_color, rectd);
                        #endregion
                        break;

                    case eMediaState.Transmit:
                    case eMediaState.TransmitTwice:
                        #region eMediaState.Transmit

                        // The shaft rectd is the full box width and a third of its height.
                        rectd = client;
                        rectd.Height = rectd.Height / 3;
                        rectt = client;
                        rectt.Height = client.Height - client.Height / 4;
                        // The head rectt takes both its size values from the box height: three
                        // quarters tall and half as wide. Example: 12 tall and 8 wide.
                        rectt.Width = client.Height / 2;
                        if ((rectd.Width % 2) == 1)
                        {
                            rectd.Width = rectd.Width - 1;
                        }
                        if ((rectd.Height % 2) == 1)
                        {
                            rectd.Height = rectd.Height - 1;
                        }
                        if ((rectt.Width % 2) == 1)
                        {
                            rectt.Width = rectt.Width - 1;
                        }
                        if ((rectt.Height % 2) == 1)
                        {
                            rectt.Height = rectt.Height - 1;
                        }
                        // The shaft is centred, and the head is centred vertically and aligned to
                        // the right edge. Example: rectd (20,12,16,4) and rectt (28,8,8,12).
                        rectd.Y = (client.Bottom) - client.Height / 2 - rectd.Height / 2;
                        rectd.X = client.Right - client.Width / 2 - rectd.Width / 2;
                        rectt.Y = (client.Bottom) - client.Height / 2 - rectt.Height / 2;
                        rectt.X = client.Right - rectt.Width;

                        // Seven points trace the arrow: shaft top, head top, tip, head bottom,
                        // shaft bottom. Example:
                        // (20,12),(28,12),(28,8),(36,14),(28,20),(28,16),(20,16).
                        arrow[0].X = rectd.Left;
                        arrow[0].Y = rectd.Top;
                        arrow[1].X = rectt.Left;
                        arrow[1].Y = rectd.Top;
                        arrow[2].X = rectt.Left;
                        arrow[2].Y = rectt.Top;
                        arrow[3].X = rectt.Right;
                        arrow[3].Y = rectt.Top + rectt.Height / 2;
                        arrow[4].X = rectt.Left;
                        arrow[4].Y = rectt.Bottom;
                        arrow[5].X = rectt.Left;
                        arrow[5].Y = rectd.Bottom;
                        arrow[6].X = rectd.Left;
                        arrow[6].Y = rectd.Bottom;

                        // For TransmitTwice the first arrow is moved up and left by a quarter of
                        // the width and a sixth of the height: (−4, −2) in the example.
                        if (MediaState == eMediaState.TransmitTwice)
                        {
                            int mvX = -client.Width / 4;
                            int mvY = -client.Height / 6;
                            for (int i = 0; i < 7; i++)
                            {
                                arrow[i].X = arrow[i].X + mvX;
                                arrow[i].Y = arrow[i].Y + mvY;
                            }
                        }

                        // The shifted or unshifted arrow is filled and outlined here in either
                        // case.
                        g.FillPolygon(fill_color, arrow);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawPolygon(highlight_line_color, arrow);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawPolygon(pressed_line_color, arrow);
                        else
                            g.DrawPolygon(line_color, arrow);

                        // The second arrow reuses the same array, moved from the first by (6, 10),
                        // which puts it at (+2, +8) from the single-arrow position, lower right.
                        if (MediaState == eMediaState.TransmitTwice)
                        {
                            int mvX = client.Width / 6 + client.Width / 4;
                            int mvY = client.Height / 6 + client.Height / 2;
                            for (int i = 0; i < 7; i++)
                            {
                                arrow[i].X = arrow[i].X + mvX;
                                arrow[i].Y = arrow[i].Y + mvY;
                            }
                            g.FillPolygon(fill_color, arrow);

                            if (m_button_state == eButtonState.Hover)
                                g.DrawPolygon(highlight_line_color, arrow);
                            else if (m_button_state == eButtonState.Pressed)
                                g.DrawPolygon(pressed_line_color, arrow);
                            else
                                g.DrawPolygon(line_color, arrow);

                            // The "2" label is placed from the last arrow-independent rectangles:
                            // (rectd.Right − 2, rectt.Top − 5) = (34,3) in the example.
                            g.DrawString("2",
                                cSkinDesign.GetFontWithNewSizeAndStyle(cSkinDesign.CurrentSkin.ButtonDesignNormal.TextFont, client.Height / 3 + 2, FontStyle.Bold),
                                fill_color, (PointF)new Point(rectd.Right - client.Width / 6, rectt.Top - client.Height / 3));
                        }
                        #endregion
                        break;

                    case eMediaState.TransmitMirrored:
                        #region eMediaState.TransmitMirrored

                        // TransmitMirrored builds exactly the same seven points as Transmit before
                        // mirroring.
                        rectd = client;
                        rectd.Height = rectd.Height / 3;
                        rectt = client;
                        rectt.Height = client.Height - client.Height / 4;
                        rectt.Width = client.Height / 2;
                        if ((rectd.Width % 2) == 1)
                        {
                            rectd.Width = rectd.Width - 1;
                        }
                        if ((rectd.Height % 2) == 1)
                        {
                            rectd.Height = rectd.Height - 1;
                        }
                        if ((rectt.Width % 2) == 1)
                        {
                            rectt.Width = rectt.Width - 1;
                        }
                        if ((rectt.Height % 2) == 1)
                        {
                            rectt.Height = rectt.Height - 1;
                        }
                        rectd.Y = (client.Bottom) - client.Height / 2 - rectd.Height / 2;
                        rectd.X = client.Right - client.Width / 2 - rectd.Width / 2;
                        rectt.Y = (client.Bottom) - client.Height / 2 - rectt.Height / 2;
                        rectt.X = client.Right - rectt.Width;

                        arrow[0].X = rectd.Left;
                        arrow[0].Y = rectd.Top;
                        arrow[1].X = rectt.Left;
                        arrow[1].Y = rectd.Top;
                        arrow[2].X = rectt.Left;
                        arrow[2].Y = rectt.Top;
                        arrow[3].X = rectt.Right;
                        arrow[3].Y = rectt.Top + rectt.Height / 2;
                        arrow[4].X = rectt.Left;
                        arrow[4].Y = rectt.Bottom;
                        arrow[5].X = rectt.Left;
                        arrow[5].Y = rectd.Bottom;
                        arrow[6].X = rectd.Left;
                        arrow[6].Y = rectd.Bottom;

                        // Mirroring inside the arrow's own bounding box (x 20 to 36, centre 28)
                        // maps each x to 56 − x, so the tip moves from 36 to 20 and the arrow
                        // points left over the same area.
                        MirrorHorizontal(ref arrow, 0);

                        g.FillPolygon(fill_color, arrow);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawPolygon(highlight_line_color, arrow);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawPolygon(pressed_line_color, arrow);
                        else
                            g.DrawPolygon(line_color, arrow);

                        #endregion
                        break;

                    case eMediaState.StatusUnknown:
                        #region eMediaState.StatusUnknown

                        // StatusUnknown draws "?" in bold at a font size equal to the box height
                        // (16). It is placed at (36 − (16 + 2), 6 − 2) = (18,4); client.Width / 1
                        // is simply the width.
                        g.DrawString("?", cSkinDesign.GetFontWithNewSizeAndStyle(
                            cSkinDesign.CurrentSkin.ButtonDesignNormal.TextFont, client.Height, FontStyle.Bold),
                            fill_color, (PointF)new Point(client.Right - (client.Width / 1 + client.Width / 6), client.Top - client.Height / 8));

                        #endregion
                        break;

                    case eMediaState.StatusIdle:
                        #region eMediaState.StatusIdle

                        // The checkmark is a six-point outline: the short left arm from points 0–1
                        // down to the bottom vertex at point 2, the long arm up past the right
                        // edge by an eighth at point 3, then back along the inner edge. Example:
                        // (22,13),(20,15),(26,22),(38,7),(36,5),(26,17).
                        checkmark[0].X = client.X + client.Width / 8;
                        checkmark[0].Y = client.Y + client.Height / 4 + client.Height / 5;
                        checkmark[1].X = client.X;
                        checkmark[1].Y = client.Y + client.Height / 4 + client.Height / 5 + client.Height / 6;
                        checkmark[2].X = client.Right - client.Width / 2 - client.Width / 6;
                        checkmark[2].Y = client.Bottom;
                        checkmark[3].X = client.Right + client.Width / 8;
                        checkmark[3].Y = client.Y - client.Height / 4 + client.Height / 5 + client.Height / 6;
                        checkmark[4].X = client.Right;
                        checkmark[4].Y = client.Y - client.Height / 4 + client.Height / 5;
                        checkmark[5].X = client.Right - client.Width / 2 - client.Width / 6;
                        checkmark[5].Y = client.Bottom - (client.Height / 5 + client.Height / 6);

                        // Every point moves down by an eighth of the box height (2 px), so y
                        // values become 15, 17, 24, 9, 7, 19.
                        for (int i = 0; i < checkmark.Length; i++)
                        {
                            checkmark[i].Y = checkmark[i].Y + (client.Height / 8);
                        }

                        g.FillPolygon(fill_color, checkmark);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawPolygon(highlight_line_color, checkmark);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawPolygon(pressed_line_color, checkmark);
                        else
                            g.DrawPolygon(line_color, checkmark);
                        #endregion
                        break;

                    case eMediaState.StatusError:
                        #region eMediaState.StatusError

                        // StatusError rebuilds the Delete cross point for point, because the cross
                        // array may hold shifted values from an earlier paint.
                        cross[0].X = client.X;
                        cross[0].Y = client.Y;
                        cross[1].X = client.X + client.Width / 4;
                        cross[1].Y = client.Y;
                        cross[2].X = client.X + client.Width / 2;
                        cross[2].Y = client.Y + client.Height / 2 - client.Height / 5;
                        cross[3].X = client.Right - client.Width / 4;
                        cross[3].Y = client.Y;
                        cross[4].X = client.Right;
                        cross[4].Y = client.Y;
                        cross[5].X = client.Right - client.Width / 2 + client.Width / 5;
                        cross[5].Y = client.Y + client.Height / 2;
                        cross[6].X = client.Right;
                        cross[6].Y = client.Bottom;
                        cross[7].X = client.Right - client.Width / 4;
                        cross[7].Y = client.Bottom;
                        cross[8].X = client.X + client.Width / 2;
                        cross[8].Y = client.Bottom - client.Height / 2 + client.Height / 5;
                        cross[9].X = client.X + client.Width / 4;
                        cross[9].Y = client.Bottom;
                        cross[10].X = client.X;
                        cross[10].Y = client.Bottom;
                        cross[11].X = client.X + client.Width / 2 - client.Width / 5;
                        cross[11].Y = client.Y + client.Height / 2;

                        // The cross then moves down by an eighth of the box height, 2 px at the
                        // default size.
                        for (int i = 0; i < cross.Length; i++)
                        {
                            cross[i].Y = cross[i].Y + (client.Height / 8);
                        }

                        g.FillPolygon(fill_color, cross);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawPolygon(highlight_line_color, cross);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawPolygon(pressed_line_color, cross);
                        else
                            g.DrawPolygon(line_color, cross);

                        #endregion
                        break;

                    case eMediaState.StatusActive:
                        #region eMediaState.StatusActive

                        // The shaft of the active arrows is one and a half times the box width and
                        // a quarter of its height, forced even. Example: 24 × 4, centred at
                        // (16,12).
                        rects = client;
                        rects.Width = rects.Width + (rects.Width / 2);
                        rects.Height = rects.Height / 4;

                        if ((rects.Width % 2) == 1)
                        {
                            rects.Width = rects.Width - 1;
                        }
                        if ((rects.Height % 2) == 1)
                        {
                            rects.Height = rects.Height - 1;
                        }

                        rects.Y = (client.Bottom) - client.Height / 2 - rects.Height / 2;
                        rects.X = client.Right - client.Width / 2 - rects.Width / 2;

                        // The head is half the box height wide and two thirds of it tall, forced
                        // even and right-aligned. Example: 11 becomes 10, giving (28,9,8,10).
                        rectssi = client;
                        rectssi.Height = client.Height - client.Height / 3;
                        rectssi.Width = client.Height / 2;
                        if ((rectssi.Width % 2) == 1)
                        {
                            rectssi.Width = rectssi.Width - 1;
                        }
                        if ((rectssi.Height % 2) == 1)
                        {
                            rectssi.Height = rectssi.Height - 1;
                        }
                        rectssi.Y = (client.Bottom) - client.Height / 2 - rectssi.Height / 2;
                        rectssi.X = client.Right - rectssi.Width;

                        // The same seven-point arrow layout as Transmit is used. Example:
                        // (16,12),(28,12),(28,9),(36,14),(28,19),(28,16),(16,16).
                        arrow[0].X = rects.Left;
                        arrow[0].Y = rects.Top;
                        arrow[1].X = rectssi.Left;
                        arrow[1].Y = rects.Top;
                        arrow[2].X = rectssi.Left;
                        arrow[2].Y = rectssi.Top;
                        arrow[3].X = rectssi.Right;
                        arrow[3].Y = rectssi.Top + rectssi.Height / 2;
                        arrow[4].X = rectssi.Left;
                        arrow[4].Y = rectssi.Bottom;
                        arrow[5].X = rectssi.Left;
                        arrow[5].Y = rects.Bottom;
                        arrow[6].X = rects.Left;
                        arrow[6].Y = rects.Bottom;

                        // The first arrow moves right and up: (5 + 2) + 1 = 8 and −3 + 1 = −2, so
                        // it spans x 24 to 44 and points right.
                        int moveX = (client.Width / 3 + client.Width / 8) + client.Width / 10;
                        int moveY = -client.Height / 5 + client.Height / 10;
                        for (int i = 0; i < 7; i++)
                        {
                            arrow[i].X = arrow[i].X + moveX;
                            arrow[i].Y = arrow[i].Y + moveY;
                        }

                        // The upper arrow is filled and outlined before the array is moved again
                        // for the lower one.
                        g.FillPolygon(fill_color, arrow);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawPolygon(highlight_line_color, arrow);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawPolygon(pressed_line_color, arrow);
                        else
                            g.DrawPolygon(line_color, arrow);

                        // The second move is relative to the first: (−14 + 1, 2 + 4 + 1) = (−13,
                        // 7), placing the arrow at x 11 to 31, lower down.
                        moveX = -(2 * (client.Width / 3 + client.Width / 8)) + client.Width / 10;
                        moveY = (client.Height / 6) + client.Height / 4 + client.Height / 10;
                        for (int i = 0; i < 7; i++)
                        {
                            arrow[i].X = arrow[i].X + moveX;
                            arrow[i].Y = arrow[i].Y + moveY;
                        }

                        // Mirroring about x 21 flips the lower arrow to point left within the same
                        // span, so the two arrows point in opposite directions.
                        MirrorHorizontal(ref arrow, 0);

                        g.FillPolygon(fill_color, arrow);

                        if (m_button_state == eButtonState.Hover)
                            g.DrawPolygon(highlight_line_color, arrow);
                        else if (m_button_state == eButtonState.Pressed)
                            g.DrawPolygon(pressed_line_color, arrow);
                        else
                            g.DrawPolygon(line_color, arrow);

                        #endregion
                        break;
                }
            }
        }

        /// <summary>
        /// Mirror polyon points in defined area.
        /// </summary>
        private void MirrorHorizontal(ref Point[] poly, int offset)
        {
            // The method finds the smallest and largest X over all points and reflects each X
            // about their midpoint plus offset; Y values stay the same. Example: X from 20 to 36
            // gives centre 28, so each x becomes 56 − x. A nonzero offset moves the axis, and
            // offset 2 shifts the whole shape right by 4.
            int centre = 0;
            int? left = null;
            int? right = null;

            // The nullable bounds start empty and are seeded by the first point, so any range of
            // coordinates, negative ones included, is handled.
            for (int i = 0; i < poly.Length; i++)
            {
                // After the first pass both bounds are set, so only the comparisons below can
                // change them.
                if (left == null) left = poly[i].X;
                if (right == null) right = poly[i].X;
                // The null tests are evaluated after GetValueOrDefault, but both bounds are
                // already set at this point, so the comparisons decide.
                if (poly[i].X < left.GetValueOrDefault() && left != null) left = poly[i].X;
                if (poly[i].X > right.GetValueOrDefault() && right != null) right = poly[i].X;
            }

            // For an empty array both bounds stay null and the points are left unchanged.
            if (left != null && right != null)
            {
                // Integer division truncates the midpoint. Example: X from 20 to 35 gives centre
                // 27, so the reflected span becomes 19 to 34, one pixel to the left.
                centre = (int)(((int)left + (int)right) / 2) + offset;
                for (int i = 0; i < poly.Length; i++)
                {
                    // Each X is mirrored across the centre; points on the centre line stay where
                    // they are.
                    poly[i].X = centre + (centre - poly[i].X);
                }
            }
        }

        #endregion

        #endregion

        #region get current image

        /// <summary>
        /// Obtain current bitmap of control.
        /// </summary>
        protected override BufferedGraphics GetCurrentImage()
        {
            // The buffer is chosen by checked state first, then EnabledStatus, then
            // m_button_state. Any exception inside, such as an index past the end of a short list,
            // is caught and null is returned; a null slot is also returned as null.
            try
            {
                // Checked selects indices 4–7, the only buffers this class draws.
                if (Checked)
                {
                    if (this.EnabledStatus)
                    {
                        // Normal gives 5, Pressed gives 6, and any other button state gives 7.
                        // Example: checked, enabled and pressed returns ENABLE_PRESSED_X at index
                        // 6.
                        if (m_button_state == eButtonState.Normal) return m_control_images[(int)eImageState.ENABLED_NORMAL_X];
                        else if (m_button_state == eButtonState.Pressed) return m_control_images[(int)eImageState.ENABLE_PRESSED_X];
                        else return m_control_images[(int)eImageState.ENABLED_HOVER_X];
                    }
                    else return m_control_images[(int)eImageState.DISABLED_X];
                }
                else
                {
                    // Unchecked selects indices 0–3, which this class never draws.
                    if (EnabledStatus)
                    {
                        // The same three-way mapping as the checked branch applies here, giving
                        // indices 1, 2 and 3.
                        if (m_button_state == eButtonState.Normal) return m_control_images[(int)eImageState.ENABLED_NORMAL];
                        else if (m_button_state == eButtonState.Pressed) return m_control_images[(int)eImageState.ENABLE_PRESSED];
                        else return m_control_images[(int)eImageState.ENABLED_HOVER];
                    }
                    else return m_control_images[(int)eImageState.DISABLED];
                }
            }
            catch { return null; }
        }

        #endregion

        #region override PaintControl

        /// <summary>
        /// Draw symbols into button.
        /// </summary>
        protected override void PaintControl(Graphics g)
        {
            // The base painting runs first, so the symbol lands on top of the button face.
            base.PaintControl(g);

            // None draws nothing, and so do its aliases such as Deactivated, because they have the
            // same value.
            if (MediaState != eMediaState.None)
            {
                // Each group of states goes to the method whose switch has cases for exactly those
                // states. A new symbol needs both a routing entry here and a case in the target
                // method, or nothing will be drawn.
                if (MediaState == eMediaState.Power ||
                    MediaState == eMediaState.Switch ||
                    MediaState == eMediaState.SwitchInverse ||
                    MediaState == eMediaState.Refresh)
                {
                    // ClientRectangle is a new value on each read, so each drawing method can
                    // reshape its Rectangle parameter freely.
                    DrawMediaPower(g, ClientRectangle);
                }
                else if (MediaState == eMediaState.Save ||
                    MediaState == eMediaState.Load ||
                    MediaState == eMediaState.Print)
                {
                    // Save, Load and Print share the flattened symbol box computed inside that
                    // method.
                    DrawMediaSaveLoadPrint(g, ClientRectangle);
                }
                else if (MediaState == eMediaState.Copy ||
                    MediaState == eMediaState.Paste)
                {
                    // Copy and Paste need the extra thin text-colour pen that only that method
                    // prepares.
                    DrawMediaCopyPaste(g, ClientRectangle);
                }
                else
                {
                    // Every remaining value reaches DrawMedia, including values outside the enum,
                    // which match no case there and draw nothing.
                    DrawMedia(g, ClientRectangle);
                }
            }
        }

        #endregion

        #region override ButtonMouseLeftUp

        /// <summary>
        /// Change checked state on mouse click.
        /// </summary>
        protected override void ButtonMouseLeftUp(object sender, MouseEventArgs e)
        {
            // Base processing of the mouse-up runs before the check state changes.
            base.ButtonMouseLeftUp(sender, e);

            // The toggle goes through the Checked property instead of the field, so the
            // checkability rule and ValueChanged both apply. With EnableCheckability false nothing
            // changes; with it true each call flips the state and raises ValueChanged once.
            if (ChangeCheckStateOnClick)
            {
                // The new value is the opposite of the current one; a check cleared through
                // EnableCheckability stays false, because the setter refuses any change while
                // checkability is off.
                if (Checked) Checked = false;
                else Checked = true;
            }
        }

        #endregion
    }
}
