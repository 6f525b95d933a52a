using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mediator;
using Mediator.IEC_62386_102___Control_Gear.Configuration_Commands.General;
using Mediator.IEC_62386_102___Control_Gear.Configuration_Commands.Groups;
using Mediator.IEC_62386_102___Control_Gear.Query_Commands;
using Mediator.IEC_62386_102___Control_Gear.Special_Commands.Addressing_Commands;
using ProbitAPI;
using Mediator.IEC_62386_102___Control_Gear.Query_Commands.Status;
using ProbitBench.CommunicationHandler;
using ProbitBench.CommunicationHandler.DRS;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.ManualControl;
using ProbitBench.ProbitFramework;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using SkinDesign.PelvoLia.Button;
using SkinDesign.PelvoLia.CheckBox;
using Xunit;
using QueryConfiguration = Mediator.IEC_62386_102___Control_Gear.Query_Commands.Configuration.Configuration;
using QueryGroups = Mediator.IEC_62386_102___Control_Gear.Query_Commands.Groups.Groups;
using static ProbitConstants.DALI.Constants;

namespace ProbitBench.Tests
{
    public class MediatorTests
    {
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        [Fact]
        public void Query_panel_sends_through_the_program_DRS_and_gets_its_no_answer_back()
        {
            // as the main window: the communication handler's DRS, one mediator (app id 32) and the query panels
            cCommunicationHandler com_handler = new cCommunicationHandler();
            Assert.True(com_handler.m_drs.Init());
            cMediator mediator = new cMediator();
            Query_Commands query = new Query_Commands();
            query.Init();
            mediator.Init(com_handler, 32);
            mediator.SetOnline(true);
            try
            {
                cMR.SetSelectedAddress(eAddressType.BROADCAST, null);
                Status status = Field<Status>(query, "status1");
                TextBox answer = Field<TextBox>(status, "TextBoxAnswerStatus");

                // the button's command reaches the DRS; without a device the DRS refuses it
                Call(status, "ButtonStatus_Click", status, EventArgs.Empty);
                Assert.False(cMR.send_dali_command(eDaliCommand.QUERY_STATUS, 0x00));

                // the DRS reports the forward frame (as the bench's frame detection stores it) without an answer
                cTimeElement forward_frame = new cTimeElement(1000, eDALIEventTag.DALI_16BIT_FULL_FRAME, eCreator.PROBITBENCH,
                    new List<sData> { new sData("Frame number of bits", (sbyte)16), new sData("Frame value", 0xFF90u) });
                object[] result = (object[])Call(com_handler.m_drs, "GetCallbackParameters",
                    new object[] { cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT, forward_frame, 0, 0, (byte)32 }, null, null, eDRSResult.ERROR_NO_FRAME);
                Call(com_handler.m_drs, "DRSEventCallback", new object[] { result });

                WaitForAnswer(answer);
                Assert.Equal("timeout", answer.Text);
            }
            finally
            {
                mediator.Uninit();
                com_handler.m_drs.Uninit();
            }
        }

        /// <summary>
        /// The main window's Mediator with its receive thread running and nothing to pick up: the
        /// queue it registered with the DRS is free for the DRS to enqueue (the thread's wait does
        /// not hold it), so a gear's answer is not held back behind it.
        /// </summary>
        [Fact]
        public void Idle_receive_thread_leaves_its_DRS_queue_free_for_the_DRS()
        {
            cCommunicationHandler com_handler = new cCommunicationHandler();
            Assert.True(com_handler.m_drs.Init());
            cMediator mediator = new cMediator();
            mediator.Init(com_handler, 32);
            try
            {
                Queue<sDRSResult> queue = Field<Queue<sDRSResult>>(mediator, "m_frame_result_queue");
                int free = 0;
                for (int i = 0; i < 20; i++)
                {
                    Thread.Sleep(3);
                    if (Monitor.TryEnter(queue))
                    {
                        free++;
                        Monitor.Exit(queue);
                    }
                }
                Assert.True(free >= 15, free + " of 20 tries found the queue free");
            }
            finally
            {
                mediator.Uninit();
                com_handler.m_drs.Uninit();
            }
        }

        /// <summary>Online against the device stand-in (its link and arguments): the Mediator on the
        /// program's handler, as the main window joins it, broadcast selected.</summary>
        private static void OnlineMediator(string standin, Action body)
        {
            string link = standin.Split(' ')[0];
            Process device = OnlineTests.StartStandIn(standin);
            OnlineTests.DropProbitInterface();
            cGlobalApplication.m_com_handler = new cCommunicationHandler();
            cMediator mediator = new cMediator();
            try
            {
                OnlineTests.Connect(link);
                mediator.Init(cGlobalApplication.m_com_handler, 32);
                mediator.SetOnline(true);
                cMR.SetSelectedAddress(eAddressType.BROADCAST, null);
                body();
            }
            finally
            {
                mediator.Uninit();
                OnlineTests.Disconnect(device, link);
                cGlobalApplication.m_com_handler = null;
            }
        }

