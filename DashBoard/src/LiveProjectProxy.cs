/*
 * Builds the IWebProxy the program's connections use from the saved Proxy* settings, and offers a
 * modal dialog for editing those settings. Proxy is built anew on every read, so it always matches
 * Settings.Default at that moment. ConfigureProxy shows ProxySettingsDialog. The dialog writes the
 * settings only when OK is clicked. ConfigureProxy then persists them and hands a freshly built
 * proxy to the downloader library. The dialog enables or disables fields to follow its two check
 * boxes, but it saves every field whether or not it is enabled.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

using DashBoard.Properties;

namespace DashBoard
{
    /// <summary>
    /// The web proxy every connection of the program goes through (server, updates, downloads),
    /// from the Proxy* settings: the system's proxy when "detect automatically" is set, otherwise
    /// the given address (none means a direct connection), with the user's or the given
    /// credentials.
    /// </summary>
    public static class LiveProjectProxy
    {
        /// <summary>
        /// Nothing is cached. A caller that keeps the returned object will not see later setting
        /// changes until it reads the property again.
        /// </summary>
        public static IWebProxy Proxy
        {
            get
            {
                Settings s = Settings.Default;
                IWebProxy proxy;
                // Automatic detection takes precedence: when it is set, ProxyUrl, ProxyPort and
                // ProxyBypassLocal are ignored.
                if (s.ProxyAutomaticallyDetect)
                {
                    proxy = WebRequest.GetSystemWebProxy();
                }
                else if (string.IsNullOrEmpty(s.ProxyUrl))
                {
                    // An empty address gives a WebProxy with no address, which means a direct
                    // connection. This branch returns before the credential step below, so no
                    // credentials are attached in this case.
                    return new WebProxy();
                }
                else
                {
                    // With this constructor the address is taken as a host name and combined with
                    // the port setting.
                    WebProxy webProxy = new WebProxy(s.ProxyUrl, s.ProxyPort);
                    webProxy.BypassProxyOnLocal = s.ProxyBypassLocal;
                    proxy = webProxy;
                }
                // Default credentials win over a user name. With neither set, Credentials is left
                // as the proxy was created.
                if (s.ProxyUseDefaultCredentials)
                    proxy.Credentials = CredentialCache.DefaultCredentials;
                else if (!string.IsNullOrEmpty(s.ProxyUsername))
                    proxy.Credentials = new NetworkCredential(s.ProxyUsername, s.ProxyPassword, s.ProxyDomain);
                return proxy;
            }
        }

        /// <summary>
        /// Lets the user change the proxy settings; they are saved and used from then on.
        /// </summary>
        public static void ConfigureProxy(Form owner)
        {
            using (ProxySettingsDialog dialog = new ProxySettingsDialog())
            {
                // Save has already run from the OK button's Click handler by the time ShowDialog
                // returns OK, so the settings are updated in memory here and only need persisting.
                if (dialog.ShowDialog(owner) == DialogResult.OK)
                {
                    DashboardController.SaveSettings();
                    // Runs only after a save, so Cancel leaves the downloader library's proxy as
                    // it was.
                    DownloaderLibrary.ConfigurationSettings.Proxy = Proxy;
                }
            }
        }

        /// <summary>
        /// The layout is built in code with fixed pixel positions, and the fields are loaded from
        /// Settings.Default when the dialog is constructed.
        /// </summary>
        private class ProxySettingsDialog : Form
        {
            private CheckBox detectCheckBox = new CheckBox();
            private TextBox urlTextBox = new TextBox();
            private NumericUpDown portUpDown = new NumericUpDown();
            private CheckBox bypassCheckBox = new CheckBox();
            private CheckBox defaultCredentialsCheckBox = new CheckBox();
            private TextBox userTextBox = new TextBox();
            private TextBox passwordTextBox = new TextBox();
            private TextBox domainTextBox = new TextBox();

            public ProxySettingsDialog()
            {
                Settings s = Settings.Default;
                Text = "Proxy Settings";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                StartPosition = FormStartPosition.CenterParent;
                ClientSize = new Size(360, 270);

                detectCheckBox.Text = "Detect the proxy settings automatically";
                detectCheckBox.Checked = s.ProxyAutomaticallyDetect;
                // Both check boxes re-run UpdateState when toggled, so the enabled fields always
                // follow their current state.
                detectCheckBox.CheckedChanged += delegate { UpdateState(); };
                detectCheckBox.SetBounds(12, 12, 330, 20);
                Add("Address:", urlTextBox, 42, s.ProxyUrl);
                portUpDown.Maximum = 65535;
                // NumericUpDown throws when Value is outside Minimum..Maximum (0..65535 here), so
                // the stored port is clamped first. For example, a stored 70000 shows as 65535,
                // and -1 shows as 0.
                portUpDown.Value = Math.Max(0, Math.Min(65535, s.ProxyPort));
                // Passing null text keeps Add from overwriting the value set just above.
                Add("Port:", portUpDown, 70, null);
                bypassCheckBox.Text = "Bypass the proxy for local addresses";
                bypassCheckBox.Checked = s.ProxyBypassLocal;
                bypassCheckBox.SetBounds(100, 96, 250, 20);
                defaultCredentialsCheckBox.Text = "Log on as the current Windows user";
                defaultCredentialsCheckBox.Checked = s.ProxyUseDefaultCredentials;
                defaultCredentialsCheckBox.CheckedChanged += delegate { UpdateState(); };
                defaultCredentialsCheckBox.SetBounds(12, 124, 330, 20);
                Add("User name:", userTextBox, 152, s.ProxyUsername);
                Add("Password:", passwordTextBox, 180, s.ProxyPassword);
                passwordTextBox.UseSystemPasswordChar = true;
                Add("Domain:", domainTextBox, 208, s.ProxyDomain);

                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(184, 238, 80, 24);
                // Click runs before the dialog closes, and pressing Enter also raises Click
                // through AcceptButton. Either way, Save runs before ShowDialog returns OK.
                ok.Click += delegate { Save(); };
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(270, 238, 80, 24);
                Controls.AddRange(new Control[] { detectCheckBox, bypassCheckBox, defaultCredentialsCheckBox, ok, cancel });
                AcceptButton = ok;
                // Escape or Cancel closes the dialog without calling Save, so no setting changes.
                CancelButton = cancel;
                // Needed once here, because the initial Checked values were set before the
                // CheckedChanged handlers could react to them.
                UpdateState();
            }

            /// <summary>
            /// Puts a caption at x 12 and the control at x 100 on the same row. The caption sits 3
            /// pixels lower to line up with the control's text. A null text leaves the control's
            /// own value untouched.
            /// </summary>
            private void Add(string label, Control control, int top, string text)
            {
                Label l = new Label();
                l.Text = label;
                l.SetBounds(12, top + 3, 85, 20);
                control.SetBounds(100, top, 250, 20);
                if (text != null)
                    control.Text = text;
                Controls.Add(l);
                Controls.Add(control);
            }

            private void UpdateState()
            {
                // Fields are only disabled, never cleared, so their values are kept and still
                // saved.
                bool manual = !detectCheckBox.Checked;
                urlTextBox.Enabled = portUpDown.Enabled = bypassCheckBox.Enabled = manual;
                bool credentials = !defaultCredentialsCheckBox.Checked;
                userTextBox.Enabled = passwordTextBox.Enabled = domainTextBox.Enabled = credentials;
            }

            private void Save()
            {
                Settings s = Settings.Default;
                s.ProxyAutomaticallyDetect = detectCheckBox.Checked;
                // Trimmed so that an address of only spaces counts as empty, which Proxy treats as
                // a direct connection. User name, password and domain are stored exactly as typed.
                s.ProxyUrl = urlTextBox.Text.Trim();
                s.ProxyPort = (int)portUpDown.Value;
                s.ProxyBypassLocal = bypassCheckBox.Checked;
                s.ProxyUseDefaultCredentials = defaultCredentialsCheckBox.Checked;
                s.ProxyUsername = userTextBox.Text;
                s.ProxyPassword = passwordTextBox.Text;
                s.ProxyDomain = domainTextBox.Text;
            }
        }
    }
}
