/*
 * Edits a Bugzilla account's address, login flag, login and password in a modal form. The
 * constructor that takes an account fills the controls from it and keeps it in BA. A dialog built
 * with no argument edits a fresh account instead. Address edits and checkbox toggles both end in
 * setChecks, which keeps the enabled states in step with the inputs. OK tidies the address and
 * accepts it only if it is valid, but nothing reaches BA until the caller invokes
 * updateOriginalBugzillaAccount.
 */
using System.ComponentModel;
using System.Windows.Forms;
using MelnoTia.LiveProject.UI;
using ObraRo;
using System;

namespace DashBoard
{
    /// <summary>
    /// Edits a Bugzilla account. OK closes with DialogResult.OK only when the tidied address is a
    /// well-formed absolute URI.
    /// </summary>
    public class BugzillaAccountSetupDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds a new account until the account-taking constructor replaces it. The Settings
        /// button and updateOriginalBugzillaAccount both act on whatever BA holds at the moment
        /// they run.
        /// </summary>
        public BugzillaAccount BA = new DashBoard.BugzillaAccount();

        #region WindowsStuff

        private IContainer components;
        private Button OKButton;
        private Label label1;
        private TextBox BugzillaURLTextbox;
        private Label label2;
        private TextBox LoginTextBox;
        private CheckBox UseLoginCheckBox;
        private Label label3;
        private MaskedTextBox PasswordMaskedTextBox;
        private Button CancelButton1;
        private HelpProvider helpProvider1;
        private Button settingsButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.OKButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.BugzillaURLTextbox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.LoginTextBox = new System.Windows.Forms.TextBox();
            this.UseLoginCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.PasswordMaskedTextBox = new System.Windows.Forms.MaskedTextBox();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.settingsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpProvider1.SetHelpKeyword(this.OKButton, "BugzillaAccounts.htm");
            this.helpProvider1.SetHelpNavigator(this.OKButton, System.Windows.Forms.HelpNavigator.Topic);
            this.OKButton.Location = new System.Drawing.Point(315, 122);
            this.OKButton.Name = "OKButton";
            this.helpProvider1.SetShowHelp(this.OKButton, true);
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 4;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Bugzilla URL";
            // 
            // BugzillaURLTextbox
            // 
            this.helpProvider1.SetHelpKeyword(this.BugzillaURLTextbox, "BugzillaAccounts.htm");
            this.helpProvider1.SetHelpNavigator(this.BugzillaURLTextbox, System.Windows.Forms.HelpNavigator.Topic);
            this.BugzillaURLTextbox.Location = new System.Drawing.Point(85, 13);
            this.BugzillaURLTextbox.Name = "BugzillaURLTextbox";
            this.helpProvider1.SetShowHelp(this.BugzillaURLTextbox, true);
            this.BugzillaURLTextbox.Size = new System.Drawing.Size(387, 20);
            this.BugzillaURLTextbox.TabIndex = 0;
            this.BugzillaURLTextbox.TextChanged += new System.EventHandler(this.BugzillaURLTextbox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Login";
            // 
            // LoginTextBox
            // 
            this.helpProvider1.SetHelpKeyword(this.LoginTextBox, "BugzillaAccounts.htm");
            this.helpProvider1.SetHelpNavigator(this.LoginTextBox, System.Windows.Forms.HelpNavigator.Topic);
            this.LoginTextBox.Location = new System.Drawing.Point(85, 66);
            this.LoginTextBox.Name = "LoginTextBox";
            this.helpProvider1.SetShowHelp(this.LoginTextBox, true);
            this.LoginTextBox.Size = new System.Drawing.Size(386, 20);
            this.LoginTextBox.TabIndex = 2;
            // 
            // UseLoginCheckBox
            // 
            this.UseLoginCheckBox.AutoSize = true;
            this.helpProvider1.SetHelpKeyword(this.UseLoginCheckBox, "BugzillaAccounts.htm");
            this.helpProvider1.SetHelpNavigator(this.UseLoginCheckBox, System.Windows.Forms.HelpNavigator.Topic);
            this.UseLoginCheckBox.Location = new System.Drawing.Point(85, 43);
            this.UseLoginCheckBox.Name = "UseLoginCheckBox";
            this.helpProvider1.SetShowHelp(this.UseLoginCheckBox, true);
            this.UseLoginCheckBox.Size = new System.Drawing.Size(120, 17);
            this.UseLoginCheckBox.TabIndex = 1;
            this.UseLoginCheckBox.Text = "Use login/password";
            this.UseLoginCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Password";
            // 
            // PasswordMaskedTextBox
            // 
            this.helpProvider1.SetHelpKeyword(this.PasswordMaskedTextBox, "BugzillaAccounts.htm");
            this.helpProvider1.SetHelpNavigator(this.PasswordMaskedTextBox, System.Windows.Forms.HelpNavigator.Topic);
            this.PasswordMaskedTextBox.Location = new System.Drawing.Point(85, 93);
            this.PasswordMaskedTextBox.Name = "PasswordMaskedTextBox";
            this.PasswordMaskedTextBox.PasswordChar = '●';
            this.helpProvider1.SetShowHelp(this.PasswordMaskedTextBox, true);
            this.PasswordMaskedTextBox.Size = new System.Drawing.Size(386, 20);
            this.PasswordMaskedTextBox.TabIndex = 3;
            this.PasswordMaskedTextBox.UseSystemPasswordChar = true;
            // 
            // CancelButton1
            // 
            this.CancelButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider1.SetHelpKeyword(this.CancelButton1, "BugzillaAccounts.htm");
            this.helpProvider1.SetHelpNavigator(this.CancelButton1, System.Windows.Forms.HelpNavigator.Topic);
            this.CancelButton1.Location = new System.Drawing.Point(396, 122);
            this.CancelButton1.Name = "CancelButton1";
            this.helpProvider1.SetShowHelp(this.CancelButton1, true);
            this.CancelButton1.Size = new System.Drawing.Size(75, 23);
            this.CancelButton1.TabIndex = 5;
            this.CancelButton1.Text = "Cancel";
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // settingsButton
            // 
            this.settingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.settingsButton.Location = new System.Drawing.Point(12, 122);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(75, 23);
            this.settingsButton.TabIndex = 8;
            this.settingsButton.Text = "Settings";
            this.settingsButton.UseVisualStyleBackColor = true;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // BugzillaAccountSetupDialog
            // 
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelButton1;
            this.ClientSize = new System.Drawing.Size(483, 157);
            this.Controls.Add(this.settingsButton);
            this.Controls.Add(this.CancelButton1);
            this.Controls.Add(this.PasswordMaskedTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.UseLoginCheckBox);
            this.Controls.Add(this.LoginTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.BugzillaURLTextbox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider1.SetHelpKeyword(this, "BugzillaAccounts.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BugzillaAccountSetupDialog";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "Bugzilla account setup";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public BugzillaAccountSetupDialog()
        {
            InitializeComponent();
            GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            // Replaces the form's own help keyword, which InitializeComponent set to
            // "BugzillaAccounts.htm". Child controls keep the keyword the designer gave them.
            helpProvider1.SetHelpKeyword(this, "BugzillaAccountSetup.htm");
            helpProvider1.SetHelpNavigator(this,HelpNavigator.Topic);
        }

        /// <summary>
        /// BA is set to the passed account only after the fields are filled.
        /// updateOriginalBugzillaAccount then writes the edited values into it.
        /// </summary>
        public BugzillaAccountSetupDialog(BugzillaAccount BAc)
        {
            InitializeComponent();
            GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            helpProvider1.SetHelpKeyword(this, "BugzillaAccountSetup.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            LoginTextBox.Text = BAc.Login;
            PasswordMaskedTextBox.Text = BAc.Password;
            UseLoginCheckBox.Checked = BAc.needLogin;
            // A non-empty address fires BugzillaURLTextbox_TextChanged here, which colours the
            // box. An empty address leaves the text unchanged, so no event fires.
            BugzillaURLTextbox.Text = BAc.BugzillaURL;
            // CheckedChanged does not fire when the loaded flag equals the current state, so
            // enabled states are set here explicitly.
            setChecks();
            this.BA = BAc;
        }

        private void setChecks()
        {
            LoginTextBox.Enabled = UseLoginCheckBox.Checked;
            PasswordMaskedTextBox.Enabled = UseLoginCheckBox.Checked;
            // OK is enabled only by non-empty text. Whether the address is actually valid is
            // decided only when OK is clicked.
            if (BugzillaURLTextbox.Text.Equals(String.Empty))
            {
                OKButton.Enabled = false;
            }
            else
            {
                OKButton.Enabled = true;
            }

 
        }

        /// <summary>
        /// The dialog never calls this itself. The caller decides when to copy the fields back,
        /// typically after DialogResult.OK.
        /// </summary>
        public void updateOriginalBugzillaAccount()
        {
            BA.Login = LoginTextBox.Text;
            BA.Password = PasswordMaskedTextBox.Text;
            BA.needLogin = UseLoginCheckBox.Checked;
            BA.BugzillaURL = BugzillaURLTextbox.Text;
        }

        private void OnCheckChanged(object sender, EventArgs e)
        {
            setChecks();
        }

        private void BugzillaURLTextbox_TextChanged(object sender, EventArgs e)
        {
            // Empty text skips recolouring, so the box keeps whatever colour it last had.
            if (BugzillaURLTextbox.Text != String.Empty)
            {
                int LastURLPartIndex = BugzillaURLTextbox.Text.LastIndexOf("/") + 1;
                String foldername = BugzillaURLTextbox.Text.Substring(0, LastURLPartIndex);
                if (foldername == String.Empty)
                {
                    BugzillaURLTextbox.BackColor = DashBoard.Properties.Settings.Default.TextFieldErrorColor;
                }
                else
                {
                    BugzillaURLTextbox.BackColor = System.Drawing.Color.FromName("Window");
                }
            }
            setChecks();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            string urlString = BugzillaURLTextbox.Text;
            if (urlString != String.Empty)
            {
                if (!System.Uri.IsWellFormedUriString(urlString, UriKind.Absolute) && !urlString.StartsWith("http://") && !urlString.StartsWith("https://"))
                {
                    urlString = "http://" + urlString;
                    
                }
                if (System.Uri.IsWellFormedUriString(urlString, UriKind.Absolute))
                {
                    Uri testUri = new Uri(urlString);
                    if(testUri.Query!=null && testUri.Query!=String.Empty)
                    {
                        int LastURLPartIndex = urlString.LastIndexOf("/") + 1;
                        String foldername = urlString.Substring(0, LastURLPartIndex);
                        String filename = urlString.Substring(LastURLPartIndex);
                        if (foldername != String.Empty)
                        {
                            urlString = foldername;
                        }


                    }

                    
                    if (!urlString.EndsWith("/"))
                    {
                        urlString = urlString + "/";
                    }
                }
            }
            // The tidied text is written back even when validation fails, so the user sees what
            // was tested.
            BugzillaURLTextbox.Text = urlString;
            // Tests the tidied string again, because empty or still-malformed input reaches this
            // point without having been checked.
            if (System.Uri.IsWellFormedUriString(urlString, UriKind.Absolute))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBoxPlus.Show("Not a valid address. Please try again.\nE.g. http://somesite.com/bugzilla/","Invalid address",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Opened on BA.Settings, not on the text fields. Its dialog result is not read here.
        /// </summary>
        private void settingsButton_Click(object sender, EventArgs e)
        {
            // The using block disposes the nested dialog once it closes.
            using (BugzillaSettingsDialog dlg1 = new BugzillaSettingsDialog(BA.Settings))
            {
                dlg1.ShowDialog(this);
            }
        }
    }
}
