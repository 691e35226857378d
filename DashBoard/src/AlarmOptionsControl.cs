/*
 * Loads the alarm and local file check options into the panel's controls, tracks edits to them,
 * and writes them back when changes are applied. The constructor copies values from the
 * AlarmTransactionForm instance and from application settings into the controls, then sets which
 * controls are enabled. Every change handler calls SomethingChanged, and the parent checkbox
 * handlers also repeat the constructor's enable rules so that dependent controls follow them.
 * OnApplyChangesEvent pushes the control values to the alarm form, the settings and the
 * ResourceWatcher, then passes on to the base class. The clear button acts at once instead of
 * waiting for apply.
 */
using System;
using System.Windows.Forms;
using Dundas.Charting.WinControl;

namespace DashBoard
{
    /// <summary>
    /// Set up control to allow the user to configure how often suggestions are checked
    /// for and whether to show alert dialogues.
    /// </summary>
    public partial class AlarmOptionsControl : SetupBaseControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AlarmOptionsControl()
        {
            // The handlers are attached inside InitializeComponent. Any assignment below that
            // changes a control's value therefore raises its handler and calls SomethingChanged
            // during construction.
            InitializeComponent();

            //help
            helpProvider1.SetHelpKeyword(this, "OptionAlarms.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            // Without an alarm form instance, the suggestion controls keep their designer
            // defaults: unchecked, and a 1 minute interval.
            if (AlarmTransactionForm.Instance != null)
            {
                transactionAlarmCheckBox.Checked = AlarmTransactionForm.Instance.TransactionAlarm;
                // The timeout is held in milliseconds and is turned into whole minutes by integer
                // division, so 150000 becomes 2. The result must lie within the control's range of
                // 1 to 100, since the designer sets only Minimum and 100 is the default Maximum.
                // Outside that range, setting Value throws.
                transactionNumericUpDown.Value = AlarmTransactionForm.Instance.PollTransactionsTimeout / 60000;
                showTransactionAlertCheckBox.Checked = AlarmTransactionForm.Instance.ShowNewTransactionAlert;
            }
            // The interval and the alert option only matter while polling is on, so they are
            // enabled and disabled with it.
            transactionNumericUpDown.Enabled = transactionAlarmCheckBox.Checked;
            showTransactionAlertCheckBox.Enabled = transactionAlarmCheckBox.Checked;
            showPendingChangesIconCheckBox.Checked = DashBoard.Properties.Settings.Default.ShowPendingChangesIcon;
            showSuggestionSentNoteCheckBox.Checked = DashBoard.Properties.Settings.Default.ShowTransactionSentNote;

            showLocalChangeAlertCheckBox.Checked = DashBoard.Properties.Settings.Default.ShowLocalFileChangedAlert;
            checkChangesOnlyAtStartupCheckBox.Checked = DashBoard.Properties.Settings.Default.CheckLocalFileChangesOnlyAtStartup;
            checkChangesEveryCheckBox.Checked = DashBoard.Properties.Settings.Default.CheckLocalFileChangesOnlyEveryXDays;
            // The stored day count must lie between 1 and 31, the range set in the designer, or
            // setting Value throws.
            checkEveryXDaysNumericUpDown.Value = DashBoard.Properties.Settings.Default.CheckLocalFileChangesEveryXDays;
            checkChangesOnlyAtStartupCheckBox.Enabled = showLocalChangeAlertCheckBox.Checked;
            checkChangesEveryCheckBox.Enabled = showLocalChangeAlertCheckBox.Checked;
            // The day count and its label follow only the every-X-days checkbox, not the
            // show-alert checkbox that disables that checkbox.
            checkEveryXDaysNumericUpDown.Enabled = checkChangesEveryCheckBox.Checked;
            daysLabel.Enabled = checkChangesEveryCheckBox.Checked;
            clearIgnoredLabel.Enabled = showLocalChangeAlertCheckBox.Checked;
            clearIgnoredButton.Enabled = showLocalChangeAlertCheckBox.Checked;
        }

