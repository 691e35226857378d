using System;
using System.Drawing;
using System.Windows.Forms;

using LL = MelnoTia.LiveProject.Localization;

namespace MelnoTia.LiveProject.UI
{
	/// <summary>
	/// A message box with a check box under the message, used for "remember my answer" and
	/// "don't show this again" prompts. OK and Cancel close it with DialogResult.OK and
	/// DialogResult.Cancel; IsChecked tells the caller how the check box was left.
	/// </summary>
	public class MessageCheckBox : Form
	{
		private const int MessageWidth = 360;

		private Label messageLabel;
		private CheckBox checkBox;
		private Button okButton;
		private Button cancelButton;

		public MessageCheckBox()
		{
			InitializeComponent();

			this.Text = LL.strings.ApplicationName;
			this.okButton.Text = LL.strings.buttonOK;
			this.cancelButton.Text = LL.strings.buttonCancel;
			this.checkBox.Text = LL.strings.questionDontShowThisAgain;
		}

		#region Factories.

		/// <summary>
		/// Yes and No buttons (OK and Cancel results) with a "remember" check box.
		/// </summary>
		public static MessageCheckBox CreateYesNoAndRememberCheckBox(Icon icon)
		{
			MessageCheckBox messageCheckBox = new MessageCheckBox();
			messageCheckBox.Icon = icon;
			messageCheckBox.OKButtonText = LL.strings.buttonYes;
			messageCheckBox.CancelButtonText = LL.strings.buttonNo;
			messageCheckBox.CheckBoxText = LL.strings.questionRemember;
			return messageCheckBox;
		}

		/// <summary>
		/// A single OK button with a "don't show this again" check box.
		/// </summary>
		public static MessageCheckBox CreateOKAndDontShowAgainCheckBox(Icon icon)
		{
			MessageCheckBox messageCheckBox = new MessageCheckBox();
			messageCheckBox.Icon = icon;
			messageCheckBox.cancelButton.Visible = false;
			return messageCheckBox;
		}

		#endregion

		#region Properties.

		public string MessageBoxTitle
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		public string Message
		{
			get { return this.messageLabel.Text; }
			set { this.messageLabel.Text = value; }
		}

		public string CheckBoxText
		{
			get { return this.checkBox.Text; }
			set { this.checkBox.Text = value; }
		}

		public string OKButtonText
		{
			get { return this.okButton.Text; }
			set { this.okButton.Text = value; }
		}

		public string CancelButtonText
		{
			get { return this.cancelButton.Text; }
			set { this.cancelButton.Text = value; }
		}

		public bool IsChecked
		{
			get { return this.checkBox.Checked; }
			set { this.checkBox.Checked = value; }
		}

		#endregion

		/// <summary>
		/// Lays the message, the check box and the buttons out for the text set by the caller.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			Size text = this.messageLabel.GetPreferredSize(new Size(MessageWidth, 0));
			this.messageLabel.Size = new Size(MessageWidth, text.Height);
			this.checkBox.Location = new Point(12, this.messageLabel.Bottom + 12);
			this.checkBox.Width = MessageWidth;

			int buttonsTop = this.checkBox.Bottom + 12;
			this.cancelButton.Location = new Point(12 + MessageWidth - this.cancelButton.Width, buttonsTop);
			this.okButton.Location = this.cancelButton.Visible
				? new Point(this.cancelButton.Left - 6 - this.okButton.Width, buttonsTop)
				: this.cancelButton.Location;
			this.ClientSize = new Size(MessageWidth + 24, this.okButton.Bottom + 12);

			base.OnLoad(e);
		}

		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.checkBox = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(12, 12);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(360, 40);
			this.messageLabel.TabIndex = 0;
			// 
			// checkBox
			// 
			this.checkBox.AutoSize = true;
			this.checkBox.Location = new System.Drawing.Point(12, 64);
			this.checkBox.Name = "checkBox";
			this.checkBox.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			// 
			// MessageCheckBox
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(384, 130);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.checkBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageCheckBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
