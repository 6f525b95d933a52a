/*
 * Shows a panel of read-only boxes, each with a query button, that reads emergency-related values
 * from a DALI device and displays them decoded. Button handlers either send one query or hand a
 * command list to send_command_list. Replies come back through AnswerCallback, which filters by
 * command and turns the result into a nullable int: null for a timeout, -1 for a framing error,
 * otherwise the received value. It then routes that value to one box. Memory bank reads carry
 * state between callbacks: a SetDTR0 callback records the index in m_last_dtr0, and the next
 * memory bank answer is filed under it. Bytes 0 to 3 are also cached in the m_timing fields so
 * that each pair can be shown as one 16-bit value. The Print* helpers format the value with units
 * and special texts for values such as 0, 0xFF or 0xFFFF.
 */
using System;
using System.Collections.Generic;
using DALI = ProbitConstants.DALI;
using Constants2 = ProbitConstants.DALI.Constants2;

namespace ProbitBench.Mediator2.Controls
{
    /// <summary>
    /// A user control derived from aMediatorControl. Its state between callbacks is m_last_dtr0 and
    /// the four m_timing fields. Only AnswerCallback assigns or reads them; the Print* helpers get
    /// their values as arguments. Nothing here resets them, so they keep whatever the most recent
    /// answers left until a later answer overwrites them.
    /// </summary>
    internal class cMediator202QueryControl : aMediatorControl
    {

        /// <summary>
        /// These are the DTR0 indices sent ahead of EhqSt1inc2MtQueryMemoryBank. Entries 0/1 and
        /// 2/3 are read as byte pairs. Entries 4 to 7 are single bytes, each with its own box.
        /// Entries 8 to 11 only have formatting in PrintSelectedVariable; no button or callback
        /// branch sends or receives them.
        /// </summary>
        private enum eVariableIndexEbu
        {
            /// <summary>
            /// Each value is used twice: as int data for SetDTR0 in the button handlers, and in
            /// AnswerCallback's comparison with m_last_dtr0. Renumbering an entry therefore changes
            /// both the register that is requested and the box its reply lands in.
            /// </summary>
            functionalTestDelay = 0,
            functionalTestInterval = 1,
            /// <summary>
            /// Index 2 pairs with 3 the same way 0 pairs with 1: the lower index holds the high
            /// byte and the higher index the low byte of one 16-bit value.
            /// </summary>
            durationTestIntervall = 2,
            executionTimeout = 3,
            /// <summary>
            /// Indices 4 to 7 map one to one onto TextBox202TestTiming4 through
            /// TextBox202TestTiming7, in the same order, through the else-if chain in
            /// AnswerCallback.
            /// </summary>
            ebuAutonomyTime = 4,
            ebuLampEmergencyEnable = 5,
            ebuLampAutoTestDuration = 6,
            ebuLampFailuredTimer = 7,
            /// <summary>
            /// An answer filed under any of 8 to 11 matches no branch of the memory bank case in
            /// AnswerCallback, so no box or cache field changes for it.
            /// </summary>
            ebuVariable8 = 8,
            ebuVariable9 = 9,
            ebuVariable10 = 10,
            ebuVariable11 = 11
        }


        /// <summary>
        /// This is null until the first SetDTR0 callback. While it is null, no memory bank branch
        /// matches, and the answer is dropped.
        /// </summary>
        private int? m_last_dtr0;
        /// <summary>
        /// These are the cached bytes for the two 16-bit timings: 0 and 2 are the high bytes, 1 and
        /// 3 the low bytes. A value is null after a timeout and -1 after a framing error.
        /// </summary>
        private int? m_timing_0;
        /// <summary>
        /// Like m_timing_0, these are assigned only in AnswerCallback and never cleared. A stored
        /// byte stays until the same index is read again, so a pair box can mix a fresh byte with
        /// one from an earlier query.
        /// </summary>
        private int? m_timing_1;
        private int? m_timing_2;
        private int? m_timing_3;

        /// <summary>
        /// Dispose releases this container only when it is not null and only when called with
        /// disposing set to true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Every control field below is created and placed in InitializeComponent. Each button's
        /// Click handler chooses the commands to send, and each box's Text is set only inside
        /// AnswerCallback.
        /// </summary>
        private SkinDesign.PelvoLia.Button.cButton Button202QueryAll;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202LampEmergencyTime;
        private SkinDesign.PelvoLia.Button.cButton Button202LampEmergencyTime;
        private SkinDesign.PelvoLia.Button.cButton Button202RatedDuration;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202RatedDuration;
        private SkinDesign.PelvoLia.Button.cButton Button202EmergencyMode;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202EmergencyMode;
        private SkinDesign.PelvoLia.Button.cButton Button202DurationTestResult;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202DurationTestResult;
        private SkinDesign.PelvoLia.Button.cButton Button202EmergencyMaxLevel;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202EmergencyMaxLevel;
        private SkinDesign.PelvoLia.Button.cButton Button202Features;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202Feature;
        private SkinDesign.PelvoLia.Button.cButton Button202EmergencyLevel;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202EmergencyLevel;
        private SkinDesign.PelvoLia.Button.cButton Button202EmergencyStatus;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202EmergncyStatus;
        private SkinDesign.PelvoLia.Button.cButton Button202FailureStatus;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202FailureStatus;
        private SkinDesign.PelvoLia.Button.cButton Button202BatteryCharge;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202BatteryCharge;
        private SkinDesign.PelvoLia.Button.cButton Button202LampTotalOperation;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202LampTotalOperation;
        private SkinDesign.PelvoLia.Button.cButton Button202TestTiming01;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202TestTiming01;
        private SkinDesign.PelvoLia.Button.cButton Button202EmergencyMinLevel;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202EmergencyMinLevel;
        private SkinDesign.PelvoLia.Button.cButton Button202TestTiming23;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202TestTiming23;
        private SkinDesign.PelvoLia.Button.cButton Button202TestTiming4;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202TestTiming4;
        private SkinDesign.PelvoLia.Button.cButton Button202TestTiming5;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202TestTiming5;
        private SkinDesign.PelvoLia.Button.cButton Button202TestTiming6;
        private SkinDesign.PelvoLia.Button.cButton Button202TestTiming7;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202TestTiming6;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox202TestTiming7;







