/*
 * Routes message formatting through one shared message-control object and defines the enums and
 * interfaces that test sequences use to report results, wait and ask the operator. The static
 * facade reads cBasicTestsequenceParameters.myMessageControl on every call and forwards to it
 * through iMessageControl, so some code must assign that field before any facade method runs.
 * Several enums give many spellings to a few integer states, so all the aliases of one state
 * compare equal. The two sequence-control interfaces share SetAdditionalTaskTime, IsDeveloperMode
 * and UserBreak with identical signatures, so one class can implement both with a single method
 * for each.
 */
using System.Collections.Generic;

namespace GeneralInterfaces
{
    /// <summary>
    /// Holds no state of its own, so whatever object sits in the shared field at call time decides
    /// each result.
    /// </summary>
    public static class cBasicMessageEvents
    {
        static iMessageControl myMessageControl
        {
            get
            {
                // The cast runs on every access: a null field makes the next member call throw
                // NullReferenceException, and an object that does not implement iMessageControl
                // throws InvalidCastException here.
                return (iMessageControl)cBasicTestsequenceParameters.myMessageControl;
            }
        }

        /// <summary>
        /// Each forwarder passes its arguments unchanged and returns the implementation's string,
        /// so a null format reaches the implementation as null.
        /// </summary>
        public static string GetTime(double time, int? format) { return myMessageControl.GetTime(time, format); }
        public static string GetTime(int time, int? format) { return myMessageControl.GetTime(time, format); }
        public static string GetValue(byte value) { return myMessageControl.GetValue(value); }
        public static string GetValueBinary(byte value, byte mask) { return myMessageControl.GetValueBinary(value, mask); }
        public static string GetAnswerString(byte value) { return myMessageControl.GetAnswerString(value); }
        /// <summary>
        /// The three overloads are chosen at compile time by argument type, so a byte literal cast
        /// as (byte) picks the single-byte version and a byte[] picks the array version.
        /// </summary>
        public static string GetAnswerString(byte[] value) { return myMessageControl.GetAnswerString(value); }
        public static string GetAnswerString(string value) { return myMessageControl.GetAnswerString(value); }
        public static string GetAnswerFramingError() { return myMessageControl.GetAnswerFramingError(); }
        public static string GetAnswerTimeout() { return myMessageControl.GetAnswerTimeout(); }
        public static string GetAnswerError() { return myMessageControl.GetAnswerError(); }
        public static string GetAnswerBusy() { return myMessageControl.GetAnswerBusy(); }
        public static string GetAnswerAnyReply() { return myMessageControl.GetAnswerAnyReply(); }
        public static string GetAnswerNoErrors() { return myMessageControl.GetAnswerNoErrors(); }
        public static string GetAnswerYes() { return myMessageControl.GetAnswerYes(); }
        public static string GetAnswerNo() { return myMessageControl.GetAnswerNo(); }
    }

    /// <summary>
    /// Aliases share integer values with the main members, so a switch cannot list both TRUE and
    /// YES as separate cases, because duplicate case labels do not compile.
    /// </summary>
    public enum eBoolDefault
    {
        FALSE = 0,
        TRUE = 1,
        DEFAULT = 2,
        NO_CHANGE = 3,

        // Other spellings the bench uses for the same states.
        False = FALSE,
        True = TRUE, BOOL_TRUE = TRUE, BOOL_ON = TRUE, YES = TRUE,
        AUTOMATIC = DEFAULT, BOOL_STANDART = DEFAULT
    }

    /// <summary>
    /// NO_CHANGE is 2 here but 3 in eBoolDefault, so an integer cast between the two types changes
    /// its meaning: (eBoolDefault)eBoolNoChange.NO_CHANGE yields DEFAULT.
    /// </summary>
    public enum eBoolNoChange
    {
        FALSE = 0,
        TRUE = 1,
        NO_CHANGE = 2
    }

    /// <summary>
    /// Only three distinct values exist; STEP, TEST and RESULT equal ERROR, TEST_START and
    /// TEST_END, so code cannot tell an alias from its original.
    /// </summary>
    public enum eBreakReason
    {
        ERROR = 0,
        TEST_START = 1,
        TEST_END = 2,

        // The bench's names: a failed step, a test's start and its result.
        STEP = ERROR,
        TEST = TEST_START,
        RESULT = TEST_END
    }

    /// <summary>
    /// Uses the same four integer values as eBoolDefault, so casting a value between eQool and
    /// eBoolDefault keeps its state, for example 3 maps NO_CHANGE to NO_CHANGE.
    /// </summary>
    public enum eQool
    {
        FALSE = 0,
        TRUE = 1,
        DEFAULT = 2,
        NO_CHANGE = 3,

        // Other spellings the sequences and the bench use for the same four states.
        Off = FALSE, OFF = FALSE, BOOL_OFF = FALSE,
        On = TRUE, ON = TRUE, YES = TRUE,
        Reset = DEFAULT, USE_DEFAULT = DEFAULT, QOOL_DEFAULT = DEFAULT, BOOL_DEFAULT = DEFAULT, QOOL_DC = DEFAULT, Dynamic = DEFAULT,
        NoChange = NO_CHANGE, KEEP = NO_CHANGE, IGNORE = NO_CHANGE, QOOL_IGNORE = NO_CHANGE, NONE = NO_CHANGE, QOOL_EXCLUDE = NO_CHANGE, BOOL_UNCHANGED = NO_CHANGE
    }

