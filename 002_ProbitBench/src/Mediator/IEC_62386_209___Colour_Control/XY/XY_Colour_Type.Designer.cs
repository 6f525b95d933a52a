namespace Mediator.IEC_62386_209___Colour_Control.XY
{
    partial class XY_Colour_Type
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
this.xY_Read_Write1 = new Mediator.IEC_62386_209___Colour_Control.XY.Output_Attributes.XY_Read_Write();
this.SuspendLayout();
// 
// xY_Read_Write1
// 
this.xY_Read_Write1.Location = new System.Drawing.Point(3, 3);
this.xY_Read_Write1.Name = "xY_Read_Write1";
this.xY_Read_Write1.Size = new System.Drawing.Size(761, 566);
this.xY_Read_Write1.TabIndex = 0;
// 
// XY_Colour_Type
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
this.Controls.Add(this.xY_Read_Write1);
this.Name = "XY_Colour_Type";
this.Size = new System.Drawing.Size(768, 584);
this.ResumeLayout(false);
        }

        #endregion

        private Mediator.IEC_62386_209___Colour_Control.XY.Output_Attributes.XY_Read_Write xY_Read_Write1;
    }
}
