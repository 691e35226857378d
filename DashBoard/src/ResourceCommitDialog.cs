/*
 * A modal dialog that lists status lines in a read-only box and collects a log message for them.
 * GetLogMessage is the entry point: it builds the dialog, fills the list from statuses and the
 * message box from the caller's text, and shows the dialog modal to owner when one is given. It
 * writes the edited message back through the ref parameter only when the dialog ends with OK. The
 * OK handler closes the dialog only by setting DialogResult, and it skips that when a message is
 * required and the text is blank.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MelnoTia.LiveProject.UI;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Shows what is about to be sent to the LiveProject server (one line per resource) and asks
    /// for the log message that goes with the new revisions.
    /// </summary>
    public class ResourceCommitDialog : Form
    {
        private TextBox changesTextBox = new TextBox();
        private TextBox logMessageTextBox = new TextBox();
        /// <summary>
        /// Set by GetLogMessage before the dialog is shown; when true, okButton_Click refuses a
        /// message that is empty or only whitespace.
        /// </summary>
        private bool messageRequired;

        public ResourceCommitDialog()
        {
            this.Icon = ApplicationIcons.favicon;
            this.Text = "Send to " + strings.ApplicationName + " Server";
            this.ClientSize = new Size(440, 300);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            Label changesLabel = new Label();
            changesLabel.Text = "Changes:";
            changesLabel.SetBounds(12, 9, 300, 17);
            changesTextBox.Multiline = true;
            changesTextBox.ReadOnly = true;
            changesTextBox.ScrollBars = ScrollBars.Both;
            // With no wrapping and both scrollbars, each status stays on one visual line, so a
            // long path scrolls sideways instead of splitting.
            changesTextBox.WordWrap = false;
            changesTextBox.SetBounds(12, 29, 416, 100);
            changesTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Label logLabel = new Label();
            logLabel.Text = "Log message:";
            logLabel.SetBounds(12, 138, 300, 17);
            logMessageTextBox.Multiline = true;
            logMessageTextBox.ScrollBars = ScrollBars.Vertical;
            logMessageTextBox.SetBounds(12, 158, 416, 98);
            // Anchored on all four sides, the log box takes all extra height when the dialog is
            // resized; the changes box above only grows in width.
            logMessageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.SetBounds(272, 266, 75, 23);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // OK has no DialogResult of its own, so clicking it does not close the form;
            // okButton_Click decides whether to close.
            okButton.Click += new EventHandler(okButton_Click);
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(353, 266, 75, 23);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Controls.AddRange(new Control[] { changesLabel, changesTextBox, logLabel, logMessageTextBox, okButton, cancelButton });
            // Lets Escape close the dialog with Cancel, which GetLogMessage turns into false.
            this.CancelButton = cancelButton;
        }

        public string LogMessage
        {
            get { return logMessageTextBox.Text; }
            set { logMessageTextBox.Text = value; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Trim makes a message of only spaces or line breaks count as empty: "  \r\n" trims to
            // length 0, and the dialog stays open.
            if (messageRequired && logMessageTextBox.Text.Trim().Length == 0)
            {
                MessageBoxPlus.Show(this, "Please enter a log message.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Setting DialogResult on a modal form ends ShowDialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Asks for the log message of the listed changes; with messageRequired an empty one is
        /// not taken. Returns false when the user cancels.
        /// </summary>
        public static bool GetLogMessage(Control owner, List<LPSResource> resources, List<string> statuses, bool messageRequired, ref string logMessage)
        {
            using (ResourceCommitDialog dialog = new ResourceCommitDialog())
            {
                dialog.messageRequired = messageRequired;
                dialog.changesTextBox.Lines = statuses.ToArray();
                // A null message is shown as an empty box, so on OK the caller gets the box text
                // and never null.
                dialog.LogMessage = logMessage ?? string.Empty;
                DialogResult result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
                // Cancel, Escape and closing the window all leave logMessage unchanged.
                if (result != DialogResult.OK)
                    return false;
                logMessage = dialog.LogMessage;
                return true;
            }
        }
    }
}
