/*
 * Shows a warning with a message and a read-only, scrollable list of the affected items, one per
 * line. Callers can turn on the "do not show again" box with ShowDontShowAgain and read
 * DontShowAgain after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// An error message followed by a list of the items it concerns, one per line, with an
    /// optional "do not show again" box.
    /// </summary>
    public class MultiLineErrorForm : Form
    {
        private PictureBox iconPictureBox;
        private Label messageLabel;
        private TextBox errorsTextBox;
        private CheckBox dontShowAgainCheckBox;
        private Button okButton;

        public MultiLineErrorForm(string message, List<string> errors)
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            this.Text = strings.ApplicationName;
            this.iconPictureBox.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
            this.messageLabel.Text = message;
            // Each list entry becomes one line; a null list throws here.
            this.errorsTextBox.Lines = errors.ToArray();
        }

        /// <summary>
        /// Write-only; the box stays hidden unless this is set to true.
        /// </summary>
        public bool ShowDontShowAgain
        {
            set { this.dontShowAgainCheckBox.Visible = value; }
        }

        public bool DontShowAgain
        {
            get { return this.dontShowAgainCheckBox.Checked; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The OK button is both accept and cancel button, so Enter and Esc both close the form
        /// with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.messageLabel = new System.Windows.Forms.Label();
            this.errorsTextBox = new System.Windows.Forms.TextBox();
            this.dontShowAgainCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.Location = new System.Drawing.Point(12, 12);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.iconPictureBox.TabIndex = 0;
            this.iconPictureBox.TabStop = false;
            // 
            // messageLabel
            // 
            this.messageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.messageLabel.Location = new System.Drawing.Point(54, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(380, 48);
            this.messageLabel.TabIndex = 1;
            // 
            // errorsTextBox
            // 
            this.errorsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorsTextBox.Location = new System.Drawing.Point(12, 66);
            this.errorsTextBox.Multiline = true;
            this.errorsTextBox.Name = "errorsTextBox";
            this.errorsTextBox.ReadOnly = true;
            this.errorsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.errorsTextBox.Size = new System.Drawing.Size(422, 150);
            this.errorsTextBox.TabIndex = 2;
            this.errorsTextBox.WordWrap = false;
            // 
            // dontShowAgainCheckBox
            // 
            this.dontShowAgainCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dontShowAgainCheckBox.AutoSize = true;
            this.dontShowAgainCheckBox.Location = new System.Drawing.Point(12, 228);
            this.dontShowAgainCheckBox.Name = "dontShowAgainCheckBox";
            this.dontShowAgainCheckBox.Size = new System.Drawing.Size(160, 17);
            this.dontShowAgainCheckBox.TabIndex = 3;
            this.dontShowAgainCheckBox.Text = "Do not show this message again";
            this.dontShowAgainCheckBox.UseVisualStyleBackColor = true;
            this.dontShowAgainCheckBox.Visible = false;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(359, 224);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // MultiLineErrorForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(446, 259);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.dontShowAgainCheckBox);
            this.Controls.Add(this.errorsTextBox);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.iconPictureBox);
            this.MinimizeBox = false;
            this.Name = "MultiLineErrorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
