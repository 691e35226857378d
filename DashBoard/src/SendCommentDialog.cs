/*
 * Holds the task or resource and the typed comment for a send handler: Send raises
 * SendSuggestionEvent and leaves the dialog open, and the handler calls this class's Close to end
 * it with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Asks for a comment to go with a suggestion about one task or resource, such as deleting
    /// it. Send raises SendSuggestionEvent; the handler sends and closes the dialog on success.
    /// </summary>
    public class SendCommentDialog : Form
    {
        private Label label1;
        private TextBox commentTextBox;
        private Button sendButton;
        private Button cancelButton;
        private DMBase task;

        public event EventHandler SendSuggestionEvent;

        public SendCommentDialog(DMBase task)
        {
            this.task = task;
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            Icon = ApplicationIcons.favicon;
        }

        public DMBase Task
        {
            get { return task; }
        }

        public string NewComment
        {
            get { return commentTextBox.Text; }
            set { commentTextBox.Text = value; }
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            // With no handler attached, Send ends the dialog with OK at once, because the button
            // has no DialogResult of its own.
            if (SendSuggestionEvent != null)
                SendSuggestionEvent(this, EventArgs.Empty);
            else
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Called by the send handler after a successful send, so the dialog answers OK.
        /// </summary>
        public new void Close()
        {
            // For a modal dialog, setting DialogResult ends ShowDialog with OK; a modeless one is
            // closed.
            if (Modal)
                DialogResult = DialogResult.OK;
            else
                base.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.commentTextBox = new TextBox();
            this.sendButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Text = "Comment to send with this suggestion:";
            this.commentTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.commentTextBox.Location = new Point(12, 28);
            this.commentTextBox.Multiline = true;
            this.commentTextBox.ScrollBars = ScrollBars.Vertical;
            this.commentTextBox.Size = new Size(360, 100);
            this.sendButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.sendButton.Location = new Point(216, 138);
            this.sendButton.Size = new Size(75, 23);
            this.sendButton.Text = "Send";
            this.sendButton.Click += new EventHandler(this.sendButton_Click);
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(297, 138);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.sendButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(384, 171);
            this.Controls.AddRange(new Control[] { this.label1, this.commentTextBox, this.sendButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Send suggestion";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
