/*
 * Produces the text and styling for each cell of a grid that lists a recorded sequence stream, row
 * by row. GridGetContent reads the stream element at the row's line_id, collects its fields
 * according to the element's event tag, and then returns the text for the requested column. It
 * also swaps the caller's cell for one of the shared style cells. Test results come from the
 * m_test_infos list, which is matched by line id, while step results come either from the element
 * itself or from a short look-ahead over the elements that follow it. The remaining methods build
 * the unit description for TEST_UNIT rows, apply command-line test selection and auto-start once
 * the bench reports ready, and handle the Options and Clear buttons.
 */
using System;
using System.Windows.Forms;

namespace ProbitBench.Sequences
{
    internal partial class cSequences : UserControl
    {
        /// <summary>
        /// Returns the display text for grid column 0 to 4 of the row whose stream index is
        /// line_id, and replaces cell with a shared style cell (running, ok, warning, error or
        /// normal, plus test variants). Because the override format is written onto that shared
        /// cell object, every path sets or clears cell_override_format so that a format from an
        /// earlier row does not carry over to this one.
        /// </summary>
        private string GridGetContent(int column, int row, int line_id, ref PelvoLia.StringTable.cCell cell)
        {
            // With no stream loaded, control skips straight to the final lines, which clear the
            // caller's format and return an empty string.
            if (m_sequencestream != null)
            {
                var tempElem = default(ProbitConstants.TimeElement.cTimeElement);

                // A negative line_id has no stream element behind it, so the cell is cleared and
                // left empty.
                if (line_id < 0)
                {
                    if (cell != null)
                        cell.cell_override_format = null;
                    return "";
                }

                // If no element exists at this index, the method ends at the same fallback as a
                // missing stream.
                if (m_sequencestream.GetElementByTimeIndex(line_id, ref tempElem))
                {
                    // These defaults are what a column shows when the element's tag does not fill
                    // that field, so most non-step rows display "-" in the summary, expected and
                    // comment columns.
                    var text = "-";
                    var test_group = "";
                    var test_chapter = "";
                    var test_result = SequenceWrapper.eTestResult.UNKNOWN;
                    var test_comment = "";
                    var tested_with_text = "";
                    var clock_text = "";
                    var step_text = "-";
                    string stepFormat = null;
                    var summary_text = "-";
                    string summaryFormat = null;
                    string expected_text = "-";
                    string expectedFormat = null;
                    string comment_text = "-";
                    string commentFormat = null;
                    // step_result and triggers_a_warning choose the cell style in the column
                    // switch. UNKNOWN means running in columns 0 and 1, and normal in columns 2 to
                    // 4.
                    var step_result = SequenceWrapper.eStepResult.UNKNOWN;
                    var triggers_a_warning = false;

                    // The first switch only gathers values into the locals above, and the second
                    // switch, on column, decides which of them to return. Tags not listed here
                    // keep every default.
                    switch ((ProbitConstants.Tag.Defines.eSequenceEventTag)tempElem.GetTag())
                    {
                        // A TEST row starts a test. It collects the name, part, chapter, start
                        // time and the tools it was tested with, and it looks up the test's final
                        // result in m_test_infos.
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.TEST:
                            {
                                tempElem.GetData("Name", ref text);
                                tempElem.GetData("Part", ref test_group);
                                tempElem.GetData("Chapter", ref test_chapter);

                                string date_time_text = "";
                                // When the time parses, clock_text holds the date in yyyy-MM-dd on
                                // one line and the time in HH:mm:ss on the next. A value that does
                                // not parse leaves the time column blank instead of throwing.
                                if (tempElem.GetData("Test date time", ref date_time_text))
                                {
                                    try
                                    {
                                        var date_time = System.DateTime.Parse(date_time_text);
                                        clock_text = SupportLibrary.Time.cTime.GetClockTimeString(date_time, "yyyy-MM-dd") + "\r\n" + SupportLibrary.Time.cTime.GetClockTimeString(date_time, "HH:mm:ss");
                                    }
                                    catch
                                    {
                                        clock_text = "";
                                    }
                                }

                                // modify text
                                if (test_group != "")
                                    test_group += "\r\n";
                                // For example, Part "A", Chapter "3.1" and Name "Reset" become
                                // "A", a line break, then "3.1 Reset".
                                if (test_chapter != "")
                                    test_chapter += " ";
                                text = test_group + test_chapter + text;

                                // is this a successfully testet test
                                foreach (var test_info in m_test_infos)
                                {
                                    // The first entry whose line_id equals this row supplies the
                                    // result and comment. With no match, test_result stays UNKNOWN
                                    // and the test is shown as still running.
                                    if (test_info.line_id == line_id)
                                    {
                                        test_result = test_info.test_result;
                                        test_comment = test_info.test_comment;
                                        break;
                                    }
                                }

                                // tested with
                                string dummy = null;
                                // dummy is reused for each field, and a comma is appended after
                                // the DLL group and again after the program group whenever text
                                // exists so far. For example, DLL "X" version "1.2", program "P"
                                // version "3" with development info "dev", and hardware "H"
                                // firmware "4" give "X 1.2, P V3 dev, H V4".
                                tempElem.GetData("DLL name", ref dummy);
                                if (!string.IsNullOrEmpty(dummy))
                                    tested_with_text += dummy;
                                tempElem.GetData("DLL version", ref dummy);
                                if (!string.IsNullOrEmpty(dummy))
                                    tested_with_text += " " + dummy;
                                if (!string.IsNullOrEmpty(tested_with_text))
                                    tested_with_text += ",";
                                tempElem.GetData("Program name", ref dummy);
                                if (!string.IsNullOrEmpty(dummy))
                                    tested_with_text += " " + dummy;
                                tempElem.GetData("Program version", ref dummy);
                                if (!string.IsNullOrEmpty(dummy))
                                    tested_with_text += " V" + dummy;
                                tempElem.GetData("Program development information", ref dummy);
                                if (!string.IsNullOrEmpty(dummy))
                                    tested_with_text += " " + dummy;
                                if (!string.IsNullOrEmpty(tested_with_text))
                                    tested_with_text += ",";
                                tempElem.GetData("Hardware name", ref dummy);
                                if (!string.IsNullOrEmpty(dummy))
                                    tested_with_text += " " + dummy;
                                tempElem.GetData("Firmware version", ref dummy);
                                if (!string.IsNullOrEmpty(dummy))
                                    tested_with_text += " V" + dummy;
                                tempElem.GetData("Firmware development information", ref dummy);
                                if (!string.IsNullOrEmpty(dummy))
                                    tested_with_text += " " + dummy;
                            }
                            break;
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.TEST_UNIT:
                            {
                                // -1 marks a unit number as absent, and GetTestUnitText leaves out
                                // any negative value. The row is forced to PASSED so it always
                                // uses the ok style.
                                int cg_unit = -1;
                                int cd_unit = -1;
                                int inst_unit = -1;
                                bool unit_skipped = false;
                                tempElem.GetData("Control gear unit", ref cg_unit);
                                tempElem.GetData("Control device unit", ref cd_unit);
                                tempElem.GetData("Instance unit", ref inst_unit);
                                tempElem.GetData("Unit skipped", ref unit_skipped);
                                step_text = GetTestUnitText(cg_unit, cd_unit, inst_unit, unit_skipped);
                                step_result = SequenceWrapper.eStepResult.PASSED;
                            }
                            break;
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.TEST_RESULT:
                            // A TEST_RESULT row finds its entry through test_result_line_id rather
                            // than line_id, and the first match wins. With no match, test_result
                            // stays UNKNOWN.
                            foreach (var test_info in m_test_infos)
                            {
                                if (test_info.test_result_line_id == line_id)
                                {
                                    test_result = test_info.test_result;
                                    test_comment = test_info.test_comment;
                                    break;
                                }
                            }
                            break;
                        // A STEP row is the first line of a step. Its name and format go to column
                        // 1, and its time goes to column 0.
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.STEP:
                            // first line
                            {
                                tempElem.GetData("Name", ref step_text);
                                tempElem.GetData("StepFormat", ref stepFormat);

                                // Time can be transformed to date + time
                                bool found = false;
                                // When internal time display is off, the stored "Clock" string is
                                // reformatted with the user's format string. Any "uuu" in the
                                // result is replaced by the three-digit microseconds, so 7
                                // microseconds gives "007".
                                if (!m_settings.m_show_time_internal)
                                {
                                    string dummy = "";
                                    if (tempElem.GetData("Clock", ref dummy))
                                    {
                                        // a time is saved, so the time be converted to the needed format
                                        found = true;
                                        var date_time = new System.DateTime();
                                        try
                                        {
                                            date_time = System.DateTime.Parse(dummy);
                                        }
                                        catch { found = false; }
                                        if (found)
                                        {
                                            clock_text = SupportLibrary.Time.cTime.GetClockTimeString(date_time, m_settings.m_show_time_format);
                                            if (clock_text.Contains("uuu"))
                                                clock_text = clock_text.Replace("uuu", SupportLibrary.Time.cTime.GetMicrosecondsOnly(date_time).ToString("000"));
                                        }
                                    }
                                }

                                // if still no time is known, use the internal stream time
                                if (!found)
                                    clock_text = "[" + m_com_handler.PrintTime(tempElem.GetTime()) + "]";

                                // step result
                                ProbitConstants.TimeElement.cTimeElement step_element = default(ProbitConstants.TimeElement.cTimeElement);

                                // The look-ahead starts at the element right after the step,
                                // line_id + 1, and walks forward until a tag decides the step's
                                // outcome.
                                int step_element_id = 1;
                                bool step_info_needed = false;
                                bool evaluate_step_info = true;

                                // Each pass reads line_id + step_element_id. STEP_RESULT records a
                                // result and keeps scanning, while every other case stops the
                                // scan. For example, if STEP is at 10, STEP_RESULT is at 11 and
                                // another tag is at 12, the scan stops at 12 and keeps the result
                                // from 11.
                                while (evaluate_step_info)
                                {
                                    if (m_sequencestream.GetElementByTimeIndex(line_id + step_element_id, ref step_element))
                                    {
                                        switch ((ProbitConstants.Tag.Defines.eSequenceEventTag)step_element.GetTag())
                                        {
                                            // An evaluation ends the scan with its result and
                                            // comment. Only a comment that starts with "Warning"
                                            // (case-sensitive) turns the step row into a warning.
                                            case ProbitConstants.Tag.Defines.eSequenceEventTag.STEP_EVALUATION:
                                                step_info_needed = true;
                                                evaluate_step_info = false;
                                                int result_was = 0;
                                                step_element.GetData("Result", ref result_was);
                                                step_result = SupportLibrary.Enum.cEnum.GetEnum<SequenceWrapper.eStepResult>(result_was);
                                                step_element.GetData("Comment", ref comment_text);
                                                triggers_a_warning = comment_text.StartsWith("Warning");
                                                break;
                                            case ProbitConstants.Tag.Defines.eSequenceEventTag.STEP_RESULT:
                                                step_info_needed = false;
                                                evaluate_step_info = true;
                                                result_was = 0;
                                                step_element.GetData("Result", ref result_was);
                                                step_result = SupportLibrary.Enum.cEnum.GetEnum<SequenceWrapper.eStepResult>(result_was);
                                                break;
                                            // A TEST_RESULT counts only when it directly follows
                                            // the step (step_element_id 1). Failure-type results
                                            // and UNKNOWN make the step FAILED, and any other
                                            // result makes it PASSED. When it comes later, the
                                            // step keeps the result it already had.
                                            case ProbitConstants.Tag.Defines.eSequenceEventTag.TEST_RESULT:
                                                step_info_needed = false;
                                                evaluate_step_info = false;
                                                if (step_element_id != 1)
                                                    break;

                                                int step_was = 0;
                                                step_element.GetData("Result", ref step_was);
                                                test_result = SupportLibrary.Enum.cEnum.GetEnum<SequenceWrapper.eTestResult>(step_was);
                                                if (test_result == SequenceWrapper.eTestResult.ABORTED ||
                                                    test_result == SequenceWrapper.eTestResult.UNKNOWN_ABORT ||
                                                    test_result == SequenceWrapper.eTestResult.FAILED ||
                                                    test_result == SequenceWrapper.eTestResult.SKIPPED_FAILED ||
                                                    test_result == SequenceWrapper.eTestResult.REPLACED_FAILED ||
                                                    test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED ||
                                                    test_result == SequenceWrapper.eTestResult.INCOMPATIBLE_HARDWARE ||
                                                    test_result == SequenceWrapper.eTestResult.UNKNOWN)
                                                    step_result = SequenceWrapper.eStepResult.FAILED;
                                                else
                                                    step_result = SequenceWrapper.eStepResult.PASSED;
                                                break;
                                            // Any other tag directly after the step means the step
                                            // produced no evaluation, and it is treated as PASSED.
                                            // Found later, it only stops the scan.
                                            default:
                                                step_info_needed = false;
                                                evaluate_step_info = false;
                                                if (step_element_id != 1)
                                                    break;

                                                step_result = SequenceWrapper.eStepResult.PASSED;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // Running off the end of the stream means the step's
                                        // outcome is not yet recorded, so it shows as running.
                                        step_info_needed = false;
                                        evaluate_step_info = false;
                                        step_result = SequenceWrapper.eStepResult.UNKNOWN;
                                    }
                                    step_element_id++;

                                    // The scan looks at no more than ten following elements. After
                                    // that it gives up and keeps whatever step_result it set last.
                                    if (step_element_id > 10)
                                    {
                                        // problem in log sequence
                                        break;
                                    }
                                }
                            }
                            break;
                        // A STEP_EVALUATION row is the second line of a step. It fills the
                        // summary, expected and comment columns together with their formats. Here
                        // a warning is any comment containing "Warning" or "warning".
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.STEP_EVALUATION:
                            // second line
                            {
                                tempElem.GetData("Summary", ref summary_text);
                                tempElem.GetData("SummaryFormat", ref summaryFormat);
                                tempElem.GetData("Expected", ref expected_text);
                                tempElem.GetData("ExpectedFormat", ref expectedFormat);
                                tempElem.GetData("Comment", ref comment_text);
                                tempElem.GetData("CommentFormat", ref commentFormat);
                                int stepResult = 0;
                                tempElem.GetData("Result", ref stepResult);
                                step_result = SupportLibrary.Enum.cEnum.GetEnum<SequenceWrapper.eStepResult>(stepResult);
                                triggers_a_warning = comment_text.Contains("Warning") || comment_text.Contains("warning");
                            }
                            break;
                        // STEP_RESULT rows keep all defaults: an empty time, "-" elsewhere and
                        // UNKNOWN status.
                        case ProbitConstants.Tag.Defines.eSequenceEventTag.STEP_RESULT:
                            break;
                    }

                    // Column 0 is time, 1 is main text, 2 is summary, 3 is expected and 4 is
                    // comment. Any other column index falls through to the empty-string fallback
                    // at the end.
                    switch (column)
                    {
                        case 0:
                            if ((ProbitConstants.Tag.Defines.eSequenceEventTag)tempElem.GetTag() == ProbitConstants.Tag.Defines.eSequenceEventTag.TEST)
                            {
                                // For a TEST row the style follows the test result. UNKNOWN means
                                // running, the failure-type results mean error, and everything
                                // else means ok.
                                if (test_result == SequenceWrapper.eTestResult.UNKNOWN)
                                    cell = running_test_cell;
                                else if (
                                    test_result == SequenceWrapper.eTestResult.FAILED ||
                                    test_result == SequenceWrapper.eTestResult.ABORTED ||
                                    test_result == SequenceWrapper.eTestResult.UNKNOWN_ABORT ||
                                    test_result == SequenceWrapper.eTestResult.SKIPPED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.REPLACED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.INCOMPATIBLE_HARDWARE)
                                    cell = error_test_cell;
                                else
                                    cell = ok_test_cell;

                                // The leading line break lines the time up with column 1, whose
                                // TEST text also starts with a line break.
                                clock_text = "\r\n" + clock_text;
                                if (cell != null)
                                    cell.cell_override_format = null;
                            }
                            else if ((ProbitConstants.Tag.Defines.eSequenceEventTag)tempElem.GetTag() == ProbitConstants.Tag.Defines.eSequenceEventTag.TEST_RESULT)
                            {
                                // This failure list matches the one in column 1, so the time cell
                                // and the "Test end" text always share the same colour.
                                if (
                                    test_result == SequenceWrapper.eTestResult.FAILED ||
                                    test_result == SequenceWrapper.eTestResult.ABORTED ||
                                    test_result == SequenceWrapper.eTestResult.UNKNOWN_ABORT ||
                                    test_result == SequenceWrapper.eTestResult.SKIPPED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.REPLACED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.INCOMPATIBLE_HARDWARE)
                                    cell = error_test_cell;
                                else
                                    cell = ok_test_cell;

                                if (cell != null)
                                    cell.cell_override_format = null;
                            }
                            else
                            {
                                // The order gives precedence. An unknown result is running, FAILED
                                // beats a warning, and a warning beats ok, so a failed step with a
                                // warning comment is shown as an error.
                                if (step_result == SequenceWrapper.eStepResult.UNKNOWN)
                                    cell = running_cell;
                                else if (step_result == SequenceWrapper.eStepResult.FAILED)
                                    cell = error_cell;
                                else if (triggers_a_warning)
                                    cell = warning_cell;
                                else
                                    cell = ok_cell;

                                // Step-type rows take their own StepFormat override, while test
                                // rows clear the override.
                                if (cell != null)
                                    cell.cell_override_format = GeneralInterfaces.cMessageFormat.CreateMessageFormat(stepFormat);
                            }

                            return clock_text;
                        case 1:
                            if ((ProbitConstants.Tag.Defines.eSequenceEventTag)tempElem.GetTag() == ProbitConstants.Tag.Defines.eSequenceEventTag.TEST)
                            {
                                // The status suffix names the exact result variant. Failure types
                                // that are not named separately, ABORTED and UNKNOWN_ABORT, both
                                // read "aborted".
                                if (test_result == SequenceWrapper.eTestResult.UNKNOWN)
                                {
                                    cell = running_test_cell;
                                    text += "\r\n... running";
                                }
                                else if (
                                    test_result == SequenceWrapper.eTestResult.FAILED ||
                                    test_result == SequenceWrapper.eTestResult.ABORTED ||
                                    test_result == SequenceWrapper.eTestResult.UNKNOWN_ABORT ||
                                    test_result == SequenceWrapper.eTestResult.SKIPPED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.REPLACED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.INCOMPATIBLE_HARDWARE)
                                {
                                    cell = error_test_cell;
                                    if (test_result == SequenceWrapper.eTestResult.FAILED)
                                        text += "\r\n... failed";
                                    else if (test_result == SequenceWrapper.eTestResult.SKIPPED_FAILED)
                                        text += "\r\n... skipped failed";
                                    else if (test_result == SequenceWrapper.eTestResult.REPLACED_FAILED)
                                        text += "\r\n... replaced failed";
                                    else if (test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED)
                                        text += "\r\n... insufficient specified failed";
                                    else if (test_result == SequenceWrapper.eTestResult.INCOMPATIBLE_HARDWARE)
                                        text += "\r\n... incompatible hardware";
                                    else
                                        text += "\r\n... aborted";
                                }
                                else
                                {
                                    // Any result outside the failure list and other than UNKNOWN
                                    // reads as passed unless it is one of the three named passed
                                    // variants.
                                    cell = ok_test_cell;
                                    if (test_result == SequenceWrapper.eTestResult.SKIPPED_PASSED)
                                        text += "\r\n... skipped passed";
                                    else if (test_result == SequenceWrapper.eTestResult.REPLACED_PASSED)
                                        text += "\r\n... replaced passed";
                                    else if (test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_PASSED)
                                        text += "\r\n... insufficient specified passed";
                                    else
                                        text += "\r\n... passed";
                                }

                                // An empty line separates the status from the optional comment and
                                // tested-with lines, and it is added only when at least one of
                                // them will follow.
                                if (!string.IsNullOrEmpty(test_comment) || !string.IsNullOrEmpty(tested_with_text))
                                    text += "\r\n";
                                if (!string.IsNullOrEmpty(test_comment))
                                    text += "\r\nTest comment: " + test_comment;
                                if (!string.IsNullOrEmpty(tested_with_text))
                                    text += "\r\nTested with: " + tested_with_text;

                                // The extra leading line break matches the one added to the time
                                // in column 0.
                                text = "\r\n" + text;
                                if (cell != null)
                                    cell.cell_override_format = null;
                                return text;
                            }
                            else if ((ProbitConstants.Tag.Defines.eSequenceEventTag)tempElem.GetTag() == ProbitConstants.Tag.Defines.eSequenceEventTag.TEST_RESULT)
                            {
                                // The end-of-test row shows "Test end - " and the result. Any
                                // result outside the failure list reads as passed, including
                                // UNKNOWN when no m_test_infos entry matched.
                                string text2 = "";
                                if (
                                    test_result == SequenceWrapper.eTestResult.FAILED ||
                                    test_result == SequenceWrapper.eTestResult.ABORTED ||
                                    test_result == SequenceWrapper.eTestResult.UNKNOWN_ABORT ||
                                    test_result == SequenceWrapper.eTestResult.SKIPPED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.REPLACED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED ||
                                    test_result == SequenceWrapper.eTestResult.INCOMPATIBLE_HARDWARE)
                                {
                                    cell = error_test_cell;
                                    if (test_result == SequenceWrapper.eTestResult.FAILED)
                                        text2 = "failed";
                                    else if (test_result == SequenceWrapper.eTestResult.SKIPPED_FAILED)
                                        text2 = "skipped failed";
                                    else if (test_result == SequenceWrapper.eTestResult.REPLACED_FAILED)
                                        text2 = "replaced failed";
                                    else if (test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_FAILED)
                                        text2 = "insufficient specified failed";
                                    else if (test_result == SequenceWrapper.eTestResult.INCOMPATIBLE_HARDWARE)
                                        text2 = "incompatible hardware";
                                    else
                                        text2 = "aborted";
                                }
                                else
                                {
                                    cell = ok_test_cell;
                                    if (test_result == SequenceWrapper.eTestResult.SKIPPED_PASSED)
                                        text2 = "skipped passed";
                                    else if (test_result == SequenceWrapper.eTestResult.REPLACED_PASSED)
                                        text2 = "replaced passed";
                                    else if (test_result == SequenceWrapper.eTestResult.INSUFFICIENT_SPECIFIED_PASSED)
                                        text2 = "insufficient specified passed";
                                    else
                                        text2 = "passed";
                                }
                                if (cell != null)
                                    cell.cell_override_format = null;
                                return "Test end - " + text2;
                            }
                            else
                            {
                                // This uses the same style precedence as column 0, so the time and
                                // name cells of a step always agree in colour.
                                if (step_result == SequenceWrapper.eStepResult.UNKNOWN)
                                    cell = running_cell;
                                else if (step_result == SequenceWrapper.eStepResult.FAILED)
                                    cell = error_cell;
                                else if (triggers_a_warning)
                                    cell = warning_cell;
                                else
                                    cell = ok_cell;

                                if (cell != null)
                                    cell.cell_override_format = GeneralInterfaces.cMessageFormat.CreateMessageFormat(stepFormat);
                            }

                            return step_text;
                        // Columns 2 to 4 use normal_cell instead of running_cell for an UNKNOWN
                        // result. TEST, TEST_RESULT and STEP_RESULT rows therefore show plain "-"
                        // cells here, and TEST_UNIT rows show ok cells.
                        case 2:
                            if (step_result == SequenceWrapper.eStepResult.UNKNOWN)
                                cell = normal_cell;
                            else if (step_result == SequenceWrapper.eStepResult.FAILED)
                                cell = error_cell;
                            else if (triggers_a_warning)
                                cell = warning_cell;
                            else
                                cell = ok_cell;

                            // Each detail column applies the format stored next to its own field
                            // on the STEP_EVALUATION element.
                            if (cell != null)
                                cell.cell_override_format = GeneralInterfaces.cMessageFormat.CreateMessageFormat(summaryFormat);
                            return summary_text;
                        case 3:
                            if (step_result == SequenceWrapper.eStepResult.UNKNOWN)
                                cell = normal_cell;
                            else if (step_result == SequenceWrapper.eStepResult.FAILED)
                                cell = error_cell;
                            else if (triggers_a_warning)
                                cell = warning_cell;
                            else
                                cell = ok_cell;

                            if (cell != null)
                                cell.cell_override_format = GeneralInterfaces.cMessageFormat.CreateMessageFormat(expectedFormat);
                            return expected_text;
                        case 4:
                            if (step_result == SequenceWrapper.eStepResult.UNKNOWN)
                                cell = normal_cell;
                            else if (step_result == SequenceWrapper.eStepResult.FAILED)
                                cell = error_cell;
                            else if (triggers_a_warning)
                                cell = warning_cell;
                            else
                                cell = ok_cell;

                            if (cell != null)
                                cell.cell_override_format = GeneralInterfaces.cMessageFormat.CreateMessageFormat(commentFormat);
                            return comment_text;
                    }
                }
            }
            // This is reached when there is no stream, when no element exists at line_id, or when
            // the column is outside 0 to 4.
            if (cell != null)
                cell.cell_override_format = null;
            return "";
        }
        /// <summary>
        /// Builds the TEST_UNIT text from whichever unit numbers are zero or positive, and returns
        /// an empty string when all three are negative. Each part is added with a leading comma,
        /// and Substring(1) removes only the first comma, keeping its space after "Set to". For
        /// example, cg_unit 2, cd_unit -1 and inst_unit 5 give "Set to control gear logical unit 2,
        /// instance unit 5", with " skipped" appended when unit_skipped is true.
        /// </summary>
        private string GetTestUnitText(int cg_unit, int cd_unit, int inst_unit, bool unit_skipped)
        {
            if ((cg_unit >= 0) || (cd_unit >= 0) || (inst_unit >= 0))
            {
                string unit_text_int = "";
                if (cg_unit >= 0)
                    unit_text_int += ", control gear logical unit " + cg_unit.ToString();
                if (cd_unit >= 0)
                    unit_text_int += ", control device logical unit " + cd_unit.ToString();
                if (inst_unit >= 0)
                    unit_text_int += ", instance unit " + inst_unit.ToString();
                unit_text_int = "Set to" + unit_text_int.Substring(1);
                if (unit_skipped)
                    unit_text_int += " skipped";
                return unit_text_int;
            }

            return "";
        }

        /// <summary>
        /// Once the bench is ready and m_usability is set, it selects in the tree every test
        /// description given on the command line. It then auto-starts if the command line asks for
        /// it and the system is online, active or inactive, or offline sequences are enabled. The
        /// selection runs first so that it is already in place when AutoStartTest is called.
        /// </summary>
        private void ProbitBenchReadyCallback()
        {
            if (m_usability)
            {
                if (cCommandLine.m_sequences_selected_tests != null)
                    foreach (string description in cCommandLine.m_sequences_selected_tests)
                        cTreeBuilder.FindAndSelectViewTree(TestsequencesTree, description);
                if (cCommandLine.m_sequences_start_selected_tests)
                    if ((m_online == eSystemState.ONLINE_ACTIVE) || (m_online == eSystemState.ONLINE_INACTIVE) || (cCommandLine.m_sequences_enable_sequences_in_offline_mode))
                        AutoStartTest(cCommandLine.m_sequences_restore_default, cCommandLine.m_sequences_close_after_testing);
            }
        }

        private void OptionsBtn_Click(object sender, EventArgs e)
        {
            // The Options button only forwards to ShowOptions.
            ShowOptions();
        }
        private void ClearBtn_Click(object sender, EventArgs e)
        {
            // Clearing is ignored while a recording is in progress, so the recorded content stays
            // intact until recording stops.
            if (!m_is_recording)
                Clear(true);
        }
    }
}
