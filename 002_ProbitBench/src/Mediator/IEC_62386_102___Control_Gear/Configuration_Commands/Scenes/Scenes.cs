/*
 * Builds a Windows Forms panel of two grouped rows of sixteen buttons labelled 0 to 15, one titled
 * "Store the DTR as Scene" and one "Remove from Scene". The store group also holds a text box that
 * starts at "255" and a check box beside it.
 */
namespace Mediator.IEC_62386_102___Control_Gear.Configuration_Commands.Scenes
{
    public class Scenes : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because every control field stays null until it
        /// does.
        /// </summary>
        public Scenes()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless a designer-created component is added, so the check
            // skips disposal when there is none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls added to Controls, including both group
            // boxes.
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.cButton3 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton4 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton5 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton6 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton7 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton8 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton9 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton10 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton57 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton58 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton59 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton60 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton61 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton62 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton63 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton64 = new SkinDesign.PelvoLia.Button.cButton();
            this.groupBox2 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.cButton1 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton2 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton11 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton12 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton13 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton14 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton15 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton16 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton17 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton18 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton19 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton20 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton21 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton22 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton23 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton24 = new SkinDesign.PelvoLia.Button.cButton();
            this.cCheckBox1 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(414, 10);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(58, 20);
            this.textBox9.TabIndex = 73;
            this.textBox9.Text = "255";
            this.textBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cButton3);
            this.groupBox1.Controls.Add(this.cButton4);
            this.groupBox1.Controls.Add(this.cButton5);
            this.groupBox1.Controls.Add(this.cButton6);
            this.groupBox1.Controls.Add(this.cButton7);
            this.groupBox1.Controls.Add(this.cButton8);
            this.groupBox1.Controls.Add(this.cButton9);
            this.groupBox1.Controls.Add(this.cButton10);
            this.groupBox1.Controls.Add(this.cButton57);
            this.groupBox1.Controls.Add(this.cButton58);
            this.groupBox1.Controls.Add(this.cButton59);
            this.groupBox1.Controls.Add(this.cButton60);
            this.groupBox1.Controls.Add(this.cButton61);
            this.groupBox1.Controls.Add(this.cButton62);
            this.groupBox1.Controls.Add(this.cButton63);
            this.groupBox1.Controls.Add(this.cButton64);
            this.groupBox1.Location = new System.Drawing.Point(3, 69);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(477, 47);
            this.groupBox1.TabIndex = 77;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Remove from Scene";
            // 
            // cButton3
            // 
            this.cButton3.BackColor = System.Drawing.Color.Transparent;
            this.cButton3.Text = "15";
            this.cButton3.Location = new System.Drawing.Point(444, 18);
            this.cButton3.Margin = new System.Windows.Forms.Padding(2);
            this.cButton3.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton3.Name = "cButton3";
            this.cButton3.Size = new System.Drawing.Size(28, 24);
            this.cButton3.TabIndex = 52;
            // 
            // cButton4
            // 
            this.cButton4.BackColor = System.Drawing.Color.Transparent;
            this.cButton4.Text = "14";
            this.cButton4.Location = new System.Drawing.Point(412, 18);
            this.cButton4.Margin = new System.Windows.Forms.Padding(2);
            this.cButton4.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton4.Name = "cButton4";
            this.cButton4.Size = new System.Drawing.Size(28, 24);
            this.cButton4.TabIndex = 52;
            // 
            // cButton5
            // 
            this.cButton5.BackColor = System.Drawing.Color.Transparent;
            this.cButton5.Text = "0";
            this.cButton5.Location = new System.Drawing.Point(4, 18);
            this.cButton5.Margin = new System.Windows.Forms.Padding(2);
            this.cButton5.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton5.Name = "cButton5";
            this.cButton5.Size = new System.Drawing.Size(24, 24);
            this.cButton5.TabIndex = 31;
            // 
            // cButton6
            // 
            this.cButton6.BackColor = System.Drawing.Color.Transparent;
            this.cButton6.Text = "1";
            this.cButton6.Location = new System.Drawing.Point(32, 18);
            this.cButton6.Margin = new System.Windows.Forms.Padding(2);
            this.cButton6.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton6.Name = "cButton6";
            this.cButton6.Size = new System.Drawing.Size(24, 24);
            this.cButton6.TabIndex = 32;
            // 
            // cButton7
            // 
            this.cButton7.BackColor = System.Drawing.Color.Transparent;
            this.cButton7.Text = "2";
            this.cButton7.Location = new System.Drawing.Point(60, 18);
            this.cButton7.Margin = new System.Windows.Forms.Padding(2);
            this.cButton7.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton7.Name = "cButton7";
            this.cButton7.Size = new System.Drawing.Size(24, 24);
            this.cButton7.TabIndex = 33;
            // 
            // cButton8
            // 
            this.cButton8.BackColor = System.Drawing.Color.Transparent;
            this.cButton8.Text = "13";
            this.cButton8.Location = new System.Drawing.Point(380, 18);
            this.cButton8.Margin = new System.Windows.Forms.Padding(2);
            this.cButton8.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton8.Name = "cButton8";
            this.cButton8.Size = new System.Drawing.Size(28, 24);
            this.cButton8.TabIndex = 44;
            // 
            // cButton9
            // 
            this.cButton9.BackColor = System.Drawing.Color.Transparent;
            this.cButton9.Text = "3";
            this.cButton9.Location = new System.Drawing.Point(88, 18);
            this.cButton9.Margin = new System.Windows.Forms.Padding(2);
            this.cButton9.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton9.Name = "cButton9";
            this.cButton9.Size = new System.Drawing.Size(24, 24);
            this.cButton9.TabIndex = 34;
            // 
            // cButton10
            // 
            this.cButton10.BackColor = System.Drawing.Color.Transparent;
            this.cButton10.Text = "12";
            this.cButton10.Location = new System.Drawing.Point(348, 18);
            this.cButton10.Margin = new System.Windows.Forms.Padding(2);
            this.cButton10.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton10.Name = "cButton10";
            this.cButton10.Size = new System.Drawing.Size(28, 24);
            this.cButton10.TabIndex = 43;
            // 
            // cButton57
            // 
            this.cButton57.BackColor = System.Drawing.Color.Transparent;
            this.cButton57.Text = "4";
            this.cButton57.Location = new System.Drawing.Point(116, 18);
            this.cButton57.Margin = new System.Windows.Forms.Padding(2);
            this.cButton57.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton57.Name = "cButton57";
            this.cButton57.Size = new System.Drawing.Size(24, 24);
            this.cButton57.TabIndex = 35;
            // 
            // cButton58
            // 
            this.cButton58.BackColor = System.Drawing.Color.Transparent;
            this.cButton58.Text = "11";
            this.cButton58.Location = new System.Drawing.Point(316, 18);
            this.cButton58.Margin = new System.Windows.Forms.Padding(2);
            this.cButton58.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton58.Name = "cButton58";
            this.cButton58.Size = new System.Drawing.Size(28, 24);
            this.cButton58.TabIndex = 42;
            // 
            // cButton59
            // 
            this.cButton59.BackColor = System.Drawing.Color.Transparent;
            this.cButton59.Text = "5";
            this.cButton59.Location = new System.Drawing.Point(144, 18);
            this.cButton59.Margin = new System.Windows.Forms.Padding(2);
            this.cButton59.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton59.Name = "cButton59";
            this.cButton59.Size = new System.Drawing.Size(24, 24);
            this.cButton59.TabIndex = 36;
            // 
            // cButton60
            // 
            this.cButton60.BackColor = System.Drawing.Color.Transparent;
            this.cButton60.Text = "10";
            this.cButton60.Location = new System.Drawing.Point(284, 18);
            this.cButton60.Margin = new System.Windows.Forms.Padding(2);
            this.cButton60.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton60.Name = "cButton60";
            this.cButton60.Size = new System.Drawing.Size(28, 24);
            this.cButton60.TabIndex = 41;
            // 
            // cButton61
            // 
            this.cButton61.BackColor = System.Drawing.Color.Transparent;
            this.cButton61.Text = "6";
            this.cButton61.Location = new System.Drawing.Point(172, 18);
            this.cButton61.Margin = new System.Windows.Forms.Padding(2);
            this.cButton61.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton61.Name = "cButton61";
            this.cButton61.Size = new System.Drawing.Size(24, 24);
            this.cButton61.TabIndex = 37;
            // 
            // cButton62
            // 
            this.cButton62.BackColor = System.Drawing.Color.Transparent;
            this.cButton62.Text = "9";
            this.cButton62.Location = new System.Drawing.Point(256, 18);
            this.cButton62.Margin = new System.Windows.Forms.Padding(2);
            this.cButton62.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton62.Name = "cButton62";
            this.cButton62.Size = new System.Drawing.Size(24, 24);
            this.cButton62.TabIndex = 40;
            // 
            // cButton63
            // 
            this.cButton63.BackColor = System.Drawing.Color.Transparent;
            this.cButton63.Text = "7";
            this.cButton63.Location = new System.Drawing.Point(200, 18);
            this.cButton63.Margin = new System.Windows.Forms.Padding(2);
            this.cButton63.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton63.Name = "cButton63";
            this.cButton63.Size = new System.Drawing.Size(24, 24);
            this.cButton63.TabIndex = 38;
            // 
            // cButton64
            // 
            this.cButton64.BackColor = System.Drawing.Color.Transparent;
            this.cButton64.Text = "8";
            this.cButton64.Location = new System.Drawing.Point(228, 18);
            this.cButton64.Margin = new System.Windows.Forms.Padding(2);
            this.cButton64.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton64.Name = "cButton64";
            this.cButton64.Size = new System.Drawing.Size(24, 24);
            this.cButton64.TabIndex = 39;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cCheckBox1);
            this.groupBox2.Controls.Add(this.cButton1);
            this.groupBox2.Controls.Add(this.cButton2);
            this.groupBox2.Controls.Add(this.textBox9);
            this.groupBox2.Controls.Add(this.cButton11);
            this.groupBox2.Controls.Add(this.cButton12);
            this.groupBox2.Controls.Add(this.cButton13);
            this.groupBox2.Controls.Add(this.cButton14);
            this.groupBox2.Controls.Add(this.cButton15);
            this.groupBox2.Controls.Add(this.cButton16);
            this.groupBox2.Controls.Add(this.cButton17);
            this.groupBox2.Controls.Add(this.cButton18);
            this.groupBox2.Controls.Add(this.cButton19);
            this.groupBox2.Controls.Add(this.cButton20);
            this.groupBox2.Controls.Add(this.cButton21);
            this.groupBox2.Controls.Add(this.cButton22);
            this.groupBox2.Controls.Add(this.cButton23);
            this.groupBox2.Controls.Add(this.cButton24);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(477, 63);
            this.groupBox2.TabIndex = 78;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Store the DTR as Scene";
            // 
            // cButton1
            // 
            this.cButton1.BackColor = System.Drawing.Color.Transparent;
            this.cButton1.Text = "15";
            this.cButton1.Location = new System.Drawing.Point(444, 35);
            this.cButton1.Margin = new System.Windows.Forms.Padding(2);
            this.cButton1.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new System.Drawing.Size(28, 24);
            this.cButton1.TabIndex = 52;
            // 
            // cButton2
            // 
            this.cButton2.BackColor = System.Drawing.Color.Transparent;
            this.cButton2.Text = "14";
            this.cButton2.Location = new System.Drawing.Point(412, 35);
            this.cButton2.Margin = new System.Windows.Forms.Padding(2);
            this.cButton2.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton2.Name = "cButton2";
            this.cButton2.Size = new System.Drawing.Size(28, 24);
            this.cButton2.TabIndex = 52;
            // 
            // cButton11
            // 
            this.cButton11.BackColor = System.Drawing.Color.Transparent;
            this.cButton11.Text = "0";
            this.cButton11.Location = new System.Drawing.Point(4, 35);
            this.cButton11.Margin = new System.Windows.Forms.Padding(2);
            this.cButton11.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton11.Name = "cButton11";
            this.cButton11.Size = new System.Drawing.Size(24, 24);
            this.cButton11.TabIndex = 31;
            // 
            // cButton12
            // 
            this.cButton12.BackColor = System.Drawing.Color.Transparent;
            this.cButton12.Text = "1";
            this.cButton12.Location = new System.Drawing.Point(32, 35);
            this.cButton12.Margin = new System.Windows.Forms.Padding(2);
            this.cButton12.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton12.Name = "cButton12";
            this.cButton12.Size = new System.Drawing.Size(24, 24);
            this.cButton12.TabIndex = 32;
            // 
            // cButton13
            // 
            this.cButton13.BackColor = System.Drawing.Color.Transparent;
            this.cButton13.Text = "2";
            this.cButton13.Location = new System.Drawing.Point(60, 35);
            this.cButton13.Margin = new System.Windows.Forms.Padding(2);
            this.cButton13.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton13.Name = "cButton13";
            this.cButton13.Size = new System.Drawing.Size(24, 24);
            this.cButton13.TabIndex = 33;
            // 
            // cButton14
            // 
            this.cButton14.BackColor = System.Drawing.Color.Transparent;
            this.cButton14.Text = "13";
            this.cButton14.Location = new System.Drawing.Point(380, 35);
            this.cButton14.Margin = new System.Windows.Forms.Padding(2);
            this.cButton14.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton14.Name = "cButton14";
            this.cButton14.Size = new System.Drawing.Size(28, 24);
            this.cButton14.TabIndex = 44;
            // 
            // cButton15
            // 
            this.cButton15.BackColor = System.Drawing.Color.Transparent;
            this.cButton15.Text = "3";
            this.cButton15.Location = new System.Drawing.Point(88, 35);
            this.cButton15.Margin = new System.Windows.Forms.Padding(2);
            this.cButton15.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton15.Name = "cButton15";
            this.cButton15.Size = new System.Drawing.Size(24, 24);
            this.cButton15.TabIndex = 34;
            // 
            // cButton16
            // 
            this.cButton16.BackColor = System.Drawing.Color.Transparent;
            this.cButton16.Text = "12";
            this.cButton16.Location = new System.Drawing.Point(348, 35);
            this.cButton16.Margin = new System.Windows.Forms.Padding(2);
            this.cButton16.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton16.Name = "cButton16";
            this.cButton16.Size = new System.Drawing.Size(28, 24);
            this.cButton16.TabIndex = 43;
            // 
            // cButton17
            // 
            this.cButton17.BackColor = System.Drawing.Color.Transparent;
            this.cButton17.Text = "4";
            this.cButton17.Location = new System.Drawing.Point(116, 35);
            this.cButton17.Margin = new System.Windows.Forms.Padding(2);
            this.cButton17.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton17.Name = "cButton17";
            this.cButton17.Size = new System.Drawing.Size(24, 24);
            this.cButton17.TabIndex = 35;
            // 
            // cButton18
            // 
            this.cButton18.BackColor = System.Drawing.Color.Transparent;
            this.cButton18.Text = "11";
            this.cButton18.Location = new System.Drawing.Point(316, 35);
            this.cButton18.Margin = new System.Windows.Forms.Padding(2);
            this.cButton18.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton18.Name = "cButton18";
            this.cButton18.Size = new System.Drawing.Size(28, 24);
            this.cButton18.TabIndex = 42;
            // 
            // cButton19
            // 
            this.cButton19.BackColor = System.Drawing.Color.Transparent;
            this.cButton19.Text = "5";
            this.cButton19.Location = new System.Drawing.Point(144, 35);
            this.cButton19.Margin = new System.Windows.Forms.Padding(2);
            this.cButton19.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton19.Name = "cButton19";
            this.cButton19.Size = new System.Drawing.Size(24, 24);
            this.cButton19.TabIndex = 36;
            // 
            // cButton20
            // 
            this.cButton20.BackColor = System.Drawing.Color.Transparent;
            this.cButton20.Text = "10";
            this.cButton20.Location = new System.Drawing.Point(284, 35);
            this.cButton20.Margin = new System.Windows.Forms.Padding(2);
            this.cButton20.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton20.Name = "cButton20";
            this.cButton20.Size = new System.Drawing.Size(28, 24);
            this.cButton20.TabIndex = 41;
            // 
            // cButton21
            // 
            this.cButton21.BackColor = System.Drawing.Color.Transparent;
            this.cButton21.Text = "6";
            this.cButton21.Location = new System.Drawing.Point(172, 35);
            this.cButton21.Margin = new System.Windows.Forms.Padding(2);
            this.cButton21.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton21.Name = "cButton21";
            this.cButton21.Size = new System.Drawing.Size(24, 24);
            this.cButton21.TabIndex = 37;
            // 
            // cButton22
            // 
            this.cButton22.BackColor = System.Drawing.Color.Transparent;
            this.cButton22.Text = "9";
            this.cButton22.Location = new System.Drawing.Point(256, 35);
            this.cButton22.Margin = new System.Windows.Forms.Padding(2);
            this.cButton22.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton22.Name = "cButton22";
            this.cButton22.Size = new System.Drawing.Size(24, 24);
            this.cButton22.TabIndex = 40;
            // 
            // cButton23
            // 
            this.cButton23.BackColor = System.Drawing.Color.Transparent;
            this.cButton23.Text = "7";
            this.cButton23.Location = new System.Drawing.Point(200, 35);
            this.cButton23.Margin = new System.Windows.Forms.Padding(2);
            this.cButton23.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton23.Name = "cButton23";
            this.cButton23.Size = new System.Drawing.Size(24, 24);
            this.cButton23.TabIndex = 38;
            // 
            // cButton24
            // 
            this.cButton24.BackColor = System.Drawing.Color.Transparent;
            this.cButton24.Text = "8";
            this.cButton24.Location = new System.Drawing.Point(228, 35);
            this.cButton24.Margin = new System.Windows.Forms.Padding(2);
            this.cButton24.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton24.Name = "cButton24";
            this.cButton24.Size = new System.Drawing.Size(24, 24);
            this.cButton24.TabIndex = 39;
            // 
            // cCheckBox1
            // 
            this.cCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.cCheckBox1.Location = new System.Drawing.Point(393, 11);
            this.cCheckBox1.Margin = new System.Windows.Forms.Padding(2);
            this.cCheckBox1.MinimumSize = new System.Drawing.Size(16, 16);
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.Size = new System.Drawing.Size(16, 16);
            this.cCheckBox1.TabIndex = 80;
            // 
            // Scenes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "Scenes";
            this.Size = new System.Drawing.Size(482, 118);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Sits in groupBox2 at (414, 10), to the right of cCheckBox1.
        /// </summary>
        private System.Windows.Forms.TextBox textBox9;
        /// <summary>
        /// Field names do not follow the button labels: cButton5 shows "0" and cButton3 shows "15".
        /// Buttons are placed by label n: 0–9 are 24 wide at x = 4 + 28n (9 → 256), and 10–15 are
        /// 28 wide at x = 284 + 32(n − 10) (15 → 444).
        /// </summary>
        private SkinDesign.PelvoLia.GroupBox.cGroupBox groupBox1;
        private SkinDesign.PelvoLia.Button.cButton cButton3;
        private SkinDesign.PelvoLia.Button.cButton cButton4;
        private SkinDesign.PelvoLia.Button.cButton cButton5;
        private SkinDesign.PelvoLia.Button.cButton cButton6;
        private SkinDesign.PelvoLia.Button.cButton cButton7;
        private SkinDesign.PelvoLia.Button.cButton cButton8;
        private SkinDesign.PelvoLia.Button.cButton cButton9;
        private SkinDesign.PelvoLia.Button.cButton cButton10;
        private SkinDesign.PelvoLia.Button.cButton cButton57;
        private SkinDesign.PelvoLia.Button.cButton cButton58;
        private SkinDesign.PelvoLia.Button.cButton cButton59;
        private SkinDesign.PelvoLia.Button.cButton cButton60;
        private SkinDesign.PelvoLia.Button.cButton cButton61;
        private SkinDesign.PelvoLia.Button.cButton cButton62;
        private SkinDesign.PelvoLia.Button.cButton cButton63;
        private SkinDesign.PelvoLia.Button.cButton cButton64;
        /// <summary>
        /// Uses the same label-to-x layout as groupBox1, but its buttons sit at y = 35, below the
        /// text box row.
        /// </summary>
        private SkinDesign.PelvoLia.GroupBox.cGroupBox groupBox2;
        private SkinDesign.PelvoLia.Button.cButton cButton1;
        private SkinDesign.PelvoLia.Button.cButton cButton2;
        private SkinDesign.PelvoLia.Button.cButton cButton11;
        private SkinDesign.PelvoLia.Button.cButton cButton12;
        private SkinDesign.PelvoLia.Button.cButton cButton13;
        private SkinDesign.PelvoLia.Button.cButton cButton14;
        private SkinDesign.PelvoLia.Button.cButton cButton15;
        private SkinDesign.PelvoLia.Button.cButton cButton16;
        private SkinDesign.PelvoLia.Button.cButton cButton17;
        private SkinDesign.PelvoLia.Button.cButton cButton18;
        private SkinDesign.PelvoLia.Button.cButton cButton19;
        private SkinDesign.PelvoLia.Button.cButton cButton20;
        private SkinDesign.PelvoLia.Button.cButton cButton21;
        private SkinDesign.PelvoLia.Button.cButton cButton22;
        private SkinDesign.PelvoLia.Button.cButton cButton23;
        private SkinDesign.PelvoLia.Button.cButton cButton24;
        /// <summary>
        /// Placed at (393, 11), just left of textBox9.
        /// </summary>
        private SkinDesign.PelvoLia.CheckBox.cCheckBox cCheckBox1;
    }
}
