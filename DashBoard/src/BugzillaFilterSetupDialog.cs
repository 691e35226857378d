/*
 * Shows a BugzillaFilterControl in a modal form, with the control inside a docked, auto-scrolling
 * panel above a 40-pixel strip holding OK and Cancel. The static Edit creates the form, shows it,
 * and reads the filter back from the control before the using block disposes the form.
 */
using System.Drawing;
using System.Windows.Forms;

using DashBoard.Controls;

namespace DashBoard
{
    /// <summary>
    /// Edits a Bugzilla filter in a BugzillaFilterControl, with OK and Cancel.
    /// </summary>
    public class BugzillaFilterSetupDialog : Form
    {
        private BugzillaFilterControl filterControl;
        private Panel scrollPanel;
        private Panel buttonPanel;
        private Button OKButton;
        private Button CancelButton1;

        public BugzillaFilterSetupDialog(BugzillaFilter filter)
        {
            // The control is built first because its width and height decide where the buttons go
            // and how big the client area is.
            filterControl = new BugzillaFilterControl(filter);
            scrollPanel = new Panel();
            buttonPanel = new Panel();
            OKButton = new Button();
            CancelButton1 = new Button();
            SuspendLayout();
            scrollPanel.Dock = DockStyle.Fill;
            scrollPanel.AutoScroll = true;
            scrollPanel.Controls.Add(filterControl);
            OKButton.Text = "OK";
            OKButton.DialogResult = DialogResult.OK;
            OKButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // OK sits 170 pixels and Cancel 85 pixels left of the control's right edge. With the
            // Right anchor, both keep that gap when the form is resized.
            OKButton.Location = new Point(filterControl.Width - 170, 8);
            CancelButton1.Text = "Cancel";
            CancelButton1.DialogResult = DialogResult.Cancel;
            CancelButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CancelButton1.Location = new Point(filterControl.Width - 85, 8);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 40;
            buttonPanel.Width = filterControl.Width;
            buttonPanel.Controls.Add(OKButton);
            buttonPanel.Controls.Add(CancelButton1);
            AcceptButton = OKButton;
            CancelButton = CancelButton1;
            // The width adds a scroll bar's width so a vertical scroll bar does not cover the
            // control. The height is the control plus the buttons, capped at the primary screen's
            // working height less 60. Example: a 900-high control with 40 for the buttons on a
            // 768-high working area gives 708, and the panel scrolls the rest.
            ClientSize = new Size(filterControl.Width + SystemInformation.VerticalScrollBarWidth, System.Math.Min(filterControl.Height + buttonPanel.Height, Screen.PrimaryScreen.WorkingArea.Height - 60));
            // Docking lays out the last-added control first. Adding the fill panel before the
            // bottom panel therefore gives the buttons the bottom 40 pixels and the scroll panel
            // what is left.
            Controls.Add(scrollPanel);
            Controls.Add(buttonPanel);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Bugzilla filter setup";
            Icon = ApplicationIcons.favicon;
            ResumeLayout(false);
        }

        /// <summary>
        /// The filter with the criteria on screen, or null when the user cancelled.
        /// </summary>
        public static BugzillaFilter Edit(BugzillaFilter filter)
        {
            using (BugzillaFilterSetupDialog dlg = new BugzillaFilterSetupDialog(filter))
            {
                // Any result other than OK returns null, including Escape through CancelButton and
                // closing from the title bar.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return null;
                return dlg.filterControl.Filter;
            }
        }
    }
}
