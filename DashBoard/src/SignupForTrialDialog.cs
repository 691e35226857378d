using System;
using System.Drawing;
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
    /// <summary>
    /// Signs up for the collaboration trial: the new account's name, e-mail, password and security
    /// question and answer. The server is asked whether the e-mail is free, then makes the
    /// account; OK once it is made. A refusal is shown by the server calls.
    /// </summary>
    public class SignupForTrialDialog : Form
    {
        private readonly TextBox[] boxes = new TextBox[5];
        /// <summary>What the boxes held when Sign up was clicked: account name, e-mail, password, question, answer.</summary>
        private readonly string[] fields = new string[5];
        private readonly Button signupButton = new Button();
        private readonly ErrorProvider errorProvider = new ErrorProvider();
        private readonly DataManagerServerDataFacade serverDataFacade = new DataManagerServerDataFacade();

        public SignupForTrialDialog()
        {
            Text = "Sign up for the LiveProject Collaboration trial";
            Icon = ApplicationIcons.favicon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 190);
            string[] names = { "Account name:", "E-mail:", "Password:", "Security question:", "Answer:" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = names[i], Bounds = new Rectangle(12, 15 + 28 * i, 110, 20) });
                boxes[i] = new TextBox { Bounds = new Rectangle(126, 12 + 28 * i, 250, 20) };
                Controls.Add(boxes[i]);
            }
            boxes[2].UseSystemPasswordChar = true;
            signupButton.Text = strings.buttonSignUp;
            signupButton.Bounds = new Rectangle(210, 156, 80, 23);
            signupButton.Click += new EventHandler(signupButton_Click);
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(296, 156, 80, 23) };
            Controls.AddRange(new Control[] { signupButton, cancel });
            AcceptButton = signupButton;
            CancelButton = cancel;
            errorProvider.ContainerControl = this;
            serverDataFacade.IsEmailAvailableCompletedEvent += new DataManagerServerDataFacade.IsEmailAvailableCompletedDeleg(IsEmailAvailableCompleted);
            serverDataFacade.AddAccountCompletedEvent += new DataManagerServerDataFacade.AddAccountCompletedDeleg(AddAccountCompleted);
        }

        private void signupButton_Click(object sender, EventArgs e)
        {
            errorProvider.Clear();
            bool filled = true;
            for (int i = 0; i < boxes.Length; i++)
            {
                fields[i] = i == 2 ? boxes[i].Text : boxes[i].Text.Trim();
                if (fields[i].Length == 0)
                {
                    errorProvider.SetError(boxes[i], "Please fill in this field.");
                    filled = false;
                }
            }
            if (!filled)
                return;
            signupButton.Enabled = false;
            UseWaitCursor = true;
            serverDataFacade.IsEmailAvailable(fields[1]);
        }

        /// <summary>
        /// Arrives on a worker thread; a free e-mail goes on to make the account.
        /// </summary>
        private void IsEmailAvailableCompleted(LPSReturnStatus result)
        {
            if (result.Success)
                serverDataFacade.AddAccount(fields[0], fields[1], fields[2], fields[3], fields[4]);
            else
                AddAccountCompleted(result);
        }

        /// <summary>
        /// Arrives on a worker thread once the account is made or refused.
        /// </summary>
        private void AddAccountCompleted(LPSReturnStatus result)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new DataManagerServerDataFacade.AddAccountCompletedDeleg(AddAccountCompleted), result);
                return;
            }
            UseWaitCursor = false;
            signupButton.Enabled = true;
            if (result.Success)
                DialogResult = DialogResult.OK;
        }
    }
}