    public interface iMessageControl
    {
        void MessageEventTest(string dll_name, string dll_version, string part, string chapter, string name, object addition_info);
        void MessageEventTestUnit(int unit_number, bool unit_skipped, string unit_type);
        /// <summary>
        /// The last two parameters are optional and default to null, so callers that leave them out
        /// send null rather than a count or flag.
        /// </summary>
        void MessageEventTestResult(bool passed, bool aborted, List<string> error_references, List<string> warning_references, List<string> report_references, bool? all_units_tested = null, int? number_of_available_units = null);
        void MessageEventTestResultSkip(string skip_comment, bool passed);
        void MessageEventTestResultReplace(string replace_comment, bool passed);
        void MessageEventTestResultInsufficientSpecified(string insufficient_specified_comment, bool passed);
        void MessageEventTestResultIncompatibleHardware(string incompatible_hardware_comment);
        void MessageEventStep(string step_message);
        void MessageEventStep(string step_message, string step_additional_data);
        void MessageEventStep(string step_message, bool add_time);
        void MessageEventStepResult(bool passed);
        void MessageEventStepEvaluate(bool passed, string summary, string comment, string expected);
        void SuppressAutoMessages(bool suppress);
        void SetMessageEventStepFormat(cMessageFormat step_format, cMessageFormat summary_format, cMessageFormat comment_format, cMessageFormat expected_format);
        /// <summary>
        /// The bundling pair is asymmetric: only the stop call carries the pass flag and a message
        /// string.
        /// </summary>
        void StartBundleMessages();
        void StopBundleMessages(bool passed, string pre_bundle_message);
        /// <summary>
        /// Time comes as double or int with a nullable format code; the conversion itself is left
        /// to each implementation.
        /// </summary>
        string GetTime(double time, int? format);
        string GetTime(int time, int? format);
        string GetValue(byte value);
        string GetValueBinary(byte value, byte mask);
        string GetAnswerString(byte value);
        string GetAnswerString(byte[] value);
        string GetAnswerString(string value);
        string GetAnswerFramingError();
        string GetAnswerTimeout();
        string GetAnswerError();
        string GetAnswerBusy();
        string GetAnswerAnyReply();
        string GetAnswerNoErrors();
        string GetAnswerYes();
        string GetAnswerNo();
    }

    /// <summary>
    /// Times in this interface are int values, while iSequencesControl_General2 takes double times.
    /// </summary>
    public interface iSequencesControl_General
    {
        bool SetAdditionalTaskTime(int? additional_task_time_in_ms);
        bool IsDeveloperMode();
        /// <summary>
        /// The only Wait that returns a value; it takes a list of int arrays plus a counter rather
        /// than a single duration.
        /// </summary>
        bool Wait(List<int[]> time_list, string time_name, int wait_counter, bool create_message);
        /// <summary>
        /// A call with just a time and a name binds to the two-argument overload below, because C#
        /// prefers a candidate that needs no omitted optional parameters.
        /// </summary>
        void Wait(int time_in_ms, string time_name, int? output_format = null, int offset_in_ms = 0);
        void Wait(int time_in_ms, string time_name);
        void Wait(int time_in_ms);
        void Wait(int time_in_ms, int offset_in_ms);
        /// <summary>
        /// A call such as Wait(100, null) does not compile, because null fits both this int?
        /// overload and the string overload.
        /// </summary>
        void Wait(int time_in_ms, int? output_format);
        void Wait(int time_in_ms, int? output_format, int offset_in_ms);
        void Wait(int time_in_ms, bool create_message);
        bool UserQuestion(string question, string test_name, string yes_comment, string no_comment, bool no_expected);
        bool UserAction(string action, string test_name);
        bool UserBreak(eBreakReason break_reason, string break_information);
    }

    /// <summary>
    /// Shares three members with iSequencesControl_General by exact signature, so one public method
    /// can satisfy both interfaces in a class that implements them.
    /// </summary>
    public interface iSequencesControl_General2
    {
        bool SetAdditionalTaskTime(int? additional_task_time_in_ms);
        bool IsDeveloperMode();
        /// <summary>
        /// The Wait and WaitMin overloads pair up with the same parameters, and an optional name
        /// string is the only difference within each pair.
        /// </summary>
        void Wait(double time_in_ms, bool dummy, bool hide);
        void WaitMin(double time_in_ms, bool dummy, bool hide);
        void Wait(double time_in_ms, bool dummy, bool hide, string time_name);
        void WaitMin(double time_in_ms, bool dummy, bool hide, string time_name);
        void UserInput_OK(string question);
        bool UserInput_YesNo(string question, string yes_comment, bool yes_valid, string no_comment, bool no_valid, string expect_comment);
        bool UserInput_YesNo(string question);
        int UserInput_Number(string question);
        string UserInput_Text(string question);
        void AutoUserInput_OK(string question);
        /// <summary>
        /// Each AutoUserInput method mirrors a UserInput method with one extra input_value argument
        /// of the type that method returns.
        /// </summary>
        bool AutoUserInput_YesNo(string question, string yes_comment, bool yes_valid, string no_comment, bool no_valid, string expect_comment, bool input_value);
        bool AutoUserInput_YesNo(string question, bool input_value);
        int AutoUserInput_Number(string question, int input_value);
        string AutoUserInput_Text(string question, string input_value);
        bool UserBreak(eBreakReason break_reason, string break_information);
    }
}
