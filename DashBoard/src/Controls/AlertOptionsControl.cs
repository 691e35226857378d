/*
 * Lets the user set how long alerts stay up, how opaque they are and whether they play a sound.
 * The constructor copies the stored settings into the controls, and each control change calls
 * SomethingChanged. OnApplyChangesEvent writes the control values back to the settings before
 * running the base handler.
 */
using System;
using System.Windows.Forms;
using DashBoard.Properties;


namespace DashBoard.Controls
{
    public partial class AlertOptionsControl : SetupBaseControl
    {
        public AlertOptionsControl()
        {
            InitializeComponent();
            //---------------------------------------
            // Wire up help for this control.
            //---------------------------------------
            helpProvider1.SetHelpKeyword(this, "OptionAlerts.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            // The stored duration is in milliseconds, while the track bar counts seconds from 3 to
            // 20; integer division truncates, so 5500 shows as 5.
            durationTrackBar.Value = Settings.Default.AlertDuration / 1000;

            // The stored opacity is a fraction, so 0.8 becomes 80 on the 20 to 100 scale.
            OpacityTrackbar.Value = (int)(Settings.Default.AlertOpacity * 100);

            alertSoundCheckBox.Checked = DashBoard.Properties.Settings.Default.AlertSound;
        }

        protected override void OnApplyChangesEvent()
        {
            // This reverses the constructor's scaling: 5 seconds is saved as 5000 and 80 as 0.8.
            Properties.Settings.Default.AlertDuration = durationTrackBar.Value * 1000;
            Properties.Settings.Default.AlertOpacity = OpacityTrackbar.Value / 100.0;
            Properties.Settings.Default.AlertSound = alertSoundCheckBox.Checked;

            base.OnApplyChangesEvent();
        }


        private void durationTrackBar_ValueChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        private void OpacityTrackbar_ValueChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        private void alertSoundCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }
    }
}
