/*
 * Restores and saves this control's layout (size, splitter, snapping, selected DLL test set,
 * column widths), finds DLL test sets by name and version, and turns sequence events into grid
 * lines. Events arrive through SequenceEventCallback, which queues the raw payload under a lock
 * and starts an asynchronous GUI callback. SequencesGUICallback uses Invoke to run
 * m_sequences_gui_invoke synchronously, and SequencesGUIInvoke takes at most one queued payload
 * per call. AddSequenceElement then adds lines to GridView and tracks the state of each test in
 * m_test_infos. The last entry of m_test_infos is the open test while its result is still UNKNOWN.
 */
using System.Windows.Forms;
using ProbitBench.CommunicationHandler;
using ProbitConstants.TimeElement;
using PelvoLia.StringTable;
using ProbitBench.SequenceWrapper;
using SupportLibrary.Enum;
using System;
using eSequenceEventTag = ProbitConstants.Tag.Defines.eSequenceEventTag;

namespace ProbitBench.Sequences
{
    internal partial class cSequences : UserControl
    {
        /// <summary>
        /// Builds a test line through cStringLine.CreateMultipleStringLine with the shared
        /// m_get_content source and the given line id. CreateStepLine below makes the same call, so
        /// the two differ only in where they are used.
        /// </summary>
        private cStringLine CreateTestLine(int line_id)
        {
            return cStringLine.CreateMultipleStringLine(2, m_get_content, line_id);
        }

        private cStringLine CreateStepLine(int line_id)
        {
            return cStringLine.CreateMultipleStringLine(2, m_get_content, line_id);
        }

        /// <summary>
        /// Same construction as the test and step lines, but passes 3 instead of 2.
        /// </summary>
        private cStringLine CreateStepResultLine(int line_id)
        {
            return cStringLine.CreateMultipleStringLine(3, m_get_content, line_id);
        }

        /// <summary>
        /// Applies m_settings to the control. It reads every field that StoreSetting writes, and
        /// also forwards the stored test options to the mediator wrapper.
        /// </summary>
        private void LoadSetting()
        {
            Width = m_settings.m_width;
            Height = m_settings.m_height;
            splitContainer.SplitterDistance = m_settings.m_split_width;

            GridView.AutoSnap = m_settings.m_auto_snap_enable;

            // The index is reset first, so if no test set matches the stored name the box stays
            // with no selection instead of keeping an older one.
            DLLSetSelectBox.SelectedIndex = -1;

            // Matches by ToString(), the same text StoreSetting saves. The first match wins.
            for(int i = 0; i< m_dll_testsets.Count; i++)
            {
                if (m_dll_testsets[i].ToString() == m_settings.m_last_selected_dll_set)
                {
                    DLLSetSelectBox.SelectedIndex = i;
                    break;
                }
            }


            // Updates the columns that already exist, up to the number of stored widths. A null
            // argument is passed when the header or highlight tables are shorter than the column
            // index.
            for (int i = 0; i < GridView.GetColumnsNumber() && i < m_settings.m_column_width.Length; i++)
            {
                string name = null;
                if (i < DEFAULT_COLUMN_HEADER.Length)
                    name = DEFAULT_COLUMN_HEADER[i];
                int? width = null;
                if (i < m_settings.m_column_width.Length)
                    width = m_settings.m_column_width[i];
                bool? highlightable = null;
                if (i < HIGHLIGHTABLE_COLUMN_HEADER.Length)
                    highlightable = HIGHLIGHTABLE_COLUMN_HEADER[i];
                GridView.SetColumn(i, name, width, highlightable);
            }
            // Adds any stored columns beyond the current count. Here missing values fall back to
            // concrete defaults: an empty name, width 100 and not highlightable. For example, with
            // 4 existing columns and 6 stored widths, this loop adds columns 4 and 5.
            for (int i = GridView.GetColumnsNumber(); i < m_settings.m_column_width.Length; i++)
            {
                string name = "";
                if (i < DEFAULT_COLUMN_HEADER.Length)
                    name = DEFAULT_COLUMN_HEADER[i];
                int width = 100;
                if (i < m_settings.m_column_width.Length)
                    width = m_settings.m_column_width[i];
                bool highlightable = false;
                if (i < HIGHLIGHTABLE_COLUMN_HEADER.Length)
                    highlightable = HIGHLIGHTABLE_COLUMN_HEADER[i];
                GridView.AddColumn(name, width, highlightable);
            }
            UpdateColumnHeader();

            // The test options are pushed only when a mediator wrapper exists. Without one they
            // are not passed on by this method.
            if (ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper != null)
            {
                ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper.UpdateTestParameters(m_settings.m_test_system_options, m_settings.m_ed1_test_options, m_settings.m_ed2_test_options, m_settings.m_generic_test_options);
            }
        }

