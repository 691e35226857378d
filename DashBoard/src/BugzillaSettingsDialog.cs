using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Edits the settings of a Bugzilla account (time stamps and date format). The edits are made
    /// on a copy and written into the account's settings only when the user presses OK.
    /// </summary>
    public class BugzillaSettingsDialog : ObjectEditDialog
    {
        private readonly BugzillaSettings settings;
        private readonly BugzillaSettings edited;

        public BugzillaSettingsDialog(BugzillaSettings settings)
            : this(settings, (BugzillaSettings)settings.Clone())
        {
        }

        private BugzillaSettingsDialog(BugzillaSettings settings, BugzillaSettings edited)
            : base(edited, "Bugzilla settings")
        {
            this.settings = settings;
            this.edited = edited;
            Icon = ApplicationIcons.favicon;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                settings.CopyFrom(edited);
            base.OnFormClosed(e);
        }
    }
}
