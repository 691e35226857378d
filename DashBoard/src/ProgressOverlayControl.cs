using System;
using System.Windows.Forms;
using System.Drawing;

namespace DashBoard
{
    /// <summary>
    /// class for dispalying a progress pop up box over a control
    /// e.g. ProgressOverlayControl progress = new ProgressOverlayControl();
    /// progress.AnchorTo(this); // parent control
    /// progress.MainText = "Downloading data from " + bugzillaDataFileName;
    /// progress.cancelButton.Click += new EventHandler(CancelProgress_Click);
    /// progress.BringToFront();
    /// this.Parent.Controls.Add(progress);
    /// </summary>
    public partial class ProgressOverlayControl : UserControl
    {
        String mainText = string.Empty;
        String secondaryText = string.Empty;

        /// <summary>
        /// constructor
        /// </summary>
        public ProgressOverlayControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// keep aligned to the right edge of parent control
        /// </summary>
        void ProgressOverlayControl_Resize(object sender, EventArgs e)
        {
            // Only when anchored right and parented, x is the parent width minus this control's
            // width, so the right edge stays flush as AutoSize grows or shrinks it. For example, a
            // parent 600 wide and a control 148 wide give x = 452.
            if ((Anchor & AnchorStyles.Right) == AnchorStyles.Right && Parent != null)
                Location = new Point(
                    Parent.Size.Width - Size.Width,
                    Location.Y);
        }

        /// <summary>
        /// Main progress text
        /// </summary>
        public string MainText
        {
            set
            {
                // keep the full for repeatedly changing secondary text
                mainText = value;
                // The label always has two lines, and with empty secondary text the second line is
                // blank.
                textLabel.Text = mainText + Environment.NewLine + secondaryText;
            }
        }

        /// <summary>
        /// seconday progress text
        /// </summary>
        public string SecondaryText
        {
            set
            {
                // keep the full for repeatedly changing secondary text
                secondaryText = value;
                // The stored main text is reused so each secondary update keeps the first line.
                textLabel.Text = mainText + Environment.NewLine + secondaryText;
            }
        }

        /// <summary>
        /// enables or disables the cancel button
        /// </summary>
        public bool IsCancelAllowed
        {
            set
            {
                cancelButton.Enabled = value;
            }
        }
    }
}