        /// <summary>
        /// Copies the current layout back into m_settings, mirroring LoadSetting.
        /// </summary>
        private void StoreSetting()
        {
            m_settings.m_width = Width;
            m_settings.m_height = Height;
            m_settings.m_split_width = splitContainer.SplitterDistance;

            m_settings.m_auto_snap_enable = GridView.AutoSnap;


            // The test set is taken from m_current_selected_dll_testset_index, not from the combo
            // box. An empty string is stored when that index is out of range.
            cDLLTestset dll_set = GetCurrentSelectedDLLTestset();
            if (dll_set != null)
            {
                m_settings.m_last_selected_dll_set = dll_set.ToString();
            }
            else
            {
                m_settings.m_last_selected_dll_set = "";
            }

            // The width array is never resized here, so columns beyond m_column_width.Length are
            // not saved.
            for (int i = 0; i < GridView.GetColumnsNumber() && i < m_settings.m_column_width.Length && i < m_settings.m_column_width.Length; i++)
            {
                string name = "";
                int width = 0;
                // A width is copied only when GetColumn reports success. Otherwise the previously
                // stored width is kept.
                if (GridView.GetColumn(i, ref name, ref width))
                    m_settings.m_column_width[i] = width;
            }
        }

        /// <summary>
        /// Returns null when the list is missing or the index is negative or past the end, for
        /// example -1 when nothing is selected.
        /// </summary>
        private cDLLTestset GetCurrentSelectedDLLTestset()
        {
            if (m_dll_testsets != null && m_current_selected_dll_testset_index >= 0 && m_current_selected_dll_testset_index < m_dll_testsets.Count)
                return m_dll_testsets[m_current_selected_dll_testset_index];
            return null;
        }

