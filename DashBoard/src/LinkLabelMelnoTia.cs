using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// A link to a page of the online help: MelnoTiaHelpURL is a help page name or a full address.
    /// With LaunchBrowser the link opens the address in the web browser itself; otherwise the
    /// control holding it handles the click.
    /// </summary>
    public class LinkLabelMelnoTia : LinkLabel
    {
        private string melnoTiaHelpURL = string.Empty;
        private bool launchBrowser = true;

        [DefaultValue("")]
        public string MelnoTiaHelpURL
        {
            get { return melnoTiaHelpURL; }
            set { melnoTiaHelpURL = value == null ? string.Empty : value; }
        }

        [DefaultValue(true)]
        public bool LaunchBrowser
        {
            get { return launchBrowser; }
            set { launchBrowser = value; }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            if (launchBrowser && melnoTiaHelpURL.Length > 0)
            {
                CommonFunctions.LaunchURL(melnoTiaHelpURL);
            }
            base.OnLinkClicked(e);
        }
    }
}
