/*
 * Shows a legend that maps bug states to colours. Three read-only text boxes bind their back
 * colours to application settings, so changing those settings recolours an open dialog. The OK
 * button returns DialogResult.OK and closes the form.
 */
using System;
using System.Windows.Forms;

namespace DashBoard
{
	public class BugzillaLegendDialog : Form
	{
		private System.ComponentModel.IContainer components = null;
		private TextBox TBComplete;
		private TextBox TBDelayed;
		private TextBox TBOnTime;
		private Button button1;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TBComplete = new System.Windows.Forms.TextBox();
			this.TBDelayed = new System.Windows.Forms.TextBox();
			this.TBOnTime = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// TBComplete
			// 
			this.TBComplete.BackColor = global::DashBoard.Properties.Settings.Default.TaskCompletedColor;
			this.TBComplete.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "TaskCompletedColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.TBComplete.Location = new System.Drawing.Point(12, 109);
			this.TBComplete.Multiline = true;
			this.TBComplete.Name = "TBComplete";
			this.TBComplete.ReadOnly = true;
			this.TBComplete.Size = new System.Drawing.Size(267, 63);
			this.TBComplete.TabIndex = 5;
			this.TBComplete.TabStop = false;
			this.TBComplete.Text = "Bug is \r\nRESOLVED + \r\nFIXED or WONTFIX or DUPLICATE or WORKSFORME or INVALID\r\n";
			// 
			// TBDelayed
			// 
			this.TBDelayed.BackColor = global::DashBoard.Properties.Settings.Default.TaskLateColor;
			this.TBDelayed.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "TaskLateColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.TBDelayed.Location = new System.Drawing.Point(12, 68);
			this.TBDelayed.Multiline = true;
			this.TBDelayed.Name = "TBDelayed";
			this.TBDelayed.ReadOnly = true;
			this.TBDelayed.Size = new System.Drawing.Size(267, 35);
			this.TBDelayed.TabIndex = 4;
			this.TBDelayed.TabStop = false;
			this.TBDelayed.Text = "Bug is\r\nNEW or ASSIGNED";
			// 
			// TBOnTime
			// 
			this.TBOnTime.BackColor = global::DashBoard.Properties.Settings.Default.TaskOnTimeColor;
			this.TBOnTime.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "TaskOnTimeColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.TBOnTime.Location = new System.Drawing.Point(12, 12);
			this.TBOnTime.Multiline = true;
			this.TBOnTime.Name = "TBOnTime";
			this.TBOnTime.ReadOnly = true;
			this.TBOnTime.Size = new System.Drawing.Size(267, 50);
			this.TBOnTime.TabIndex = 3;
			this.TBOnTime.TabStop = false;
			this.TBOnTime.Text = "Bug is\r\nRESOLVED +\r\nLATER";
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(205, 180);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 6;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// BugzillaLegendDialog
			// 
			this.ClientSize = new System.Drawing.Size(292, 215);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.TBComplete);
			this.Controls.Add(this.TBDelayed);
			this.Controls.Add(this.TBOnTime);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "BugzillaLegendDialog";
			this.Text = "LiveProject Bugzilla Legend";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public BugzillaLegendDialog()
		{
			InitializeComponent();
			// Runs after InitializeComponent, so the form already holds all its controls when
			// passed in.
			ObraRo.GraphicsServices.FixScaling(this);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
