/*
 * A fixed-size notice whose two buttons each set a result and then close the form themselves.
 * After the form closes, the caller reads DialogResult to learn whether Show suggestions (OK) or
 * Close (Cancel) was pressed, and reads DontShowAgain to see whether the checkbox was ticked.
 */
using System;
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Tells the user that the first change suggestion has arrived. Shown modeless by the main
    /// window: OK takes the user to the Suggestions tab, DontShowAgain stops further notes.
    /// </summary>
    public class FirstTransactionReceivedDialog : Form
    {
        private Label messageLabel;
        private CheckBox dontShowAgainCheckBox;
        private Button showButton;
        private Button closeButton;

        public FirstTransactionReceivedDialog()
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            this.Text = strings.ApplicationName;
        }

        /// <summary>
        /// Reads the checkbox as it is at the moment of the call.
        /// </summary>
        public bool DontShowAgain
        {
            get { return this.dontShowAgainCheckBox.Checked; }
        }

        // The dialog is shown modeless, so the buttons close it themselves.
        private void showButton_Click(object sender, EventArgs e)
        {
            // The result is set before Close, so code that handles the closing already sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// AcceptButton and CancelButton route Enter and Esc to the two click handlers, so closing
        /// from the keyboard takes the same path.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.dontShowAgainCheckBox = new System.Windows.Forms.CheckBox();
            this.showButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(340, 56);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "You have received your first change suggestion for a project." +
                "\r\n\r\nSuggestions are listed on the Suggestions tab, where you can review, accept or reject them.";
            // 
            // dontShowAgainCheckBox
            // 
            this.dontShowAgainCheckBox.AutoSize = true;
            this.dontShowAgainCheckBox.Location = new System.Drawing.Point(12, 78);
            this.dontShowAgainCheckBox.Name = "dontShowAgainCheckBox";
            this.dontShowAgainCheckBox.Size = new System.Drawing.Size(160, 17);
            this.dontShowAgainCheckBox.TabIndex = 1;
            this.dontShowAgainCheckBox.Text = "Do not show this note again";
            this.dontShowAgainCheckBox.UseVisualStyleBackColor = true;
            // 
            // showButton
            // 
            this.showButton.Location = new System.Drawing.Point(152, 104);
            this.showButton.Name = "showButton";
            this.showButton.Size = new System.Drawing.Size(115, 23);
            this.showButton.TabIndex = 2;
            this.showButton.Text = "Show suggestions";
            this.showButton.UseVisualStyleBackColor = true;
            this.showButton.Click += new System.EventHandler(this.showButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(277, 104);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // FirstTransactionReceivedDialog
            // 
            this.AcceptButton = this.showButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(364, 139);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.showButton);
            this.Controls.Add(this.dontShowAgainCheckBox);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirstTransactionReceivedDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
