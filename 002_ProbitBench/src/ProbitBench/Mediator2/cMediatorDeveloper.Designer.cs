using SkinDesign.PelvoLia.GroupBox;
using SkinDesign.PelvoLia.MediaCheckButton;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SkinDesign.PelvoLia.CheckBox;
using PelvoLia.MediatorTextBox;

namespace ProbitBench.Mediator2
{
    partial class cMediatorDeveloper
    {
        private void InitializeComponent()
        {
            MacroAccessBox = new cGroupBox();
            ButtonSendMacro = new cMediaCheckButton();
            ButtonLoadMacro = new cMediaCheckButton();
            ButtonRemoveMacro = new cMediaCheckButton();
            ButtonClearMacro = new cMediaCheckButton();
            ButtonSaveMacro = new cMediaCheckButton();
            MacroListBox = new PelvoLia.ReorderableListBox.ReorderableListBox();
            RawAccessBox = new cGroupBox();
            cGroupBox1 = new cGroupBox();
            LabelAnswerEvaluation = new Label();
            ButtonSendRaw = new cMediaCheckButton();
            ButtonAddRaw = new cMediaCheckButton();
            LabelRepeats2 = new Label();
            label1 = new System.Windows.Forms.Label();
            LabelNumberDatabits = new Label();
            LabelRepeats = new Label();
            LabelSettlingTime = new System.Windows.Forms.Label();
            TextBoxNumberDatabits = new cMediatorTextBox();
            TextBoxRepeats = new cMediatorTextBox();
            TextBoxSettlingTime = new cMediatorTextBox();
            LabelLatestAnswer = new System.Windows.Forms.Label();
            CheckBoxNumberDatabits = new cCheckBox();
            LabelRawCommand = new Label();
            CheckBoxRepeats = new cCheckBox();
            CheckBoxSendTwice = new cCheckBox();
            TextBoxRawCommand = new cMediatorTextBox();
            TextBoxLatestAnswer = new cMediatorTextBox();
            CommandAccessBox = new cGroupBox();
            cGroupBox8 = new cGroupBox();
            radioButton1 = new RadioButton();
            radioButton6 = new RadioButton();
            radioButton5 = new RadioButton();
            radioButton2 = new RadioButton();
            radioButton4 = new RadioButton();
            radioButton3 = new RadioButton();
            SelectBoxCommand = new ComboBox();
            ButtonLinkCommandToRawAccess = new cMediaCheckButton();
            ButtonSendCommand = new cMediaCheckButton();
            ButtonAddCommand = new cMediaCheckButton();
            AddressSelectionBox = new cGroupBox();
            InstanceAddressSelect = new ComboBox();
            InstanceAddressInfoSelect = new ComboBox();
            DeviceAddressSelect = new ComboBox();
            DeviceAddressInfoSelect = new ComboBox();
            LabelDTR2 = new Label();
            TextBoxAdditionalCommandData = new cMediatorTextBox();
            LabelDTR1 = new Label();
            CheckBoxEnableDeviceType = new cCheckBox();
            LabelAdditionalCommandData = new Label();
            TextBoxEnableDeviceType = new cMediatorTextBox();
            TextBoxDTR2 = new cMediatorTextBox();
            CheckBoxDTR0 = new cCheckBox();
            CheckBoxDTR2 = new cCheckBox();
            TextBoxDTR0 = new cMediatorTextBox();
            TextBoxDTR1 = new cMediatorTextBox();
            LabelEnableDeviceType = new Label();
            CheckBoxDTR1 = new cCheckBox();
            LabelDTR0 = new Label();
            MacroAccessBox.SuspendLayout();
            RawAccessBox.SuspendLayout();
            cGroupBox1.SuspendLayout();
            CommandAccessBox.SuspendLayout();
            cGroupBox8.SuspendLayout();
            AddressSelectionBox.SuspendLayout();
            SuspendLayout();
            // 
            // MacroAccessBox
            // 
            MacroAccessBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            MacroAccessBox.ClipBoxLength = 7;
            MacroAccessBox.Controls.Add(ButtonSendMacro);
            MacroAccessBox.Controls.Add(ButtonLoadMacro);
            MacroAccessBox.Controls.Add(ButtonRemoveMacro);
            MacroAccessBox.Controls.Add(ButtonClearMacro);
            MacroAccessBox.Controls.Add(ButtonSaveMacro);
            MacroAccessBox.Controls.Add(MacroListBox);
            MacroAccessBox.FullBoxDrawing = true;
            MacroAccessBox.Location = new Point(3, 374);
            MacroAccessBox.MinimumSize = new Size(16, 8);
            MacroAccessBox.Name = "MacroAccessBox";
            MacroAccessBox.Size = new Size(718, 213);
            MacroAccessBox.TabIndex = 2;
            MacroAccessBox.TabStop = false;
            MacroAccessBox.Text = "Macro";
            MacroAccessBox.TitleMiddlePosition = false;
            MacroAccessBox.TitleVerticalOffset = 0;
            // 
            // ButtonSendMacro
            // 
            ButtonSendMacro.ActivityCheckedColorStart = Color.Yellow;
            ButtonSendMacro.ActivityCheckedColorStop = Color.Khaki;
            ButtonSendMacro.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonSendMacro.BackColor = Color.Transparent;
            ButtonSendMacro.ButtonText = "Send";
            ButtonSendMacro.ChangeCheckStateOnClick = true;
            ButtonSendMacro.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            ButtonSendMacro.Checked = false;
            ButtonSendMacro.CheckSizeOffset = 0;
            ButtonSendMacro.Clickable = true;
            ButtonSendMacro.EnableCheckability = false;
            ButtonSendMacro.EnableHoverAnimation = false;
            ButtonSendMacro.EnableMouseButtonActionByKey = true;
            ButtonSendMacro.FontSizeScale = 1F;
            ButtonSendMacro.HoverAnimationRate = 30;
            ButtonSendMacro.IsVirtualDisabled = false;
            ButtonSendMacro.Location = new Point(651, 20);
            ButtonSendMacro.Margin = new Padding(2);
            ButtonSendMacro.MediaState = cMediaCheckButton.eMediaState.Send;
            ButtonSendMacro.MediaSymbolYOffset = 0;
            ButtonSendMacro.MinimumSize = new Size(0, 24);
            ButtonSendMacro.Name = "ButtonSendMacro";
            ButtonSendMacro.NeutralCheckedColorStart = Color.DodgerBlue;
            ButtonSendMacro.NeutralCheckedColorStop = Color.LightSkyBlue;
            ButtonSendMacro.NotOKCheckedColorStart = Color.Red;
            ButtonSendMacro.NotOKCheckedColorStop = Color.Salmon;
            ButtonSendMacro.OKCheckedColorStart = Color.Green;
            ButtonSendMacro.OKCheckedColorStop = Color.LawnGreen;
            ButtonSendMacro.ProgressAnimationRate = 4;
            ButtonSendMacro.ShowFocus = true;
            ButtonSendMacro.ShowProgressAnimation = false;
            ButtonSendMacro.ShowProgressAnimationVertical = false;
            ButtonSendMacro.Size = new Size(60, 48);
            ButtonSendMacro.TabIndex = 2;
            ButtonSendMacro.TextAlignment = ContentAlignment.BottomCenter;
            ButtonSendMacro.TextMargin = 4;
            ButtonSendMacro.TextXOffset = 0;
            ButtonSendMacro.TextYOffset = 0;
            ButtonSendMacro.MouseUp += ButtonSendMacro_MouseUp;
            // 
            // ButtonLoadMacro
            // 
            ButtonLoadMacro.ActivityCheckedColorStart = Color.Yellow;
            ButtonLoadMacro.ActivityCheckedColorStop = Color.Khaki;
            ButtonLoadMacro.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonLoadMacro.BackColor = Color.Transparent;
            ButtonLoadMacro.ButtonText = "Load";
            ButtonLoadMacro.ChangeCheckStateOnClick = true;
            ButtonLoadMacro.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            ButtonLoadMacro.Checked = false;
            ButtonLoadMacro.CheckSizeOffset = 0;
            ButtonLoadMacro.Clickable = true;
            ButtonLoadMacro.EnableCheckability = false;
            ButtonLoadMacro.EnableHoverAnimation = false;
            ButtonLoadMacro.EnableMouseButtonActionByKey = true;
            ButtonLoadMacro.FontSizeScale = 1F;
            ButtonLoadMacro.HoverAnimationRate = 30;
            ButtonLoadMacro.IsVirtualDisabled = false;
            ButtonLoadMacro.Location = new Point(587, 124);
            ButtonLoadMacro.Margin = new Padding(2);
            ButtonLoadMacro.MediaState = cMediaCheckButton.eMediaState.Copy;
            ButtonLoadMacro.MediaSymbolYOffset = 0;
            ButtonLoadMacro.MinimumSize = new Size(0, 24);
            ButtonLoadMacro.Name = "ButtonLoadMacro";
            ButtonLoadMacro.NeutralCheckedColorStart = Color.DodgerBlue;
            ButtonLoadMacro.NeutralCheckedColorStop = Color.LightSkyBlue;
            ButtonLoadMacro.NotOKCheckedColorStart = Color.Red;
            ButtonLoadMacro.NotOKCheckedColorStop = Color.Salmon;
            ButtonLoadMacro.OKCheckedColorStart = Color.Green;
            ButtonLoadMacro.OKCheckedColorStop = Color.LawnGreen;
            ButtonLoadMacro.ProgressAnimationRate = 4;
            ButtonLoadMacro.ShowFocus = true;
            ButtonLoadMacro.ShowProgressAnimation = false;
            ButtonLoadMacro.ShowProgressAnimationVertical = false;
            ButtonLoadMacro.Size = new Size(60, 48);
            ButtonLoadMacro.TabIndex = 4;
            ButtonLoadMacro.TextAlignment = ContentAlignment.BottomCenter;
            ButtonLoadMacro.TextMargin = 4;
            ButtonLoadMacro.TextXOffset = 0;
            ButtonLoadMacro.TextYOffset = 0;
            ButtonLoadMacro.MouseUp += ButtonLoadMacro_MouseUp;
            // 
            // ButtonRemoveMacro
            // 
            ButtonRemoveMacro.ActivityCheckedColorStart = Color.Yellow;
            ButtonRemoveMacro.ActivityCheckedColorStop = Color.Khaki;
            ButtonRemoveMacro.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonRemoveMacro.BackColor = Color.Transparent;
            ButtonRemoveMacro.ButtonText = "Remove";
            ButtonRemoveMacro.ChangeCheckStateOnClick = true;
            ButtonRemoveMacro.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            ButtonRemoveMacro.Checked = false;
            ButtonRemoveMacro.CheckSizeOffset = 0;
            ButtonRemoveMacro.Clickable = true;
            ButtonRemoveMacro.EnableCheckability = false;
            ButtonRemoveMacro.EnableHoverAnimation = false;
            ButtonRemoveMacro.EnableMouseButtonActionByKey = true;
            ButtonRemoveMacro.FontSizeScale = 1F;
            ButtonRemoveMacro.HoverAnimationRate = 30;
            ButtonRemoveMacro.IsVirtualDisabled = false;
            ButtonRemoveMacro.Location = new Point(587, 20);
            ButtonRemoveMacro.Margin = new Padding(2);
            ButtonRemoveMacro.MediaState = cMediaCheckButton.eMediaState.Delete;
            ButtonRemoveMacro.MediaSymbolYOffset = 0;
            ButtonRemoveMacro.MinimumSize = new Size(0, 24);
            ButtonRemoveMacro.Name = "ButtonRemoveMacro";
            ButtonRemoveMacro.NeutralCheckedColorStart = Color.DodgerBlue;
            ButtonRemoveMacro.NeutralCheckedColorStop = Color.LightSkyBlue;
            ButtonRemoveMacro.NotOKCheckedColorStart = Color.Red;
            ButtonRemoveMacro.NotOKCheckedColorStop = Color.Salmon;
            ButtonRemoveMacro.OKCheckedColorStart = Color.Green;
            ButtonRemoveMacro.OKCheckedColorStop = Color.LawnGreen;
            ButtonRemoveMacro.ProgressAnimationRate = 4;
            ButtonRemoveMacro.ShowFocus = true;
            ButtonRemoveMacro.ShowProgressAnimation = false;
            ButtonRemoveMacro.ShowProgressAnimationVertical = false;
            ButtonRemoveMacro.Size = new Size(60, 48);
            ButtonRemoveMacro.TabIndex = 1;
            ButtonRemoveMacro.TextAlignment = ContentAlignment.BottomCenter;
            ButtonRemoveMacro.TextMargin = 4;
            ButtonRemoveMacro.TextXOffset = 0;
            ButtonRemoveMacro.TextYOffset = 0;
            ButtonRemoveMacro.MouseUp += ButtonRemoveMacro_MouseUp;
            // 
            // ButtonClearMacro
            // 
            ButtonClearMacro.ActivityCheckedColorStart = Color.Yellow;
            ButtonClearMacro.ActivityCheckedColorStop = Color.Khaki;
            ButtonClearMacro.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonClearMacro.BackColor = Color.Transparent;
            ButtonClearMacro.ButtonText = "Clear";
            ButtonClearMacro.ChangeCheckStateOnClick = true;
            ButtonClearMacro.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            ButtonClearMacro.Checked = false;
            ButtonClearMacro.CheckSizeOffset = 0;
            ButtonClearMacro.Clickable = true;
            ButtonClearMacro.EnableCheckability = false;
            ButtonClearMacro.EnableHoverAnimation = false;
            ButtonClearMacro.EnableMouseButtonActionByKey = true;
            ButtonClearMacro.FontSizeScale = 1F;
            ButtonClearMacro.HoverAnimationRate = 30;
            ButtonClearMacro.IsVirtualDisabled = false;
            ButtonClearMacro.Location = new Point(587, 72);
            ButtonClearMacro.Margin = new Padding(2);
            ButtonClearMacro.MediaState = cMediaCheckButton.eMediaState.Cross;
            ButtonClearMacro.MediaSymbolYOffset = 0;
            ButtonClearMacro.MinimumSize = new Size(0, 24);
            ButtonClearMacro.Name = "ButtonClearMacro";
            ButtonClearMacro.NeutralCheckedColorStart = Color.DodgerBlue;
            ButtonClearMacro.NeutralCheckedColorStop = Color.LightSkyBlue;
            ButtonClearMacro.NotOKCheckedColorStart = Color.Red;
            ButtonClearMacro.NotOKCheckedColorStop = Color.Salmon;
            ButtonClearMacro.OKCheckedColorStart = Color.Green;
            ButtonClearMacro.OKCheckedColorStop = Color.LawnGreen;
            ButtonClearMacro.ProgressAnimationRate = 4;
            ButtonClearMacro.ShowFocus = true;
            ButtonClearMacro.ShowProgressAnimation = false;
            ButtonClearMacro.ShowProgressAnimationVertical = false;
            ButtonClearMacro.Size = new Size(60, 48);
            ButtonClearMacro.TabIndex = 3;
            ButtonClearMacro.TextAlignment = ContentAlignment.BottomCenter;
            ButtonClearMacro.TextMargin = 4;
            ButtonClearMacro.TextXOffset = 0;
            ButtonClearMacro.TextYOffset = 0;
            ButtonClearMacro.MouseUp += ButtonClearMacro_MouseUp;
            // 
            // ButtonSaveMacro
            // 
            ButtonSaveMacro.ActivityCheckedColorStart = Color.Yellow;
            ButtonSaveMacro.ActivityCheckedColorStop = Color.Khaki;
            ButtonSaveMacro.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonSaveMacro.BackColor = Color.Transparent;
            ButtonSaveMacro.ButtonText = "Save";
            ButtonSaveMacro.ChangeCheckStateOnClick = true;
            ButtonSaveMacro.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            ButtonSaveMacro.Checked = false;
            ButtonSaveMacro.CheckSizeOffset = 0;
            ButtonSaveMacro.Clickable = true;
            ButtonSaveMacro.EnableCheckability = false;
            ButtonSaveMacro.EnableHoverAnimation = false;
            ButtonSaveMacro.EnableMouseButtonActionByKey = true;
            ButtonSaveMacro.FontSizeScale = 1F;
            ButtonSaveMacro.HoverAnimationRate = 30;
            ButtonSaveMacro.IsVirtualDisabled = false;
            ButtonSaveMacro.Location = new Point(651, 124);
            ButtonSaveMacro.Margin = new Padding(2);
            ButtonSaveMacro.MediaState = cMediaCheckButton.eMediaState.Save;
            ButtonSaveMacro.MediaSymbolYOffset = 0;
            ButtonSaveMacro.MinimumSize = new Size(0, 24);
            ButtonSaveMacro.Name = "ButtonSaveMacro";
            ButtonSaveMacro.NeutralCheckedColorStart = Color.DodgerBlue;
            ButtonSaveMacro.NeutralCheckedColorStop = Color.LightSkyBlue;
            ButtonSaveMacro.NotOKCheckedColorStart = Color.Red;
            ButtonSaveMacro.NotOKCheckedColorStop = Color.Salmon;
            ButtonSaveMacro.OKCheckedColorStart = Color.Green;
            ButtonSaveMacro.OKCheckedColorStop = Color.LawnGreen;
            ButtonSaveMacro.ProgressAnimationRate = 4;
            ButtonSaveMacro.ShowFocus = true;
            ButtonSaveMacro.ShowProgressAnimation = false;
            ButtonSaveMacro.ShowProgressAnimationVertical = false;
            ButtonSaveMacro.Size = new Size(60, 48);
            ButtonSaveMacro.TabIndex = 5;
            ButtonSaveMacro.TextAlignment = ContentAlignment.BottomCenter;
            ButtonSaveMacro.TextMargin = 4;
            ButtonSaveMacro.TextXOffset = 0;
            ButtonSaveMacro.TextYOffset = 0;
            ButtonSaveMacro.MouseUp += ButtonSaveMacro_MouseUp;
            // 
            // MacroListBox
            // 
            MacroListBox.AllowDrop = true;
            MacroListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            MacroListBox.DataType = null;
            MacroListBox.FormattingEnabled = true;
            MacroListBox.IntegralHeight = false;
            MacroListBox.Location = new Point(7, 20);
            MacroListBox.Name = "MacroListBox";
            MacroListBox.Size = new Size(575, 186);
            MacroListBox.TabIndex = 0;
            MacroListBox.SelectedIndexChanged += MacroListBox_SelectedIndexChanged;
            // 
            // RawAccessBox
            // 
            RawAccessBox.ClipBoxLength = 7;
            RawAccessBox.Controls.Add(cGroupBox1);
            RawAccessBox.Controls.Add(ButtonSendRaw);
            RawAccessBox.Controls.Add(ButtonAddRaw);
            RawAccessBox.Controls.Add(LabelRepeats2);
            RawAccessBox.Controls.Add(label1);
            RawAccessBox.Controls.Add(LabelNumberDatabits);
            RawAccessBox.Controls.Add(LabelRepeats);
            RawAccessBox.Controls.Add(LabelSettlingTime);
            RawAccessBox.Controls.Add(TextBoxNumberDatabits);
            RawAccessBox.Controls.Add(TextBoxRepeats);
            RawAccessBox.Controls.Add(TextBoxSettlingTime);
            RawAccessBox.Controls.Add(LabelLatestAnswer);
            RawAccessBox.Controls.Add(CheckBoxNumberDatabits);
            RawAccessBox.Controls.Add(LabelRawCommand);
            RawAccessBox.Controls.Add(CheckBoxRepeats);
            RawAccessBox.Controls.Add(CheckBoxSendTwice);
            RawAccessBox.Controls.Add(TextBoxRawCommand);
            RawAccessBox.Controls.Add(TextBoxLatestAnswer);
            RawAccessBox.FullBoxDrawing = true;
            RawAccessBox.Location = new Point(3, 3);
            RawAccessBox.MinimumSize = new Size(16, 8);
            RawAccessBox.Name = "RawAccessBox";
            RawAccessBox.Size = new Size(718, 144);
            RawAccessBox.TabIndex = 0;
            RawAccessBox.TabStop = false;
            RawAccessBox.Text = "Raw data";
            RawAccessBox.TitleMiddlePosition = false;
            RawAccessBox.TitleVerticalOffset = 0;
            // 
            // cGroupBox1
            // 
            cGroupBox1.ClipBoxLength = 7;
            cGroupBox1.Controls.Add(LabelAnswerEvaluation);
            cGroupBox1.FullBoxDrawing = true;
            cGroupBox1.Location = new Point(7, 54);
            cGroupBox1.MinimumSize = new Size(16, 8);
            cGroupBox1.Name = "cGroupBox1";
            cGroupBox1.Size = new Size(353, 82);
            cGroupBox1.TabIndex = 2;
            cGroupBox1.TabStop = false;
            cGroupBox1.Text = "Answer details";
            cGroupBox1.TitleMiddlePosition = false;
            cGroupBox1.TitleVerticalOffset = 0;
            // 
            // LabelAnswerEvaluation
            // 
            LabelAnswerEvaluation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LabelAnswerEvaluation.Location = new Point(6, 18);
            LabelAnswerEvaluation.Name = "LabelAnswerEvaluation";
            LabelAnswerEvaluation.Size = new Size(340, 57);
            LabelAnswerEvaluation.TabIndex = 0;
            // 
            // ButtonSendRaw
            // 
            ButtonSendRaw.ActivityCheckedColorStart = Color.Yellow;
            ButtonSendRaw.ActivityCheckedColorStop = Color.Khaki;
            ButtonSendRaw.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonSendRaw.BackColor = Color.Transparent;
            ButtonSendRaw.ButtonText = "Send";
            ButtonSendRaw.ChangeCheckStateOnClick = true;
            ButtonSendRaw.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            ButtonSendRaw.Checked = false;
            ButtonSendRaw.CheckSizeOffset = 0;
            ButtonSendRaw.Clickable = true;
            ButtonSendRaw.EnableCheckability = false;
            ButtonSendRaw.EnableHoverAnimation = false;
            ButtonSendRaw.EnableMouseButtonActionByKey = true;
            ButtonSendRaw.FontSizeScale = 1F;
            ButtonSendRaw.HoverAnimationRate = 30;
            ButtonSendRaw.IsVirtualDisabled = false;
            ButtonSendRaw.Location = new Point(651, 20);
            ButtonSendRaw.Margin = new Padding(2);
            ButtonSendRaw.MediaState = cMediaCheckButton.eMediaState.Send;
            ButtonSendRaw.MediaSymbolYOffset = 0;
            ButtonSendRaw.MinimumSize = new Size(0, 24);
            ButtonSendRaw.Name = "ButtonSendRaw";
            ButtonSendRaw.NeutralCheckedColorStart = Color.DodgerBlue;
            ButtonSendRaw.NeutralCheckedColorStop = Color.LightSkyBlue;
            ButtonSendRaw.NotOKCheckedColorStart = Color.Red;
            ButtonSendRaw.NotOKCheckedColorStop = Color.Salmon;
            ButtonSendRaw.OKCheckedColorStart = Color.Green;
            ButtonSendRaw.OKCheckedColorStop = Color.LawnGreen;
            ButtonSendRaw.ProgressAnimationRate = 4;
            ButtonSendRaw.ShowFocus = true;
            ButtonSendRaw.ShowProgressAnimation = false;
            ButtonSendRaw.ShowProgressAnimationVertical = false;
            ButtonSendRaw.Size = new Size(60, 48);
            ButtonSendRaw.TabIndex = 17;
            ButtonSendRaw.TextAlignment = ContentAlignment.BottomCenter;
            ButtonSendRaw.TextMargin = 4;
            ButtonSendRaw.TextXOffset = 0;
            ButtonSendRaw.TextYOffset = 0;
            ButtonSendRaw.MouseUp += ButtonSendRaw_MouseUp;
            // 
            // ButtonAddRaw
            // 
            ButtonAddRaw.ActivityCheckedColorStart = Color.Yellow;
            ButtonAddRaw.ActivityCheckedColorStop = Color.Khaki;
            ButtonAddRaw.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonAddRaw.BackColor = Color.Transparent;
            ButtonAddRaw.ButtonText = "Macro";
            ButtonAddRaw.ChangeCheckStateOnClick = true;
            ButtonAddRaw.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            ButtonAddRaw.Checked = false;
            ButtonAddRaw.CheckSizeOffset = 0;
            ButtonAddRaw.Clickable = true;
            ButtonAddRaw.EnableCheckability = false;
            ButtonAddRaw.EnableHoverAnimation = false;
            ButtonAddRaw.EnableMouseButtonActionByKey = true;
            ButtonAddRaw.FontSizeScale = 1F;
            ButtonAddRaw.HoverAnimationRate = 30;
            ButtonAddRaw.IsVirtualDisabled = false;
            ButtonAddRaw.Location = new Point(587, 20);
            ButtonAddRaw.Margin = new Padding(2);
            ButtonAddRaw.MediaState = cMediaCheckButton.eMediaState.Add;
            ButtonAddRaw.MediaSymbolYOffset = 0;
            ButtonAddRaw.MinimumSize = new Size(0, 24);
            ButtonAddRaw.Name = "ButtonAddRaw";
            ButtonAddRaw.NeutralCheckedColorStart = Color.DodgerBlue;
            ButtonAddRaw.NeutralCheckedColorStop = Color.LightSkyBlue;
            ButtonAddRaw.NotOKCheckedColorStart = Color.Red;
            ButtonAddRaw.NotOKCheckedColorStop = Color.Salmon;
            ButtonAddRaw.OKCheckedColorStart = Color.Green;
            ButtonAddRaw.OKCheckedColorStop = Color.LawnGreen;
            ButtonAddRaw.ProgressAnimationRate = 4;
            ButtonAddRaw.ShowFocus = true;
            ButtonAddRaw.ShowProgressAnimation = false;
            ButtonAddRaw.ShowProgressAnimationVertical = false;
            ButtonAddRaw.Size = new Size(60, 48);
            ButtonAddRaw.TabIndex = 16;
            ButtonAddRaw.TextAlignment = ContentAlignment.BottomCenter;
            ButtonAddRaw.TextMargin = 4;
            ButtonAddRaw.TextXOffset = 0;
            ButtonAddRaw.TextYOffset = 0;
            ButtonAddRaw.MouseUp += ButtonAddRaw_MouseUp;
            // 
            // LabelRepeats2
            // 
            LabelRepeats2.AutoSize = true;
            LabelRepeats2.Location = new Point(478, 100);
            LabelRepeats2.Name = "LabelRepeats2";
            LabelRepeats2.Size = new Size(73, 13);
            LabelRepeats2.TabIndex = 12;
            LabelRepeats2.Text = "for send twice";
            LabelRepeats2.Visible = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(478, 72);
            label1.Name = "label1";
            label1.Size = new Size(93, 13);
            label1.TabIndex = 8;
            label1.Text = "settling time (in µs)";
            // 
            // LabelNumberDatabits
            // 
            LabelNumberDatabits.AutoSize = true;
            LabelNumberDatabits.Location = new Point(478, 120);
            LabelNumberDatabits.Name = "LabelNumberDatabits";
            LabelNumberDatabits.Size = new Size(87, 13);
            LabelNumberDatabits.TabIndex = 15;
            LabelNumberDatabits.Text = "Number data bits";
            LabelNumberDatabits.Visible = false;
            // 
            // LabelRepeats
            // 
            LabelRepeats.AutoSize = true;
            LabelRepeats.Location = new Point(478, 87);
            LabelRepeats.Name = "LabelRepeats";
            LabelRepeats.Size = new Size(82, 13);
            LabelRepeats.TabIndex = 11;
            LabelRepeats.Text = "Number repeats";
            LabelRepeats.Visible = false;
            // 
            // LabelSettlingTime
            // 
            LabelSettlingTime.AutoSize = true;
            LabelSettlingTime.Location = new Point(478, 59);
            LabelSettlingTime.Name = "LabelSettlingTime";
            LabelSettlingTime.Size = new Size(82, 13);
            LabelSettlingTime.TabIndex = 7;
            LabelSettlingTime.Text = "Send twice with";
            // 
            // TextBoxNumberDatabits
            // 
            TextBoxNumberDatabits.Location = new Point(389, 117);
            TextBoxNumberDatabits.Margin = new Padding(4);
            TextBoxNumberDatabits.MaxLength = 8;
            TextBoxNumberDatabits.Name = "TextBoxNumberDatabits";
            TextBoxNumberDatabits.Size = new Size(80, 20);
            TextBoxNumberDatabits.TabIndex = 14;
            TextBoxNumberDatabits.Text = "16";
            TextBoxNumberDatabits.TextAlign = HorizontalAlignment.Center;
            TextBoxNumberDatabits.UseAnimation = false;
            TextBoxNumberDatabits.Visible = false;
            // 
            // TextBoxRepeats
            // 
            TextBoxRepeats.Location = new Point(389, 89);
            TextBoxRepeats.Margin = new Padding(4);
            TextBoxRepeats.MaxLength = 8;
            TextBoxRepeats.Name = "TextBoxRepeats";
            TextBoxRepeats.Size = new Size(80, 20);
            TextBoxRepeats.TabIndex = 10;
            TextBoxRepeats.Text = "2";
            TextBoxRepeats.TextAlign = HorizontalAlignment.Center;
            TextBoxRepeats.UseAnimation = false;
            TextBoxRepeats.Visible = false;
            // 
            // TextBoxSettlingTime
            // 
            TextBoxSettlingTime.Location = new Point(389, 61);
            TextBoxSettlingTime.Margin = new Padding(4);
            TextBoxSettlingTime.MaxLength = 10;
            TextBoxSettlingTime.Name = "TextBoxSettlingTime";
            TextBoxSettlingTime.Size = new Size(80, 20);
            TextBoxSettlingTime.TabIndex = 6;
            TextBoxSettlingTime.Text = "14100";
            TextBoxSettlingTime.TextAlign = HorizontalAlignment.Center;
            TextBoxSettlingTime.UseAnimation = false;
            // 
            // LabelLatestAnswer
            // 
            LabelLatestAnswer.AutoSize = true;
            LabelLatestAnswer.Location = new Point(94, 23);
            LabelLatestAnswer.Name = "LabelLatestAnswer";
            LabelLatestAnswer.Size = new Size(73, 13);
            LabelLatestAnswer.TabIndex = 1;
            LabelLatestAnswer.Text = "Latest answer";
            // 
            // CheckBoxNumberDatabits
            // 
            CheckBoxNumberDatabits.ActivityCheckedColorStart = Color.Yellow;
            CheckBoxNumberDatabits.ActivityCheckedColorStop = Color.Khaki;
            CheckBoxNumberDatabits.BackColor = Color.Transparent;
            CheckBoxNumberDatabits.ButtonText = "";
            CheckBoxNumberDatabits.ChangeCheckStateOnClick = true;
            CheckBoxNumberDatabits.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            CheckBoxNumberDatabits.Checked = false;
            CheckBoxNumberDatabits.CheckSizeOffset = 3;
            CheckBoxNumberDatabits.Clickable = true;
            CheckBoxNumberDatabits.EnableCheckability = true;
            CheckBoxNumberDatabits.EnableHoverAnimation = false;
            CheckBoxNumberDatabits.EnableMouseButtonActionByKey = true;
            CheckBoxNumberDatabits.FontSizeScale = 1F;
            CheckBoxNumberDatabits.HoverAnimationRate = 30;
            CheckBoxNumberDatabits.IsVirtualDisabled = false;
            CheckBoxNumberDatabits.Location = new Point(367, 119);
            CheckBoxNumberDatabits.Margin = new Padding(4);
            CheckBoxNumberDatabits.MediaState = cMediaCheckButton.eMediaState.None;
            CheckBoxNumberDatabits.MediaSymbolYOffset = 0;
            CheckBoxNumberDatabits.MinimumSize = new Size(16, 16);
            CheckBoxNumberDatabits.Name = "CheckBoxNumberDatabits";
            CheckBoxNumberDatabits.NeutralCheckedColorStart = Color.DodgerBlue;
            CheckBoxNumberDatabits.NeutralCheckedColorStop = Color.LightSkyBlue;
            CheckBoxNumberDatabits.NotOKCheckedColorStart = Color.Red;
            CheckBoxNumberDatabits.NotOKCheckedColorStop = Color.Salmon;
            CheckBoxNumberDatabits.OKCheckedColorStart = Color.Green;
            CheckBoxNumberDatabits.OKCheckedColorStop = Color.LawnGreen;
            CheckBoxNumberDatabits.ProgressAnimationRate = 4;
            CheckBoxNumberDatabits.ShowFocus = true;
            CheckBoxNumberDatabits.ShowProgressAnimation = false;
            CheckBoxNumberDatabits.ShowProgressAnimationVertical = false;
            CheckBoxNumberDatabits.Size = new Size(16, 16);
            CheckBoxNumberDatabits.TabIndex = 13;
            CheckBoxNumberDatabits.TextAlignment = ContentAlignment.MiddleCenter;
            CheckBoxNumberDatabits.TextMargin = 2;
            CheckBoxNumberDatabits.TextXOffset = 0;
            CheckBoxNumberDatabits.TextYOffset = 0;
            CheckBoxNumberDatabits.Visible = false;
            // 
            // LabelRawCommand
            // 
            LabelRawCommand.AutoSize = true;
            LabelRawCommand.Location = new Point(476, 23);
            LabelRawCommand.Name = "LabelRawCommand";
            LabelRawCommand.Size = new Size(78, 13);
            LabelRawCommand.TabIndex = 4;
            LabelRawCommand.Text = "Raw command";
            // 
            // CheckBoxRepeats
            // 
            CheckBoxRepeats.ActivityCheckedColorStart = Color.Yellow;
            CheckBoxRepeats.ActivityCheckedColorStop = Color.Khaki;
            CheckBoxRepeats.BackColor = Color.Transparent;
            CheckBoxRepeats.ButtonText = "";
            CheckBoxRepeats.ChangeCheckStateOnClick = true;
            CheckBoxRepeats.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            CheckBoxRepeats.Checked = false;
            CheckBoxRepeats.CheckSizeOffset = 3;
            CheckBoxRepeats.Clickable = true;
            CheckBoxRepeats.EnableCheckability = true;
            CheckBoxRepeats.EnableHoverAnimation = false;
            CheckBoxRepeats.EnableMouseButtonActionByKey = true;
            CheckBoxRepeats.FontSizeScale = 1F;
            CheckBoxRepeats.HoverAnimationRate = 30;
            CheckBoxRepeats.IsVirtualDisabled = false;
            CheckBoxRepeats.Location = new Point(367, 91);
            CheckBoxRepeats.Margin = new Padding(4);
            CheckBoxRepeats.MediaState = cMediaCheckButton.eMediaState.None;
            CheckBoxRepeats.MediaSymbolYOffset = 0;
            CheckBoxRepeats.MinimumSize = new Size(16, 16);
            CheckBoxRepeats.Name = "CheckBoxRepeats";
            CheckBoxRepeats.NeutralCheckedColorStart = Color.DodgerBlue;
            CheckBoxRepeats.NeutralCheckedColorStop = Color.LightSkyBlue;
            CheckBoxRepeats.NotOKCheckedColorStart = Color.Red;
            CheckBoxRepeats.NotOKCheckedColorStop = Color.Salmon;
            CheckBoxRepeats.OKCheckedColorStart = Color.Green;
            CheckBoxRepeats.OKCheckedColorStop = Color.LawnGreen;
            CheckBoxRepeats.ProgressAnimationRate = 4;
            CheckBoxRepeats.ShowFocus = true;
            CheckBoxRepeats.ShowProgressAnimation = false;
            CheckBoxRepeats.ShowProgressAnimationVertical = false;
            CheckBoxRepeats.Size = new Size(16, 16);
            CheckBoxRepeats.TabIndex = 9;
            CheckBoxRepeats.TextAlignment = ContentAlignment.MiddleCenter;
            CheckBoxRepeats.TextMargin = 2;
            CheckBoxRepeats.TextXOffset = 0;
            CheckBoxRepeats.TextYOffset = 0;
            CheckBoxRepeats.Visible = false;
            // 
            // CheckBoxSendTwice
            // 
            CheckBoxSendTwice.ActivityCheckedColorStart = Color.Yellow;
            CheckBoxSendTwice.ActivityCheckedColorStop = Color.Khaki;
            CheckBoxSendTwice.BackColor = Color.Transparent;
            CheckBoxSendTwice.ButtonText = "";
            CheckBoxSendTwice.ChangeCheckStateOnClick = true;
            CheckBoxSendTwice.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            CheckBoxSendTwice.Checked = false;
            CheckBoxSendTwice.CheckSizeOffset = 3;
            CheckBoxSendTwice.Clickable = true;
            CheckBoxSendTwice.EnableCheckability = true;
            CheckBoxSendTwice.EnableHoverAnimation = false;
            CheckBoxSendTwice.EnableMouseButtonActionByKey = true;
            CheckBoxSendTwice.FontSizeScale = 1F;
            CheckBoxSendTwice.HoverAnimationRate = 30;
            CheckBoxSendTwice.IsVirtualDisabled = false;
            CheckBoxSendTwice.Location = new Point(367, 63);
            CheckBoxSendTwice.Margin = new Padding(4);
            CheckBoxSendTwice.MediaState = cMediaCheckButton.eMediaState.None;
            CheckBoxSendTwice.MediaSymbolYOffset = 0;
            CheckBoxSendTwice.MinimumSize = new Size(16, 16);
            CheckBoxSendTwice.Name = "CheckBoxSendTwice";
            CheckBoxSendTwice.NeutralCheckedColorStart = Color.DodgerBlue;
            CheckBoxSendTwice.NeutralCheckedColorStop = Color.LightSkyBlue;
            CheckBoxSendTwice.NotOKCheckedColorStart = Color.Red;
            CheckBoxSendTwice.NotOKCheckedColorStop = Color.Salmon;
            CheckBoxSendTwice.OKCheckedColorStart = Color.Green;
            CheckBoxSendTwice.OKCheckedColorStop = Color.LawnGreen;
            CheckBoxSendTwice.ProgressAnimationRate = 4;
            CheckBoxSendTwice.ShowFocus = true;
            CheckBoxSendTwice.ShowProgressAnimation = false;
            CheckBoxSendTwice.ShowProgressAnimationVertical = false;
            CheckBoxSendTwice.Size = new Size(16, 16);
            CheckBoxSendTwice.TabIndex = 5;
            CheckBoxSendTwice.TextAlignment = ContentAlignment.MiddleCenter;
            CheckBoxSendTwice.TextMargin = 2;
            CheckBoxSendTwice.TextXOffset = 0;
            CheckBoxSendTwice.TextYOffset = 0;
            // 
            // TextBoxRawCommand
            // 
            TextBoxRawCommand.Location = new Point(389, 20);
            TextBoxRawCommand.Margin = new Padding(4);
            TextBoxRawCommand.MaxLength = 16;
            TextBoxRawCommand.Name = "TextBoxRawCommand";
            TextBoxRawCommand.Size = new Size(80, 20);
            TextBoxRawCommand.TabIndex = 3;
            TextBoxRawCommand.Text = "0x0000";
            TextBoxRawCommand.TextAlign = HorizontalAlignment.Center;
            TextBoxRawCommand.UseAnimation = false;
            // 
            // TextBoxLatestAnswer
            // 
            TextBoxLatestAnswer.Location = new Point(7, 20);
            TextBoxLatestAnswer.Margin = new Padding(4);
            TextBoxLatestAnswer.Name = "TextBoxLatestAnswer";
            TextBoxLatestAnswer.ReadOnly = true;
            TextBoxLatestAnswer.Size = new Size(80, 20);
            TextBoxLatestAnswer.TabIndex = 0;
            TextBoxLatestAnswer.TextAlign = HorizontalAlignment.Center;
            TextBoxLatestAnswer.UseAnimation = true;
            // 
            // CommandAccessBox
            // 
            CommandAccessBox.ClipBoxLength = 7;
            CommandAccessBox.Controls.Add(cGroupBox8);
            CommandAccessBox.Controls.Add(ButtonLinkCommandToRawAccess);
            CommandAccessBox.Controls.Add(ButtonSendCommand);
            CommandAccessBox.Controls.Add(ButtonAddCommand);
            CommandAccessBox.Controls.Add(AddressSelectionBox);
            CommandAccessBox.Controls.Add(LabelDTR2);
            CommandAccessBox.Controls.Add(TextBoxAdditionalCommandData);
            CommandAccessBox.Controls.Add(LabelDTR1);
            CommandAccessBox.Controls.Add(CheckBoxEnableDeviceType);
            CommandAccessBox.Controls.Add(LabelAdditionalCommandData);
            CommandAccessBox.Controls.Add(TextBoxEnableDeviceType);
            CommandAccessBox.Controls.Add(TextBoxDTR2);
            CommandAccessBox.Controls.Add(CheckBoxDTR0);
            CommandAccessBox.Controls.Add(CheckBoxDTR2);
            CommandAccessBox.Controls.Add(TextBoxDTR0);
            CommandAccessBox.Controls.Add(TextBoxDTR1);
            CommandAccessBox.Controls.Add(LabelEnableDeviceType);
            CommandAccessBox.Controls.Add(CheckBoxDTR1);
            CommandAccessBox.Controls.Add(LabelDTR0);
            CommandAccessBox.FullBoxDrawing = true;
            CommandAccessBox.Location = new Point(3, 153);
            CommandAccessBox.MinimumSize = new Size(16, 8);
            CommandAccessBox.Name = "CommandAccessBox";
            CommandAccessBox.Size = new Size(718, 215);
            CommandAccessBox.TabIndex = 1;
            CommandAccessBox.TabStop = false;
            CommandAccessBox.Text = "Command";
            CommandAccessBox.TitleMiddlePosition = false;
            CommandAccessBox.TitleVerticalOffset = 0;
            // 
            // cGroupBox8
            // 
            cGroupBox8.ClipBoxLength = 7;
            cGroupBox8.Controls.Add(radioButton1);
            cGroupBox8.Controls.Add(radioButton6);
            cGroupBox8.Controls.Add(radioButton5);
            cGroupBox8.Controls.Add(radioButton2);
            cGroupBox8.Controls.Add(radioButton4);
            cGroupBox8.Controls.Add(radioButton3);
            cGroupBox8.Controls.Add(SelectBoxCommand);
            cGroupBox8.FullBoxDrawing = true;
            cGroupBox8.Location = new Point(7, 13);
            cGroupBox8.MinimumSize = new Size(16, 8);
            cGroupBox8.Name = "cGroupBox8";
            cGroupBox8.Size = new Size(353, 107);
            cGroupBox8.TabIndex = 0;
            cGroupBox8.TabStop = false;
            cGroupBox8.TitleMiddlePosition = false;
            cGroupBox8.TitleVerticalOffset = 0;
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Checked = true;
            radioButton1.Location = new Point(6, 20);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new Size(78, 17);
            radioButton1.TabIndex = 0;
            radioButton1.TabStop = true;
            radioButton1.Text = "102 device";
            radioButton1.UseVisualStyleBackColor = true;
            radioButton1.CheckedChanged += radioButton1_CheckedChanged;
            // 
            // radioButton6
            // 
            radioButton6.AutoSize = true;
            radioButton6.Location = new Point(261, 20);
            radioButton6.Name = "radioButton6";
            radioButton6.Size = new Size(78, 17);
            radioButton6.TabIndex = 4;
            radioButton6.Text = "105 device";
            radioButton6.UseVisualStyleBackColor = true;
            radioButton6.CheckedChanged += radioButton6_CheckedChanged;
            // 
            // radioButton5
            // 
            radioButton5.AutoSize = true;
            radioButton5.Location = new Point(261, 48);
            radioButton5.Name = "radioButton5";
            radioButton5.Size = new Size(73, 17);
            radioButton5.TabIndex = 4;
            radioButton5.Text = "103 event";
            radioButton5.UseVisualStyleBackColor = true;
            radioButton5.CheckedChanged += radioButton5_CheckedChanged;
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.Location = new Point(6, 48);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new Size(78, 17);
            radioButton2.TabIndex = 1;
            radioButton2.Text = "103 device";
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.CheckedChanged += radioButton2_CheckedChanged;
            // 
            // radioButton4
            // 
            radioButton4.AutoSize = true;
            radioButton4.Location = new Point(178, 48);
            radioButton4.Name = "radioButton4";
            radioButton4.Size = new Size(79, 17);
            radioButton4.TabIndex = 3;
            radioButton4.Text = "103 feature";
            radioButton4.UseVisualStyleBackColor = true;
            radioButton4.CheckedChanged += radioButton4_CheckedChanged;
            // 
            // radioButton3
            // 
            radioButton3.AutoSize = true;
            radioButton3.Location = new Point(88, 48);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new Size(86, 17);
            radioButton3.TabIndex = 2;
            radioButton3.Text = "103 instance";
            radioButton3.UseVisualStyleBackColor = true;
            radioButton3.CheckedChanged += radioButton3_CheckedChanged;
            // 
            // SelectBoxCommand
            // 
            SelectBoxCommand.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            SelectBoxCommand.DropDownStyle = ComboBoxStyle.DropDownList;
            SelectBoxCommand.FormattingEnabled = true;
            SelectBoxCommand.Location = new Point(6, 78);
            SelectBoxCommand.Margin = new Padding(4);
            SelectBoxCommand.Name = "SelectBoxCommand";
            SelectBoxCommand.Size = new Size(340, 21);
            SelectBoxCommand.TabIndex = 5;
            SelectBoxCommand.SelectedIndexChanged += SelectBoxCommand_SelectedIndexChanged;
            // 
            // ButtonLinkCommandToRawAccess
            // 
            ButtonLinkCommandToRawAccess.ActivityCheckedColorStart = Color.Yellow;
            ButtonLinkCommandToRawAccess.ActivityCheckedColorStop = Color.Khaki;
            ButtonLinkCommandToRawAccess.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonLinkCommandToRawAccess.BackColor = Color.Transparent;
            ButtonLinkCommandToRawAccess.ButtonText = "Link to raw data";
            ButtonLinkCommandToRawAccess.ChangeCheckStateOnClick = true;
            ButtonLinkCommandToRawAccess.CheckColorMode = cMediaCheckButton.eCheckColorMode.NeutralIfChecked;
            ButtonLinkCommandToRawAccess.Checked = false;
            ButtonLinkCommandToRawAccess.CheckSizeOffset = 0;
            ButtonLinkCommandToRawAccess.Clickable = true;
            ButtonLinkCommandToRawAccess.EnableCheckability = true;
            ButtonLinkCommandToRawAccess.EnableHoverAnimation = false;
            ButtonLinkCommandToRawAccess.EnableMouseButtonActionByKey = true;
            ButtonLinkCommandToRawAccess.FontSizeScale = 1F;
            ButtonLinkCommandToRawAccess.HoverAnimationRate = 30;
            ButtonLinkCommandToRawAccess.IsVirtualDisabled = false;
            ButtonLinkCommandToRawAccess.Location = new Point(587, 72);
            ButtonLinkCommandToRawAccess.Margin = new Padding(2);
            ButtonLinkCommandToRawAccess.MediaState = cMediaCheckButton.eMediaState.None;
            ButtonLinkCommandToRawAccess.MediaSymbolYOffset = 0;
            ButtonLinkCommandToRawAccess.MinimumSize = new Size(0, 24);
            ButtonLinkCommandToRawAccess.Name = "ButtonLinkCommandToRawAccess";
            ButtonLinkCommandToRawAccess.NeutralCheckedColorStart = Color.DodgerBlue;
            ButtonLinkCommandToRawAccess.NeutralCheckedColorStop = Color.LightSkyBlue;
            ButtonLinkCommandToRawAccess.NotOKCheckedColorStart = Color.Red;
            ButtonLinkCommandToRawAccess.NotOKCheckedColorStop = Color.Salmon;
            ButtonLinkCommandToRawAccess.OKCheckedColorStart = Color.Green;
            ButtonLinkCommandToRawAccess.OKCheckedColorStop = Color.LawnGreen;
            ButtonLinkCommandToRawAccess.ProgressAnimationRate = 4;
            ButtonLinkCommandToRawAccess.ShowFocus = true;
            ButtonLinkCommandToRawAccess.ShowProgressAnimation = false;
            ButtonLinkCommandToRawAccess.ShowProgressAnimationVertical = false;
            ButtonLinkCommandToRawAccess.Size = new Size(60, 48);
            ButtonLinkCommandToRawAccess.TabIndex = 18;
            ButtonLinkCommandToRawAccess.TextAlignment = ContentAlignment.MiddleCenter;
            ButtonLinkCommandToRawAccess.TextMargin = 4;
            ButtonLinkCommandToRawAccess.TextXOffset = 0;
            ButtonLinkCommandToRawAccess.TextYOffset = 0;
            ButtonLinkCommandToRawAccess.MouseUp += ButtonLinkCommandToRawAccess_MouseUp;
            // 
            // ButtonSendCommand
            // 
            ButtonSendCommand.ActivityCheckedColorStart = Color.Yellow;
            ButtonSendCommand.ActivityCheckedColorStop = Color.Khaki;
            ButtonSendCommand.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonSendCommand.BackColor = Color.Transparent;
            ButtonSendCommand.ButtonText = "Send";
            ButtonSendCommand.ChangeCheckStateOnClick = true;
            ButtonSendCommand.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            ButtonSendCommand.Checked = false;
            ButtonSendCommand.CheckSizeOffset = 0;
            ButtonSendCommand.Clickable = true;
            ButtonSendCommand.EnableCheckability = false;
            ButtonSendCommand.EnableHoverAnimation = false;
            ButtonSendCommand.EnableMouseButtonActionByKey = true;
            ButtonSendCommand.FontSizeScale = 1F;
            ButtonSendCommand.HoverAnimationRate = 30;
            ButtonSendCommand.IsVirtualDisabled = false;
            ButtonSendCommand.Location = new Point(651, 20);
            ButtonSendCommand.Margin = new Padding(2);
            ButtonSendCommand.MediaState = cMediaCheckButton.eMediaState.Send;
            ButtonSendCommand.MediaSymbolYOffset = 0;
            ButtonSendCommand.MinimumSize = new Size(0, 24);
            ButtonSendCommand.Name = "ButtonSendCommand";
            ButtonSendCommand.NeutralCheckedColorStart = Color.DodgerBlue;
            ButtonSendCommand.NeutralCheckedColorStop = Color.LightSkyBlue;
            ButtonSendCommand.NotOKCheckedColorStart = Color.Red;
            ButtonSendCommand.NotOKCheckedColorStop = Color.Salmon;
            ButtonSendCommand.OKCheckedColorStart = Color.Green;
            ButtonSendCommand.OKCheckedColorStop = Color.LawnGreen;
            ButtonSendCommand.ProgressAnimationRate = 4;
            ButtonSendCommand.ShowFocus = true;
            ButtonSendCommand.ShowProgressAnimation = false;
            ButtonSendCommand.ShowProgressAnimationVertical = false;
            ButtonSendCommand.Size = new Size(60, 48);
            ButtonSendCommand.TabIndex = 17;
            ButtonSendCommand.TextAlignment = ContentAlignment.BottomCenter;
            ButtonSendCommand.TextMargin = 4;
            ButtonSendCommand.TextXOffset = 0;
            ButtonSendCommand.TextYOffset = 0;
            ButtonSendCommand.MouseUp += ButtonSendCommand_MouseUp;
            // 
            // ButtonAddCommand
            // 
            ButtonAddCommand.ActivityCheckedColorStart = Color.Yellow;
            ButtonAddCommand.ActivityCheckedColorStop = Color.Khaki;
            ButtonAddCommand.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ButtonAddCommand.BackColor = Color.Transparent;
            ButtonAddCommand.ButtonText = "Macro";
            ButtonAddCommand.ChangeCheckStateOnClick = true;
            ButtonAddCommand.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            ButtonAddCommand.Checked = false;
            ButtonAddCommand.CheckSizeOffset = 0;
            ButtonAddCommand.Clickable = true;
            ButtonAddCommand.EnableCheckability = false;
            ButtonAddCommand.EnableHoverAnimation = false;
            ButtonAddCommand.EnableMouseButtonActionByKey = true;
            ButtonAddCommand.FontSizeScale = 1F;
            ButtonAddCommand.HoverAnimationRate = 30;
            ButtonAddCommand.IsVirtualDisabled = false;
            ButtonAddCommand.Location = new Point(587, 20);
            ButtonAddCommand.Margin = new Padding(2);
            ButtonAddCommand.MediaState = cMediaCheckButton.eMediaState.Add;
            ButtonAddCommand.MediaSymbolYOffset = 0;
            ButtonAddCommand.MinimumSize = new Size(0, 24);
            ButtonAddCommand.Name = "ButtonAddCommand";
            ButtonAddCommand.NeutralCheckedColorStart = Color.DodgerBlue;
            ButtonAddCommand.NeutralCheckedColorStop = Color.LightSkyBlue;
            ButtonAddCommand.NotOKCheckedColorStart = Color.Red;
            ButtonAddCommand.NotOKCheckedColorStop = Color.Salmon;
            ButtonAddCommand.OKCheckedColorStart = Color.Green;
            ButtonAddCommand.OKCheckedColorStop = Color.LawnGreen;
            ButtonAddCommand.ProgressAnimationRate = 4;
            ButtonAddCommand.ShowFocus = true;
            ButtonAddCommand.ShowProgressAnimation = false;
            ButtonAddCommand.ShowProgressAnimationVertical = false;
            ButtonAddCommand.Size = new Size(60, 48);
            ButtonAddCommand.TabIndex = 16;
            ButtonAddCommand.TextAlignment = ContentAlignment.BottomCenter;
            ButtonAddCommand.TextMargin = 4;
            ButtonAddCommand.TextXOffset = 0;
            ButtonAddCommand.TextYOffset = 0;
            ButtonAddCommand.MouseUp += ButtonAddCommand_MouseUp;
            // 
            // AddressSelectionBox
            // 
            AddressSelectionBox.ClipBoxLength = 7;
            AddressSelectionBox.Controls.Add(InstanceAddressSelect);
            AddressSelectionBox.Controls.Add(InstanceAddressInfoSelect);
            AddressSelectionBox.Controls.Add(DeviceAddressSelect);
            AddressSelectionBox.Controls.Add(DeviceAddressInfoSelect);
            AddressSelectionBox.FullBoxDrawing = true;
            AddressSelectionBox.Location = new Point(7, 126);
            AddressSelectionBox.MinimumSize = new Size(16, 8);
            AddressSelectionBox.Name = "AddressSelectionBox";
            AddressSelectionBox.Size = new Size(353, 82);
            AddressSelectionBox.TabIndex = 15;
            AddressSelectionBox.TabStop = false;
            AddressSelectionBox.Text = "Address selection";
            AddressSelectionBox.TitleMiddlePosition = false;
            AddressSelectionBox.TitleVerticalOffset = 0;
            // 
            // InstanceAddressSelect
            // 
            InstanceAddressSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            InstanceAddressSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            InstanceAddressSelect.Enabled = false;
            InstanceAddressSelect.FormattingEnabled = true;
            InstanceAddressSelect.ItemHeight = 13;
            InstanceAddressSelect.Location = new Point(6, 53);
            InstanceAddressSelect.Name = "InstanceAddressSelect";
            InstanceAddressSelect.Size = new Size(284, 21);
            InstanceAddressSelect.TabIndex = 2;
            // 
            // InstanceAddressInfoSelect
            // 
            InstanceAddressInfoSelect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            InstanceAddressInfoSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            InstanceAddressInfoSelect.Enabled = false;
            InstanceAddressInfoSelect.FormattingEnabled = true;
            InstanceAddressInfoSelect.ItemHeight = 13;
            InstanceAddressInfoSelect.Location = new Point(296, 53);
            InstanceAddressInfoSelect.Name = "InstanceAddressInfoSelect";
            InstanceAddressInfoSelect.Size = new Size(50, 21);
            InstanceAddressInfoSelect.TabIndex = 3;
            // 
            // DeviceAddressSelect
            // 
            DeviceAddressSelect.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            DeviceAddressSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            DeviceAddressSelect.FormattingEnabled = true;
            DeviceAddressSelect.ItemHeight = 13;
            DeviceAddressSelect.Location = new Point(6, 24);
            DeviceAddressSelect.Name = "DeviceAddressSelect";
            DeviceAddressSelect.Size = new Size(284, 21);
            DeviceAddressSelect.TabIndex = 0;
            // 
            // DeviceAddressInfoSelect
            // 
            DeviceAddressInfoSelect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            DeviceAddressInfoSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            DeviceAddressInfoSelect.Enabled = false;
            DeviceAddressInfoSelect.FormattingEnabled = true;
            DeviceAddressInfoSelect.ItemHeight = 13;
            DeviceAddressInfoSelect.Location = new Point(296, 24);
            DeviceAddressInfoSelect.Name = "DeviceAddressInfoSelect";
            DeviceAddressInfoSelect.Size = new Size(50, 21);
            DeviceAddressInfoSelect.TabIndex = 1;
            // 
            // LabelDTR2
            // 
            LabelDTR2.AutoSize = true;
            LabelDTR2.Location = new Point(478, 191);
            LabelDTR2.Name = "LabelDTR2";
            LabelDTR2.Size = new Size(36, 13);
            LabelDTR2.TabIndex = 14;
            LabelDTR2.Text = "DTR2";
            // 
            // TextBoxAdditionalCommandData
            // 
            TextBoxAdditionalCommandData.Enabled = false;
            TextBoxAdditionalCommandData.Location = new Point(389, 91);
            TextBoxAdditionalCommandData.Margin = new Padding(4);
            TextBoxAdditionalCommandData.MaxLength = 10;
            TextBoxAdditionalCommandData.Name = "TextBoxAdditionalCommandData";
            TextBoxAdditionalCommandData.Size = new Size(80, 20);
            TextBoxAdditionalCommandData.TabIndex = 4;
            TextBoxAdditionalCommandData.Text = "0";
            TextBoxAdditionalCommandData.TextAlign = HorizontalAlignment.Center;
            TextBoxAdditionalCommandData.UseAnimation = false;
            // 
            // LabelDTR1
            // 
            LabelDTR1.AutoSize = true;
            LabelDTR1.Location = new Point(478, 163);
            LabelDTR1.Name = "LabelDTR1";
            LabelDTR1.Size = new Size(36, 13);
            LabelDTR1.TabIndex = 11;
            LabelDTR1.Text = "DTR1";
            // 
            // CheckBoxEnableDeviceType
            // 
            CheckBoxEnableDeviceType.ActivityCheckedColorStart = Color.Yellow;
            CheckBoxEnableDeviceType.ActivityCheckedColorStop = Color.Khaki;
            CheckBoxEnableDeviceType.BackColor = Color.Transparent;
            CheckBoxEnableDeviceType.ButtonText = "";
            CheckBoxEnableDeviceType.ChangeCheckStateOnClick = true;
            CheckBoxEnableDeviceType.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            CheckBoxEnableDeviceType.Checked = false;
            CheckBoxEnableDeviceType.CheckSizeOffset = 3;
            CheckBoxEnableDeviceType.Clickable = true;
            CheckBoxEnableDeviceType.EnableCheckability = true;
            CheckBoxEnableDeviceType.Enabled = false;
            CheckBoxEnableDeviceType.EnableHoverAnimation = false;
            CheckBoxEnableDeviceType.EnableMouseButtonActionByKey = true;
            CheckBoxEnableDeviceType.FontSizeScale = 1F;
            CheckBoxEnableDeviceType.HoverAnimationRate = 30;
            CheckBoxEnableDeviceType.IsVirtualDisabled = false;
            CheckBoxEnableDeviceType.Location = new Point(367, 65);
            CheckBoxEnableDeviceType.Margin = new Padding(4);
            CheckBoxEnableDeviceType.MediaState = cMediaCheckButton.eMediaState.None;
            CheckBoxEnableDeviceType.MediaSymbolYOffset = 0;
            CheckBoxEnableDeviceType.MinimumSize = new Size(16, 16);
            CheckBoxEnableDeviceType.Name = "CheckBoxEnableDeviceType";
            CheckBoxEnableDeviceType.NeutralCheckedColorStart = Color.DodgerBlue;
            CheckBoxEnableDeviceType.NeutralCheckedColorStop = Color.LightSkyBlue;
            CheckBoxEnableDeviceType.NotOKCheckedColorStart = Color.Red;
            CheckBoxEnableDeviceType.NotOKCheckedColorStop = Color.Salmon;
            CheckBoxEnableDeviceType.OKCheckedColorStart = Color.Green;
            CheckBoxEnableDeviceType.OKCheckedColorStop = Color.LawnGreen;
            CheckBoxEnableDeviceType.ProgressAnimationRate = 4;
            CheckBoxEnableDeviceType.ShowFocus = true;
            CheckBoxEnableDeviceType.ShowProgressAnimation = false;
            CheckBoxEnableDeviceType.ShowProgressAnimationVertical = false;
            CheckBoxEnableDeviceType.Size = new Size(16, 16);
            CheckBoxEnableDeviceType.TabIndex = 1;
            CheckBoxEnableDeviceType.TextAlignment = ContentAlignment.MiddleCenter;
            CheckBoxEnableDeviceType.TextMargin = 2;
            CheckBoxEnableDeviceType.TextXOffset = 0;
            CheckBoxEnableDeviceType.TextYOffset = 0;
            // 
            // LabelAdditionalCommandData
            // 
            LabelAdditionalCommandData.AutoSize = true;
            LabelAdditionalCommandData.Location = new Point(478, 94);
            LabelAdditionalCommandData.Name = "LabelAdditionalCommandData";
            LabelAdditionalCommandData.Size = new Size(78, 13);
            LabelAdditionalCommandData.TabIndex = 5;
            LabelAdditionalCommandData.Text = "Command data";
            // 
            // TextBoxEnableDeviceType
            // 
            TextBoxEnableDeviceType.Enabled = false;
            TextBoxEnableDeviceType.Location = new Point(389, 63);
            TextBoxEnableDeviceType.Margin = new Padding(4);
            TextBoxEnableDeviceType.MaxLength = 4;
            TextBoxEnableDeviceType.Name = "TextBoxEnableDeviceType";
            TextBoxEnableDeviceType.Size = new Size(80, 20);
            TextBoxEnableDeviceType.TabIndex = 2;
            TextBoxEnableDeviceType.Text = "0";
            TextBoxEnableDeviceType.TextAlign = HorizontalAlignment.Center;
            TextBoxEnableDeviceType.UseAnimation = false;
            // 
            // TextBoxDTR2
            // 
            TextBoxDTR2.Enabled = false;
            TextBoxDTR2.Location = new Point(389, 188);
            TextBoxDTR2.Margin = new Padding(4);
            TextBoxDTR2.MaxLength = 4;
            TextBoxDTR2.Name = "TextBoxDTR2";
            TextBoxDTR2.Size = new Size(80, 20);
            TextBoxDTR2.TabIndex = 13;
            TextBoxDTR2.Text = "0";
            TextBoxDTR2.TextAlign = HorizontalAlignment.Center;
            TextBoxDTR2.UseAnimation = false;
            // 
            // CheckBoxDTR0
            // 
            CheckBoxDTR0.ActivityCheckedColorStart = Color.Yellow;
            CheckBoxDTR0.ActivityCheckedColorStop = Color.Khaki;
            CheckBoxDTR0.BackColor = Color.Transparent;
            CheckBoxDTR0.ButtonText = "";
            CheckBoxDTR0.ChangeCheckStateOnClick = true;
            CheckBoxDTR0.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            CheckBoxDTR0.Checked = false;
            CheckBoxDTR0.CheckSizeOffset = 3;
            CheckBoxDTR0.Clickable = true;
            CheckBoxDTR0.EnableCheckability = true;
            CheckBoxDTR0.Enabled = false;
            CheckBoxDTR0.EnableHoverAnimation = false;
            CheckBoxDTR0.EnableMouseButtonActionByKey = true;
            CheckBoxDTR0.FontSizeScale = 1F;
            CheckBoxDTR0.HoverAnimationRate = 30;
            CheckBoxDTR0.IsVirtualDisabled = false;
            CheckBoxDTR0.Location = new Point(367, 134);
            CheckBoxDTR0.Margin = new Padding(4);
            CheckBoxDTR0.MediaState = cMediaCheckButton.eMediaState.None;
            CheckBoxDTR0.MediaSymbolYOffset = 0;
            CheckBoxDTR0.MinimumSize = new Size(16, 16);
            CheckBoxDTR0.Name = "CheckBoxDTR0";
            CheckBoxDTR0.NeutralCheckedColorStart = Color.DodgerBlue;
            CheckBoxDTR0.NeutralCheckedColorStop = Color.LightSkyBlue;
            CheckBoxDTR0.NotOKCheckedColorStart = Color.Red;
            CheckBoxDTR0.NotOKCheckedColorStop = Color.Salmon;
            CheckBoxDTR0.OKCheckedColorStart = Color.Green;
            CheckBoxDTR0.OKCheckedColorStop = Color.LawnGreen;
            CheckBoxDTR0.ProgressAnimationRate = 4;
            CheckBoxDTR0.ShowFocus = true;
            CheckBoxDTR0.ShowProgressAnimation = false;
            CheckBoxDTR0.ShowProgressAnimationVertical = false;
            CheckBoxDTR0.Size = new Size(16, 16);
            CheckBoxDTR0.TabIndex = 6;
            CheckBoxDTR0.TextAlignment = ContentAlignment.MiddleCenter;
            CheckBoxDTR0.TextMargin = 2;
            CheckBoxDTR0.TextXOffset = 0;
            CheckBoxDTR0.TextYOffset = 0;
            // 
            // CheckBoxDTR2
            // 
            CheckBoxDTR2.ActivityCheckedColorStart = Color.Yellow;
            CheckBoxDTR2.ActivityCheckedColorStop = Color.Khaki;
            CheckBoxDTR2.BackColor = Color.Transparent;
            CheckBoxDTR2.ButtonText = "";
            CheckBoxDTR2.ChangeCheckStateOnClick = true;
            CheckBoxDTR2.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            CheckBoxDTR2.Checked = false;
            CheckBoxDTR2.CheckSizeOffset = 3;
            CheckBoxDTR2.Clickable = true;
            CheckBoxDTR2.EnableCheckability = true;
            CheckBoxDTR2.Enabled = false;
            CheckBoxDTR2.EnableHoverAnimation = false;
            CheckBoxDTR2.EnableMouseButtonActionByKey = true;
            CheckBoxDTR2.FontSizeScale = 1F;
            CheckBoxDTR2.HoverAnimationRate = 30;
            CheckBoxDTR2.IsVirtualDisabled = false;
            CheckBoxDTR2.Location = new Point(367, 190);
            CheckBoxDTR2.Margin = new Padding(4);
            CheckBoxDTR2.MediaState = cMediaCheckButton.eMediaState.None;
            CheckBoxDTR2.MediaSymbolYOffset = 0;
            CheckBoxDTR2.MinimumSize = new Size(16, 16);
            CheckBoxDTR2.Name = "CheckBoxDTR2";
            CheckBoxDTR2.NeutralCheckedColorStart = Color.DodgerBlue;
            CheckBoxDTR2.NeutralCheckedColorStop = Color.LightSkyBlue;
            CheckBoxDTR2.NotOKCheckedColorStart = Color.Red;
            CheckBoxDTR2.NotOKCheckedColorStop = Color.Salmon;
            CheckBoxDTR2.OKCheckedColorStart = Color.Green;
            CheckBoxDTR2.OKCheckedColorStop = Color.LawnGreen;
            CheckBoxDTR2.ProgressAnimationRate = 4;
            CheckBoxDTR2.ShowFocus = true;
            CheckBoxDTR2.ShowProgressAnimation = false;
            CheckBoxDTR2.ShowProgressAnimationVertical = false;
            CheckBoxDTR2.Size = new Size(16, 16);
            CheckBoxDTR2.TabIndex = 12;
            CheckBoxDTR2.TextAlignment = ContentAlignment.MiddleCenter;
            CheckBoxDTR2.TextMargin = 2;
            CheckBoxDTR2.TextXOffset = 0;
            CheckBoxDTR2.TextYOffset = 0;
            // 
            // TextBoxDTR0
            // 
            TextBoxDTR0.Enabled = false;
            TextBoxDTR0.Location = new Point(389, 132);
            TextBoxDTR0.Margin = new Padding(4);
            TextBoxDTR0.MaxLength = 4;
            TextBoxDTR0.Name = "TextBoxDTR0";
            TextBoxDTR0.Size = new Size(80, 20);
            TextBoxDTR0.TabIndex = 7;
            TextBoxDTR0.Text = "0";
            TextBoxDTR0.TextAlign = HorizontalAlignment.Center;
            TextBoxDTR0.UseAnimation = false;
            // 
            // TextBoxDTR1
            // 
            TextBoxDTR1.Enabled = false;
            TextBoxDTR1.Location = new Point(389, 160);
            TextBoxDTR1.Margin = new Padding(4);
            TextBoxDTR1.MaxLength = 4;
            TextBoxDTR1.Name = "TextBoxDTR1";
            TextBoxDTR1.Size = new Size(80, 20);
            TextBoxDTR1.TabIndex = 10;
            TextBoxDTR1.Text = "0";
            TextBoxDTR1.TextAlign = HorizontalAlignment.Center;
            TextBoxDTR1.UseAnimation = false;
            // 
            // LabelEnableDeviceType
            // 
            LabelEnableDeviceType.AutoSize = true;
            LabelEnableDeviceType.Location = new Point(478, 66);
            LabelEnableDeviceType.Name = "LabelEnableDeviceType";
            LabelEnableDeviceType.Size = new Size(68, 13);
            LabelEnableDeviceType.TabIndex = 3;
            LabelEnableDeviceType.Text = "Device Type";
            // 
            // CheckBoxDTR1
            // 
            CheckBoxDTR1.ActivityCheckedColorStart = Color.Yellow;
            CheckBoxDTR1.ActivityCheckedColorStop = Color.Khaki;
            CheckBoxDTR1.BackColor = Color.Transparent;
            CheckBoxDTR1.ButtonText = "";
            CheckBoxDTR1.ChangeCheckStateOnClick = true;
            CheckBoxDTR1.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKIfChecked;
            CheckBoxDTR1.Checked = false;
            CheckBoxDTR1.CheckSizeOffset = 3;
            CheckBoxDTR1.Clickable = true;
            CheckBoxDTR1.EnableCheckability = true;
            CheckBoxDTR1.Enabled = false;
            CheckBoxDTR1.EnableHoverAnimation = false;
            CheckBoxDTR1.EnableMouseButtonActionByKey = true;
            CheckBoxDTR1.FontSizeScale = 1F;
            CheckBoxDTR1.HoverAnimationRate = 30;
            CheckBoxDTR1.IsVirtualDisabled = false;
            CheckBoxDTR1.Location = new Point(367, 162);
            CheckBoxDTR1.Margin = new Padding(4);
            CheckBoxDTR1.MediaState = cMediaCheckButton.eMediaState.None;
            CheckBoxDTR1.MediaSymbolYOffset = 0;
            CheckBoxDTR1.MinimumSize = new Size(16, 16);
            CheckBoxDTR1.Name = "CheckBoxDTR1";
            CheckBoxDTR1.NeutralCheckedColorStart = Color.DodgerBlue;
            CheckBoxDTR1.NeutralCheckedColorStop = Color.LightSkyBlue;
            CheckBoxDTR1.NotOKCheckedColorStart = Color.Red;
            CheckBoxDTR1.NotOKCheckedColorStop = Color.Salmon;
            CheckBoxDTR1.OKCheckedColorStart = Color.Green;
            CheckBoxDTR1.OKCheckedColorStop = Color.LawnGreen;
            CheckBoxDTR1.ProgressAnimationRate = 4;
            CheckBoxDTR1.ShowFocus = true;
            CheckBoxDTR1.ShowProgressAnimation = false;
            CheckBoxDTR1.ShowProgressAnimationVertical = false;
            CheckBoxDTR1.Size = new Size(16, 16);
            CheckBoxDTR1.TabIndex = 9;
            CheckBoxDTR1.TextAlignment = ContentAlignment.MiddleCenter;
            CheckBoxDTR1.TextMargin = 2;
            CheckBoxDTR1.TextXOffset = 0;
            CheckBoxDTR1.TextYOffset = 0;
            // 
            // LabelDTR0
            // 
            LabelDTR0.AutoSize = true;
            LabelDTR0.Location = new Point(478, 135);
            LabelDTR0.Name = "LabelDTR0";
            LabelDTR0.Size = new Size(36, 13);
            LabelDTR0.TabIndex = 8;
            LabelDTR0.Text = "DTR0";
            // 
            // cMediatorDeveloper
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(MacroAccessBox);
            Controls.Add(RawAccessBox);
            Controls.Add(CommandAccessBox);
            DoubleBuffered = true;
            MinimumSize = new Size((int)MINIMUM_WIDTH, (int)MINIMUM_HEIGHT);
            Name = "cMediatorDeveloper";
            Size = new Size((int)MINIMUM_WIDTH, (int)MINIMUM_HEIGHT);
            MacroAccessBox.ResumeLayout(false);
            RawAccessBox.ResumeLayout(false);
            RawAccessBox.PerformLayout();
            cGroupBox1.ResumeLayout(false);
            CommandAccessBox.ResumeLayout(false);
            CommandAccessBox.PerformLayout();
            cGroupBox8.ResumeLayout(false);
            cGroupBox8.PerformLayout();
            AddressSelectionBox.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
