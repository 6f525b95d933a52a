/*
 * Lets the user pick one DALI target from 81 custom check boxes: 64 short addresses, 16 groups and
 * one broadcast box. The pick is stored through cMR.SetSelectedAddress. Every ValueChanged handler
 * funnels into change_address_selection. It unchecks the previously stored address through
 * modify_dali_address, parses the new number from the clicked box's Text and saves the new type
 * and number, so all boxes behave as one radio group. modify_dali_address maps a type and number
 * to one box and sets its Checked state, raising the static m_self_modified flag first so that an
 * event caused by the code itself is ignored rather than taken as a user choice. The constructor
 * checks no box; Init clamps the stored number, writes it back and checks the matching box.
 */
namespace Mediator.IEC_62386_102___Control_Gear.Address_Selection
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ProbitConstants.DALI;
    using SkinDesign.PelvoLia.CheckBox;
    using SkinDesign.PelvoLia.GroupBox;

    /// <summary>
    /// Holds no selected address of its own: the type and number are read from and written to cMR
    /// each time, and the check boxes only mirror them.
    /// </summary>
    public class Address_Selection : UserControl
    {
        /// <summary>
        /// cCheckBox0 to cCheckBox63 stand for short addresses 0 to 63 (field number equals
        /// address), cCheckBox64 to cCheckBox79 for groups 0 to 15 (field number minus 64), and
        /// cCheckBox80 for broadcast. The handlers take the number from each box's Text, not from
        /// its field name.
        /// </summary>
        private cCheckBox cCheckBox0;
        private cCheckBox cCheckBox1;
        private cCheckBox cCheckBox10;
        private cCheckBox cCheckBox11;
        private cCheckBox cCheckBox12;
        private cCheckBox cCheckBox13;
        private cCheckBox cCheckBox14;
        private cCheckBox cCheckBox15;
        private cCheckBox cCheckBox16;
        private cCheckBox cCheckBox17;
        private cCheckBox cCheckBox18;
        private cCheckBox cCheckBox19;
        private cCheckBox cCheckBox2;
        private cCheckBox cCheckBox20;
        private cCheckBox cCheckBox21;
        private cCheckBox cCheckBox22;
        private cCheckBox cCheckBox23;
        private cCheckBox cCheckBox24;
        private cCheckBox cCheckBox25;
        private cCheckBox cCheckBox26;
        private cCheckBox cCheckBox27;
        private cCheckBox cCheckBox28;
        private cCheckBox cCheckBox29;
        private cCheckBox cCheckBox3;
        private cCheckBox cCheckBox30;
        private cCheckBox cCheckBox31;
        private cCheckBox cCheckBox32;
        private cCheckBox cCheckBox33;
        private cCheckBox cCheckBox34;
        private cCheckBox cCheckBox35;
        private cCheckBox cCheckBox36;
        private cCheckBox cCheckBox37;
        private cCheckBox cCheckBox38;
        private cCheckBox cCheckBox39;
        private cCheckBox cCheckBox4;
        private cCheckBox cCheckBox40;
        private cCheckBox cCheckBox41;
        private cCheckBox cCheckBox42;
        private cCheckBox cCheckBox43;
        private cCheckBox cCheckBox44;
        private cCheckBox cCheckBox45;
        private cCheckBox cCheckBox46;
        private cCheckBox cCheckBox47;
        private cCheckBox cCheckBox48;
        private cCheckBox cCheckBox49;
        private cCheckBox cCheckBox5;
        private cCheckBox cCheckBox50;
        private cCheckBox cCheckBox51;
        private cCheckBox cCheckBox52;
        private cCheckBox cCheckBox53;
        private cCheckBox cCheckBox54;
        private cCheckBox cCheckBox55;
        private cCheckBox cCheckBox56;
        private cCheckBox cCheckBox57;
        private cCheckBox cCheckBox58;
        private cCheckBox cCheckBox59;
        private cCheckBox cCheckBox6;
        private cCheckBox cCheckBox60;
        private cCheckBox cCheckBox61;
        private cCheckBox cCheckBox62;
        private cCheckBox cCheckBox63;
        private cCheckBox cCheckBox64;
        private cCheckBox cCheckBox65;
        private cCheckBox cCheckBox66;
        private cCheckBox cCheckBox67;
        private cCheckBox cCheckBox68;
        private cCheckBox cCheckBox69;
        private cCheckBox cCheckBox7;
        private cCheckBox cCheckBox70;
        private cCheckBox cCheckBox71;
        private cCheckBox cCheckBox72;
        private cCheckBox cCheckBox73;
        private cCheckBox cCheckBox74;
        private cCheckBox cCheckBox75;
        private cCheckBox cCheckBox76;
        private cCheckBox cCheckBox77;
        private cCheckBox cCheckBox78;
        private cCheckBox cCheckBox79;
        private cCheckBox cCheckBox8;
        private cCheckBox cCheckBox80;
        private cCheckBox cCheckBox9;
        /// <summary>
        /// Static, so the flag is shared by every Address_Selection instance. It is cleared after
        /// each modify_dali_address call, also when that call raised no ValueChanged.
        /// </summary>
        private static bool m_self_modified;
        private cGroupBox groupBox1;
        private cGroupBox groupBox2;
        private IContainer components;
        private Label label1;
        private Label label2;

        /// <summary>
        /// InitializeComponent sets no Checked value, so the boxes show the stored selection only
        /// after Init has run.
        /// </summary>
        public Address_Selection()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Wired to cCheckBox0 to cCheckBox63, whose Text "0" to "63" becomes the short address
        /// number.
        /// </summary>
        private void cCheckBox_ValueChanged(object sender, EventArgs e)
        {
            this.change_address_selection(sender, e, Constants.eAddressType.SHORT_ADDRESS);
        }

        /// <summary>
        /// Wired only to cCheckBox80. Its Text "Broadcast" cannot be parsed as a byte, so a
        /// broadcast selection is stored with number 0.
        /// </summary>
        private void cCheckBox_Broadcast_ValueChanged(object sender, EventArgs e)
        {
            this.change_address_selection(sender, e, Constants.eAddressType.BROADCAST);
        }

        /// <summary>
        /// Wired to cCheckBox64 to cCheckBox79, whose Text "0" to "15" becomes the group number.
        /// The address kind therefore comes from which handler a box is wired to, and the number
        /// from its label.
        /// </summary>
        private void cCheckBox_Group_ValueChanged(object sender, EventArgs e)
        {
            this.change_address_selection(sender, e, Constants.eAddressType.GROUP);
        }

        /// <summary>
        /// Keeps exactly one box checked across all three kinds. When a box becomes checked, the
        /// old selection read from cMR is unchecked, then the new type and number are stored. When
        /// the user unchecks the selected box, it is checked again, so the selection can never
        /// become empty. Example: stored SHORT_ADDRESS 5, user checks group box "3" (cCheckBox67):
        /// cCheckBox5 is unchecked, Convert.ToByte("3") gives 3, and SetSelectedAddress(GROUP, 3)
        /// is called.
        /// </summary>
        private void change_address_selection(object sender, EventArgs e, Constants.eAddressType address_type)
        {
            // A true flag means this event came from modify_dali_address or from the re-check
            // below, not from the user. The else branch consumes it, so only that one event is
            // skipped.
            if (!m_self_modified)
            {
                try
                {
                    // Any exception from this cast or from the cMR calls is swallowed by the outer
                    // catch, and the event simply ends there.
                    cCheckBox box = (cCheckBox) sender;
                    // Checked is read after the change. Since only the selected box is checked,
                    // false here can only mean the user cleared the box that was selected.
                    if (box.Checked)
                    {
                        // Unchecks the previously stored box. Broadcast ignores the number, and a
                        // number with no box touches nothing. This must run before
                        // SetSelectedAddress: afterwards cMR would return the new address, and the
                        // old box would stay checked next to the new one.
                        this.modify_dali_address(cMR.GetSelectedAddressType(), cMR.GetSelectedAddressNumber(), false);
                        // Cleared by hand because the unchecking above may raise no event that
                        // would consume the flag. A flag left true would make the next real user
                        // click be ignored.
                        m_self_modified = false;
                        byte number = 0;
                        try
                        {
                            // Parses the box label. A non-numeric label such as "Broadcast", or a
                            // value above 255, throws and falls back to 0 in the catch below.
                            number = Convert.ToByte(box.Text);
                        }
                        catch
                        {
                            number = 0;
                        }
                        // Stores the new selection. The number is never null here, so later calls
                        // to Init see a value and only clamp it.
                        cMR.SetSelectedAddress(address_type, new byte?(number));
                    }
                    else
                    {
                        // The user cleared the selected box. The flag is raised first so that the
                        // ValueChanged from re-checking, if one is raised, lands in the else
                        // branch instead of looping back into this one.
                        m_self_modified = true;
                        box.Checked = true;
                    }
                }
                catch
                {
                }
            }
            else
            {
                // Consumes the flag set by modify_dali_address or by the re-check, so the control
                // reacts normally to the user's next click.
                m_self_modified = false;
            }
        }

        /// <summary>
        /// Standard WinForms dispose pattern: components is released only on an explicit Dispose
        /// (disposing true), and base.Dispose releases the child controls held in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Brings the boxes in line with the stored selection: clamps the number into the range
        /// that has a box, writes the clamped value back through cMR, then checks that one box.
        /// Example: GROUP 20 becomes GROUP 15 and checks cCheckBox79; SHORT_ADDRESS with null
        /// becomes 0 and checks cCheckBox0. BROADCAST keeps its number, which modify_dali_address
        /// ignores. It only checks a box and never unchecks any.
        /// </summary>
        public void Init()
        {
            Constants.eAddressType type = cMR.GetSelectedAddressType();
            byte? nullable = cMR.GetSelectedAddressNumber();
            if (type == Constants.eAddressType.GROUP)
            {
                byte? nullable2 = nullable;
                // The int? copy only serves the HasValue test, so this amounts to a null check: a
                // missing group number becomes group 0.
                int? nullable3 = (nullable2 == null) ? null : new int?(nullable2.GetValueOrDefault());
                if (!nullable3.HasValue)
                {
                    nullable = 0;
                }
                else
                {
                    nullable2 = nullable;
                    // Null was handled above, so this only caps numbers above 15, the highest
                    // group that has a box (cCheckBox79).
                    if ((nullable2.GetValueOrDefault() > 15) && (nullable2 != null))
                    {
                        nullable = (byte) 15;
                    }
                }
            }
            else if (type == Constants.eAddressType.SHORT_ADDRESS)
            {
                byte? nullable4 = nullable;
                // Same null-to-0 test as for groups, applied to short addresses.
                int? nullable5 = (nullable4 == null) ? null : new int?(nullable4.GetValueOrDefault());
                if (!nullable5.HasValue)
                {
                    nullable = 0;
                }
                else
                {
                    nullable4 = nullable;
                    // Caps short addresses at 0x3f (63), the highest one with a box (cCheckBox63).
                    // Example: 100 becomes 63.
                    if ((nullable4.GetValueOrDefault() > 0x3f) && (nullable4 != null))
                    {
                        nullable = (byte) 0x3f;
                    }
                }
            }
            // The clamped value is written back before the box is checked, so cMR and the boxes
            // agree. The next user click will then uncheck this same box through
            // change_address_selection.
            cMR.SetSelectedAddress(type, nullable);
            // enabled true checks the box. The flag this raises is consumed by the ValueChanged
            // handler if one fires, and is reset on the next line in any case.
            this.modify_dali_address(type, nullable, true);
            m_self_modified = false;
        }

        public void Uninit()
        {
        }

        /// <summary>
        /// Short address boxes form an 8 by 8 grid: box n sits in column n / 8 and row n % 8, each
        /// 0x1c (28) pixels square on a 0x20 (32) pixel pitch starting at (7, 0x15). Example: box
        /// 42 is column 5, row 2, so x = 7 + 5*32 = 0xa7 and y = 0x15 + 2*32 = 0x55. Group boxes
        /// use the same rows in two columns at x 0x10f and 0x12f, and the wide broadcast box runs
        /// along the bottom. The check boxes are added to Controls before the group boxes, which
        /// puts them in front of the frames.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.groupBox1 = new cGroupBox();
            this.groupBox2 = new cGroupBox();
            this.cCheckBox0 = new cCheckBox();
            this.cCheckBox1 = new cCheckBox();
            this.cCheckBox2 = new cCheckBox();
            this.cCheckBox3 = new cCheckBox();
            this.cCheckBox4 = new cCheckBox();
            this.cCheckBox5 = new cCheckBox();
            this.cCheckBox6 = new cCheckBox();
            this.cCheckBox7 = new cCheckBox();
            this.cCheckBox8 = new cCheckBox();
            this.cCheckBox9 = new cCheckBox();
            this.cCheckBox10 = new cCheckBox();
            this.cCheckBox11 = new cCheckBox();
            this.cCheckBox12 = new cCheckBox();
            this.cCheckBox13 = new cCheckBox();
            this.cCheckBox14 = new cCheckBox();
            this.cCheckBox15 = new cCheckBox();
            this.cCheckBox16 = new cCheckBox();
            this.cCheckBox17 = new cCheckBox();
            this.cCheckBox18 = new cCheckBox();
            this.cCheckBox19 = new cCheckBox();
            this.cCheckBox20 = new cCheckBox();
            this.cCheckBox21 = new cCheckBox();
            this.cCheckBox22 = new cCheckBox();
            this.cCheckBox23 = new cCheckBox();
            this.cCheckBox24 = new cCheckBox();
            this.cCheckBox25 = new cCheckBox();
            this.cCheckBox26 = new cCheckBox();
            this.cCheckBox27 = new cCheckBox();
            this.cCheckBox28 = new cCheckBox();
            this.cCheckBox29 = new cCheckBox();
            this.cCheckBox30 = new cCheckBox();
            this.cCheckBox31 = new cCheckBox();
            this.cCheckBox32 = new cCheckBox();
            this.cCheckBox33 = new cCheckBox();
            this.cCheckBox34 = new cCheckBox();
            this.cCheckBox35 = new cCheckBox();
            this.cCheckBox36 = new cCheckBox();
            this.cCheckBox37 = new cCheckBox();
            this.cCheckBox38 = new cCheckBox();
            this.cCheckBox39 = new cCheckBox();
            this.cCheckBox40 = new cCheckBox();
            this.cCheckBox41 = new cCheckBox();
            this.cCheckBox42 = new cCheckBox();
            this.cCheckBox43 = new cCheckBox();
            this.cCheckBox44 = new cCheckBox();
            this.cCheckBox45 = new cCheckBox();
            this.cCheckBox46 = new cCheckBox();
            this.cCheckBox47 = new cCheckBox();
            this.cCheckBox48 = new cCheckBox();
            this.cCheckBox49 = new cCheckBox();
            this.cCheckBox50 = new cCheckBox();
            this.cCheckBox51 = new cCheckBox();
            this.cCheckBox52 = new cCheckBox();
            this.cCheckBox53 = new cCheckBox();
            this.cCheckBox54 = new cCheckBox();
            this.cCheckBox55 = new cCheckBox();
            this.cCheckBox56 = new cCheckBox();
            this.cCheckBox57 = new cCheckBox();
            this.cCheckBox58 = new cCheckBox();
            this.cCheckBox59 = new cCheckBox();
            this.cCheckBox60 = new cCheckBox();
            this.cCheckBox61 = new cCheckBox();
            this.cCheckBox62 = new cCheckBox();
            this.cCheckBox63 = new cCheckBox();
            this.cCheckBox64 = new cCheckBox();
            this.cCheckBox65 = new cCheckBox();
            this.cCheckBox66 = new cCheckBox();
            this.cCheckBox67 = new cCheckBox();
            this.cCheckBox68 = new cCheckBox();
            this.cCheckBox69 = new cCheckBox();
            this.cCheckBox70 = new cCheckBox();
            this.cCheckBox71 = new cCheckBox();
            this.cCheckBox72 = new cCheckBox();
            this.cCheckBox73 = new cCheckBox();
            this.cCheckBox74 = new cCheckBox();
            this.cCheckBox75 = new cCheckBox();
            this.cCheckBox76 = new cCheckBox();
            this.cCheckBox77 = new cCheckBox();
            this.cCheckBox78 = new cCheckBox();
            this.cCheckBox79 = new cCheckBox();
            this.cCheckBox80 = new cCheckBox();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x15, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x49, 13);
            this.label1.TabIndex = 0x40;
            this.label1.Text = "Short Address";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x11c, 2);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x24, 13);
            this.label2.TabIndex = 0x41;
            this.label2.Text = "Group";
            this.groupBox1.Location = new Point(3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x105, 0x113);
            this.groupBox1.TabIndex = 0x42;
            this.groupBox1.TabStop = false;
            this.groupBox2.Location = new Point(0x10b, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x45, 0x113);
            this.groupBox2.TabIndex = 0x43;
            this.groupBox2.TabStop = false;
            this.cCheckBox0.BackColor = Color.Transparent;
            this.cCheckBox0.Text = "0";
            this.cCheckBox0.Location = new Point(7, 0x15);
            this.cCheckBox0.Margin = new Padding(2);
            this.cCheckBox0.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox0.Name = "cCheckBox0";
            this.cCheckBox0.Size = new Size(0x1c, 0x1c);
            this.cCheckBox0.TabIndex = 0x44;
            this.cCheckBox0.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox0.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox1.BackColor = Color.Transparent;
            this.cCheckBox1.Text = "1";
            this.cCheckBox1.Location = new Point(7, 0x35);
            this.cCheckBox1.Margin = new Padding(2);
            this.cCheckBox1.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.Size = new Size(0x1c, 0x1c);
            this.cCheckBox1.TabIndex = 0x45;
            this.cCheckBox1.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox1.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox2.BackColor = Color.Transparent;
            this.cCheckBox2.Text = "2";
            this.cCheckBox2.Location = new Point(7, 0x55);
            this.cCheckBox2.Margin = new Padding(2);
            this.cCheckBox2.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox2.Name = "cCheckBox2";
            this.cCheckBox2.Size = new Size(0x1c, 0x1c);
            this.cCheckBox2.TabIndex = 70;
            this.cCheckBox2.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox2.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox3.BackColor = Color.Transparent;
            this.cCheckBox3.Text = "3";
            this.cCheckBox3.Location = new Point(7, 0x75);
            this.cCheckBox3.Margin = new Padding(2);
            this.cCheckBox3.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox3.Name = "cCheckBox3";
            this.cCheckBox3.Size = new Size(0x1c, 0x1c);
            this.cCheckBox3.TabIndex = 0x47;
            this.cCheckBox3.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox3.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox4.BackColor = Color.Transparent;
            this.cCheckBox4.Text = "4";
            this.cCheckBox4.Location = new Point(7, 0x95);
            this.cCheckBox4.Margin = new Padding(2);
            this.cCheckBox4.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox4.Name = "cCheckBox4";
            this.cCheckBox4.Size = new Size(0x1c, 0x1c);
            this.cCheckBox4.TabIndex = 0x48;
            this.cCheckBox4.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox4.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox5.BackColor = Color.Transparent;
            this.cCheckBox5.Text = "5";
            this.cCheckBox5.Location = new Point(7, 0xb5);
            this.cCheckBox5.Margin = new Padding(2);
            this.cCheckBox5.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox5.Name = "cCheckBox5";
            this.cCheckBox5.Size = new Size(0x1c, 0x1c);
            this.cCheckBox5.TabIndex = 0x49;
            this.cCheckBox5.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox5.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox6.BackColor = Color.Transparent;
            this.cCheckBox6.Text = "6";
            this.cCheckBox6.Location = new Point(7, 0xd5);
            this.cCheckBox6.Margin = new Padding(2);
            this.cCheckBox6.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox6.Name = "cCheckBox6";
            this.cCheckBox6.Size = new Size(0x1c, 0x1c);
            this.cCheckBox6.TabIndex = 0x4a;
            this.cCheckBox6.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox6.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox7.BackColor = Color.Transparent;
            this.cCheckBox7.Text = "7";
            this.cCheckBox7.Location = new Point(7, 0xf5);
            this.cCheckBox7.Margin = new Padding(2);
            this.cCheckBox7.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox7.Name = "cCheckBox7";
            this.cCheckBox7.Size = new Size(0x1c, 0x1c);
            this.cCheckBox7.TabIndex = 0x4b;
            this.cCheckBox7.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox7.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox8.BackColor = Color.Transparent;
            this.cCheckBox8.Text = "8";
            this.cCheckBox8.Location = new Point(0x27, 0x15);
            this.cCheckBox8.Margin = new Padding(2);
            this.cCheckBox8.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox8.Name = "cCheckBox8";
            this.cCheckBox8.Size = new Size(0x1c, 0x1c);
            this.cCheckBox8.TabIndex = 0x4c;
            this.cCheckBox8.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox8.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox9.BackColor = Color.Transparent;
            this.cCheckBox9.Text = "9";
            this.cCheckBox9.Location = new Point(0x27, 0x35);
            this.cCheckBox9.Margin = new Padding(2);
            this.cCheckBox9.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox9.Name = "cCheckBox9";
            this.cCheckBox9.Size = new Size(0x1c, 0x1c);
            this.cCheckBox9.TabIndex = 0x4d;
            this.cCheckBox9.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox9.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox10.BackColor = Color.Transparent;
            this.cCheckBox10.Text = "10";
            this.cCheckBox10.Location = new Point(0x27, 0x55);
            this.cCheckBox10.Margin = new Padding(2);
            this.cCheckBox10.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox10.Name = "cCheckBox10";
            this.cCheckBox10.Size = new Size(0x1c, 0x1c);
            this.cCheckBox10.TabIndex = 0x4e;
            this.cCheckBox10.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox10.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox11.BackColor = Color.Transparent;
            this.cCheckBox11.Text = "11";
            this.cCheckBox11.Location = new Point(0x27, 0x75);
            this.cCheckBox11.Margin = new Padding(2);
            this.cCheckBox11.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox11.Name = "cCheckBox11";
            this.cCheckBox11.Size = new Size(0x1c, 0x1c);
            this.cCheckBox11.TabIndex = 0x4f;
            this.cCheckBox11.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox11.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox12.BackColor = Color.Transparent;
            this.cCheckBox12.Text = "12";
            this.cCheckBox12.Location = new Point(0x27, 0x95);
            this.cCheckBox12.Margin = new Padding(2);
            this.cCheckBox12.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox12.Name = "cCheckBox12";
            this.cCheckBox12.Size = new Size(0x1c, 0x1c);
            this.cCheckBox12.TabIndex = 80;
            this.cCheckBox12.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox12.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox13.BackColor = Color.Transparent;
            this.cCheckBox13.Text = "13";
            this.cCheckBox13.Location = new Point(0x27, 0xb5);
            this.cCheckBox13.Margin = new Padding(2);
            this.cCheckBox13.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox13.Name = "cCheckBox13";
            this.cCheckBox13.Size = new Size(0x1c, 0x1c);
            this.cCheckBox13.TabIndex = 0x51;
            this.cCheckBox13.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox13.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox14.BackColor = Color.Transparent;
            this.cCheckBox14.Text = "14";
            this.cCheckBox14.Location = new Point(0x27, 0xd5);
            this.cCheckBox14.Margin = new Padding(2);
            this.cCheckBox14.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox14.Name = "cCheckBox14";
            this.cCheckBox14.Size = new Size(0x1c, 0x1c);
            this.cCheckBox14.TabIndex = 0x52;
            this.cCheckBox14.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox14.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox15.BackColor = Color.Transparent;
            this.cCheckBox15.Text = "15";
            this.cCheckBox15.Location = new Point(0x27, 0xf5);
            this.cCheckBox15.Margin = new Padding(2);
            this.cCheckBox15.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox15.Name = "cCheckBox15";
            this.cCheckBox15.Size = new Size(0x1c, 0x1c);
            this.cCheckBox15.TabIndex = 0x53;
            this.cCheckBox15.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox15.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox16.BackColor = Color.Transparent;
            this.cCheckBox16.Text = "16";
            this.cCheckBox16.Location = new Point(0x47, 0x15);
            this.cCheckBox16.Margin = new Padding(2);
            this.cCheckBox16.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox16.Name = "cCheckBox16";
            this.cCheckBox16.Size = new Size(0x1c, 0x1c);
            this.cCheckBox16.TabIndex = 0x54;
            this.cCheckBox16.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox16.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox17.BackColor = Color.Transparent;
            this.cCheckBox17.Text = "17";
            this.cCheckBox17.Location = new Point(0x47, 0x35);
            this.cCheckBox17.Margin = new Padding(2);
            this.cCheckBox17.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox17.Name = "cCheckBox17";
            this.cCheckBox17.Size = new Size(0x1c, 0x1c);
            this.cCheckBox17.TabIndex = 0x55;
            this.cCheckBox17.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox17.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox18.BackColor = Color.Transparent;
            this.cCheckBox18.Text = "18";
            this.cCheckBox18.Location = new Point(0x47, 0x55);
            this.cCheckBox18.Margin = new Padding(2);
            this.cCheckBox18.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox18.Name = "cCheckBox18";
            this.cCheckBox18.Size = new Size(0x1c, 0x1c);
            this.cCheckBox18.TabIndex = 0x56;
            this.cCheckBox18.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox18.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox19.BackColor = Color.Transparent;
            this.cCheckBox19.Text = "19";
            this.cCheckBox19.Location = new Point(0x47, 0x75);
            this.cCheckBox19.Margin = new Padding(2);
            this.cCheckBox19.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox19.Name = "cCheckBox19";
            this.cCheckBox19.Size = new Size(0x1c, 0x1c);
            this.cCheckBox19.TabIndex = 0x57;
            this.cCheckBox19.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox19.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox20.BackColor = Color.Transparent;
            this.cCheckBox20.Text = "20";
            this.cCheckBox20.Location = new Point(0x47, 0x95);
            this.cCheckBox20.Margin = new Padding(2);
            this.cCheckBox20.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox20.Name = "cCheckBox20";
            this.cCheckBox20.Size = new Size(0x1c, 0x1c);
            this.cCheckBox20.TabIndex = 0x58;
            this.cCheckBox20.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox20.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox21.BackColor = Color.Transparent;
            this.cCheckBox21.Text = "21";
            this.cCheckBox21.Location = new Point(0x47, 0xb5);
            this.cCheckBox21.Margin = new Padding(2);
            this.cCheckBox21.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox21.Name = "cCheckBox21";
            this.cCheckBox21.Size = new Size(0x1c, 0x1c);
            this.cCheckBox21.TabIndex = 0x59;
            this.cCheckBox21.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox21.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox22.BackColor = Color.Transparent;
            this.cCheckBox22.Text = "22";
            this.cCheckBox22.Location = new Point(0x47, 0xd5);
            this.cCheckBox22.Margin = new Padding(2);
            this.cCheckBox22.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox22.Name = "cCheckBox22";
            this.cCheckBox22.Size = new Size(0x1c, 0x1c);
            this.cCheckBox22.TabIndex = 90;
            this.cCheckBox22.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox22.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox23.BackColor = Color.Transparent;
            this.cCheckBox23.Text = "23";
            this.cCheckBox23.Location = new Point(0x47, 0xf5);
            this.cCheckBox23.Margin = new Padding(2);
            this.cCheckBox23.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox23.Name = "cCheckBox23";
            this.cCheckBox23.Size = new Size(0x1c, 0x1c);
            this.cCheckBox23.TabIndex = 0x5b;
            this.cCheckBox23.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox23.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox24.BackColor = Color.Transparent;
            this.cCheckBox24.Text = "24";
            this.cCheckBox24.Location = new Point(0x67, 0x15);
            this.cCheckBox24.Margin = new Padding(2);
            this.cCheckBox24.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox24.Name = "cCheckBox24";
            this.cCheckBox24.Size = new Size(0x1c, 0x1c);
            this.cCheckBox24.TabIndex = 0x5c;
            this.cCheckBox24.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox24.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox25.BackColor = Color.Transparent;
            this.cCheckBox25.Text = "25";
            this.cCheckBox25.Location = new Point(0x67, 0x35);
            this.cCheckBox25.Margin = new Padding(2);
            this.cCheckBox25.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox25.Name = "cCheckBox25";
            this.cCheckBox25.Size = new Size(0x1c, 0x1c);
            this.cCheckBox25.TabIndex = 0x5d;
            this.cCheckBox25.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox25.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox26.BackColor = Color.Transparent;
            this.cCheckBox26.Text = "26";
            this.cCheckBox26.Location = new Point(0x67, 0x55);
            this.cCheckBox26.Margin = new Padding(2);
            this.cCheckBox26.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox26.Name = "cCheckBox26";
            this.cCheckBox26.Size = new Size(0x1c, 0x1c);
            this.cCheckBox26.TabIndex = 0x5e;
            this.cCheckBox26.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox26.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox27.BackColor = Color.Transparent;
            this.cCheckBox27.Text = "27";
            this.cCheckBox27.Location = new Point(0x67, 0x75);
            this.cCheckBox27.Margin = new Padding(2);
            this.cCheckBox27.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox27.Name = "cCheckBox27";
            this.cCheckBox27.Size = new Size(0x1c, 0x1c);
            this.cCheckBox27.TabIndex = 0x5f;
            this.cCheckBox27.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox27.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox28.BackColor = Color.Transparent;
            this.cCheckBox28.Text = "28";
            this.cCheckBox28.Location = new Point(0x67, 0x95);
            this.cCheckBox28.Margin = new Padding(2);
            this.cCheckBox28.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox28.Name = "cCheckBox28";
            this.cCheckBox28.Size = new Size(0x1c, 0x1c);
            this.cCheckBox28.TabIndex = 0x60;
            this.cCheckBox28.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox28.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox29.BackColor = Color.Transparent;
            this.cCheckBox29.Text = "29";
            this.cCheckBox29.Location = new Point(0x67, 0xb5);
            this.cCheckBox29.Margin = new Padding(2);
            this.cCheckBox29.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox29.Name = "cCheckBox29";
            this.cCheckBox29.Size = new Size(0x1c, 0x1c);
            this.cCheckBox29.TabIndex = 0x61;
            this.cCheckBox29.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox29.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox30.BackColor = Color.Transparent;
            this.cCheckBox30.Text = "30";
            this.cCheckBox30.Location = new Point(0x67, 0xd5);
            this.cCheckBox30.Margin = new Padding(2);
            this.cCheckBox30.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox30.Name = "cCheckBox30";
            this.cCheckBox30.Size = new Size(0x1c, 0x1c);
            this.cCheckBox30.TabIndex = 0x62;
            this.cCheckBox30.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox30.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox31.BackColor = Color.Transparent;
            this.cCheckBox31.Text = "31";
            this.cCheckBox31.Location = new Point(0x67, 0xf5);
            this.cCheckBox31.Margin = new Padding(2);
            this.cCheckBox31.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox31.Name = "cCheckBox31";
            this.cCheckBox31.Size = new Size(0x1c, 0x1c);
            this.cCheckBox31.TabIndex = 0x63;
            this.cCheckBox31.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox31.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox32.BackColor = Color.Transparent;
            this.cCheckBox32.Text = "32";
            this.cCheckBox32.Location = new Point(0x87, 0x15);
            this.cCheckBox32.Margin = new Padding(2);
            this.cCheckBox32.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox32.Name = "cCheckBox32";
            this.cCheckBox32.Size = new Size(0x1c, 0x1c);
            this.cCheckBox32.TabIndex = 100;
            this.cCheckBox32.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox32.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox33.BackColor = Color.Transparent;
            this.cCheckBox33.Text = "33";
            this.cCheckBox33.Location = new Point(0x87, 0x35);
            this.cCheckBox33.Margin = new Padding(2);
            this.cCheckBox33.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox33.Name = "cCheckBox33";
            this.cCheckBox33.Size = new Size(0x1c, 0x1c);
            this.cCheckBox33.TabIndex = 0x65;
            this.cCheckBox33.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox33.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox34.BackColor = Color.Transparent;
            this.cCheckBox34.Text = "34";
            this.cCheckBox34.Location = new Point(0x87, 0x55);
            this.cCheckBox34.Margin = new Padding(2);
            this.cCheckBox34.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox34.Name = "cCheckBox34";
            this.cCheckBox34.Size = new Size(0x1c, 0x1c);
            this.cCheckBox34.TabIndex = 0x66;
            this.cCheckBox34.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox34.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox35.BackColor = Color.Transparent;
            this.cCheckBox35.Text = "35";
            this.cCheckBox35.Location = new Point(0x87, 0x75);
            this.cCheckBox35.Margin = new Padding(2);
            this.cCheckBox35.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox35.Name = "cCheckBox35";
            this.cCheckBox35.Size = new Size(0x1c, 0x1c);
            this.cCheckBox35.TabIndex = 0x67;
            this.cCheckBox35.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox35.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox36.BackColor = Color.Transparent;
            this.cCheckBox36.Text = "36";
            this.cCheckBox36.Location = new Point(0x87, 0x95);
            this.cCheckBox36.Margin = new Padding(2);
            this.cCheckBox36.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox36.Name = "cCheckBox36";
            this.cCheckBox36.Size = new Size(0x1c, 0x1c);
            this.cCheckBox36.TabIndex = 0x68;
            this.cCheckBox36.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox36.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox37.BackColor = Color.Transparent;
            this.cCheckBox37.Text = "37";
            this.cCheckBox37.Location = new Point(0x87, 0xb5);
            this.cCheckBox37.Margin = new Padding(2);
            this.cCheckBox37.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox37.Name = "cCheckBox37";
            this.cCheckBox37.Size = new Size(0x1c, 0x1c);
            this.cCheckBox37.TabIndex = 0x69;
            this.cCheckBox37.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox37.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox38.BackColor = Color.Transparent;
            this.cCheckBox38.Text = "38";
            this.cCheckBox38.Location = new Point(0x87, 0xd5);
            this.cCheckBox38.Margin = new Padding(2);
            this.cCheckBox38.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox38.Name = "cCheckBox38";
            this.cCheckBox38.Size = new Size(0x1c, 0x1c);
            this.cCheckBox38.TabIndex = 0x6a;
            this.cCheckBox38.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox38.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox39.BackColor = Color.Transparent;
            this.cCheckBox39.Text = "39";
            this.cCheckBox39.Location = new Point(0x87, 0xf5);
            this.cCheckBox39.Margin = new Padding(2);
            this.cCheckBox39.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox39.Name = "cCheckBox39";
            this.cCheckBox39.Size = new Size(0x1c, 0x1c);
            this.cCheckBox39.TabIndex = 0x6b;
            this.cCheckBox39.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox39.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox40.BackColor = Color.Transparent;
            this.cCheckBox40.Text = "40";
            this.cCheckBox40.Location = new Point(0xa7, 0x15);
            this.cCheckBox40.Margin = new Padding(2);
            this.cCheckBox40.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox40.Name = "cCheckBox40";
            this.cCheckBox40.Size = new Size(0x1c, 0x1c);
            this.cCheckBox40.TabIndex = 0x6c;
            this.cCheckBox40.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox40.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox41.BackColor = Color.Transparent;
            this.cCheckBox41.Text = "41";
            this.cCheckBox41.Location = new Point(0xa7, 0x35);
            this.cCheckBox41.Margin = new Padding(2);
            this.cCheckBox41.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox41.Name = "cCheckBox41";
            this.cCheckBox41.Size = new Size(0x1c, 0x1c);
            this.cCheckBox41.TabIndex = 0x6d;
            this.cCheckBox41.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox41.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox42.BackColor = Color.Transparent;
            this.cCheckBox42.Text = "42";
            this.cCheckBox42.Location = new Point(0xa7, 0x55);
            this.cCheckBox42.Margin = new Padding(2);
            this.cCheckBox42.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox42.Name = "cCheckBox42";
            this.cCheckBox42.Size = new Size(0x1c, 0x1c);
            this.cCheckBox42.TabIndex = 110;
            this.cCheckBox42.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox42.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox43.BackColor = Color.Transparent;
            this.cCheckBox43.Text = "43";
            this.cCheckBox43.Location = new Point(0xa7, 0x75);
            this.cCheckBox43.Margin = new Padding(2);
            this.cCheckBox43.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox43.Name = "cCheckBox43";
            this.cCheckBox43.Size = new Size(0x1c, 0x1c);
            this.cCheckBox43.TabIndex = 0x6f;
            this.cCheckBox43.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox43.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox44.BackColor = Color.Transparent;
            this.cCheckBox44.Text = "44";
            this.cCheckBox44.Location = new Point(0xa7, 0x95);
            this.cCheckBox44.Margin = new Padding(2);
            this.cCheckBox44.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox44.Name = "cCheckBox44";
            this.cCheckBox44.Size = new Size(0x1c, 0x1c);
            this.cCheckBox44.TabIndex = 0x70;
            this.cCheckBox44.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox44.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox45.BackColor = Color.Transparent;
            this.cCheckBox45.Text = "45";
            this.cCheckBox45.Location = new Point(0xa7, 0xb5);
            this.cCheckBox45.Margin = new Padding(2);
            this.cCheckBox45.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox45.Name = "cCheckBox45";
            this.cCheckBox45.Size = new Size(0x1c, 0x1c);
            this.cCheckBox45.TabIndex = 0x71;
            this.cCheckBox45.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox45.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox46.BackColor = Color.Transparent;
            this.cCheckBox46.Text = "46";
            this.cCheckBox46.Location = new Point(0xa7, 0xd5);
            this.cCheckBox46.Margin = new Padding(2);
            this.cCheckBox46.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox46.Name = "cCheckBox46";
            this.cCheckBox46.Size = new Size(0x1c, 0x1c);
            this.cCheckBox46.TabIndex = 0x72;
            this.cCheckBox46.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox46.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox47.BackColor = Color.Transparent;
            this.cCheckBox47.Text = "47";
            this.cCheckBox47.Location = new Point(0xa7, 0xf5);
            this.cCheckBox47.Margin = new Padding(2);
            this.cCheckBox47.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox47.Name = "cCheckBox47";
            this.cCheckBox47.Size = new Size(0x1c, 0x1c);
            this.cCheckBox47.TabIndex = 0x73;
            this.cCheckBox47.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox47.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox48.BackColor = Color.Transparent;
            this.cCheckBox48.Text = "48";
            this.cCheckBox48.Location = new Point(199, 0x15);
            this.cCheckBox48.Margin = new Padding(2);
            this.cCheckBox48.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox48.Name = "cCheckBox48";
            this.cCheckBox48.Size = new Size(0x1c, 0x1c);
            this.cCheckBox48.TabIndex = 0x74;
            this.cCheckBox48.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox48.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox49.BackColor = Color.Transparent;
            this.cCheckBox49.Text = "49";
            this.cCheckBox49.Location = new Point(199, 0x35);
            this.cCheckBox49.Margin = new Padding(2);
            this.cCheckBox49.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox49.Name = "cCheckBox49";
            this.cCheckBox49.Size = new Size(0x1c, 0x1c);
            this.cCheckBox49.TabIndex = 0x75;
            this.cCheckBox49.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox49.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox50.BackColor = Color.Transparent;
            this.cCheckBox50.Text = "50";
            this.cCheckBox50.Location = new Point(199, 0x55);
            this.cCheckBox50.Margin = new Padding(2);
            this.cCheckBox50.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox50.Name = "cCheckBox50";
            this.cCheckBox50.Size = new Size(0x1c, 0x1c);
            this.cCheckBox50.TabIndex = 0x76;
            this.cCheckBox50.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox50.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox51.BackColor = Color.Transparent;
            this.cCheckBox51.Text = "51";
            this.cCheckBox51.Location = new Point(199, 0x75);
            this.cCheckBox51.Margin = new Padding(2);
            this.cCheckBox51.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox51.Name = "cCheckBox51";
            this.cCheckBox51.Size = new Size(0x1c, 0x1c);
            this.cCheckBox51.TabIndex = 0x77;
            this.cCheckBox51.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox51.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox52.BackColor = Color.Transparent;
            this.cCheckBox52.Text = "52";
            this.cCheckBox52.Location = new Point(199, 0x95);
            this.cCheckBox52.Margin = new Padding(2);
            this.cCheckBox52.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox52.Name = "cCheckBox52";
            this.cCheckBox52.Size = new Size(0x1c, 0x1c);
            this.cCheckBox52.TabIndex = 120;
            this.cCheckBox52.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox52.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox53.BackColor = Color.Transparent;
            this.cCheckBox53.Text = "53";
            this.cCheckBox53.Location = new Point(199, 0xb5);
            this.cCheckBox53.Margin = new Padding(2);
            this.cCheckBox53.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox53.Name = "cCheckBox53";
            this.cCheckBox53.Size = new Size(0x1c, 0x1c);
            this.cCheckBox53.TabIndex = 0x79;
            this.cCheckBox53.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox53.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox54.BackColor = Color.Transparent;
            this.cCheckBox54.Text = "54";
            this.cCheckBox54.Location = new Point(199, 0xd5);
            this.cCheckBox54.Margin = new Padding(2);
            this.cCheckBox54.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox54.Name = "cCheckBox54";
            this.cCheckBox54.Size = new Size(0x1c, 0x1c);
            this.cCheckBox54.TabIndex = 0x7a;
            this.cCheckBox54.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox54.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox55.BackColor = Color.Transparent;
            this.cCheckBox55.Text = "55";
            this.cCheckBox55.Location = new Point(199, 0xf5);
            this.cCheckBox55.Margin = new Padding(2);
            this.cCheckBox55.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox55.Name = "cCheckBox55";
            this.cCheckBox55.Size = new Size(0x1c, 0x1c);
            this.cCheckBox55.TabIndex = 0x7b;
            this.cCheckBox55.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox55.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox56.BackColor = Color.Transparent;
            this.cCheckBox56.Text = "56";
            this.cCheckBox56.Location = new Point(0xe7, 0x15);
            this.cCheckBox56.Margin = new Padding(2);
            this.cCheckBox56.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox56.Name = "cCheckBox56";
            this.cCheckBox56.Size = new Size(0x1c, 0x1c);
            this.cCheckBox56.TabIndex = 0x7c;
            this.cCheckBox56.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox56.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox57.BackColor = Color.Transparent;
            this.cCheckBox57.Text = "57";
            this.cCheckBox57.Location = new Point(0xe7, 0x35);
            this.cCheckBox57.Margin = new Padding(2);
            this.cCheckBox57.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox57.Name = "cCheckBox57";
            this.cCheckBox57.Size = new Size(0x1c, 0x1c);
            this.cCheckBox57.TabIndex = 0x7d;
            this.cCheckBox57.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox57.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox58.BackColor = Color.Transparent;
            this.cCheckBox58.Text = "58";
            this.cCheckBox58.Location = new Point(0xe7, 0x55);
            this.cCheckBox58.Margin = new Padding(2);
            this.cCheckBox58.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox58.Name = "cCheckBox58";
            this.cCheckBox58.Size = new Size(0x1c, 0x1c);
            this.cCheckBox58.TabIndex = 0x7e;
            this.cCheckBox58.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox58.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox59.BackColor = Color.Transparent;
            this.cCheckBox59.Text = "59";
            this.cCheckBox59.Location = new Point(0xe7, 0x75);
            this.cCheckBox59.Margin = new Padding(2);
            this.cCheckBox59.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox59.Name = "cCheckBox59";
            this.cCheckBox59.Size = new Size(0x1c, 0x1c);
            this.cCheckBox59.TabIndex = 0x7f;
            this.cCheckBox59.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox59.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox60.BackColor = Color.Transparent;
            this.cCheckBox60.Text = "60";
            this.cCheckBox60.Location = new Point(0xe7, 0x95);
            this.cCheckBox60.Margin = new Padding(2);
            this.cCheckBox60.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox60.Name = "cCheckBox60";
            this.cCheckBox60.Size = new Size(0x1c, 0x1c);
            this.cCheckBox60.TabIndex = 0x80;
            this.cCheckBox60.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox60.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox61.BackColor = Color.Transparent;
            this.cCheckBox61.Text = "61";
            this.cCheckBox61.Location = new Point(0xe7, 0xb5);
            this.cCheckBox61.Margin = new Padding(2);
            this.cCheckBox61.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox61.Name = "cCheckBox61";
            this.cCheckBox61.Size = new Size(0x1c, 0x1c);
            this.cCheckBox61.TabIndex = 0x81;
            this.cCheckBox61.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox61.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox62.BackColor = Color.Transparent;
            this.cCheckBox62.Text = "62";
            this.cCheckBox62.Location = new Point(0xe7, 0xd5);
            this.cCheckBox62.Margin = new Padding(2);
            this.cCheckBox62.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox62.Name = "cCheckBox62";
            this.cCheckBox62.Size = new Size(0x1c, 0x1c);
            this.cCheckBox62.TabIndex = 130;
            this.cCheckBox62.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox62.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox63.BackColor = Color.Transparent;
            this.cCheckBox63.Text = "63";
            this.cCheckBox63.Location = new Point(0xe7, 0xf5);
            this.cCheckBox63.Margin = new Padding(2);
            this.cCheckBox63.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox63.Name = "cCheckBox63";
            this.cCheckBox63.Size = new Size(0x1c, 0x1c);
            this.cCheckBox63.TabIndex = 0x83;
            this.cCheckBox63.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox63.ValueChanged += new EventHandler(this.cCheckBox_ValueChanged);
            this.cCheckBox64.BackColor = Color.Transparent;
            this.cCheckBox64.Text = "0";
            this.cCheckBox64.Location = new Point(0x10f, 0x15);
            this.cCheckBox64.Margin = new Padding(2);
            this.cCheckBox64.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox64.Name = "cCheckBox64";
            this.cCheckBox64.Size = new Size(0x1c, 0x1c);
            this.cCheckBox64.TabIndex = 0x84;
            this.cCheckBox64.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox64.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox65.BackColor = Color.Transparent;
            this.cCheckBox65.Text = "1";
            this.cCheckBox65.Location = new Point(0x10f, 0x35);
            this.cCheckBox65.Margin = new Padding(2);
            this.cCheckBox65.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox65.Name = "cCheckBox65";
            this.cCheckBox65.Size = new Size(0x1c, 0x1c);
            this.cCheckBox65.TabIndex = 0x85;
            this.cCheckBox65.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox65.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox66.BackColor = Color.Transparent;
            this.cCheckBox66.Text = "2";
            this.cCheckBox66.Location = new Point(0x10f, 0x55);
            this.cCheckBox66.Margin = new Padding(2);
            this.cCheckBox66.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox66.Name = "cCheckBox66";
            this.cCheckBox66.Size = new Size(0x1c, 0x1c);
            this.cCheckBox66.TabIndex = 0x86;
            this.cCheckBox66.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox66.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox67.BackColor = Color.Transparent;
            this.cCheckBox67.Text = "3";
            this.cCheckBox67.Location = new Point(0x10f, 0x75);
            this.cCheckBox67.Margin = new Padding(2);
            this.cCheckBox67.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox67.Name = "cCheckBox67";
            this.cCheckBox67.Size = new Size(0x1c, 0x1c);
            this.cCheckBox67.TabIndex = 0x87;
            this.cCheckBox67.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox67.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox68.BackColor = Color.Transparent;
            this.cCheckBox68.Text = "4";
            this.cCheckBox68.Location = new Point(0x10f, 0x95);
            this.cCheckBox68.Margin = new Padding(2);
            this.cCheckBox68.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox68.Name = "cCheckBox68";
            this.cCheckBox68.Size = new Size(0x1c, 0x1c);
            this.cCheckBox68.TabIndex = 0x88;
            this.cCheckBox68.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox68.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox69.BackColor = Color.Transparent;
            this.cCheckBox69.Text = "5";
            this.cCheckBox69.Location = new Point(0x10f, 0xb5);
            this.cCheckBox69.Margin = new Padding(2);
            this.cCheckBox69.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox69.Name = "cCheckBox69";
            this.cCheckBox69.Size = new Size(0x1c, 0x1c);
            this.cCheckBox69.TabIndex = 0x89;
            this.cCheckBox69.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox69.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox70.BackColor = Color.Transparent;
            this.cCheckBox70.Text = "6";
            this.cCheckBox70.Location = new Point(0x10f, 0xd5);
            this.cCheckBox70.Margin = new Padding(2);
            this.cCheckBox70.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox70.Name = "cCheckBox70";
            this.cCheckBox70.Size = new Size(0x1c, 0x1c);
            this.cCheckBox70.TabIndex = 0x8a;
            this.cCheckBox70.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox70.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox71.BackColor = Color.Transparent;
            this.cCheckBox71.Text = "7";
            this.cCheckBox71.Location = new Point(0x10f, 0xf5);
            this.cCheckBox71.Margin = new Padding(2);
            this.cCheckBox71.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox71.Name = "cCheckBox71";
            this.cCheckBox71.Size = new Size(0x1c, 0x1c);
            this.cCheckBox71.TabIndex = 0x8b;
            this.cCheckBox71.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox71.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox72.BackColor = Color.Transparent;
            this.cCheckBox72.Text = "8";
            this.cCheckBox72.Location = new Point(0x12f, 0x15);
            this.cCheckBox72.Margin = new Padding(2);
            this.cCheckBox72.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox72.Name = "cCheckBox72";
            this.cCheckBox72.Size = new Size(0x1c, 0x1c);
            this.cCheckBox72.TabIndex = 140;
            this.cCheckBox72.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox72.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox73.BackColor = Color.Transparent;
            this.cCheckBox73.Text = "9";
            this.cCheckBox73.Location = new Point(0x12f, 0x35);
            this.cCheckBox73.Margin = new Padding(2);
            this.cCheckBox73.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox73.Name = "cCheckBox73";
            this.cCheckBox73.Size = new Size(0x1c, 0x1c);
            this.cCheckBox73.TabIndex = 0x8d;
            this.cCheckBox73.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox73.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox74.BackColor = Color.Transparent;
            this.cCheckBox74.Text = "10";
            this.cCheckBox74.Location = new Point(0x12f, 0x55);
            this.cCheckBox74.Margin = new Padding(2);
            this.cCheckBox74.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox74.Name = "cCheckBox74";
            this.cCheckBox74.Size = new Size(0x1c, 0x1c);
            this.cCheckBox74.TabIndex = 0x8e;
            this.cCheckBox74.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox74.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox75.BackColor = Color.Transparent;
            this.cCheckBox75.Text = "11";
            this.cCheckBox75.Location = new Point(0x12f, 0x75);
            this.cCheckBox75.Margin = new Padding(2);
            this.cCheckBox75.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox75.Name = "cCheckBox75";
            this.cCheckBox75.Size = new Size(0x1c, 0x1c);
            this.cCheckBox75.TabIndex = 0x8f;
            this.cCheckBox75.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox75.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox76.BackColor = Color.Transparent;
            this.cCheckBox76.Text = "12";
            this.cCheckBox76.Location = new Point(0x12f, 0x95);
            this.cCheckBox76.Margin = new Padding(2);
            this.cCheckBox76.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox76.Name = "cCheckBox76";
            this.cCheckBox76.Size = new Size(0x1c, 0x1c);
            this.cCheckBox76.TabIndex = 0x90;
            this.cCheckBox76.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox76.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox77.BackColor = Color.Transparent;
            this.cCheckBox77.Text = "13";
            this.cCheckBox77.Location = new Point(0x12f, 0xb5);
            this.cCheckBox77.Margin = new Padding(2);
            this.cCheckBox77.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox77.Name = "cCheckBox77";
            this.cCheckBox77.Size = new Size(0x1c, 0x1c);
            this.cCheckBox77.TabIndex = 0x91;
            this.cCheckBox77.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox77.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox78.BackColor = Color.Transparent;
            this.cCheckBox78.Text = "14";
            this.cCheckBox78.Location = new Point(0x12f, 0xd5);
            this.cCheckBox78.Margin = new Padding(2);
            this.cCheckBox78.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox78.Name = "cCheckBox78";
            this.cCheckBox78.Size = new Size(0x1c, 0x1c);
            this.cCheckBox78.TabIndex = 0x92;
            this.cCheckBox78.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox78.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox79.BackColor = Color.Transparent;
            this.cCheckBox79.Text = "15";
            this.cCheckBox79.Location = new Point(0x12f, 0xf5);
            this.cCheckBox79.Margin = new Padding(2);
            this.cCheckBox79.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox79.Name = "cCheckBox79";
            this.cCheckBox79.Size = new Size(0x1c, 0x1c);
            this.cCheckBox79.TabIndex = 0x93;
            this.cCheckBox79.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox79.ValueChanged += new EventHandler(this.cCheckBox_Group_ValueChanged);
            this.cCheckBox80.BackColor = Color.Transparent;
            this.cCheckBox80.Text = "Broadcast";
            this.cCheckBox80.Location = new Point(7, 0x11a);
            this.cCheckBox80.Margin = new Padding(2);
            this.cCheckBox80.MinimumSize = new Size(0x10, 0x10);
            this.cCheckBox80.Name = "cCheckBox80";
            this.cCheckBox80.Size = new Size(0x144, 0x1c);
            this.cCheckBox80.TabIndex = 0x94;
            this.cCheckBox80.TextAlignment = ContentAlignment.MiddleCenter;
            this.cCheckBox80.ValueChanged += new EventHandler(this.cCheckBox_Broadcast_ValueChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.cCheckBox80);
            base.Controls.Add(this.cCheckBox79);
            base.Controls.Add(this.cCheckBox78);
            base.Controls.Add(this.cCheckBox77);
            base.Controls.Add(this.cCheckBox76);
            base.Controls.Add(this.cCheckBox75);
            base.Controls.Add(this.cCheckBox74);
            base.Controls.Add(this.cCheckBox73);
            base.Controls.Add(this.cCheckBox72);
            base.Controls.Add(this.cCheckBox71);
            base.Controls.Add(this.cCheckBox70);
            base.Controls.Add(this.cCheckBox69);
            base.Controls.Add(this.cCheckBox68);
            base.Controls.Add(this.cCheckBox67);
            base.Controls.Add(this.cCheckBox66);
            base.Controls.Add(this.cCheckBox65);
            base.Controls.Add(this.cCheckBox64);
            base.Controls.Add(this.cCheckBox63);
            base.Controls.Add(this.cCheckBox62);
            base.Controls.Add(this.cCheckBox61);
            base.Controls.Add(this.cCheckBox60);
            base.Controls.Add(this.cCheckBox59);
            base.Controls.Add(this.cCheckBox58);
            base.Controls.Add(this.cCheckBox57);
            base.Controls.Add(this.cCheckBox56);
            base.Controls.Add(this.cCheckBox55);
            base.Controls.Add(this.cCheckBox54);
            base.Controls.Add(this.cCheckBox53);
            base.Controls.Add(this.cCheckBox52);
            base.Controls.Add(this.cCheckBox51);
            base.Controls.Add(this.cCheckBox50);
            base.Controls.Add(this.cCheckBox49);
            base.Controls.Add(this.cCheckBox48);
            base.Controls.Add(this.cCheckBox47);
            base.Controls.Add(this.cCheckBox46);
            base.Controls.Add(this.cCheckBox45);
            base.Controls.Add(this.cCheckBox44);
            base.Controls.Add(this.cCheckBox43);
            base.Controls.Add(this.cCheckBox42);
            base.Controls.Add(this.cCheckBox41);
            base.Controls.Add(this.cCheckBox40);
            base.Controls.Add(this.cCheckBox39);
            base.Controls.Add(this.cCheckBox38);
            base.Controls.Add(this.cCheckBox37);
            base.Controls.Add(this.cCheckBox36);
            base.Controls.Add(this.cCheckBox35);
            base.Controls.Add(this.cCheckBox34);
            base.Controls.Add(this.cCheckBox33);
            base.Controls.Add(this.cCheckBox32);
            base.Controls.Add(this.cCheckBox31);
            base.Controls.Add(this.cCheckBox30);
            base.Controls.Add(this.cCheckBox29);
            base.Controls.Add(this.cCheckBox28);
            base.Controls.Add(this.cCheckBox27);
            base.Controls.Add(this.cCheckBox26);
            base.Controls.Add(this.cCheckBox25);
            base.Controls.Add(this.cCheckBox24);
            base.Controls.Add(this.cCheckBox23);
            base.Controls.Add(this.cCheckBox22);
            base.Controls.Add(this.cCheckBox21);
            base.Controls.Add(this.cCheckBox20);
            base.Controls.Add(this.cCheckBox19);
            base.Controls.Add(this.cCheckBox18);
            base.Controls.Add(this.cCheckBox17);
            base.Controls.Add(this.cCheckBox16);
            base.Controls.Add(this.cCheckBox15);
            base.Controls.Add(this.cCheckBox14);
            base.Controls.Add(this.cCheckBox13);
            base.Controls.Add(this.cCheckBox12);
            base.Controls.Add(this.cCheckBox11);
            base.Controls.Add(this.cCheckBox10);
            base.Controls.Add(this.cCheckBox9);
            base.Controls.Add(this.cCheckBox8);
            base.Controls.Add(this.cCheckBox7);
            base.Controls.Add(this.cCheckBox6);
            base.Controls.Add(this.cCheckBox5);
            base.Controls.Add(this.cCheckBox4);
            base.Controls.Add(this.cCheckBox3);
            base.Controls.Add(this.cCheckBox2);
            base.Controls.Add(this.cCheckBox1);
            base.Controls.Add(this.cCheckBox0);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.groupBox2);
            base.DoubleBuffered = true;
            base.Margin = new Padding(0);
            base.Name = "Address_Selection";
            base.Size = new Size(0x152, 0x13a);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void LoadDefaultSetting()
        {
        }

        public void LoadSetting(string file)
        {
        }

        public void StoreSetting(string file)
        {
        }

        /// <summary>
        /// Sets Checked on the single box that stands for the given type and number: short n maps
        /// to cCheckBox n, group n to cCheckBox(64 + n), and broadcast to cCheckBox80. Each case
        /// raises m_self_modified just before the set, so a ValueChanged coming back from that set
        /// is ignored by change_address_selection. A null number, a group above 15, a short address
        /// above 63 or any other address type touches no box and leaves the flag unchanged, which
        /// is why callers clear it afterwards.
        /// </summary>
        private void modify_dali_address(Constants.eAddressType address_type, byte? address_number, bool enabled)
        {
            switch (address_type)
            {
                case Constants.eAddressType.GROUP:
                {
                    // GetValueOrDefault turns null into 0, so a null number lands in case 0. The
                    // null test in each case stops it from checking group 0.
                    switch (address_number.GetValueOrDefault())
                    {
                        case 0:
                            if (address_number != null)
                            {
                                // The flag has to be raised before Checked changes, because a
                                // ValueChanged raised during the set reads the flag straight away.
                                m_self_modified = true;
                                this.cCheckBox64.Checked = enabled;
                            }
                            return;

                        case 1:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox65.Checked = enabled;
                            }
                            return;

                        case 2:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox66.Checked = enabled;
                            }
                            return;

                        case 3:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox67.Checked = enabled;
                            }
                            return;

                        case 4:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox68.Checked = enabled;
                            }
                            return;

                        case 5:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox69.Checked = enabled;
                            }
                            return;

                        case 6:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox70.Checked = enabled;
                            }
                            return;

                        case 7:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox71.Checked = enabled;
                            }
                            return;

                        case 8:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox72.Checked = enabled;
                            }
                            return;

                        case 9:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox73.Checked = enabled;
                            }
                            return;

                        case 10:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox74.Checked = enabled;
                            }
                            return;

                        case 11:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox75.Checked = enabled;
                            }
                            return;

                        case 12:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox76.Checked = enabled;
                            }
                            return;

                        case 13:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox77.Checked = enabled;
                            }
                            return;

                        case 14:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox78.Checked = enabled;
                            }
                            return;

                        case 15:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox79.Checked = enabled;
                            }
                            return;
                    }
                    // Reached for group numbers 16 to 255, which have no box.
                    return;
                }
                // The number is not used here: there is only one broadcast box, and it is set even
                // when address_number is null.
                case Constants.eAddressType.BROADCAST:
                    m_self_modified = true;
                    this.cCheckBox80.Checked = enabled;
                    return;

                case Constants.eAddressType.SHORT_ADDRESS:
                {
                    // Same null-to-0 mapping as for groups. The null test in each case stops a
                    // null short address from checking cCheckBox0.
                    switch (address_number.GetValueOrDefault())
                    {
                        case 0:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                // The field number equals the short address from here on, e.g.
                                // address 0x2a (42) sets cCheckBox42.
                                this.cCheckBox0.Checked = enabled;
                            }
                            return;

                        case 1:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox1.Checked = enabled;
                            }
                            return;

                        case 2:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox2.Checked = enabled;
                            }
                            return;

                        case 3:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox3.Checked = enabled;
                            }
                            return;

                        case 4:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox4.Checked = enabled;
                            }
                            return;

                        case 5:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox5.Checked = enabled;
                            }
                            return;

                        case 6:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox6.Checked = enabled;
                            }
                            return;

                        case 7:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox7.Checked = enabled;
                            }
                            return;

                        case 8:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox8.Checked = enabled;
                            }
                            return;

                        case 9:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox9.Checked = enabled;
                            }
                            return;

                        case 10:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox10.Checked = enabled;
                            }
                            return;

                        case 11:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox11.Checked = enabled;
                            }
                            return;

                        case 12:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox12.Checked = enabled;
                            }
                            return;

                        case 13:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox13.Checked = enabled;
                            }
                            return;

                        case 14:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox14.Checked = enabled;
                            }
                            return;

                        case 15:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox15.Checked = enabled;
                            }
                            return;

                        case 0x10:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox16.Checked = enabled;
                            }
                            return;

                        case 0x11:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox17.Checked = enabled;
                            }
                            return;

                        case 0x12:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox18.Checked = enabled;
                            }
                            return;

                        case 0x13:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox19.Checked = enabled;
                            }
                            return;

                        case 20:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox20.Checked = enabled;
                            }
                            return;

                        case 0x15:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox21.Checked = enabled;
                            }
                            return;

                        case 0x16:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox22.Checked = enabled;
                            }
                            return;

                        case 0x17:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox23.Checked = enabled;
                            }
                            return;

                        case 0x18:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox24.Checked = enabled;
                            }
                            return;

                        case 0x19:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox25.Checked = enabled;
                            }
                            return;

                        case 0x1a:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox26.Checked = enabled;
                            }
                            return;

                        case 0x1b:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox27.Checked = enabled;
                            }
                            return;

                        case 0x1c:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox28.Checked = enabled;
                            }
                            return;

                        case 0x1d:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox29.Checked = enabled;
                            }
                            return;

                        case 30:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox30.Checked = enabled;
                            }
                            return;

                        case 0x1f:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox31.Checked = enabled;
                            }
                            return;

                        case 0x20:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox32.Checked = enabled;
                            }
                            return;

                        case 0x21:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox33.Checked = enabled;
                            }
                            return;

                        case 0x22:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox34.Checked = enabled;
                            }
                            return;

                        case 0x23:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox35.Checked = enabled;
                            }
                            return;

                        case 0x24:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox36.Checked = enabled;
                            }
                            return;

                        case 0x25:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox37.Checked = enabled;
                            }
                            return;

                        case 0x26:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox38.Checked = enabled;
                            }
                            return;

                        case 0x27:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox39.Checked = enabled;
                            }
                            return;

                        case 40:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox40.Checked = enabled;
                            }
                            return;

                        case 0x29:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox41.Checked = enabled;
                            }
                            return;

                        case 0x2a:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox42.Checked = enabled;
                            }
                            return;

                        case 0x2b:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox43.Checked = enabled;
                            }
                            return;

                        case 0x2c:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox44.Checked = enabled;
                            }
                            return;

                        case 0x2d:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox45.Checked = enabled;
                            }
                            return;

                        case 0x2e:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox46.Checked = enabled;
                            }
                            return;

                        case 0x2f:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox47.Checked = enabled;
                            }
                            return;

                        case 0x30:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox48.Checked = enabled;
                            }
                            return;

                        case 0x31:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox49.Checked = enabled;
                            }
                            return;

                        case 50:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox50.Checked = enabled;
                            }
                            return;

                        case 0x33:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox51.Checked = enabled;
                            }
                            return;

                        case 0x34:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox52.Checked = enabled;
                            }
                            return;

                        case 0x35:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox53.Checked = enabled;
                            }
                            return;

                        case 0x36:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox54.Checked = enabled;
                            }
                            return;

                        case 0x37:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox55.Checked = enabled;
                            }
                            return;

                        case 0x38:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox56.Checked = enabled;
                            }
                            return;

                        case 0x39:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox57.Checked = enabled;
                            }
                            return;

                        case 0x3a:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox58.Checked = enabled;
                            }
                            return;

                        case 0x3b:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox59.Checked = enabled;
                            }
                            return;

                        case 60:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox60.Checked = enabled;
                            }
                            return;

                        case 0x3d:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox61.Checked = enabled;
                            }
                            return;

                        case 0x3e:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox62.Checked = enabled;
                            }
                            return;

                        case 0x3f:
                            if (address_number != null)
                            {
                                m_self_modified = true;
                                this.cCheckBox63.Checked = enabled;
                            }
                            return;
                    }
                    // Reached for short addresses 64 to 255, which have no box.
                    return;
                }
            }
        }

        static Address_Selection()
        {
        }
    }
}