        /// <summary>Lets the forms run until an answer box shows its answer (at most 5 s).</summary>
        private static void WaitForAnswer(TextBox answer)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (answer.Text == "" && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Online against the device stand-in (its own link): Store the DTR as Max Level with its
        /// DTR ticked and Add to Group 5 put their frames on the bus, the store and group commands
        /// twice; Compare's answer (none on the empty bus) reaches the Special panel's box.
        /// </summary>
        [Fact]
        public void Configuration_buttons_put_their_frames_on_the_bus_and_the_compare_answer_reaches_its_box()
        {
            OnlineMediator("/dev/ttyUSB71", () =>
            {
                cTimeStream frames = cGlobalApplication.m_com_handler.m_timestream_handler.GetStream(1);
                int before = frames.GetLength();

                General2 general = new General2();
                Field<cCheckBox>(general, "cb_DTR_Max_Level").Checked = true;
                Call(general, "b_Max_Level_Click", general, EventArgs.Empty);
                Groups2 groups = new Groups2();
                Call(groups, "b_Add_Group_Click", Field<cButton>(groups, "b_Add_Group_5"), EventArgs.Empty);
                Addressing_Commands addressing = new Addressing_Commands();
                Call(addressing, "b_Compare_Click", addressing, EventArgs.Empty);

                TextBox answer = Field<TextBox>(addressing, "TextBoxAnswerCompare");
                WaitForAnswer(answer);
                Assert.Equal("timeout", answer.Text);
                List<uint> sent = new List<uint>();
                for (int i = before; i < frames.GetLength(); i++)
                {
                    cTimeElement element = new cTimeElement();
                    uint value = 0;
                    if (frames.GetElementByZeroIndex(i, ref element) && element.GetData("Frame value", ref value))
                    {
                        sent.Add(value);
                    }
                }
                Assert.Equal(new List<uint>() { 0xA3FE, 0xFF2A, 0xFF2A, 0xFF65, 0xFF65, 0xA900 }, sent);
            });
        }

        /// <summary>
        /// Online against the device stand-in with a gear on its bus (it answers 7 ms after the
        /// forward frame): Query Control Gear Present gets the gear's YES in its box, and the
        /// program's DRS grades the answer an edition 2 transmitter within the timings.
        /// </summary>
        [Fact]
        public void Query_answered_by_the_gear_on_the_bus_gets_its_answer_in_its_box_graded_ok()
        {
            Queue<sDRSResult> results = new Queue<sDRSResult>();
            OnlineMediator("/dev/ttyUSB72 lab2 gear", () =>
            {
                cGlobalApplication.m_com_handler.m_drs.AddDRSQueue(results);

                Status status = Field<Status>(new Query_Commands(), "status1");
                Call(status, "ButtonControlGear_Click", status, EventArgs.Empty);
                TextBox answer = Field<TextBox>(status, "TextBoxAnswerControlGear");
                WaitForAnswer(answer);
                Assert.Equal("YES", answer.Text);
                // the answer to a forward frame within the edition 2 timings (_FFORFC: its first frame is a forward frame)
                lock (results)
                {
                    Assert.Contains(results, result => result.IsAnswer() && result.GetResult() == eDRSResult.TRANSMITTER_ED2_OK_FFORFC);
                }
            });
        }

        /// <summary>
        /// A group or random address query met by a collision instead of an answer: its byte
        /// ticks no group box and goes into no byte of the random address.
        /// </summary>
        [Fact]
        public void Query_without_an_answer_sets_no_group_and_no_random_address_byte()
        {
            QueryGroups groups = new QueryGroups();
            Call(groups, "return_backward_frame", eDaliResult.COLLISION, (byte)0xFF, new List<cDaliCommand> { new cDaliCommand(eDaliCommand.QUERY_GROUPS_0_7) });
            Assert.False(Field<cCheckBox>(groups, "cb_Group_0").Checked);
            Assert.False(Field<cCheckBox>(groups, "cb_Group_7").Checked);

            QueryConfiguration configuration = new QueryConfiguration();
            Call(configuration, "return_backward_frame", eDaliResult.ANSWER, (byte)0x12, new List<cDaliCommand> { new cDaliCommand(eDaliCommand.QUERY_RANDOM_ADDRESS_H) });
            Call(configuration, "return_backward_frame", eDaliResult.COLLISION, (byte)0x34, new List<cDaliCommand> { new cDaliCommand(eDaliCommand.QUERY_RANDOM_ADDRESS_M) });
            Assert.Equal("1179648", Field<TextBox>(configuration, "TextBoxAnswerRandomAddress").Text);
        }

        [Fact]
        public void Strip_edition_buttons_set_the_bench_edition_mode()
        {
            using (Form form = new Form())
            using (cManualControl manual_control = new cManualControl())
            {
                manual_control.InitGUIHook(form, new Point(0, 0), AnchorStyles.Top | AnchorStyles.Left);
                manual_control.Init(null, 64, Path.Combine(Path.GetTempPath(), "hT6_manualcontrol.cfg"));
                cManualControlGUIHook hook = (cManualControlGUIHook)form.Controls[0];
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                try
                {
                    Call(hook.Edition1Button, "OnMouseUp", click);
                    Assert.False(cGlobalProbit.EDITION2_MODE);
                    Assert.False(hook.Edition2Button.Checked);

                    Call(hook.Edition2Button, "OnMouseUp", click);
                    Assert.True(cGlobalProbit.EDITION2_MODE);
                    Assert.False(hook.Edition1Button.Checked);
                }
                finally
                {
                    cGlobalProbit.EDITION2_MODE = true;
                    manual_control.Uninit();
                }
            }
        }
    }
}