        /// <summary>
        /// Returns null right away if the name or the version is null or empty. Lookup order: an
        /// exact name and version match in the archive sets, then an exact match in the current
        /// sets, then, only when check_for_excact_match_only is false, the first current set with
        /// the same name and any version.
        /// </summary>
        private cDLLTestset GetDLLTestset(string dll_name, string dll_version, bool check_for_excact_match_only)
        {
            if (string.IsNullOrEmpty(dll_name) || string.IsNullOrEmpty(dll_version))
                return null;

            // Archive entries take priority: if both lists hold the same name and version, the
            // archive instance is returned.
            if (m_dll_archive_testsets != null)
            {
                for (int i = 0; i < m_dll_archive_testsets.Count; i++)
                {
                    if (m_dll_archive_testsets[i] != null && m_dll_archive_testsets[i].m_dll_name == dll_name && m_dll_archive_testsets[i].m_dll_version == dll_version)
                    {
                        return m_dll_archive_testsets[i];
                    }
                }
            }

            if (m_dll_testsets != null)
            {
                for (int i = 0; i < m_dll_testsets.Count; i++)
                {
                    if (m_dll_testsets[i] != null && m_dll_testsets[i].m_dll_name == dll_name && m_dll_testsets[i].m_dll_version == dll_version)
                    {
                        return m_dll_testsets[i];
                    }
                }
            }

            // The name-only fallback searches only m_dll_testsets and never the archive.
            if (m_dll_testsets != null && !check_for_excact_match_only)
            {
                for (int i = 0; i < m_dll_testsets.Count; i++)
                {
                    if (m_dll_testsets[i] != null && m_dll_testsets[i].m_dll_name == dll_name)
                    {
                        return m_dll_testsets[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Can be called off the UI thread. It only queues the payload, and the lock keeps Enqueue
        /// and the Dequeue in SequencesGUIInvoke from overlapping.
        /// </summary>
        private void SequenceEventCallback(object[] o)
        {
            lock (m_sequence_callback_queue)
            {
                m_sequence_callback_queue.Enqueue(o);
            }

            // BeginInvoke on the delegate returns without waiting, so the event source is not
            // blocked while the grid updates.
            if (m_sequences_gui_callback != null)
                m_sequences_gui_callback.BeginInvoke(null, null);
        }

        /// <summary>
        /// Invoke blocks until m_sequences_gui_invoke has run on the control's thread. Holding
        /// m_sequences_gui_invoke_lock lets only one such marshalled call run at a time from this
        /// path.
        /// </summary>
        private void SequencesGUICallback()
        {
            if (m_sequences_gui_invoke != null)
            {
                lock (m_sequences_gui_invoke_lock)
                {
                    try
                    {
                        // Any exception from Invoke, including one thrown inside the invoked
                        // handler, is discarded, so that payload produces no grid change.
                        Invoke(m_sequences_gui_invoke);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Removes a single payload per call. The queue is read under the same lock used by
        /// SequenceEventCallback.
        /// </summary>
        private void SequencesGUIInvoke()
        {
            object[] o = null;
            lock (m_sequence_callback_queue)
            {
                if (m_sequence_callback_queue.Count > 0)
                    o = m_sequence_callback_queue.Dequeue();
            }
            if (o == null)
                return;

            // Defaults to UNKOWN unless the first slot holds an eCallbackParameterType, so
            // payloads of any other shape fall through and are ignored.
            cCommunicationHandler.eCallbackParameterType parameter_type = cCommunicationHandler.eCallbackParameterType.UNKOWN;
            if (o[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                parameter_type = (cCommunicationHandler.eCallbackParameterType)o[0];

            // Only time elements are handled. They are expected to carry the element, its index
            // and its time index in slots 1 to 3.
            if (parameter_type == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
            {
                cTimeElement element = (cTimeElement)o[1];
                int index = (int)o[2];
                int time_index = (int)o[3];

                AddSequenceElement(ref element, index, time_index, true);
            }
        }

        /// <summary>
        /// Adds the grid lines for one time element and updates m_test_infos. trim_list is passed
        /// on to most AddLine calls.
        /// </summary>
        private void AddSequenceElement(ref cTimeElement element, int index, int time_index, bool trim_list)
        {
            if (m_sequencestream == null || index < 0)
                return;

            // The first element ever received sets the baseline line id for later clearing.
            if (m_first_line_id == -1)
                m_first_line_id = time_index;

            // When the stream reports that its oldest element is newer than the first line shown,
            // older grid lines are cleared. m_first_line_id is updated through the ref argument.
            int first_used_time_index = m_sequencestream.GetFirstElementTimeIndex();
            if (first_used_time_index > m_first_line_id)
            {
                GridView.ClearLinesUpToLineID(first_used_time_index, ref m_first_line_id);
            }

            eSequenceEventTag tag = (eSequenceEventTag)element.GetTag();
            switch (tag)
            {
                case eSequenceEventTag.TEST:
                    {
                        // A new test closes the previous one: if it never got a result, it is
                        // marked UNKNOWN_ABORT, which also makes the guards below skip it.
                        int last_idx = m_test_infos.Count;
                        if (last_idx > 0 && m_test_infos[last_idx - 1].test_result == eTestResult.UNKNOWN)
                        {
                            m_test_infos[last_idx - 1].test_result = eTestResult.UNKNOWN_ABORT;
                        }

                        cTestLineInfo test_line_info = new cTestLineInfo();
                        test_line_info.line_id = time_index;
                        test_line_info.test_line_id = time_index;
                        test_line_info.test_result_line_id = -1;
                        test_line_info.test_result = eTestResult.UNKNOWN;

                        m_test_infos.Add(test_line_info);

                        cStringLine line = CreateTestLine(test_line_info.line_id);
                        // Test lines are given the minimum height for 6 extra text lines.
                        line.SetMinHeight(GetMinimumLineHeight(6));
                        GridView.AddLine(0, ref line, trim_list);
                        GridView.SetLineMarker(1);

                        // The DLL name and version are reset to null when the element does not
                        // carry them, so stale values from an earlier test are not kept.
                        if (!element.GetData<string>("DLL name", ref m_last_used_dll_name))
                            m_last_used_dll_name = null;
                        if (!element.GetData<string>("DLL version", ref m_last_used_dll_version))
                            m_last_used_dll_version = null;
                    }
                    break;
                case eSequenceEventTag.TEST_UNIT:
                    {
                        // Test unit, test result, step and step evaluation events are ignored
                        // unless the last test is still open (UNKNOWN).
                        int idx = m_test_infos.Count;
                        if (idx <= 0 || m_test_infos[idx - 1].test_result != eTestResult.UNKNOWN)
                            break;

                        int cg_id = -1;
                        int cd_id = -1;
                        int inst_id = -1;
                        bool skipped = false;
                        element.GetData<int>("Control gear unit", ref cg_id);
                        element.GetData<int>("Control device unit", ref cd_id);
                        element.GetData<int>("Instance unit", ref inst_id);
                        element.GetData<bool>("Unit skipped", ref skipped);

                        // A unit line is added only if at least one of the three unit ids was
                        // supplied as non-negative.
                        if (cg_id < 0 && cd_id < 0 && inst_id < 0)
                            break;

                        cStringLine line = CreateStepLine(time_index);

                        // The line height follows the number of text pieces. For example, text
                        // split into 3 pieces asks for GetMinimumLineHeight(2).
                        string[] split_texts = GetTestUnitText(cg_id, cd_id, inst_id, skipped).Split(split_strings, StringSplitOptions.None);
                        if (split_texts.Length > 1)
                        {
                            line.SetMinHeight(GetMinimumLineHeight(split_texts.Length - 1));
                        }
                        GridView.AddLine(0, ref line, trim_list);
                        GridView.SetLineMarker(2);
                    }
                    break;
                case eSequenceEventTag.TEST_RESULT:
                    {
                        int idx = m_test_infos.Count;
                        if (idx <= 0 || m_test_infos[idx - 1].test_result != eTestResult.UNKNOWN)
                            break;

                        // If "Result" is missing, r stays -1 and goes through cEnum.GetEnum like
                        // any other value.
                        int r = -1;
                        element.GetData<int>("Result", ref r);
                        eTestResult tr = cEnum.GetEnum<eTestResult>(r);
                        string c = "";
                        element.GetData<string>("Comment", ref c);

                        m_test_infos[idx - 1].test_comment = c;
                        m_test_infos[idx - 1].test_result_line_id = time_index;

                        // Only these outcomes are kept as the test result. Any other value becomes
                        // UNKNOWN_ABORT. Either way the test stops being UNKNOWN, so later unit,
                        // step and evaluation events for it are dropped.
                        if (tr == eTestResult.PASSED || tr == eTestResult.FAILED ||
                            tr == eTestResult.ABORT || tr == eTestResult.SKIPPED_PASSED || tr == eTestResult.REPLACED_PASSED ||
                            tr == eTestResult.INSUFFICIENT_SPECIFIED_PASSED || tr == eTestResult.INCOMPATIBLE_HARDWARE || tr == eTestResult.SKIPPED_FAILED ||
                            tr == eTestResult.REPLACED_FAILED || tr == eTestResult.INSUFFICIENT_SPECIFIED_FAILED)
                        {
                            m_test_infos[idx - 1].test_result = tr;
                        }
                        else
                        {
                            m_test_infos[idx - 1].test_result = eTestResult.UNKNOWN_ABORT;
                        }

                        // The result line is added with trimming turned off. Trimming is applied
                        // only when the spacer line below is added.
                        cStringLine line = CreateStepLine(m_test_infos[idx - 1].test_result_line_id);
                        line.SetMinHeight(GetMinimumLineHeight(0));
                        GridView.AddLine(0, ref line, false);
                        GridView.SetLineMarker(3);

                        // A blank test-style line with id -1 goes after each result as a spacer.
                        cStringLine empty_result_line = CreateTestLine(-1);
                        empty_result_line.SetMinHeight(GetMinimumLineHeight(1));

                        GridView.AddLine(0, ref empty_result_line, trim_list);
                    }
                    break;
                case eSequenceEventTag.STEP:
                    {
                        int idx = m_test_infos.Count;
                        if (idx <= 0 || m_test_infos[idx - 1].test_result != eTestResult.UNKNOWN)
                            break;

                        cStringLine line = CreateStepLine(time_index);
                        string name = "";
                        if (element.GetData<string>("Name", ref name))
                        {
                            string[] split_texts = name.Split(split_strings, StringSplitOptions.None);
                            if (split_texts.Length > 1)
                            {
                                line.SetMinHeight(GetMinimumLineHeight(split_texts.Length - 1));
                            }
                        }
                        GridView.AddLine(0, ref line, trim_list);
                    }
                    break;
                // Unlike the other cases, this one has no open-test guard and adds no line. It
                // only sets the marker: 0 for FAILED, otherwise it clears it.
                case eSequenceEventTag.STEP_RESULT:
                    {
                        int value = 0;
                        element.GetData<int>("Result", ref value);
                        if (cEnum.GetEnum<eStepResult>(value) == eStepResult.FAILED)
                        {
                            GridView.SetLineMarker(0);
                        }
                        else
                        {
                            GridView.SetLineMarker(null);
                        }
                    }
                    break;
                // Sets the same marker rule as STEP_RESULT, then adds a step-result line with 2 as
                // the first AddLine argument instead of 0.
                case eSequenceEventTag.STEP_EVALUATION:
                    {
                        int idx = m_test_infos.Count;
                        if (idx > 0 && m_test_infos[idx - 1].test_result == eTestResult.UNKNOWN)
                        {
                            int value = 0;
                            element.GetData<int>("Result", ref value);
                            if (cEnum.GetEnum<eStepResult>(value) == eStepResult.FAILED)
                            {
                                GridView.SetLineMarker(0);
                            }
                            else
                            {
                                GridView.SetLineMarker(null);
                            }
                            cStringLine line = CreateStepResultLine(time_index);
                            GridView.AddLine(2, ref line, trim_list);
                        }
                    }
                    break;

            }
        }
    }
}
