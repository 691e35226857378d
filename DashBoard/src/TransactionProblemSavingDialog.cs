using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Asked when some accepted changes could not be written into the plan. Retry goes back to
    /// the review with the failed changes, Cancel rejects them and saves the rest, Abort saves
    /// nothing.
    /// </summary>
    public class TransactionProblemSavingDialog : Form
    {
        private Label messageLabel;
        private Button reviewButton;
        private Button rejectButton;
        private Button abortButton;

        public TransactionProblemSavingDialog()
        {
            InitializeComponent();
            this.Icon = ApplicationIcons.favicon;
        }

        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.reviewButton = new System.Windows.Forms.Button();
            this.rejectButton = new System.Windows.Forms.Button();
            this.abortButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(420, 70);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "Some of the accepted changes could not be written into the project file." + System.Environment.NewLine + System.Environment.NewLine
                + "Return to the review to look at them again, reject the failed changes and save the others, or abort and save nothing.";
            // 
            // reviewButton
            // 
            this.reviewButton.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.reviewButton.Location = new System.Drawing.Point(12, 92);
            this.reviewButton.Name = "reviewButton";
            this.reviewButton.Size = new System.Drawing.Size(130, 23);
            this.reviewButton.TabIndex = 1;
            this.reviewButton.Text = "Return to review";
            // 
            // rejectButton
            // 
            this.rejectButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.rejectButton.Location = new System.Drawing.Point(157, 92);
            this.rejectButton.Name = "rejectButton";
            this.rejectButton.Size = new System.Drawing.Size(130, 23);
            this.rejectButton.TabIndex = 2;
            this.rejectButton.Text = "Reject failed changes";
            // 
            // abortButton
            // 
            this.abortButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.abortButton.Location = new System.Drawing.Point(302, 92);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(130, 23);
            this.abortButton.TabIndex = 3;
            this.abortButton.Text = "Abort update";
            // 
            // TransactionProblemSavingDialog
            // 
            this.AcceptButton = this.reviewButton;
            this.ClientSize = new System.Drawing.Size(444, 127);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.reviewButton);
            this.Controls.Add(this.rejectButton);
            this.Controls.Add(this.abortButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransactionProblemSavingDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Problem saving changes";
            this.ResumeLayout(false);
        }
    }
}
