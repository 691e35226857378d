/*
 * Shows one alert as a top-most notice near the bottom-right corner of the primary screen and
 * closes it on a timer, a click or the close button. The timer starts when the form loads and
 * restarts each time the mouse leaves the alert. Hovering stops it, so the notice stays while the
 * mouse rests on it. Callers tell the endings apart by NotificationClickedEvent and UserClosed;
 * both stay unset when the timer closes the form.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using DashBoard.Properties;

namespace DashBoard
{
    /// <summary>
    /// A notice in the corner above the taskbar holding an alert control. It closes by itself
    /// after TimeOut milliseconds (unless ShowUntilClosed or the mouse rests on it); clicking the
    /// alert raises NotificationClickedEvent, and the close button sets UserClosed.
    /// </summary>
    public class NotifyForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel alertPanel;
        private Label closeLabel;
        private Timer closeTimer;

        private AlertBaseControl alertControl;
        /// <summary>
        /// Starts from the alert duration setting and can be changed before the form is shown.
        /// </summary>
        private int timeOut = Settings.Default.AlertDuration;
        private bool showUntilClosed = false;
        private bool userClosed = false;

        public event EventHandler NotificationClickedEvent;

        public NotifyForm()
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            this.Opacity = Settings.Default.AlertOpacity;
        }

        public AlertBaseControl AlertControl
        {
            get { return alertControl; }
            // The old control's handlers are removed and the control is taken off the panel before
            // the new one is added, so a replaced control no longer clicks or holds this form
            // open.
            set
            {
                if (alertControl != null)
                {
                    alertControl.MouseClick -= new MouseEventHandler(alertControl_MouseClick);
                    alertControl.MouseEnter -= new EventHandler(alert_MouseEnter);
                    alertControl.MouseLeave -= new EventHandler(alert_MouseLeave);
                    this.alertPanel.Controls.Remove(alertControl);
                }
                alertControl = value;
                if (alertControl != null)
                {
                    alertControl.Location = new Point(0, 0);
                    alertControl.MouseClick += new MouseEventHandler(alertControl_MouseClick);
                    alertControl.MouseEnter += new EventHandler(alert_MouseEnter);
                    alertControl.MouseLeave += new EventHandler(alert_MouseLeave);
                    this.alertPanel.Controls.Add(alertControl);
                }
            }
        }

        /// <summary>
        /// How long the notice stays, in milliseconds.
        /// </summary>
        public int TimeOut
        {
            get { return timeOut; }
            // Read when the form loads and again each time the mouse leaves the alert, so a change
            // after showing applies from the next mouse leave.
            set { timeOut = value; }
        }

        public bool ShowUntilClosed
        {
            get { return showUntilClosed; }
            set { showUntilClosed = value; }
        }

        /// <summary>
        /// True when the user closed the notice with its close button.
        /// </summary>
        public bool UserClosed
        {
            get { return userClosed; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Sits 8 pixels inside the working area. For example, with a 1920×1040 area and a
            // 366×146 form, the location is (1546, 886).
            this.Location = new Point(area.Right - this.Width - 8, area.Bottom - this.Height - 8);
            if (Settings.Default.AlertSound)
            {
                SystemSounds.Asterisk.Play();
            }
            StartCloseTimer();
        }

        private void StartCloseTimer()
        {
            // No timer runs for a notice shown until closed, or for a time-out of zero or less,
            // which Timer.Interval would not accept.
            if (showUntilClosed || timeOut <= 0)
                return;
            this.closeTimer.Interval = timeOut;
            // Restarting after a stop counts the full time-out again, not what was left.
            this.closeTimer.Start();
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            // Stopped so the timer cannot tick again while the form closes.
            this.closeTimer.Stop();
            this.Close();
        }

        private void alert_MouseEnter(object sender, EventArgs e)
        {
            // Kept while the user looks at it.
            this.closeTimer.Stop();
        }

        private void alert_MouseLeave(object sender, EventArgs e)
        {
            StartCloseTimer();
        }

        private void alertControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Subscribers run before the form closes. UserClosed stays false, so a click reads
            // like a timeout unless the event is handled.
            if (NotificationClickedEvent != null)
            {
                NotificationClickedEvent(this, EventArgs.Empty);
            }
            this.Close();
        }

        private void closeLabel_Click(object sender, EventArgs e)
        {
            // Set before closing so closing handlers already see it.
            userClosed = true;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.alertPanel = new System.Windows.Forms.Panel();
            this.closeLabel = new System.Windows.Forms.Label();
            this.closeTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // alertPanel
            // 
            this.alertPanel.Location = new System.Drawing.Point(8, 22);
            this.alertPanel.Name = "alertPanel";
            this.alertPanel.Size = new System.Drawing.Size(344, 90);
            this.alertPanel.TabIndex = 0;
            // 
            // closeLabel
            // 
            this.closeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeLabel.Location = new System.Drawing.Point(336, 2);
            this.closeLabel.Name = "closeLabel";
            this.closeLabel.Size = new System.Drawing.Size(18, 18);
            this.closeLabel.TabIndex = 1;
            this.closeLabel.Text = "X";
            this.closeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.closeLabel.Click += new System.EventHandler(this.closeLabel_Click);
            // 
            // closeTimer
            // 
            this.closeTimer.Tick += new System.EventHandler(this.closeTimer_Tick);
            // 
            // NotifyForm
            // 
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(360, 120);
            this.Controls.Add(this.closeLabel);
            this.Controls.Add(this.alertPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NotifyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "LiveProject";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