        /// <summary>
        /// All child controls are built by InitializeComponent. The DTR0 and timing caches start as
        /// null, so the first time index 0 is read alone its box shows the received byte in hex
        /// next to "[t.o.]" for the missing low byte.
        /// </summary>
        public cMediator202QueryControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// This is called for each completed command. It decodes the answer and writes it into the
        /// matching read-only box.
        /// </summary>
        public void AnswerCallback( DALI.Constants.sDRSResult result, int? related_device_type, Constants2.cCommandElement2 related_command )
        {
            // Only SetDTR0 and the query commands whose enum values lie between
            // EhqSt1inc2MtQueryBattCharge and EhqSt1inc2MtQueryEmergStatus get past this check.
            // Any other command returns before the answer is printed. The check depends on the
            // numeric order of eDALICommand2, so a query added to this panel must fall inside that
            // range, or the range must be widened.
            if( related_command.m_command != Constants2.eDALICommand2.SetDTR0
                && ( (int)related_command.m_command < (int)Constants2.eDALICommand2.EhqSt1inc2MtQueryBattCharge
                || (int)related_command.m_command > (int)Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergStatus ) )
                return;


            // PrintBackwardFrame may fill this through the ref argument; this method does not read
            // it afterwards.
            string missing_feature = "";

            // The formatted text is computed for every command that passes the filter, including
            // SetDTR0 and the memory bank query. Only the level, mode, feature, failure and status
            // cases below put it into a box; the others decode raw_answer themselves.
            string printed_answer = ProbitBench.MediatorWrapper.cMediatorWrapper.PrintBackwardFrame( result, related_device_type, related_command.m_command,
                                                                            ref missing_feature, true );

            // Answers are encoded as follows: null means timeout, -1 means framing error, and any
            // other value is the received byte. Every Print* helper tests for null first and then
            // for less than zero. A result that is none of these three returns early and leaves
            // all boxes unchanged.
            int? raw_answer;
            // GetAnswer is cast straight to int without masking. The Print helpers then treat any
            // value of zero or more as a received byte and compare it against 0, 0xFF or 0xFFFF as
            // they need.
            if( result.IsAnswer() )
                raw_answer = (int)result.GetAnswer();
            else if( result.IsAnswerTimeout() )
                raw_answer = null;
            else if( result.IsAnswerFramingError() )
                raw_answer = -1;
            else
                return;




            // Each case writes to exactly one text box. The memory bank case is the exception: it
            // chooses its box from the DTR0 value recorded by the most recent SetDTR0 callback.
            // That is why every command list here sends SetDTR0 before the memory bank query. If
            // the order were swapped, the reply would be filed under the previous index.
            switch( related_command.m_command )
            {
                // This case runs only when the result was an answer, a timeout or a framing error.
                // For any other result, the early return above leaves m_last_dtr0 at its previous
                // value, so the next memory bank answer goes to the earlier index.
                case Constants2.eDALICommand2.SetDTR0: // dtr0
                    // This stores the DTR0 value being sent so that the following memory bank
                    // answer can be interpreted. It stays set until the next SetDTR0, so a memory
                    // bank answer with no SetDTR0 before it is filed under the old index.
                    this.m_last_dtr0 = related_command.m_additional_data;
                    // SetDTR0 writes no box; raw_answer and printed_answer are computed for it but
                    // not used.
                    break;
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryBattCharge:
                    this.TextBox202BatteryCharge.Text = PrintBatteryCharge( raw_answer );
                    break;
                // The answer bytes carry no index of their own, so m_last_dtr0 alone decides which
                // box, and which cache field, the value belongs to.
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank:
                    // Indices 0 and 1 are the high and low bytes of one 16-bit value. Each byte is
                    // kept in its own field, and the box is redrawn after every byte. Until both
                    // bytes have arrived, the other half shows whatever that field held before:
                    // "[t.o.]" while it is still null, or the value from an earlier query.
                    if( this.m_last_dtr0 == (int)eVariableIndexEbu.functionalTestDelay || this.m_last_dtr0 == (int)(eVariableIndexEbu.functionalTestInterval) )
                    {
                        // These two tests are separate ifs on the same value, and only one can
                        // match, so each answer overwrites exactly one of m_timing_0 and
                        // m_timing_1 before the box is redrawn.
                        if( this.m_last_dtr0 == (int)eVariableIndexEbu.functionalTestDelay )
                            this.m_timing_0 = raw_answer;
                        if( this.m_last_dtr0 == (int)(eVariableIndexEbu.functionalTestInterval) )
                            this.m_timing_1 = raw_answer;
                        // The index argument is always functionalTestDelay because
                        // PrintSelectedVariable formats 0 and 1 the same way. The pair is passed
                        // high byte first. Example: 0x00 then 0x04 gives 4, shown as "4 (1 h)".
                        this.TextBox202TestTiming01.Text = PrintSelectedVariable( (int)eVariableIndexEbu.functionalTestDelay, m_timing_0, m_timing_1 );
                    }
                    else if( this.m_last_dtr0 == (int)eVariableIndexEbu.durationTestIntervall || this.m_last_dtr0 == (int)eVariableIndexEbu.executionTimeout )
                    {
                        if( this.m_last_dtr0 == (int)eVariableIndexEbu.durationTestIntervall )
                            this.m_timing_2 = raw_answer;
                        if( this.m_last_dtr0 == (int)eVariableIndexEbu.executionTimeout )
                            this.m_timing_3 = raw_answer;
                        // As above, durationTestIntervall stands for both 2 and 3, with m_timing_2
                        // as the high byte. Example: 0x01 then 0x00 gives 256, shown as "256 (64
                        // h)".
                        this.TextBox202TestTiming23.Text = PrintSelectedVariable( (int)eVariableIndexEbu.durationTestIntervall, m_timing_2, m_timing_3 );
                    }
                    else if( this.m_last_dtr0 == (int)eVariableIndexEbu.ebuAutonomyTime )
                        this.TextBox202TestTiming4.Text = PrintSelectedVariable( (int)eVariableIndexEbu.ebuAutonomyTime, raw_answer, null );
                    else if( this.m_last_dtr0 == (int)eVariableIndexEbu.ebuLampEmergencyEnable )
                        this.TextBox202TestTiming5.Text = PrintSelectedVariable( (int)eVariableIndexEbu.ebuLampEmergencyEnable, raw_answer, null );
                    else if( this.m_last_dtr0 == (int)eVariableIndexEbu.ebuLampAutoTestDuration )
                    {
                        // The single-byte variables pass null as answer2, and the single-byte
                        // branches of PrintSelectedVariable never read it. The raw value is not
                        // cached, so each answer replaces the box text outright.
                        this.TextBox202TestTiming6.Text = PrintSelectedVariable( (int)eVariableIndexEbu.ebuLampAutoTestDuration, raw_answer, null );
                    }
                    else if( this.m_last_dtr0 == (int)eVariableIndexEbu.ebuLampFailuredTimer )
                    {
                        // Example: a framing error here gives raw_answer -1, so
                        // TextBox202TestTiming7 shows "error"; a timeout gives "timeout".
                        this.TextBox202TestTiming7.Text = PrintSelectedVariable( (int)eVariableIndexEbu.ebuLampFailuredTimer, raw_answer, null );
                    }


                    // If m_last_dtr0 is null or any value outside 0 to 7, none of the branches
                    // above matches, and the answer is dropped without touching any box or cache
                    // field.
                    break;
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryDurTestRes:
                    // This box and the lamp time, total operation time and rated duration boxes
                    // are filled from raw_answer by their own helpers; printed_answer is not used
                    // for them.
                    this.TextBox202DurationTestResult.Text = PrintDurationTestResult( raw_answer );
                    break;
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergLampTime:
                    this.TextBox202LampEmergencyTime.Text = PrintLampEmergencyTime( raw_answer );
                    break;
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergLampTotalOpTime:
                    // Each unit of the stored value counts as 4 hours in
                    // PrintLampTotalOperationTime, so 25 appears as "25 (100 h)".
                    this.TextBox202LampTotalOperation.Text = PrintLampTotalOperationTime( raw_answer );
                    break;


                case Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergLevel:
                    // Levels, mode, features and status are shown exactly as PrintBackwardFrame
                    // formats them. No local scaling is applied.
                    this.TextBox202EmergencyLevel.Text = printed_answer;
                    break;
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergMin:
                    // Min and max levels are shown exactly as PrintBackwardFrame formats them,
                    // like the emergency level above.
                    this.TextBox202EmergencyMinLevel.Text = printed_answer;
                    break;
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergMax:
                    this.TextBox202EmergencyMaxLevel.Text = printed_answer;
                    break;
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryRatedDur:
                    // PrintRatedDuration applies the same 2-minute scale and 0xFF ceiling text as
                    // the duration test result case.
                    this.TextBox202RatedDuration.Text = PrintRatedDuration( raw_answer );
                    break;
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergMode:
                    this.TextBox202EmergencyMode.Text = printed_answer;
                    break;
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryFeatures:
                    this.TextBox202Feature.Text = printed_answer;
                    break;
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryFailureStatus:
                    this.TextBox202FailureStatus.Text = printed_answer;
                    break;
                case Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergStatus:
                    this.TextBox202EmergncyStatus.Text = printed_answer;
                    break;
            }

        }






        /// <summary>
        /// This turns a raw answer into text according to the variable index. For the paired
        /// indices, answer1 is the high byte and answer2 the low byte. An index outside 0 to 11
        /// returns an empty string.
        /// </summary>
        private string PrintSelectedVariable( int index, int? answer1, int? answer2 )
        {
            // Indices 0 and 1 share one branch, so a call with either index formats the same
            // 16-bit pair; AnswerCallback always passes 0.
            if( index == (int)eVariableIndexEbu.functionalTestDelay || index == (int)eVariableIndexEbu.functionalTestInterval )

            {
                string text = "";

                // The > -1 tests reject the -1 framing-error code, and null fails the != null
                // tests, so only two received bytes reach the combination below; anything else
                // goes to the per-byte display.
                if( answer1 != null && answer2 != null && answer1 > -1 && answer2 > -1 )
                {
                    // The 16-bit value is high byte shifted left by 8, ORed with the low byte.
                    // Each unit counts as 0.25 h. Example: 0x01 and 0x2C give 300, which is shown
                    // as "300 (75 h)". The value 0xFFFF is shown as "n.a." instead of a time.
                    int timing_in = ((int)answer1 << 8) | (int)answer2;
                    // 0xFFFF results only when both bytes are 0xFF. It is printed in hex as
                    // "0xFFFF (n.a.)" instead of as the decimal 65535 with hours.
                    if( timing_in == 0xffff )
                        text = "0x" + timing_in.ToString( "X4" ) + " (n.a.)";
                    else
                        text = timing_in.ToString() + " (" + Math.Round( timing_in * 0.25, 2 ).ToString() + " h)";
                }
                else
                {
                    // If either byte is missing or bad, both halves are shown separately so that
                    // the one that failed is visible. Example: a timeout on the high byte with
                    // 0x2C received gives "[t.o.] [0x2C]".
                    if( answer1 < 0 )
                        text += "[error]";
                    else if( answer1 != null )
                        text += "[0x" + ( (int)answer1 ).ToString( "X2" ) + "]";
                    else
                        text += "[t.o.]";

                    // The space separates the two parts, high byte first and low byte second,
                    // matching the order of the arguments.
                    text += " ";

                    // A null answer2 makes this lifted comparison false, so it falls through to
                    // the != null test and then to "[t.o.]". The same applies to answer1 above.
                    if( answer2 < 0 )
                        text += "[error]";
                    else if( answer2 != null )
                        text += "[0x" + ( (int)answer2 ).ToString( "X2" ) + "]";
                    else
                        text += "[t.o.]";
                }
                // The hour figure uses the current culture's ToString, so 301 appears as "301
                // (75.25 h)" with a point or a comma as the decimal separator, depending on system
                // settings. Since every value is a multiple of 0.25, two decimals always show it
                // exactly.
                return text;
            }
            else if( index == (int)eVariableIndexEbu.durationTestIntervall || index == (int)eVariableIndexEbu.executionTimeout )
            {
                string text = "";

                // This uses the same combination and 0.25 h scale as indices 0 and 1. Example:
                // 0x00 and 0x60 give 96, which is shown as "96 (24 h)".
                if( answer1 != null && answer2 != null && answer1 > -1 && answer2 > -1 )
                {
                    // The arithmetic, 0xFFFF check and fallback text repeat the first pair's
                    // branch. A change to the scale or the texts needs to be made in both branches
                    // to keep the two boxes consistent.
                    int timing_in = ((int)answer1 << 8) | (int)answer2;
                    if( timing_in == 0xffff )
                        text = "0x" + timing_in.ToString( "X4" ) + " (n.a.)";
                    else
                        text = timing_in.ToString() + " (" + Math.Round( timing_in * 0.25, 2 ).ToString() + " h)";
                }
                else
                {
                    // Example: a timeout on index 2 and a framing error on index 3 give "[t.o.]
                    // [error]".
                    if( answer1 < 0 )
                        text += "[error]";
                    else if( answer1 != null )
                        text += "[0x" + ( (int)answer1 ).ToString( "X2" ) + "]";
                    else
                        text += "[t.o.]";

                    text += " ";

                    if( answer2 < 0 )
                        text += "[error]";
                    else if( answer2 != null )
                        text += "[0x" + ( (int)answer2 ).ToString( "X2" ) + "]";
                    else
                        text += "[t.o.]";
                }
                return text;
            }
            else if( index == (int)eVariableIndexEbu.ebuAutonomyTime )
            {
                // A value of 0 is shown as "n.a."; any other value is printed as a count of days.
                if( answer1 == null )
                    return "timeout";
                else if( answer1 < 0 )
                    return "error";
                else if( answer1 == 0 )
                    return answer1.ToString() + " (n.a.)";
                else
                    return answer1.ToString() + " (" + answer1.ToString() + " d)";
            }
            else if( index == (int)eVariableIndexEbu.ebuLampEmergencyEnable )
            {
                // A value of 0 is shown as "n.a."; any other value is printed with the unit "w".
                if( answer1 == null )
                    return "timeout";
                else if( answer1 < 0 )
                    return "error";
                else if( answer1 == 0 )
                    return answer1.ToString() + " (n.a.)";
                else
                    return answer1.ToString() + " (" + answer1.ToString() + " w)";
            }
            else if( index == (int)eVariableIndexEbu.ebuLampAutoTestDuration )
            {
                // There is no special case here, so 0 is printed as "0 (0 d)".
                if( answer1 == null )
                    return "timeout";
                else if( answer1 < 0 )
                    return "error";
                else
                    return answer1.ToString() + " (" + answer1.ToString() + " d)";
            }
            else if( index == (int)eVariableIndexEbu.ebuLampFailuredTimer )
            {
                // Each unit is half a minute, rounded to one decimal place. Example: 7 is shown as
                // "7 (3.5 min)".
                if( answer1 == null )
                    return "timeout";
                else if( answer1 < 0 )
                    return "error";
                else
                    return answer1.ToString() + " (" + Math.Round( (double)answer1 * 0.5, 1 ).ToString() + " min)";
            }
            else if( index == (int)eVariableIndexEbu.ebuVariable8 )
            {
                // Indices 8 to 11 print only the decimal value, with no unit and no special case
                // for 0 or 0xFF. A timeout gives "timeout" and a framing error gives "error", as
                // in the other single-byte branches.
                if( answer1 == null )
                    return "timeout";
                else if( answer1 < 0 )
                    return "error";
                else
                    return answer1.ToString();
            }
            else if( index == (int)eVariableIndexEbu.ebuVariable9 )
            {
                if( answer1 == null )
                    return "timeout";
                else if( answer1 < 0 )
                    return "error";
                else
                    return answer1.ToString();
            }
            else if( index == (int)eVariableIndexEbu.ebuVariable10 )
            {
                if( answer1 == null )
                    return "timeout";
                else if( answer1 < 0 )
                    return "error";
                else
                    return answer1.ToString();
            }
            else if( index == (int)eVariableIndexEbu.ebuVariable11 )
            {
                if( answer1 == null )
                    return "timeout";
                else if( answer1 < 0 )
                    return "error";
                else
                    return answer1.ToString();
            }

            return "";

        }



