/*
 * A fixed-size, topmost information dialog that shows read-only text, an OK button and an optional
 * Cancel button. Each button closes it with the matching DialogResult. The sized constructor first
 * chains to the default one, so the designed controls exist before the size, button texts and
 * Cancel visibility are applied.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ProbitBench
{
	public class cInfoWindow : SkinDesign.PelvoLia.Form.cForm
	{
		public cInfoWindow()
		{
			InitializeComponent();
		}

		public cInfoWindow( int width, int height ) : this( width, height, null, null, false )
		{
		}

		/// <summary>
		/// A window of the given client size; a null button text keeps the designed one.
		/// </summary>
		public cInfoWindow( int width, int height, string ok_button_text, string cancel_button_text, bool show_cancel ) : this()
		{
			ClientSize = new Size( width, height );
			if( ok_button_text != null ) OKBtn.ButtonText = ok_button_text;
			if( cancel_button_text != null ) CancelBtn.ButtonText = cancel_button_text;
			ShowCancelBtn( show_cancel );
		}

		void OKBtn_Click( object sender, EventArgs e )
		{
			// Setting DialogResult on a form shown with ShowDialog closes it.
			DialogResult = DialogResult.OK;
		}

		void CancelBtn_Click( object sender, EventArgs e )
		{
			DialogResult = DialogResult.Cancel;
		}

		public void ShowCancelBtn( bool show )
		{
			if( !show )
			{
				CancelBtn.Visible = false;
				// With the designed layout, OK starts at 11 and Cancel ends at 123 + 100 = 223, so
				// OK widens to 212 and covers Cancel's slot.
				OKBtn.Width = CancelBtn.Right - OKBtn.Left;
			}
			else
			{
				CancelBtn.Visible = true;
				// Showing Cancel again gives OK the same width as Cancel, 100 in the designed
				// layout.
				OKBtn.Width = CancelBtn.Width;
			}
		}

		public void SetText( string text, string caption )
		{
			InfoBox.Text = text;
			Text = caption;
		}

		public void SetText( int font_size, string text, string caption )
		{
			// Only the font family is kept, so the previous style is replaced by a regular font of
			// this point size.
			InfoBox.Font = new Font( InfoBox.Font.FontFamily, font_size );
			SetText( text, caption );
		}

		#region Windows Form Designer generated code

		System.ComponentModel.IContainer components = null;
		SkinDesign.PelvoLia.Button.cButton OKBtn;
		SkinDesign.PelvoLia.Button.cButton CancelBtn;
		RichTextBox InfoBox;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( cInfoWindow ) );
			OKBtn = new SkinDesign.PelvoLia.Button.cButton();
			CancelBtn = new SkinDesign.PelvoLia.Button.cButton();
			InfoBox = new RichTextBox();
			SuspendLayout();
			// 
			// OKBtn
			// 
			OKBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			OKBtn.BackColor = Color.Transparent;
			OKBtn.ButtonText = "OK";
			OKBtn.EnableHoverAnimation = false;
			OKBtn.HoverAnimationRate = 30;
			OKBtn.Location = new Point( 11, 178 );
			OKBtn.Margin = new Padding( 2 );
			OKBtn.MinimumSize = new Size( 0, 24 );
			OKBtn.Name = "OKBtn";
			OKBtn.ProgressAnimationRate = 4;
			OKBtn.ShowFocus = true;
			OKBtn.ShowProgressAnimation = false;
			OKBtn.ShowProgressAnimationVertical = false;
			OKBtn.Size = new Size( 100, 24 );
			OKBtn.TabIndex = 1;
			OKBtn.TextAlignment = ContentAlignment.MiddleCenter;
			OKBtn.Click += new EventHandler( OKBtn_Click );
			// 
			// CancelBtn
			// 
			CancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			CancelBtn.BackColor = Color.Transparent;
			CancelBtn.ButtonText = "Cancel";
			CancelBtn.EnableHoverAnimation = false;
			CancelBtn.HoverAnimationRate = 30;
			CancelBtn.Location = new Point( 123, 178 );
			CancelBtn.Margin = new Padding( 2 );
			CancelBtn.MinimumSize = new Size( 0, 24 );
			CancelBtn.Name = "CancelBtn";
			CancelBtn.ProgressAnimationRate = 4;
			CancelBtn.ShowFocus = true;
			CancelBtn.ShowProgressAnimation = false;
			CancelBtn.ShowProgressAnimationVertical = false;
			CancelBtn.Size = new Size( 100, 24 );
			CancelBtn.TabIndex = 2;
			CancelBtn.TextAlignment = ContentAlignment.MiddleCenter;
			CancelBtn.Click += new EventHandler( CancelBtn_Click );
			// 
			// InfoBox
			// 
			InfoBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			InfoBox.BackColor = SystemColors.Control;
			InfoBox.Location = new Point( 12, 12 );
			InfoBox.Name = "InfoBox";
			InfoBox.ReadOnly = true;
			InfoBox.Size = new Size( 210, 161 );
			InfoBox.TabIndex = 0;
			InfoBox.TabStop = false;
			InfoBox.Text = "";
			// 
			// cInfoWindow
			// 
			AutoScaleDimensions = new SizeF( 6F, 13F );
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size( 234, 213 );
			Controls.Add( InfoBox );
			Controls.Add( CancelBtn );
			Controls.Add( OKBtn );
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)resources.GetObject( "$this.Icon" );
			Location = new Point( 0, 0 );
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new Size( 240, 240 );
			Name = "cInfoWindow";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Information";
			TopMost = true;
			ResumeLayout( false );
		}

		#endregion
	}
}
