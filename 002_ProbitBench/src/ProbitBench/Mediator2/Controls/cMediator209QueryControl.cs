using System;
using System.Collections.Generic;
using PelvoLia.MediatorTextBox;
using ProbitBench.MediatorWrapper;
using ProbitConstants.DALI;
using SkinDesign.PelvoLia.Button;
using Constants2 = ProbitConstants.DALI.Constants2;

namespace ProbitBench.Mediator2.Controls
{
    /// <summary>
    /// Query panel for device type 8 colour control gear (IEC 62386-209). A button sends its query
    /// behind ENABLE DEVICE TYPE 8, Query all sends every query, and AnswerCallback writes each
    /// reply into the read-only field of its command.
    /// </summary>
    internal class cMediator209QueryControl : aMediatorControl
    {
        /// <summary>
        /// The 209 queries, numbered as eDALICommand2 numbers device-type commands
        /// (0x1000 * (device type + 1) + opcode).
        /// </summary>
        private static readonly Constants2.eDALICommand2[] QUERIES = new Constants2.eDALICommand2[]
        {
            (Constants2.eDALICommand2)0x90F7,   // QUERY GEAR FEATURES/STATUS
            (Constants2.eDALICommand2)0x90F8,   // QUERY COLOUR STATUS
            (Constants2.eDALICommand2)0x90F9,   // QUERY COLOUR TYPE FEATURES
            (Constants2.eDALICommand2)0x90FB,   // QUERY RGBWAF CONTROL
            (Constants2.eDALICommand2)0x90FC,   // QUERY ASSIGNED COLOUR
            (Constants2.eDALICommand2)0x90FF    // QUERY EXTENDED VERSION NUMBER
        };
        private static readonly string[] QUERY_NAMES = new string[] { "Gear Features/Status", "Colour Status", "Colour Type Features", "RGBWAF Control", "Assigned Colour", "Ext. Version Number" };

        private cButton Button209QueryAll;
        private cButton[] m_query_buttons = new cButton[QUERIES.Length];
        private cMediatorTextBox[] m_answer_text_boxes = new cMediatorTextBox[QUERIES.Length];

        public cMediator209QueryControl()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entry point for bus replies; answers to commands of other panels are dropped.
        /// </summary>
        public void AnswerCallback(Constants.sDRSResult result, int? related_device_type, Constants2.cCommandElement2 related_command)
        {
            int index = Array.IndexOf(QUERIES, related_command.m_command);
            if (index < 0)
            {
                return;
            }

            string result_str = "";
            m_answer_text_boxes[index].Text = cMediatorWrapper.PrintBackwardFrame(result, related_device_type, related_command.m_command, ref result_str, true);
        }

        private void QueryBtn_Click(Object sender, EventArgs e)
        {
            send_single_command(QUERIES[Array.IndexOf(m_query_buttons, sender)], null, Constants2.eDALIDeviceType2.DT8);
        }

        /// <summary>
        /// Every query has its own ENABLE DEVICE TYPE 8 directly in front of it.
        /// </summary>
        private void QueryAllBtn_Click(Object sender, EventArgs e)
        {
            List<Constants2.cCommandElementBase> command_list = new List<Constants2.cCommandElementBase>();
            foreach (Constants2.eDALICommand2 query in QUERIES)
            {
                command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 8));
                command_list.Add(new Constants2.cCommandElement2(query));
            }
            send_command_list(command_list);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Button209QueryAll = new cButton();
            this.Button209QueryAll.ButtonText = "Query all";
            this.Button209QueryAll.Location = new System.Drawing.Point(4, 4);
            this.Button209QueryAll.Size = new System.Drawing.Size(396, 24);
            this.Button209QueryAll.Click += new System.EventHandler(this.QueryAllBtn_Click);
            this.Controls.Add(this.Button209QueryAll);
            for (int i = 0; i < QUERIES.Length; i++)
            {
                m_query_buttons[i] = new cButton();
                m_query_buttons[i].ButtonText = QUERY_NAMES[i];
                m_query_buttons[i].Location = new System.Drawing.Point(4, 32 + 28 * i);
                m_query_buttons[i].Size = new System.Drawing.Size(196, 24);
                m_query_buttons[i].Click += new System.EventHandler(this.QueryBtn_Click);
                m_answer_text_boxes[i] = new cMediatorTextBox();
                m_answer_text_boxes[i].Location = new System.Drawing.Point(204, 34 + 28 * i);
                m_answer_text_boxes[i].ReadOnly = true;
                m_answer_text_boxes[i].Size = new System.Drawing.Size(196, 20);
                m_answer_text_boxes[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.Controls.Add(m_query_buttons[i]);
                this.Controls.Add(m_answer_text_boxes[i]);
            }
            this.Name = "cMediator209QueryControl";
            this.Size = new System.Drawing.Size(404, 256);
            this.ResumeLayout(false);
        }
    }
}