        /// <summary>
        /// 0xFF means no value is available. Other values are scaled so that 254 equals 100 %.
        /// Example: 127 is shown as "127 (50 %)".
        /// </summary>
        private string PrintBatteryCharge( int? answer )
        {
            // Timeout and framing error are tested before 0xFF, so the scaling below sees only
            // received values other than 0xFF. Example: 200 × 100 / 254 = 78.74, shown as "200
            // (78.7 %)"; 254 gives exactly 100 and 0 gives "0 (0 %)".
            if( answer == null )
                return "timeout";
            else if( answer < 0 )
                return "error";
            else if( answer == 0xff )
                return answer.ToString() + " (n.a.)";
            else
                return answer.ToString() + " (" + Math.Round( (double)answer * 100 / 254, 1 ).ToString() + " %)";
        }






        /// <summary>
        /// Each unit is 2 minutes. 0xFF is the ceiling and is shown as "&gt;= 510 min", which is
        /// 255 × 2. Example: 30 is shown as "30 (60 min)".
        /// </summary>
        private string PrintDurationTestResult( int? answer )
        {
            // Doubling a whole number is always whole, so rounding to 0 places leaves it
            // unchanged. Example: 254 gives "254 (508 min)", just below the 0xFF ceiling text.
            if( answer == null )
                return "timeout";
            else if( answer < 0 )
                return "error";
            else if( answer == 0xff )
                return answer.ToString() + " (>= 510 min)";
            else
                return answer.ToString() + " (" + Math.Round( (double)answer * 2, 0 ).ToString() + " min)";
        }



        /// <summary>
        /// The value is in whole hours and printed as received. 0xFF is the ceiling and is shown as
        /// "&gt;= 254 h".
        /// </summary>
        private string PrintLampEmergencyTime( int? answer )
        {
            // Below 0xFF, the hour figure repeats the raw value unchanged. Example: 12 is shown as
            // "12 (12 h)" and 0 as "0 (0 h)".
            if( answer == null )
                return "timeout";
            else if( answer < 0 )
                return "error";
            else if( answer == 0xff )
                return answer.ToString() + " (>= 254 h)";
            else
                return answer.ToString() + " (" + answer.ToString() + " h)";
        }



        /// <summary>
        /// Each unit is 4 hours. 0xFF is the ceiling and is shown as "&gt;= 1016 h", which is 254 ×
        /// 4. Example: 25 is shown as "25 (100 h)".
        /// </summary>
        private string PrintLampTotalOperationTime( int? answer )
        {
            // Example: 254 gives "254 (1016 h)", the same figure the 0xFF text uses as its bound;
            // 0 gives "0 (0 h)".
            if( answer == null )
                return "timeout";
            else if( answer < 0 )
                return "error";
            else if( answer == 0xff )
                return answer.ToString() + " (>= 1016 h)";
            else
                return answer.ToString() + " (" + Math.Round( (double)answer * 4, 0 ).ToString() + " h)";
        }


        /// <summary>
        /// This uses the same 2-minute scale and 0xFF ceiling as PrintDurationTestResult. Example:
        /// 90 is shown as "90 (180 min)".
        /// </summary>
        private string PrintRatedDuration( int? answer )
        {
            // The body matches PrintDurationTestResult step for step, so 0 shows as "0 (0 min)"
            // and 0xFF as "255 (>= 510 min)".
            if( answer == null )
                return "timeout";
            else if( answer < 0 )
                return "error";
            else if( answer == 0xff )
                return answer.ToString() + " (>= 510 min)";
            else
                return answer.ToString() + " (" + Math.Round( (double)answer * 2, 0 ).ToString() + " min)";
        }






        /// <summary>
        /// This sends two command lists. The first covers the single-register queries. The second
        /// reads the memory bank variables 0 to 7, one index at a time. Every query in both lists
        /// is preceded by SetDTRWithDTR1 with the value 1.
        /// </summary>
        private void QueryAllBtn_Click( object sender, EventArgs e )
        {
            // Every query in this list gets its own SetDTRWithDTR1 step; the single-query buttons
            // below send the query without it. The order of the pairs only sets the order in which
            // the boxes refresh, since each of these queries has its own case in AnswerCallback.
            List<Constants2.cCommandElementBase> commands = new List<Constants2.cCommandElementBase>
                    {
                        // features
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryFeatures ),

                        // failure status
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryFailureStatus ),

                        // emergency mode
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergMode ),