        protected override void OnApplyChangesEvent()
        {
            //apply changes
            if (AlarmTransactionForm.Instance != null)
            {
                AlarmTransactionForm.Instance.ShowNewTransactionAlert = showTransactionAlertCheckBox.Checked;
                AlarmTransactionForm.Instance.TransactionAlarm = transactionAlarmCheckBox.Checked;
                // Minutes are turned back into milliseconds, so 5 minutes gives 300000.
                AlarmTransactionForm.Instance.PollTransactionsTimeout = (int)(transactionNumericUpDown.Value * 60000);
            }
            if (DashboardOrganiserForm.Instance != null)
            {
                DashboardOrganiserForm.Instance.SetTrayEnvelopeIcon();
            }

            //set new settings
            DashBoard.Properties.Settings.Default.ShowPendingChangesIcon = showPendingChangesIconCheckBox.Checked;

            DashBoard.Properties.Settings.Default.ShowLocalFileChangedAlert = showLocalChangeAlertCheckBox.Checked;
            DashBoard.Properties.Settings.Default.CheckLocalFileChangesOnlyAtStartup = checkChangesOnlyAtStartupCheckBox.Checked;

            DashBoard.Properties.Settings.Default.ShowTransactionSentNote = showSuggestionSentNoteCheckBox.Checked;

            if (ResourceWatcher.Instance != null)
            {
                // Both day settings are written, and the watcher is notified through
                // CheckForChangesEveryXDaysChanged, only when the count or the flag differs from
                // what is stored. When no watcher instance exists, neither setting is updated
                // here.
                if (DashBoard.Properties.Settings.Default.CheckLocalFileChangesEveryXDays != (int)checkEveryXDaysNumericUpDown.Value || 
                    DashBoard.Properties.Settings.Default.CheckLocalFileChangesOnlyEveryXDays != checkChangesEveryCheckBox.Checked)
                {
                    DashBoard.Properties.Settings.Default.CheckLocalFileChangesEveryXDays = (int)checkEveryXDaysNumericUpDown.Value;
                    DashBoard.Properties.Settings.Default.CheckLocalFileChangesOnlyEveryXDays = checkChangesEveryCheckBox.Checked;
                    ResourceWatcher.Instance.CheckForChangesEveryXDaysChanged();
                }
            }

            //base does apply and clear changed bool
            base.OnApplyChangesEvent();
        }

        private void showTransactionAlertCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        /// <summary>
        /// Applies the same enable rule as the constructor when the user toggles polling.
        /// </summary>
        private void transactionAlarmCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            transactionNumericUpDown.Enabled = transactionAlarmCheckBox.Checked;
            showTransactionAlertCheckBox.Enabled = transactionAlarmCheckBox.Checked;
            SomethingChanged();
        }

        private void transactionNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        /// <summary>
        /// Reapplies the constructor's enable rules for the file check group. The day count's
        /// enabled state is taken from the every-X-days checkbox.
        /// </summary>
        private void showLocalChangeAlertCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            checkChangesOnlyAtStartupCheckBox.Enabled = showLocalChangeAlertCheckBox.Checked;
            checkChangesEveryCheckBox.Enabled = showLocalChangeAlertCheckBox.Checked;
            checkEveryXDaysNumericUpDown.Enabled = checkChangesEveryCheckBox.Checked;
            daysLabel.Enabled = checkChangesEveryCheckBox.Checked;
            clearIgnoredLabel.Enabled = showLocalChangeAlertCheckBox.Checked;
            clearIgnoredButton.Enabled = showLocalChangeAlertCheckBox.Checked;
            SomethingChanged();
        }

        private void checkChangesOnlyAtStartupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        private void checkChangesEveryCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            checkEveryXDaysNumericUpDown.Enabled = checkChangesEveryCheckBox.Checked;
            daysLabel.Enabled = checkChangesEveryCheckBox.Checked;
            SomethingChanged();
        }

        private void checkEveryXDaysNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        /// <summary>
        /// Clears the watcher's ignored files immediately, and does nothing when no watcher exists.
        /// It does not go through SomethingChanged or OnApplyChangesEvent.
        /// </summary>
        private void clearIgnoredButton_Click(object sender, EventArgs e)
        {
            if (ResourceWatcher.Instance != null)
            {
                ResourceWatcher.Instance.ClearIgnoredFiles();
            }
        }

        private void showPendingChangesIconCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        private void showSuggestionSentNoteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }
    }
}
