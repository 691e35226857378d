/*
 * Builds a small fixed modal form with a masked text box. The project name goes into its prompt,
 * and the typed text comes back out through Password. The caller shows the form, checks for OK and
 * then reads Password.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Asks for the password of a password-protected or secure plan. The caller sets Text (the
    /// kind of password) and ProjectName, and reads Password after OK.
    /// </summary>
    public class ProjectPasswordDialog : Form
    {
        private Label projectLabel;
        private TextBox passwordTextBox;
        private Button okButton;
        private Button cancelButton;

        public ProjectPasswordDialog()
        {
            projectLabel = new Label();
            passwordTextBox = new TextBox();
            okButton = new Button();
            cancelButton = new Button();
            // Layout is suspended while the controls are set up and resumed once all four are
            // added.
            SuspendLayout();
            projectLabel.AutoSize = true;
            projectLabel.Location = new Point(12, 12);
            passwordTextBox.Location = new Point(12, 36);
            passwordTextBox.Size = new Size(296, 20);
            // Typed characters are masked with the system password character.
            passwordTextBox.UseSystemPasswordChar = true;
            okButton.Text = "OK";
            // A DialogResult on each button closes the modal form with that result when the button
            // is clicked.
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(152, 68);
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(233, 68);
            // Enter presses OK and Escape presses Cancel through these two form properties.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(320, 102);
            Controls.AddRange(new Control[] { projectLabel, passwordTextBox, okButton, cancelButton });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Password";
            ResumeLayout(false);
            PerformLayout();
        }

        private string projectName;
        public string ProjectName
        {
            get { return projectName; }
            // Setting the name also rewrites the prompt, so "Plan A" shows "Enter the password for
            // Plan A:". The window title set through Text stays separate.
            set { projectName = value; projectLabel.Text = "Enter the password for " + value + ":"; }
        }

        public string Password
        {
            // The text is read straight from the box, so it is returned even after Cancel. The
            // dialog result is what tells the two apart.
            get { return passwordTextBox.Text; }
        }
    }
}