                        // emergency status
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergStatus ),

                        // emergency level
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergLevel ),

                        // emergency max level
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergMax ),

                        // emergnecy min level
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergMin ),

                        // lap emergency time
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergLampTime ),

                        // lamp total operation time
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergLampTotalOpTime ),

                        // battery charge
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryBattCharge ),

                        // duration test result
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryDurTestRes ),

                        // rated duration
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryRatedDur )
                    };

            // This first list contains no SetDTR0, so it does not change which index a later
            // memory bank answer is filed under.
            this.send_command_list( commands );



            // Each triple must stay in this order: SetDTR0, then SetDTRWithDTR1, then the memory
            // bank query. AnswerCallback maps the reply using the DTR0 value seen last. Index 0 is
            // read before index 1, and 2 before 3, so each pair's box ends on a reading taken from
            // both bytes.
            commands = new List<Constants2.cCommandElementBase>
                    {
                        // test timings
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.functionalTestDelay ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.functionalTestInterval ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.durationTestIntervall ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.executionTimeout ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.ebuAutonomyTime ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.ebuLampEmergencyEnable ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.ebuLampAutoTestDuration ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.ebuLampFailuredTimer ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1 ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank )
                    };

            // This list ends with index 7. Once its callbacks have arrived, m_last_dtr0 holds 7
            // until the next SetDTR0 callback, and a later memory bank answer with no SetDTR0
            // before it would go to TextBox202TestTiming7.
            this.send_command_list( commands );
        }



        // event * buttons

        // features
        private void Button202Features_Click( object sender, EventArgs e )
        {
            // This is a single query with no DTR0 step, so the memory bank state is unchanged. The
            // answer text comes from PrintBackwardFrame through printed_answer.
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryFeatures, null, DALI.Constants2.eDALIDeviceType2.Type1      );
        }

        // failure status
        private void Button202FailureStatus_Click( object sender, EventArgs e )
        {
            // Every single-query handler here passes null as the second argument and Type1 as the
            // device type. The reply reaches the box through the matching case in AnswerCallback.
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryFailureStatus, null, DALI.Constants2.eDALIDeviceType2.Type1 );
        }



        // emergency mode
        private void Button202EmergencyMode_Click( object sender, EventArgs e )
        {
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergMode, null, DALI.Constants2.eDALIDeviceType2.Type1 );
        }



        // emergency status
        private void Button202EmergencyStatus_Click( object sender, EventArgs e )
        {
            // The status text comes from printed_answer, so its wording is whatever
            // PrintBackwardFrame produces for this command.
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergStatus, null, DALI.Constants2.eDALIDeviceType2.Type1 );
        }



        // emergency level
        private void Button202EmergencyLevel_Click( object sender, EventArgs e )
        {
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergLevel, null, DALI.Constants2.eDALIDeviceType2.Type1 );
        }



        // emergency max level
        private void Button202EmergencyMaxLevel_Click( object sender, EventArgs e )
        {
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergMax, null, DALI.Constants2.eDALIDeviceType2.Type1 );
        }



        // emergency min level
        private void Button202EmergencyMinLevel_Click( object sender, EventArgs e )
        {
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergMin, null, DALI.Constants2.eDALIDeviceType2.Type1 );
        }



        // lamp emergency time
        private void Button202LampEmergencyTime_Click( object sender, EventArgs e )
        {
            // The reply is decoded by PrintLampEmergencyTime, so the box shows whole hours, with
            // the 0xFF ceiling text for the top value.
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergLampTime, null, DALI.Constants2.eDALIDeviceType2.Type1 );
        }



        // lamp total operation
        private void Button202LampTotalOperation_Click( object sender, EventArgs e )
        {
            // The reply is decoded by PrintLampTotalOperationTime, where each unit counts as 4
            // hours.
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryEmergLampTotalOpTime, null, DALI.Constants2.eDALIDeviceType2.Type1 );
        }



        // battery charge
        private void Button202BatteryCharge_Click( object sender, EventArgs e )
        {
            // Battery charge is decoded locally by PrintBatteryCharge, not taken from
            // printed_answer.
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryBattCharge, null, DALI.Constants2.eDALIDeviceType2.Type1 );
        }



        // duration test result
        private void Button202DurationTestResult_Click( object sender, EventArgs e )
        {
            // The reply is decoded by PrintDurationTestResult, where each unit counts as 2
            // minutes.
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryDurTestRes, null, DALI.Constants2.eDALIDeviceType2.Type1 );
        }



        // rated duration
        private void Button202RatedDuration_Click( object sender, EventArgs e )
        {
            // The reply is decoded by PrintRatedDuration, which uses the same 2-minute unit as the
            // duration test result.
            this.send_single_command( Constants2.eDALICommand2.EhqSt1inc2MtQueryRatedDur, null, DALI.Constants2.eDALIDeviceType2.Type1 );
        }



        // next functional test
        private void Button202TestTiming01_Click( object sender, EventArgs e )
        {
            // This reads the high byte (index 0) and then the low byte (index 1). Both replies
            // update the same box through the pair cache in AnswerCallback.
            List<Constants2.cCommandElementBase> commands = new List<Constants2.cCommandElementBase>
                    {
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.functionalTestDelay ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.functionalTestInterval ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank ),
                    };

            // Index 1 is sent last, so once both answers arrive the box shows the combined value.
            // If the second read times out, the box shows the first byte in hex next to "[t.o.]".
            this.send_command_list( commands );
        }



        // duration test timing
        private void Button202TestTiming23_Click( object sender, EventArgs e )
        {
            // This reads the high byte (index 2) and then the low byte (index 3) for the second
            // 16-bit timing.
            List<Constants2.cCommandElementBase> commands = new List<Constants2.cCommandElementBase>
                    {
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.durationTestIntervall ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTR0, (int)eVariableIndexEbu.executionTimeout  ),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.SetDTRWithDTR1, 1),
                        new Constants2.cCommandElement2( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank ),
                    };

            // If the high byte at index 2 fails with a framing error, the final text is "[error]"
            // followed by the low byte in hex, for example "[error] [0x60]".
            this.send_command_list( commands );
        }



        // functional test interval
        private void Button202TestTiming4_Click( object sender, EventArgs e )
        {
            // The DTR0 index is passed as the last argument. AnswerCallback can only file the
            // reply under TextBox202TestTiming4 if m_last_dtr0 equals ebuAutonomyTime when the
            // answer arrives.
            this.send_single_command_with_dtr( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank, null, DALI.Constants2.eDALIDeviceType2.Type1, (int)eVariableIndexEbu.ebuAutonomyTime );
        }



        // duration test interval
        private void Button202TestTiming5_Click( object sender, EventArgs e )
        {
            // The reply is shown in TextBox202TestTiming5 only when the recorded DTR0 equals
            // ebuLampEmergencyEnable.
            this.send_single_command_with_dtr( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank, null, DALI.Constants2.eDALIDeviceType2.Type1, (int)eVariableIndexEbu.ebuLampEmergencyEnable );
        }



        // test execution timeout
        private void Button202TestTiming6_Click( object sender, EventArgs e )
        {
            // The reply is shown in TextBox202TestTiming6 only when the recorded DTR0 equals
            // ebuLampAutoTestDuration.
            this.send_single_command_with_dtr( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank, null, DALI.Constants2.eDALIDeviceType2.Type1, (int)eVariableIndexEbu.ebuLampAutoTestDuration );
        }



        // prolong time
        private void Button202TestTiming7_Click( object sender, EventArgs e )
        {
            // The reply is shown in TextBox202TestTiming7 only when the recorded DTR0 equals
            // ebuLampFailuredTimer.
            this.send_single_command_with_dtr( Constants2.eDALICommand2.EhqSt1inc2MtQueryMemoryBank, null, DALI.Constants2.eDALIDeviceType2.Type1, (int)eVariableIndexEbu.ebuLampFailuredTimer );
        }



        /// <summary>
        /// This releases the designer's components container before the base control is disposed.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container is released only on the disposing path, which is the usual
            // pattern for designer-generated controls.
            if( disposing && components != null )
                components.Dispose();
            // base.Dispose runs in every case, whether or not components was set, so the base
            // class cleanup is never skipped.
            base.Dispose( disposing );
        }



        /// <summary>
        /// This builds the layout. Buttons sit at x 4 and x 204, with their boxes at x 104 and x
        /// 304, in rows 28 pixels apart starting at y 32, and the Query all button spans the top
        /// row. Every box is read-only. Each button's Click and DoubleClick events are both bound
        /// to the same handler. Layout is suspended while the controls are added and then resumed.
        /// </summary>
        private void InitializeComponent()
        {
            this.TextBox202EmergencyMinLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202BatteryCharge = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202FailureStatus = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202EmergncyStatus = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202EmergencyLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202Feature = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202TestTiming7 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202TestTiming5 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202TestTiming6 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202TestTiming4 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202TestTiming23 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202TestTiming01 = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202EmergencyMaxLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202DurationTestResult = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202EmergencyMode = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.Button202EmergencyMinLevel = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202BatteryCharge = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202FailureStatus = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202EmergencyStatus = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202EmergencyLevel = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202Features = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202TestTiming7 = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202TestTiming5 = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202TestTiming6 = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202TestTiming4 = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202TestTiming23 = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202TestTiming01 = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202EmergencyMaxLevel = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202DurationTestResult = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBox202LampTotalOperation = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox202RatedDuration = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.Button202EmergencyMode = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBox202LampEmergencyTime = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.Button202LampTotalOperation = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202RatedDuration = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202LampEmergencyTime = new SkinDesign.PelvoLia.Button.cButton();
            this.Button202QueryAll = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // TextBox202EmergencyMinLevel
            // 
            this.TextBox202EmergencyMinLevel.Location = new System.Drawing.Point( 104, 200 );
            this.TextBox202EmergencyMinLevel.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202EmergencyMinLevel.Name = "TextBox202EmergencyMinLevel";
            this.TextBox202EmergencyMinLevel.ReadOnly = true;
            this.TextBox202EmergencyMinLevel.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202EmergencyMinLevel.TabIndex = 14;
            this.TextBox202EmergencyMinLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202EmergencyMinLevel.UseAnimation = true;
            // 
            // TextBox202BatteryCharge
            // 
            this.TextBox202BatteryCharge.Location = new System.Drawing.Point( 304, 32 );
            this.TextBox202BatteryCharge.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202BatteryCharge.Name = "TextBox202BatteryCharge";
            this.TextBox202BatteryCharge.ReadOnly = true;
            this.TextBox202BatteryCharge.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202BatteryCharge.TabIndex = 20;
            this.TextBox202BatteryCharge.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202BatteryCharge.UseAnimation = true;
            // 
            // TextBox202FailureStatus
            // 
            this.TextBox202FailureStatus.Location = new System.Drawing.Point( 104, 60 );
            this.TextBox202FailureStatus.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202FailureStatus.Name = "TextBox202FailureStatus";
            this.TextBox202FailureStatus.ReadOnly = true;
            this.TextBox202FailureStatus.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202FailureStatus.TabIndex = 4;
            this.TextBox202FailureStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202FailureStatus.UseAnimation = true;
            // 
            // TextBox202EmergncyStatus
            // 
            this.TextBox202EmergncyStatus.Location = new System.Drawing.Point( 104, 116 );
            this.TextBox202EmergncyStatus.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202EmergncyStatus.Name = "TextBox202EmergncyStatus";
            this.TextBox202EmergncyStatus.ReadOnly = true;
            this.TextBox202EmergncyStatus.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202EmergncyStatus.TabIndex = 8;
            this.TextBox202EmergncyStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202EmergncyStatus.UseAnimation = true;
            // 
            // TextBox202EmergencyLevel
            // 
            this.TextBox202EmergencyLevel.Location = new System.Drawing.Point( 104, 144 );
            this.TextBox202EmergencyLevel.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202EmergencyLevel.Name = "TextBox202EmergencyLevel";
            this.TextBox202EmergencyLevel.ReadOnly = true;
            this.TextBox202EmergencyLevel.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202EmergencyLevel.TabIndex = 10;
            this.TextBox202EmergencyLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202EmergencyLevel.UseAnimation = true;
            // 
            // TextBox202Feature
            // 
            this.TextBox202Feature.Location = new System.Drawing.Point( 104, 32 );
            this.TextBox202Feature.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202Feature.Name = "TextBox202Feature";
            this.TextBox202Feature.ReadOnly = true;
            this.TextBox202Feature.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202Feature.TabIndex = 2;
            this.TextBox202Feature.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202Feature.UseAnimation = true;
            // 
            // TextBox202TestTiming7
            // 
            this.TextBox202TestTiming7.Location = new System.Drawing.Point( 304, 256 );
            this.TextBox202TestTiming7.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202TestTiming7.Name = "TextBox202TestTiming7";
            this.TextBox202TestTiming7.ReadOnly = true;
            this.TextBox202TestTiming7.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202TestTiming7.TabIndex = 36;
            this.TextBox202TestTiming7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202TestTiming7.UseAnimation = true;
            // 
            // TextBox202TestTiming5
            // 
            this.TextBox202TestTiming5.Location = new System.Drawing.Point( 304, 200 );
            this.TextBox202TestTiming5.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202TestTiming5.Name = "TextBox202TestTiming5";
            this.TextBox202TestTiming5.ReadOnly = true;
            this.TextBox202TestTiming5.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202TestTiming5.TabIndex = 32;
            this.TextBox202TestTiming5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202TestTiming5.UseAnimation = true;
            // 
            // TextBox202TestTiming6
            // 
            this.TextBox202TestTiming6.Location = new System.Drawing.Point( 304, 228 );
            this.TextBox202TestTiming6.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202TestTiming6.Name = "TextBox202TestTiming6";
            this.TextBox202TestTiming6.ReadOnly = true;
            this.TextBox202TestTiming6.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202TestTiming6.TabIndex = 34;
            this.TextBox202TestTiming6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202TestTiming6.UseAnimation = true;
            // 
            // TextBox202TestTiming4
            // 
            this.TextBox202TestTiming4.Location = new System.Drawing.Point( 304, 172 );
            this.TextBox202TestTiming4.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202TestTiming4.Name = "TextBox202TestTiming4";
            this.TextBox202TestTiming4.ReadOnly = true;
            this.TextBox202TestTiming4.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202TestTiming4.TabIndex = 30;
            this.TextBox202TestTiming4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202TestTiming4.UseAnimation = true;
            // 
            // TextBox202TestTiming23
            // 
            this.TextBox202TestTiming23.Location = new System.Drawing.Point( 304, 144 );
            this.TextBox202TestTiming23.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202TestTiming23.Name = "TextBox202TestTiming23";
            this.TextBox202TestTiming23.ReadOnly = true;
            this.TextBox202TestTiming23.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202TestTiming23.TabIndex = 28;
            this.TextBox202TestTiming23.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202TestTiming23.UseAnimation = true;
            // 
            // TextBox202TestTiming01
            // 
            this.TextBox202TestTiming01.Location = new System.Drawing.Point( 304, 116 );
            this.TextBox202TestTiming01.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202TestTiming01.Name = "TextBox202TestTiming01";
            this.TextBox202TestTiming01.ReadOnly = true;
            this.TextBox202TestTiming01.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202TestTiming01.TabIndex = 26;
            this.TextBox202TestTiming01.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202TestTiming01.UseAnimation = true;
            // 
            // TextBox202EmergencyMaxLevel
            // 
            this.TextBox202EmergencyMaxLevel.Location = new System.Drawing.Point( 104, 172 );
            this.TextBox202EmergencyMaxLevel.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202EmergencyMaxLevel.Name = "TextBox202EmergencyMaxLevel";
            this.TextBox202EmergencyMaxLevel.ReadOnly = true;
            this.TextBox202EmergencyMaxLevel.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202EmergencyMaxLevel.TabIndex = 12;
            this.TextBox202EmergencyMaxLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202EmergencyMaxLevel.UseAnimation = true;
            // 
            // TextBox202DurationTestResult
            // 
            this.TextBox202DurationTestResult.Location = new System.Drawing.Point( 304, 60 );
            this.TextBox202DurationTestResult.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202DurationTestResult.Name = "TextBox202DurationTestResult";
            this.TextBox202DurationTestResult.ReadOnly = true;
            this.TextBox202DurationTestResult.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202DurationTestResult.TabIndex = 22;
            this.TextBox202DurationTestResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202DurationTestResult.UseAnimation = true;
            // 
            // TextBox202EmergencyMode
            // 
            this.TextBox202EmergencyMode.Location = new System.Drawing.Point( 104, 88 );
            this.TextBox202EmergencyMode.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202EmergencyMode.Name = "TextBox202EmergencyMode";
            this.TextBox202EmergencyMode.ReadOnly = true;
            this.TextBox202EmergencyMode.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202EmergencyMode.TabIndex = 6;
            this.TextBox202EmergencyMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202EmergencyMode.UseAnimation = true;
            // 
            // Button202EmergencyMinLevel
            // 
            this.Button202EmergencyMinLevel.BackColor = System.Drawing.Color.Transparent;
            this.Button202EmergencyMinLevel.ButtonText = "Emerg. Min Level";
            this.Button202EmergencyMinLevel.Clickable = true;
            this.Button202EmergencyMinLevel.EnableHoverAnimation = false;
            this.Button202EmergencyMinLevel.EnableMouseButtonActionByKey = true;
            this.Button202EmergencyMinLevel.FontSizeScale = 0.95F;
            this.Button202EmergencyMinLevel.HoverAnimationRate = 30;
            this.Button202EmergencyMinLevel.IsVirtualDisabled = false;
            this.Button202EmergencyMinLevel.Location = new System.Drawing.Point( 4, 200 );
            this.Button202EmergencyMinLevel.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202EmergencyMinLevel.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202EmergencyMinLevel.Name = "Button202EmergencyMinLevel";
            this.Button202EmergencyMinLevel.ProgressAnimationRate = 4;
            this.Button202EmergencyMinLevel.ShowFocus = true;
            this.Button202EmergencyMinLevel.ShowProgressAnimation = false;
            this.Button202EmergencyMinLevel.ShowProgressAnimationVertical = false;
            this.Button202EmergencyMinLevel.Size = new System.Drawing.Size( 96, 24 );
            this.Button202EmergencyMinLevel.TabIndex = 13;
            this.Button202EmergencyMinLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202EmergencyMinLevel.TextMargin = 4;
            this.Button202EmergencyMinLevel.TextXOffset = 0;
            this.Button202EmergencyMinLevel.TextYOffset = 0;
            this.Button202EmergencyMinLevel.Click += new System.EventHandler( this.Button202EmergencyMinLevel_Click );
            this.Button202EmergencyMinLevel.DoubleClick += new System.EventHandler( this.Button202EmergencyMinLevel_Click );
            // 
            // Button202BatteryCharge
            // 
            this.Button202BatteryCharge.BackColor = System.Drawing.Color.Transparent;
            this.Button202BatteryCharge.ButtonText = "Battery Charge";
            this.Button202BatteryCharge.Clickable = true;
            this.Button202BatteryCharge.EnableHoverAnimation = false;
            this.Button202BatteryCharge.EnableMouseButtonActionByKey = true;
            this.Button202BatteryCharge.FontSizeScale = 1F;
            this.Button202BatteryCharge.HoverAnimationRate = 30;
            this.Button202BatteryCharge.IsVirtualDisabled = false;
            this.Button202BatteryCharge.Location = new System.Drawing.Point( 204, 32 );
            this.Button202BatteryCharge.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202BatteryCharge.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202BatteryCharge.Name = "Button202BatteryCharge";
            this.Button202BatteryCharge.ProgressAnimationRate = 4;
            this.Button202BatteryCharge.ShowFocus = true;
            this.Button202BatteryCharge.ShowProgressAnimation = false;
            this.Button202BatteryCharge.ShowProgressAnimationVertical = false;
            this.Button202BatteryCharge.Size = new System.Drawing.Size( 96, 24 );
            this.Button202BatteryCharge.TabIndex = 19;
            this.Button202BatteryCharge.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202BatteryCharge.TextMargin = 4;
            this.Button202BatteryCharge.TextXOffset = 0;
            this.Button202BatteryCharge.TextYOffset = 0;
            this.Button202BatteryCharge.Click += new System.EventHandler( this.Button202BatteryCharge_Click );
            this.Button202BatteryCharge.DoubleClick += new System.EventHandler( this.Button202BatteryCharge_Click );
            // 
            // Button202FailureStatus
            // 
            this.Button202FailureStatus.BackColor = System.Drawing.Color.Transparent;
            this.Button202FailureStatus.ButtonText = "Failure Status";
            this.Button202FailureStatus.Clickable = true;
            this.Button202FailureStatus.EnableHoverAnimation = false;
            this.Button202FailureStatus.EnableMouseButtonActionByKey = true;
            this.Button202FailureStatus.FontSizeScale = 1F;
            this.Button202FailureStatus.HoverAnimationRate = 30;
            this.Button202FailureStatus.IsVirtualDisabled = false;
            this.Button202FailureStatus.Location = new System.Drawing.Point( 4, 60 );
            this.Button202FailureStatus.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202FailureStatus.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202FailureStatus.Name = "Button202FailureStatus";
            this.Button202FailureStatus.ProgressAnimationRate = 4;
            this.Button202FailureStatus.ShowFocus = true;
            this.Button202FailureStatus.ShowProgressAnimation = false;
            this.Button202FailureStatus.ShowProgressAnimationVertical = false;
            this.Button202FailureStatus.Size = new System.Drawing.Size( 96, 24 );
            this.Button202FailureStatus.TabIndex = 3;
            this.Button202FailureStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202FailureStatus.TextMargin = 4;
            this.Button202FailureStatus.TextXOffset = 0;
            this.Button202FailureStatus.TextYOffset = 0;
            this.Button202FailureStatus.Click += new System.EventHandler( this.Button202FailureStatus_Click );
            this.Button202FailureStatus.DoubleClick += new System.EventHandler( this.Button202FailureStatus_Click );
            // 
            // Button202EmergencyStatus
            // 
            this.Button202EmergencyStatus.BackColor = System.Drawing.Color.Transparent;
            this.Button202EmergencyStatus.ButtonText = "Emergency Status";
            this.Button202EmergencyStatus.Clickable = true;
            this.Button202EmergencyStatus.EnableHoverAnimation = false;
            this.Button202EmergencyStatus.EnableMouseButtonActionByKey = true;
            this.Button202EmergencyStatus.FontSizeScale = 0.9F;
            this.Button202EmergencyStatus.HoverAnimationRate = 30;
            this.Button202EmergencyStatus.IsVirtualDisabled = false;
            this.Button202EmergencyStatus.Location = new System.Drawing.Point( 4, 116 );
            this.Button202EmergencyStatus.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202EmergencyStatus.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202EmergencyStatus.Name = "Button202EmergencyStatus";
            this.Button202EmergencyStatus.ProgressAnimationRate = 4;
            this.Button202EmergencyStatus.ShowFocus = true;
            this.Button202EmergencyStatus.ShowProgressAnimation = false;
            this.Button202EmergencyStatus.ShowProgressAnimationVertical = false;
            this.Button202EmergencyStatus.Size = new System.Drawing.Size( 96, 24 );
            this.Button202EmergencyStatus.TabIndex = 7;
            this.Button202EmergencyStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202EmergencyStatus.TextMargin = 4;
            this.Button202EmergencyStatus.TextXOffset = 0;
            this.Button202EmergencyStatus.TextYOffset = 0;
            this.Button202EmergencyStatus.Click += new System.EventHandler( this.Button202EmergencyStatus_Click );
            this.Button202EmergencyStatus.DoubleClick += new System.EventHandler( this.Button202EmergencyStatus_Click );
            // 
            // Button202EmergencyLevel
            // 
            this.Button202EmergencyLevel.BackColor = System.Drawing.Color.Transparent;
            this.Button202EmergencyLevel.ButtonText = "Emergency Level";
            this.Button202EmergencyLevel.Clickable = true;
            this.Button202EmergencyLevel.EnableHoverAnimation = false;
            this.Button202EmergencyLevel.EnableMouseButtonActionByKey = true;
            this.Button202EmergencyLevel.FontSizeScale = 0.95F;
            this.Button202EmergencyLevel.HoverAnimationRate = 30;
            this.Button202EmergencyLevel.IsVirtualDisabled = false;
            this.Button202EmergencyLevel.Location = new System.Drawing.Point( 4, 144 );
            this.Button202EmergencyLevel.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202EmergencyLevel.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202EmergencyLevel.Name = "Button202EmergencyLevel";
            this.Button202EmergencyLevel.ProgressAnimationRate = 4;
            this.Button202EmergencyLevel.ShowFocus = true;
            this.Button202EmergencyLevel.ShowProgressAnimation = false;
            this.Button202EmergencyLevel.ShowProgressAnimationVertical = false;
            this.Button202EmergencyLevel.Size = new System.Drawing.Size( 96, 24 );
            this.Button202EmergencyLevel.TabIndex = 9;
            this.Button202EmergencyLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202EmergencyLevel.TextMargin = 4;
            this.Button202EmergencyLevel.TextXOffset = 0;
            this.Button202EmergencyLevel.TextYOffset = 0;
            this.Button202EmergencyLevel.Click += new System.EventHandler( this.Button202EmergencyLevel_Click );
            this.Button202EmergencyLevel.DoubleClick += new System.EventHandler( this.Button202EmergencyLevel_Click );
            // 
            // Button202Features
            // 
            this.Button202Features.BackColor = System.Drawing.Color.Transparent;
            this.Button202Features.ButtonText = "Features";
            this.Button202Features.Clickable = true;
            this.Button202Features.EnableHoverAnimation = false;
            this.Button202Features.EnableMouseButtonActionByKey = true;
            this.Button202Features.FontSizeScale = 1F;
            this.Button202Features.HoverAnimationRate = 30;
            this.Button202Features.IsVirtualDisabled = false;
            this.Button202Features.Location = new System.Drawing.Point( 4, 32 );
            this.Button202Features.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202Features.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202Features.Name = "Button202Features";
            this.Button202Features.ProgressAnimationRate = 4;
            this.Button202Features.ShowFocus = true;
            this.Button202Features.ShowProgressAnimation = false;
            this.Button202Features.ShowProgressAnimationVertical = false;
            this.Button202Features.Size = new System.Drawing.Size( 96, 24 );
            this.Button202Features.TabIndex = 1;
            this.Button202Features.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202Features.TextMargin = 4;
            this.Button202Features.TextXOffset = 0;
            this.Button202Features.TextYOffset = 0;
            this.Button202Features.Click += new System.EventHandler( this.Button202Features_Click );
            this.Button202Features.DoubleClick += new System.EventHandler( this.Button202Features_Click );
            // 
            // Button202TestTiming7
            // 
            this.Button202TestTiming7.BackColor = System.Drawing.Color.Transparent;
            this.Button202TestTiming7.ButtonText = "Prolong Time";
            this.Button202TestTiming7.Clickable = true;
            this.Button202TestTiming7.EnableHoverAnimation = false;
            this.Button202TestTiming7.EnableMouseButtonActionByKey = true;
            this.Button202TestTiming7.FontSizeScale = 1F;
            this.Button202TestTiming7.HoverAnimationRate = 30;
            this.Button202TestTiming7.IsVirtualDisabled = false;
            this.Button202TestTiming7.Location = new System.Drawing.Point( 204, 256 );
            this.Button202TestTiming7.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202TestTiming7.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202TestTiming7.Name = "Button202TestTiming7";
            this.Button202TestTiming7.ProgressAnimationRate = 4;
            this.Button202TestTiming7.ShowFocus = true;
            this.Button202TestTiming7.ShowProgressAnimation = false;
            this.Button202TestTiming7.ShowProgressAnimationVertical = false;
            this.Button202TestTiming7.Size = new System.Drawing.Size( 96, 24 );
            this.Button202TestTiming7.TabIndex = 35;
            this.Button202TestTiming7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202TestTiming7.TextMargin = 4;
            this.Button202TestTiming7.TextXOffset = 0;
            this.Button202TestTiming7.TextYOffset = 0;
            this.Button202TestTiming7.Click += new System.EventHandler( this.Button202TestTiming7_Click );
            this.Button202TestTiming7.DoubleClick += new System.EventHandler( this.Button202TestTiming7_Click );
            // 
            // Button202TestTiming5
            // 
            this.Button202TestTiming5.BackColor = System.Drawing.Color.Transparent;
            this.Button202TestTiming5.ButtonText = "Dur. Test Interval";
            this.Button202TestTiming5.Clickable = true;
            this.Button202TestTiming5.EnableHoverAnimation = false;
            this.Button202TestTiming5.EnableMouseButtonActionByKey = true;
            this.Button202TestTiming5.FontSizeScale = 0.95F;
            this.Button202TestTiming5.HoverAnimationRate = 30;
            this.Button202TestTiming5.IsVirtualDisabled = false;
            this.Button202TestTiming5.Location = new System.Drawing.Point( 204, 200 );
            this.Button202TestTiming5.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202TestTiming5.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202TestTiming5.Name = "Button202TestTiming5";
            this.Button202TestTiming5.ProgressAnimationRate = 4;
            this.Button202TestTiming5.ShowFocus = true;
            this.Button202TestTiming5.ShowProgressAnimation = false;
            this.Button202TestTiming5.ShowProgressAnimationVertical = false;
            this.Button202TestTiming5.Size = new System.Drawing.Size( 96, 24 );
            this.Button202TestTiming5.TabIndex = 31;
            this.Button202TestTiming5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202TestTiming5.TextMargin = 4;
            this.Button202TestTiming5.TextXOffset = 0;
            this.Button202TestTiming5.TextYOffset = 0;
            this.Button202TestTiming5.Click += new System.EventHandler( this.Button202TestTiming5_Click );
            this.Button202TestTiming5.DoubleClick += new System.EventHandler( this.Button202TestTiming5_Click );
            // 
            // Button202TestTiming6
            // 
            this.Button202TestTiming6.BackColor = System.Drawing.Color.Transparent;
            this.Button202TestTiming6.ButtonText = "Test Exe.Timeout";
            this.Button202TestTiming6.Clickable = true;
            this.Button202TestTiming6.EnableHoverAnimation = false;
            this.Button202TestTiming6.EnableMouseButtonActionByKey = true;
            this.Button202TestTiming6.FontSizeScale = 0.95F;
            this.Button202TestTiming6.HoverAnimationRate = 30;
            this.Button202TestTiming6.IsVirtualDisabled = false;
            this.Button202TestTiming6.Location = new System.Drawing.Point( 204, 228 );
            this.Button202TestTiming6.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202TestTiming6.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202TestTiming6.Name = "Button202TestTiming6";
            this.Button202TestTiming6.ProgressAnimationRate = 4;
            this.Button202TestTiming6.ShowFocus = true;
            this.Button202TestTiming6.ShowProgressAnimation = false;
            this.Button202TestTiming6.ShowProgressAnimationVertical = false;
            this.Button202TestTiming6.Size = new System.Drawing.Size( 96, 24 );
            this.Button202TestTiming6.TabIndex = 33;
            this.Button202TestTiming6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202TestTiming6.TextMargin = 4;
            this.Button202TestTiming6.TextXOffset = 0;
            this.Button202TestTiming6.TextYOffset = 0;
            this.Button202TestTiming6.Click += new System.EventHandler( this.Button202TestTiming6_Click );
            this.Button202TestTiming6.DoubleClick += new System.EventHandler( this.Button202TestTiming6_Click );
            // 
            // Button202TestTiming4
            // 
            this.Button202TestTiming4.BackColor = System.Drawing.Color.Transparent;
            this.Button202TestTiming4.ButtonText = "Fun. Test Interval";
            this.Button202TestTiming4.Clickable = true;
            this.Button202TestTiming4.EnableHoverAnimation = false;
            this.Button202TestTiming4.EnableMouseButtonActionByKey = true;
            this.Button202TestTiming4.FontSizeScale = 0.95F;
            this.Button202TestTiming4.HoverAnimationRate = 30;
            this.Button202TestTiming4.IsVirtualDisabled = false;
            this.Button202TestTiming4.Location = new System.Drawing.Point( 204, 172 );
            this.Button202TestTiming4.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202TestTiming4.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202TestTiming4.Name = "Button202TestTiming4";
            this.Button202TestTiming4.ProgressAnimationRate = 4;
            this.Button202TestTiming4.ShowFocus = true;
            this.Button202TestTiming4.ShowProgressAnimation = false;
            this.Button202TestTiming4.ShowProgressAnimationVertical = false;
            this.Button202TestTiming4.Size = new System.Drawing.Size( 96, 24 );
            this.Button202TestTiming4.TabIndex = 29;
            this.Button202TestTiming4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202TestTiming4.TextMargin = 4;
            this.Button202TestTiming4.TextXOffset = 0;
            this.Button202TestTiming4.TextYOffset = 0;
            this.Button202TestTiming4.Click += new System.EventHandler( this.Button202TestTiming4_Click );
            this.Button202TestTiming4.DoubleClick += new System.EventHandler( this.Button202TestTiming4_Click );
            // 
            // Button202TestTiming23
            // 
            this.Button202TestTiming23.BackColor = System.Drawing.Color.Transparent;
            this.Button202TestTiming23.ButtonText = "Next Dur. Test in";
            this.Button202TestTiming23.Clickable = true;
            this.Button202TestTiming23.EnableHoverAnimation = false;
            this.Button202TestTiming23.EnableMouseButtonActionByKey = true;
            this.Button202TestTiming23.FontSizeScale = 1F;
            this.Button202TestTiming23.HoverAnimationRate = 30;
            this.Button202TestTiming23.IsVirtualDisabled = false;
            this.Button202TestTiming23.Location = new System.Drawing.Point( 204, 144 );
            this.Button202TestTiming23.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202TestTiming23.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202TestTiming23.Name = "Button202TestTiming23";
            this.Button202TestTiming23.ProgressAnimationRate = 4;
            this.Button202TestTiming23.ShowFocus = true;
            this.Button202TestTiming23.ShowProgressAnimation = false;
            this.Button202TestTiming23.ShowProgressAnimationVertical = false;
            this.Button202TestTiming23.Size = new System.Drawing.Size( 96, 24 );
            this.Button202TestTiming23.TabIndex = 27;
            this.Button202TestTiming23.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202TestTiming23.TextMargin = 4;
            this.Button202TestTiming23.TextXOffset = 0;
            this.Button202TestTiming23.TextYOffset = 0;
            this.Button202TestTiming23.Click += new System.EventHandler( this.Button202TestTiming23_Click );
            this.Button202TestTiming23.DoubleClick += new System.EventHandler( this.Button202TestTiming23_Click );
            // 
            // Button202TestTiming01
            // 
            this.Button202TestTiming01.BackColor = System.Drawing.Color.Transparent;
            this.Button202TestTiming01.ButtonText = "Next Fun. Test in";
            this.Button202TestTiming01.Clickable = true;
            this.Button202TestTiming01.EnableHoverAnimation = false;
            this.Button202TestTiming01.EnableMouseButtonActionByKey = true;
            this.Button202TestTiming01.FontSizeScale = 1F;
            this.Button202TestTiming01.HoverAnimationRate = 30;
            this.Button202TestTiming01.IsVirtualDisabled = false;
            this.Button202TestTiming01.Location = new System.Drawing.Point( 204, 116 );
            this.Button202TestTiming01.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202TestTiming01.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202TestTiming01.Name = "Button202TestTiming01";
            this.Button202TestTiming01.ProgressAnimationRate = 4;
            this.Button202TestTiming01.ShowFocus = true;
            this.Button202TestTiming01.ShowProgressAnimation = false;
            this.Button202TestTiming01.ShowProgressAnimationVertical = false;
            this.Button202TestTiming01.Size = new System.Drawing.Size( 96, 24 );
            this.Button202TestTiming01.TabIndex = 25;
            this.Button202TestTiming01.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202TestTiming01.TextMargin = 4;
            this.Button202TestTiming01.TextXOffset = 0;
            this.Button202TestTiming01.TextYOffset = 0;
            this.Button202TestTiming01.Click += new System.EventHandler( this.Button202TestTiming01_Click );
            this.Button202TestTiming01.DoubleClick += new System.EventHandler( this.Button202TestTiming01_Click );
            // 
            // Button202EmergencyMaxLevel
            // 
            this.Button202EmergencyMaxLevel.BackColor = System.Drawing.Color.Transparent;
            this.Button202EmergencyMaxLevel.ButtonText = "Emerg. Max Level";
            this.Button202EmergencyMaxLevel.Clickable = true;
            this.Button202EmergencyMaxLevel.EnableHoverAnimation = false;
            this.Button202EmergencyMaxLevel.EnableMouseButtonActionByKey = true;
            this.Button202EmergencyMaxLevel.FontSizeScale = 0.95F;
            this.Button202EmergencyMaxLevel.HoverAnimationRate = 30;
            this.Button202EmergencyMaxLevel.IsVirtualDisabled = false;
            this.Button202EmergencyMaxLevel.Location = new System.Drawing.Point( 4, 172 );
            this.Button202EmergencyMaxLevel.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202EmergencyMaxLevel.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202EmergencyMaxLevel.Name = "Button202EmergencyMaxLevel";
            this.Button202EmergencyMaxLevel.ProgressAnimationRate = 4;
            this.Button202EmergencyMaxLevel.ShowFocus = true;
            this.Button202EmergencyMaxLevel.ShowProgressAnimation = false;
            this.Button202EmergencyMaxLevel.ShowProgressAnimationVertical = false;
            this.Button202EmergencyMaxLevel.Size = new System.Drawing.Size( 96, 24 );
            this.Button202EmergencyMaxLevel.TabIndex = 11;
            this.Button202EmergencyMaxLevel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202EmergencyMaxLevel.TextMargin = 4;
            this.Button202EmergencyMaxLevel.TextXOffset = 0;
            this.Button202EmergencyMaxLevel.TextYOffset = 0;
            this.Button202EmergencyMaxLevel.Click += new System.EventHandler( this.Button202EmergencyMaxLevel_Click );
            this.Button202EmergencyMaxLevel.DoubleClick += new System.EventHandler( this.Button202EmergencyMaxLevel_Click );
            // 
            // Button202DurationTestResult
            // 
            this.Button202DurationTestResult.BackColor = System.Drawing.Color.Transparent;
            this.Button202DurationTestResult.ButtonText = "Dur. Test Result";
            this.Button202DurationTestResult.Clickable = true;
            this.Button202DurationTestResult.EnableHoverAnimation = false;
            this.Button202DurationTestResult.EnableMouseButtonActionByKey = true;
            this.Button202DurationTestResult.FontSizeScale = 1F;
            this.Button202DurationTestResult.HoverAnimationRate = 30;
            this.Button202DurationTestResult.IsVirtualDisabled = false;
            this.Button202DurationTestResult.Location = new System.Drawing.Point( 204, 60 );
            this.Button202DurationTestResult.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202DurationTestResult.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202DurationTestResult.Name = "Button202DurationTestResult";
            this.Button202DurationTestResult.ProgressAnimationRate = 4;
            this.Button202DurationTestResult.ShowFocus = true;
            this.Button202DurationTestResult.ShowProgressAnimation = false;
            this.Button202DurationTestResult.ShowProgressAnimationVertical = false;
            this.Button202DurationTestResult.Size = new System.Drawing.Size( 96, 24 );
            this.Button202DurationTestResult.TabIndex = 21;
            this.Button202DurationTestResult.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202DurationTestResult.TextMargin = 4;
            this.Button202DurationTestResult.TextXOffset = 0;
            this.Button202DurationTestResult.TextYOffset = 0;
            this.Button202DurationTestResult.Click += new System.EventHandler( this.Button202DurationTestResult_Click );
            this.Button202DurationTestResult.DoubleClick += new System.EventHandler( this.Button202DurationTestResult_Click );
            // 
            // TextBox202LampTotalOperation
            // 
            this.TextBox202LampTotalOperation.Location = new System.Drawing.Point( 104, 256 );
            this.TextBox202LampTotalOperation.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202LampTotalOperation.Name = "TextBox202LampTotalOperation";
            this.TextBox202LampTotalOperation.ReadOnly = true;
            this.TextBox202LampTotalOperation.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202LampTotalOperation.TabIndex = 18;
            this.TextBox202LampTotalOperation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202LampTotalOperation.UseAnimation = true;
            // 
            // TextBox202RatedDuration
            // 
            this.TextBox202RatedDuration.Location = new System.Drawing.Point( 304, 88 );
            this.TextBox202RatedDuration.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202RatedDuration.Name = "TextBox202RatedDuration";
            this.TextBox202RatedDuration.ReadOnly = true;
            this.TextBox202RatedDuration.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202RatedDuration.TabIndex = 24;
            this.TextBox202RatedDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202RatedDuration.UseAnimation = true;
            // 
            // Button202EmergencyMode
            // 
            this.Button202EmergencyMode.BackColor = System.Drawing.Color.Transparent;
            this.Button202EmergencyMode.ButtonText = "Emergency Mode";
            this.Button202EmergencyMode.Clickable = true;
            this.Button202EmergencyMode.EnableHoverAnimation = false;
            this.Button202EmergencyMode.EnableMouseButtonActionByKey = true;
            this.Button202EmergencyMode.FontSizeScale = 0.95F;
            this.Button202EmergencyMode.HoverAnimationRate = 30;
            this.Button202EmergencyMode.IsVirtualDisabled = false;
            this.Button202EmergencyMode.Location = new System.Drawing.Point( 4, 88 );
            this.Button202EmergencyMode.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202EmergencyMode.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202EmergencyMode.Name = "Button202EmergencyMode";
            this.Button202EmergencyMode.ProgressAnimationRate = 4;
            this.Button202EmergencyMode.ShowFocus = true;
            this.Button202EmergencyMode.ShowProgressAnimation = false;
            this.Button202EmergencyMode.ShowProgressAnimationVertical = false;
            this.Button202EmergencyMode.Size = new System.Drawing.Size( 96, 24 );
            this.Button202EmergencyMode.TabIndex = 5;
            this.Button202EmergencyMode.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202EmergencyMode.TextMargin = 4;
            this.Button202EmergencyMode.TextXOffset = 0;
            this.Button202EmergencyMode.TextYOffset = 0;
            this.Button202EmergencyMode.Click += new System.EventHandler( this.Button202EmergencyMode_Click );
            this.Button202EmergencyMode.DoubleClick += new System.EventHandler( this.Button202EmergencyMode_Click );
            // 
            // TextBox202LampEmergencyTime
            // 
            this.TextBox202LampEmergencyTime.Location = new System.Drawing.Point( 104, 228 );
            this.TextBox202LampEmergencyTime.Margin = new System.Windows.Forms.Padding( 2 );
            this.TextBox202LampEmergencyTime.Name = "TextBox202LampEmergencyTime";
            this.TextBox202LampEmergencyTime.ReadOnly = true;
            this.TextBox202LampEmergencyTime.Size = new System.Drawing.Size( 96, 20 );
            this.TextBox202LampEmergencyTime.TabIndex = 16;
            this.TextBox202LampEmergencyTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox202LampEmergencyTime.UseAnimation = true;
            // 
            // Button202LampTotalOperation
            // 
            this.Button202LampTotalOperation.BackColor = System.Drawing.Color.Transparent;
            this.Button202LampTotalOperation.ButtonText = "Lamp Total  Op. Time";
            this.Button202LampTotalOperation.Clickable = true;
            this.Button202LampTotalOperation.EnableHoverAnimation = false;
            this.Button202LampTotalOperation.EnableMouseButtonActionByKey = true;
            this.Button202LampTotalOperation.FontSizeScale = 0.8F;
            this.Button202LampTotalOperation.HoverAnimationRate = 30;
            this.Button202LampTotalOperation.IsVirtualDisabled = false;
            this.Button202LampTotalOperation.Location = new System.Drawing.Point( 4, 256 );
            this.Button202LampTotalOperation.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202LampTotalOperation.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202LampTotalOperation.Name = "Button202LampTotalOperation";
            this.Button202LampTotalOperation.ProgressAnimationRate = 4;
            this.Button202LampTotalOperation.ShowFocus = true;
            this.Button202LampTotalOperation.ShowProgressAnimation = false;
            this.Button202LampTotalOperation.ShowProgressAnimationVertical = false;
            this.Button202LampTotalOperation.Size = new System.Drawing.Size( 96, 24 );
            this.Button202LampTotalOperation.TabIndex = 17;
            this.Button202LampTotalOperation.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202LampTotalOperation.TextMargin = 4;
            this.Button202LampTotalOperation.TextXOffset = 0;
            this.Button202LampTotalOperation.TextYOffset = 0;
            this.Button202LampTotalOperation.Click += new System.EventHandler( this.Button202LampTotalOperation_Click );
            this.Button202LampTotalOperation.DoubleClick += new System.EventHandler( this.Button202LampTotalOperation_Click );
            // 
            // Button202RatedDuration
            // 
            this.Button202RatedDuration.BackColor = System.Drawing.Color.Transparent;
            this.Button202RatedDuration.ButtonText = "Rated Duration";
            this.Button202RatedDuration.Clickable = true;
            this.Button202RatedDuration.EnableHoverAnimation = false;
            this.Button202RatedDuration.EnableMouseButtonActionByKey = true;
            this.Button202RatedDuration.FontSizeScale = 1F;
            this.Button202RatedDuration.HoverAnimationRate = 30;
            this.Button202RatedDuration.IsVirtualDisabled = false;
            this.Button202RatedDuration.Location = new System.Drawing.Point( 204, 88 );
            this.Button202RatedDuration.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202RatedDuration.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202RatedDuration.Name = "Button202RatedDuration";
            this.Button202RatedDuration.ProgressAnimationRate = 4;
            this.Button202RatedDuration.ShowFocus = true;
            this.Button202RatedDuration.ShowProgressAnimation = false;
            this.Button202RatedDuration.ShowProgressAnimationVertical = false;
            this.Button202RatedDuration.Size = new System.Drawing.Size( 96, 24 );
            this.Button202RatedDuration.TabIndex = 23;
            this.Button202RatedDuration.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202RatedDuration.TextMargin = 4;
            this.Button202RatedDuration.TextXOffset = 0;
            this.Button202RatedDuration.TextYOffset = 0;
            this.Button202RatedDuration.Click += new System.EventHandler( this.Button202RatedDuration_Click );
            this.Button202RatedDuration.DoubleClick += new System.EventHandler( this.Button202RatedDuration_Click );
            // 
            // Button202LampEmergencyTime
            // 
            this.Button202LampEmergencyTime.BackColor = System.Drawing.Color.Transparent;
            this.Button202LampEmergencyTime.ButtonText = "Lamp Emerg. Time";
            this.Button202LampEmergencyTime.Clickable = true;
            this.Button202LampEmergencyTime.EnableHoverAnimation = false;
            this.Button202LampEmergencyTime.EnableMouseButtonActionByKey = true;
            this.Button202LampEmergencyTime.FontSizeScale = 0.9F;
            this.Button202LampEmergencyTime.HoverAnimationRate = 30;
            this.Button202LampEmergencyTime.IsVirtualDisabled = false;
            this.Button202LampEmergencyTime.Location = new System.Drawing.Point( 4, 228 );
            this.Button202LampEmergencyTime.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202LampEmergencyTime.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202LampEmergencyTime.Name = "Button202LampEmergencyTime";
            this.Button202LampEmergencyTime.ProgressAnimationRate = 4;
            this.Button202LampEmergencyTime.ShowFocus = true;
            this.Button202LampEmergencyTime.ShowProgressAnimation = false;
            this.Button202LampEmergencyTime.ShowProgressAnimationVertical = false;
            this.Button202LampEmergencyTime.Size = new System.Drawing.Size( 96, 24 );
            this.Button202LampEmergencyTime.TabIndex = 15;
            this.Button202LampEmergencyTime.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202LampEmergencyTime.TextMargin = 4;
            this.Button202LampEmergencyTime.TextXOffset = 0;
            this.Button202LampEmergencyTime.TextYOffset = 0;
            this.Button202LampEmergencyTime.Click += new System.EventHandler( this.Button202LampEmergencyTime_Click );
            this.Button202LampEmergencyTime.DoubleClick += new System.EventHandler( this.Button202LampEmergencyTime_Click );
            // 
            // Button202QueryAll
            // 
            this.Button202QueryAll.BackColor = System.Drawing.Color.Transparent;
            this.Button202QueryAll.ButtonText = "Query all";
            this.Button202QueryAll.Clickable = true;
            this.Button202QueryAll.EnableHoverAnimation = false;
            this.Button202QueryAll.EnableMouseButtonActionByKey = true;
            this.Button202QueryAll.FontSizeScale = 1F;
            this.Button202QueryAll.HoverAnimationRate = 30;
            this.Button202QueryAll.IsVirtualDisabled = false;
            this.Button202QueryAll.Location = new System.Drawing.Point( 4, 4 );
            this.Button202QueryAll.Margin = new System.Windows.Forms.Padding( 2 );
            this.Button202QueryAll.MinimumSize = new System.Drawing.Size( 0, 24 );
            this.Button202QueryAll.Name = "Button202QueryAll";
            this.Button202QueryAll.ProgressAnimationRate = 4;
            this.Button202QueryAll.ShowFocus = true;
            this.Button202QueryAll.ShowProgressAnimation = false;
            this.Button202QueryAll.ShowProgressAnimationVertical = false;
            this.Button202QueryAll.Size = new System.Drawing.Size( 396, 24 );
            this.Button202QueryAll.TabIndex = 0;
            this.Button202QueryAll.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button202QueryAll.TextMargin = 4;
            this.Button202QueryAll.TextXOffset = 0;
            this.Button202QueryAll.TextYOffset = 0;
            this.Button202QueryAll.Click += new System.EventHandler( this.QueryAllBtn_Click );
            this.Button202QueryAll.DoubleClick += new System.EventHandler( this.QueryAllBtn_Click );
            // 
            // cMediator202QueryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.TextBox202EmergencyMinLevel );
            this.Controls.Add( this.TextBox202BatteryCharge );
            this.Controls.Add( this.TextBox202FailureStatus );
            this.Controls.Add( this.TextBox202EmergncyStatus );
            this.Controls.Add( this.TextBox202EmergencyLevel );
            this.Controls.Add( this.TextBox202Feature );
            this.Controls.Add( this.TextBox202TestTiming7 );
            this.Controls.Add( this.TextBox202TestTiming5 );
            this.Controls.Add( this.TextBox202TestTiming6 );
            this.Controls.Add( this.TextBox202TestTiming4 );
            this.Controls.Add( this.TextBox202TestTiming23 );
            this.Controls.Add( this.TextBox202TestTiming01 );
            this.Controls.Add( this.TextBox202EmergencyMaxLevel );
            this.Controls.Add( this.TextBox202DurationTestResult );
            this.Controls.Add( this.TextBox202EmergencyMode );
            this.Controls.Add( this.Button202EmergencyMinLevel );
            this.Controls.Add( this.Button202BatteryCharge );
            this.Controls.Add( this.Button202FailureStatus );
            this.Controls.Add( this.Button202EmergencyStatus );
            this.Controls.Add( this.Button202EmergencyLevel );
            this.Controls.Add( this.Button202Features );
            this.Controls.Add( this.Button202TestTiming7 );
            this.Controls.Add( this.Button202TestTiming5 );
            this.Controls.Add( this.Button202TestTiming6 );
            this.Controls.Add( this.Button202TestTiming4 );
            this.Controls.Add( this.Button202TestTiming23 );
            this.Controls.Add( this.Button202TestTiming01 );
            this.Controls.Add( this.Button202EmergencyMaxLevel );
            this.Controls.Add( this.Button202DurationTestResult );
            this.Controls.Add( this.TextBox202LampTotalOperation );
            this.Controls.Add( this.TextBox202RatedDuration );
            this.Controls.Add( this.Button202EmergencyMode );
            this.Controls.Add( this.TextBox202LampEmergencyTime );
            this.Controls.Add( this.Button202LampTotalOperation );
            this.Controls.Add( this.Button202RatedDuration );
            this.Controls.Add( this.Button202LampEmergencyTime );
            this.Controls.Add( this.Button202QueryAll );
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding( 2 );
            this.Name = "cMediator202QueryControl";
            this.Size = new System.Drawing.Size( 404, 284 );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
