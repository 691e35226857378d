/*
 * Shows and returns the detached viewer's window options. The host calls Initialize with the
 * current values, shows the control, and after OK reads GetAlwaysOnTop and GetOpacity. Opacity is
 * held as a whole percent on the track bar, so it is always limited to the bar's 20–100 range.
 */
using System;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// The window options of a detached viewer (always on top, opacity). Its tab pages are shown
    /// in the viewer's configure dialog; MonitorForm reads the values back after OK.
    /// </summary>
    public class MonitorFormSetupControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public TabControl tabControl1;
        private TabPage windowTabPage;
        private CheckBox alwaysOnTopCheckBox;
        private Label opacityLabel;
        private TrackBar opacityTrackBar;
        private Label opacityValueLabel;

        public MonitorFormSetupControl()
        {
            InitializeComponent();
        }

        public void Initialize(bool alwaysOnTop, double opacity)
        {
            alwaysOnTopCheckBox.Checked = alwaysOnTop;
            // The fraction becomes a percent and is clamped into the bar's range. For example, 0.1
            // gives 10, which is raised to 20, and 1.5 gives 150, which is cut to 100.
            opacityTrackBar.Value = Math.Max(opacityTrackBar.Minimum, Math.Min(opacityTrackBar.Maximum, (int)Math.Round(opacity * 100)));
            // The label is refreshed here directly because ValueChanged is not raised when the
            // value stays the same, such as the designer's 100.
            opacityTrackBar_ValueChanged(this, EventArgs.Empty);
        }

        public bool GetAlwaysOnTop()
        {
            return alwaysOnTopCheckBox.Checked;
        }

        /// <summary>
        /// Between 0.2 and 1, so the window never becomes invisible.
        /// </summary>
        public double GetOpacity()
        {
            // Each track bar step is one percent, so 73 gives 0.73.
            return opacityTrackBar.Value / 100.0;
        }

        private void opacityTrackBar_ValueChanged(object sender, EventArgs e)
        {
            opacityValueLabel.Text = opacityTrackBar.Value + "%";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.windowTabPage = new System.Windows.Forms.TabPage();
            this.alwaysOnTopCheckBox = new System.Windows.Forms.CheckBox();
            this.opacityLabel = new System.Windows.Forms.Label();
            this.opacityTrackBar = new System.Windows.Forms.TrackBar();
            this.opacityValueLabel = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.windowTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opacityTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.windowTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 0;
            // 
            // windowTabPage
            // 
            this.windowTabPage.Controls.Add(this.alwaysOnTopCheckBox);
            this.windowTabPage.Controls.Add(this.opacityLabel);
            this.windowTabPage.Controls.Add(this.opacityTrackBar);
            this.windowTabPage.Controls.Add(this.opacityValueLabel);
            this.windowTabPage.Name = "windowTabPage";
            this.windowTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.windowTabPage.TabIndex = 0;
            this.windowTabPage.Text = "Window";
            this.windowTabPage.UseVisualStyleBackColor = true;
            // 
            // alwaysOnTopCheckBox
            // 
            this.alwaysOnTopCheckBox.AutoSize = true;
            this.alwaysOnTopCheckBox.Location = new System.Drawing.Point(16, 16);
            this.alwaysOnTopCheckBox.Name = "alwaysOnTopCheckBox";
            this.alwaysOnTopCheckBox.TabIndex = 0;
            this.alwaysOnTopCheckBox.Text = "Keep this viewer window on top of other windows";
            this.alwaysOnTopCheckBox.UseVisualStyleBackColor = true;
            // 
            // opacityLabel
            // 
            this.opacityLabel.AutoSize = true;
            this.opacityLabel.Location = new System.Drawing.Point(16, 52);
            this.opacityLabel.Name = "opacityLabel";
            this.opacityLabel.TabIndex = 1;
            this.opacityLabel.Text = "Window opacity:";
            // 
            // opacityTrackBar
            // 
            this.opacityTrackBar.LargeChange = 10;
            this.opacityTrackBar.Location = new System.Drawing.Point(110, 46);
            this.opacityTrackBar.Maximum = 100;
            this.opacityTrackBar.Minimum = 20;
            this.opacityTrackBar.Name = "opacityTrackBar";
            this.opacityTrackBar.Size = new System.Drawing.Size(200, 45);
            this.opacityTrackBar.SmallChange = 5;
            this.opacityTrackBar.TabIndex = 2;
            this.opacityTrackBar.TickFrequency = 10;
            this.opacityTrackBar.Value = 100;
            this.opacityTrackBar.ValueChanged += new System.EventHandler(this.opacityTrackBar_ValueChanged);
            // 
            // opacityValueLabel
            // 
            this.opacityValueLabel.AutoSize = true;
            this.opacityValueLabel.Location = new System.Drawing.Point(316, 52);
            this.opacityValueLabel.Name = "opacityValueLabel";
            this.opacityValueLabel.TabIndex = 3;
            this.opacityValueLabel.Text = "100%";
            // 
            // MonitorFormSetupControl
            // 
            this.Controls.Add(this.tabControl1);
            this.Name = "MonitorFormSetupControl";
            this.Size = new System.Drawing.Size(400, 300);
            this.tabControl1.ResumeLayout(false);
            this.windowTabPage.ResumeLayout(false);
            this.windowTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opacityTrackBar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
