/*
 * Shows a read-only legend dialog. Text boxes colored from the application settings explain task
 * and change states, corner-marked boxes explain edit-rule colors, and a Gantt legend control
 * lists the bar styles passed in through Initialize. Callers construct the dialog, call Initialize
 * with the style list, and then show it. The OK button closes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using LiveProjectClassLibrary;
using ObraRo;

namespace DashBoard
{
	public class TransactionLegendDialog : System.Windows.Forms.Form
	{

        #region Members
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox TBOnTime;
		private System.Windows.Forms.TextBox TBDelayed;
		private System.Windows.Forms.TextBox TBComplete;
		/// <summary>
		/// Unlike the on-time, delayed, complete and conflict boxes, this box and the accept,
		/// reject and error boxes are not data-bound. They take their color once at construction,
		/// so later settings changes do not recolor them.
		/// </summary>
		private System.Windows.Forms.TextBox TBUnresolved;
		private System.Windows.Forms.TextBox TBAccept;
		private System.Windows.Forms.TextBox TBReject;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TextBox TBError;
        private DashBoard.CustomGantt.GanttLegendControl ganttLegendControl1;
        private System.Windows.Forms.Label label1;
        #endregion

        public TransactionLegendDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Called after InitializeComponent, once every control exists.
            GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>		
        #region Dispose
        protected override void Dispose( bool disposing )
		{
            // components owns the tooltip, so disposing it releases the tooltip together with the
            // form.
            if (disposing && this.components != null)
                this.components.Dispose();
			base.Dispose( disposing );
		}
        #endregion
            

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        #region InitializeComponent
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionLegendDialog));
            this.button1 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.TBConflict = new System.Windows.Forms.TextBox();
            this.TBError = new System.Windows.Forms.TextBox();
            this.TBReject = new System.Windows.Forms.TextBox();
            this.TBAccept = new System.Windows.Forms.TextBox();
            this.TBUnresolved = new System.Windows.Forms.TextBox();
            this.TBComplete = new System.Windows.Forms.TextBox();
            this.TBDelayed = new System.Windows.Forms.TextBox();
            this.TBOnTime = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ganttLegendControl1 = new DashBoard.CustomGantt.GanttLegendControl();
            this.highlightCornerTextControl5 = new HighlightCornerTextControl();
            this.highlightCornerTextControl4 = new HighlightCornerTextControl();
            this.highlightCornerTextControl3 = new HighlightCornerTextControl();
            this.highlightCornerTextControl2 = new HighlightCornerTextControl();
            this.highlightCornerTextControl1 = new HighlightCornerTextControl();
            this.TBHighlight = new HighlightBorderTextControl();
            this.greyLineControl1 = new GreyLineControl();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(485, 425);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // TBConflict
            // 
            this.TBConflict.BackColor = global::DashBoard.Properties.Settings.Default.ColorConflictedTransaction;
            this.TBConflict.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "ColorConflictedTransaction", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBConflict.Location = new System.Drawing.Point(13, 117);
            this.TBConflict.Name = "TBConflict";
            this.TBConflict.ReadOnly = true;
            this.TBConflict.Size = new System.Drawing.Size(267, 20);
            this.TBConflict.TabIndex = 8;
            this.TBConflict.TabStop = false;
            this.TBConflict.Text = "Pending change has a conflict";
            this.toolTip1.SetToolTip(this.TBConflict, resources.GetString("TBConflict.ToolTip"));
            // 
            // TBError
            // 
            this.TBError.BackColor = global::DashBoard.Properties.Settings.Default.ColorErrorTransaction;
            this.TBError.Location = new System.Drawing.Point(13, 195);
            this.TBError.Name = "TBError";
            this.TBError.ReadOnly = true;
            this.TBError.Size = new System.Drawing.Size(267, 20);
            this.TBError.TabIndex = 6;
            this.TBError.TabStop = false;
            this.TBError.Text = "There was an error while updating Project file";
            this.toolTip1.SetToolTip(this.TBError, resources.GetString("TBError.ToolTip"));
            // 
            // TBReject
            // 
            this.TBReject.BackColor = global::DashBoard.Properties.Settings.Default.ColorRejectedTransaction;
            this.TBReject.Location = new System.Drawing.Point(13, 169);
            this.TBReject.Name = "TBReject";
            this.TBReject.ReadOnly = true;
            this.TBReject.Size = new System.Drawing.Size(267, 20);
            this.TBReject.TabIndex = 5;
            this.TBReject.TabStop = false;
            this.TBReject.Text = "A change was rejected";
            this.toolTip1.SetToolTip(this.TBReject, resources.GetString("TBReject.ToolTip"));
            // 
            // TBAccept
            // 
            this.TBAccept.BackColor = global::DashBoard.Properties.Settings.Default.ColorAcceptedTransaction;
            this.TBAccept.Location = new System.Drawing.Point(13, 143);
            this.TBAccept.Name = "TBAccept";
            this.TBAccept.ReadOnly = true;
            this.TBAccept.Size = new System.Drawing.Size(267, 20);
            this.TBAccept.TabIndex = 4;
            this.TBAccept.TabStop = false;
            this.TBAccept.Text = "A change was accepted";
            this.toolTip1.SetToolTip(this.TBAccept, "When a manager has accepted a change, \r\nthe task or cell is shown in this color t" +
                    "o highlight \r\nactual changes to the project file. ");
            // 
            // TBUnresolved
            // 
            this.TBUnresolved.BackColor = global::DashBoard.Properties.Settings.Default.ColorTransactions;
            this.TBUnresolved.Location = new System.Drawing.Point(13, 91);
            this.TBUnresolved.Name = "TBUnresolved";
            this.TBUnresolved.ReadOnly = true;
            this.TBUnresolved.Size = new System.Drawing.Size(267, 20);
            this.TBUnresolved.TabIndex = 3;
            this.TBUnresolved.TabStop = false;
            this.TBUnresolved.Text = "A pending change exists";
            this.toolTip1.SetToolTip(this.TBUnresolved, resources.GetString("TBUnresolved.ToolTip"));
            // 
            // TBComplete
            // 
            this.TBComplete.BackColor = global::DashBoard.Properties.Settings.Default.TaskCompletedColor;
            this.TBComplete.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "TaskCompletedColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBComplete.Location = new System.Drawing.Point(13, 65);
            this.TBComplete.Name = "TBComplete";
            this.TBComplete.ReadOnly = true;
            this.TBComplete.Size = new System.Drawing.Size(267, 20);
            this.TBComplete.TabIndex = 2;
            this.TBComplete.TabStop = false;
            this.TBComplete.Text = "Task is complete";
            this.toolTip1.SetToolTip(this.TBComplete, "Tasks that are 100% complete.");
            // 
            // TBDelayed
            // 
            this.TBDelayed.BackColor = global::DashBoard.Properties.Settings.Default.TaskLateColor;
            this.TBDelayed.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "TaskLateColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBDelayed.Location = new System.Drawing.Point(13, 39);
            this.TBDelayed.Name = "TBDelayed";
            this.TBDelayed.ReadOnly = true;
            this.TBDelayed.Size = new System.Drawing.Size(267, 20);
            this.TBDelayed.TabIndex = 1;
            this.TBDelayed.TabStop = false;
            this.TBDelayed.Text = "Task is delayed";
            this.toolTip1.SetToolTip(this.TBDelayed, "Tasks with a finish date before current date.");
            // 
            // TBOnTime
            // 
            this.TBOnTime.BackColor = global::DashBoard.Properties.Settings.Default.TaskOnTimeColor;
            this.TBOnTime.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "TaskOnTimeColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBOnTime.Location = new System.Drawing.Point(13, 13);
            this.TBOnTime.Name = "TBOnTime";
            this.TBOnTime.ReadOnly = true;
            this.TBOnTime.Size = new System.Drawing.Size(267, 20);
            this.TBOnTime.TabIndex = 0;
            this.TBOnTime.TabStop = false;
            this.TBOnTime.Text = "Task is on time";
            this.toolTip1.SetToolTip(this.TBOnTime, "Tasks that are on time, or in the future.");
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(322, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(138, 13);
            this.label10.TabIndex = 32;
            this.label10.Text = "Project Edit Rule Indicators:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 260);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 38;
            this.label1.Text = "Gantt bar styles:";
            // 
            // ganttLegendControl1
            // 
            this.ganttLegendControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ganttLegendControl1.AutoScroll = true;
            this.ganttLegendControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ganttLegendControl1.Location = new System.Drawing.Point(12, 279);
            this.ganttLegendControl1.Name = "ganttLegendControl1";
            this.ganttLegendControl1.Size = new System.Drawing.Size(551, 140);
            this.ganttLegendControl1.TabIndex = 37;
            // 
            // highlightCornerTextControl5
            // 
            this.highlightCornerTextControl5.CornerColor = global::DashBoard.Properties.Settings.Default.RuleColorMustEdit;
            this.highlightCornerTextControl5.CornerSize = 10;
            this.highlightCornerTextControl5.DataBindings.Add(new System.Windows.Forms.Binding("CornerColor", global::DashBoard.Properties.Settings.Default, "RuleColorMustEdit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.highlightCornerTextControl5.Enabled = false;
            this.highlightCornerTextControl5.Location = new System.Drawing.Point(320, 155);
            this.highlightCornerTextControl5.Multiline = true;
            this.highlightCornerTextControl5.Name = "highlightCornerTextControl5";
            this.highlightCornerTextControl5.ReadOnly = true;
            this.highlightCornerTextControl5.Size = new System.Drawing.Size(243, 24);
            this.highlightCornerTextControl5.TabIndex = 36;
            this.highlightCornerTextControl5.TabStop = false;
            this.highlightCornerTextControl5.Text = "Rule - Must edit";
            // 
            // highlightCornerTextControl4
            // 
            this.highlightCornerTextControl4.CornerColor = global::DashBoard.Properties.Settings.Default.RuleColorCannotEdit;
            this.highlightCornerTextControl4.CornerSize = 10;
            this.highlightCornerTextControl4.DataBindings.Add(new System.Windows.Forms.Binding("CornerColor", global::DashBoard.Properties.Settings.Default, "RuleColorCannotEdit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.highlightCornerTextControl4.Enabled = false;
            this.highlightCornerTextControl4.Location = new System.Drawing.Point(320, 125);
            this.highlightCornerTextControl4.Multiline = true;
            this.highlightCornerTextControl4.Name = "highlightCornerTextControl4";
            this.highlightCornerTextControl4.ReadOnly = true;
            this.highlightCornerTextControl4.Size = new System.Drawing.Size(243, 24);
            this.highlightCornerTextControl4.TabIndex = 35;
            this.highlightCornerTextControl4.TabStop = false;
            this.highlightCornerTextControl4.Text = "Rule - Cannot edit";
            // 
            // highlightCornerTextControl3
            // 
            this.highlightCornerTextControl3.CornerColor = global::DashBoard.Properties.Settings.Default.RuleColorNotEmpty;
            this.highlightCornerTextControl3.CornerSize = 10;
            this.highlightCornerTextControl3.DataBindings.Add(new System.Windows.Forms.Binding("CornerColor", global::DashBoard.Properties.Settings.Default, "RuleColorNotEmpty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.highlightCornerTextControl3.Enabled = false;
            this.highlightCornerTextControl3.Location = new System.Drawing.Point(320, 95);
            this.highlightCornerTextControl3.Multiline = true;
            this.highlightCornerTextControl3.Name = "highlightCornerTextControl3";
            this.highlightCornerTextControl3.ReadOnly = true;
            this.highlightCornerTextControl3.Size = new System.Drawing.Size(243, 24);
            this.highlightCornerTextControl3.TabIndex = 34;
            this.highlightCornerTextControl3.TabStop = false;
            this.highlightCornerTextControl3.Text = "Rule - Not empty";
            // 
            // highlightCornerTextControl2
            // 
            this.highlightCornerTextControl2.CornerColor = global::DashBoard.Properties.Settings.Default.RuleColorIfChanged;
            this.highlightCornerTextControl2.CornerSize = 10;
            this.highlightCornerTextControl2.DataBindings.Add(new System.Windows.Forms.Binding("CornerColor", global::DashBoard.Properties.Settings.Default, "RuleColorIfChanged", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.highlightCornerTextControl2.Enabled = false;
            this.highlightCornerTextControl2.Location = new System.Drawing.Point(320, 65);
            this.highlightCornerTextControl2.Multiline = true;
            this.highlightCornerTextControl2.Name = "highlightCornerTextControl2";
            this.highlightCornerTextControl2.ReadOnly = true;
            this.highlightCornerTextControl2.Size = new System.Drawing.Size(243, 24);
            this.highlightCornerTextControl2.TabIndex = 33;
            this.highlightCornerTextControl2.TabStop = false;
            this.highlightCornerTextControl2.Text = "Rule - If changed";
            // 
            // highlightCornerTextControl1
            // 
            this.highlightCornerTextControl1.CornerColor = global::DashBoard.Properties.Settings.Default.RuleColorValidate;
            this.highlightCornerTextControl1.CornerSize = 10;
            this.highlightCornerTextControl1.DataBindings.Add(new System.Windows.Forms.Binding("CornerColor", global::DashBoard.Properties.Settings.Default, "RuleColorValidate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.highlightCornerTextControl1.Enabled = false;
            this.highlightCornerTextControl1.Location = new System.Drawing.Point(320, 35);
            this.highlightCornerTextControl1.Multiline = true;
            this.highlightCornerTextControl1.Name = "highlightCornerTextControl1";
            this.highlightCornerTextControl1.ReadOnly = true;
            this.highlightCornerTextControl1.Size = new System.Drawing.Size(243, 24);
            this.highlightCornerTextControl1.TabIndex = 31;
            this.highlightCornerTextControl1.TabStop = false;
            this.highlightCornerTextControl1.Text = "Rule - Validate";
            // 
            // TBHighlight
            // 
            this.TBHighlight.BackColor = System.Drawing.Color.White;
            this.TBHighlight.Enabled = false;
            this.TBHighlight.Location = new System.Drawing.Point(13, 221);
            this.TBHighlight.Multiline = true;
            this.TBHighlight.Name = "TBHighlight";
            this.TBHighlight.ReadOnly = true;
            this.TBHighlight.Size = new System.Drawing.Size(267, 24);
            this.TBHighlight.TabIndex = 7;
            this.TBHighlight.TabStop = false;
            this.TBHighlight.Text = "A change was just made to this task/field.";
            this.toolTip1.SetToolTip(this.TBHighlight, resources.GetString("TBHighlight.ToolTip"));
            // 
            // greyLineControl1
            // 
            this.greyLineControl1.DrawDirection = GreyLineControl.DRAWDIRECTION.VERTICAL;
            this.greyLineControl1.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.greyLineControl1.Location = new System.Drawing.Point(286, 13);
            this.greyLineControl1.Name = "greyLineControl1";
            this.greyLineControl1.Size = new System.Drawing.Size(30, 232);
            this.greyLineControl1.TabIndex = 9;
            // 
            // TransactionLegendDialog
            // 
            this.AcceptButton = this.button1;
            this.ClientSize = new System.Drawing.Size(575, 460);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ganttLegendControl1);
            this.Controls.Add(this.highlightCornerTextControl5);
            this.Controls.Add(this.highlightCornerTextControl4);
            this.Controls.Add(this.highlightCornerTextControl3);
            this.Controls.Add(this.highlightCornerTextControl2);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.highlightCornerTextControl1);
            this.Controls.Add(this.greyLineControl1);
            this.Controls.Add(this.TBConflict);
            this.Controls.Add(this.TBHighlight);
            this.Controls.Add(this.TBError);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.TBReject);
            this.Controls.Add(this.TBAccept);
            this.Controls.Add(this.TBUnresolved);
            this.Controls.Add(this.TBComplete);
            this.Controls.Add(this.TBDelayed);
            this.Controls.Add(this.TBOnTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TransactionLegendDialog";
            this.Text = "LiveProject Task View Legend";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
        #endregion

        #region Initialize
        public void Initialize(List<GanttBarStyleItem> styles)
        {
            // Only this call fills the bar-style area. Call it before showing the dialog.
            this.ganttLegendControl1.Initialize(styles);
        }
        #endregion

        #region button1_Click
        private void button1_Click(object sender, EventArgs e)
		{
			// The button also carries DialogResult OK, so ShowDialog returns OK.
			this.Close();
		}
        #endregion

        private HighlightBorderTextControl TBHighlight;
		private System.Windows.Forms.TextBox TBConflict;
		private GreyLineControl greyLineControl1;
		private System.Windows.Forms.ToolTip toolTip1;
		private HighlightCornerTextControl highlightCornerTextControl1;
		private System.Windows.Forms.Label label10;
		private HighlightCornerTextControl highlightCornerTextControl2;
		private HighlightCornerTextControl highlightCornerTextControl3;
		private HighlightCornerTextControl highlightCornerTextControl4;
		private HighlightCornerTextControl highlightCornerTextControl5;

	}
}
