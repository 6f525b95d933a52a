/*
 * Lists each property type found through ID attributes on cGearPropertyAccessClass as a checkable
 * item, pre-checking those already in m_selected_items when the form loads. OK rebuilds
 * m_selected_items from the checked items and closes with DialogResult.OK, while Cancel closes
 * without touching it. A caller sets m_selected_items before showing the dialog and reads it back
 * after OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProbitBench.Simulator
{
    internal partial class cOptions : SkinDesign.PelvoLia.Form.cForm
    {
        private const string INVALID_FILENAME = "The specified file name is invalid.\r\nThese characters are not allowed: /\\:*?\"<>|.";
        private const string INVALID_FILENAME_CAPTION = "Simulator error";

        /// <summary>
        /// Serves as both input (initial check states on Load) and output (after OK); matched with
        /// List.Contains, so Type equality decides membership.
        /// </summary>
        public List<Type> m_selected_items = new List<Type>();

        //-------------------------------------------------------------
        // Initialisation
        //-------------------------------------------------------------

        public cOptions()
        {
            InitializeComponent();
            InitDrawing();
        }

        //-------------------------------------------------------------
        // Event Handlers
        //-------------------------------------------------------------
        private void Options_Load(object sender, EventArgs e)
        {
            // Clears the designer's placeholder entries so the list shows only the discovered
            // types, rebuilt on every Load.
            DataTypeSelectionBox.Items.Clear();

            // Get the selected datatypes
            List<PelvoLia.DataGridView.cDataGridPropertyDescription> prop_list = PelvoLia.DataGridView.cDataGridPropertyDescription.GetPropertyDescriptionList<PelvoLia.DataGridView.cIDAttribute>(typeof(SimulatorFramework.cGearPropertyAccessClass));

            foreach (PelvoLia.DataGridView.cDataGridPropertyDescription desc in prop_list)
            {
                Type type = null;
                // A description becomes an item only when its m_id casts to a Type; the rest are
                // left out of the list.
                if (SupportLibrary.Safe.cSafe.CastTo(desc.m_id, ref type))
                {
                    var item = new cListItem(type, desc.m_display_name);

                    CheckState state = CheckState.Unchecked;

                    if (m_selected_items.Contains(item.m_type))
                    {
                        state = CheckState.Checked;
                    }

                    DataTypeSelectionBox.Items.Add(item, state);
                }
            }
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            // Cleared first so the list ends up holding exactly the checked types; types unchecked
            // in the dialog drop out.
            m_selected_items.Clear();
            foreach (object chk in DataTypeSelectionBox.CheckedItems)
            {
                // The exact type check skips any entry that is not a cListItem.
                if (chk.GetType() == typeof(cListItem))
                {
                    m_selected_items.Add(((cListItem)chk).m_type);
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }


        private void cOptions_Shown(object sender, EventArgs e)
        {
            OKBtn.Focus();
        }

        //-------------------------------------------------------------
        // Drawing
        //-------------------------------------------------------------
        protected override void InitDrawing()
        {
            base.InitDrawing();

            // Scale 1 keeps the skin font size when no simulator scaling was given on the command
            // line.
            float font_size = 1;

            if (cCommandLine.m_simulator_scaling != null)
            {
                font_size = (float)cCommandLine.m_simulator_scaling;
            }

            // The null check covers a call that runs before the list box exists.
            if (DataTypeSelectionBox != null) DataTypeSelectionBox.Font = SkinDesign.cSkinDesign.GetFontWithScaleSize(SkinDesign.cSkinDesign.CurrentSkin.OtherDesignNormal.TextFont, font_size);
        }

        private class cListItem
        {
            public Type m_type = null;
            public string m_title = "";

            public cListItem(Type type, string title) 
            { 
                m_type = type;
                m_title = title;
            }

            /// <summary>
            /// The list box shows this text. An empty title falls back to the type name after its
            /// first "+": "Ns.Outer+Inner" gives "Inner", "Ns.A+B+C" gives "B.C", and a name with
            /// no "+" (IndexOf -1, start 0) stays whole.
            /// </summary>
            public override string ToString()
            {
                if (m_title == "")
                {
                    if (m_type != null)
                    {
                        string type = m_type.ToString();
                        return type.Substring(type.IndexOf("+") + 1).Replace("+", ".");
                    }
                    else
                    {
                        return "unknown";
                    }
                }
                else
                {
                    return m_title;
                }
            }

            public override bool Equals(object obj)
            {
                // Two items are equal when they wrap the same Type, whatever their titles.
                return (obj != null && obj.GetType() == typeof(cListItem) && m_type.Equals(((cListItem)obj).m_type));
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }
    }
}
