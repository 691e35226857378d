/*
 * Lets the user pick how Gantt links are drawn and which bar options apply, keeping every setting
 * in the form's own radio buttons and check boxes. Each public property reads or writes one
 * control directly. The only rule linking two controls is the rollup check box handler, which the
 * AlwaysRollUp setter can also trigger. The link style panel holds no state of its own: its Paint
 * handler works out the sample connectors again from the child fake bars' bounds on every redraw.
 * The constructor must call InitializeComponent first, because every later step uses controls it
 * creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DashBoard.Controls;
using ObraRo;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
	/// <summary>
	/// Settings live only in the controls, so a caller sets the properties before showing the
	/// dialog and reads them back after OK, which closes with DialogResult.OK.
	/// </summary>
	public class GanttLayoutDialog : Form
	{
		#region Designer code
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private GreyLineControl greyLineControl1;
		private GreyLineControl greyLineControl2;
		private Label label2;
		private RadioButton noLinksRadioButton;
		private RadioButton endToStartLinkRadioButton;
		private RadioButton endToTopLinkRadioButton;
		private FakeTaskControl top1FakeTaskControl;
		private FakeTaskControl top2FakeTaskControl;
		private FakeTaskControl top3FakeTaskControl;
		private FakeTaskControl bottom3FakeTaskControl;
		private FakeTaskControl bottom2FakeTaskControl;
		private FakeTaskControl bottom1FakeTaskControl;
		private Panel linkStylePanel;
		private CheckBox alwaysRollupCheckBox;
		private CheckBox hideRollupWhenSummaryExpandedCheckBox;
		private CheckBox roundBarsToWholeDaysCheckBox;
		private CheckBox showBarSplitsCheckBox;
		private Button okButton;
		private Button cancelButton;
		private HelpProvider helpProvider1;

		/// <summary>
		/// The getter tests the buttons in order and falls back to END_TOP when neither of the
		/// first two is checked. The setter leaves the selection unchanged for any value outside
		/// the three cases.
		/// </summary>
		public GanttInterfaceHelperClass.LinkStyle LinkStyle
		{
			get
			{
				// All three radio buttons sit directly on the form, so WinForms keeps at most one
				// of them checked. The END_TOP fallback also matches the designer default, where
				// endToTopLinkRadioButton starts checked.
				if (noLinksRadioButton.Checked)
				{
					return GanttInterfaceHelperClass.LinkStyle.NONE;
				}
				if (endToStartLinkRadioButton.Checked)
				{
					return GanttInterfaceHelperClass.LinkStyle.END_START;
				}
				return GanttInterfaceHelperClass.LinkStyle.END_TOP;
			}
			set
			{
				// Checking one button clears the other two, because they share the form as their
				// container.
				switch (value)
				{
					case GanttInterfaceHelperClass.LinkStyle.NONE:
						noLinksRadioButton.Checked = true;
						break;
					case GanttInterfaceHelperClass.LinkStyle.END_START:
						endToStartLinkRadioButton.Checked = true;
						break;
					case GanttInterfaceHelperClass.LinkStyle.END_TOP:
						endToTopLinkRadioButton.Checked = true;
						break;
				}
			}
		}

		public bool AlwaysRollUp
		{
			get
			{
				return alwaysRollupCheckBox.Checked;
			}
			set
			{
				// Changing the value raises CheckedChanged, which runs
				// alwaysRollupCheckBox_CheckedChanged. Setting false on a new dialog changes
				// nothing, so the hide box keeps its designer Enabled = false.
				alwaysRollupCheckBox.Checked = value;
			}
		}

		public bool HideRollupBarsWhenSummaryExpanded
		{
			get
			{
				return hideRollupWhenSummaryExpandedCheckBox.Checked;
			}
			set
			{
				// Enabled does not block a change made in code. Setting true while AlwaysRollUp is
				// false leaves the box checked but disabled, and the getter then returns true.
				hideRollupWhenSummaryExpandedCheckBox.Checked = value;
			}
		}

		public bool RoundBarsToWholeDays
		{
			// Starts true from the designer, as ShowBarSplits does, so a dialog whose properties
			// are never set reports both as on.
			get
			{
				return roundBarsToWholeDaysCheckBox.Checked;
			}
			set
			{
				roundBarsToWholeDaysCheckBox.Checked = value;
			}
		}

		public bool ShowBarSplits
		{
			get
			{
				return showBarSplitsCheckBox.Checked;
			}
			set
			{
				showBarSplitsCheckBox.Checked = value;
			}
		}

		public GanttLayoutDialog()
		{
			// Must come first, because every following line uses controls or the help provider
			// that it creates.
			InitializeComponent();
			GraphicsServices.FixScaling(this);
			this.Icon = ApplicationIcons.favicon;
			// Counts once per construction, whether or not the dialog is later shown.
			Statistics.Increment(Statistics.STATISTICS_FIELDS.DASHBOARDGANTTLAYOUTOPENED);
			// The designer sets HelpNamespace to the chm path, so F1 on the form opens the
			// GanttLayout.htm topic in that file.
			helpProvider1.SetHelpKeyword(this, "GanttLayout.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			
			// Blue bar bodies match the blue connectors painted in linkStylePanel_Paint.
			top1FakeTaskControl.Style.MiddleStyle.Color = Color.Blue;
			top2FakeTaskControl.Style.MiddleStyle.Color = Color.Blue;
			top3FakeTaskControl.Style.MiddleStyle.Color = Color.Blue;
			bottom1FakeTaskControl.Style.MiddleStyle.Color = Color.Blue;
			bottom2FakeTaskControl.Style.MiddleStyle.Color = Color.Blue;
			bottom3FakeTaskControl.Style.MiddleStyle.Color = Color.Blue;
		}

		/// <summary>
		/// Hide-rollup only applies with always-rollup, so unchecking always-rollup disables and
		/// clears it. Set AlwaysRollUp before HideRollupBarsWhenSummaryExpanded, because turning
		/// AlwaysRollUp off afterwards wipes the other value.
		/// </summary>
		private void alwaysRollupCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			hideRollupWhenSummaryExpandedCheckBox.Enabled = alwaysRollupCheckBox.Checked;
			if (alwaysRollupCheckBox.Checked == false)
			{
				hideRollupWhenSummaryExpandedCheckBox.Checked = false;
			}
		}

		/// <summary>
		/// Draws the sample connectors from the fake bars' current bounds. The offsets are fixed
		/// pixels and line up with the designer layout.
		/// </summary>
		private void linkStylePanel_Paint(object sender, PaintEventArgs e)
		{
			// The fake bars are children of linkStylePanel, so their Left, Right and Top are panel
			// client coordinates. That is the same space as e.Graphics here, so no conversion is
			// needed.
			Graphics g = e.Graphics;
			// Pens.Blue and Brushes.Blue are shared stock objects and must not be disposed here.
			Pen pen = Pens.Blue;
			Brush brush = Brushes.Blue;

            //endtostart style

			Point endToStartStyleStart;
			// Height/2 uses integer division: 12/2 gives 6, which puts the start on the bar's
			// middle row.
			endToStartStyleStart = new Point(top2FakeTaskControl.Right,
			                                top2FakeTaskControl.Top + ((top2FakeTaskControl.Height)/2));
			Point endToStartStyleEnd;
			endToStartStyleEnd = new Point(bottom2FakeTaskControl.Left,
			                              bottom2FakeTaskControl.Top + (bottom2FakeTaskControl.Height/2));
			List<Point> endToStartStyle = new List<Point>();
			Point temp = endToStartStyleStart;
			endToStartStyle.Add(temp);
			// The path runs 5 right, 10 down, 18 left, 15 down, then across to the successor. With
			// top2 at (98,5) and size 30x12: (128,11), (133,11), (133,21), (115,21), (115,36),
			// (128,36). The two drops total 25, which lands on the bottom2 midline (30 + 6) only
			// at that layout.
			temp = new Point(temp.X + 5, temp.Y);
			endToStartStyle.Add(temp);
			temp = new Point(temp.X, temp.Y +10);
			endToStartStyle.Add(temp);
			temp = new Point(temp.X - 18, temp.Y);
			endToStartStyle.Add(temp);
			temp = new Point(temp.X, temp.Y + 15);
			endToStartStyle.Add(temp);
			temp = endToStartStyleEnd;
			endToStartStyle.Add(temp);
			g.DrawLines(pen, endToStartStyle.ToArray());
			// The list is reused for the arrowhead, so it must be cleared here or the polygon
			// would also take in the line's points.
			endToStartStyle.Clear();

			// A right-pointing arrowhead with its tip on the end point: (128,36), (124,40),
			// (124,32).
			temp = endToStartStyleEnd;
			endToStartStyle.Add(temp);
			temp = new Point(temp.X - 4, temp.Y +4);
			endToStartStyle.Add(temp);
			temp = new Point(temp.X, temp.Y - 8);
			endToStartStyle.Add(temp);
			// FillPolygon closes the shape back to the first point, so three points make the
			// triangle.
			g.FillPolygon(brush,endToStartStyle.ToArray());

			//ENDTOTOP
			Point endToTopStyleStart;
			// With top3 at (181,5), the start is (211,11), the elbow is (216,11) and the end is
			// (216,30). Because 211 + 5 equals bottom3.Left + 5, the last segment is vertical.
			endToTopStyleStart = new Point(top3FakeTaskControl.Right,
			                               top3FakeTaskControl.Top + (top3FakeTaskControl.Height/2));

			Point endToTopStyleEnd;
			// Ends 5 pixels in from bottom3's left edge and on its top edge, not its midline, so
			// the arrow meets the bar from above.
			endToTopStyleEnd = new Point(bottom3FakeTaskControl.Left + 5,
			                             bottom3FakeTaskControl.Top);
			List<Point> endToTopStyle = new List<Point>() ;
			temp = endToTopStyleStart;
			endToTopStyle.Add(temp);
			temp = new Point(temp.X + 5, temp.Y);
			endToTopStyle.Add(temp);
			temp = endToTopStyleEnd;
			endToTopStyle.Add(temp);
			g.DrawLines(pen, endToTopStyle.ToArray());
			endToTopStyle.Clear();

			// A down-pointing arrowhead with its tip on the top edge: (216,30), (212,26),
			// (220,26).
			temp = endToTopStyleEnd;
			endToTopStyle.Add(temp);
			temp = new Point(temp.X - 4, temp.Y - 4);
			endToTopStyle.Add(temp);
			temp = new Point(temp.X + 8, temp.Y);
			endToTopStyle.Add(temp);
			g.FillPolygon(brush, endToTopStyle.ToArray());

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null and only base.Dispose
			// runs.
			if (disposing && (components != null))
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
			DashBoard.GanttBarStyleItem ganttBarStyleItem1 = new DashBoard.GanttBarStyleItem();
			DashBoard.GanttBarStyleItem ganttBarStyleItem2 = new DashBoard.GanttBarStyleItem();
			DashBoard.GanttBarStyleItem ganttBarStyleItem3 = new DashBoard.GanttBarStyleItem();
			DashBoard.GanttBarStyleItem ganttBarStyleItem4 = new DashBoard.GanttBarStyleItem();
			DashBoard.GanttBarStyleItem ganttBarStyleItem5 = new DashBoard.GanttBarStyleItem();
			DashBoard.GanttBarStyleItem ganttBarStyleItem6 = new DashBoard.GanttBarStyleItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.noLinksRadioButton = new System.Windows.Forms.RadioButton();
			this.endToStartLinkRadioButton = new System.Windows.Forms.RadioButton();
			this.endToTopLinkRadioButton = new System.Windows.Forms.RadioButton();
			this.linkStylePanel = new System.Windows.Forms.Panel();
			this.bottom1FakeTaskControl = new DashBoard.Controls.FakeTaskControl();
			this.bottom2FakeTaskControl = new DashBoard.Controls.FakeTaskControl();
			this.bottom3FakeTaskControl = new DashBoard.Controls.FakeTaskControl();
			this.top3FakeTaskControl = new DashBoard.Controls.FakeTaskControl();
			this.top2FakeTaskControl = new DashBoard.Controls.FakeTaskControl();
			this.top1FakeTaskControl = new DashBoard.Controls.FakeTaskControl();
			this.alwaysRollupCheckBox = new System.Windows.Forms.CheckBox();
			this.hideRollupWhenSummaryExpandedCheckBox = new System.Windows.Forms.CheckBox();
			this.roundBarsToWholeDaysCheckBox = new System.Windows.Forms.CheckBox();
			this.showBarSplitsCheckBox = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.greyLineControl2 = new GreyLineControl();
			this.greyLineControl1 = new GreyLineControl();
			this.linkStylePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Links";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 105);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(28, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Bars";
			// 
			// noLinksRadioButton
			// 
			this.noLinksRadioButton.AutoSize = true;
			this.noLinksRadioButton.Location = new System.Drawing.Point(98, 85);
			this.noLinksRadioButton.Name = "noLinksRadioButton";
			this.noLinksRadioButton.Size = new System.Drawing.Size(14, 13);
			this.noLinksRadioButton.TabIndex = 2;
			this.noLinksRadioButton.UseVisualStyleBackColor = true;
			// 
			// endToStartLinkRadioButton
			// 
			this.endToStartLinkRadioButton.AutoSize = true;
			this.endToStartLinkRadioButton.Location = new System.Drawing.Point(181, 85);
			this.endToStartLinkRadioButton.Name = "endToStartLinkRadioButton";
			this.endToStartLinkRadioButton.Size = new System.Drawing.Size(14, 13);
			this.endToStartLinkRadioButton.TabIndex = 3;
			this.endToStartLinkRadioButton.UseVisualStyleBackColor = true;
			// 
			// endToTopLinkRadioButton
			// 
			this.endToTopLinkRadioButton.AutoSize = true;
			this.endToTopLinkRadioButton.Checked = true;
			this.endToTopLinkRadioButton.Location = new System.Drawing.Point(264, 85);
			this.endToTopLinkRadioButton.Name = "endToTopLinkRadioButton";
			this.endToTopLinkRadioButton.Size = new System.Drawing.Size(14, 13);
			this.endToTopLinkRadioButton.TabIndex = 4;
			this.endToTopLinkRadioButton.TabStop = true;
			this.endToTopLinkRadioButton.UseVisualStyleBackColor = true;
			// 
			// linkStylePanel
			// 
			this.linkStylePanel.Controls.Add(this.bottom1FakeTaskControl);
			this.linkStylePanel.Controls.Add(this.bottom2FakeTaskControl);
			this.linkStylePanel.Controls.Add(this.bottom3FakeTaskControl);
			this.linkStylePanel.Controls.Add(this.top3FakeTaskControl);
			this.linkStylePanel.Controls.Add(this.top2FakeTaskControl);
			this.linkStylePanel.Controls.Add(this.top1FakeTaskControl);
			this.linkStylePanel.Location = new System.Drawing.Point(54, 28);
			this.linkStylePanel.Name = "linkStylePanel";
			this.linkStylePanel.Size = new System.Drawing.Size(268, 51);
			this.linkStylePanel.TabIndex = 0;
			this.linkStylePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.linkStylePanel_Paint);
			// 
			// bottom1FakeTaskControl
			// 
			this.bottom1FakeTaskControl.Location = new System.Drawing.Point(45, 30);
			this.bottom1FakeTaskControl.Name = "bottom1FakeTaskControl";
			this.bottom1FakeTaskControl.Size = new System.Drawing.Size(30, 12);
			this.bottom1FakeTaskControl.Style = ganttBarStyleItem1;
			this.bottom1FakeTaskControl.TabIndex = 5;
			this.bottom1FakeTaskControl.TabStop = false;
			// 
			// bottom2FakeTaskControl
			// 
			this.bottom2FakeTaskControl.Location = new System.Drawing.Point(128, 30);
			this.bottom2FakeTaskControl.Name = "bottom2FakeTaskControl";
			this.bottom2FakeTaskControl.Size = new System.Drawing.Size(30, 12);
			this.bottom2FakeTaskControl.Style = ganttBarStyleItem2;
			this.bottom2FakeTaskControl.TabIndex = 4;
			this.bottom2FakeTaskControl.TabStop = false;
			// 
			// bottom3FakeTaskControl
			// 
			this.bottom3FakeTaskControl.Location = new System.Drawing.Point(211, 30);
			this.bottom3FakeTaskControl.Name = "bottom3FakeTaskControl";
			this.bottom3FakeTaskControl.Size = new System.Drawing.Size(30, 12);
			this.bottom3FakeTaskControl.Style = ganttBarStyleItem3;
			this.bottom3FakeTaskControl.TabIndex = 3;
			this.bottom3FakeTaskControl.TabStop = false;
			// 
			// top3FakeTaskControl
			// 
			this.top3FakeTaskControl.Location = new System.Drawing.Point(181, 5);
			this.top3FakeTaskControl.Name = "top3FakeTaskControl";
			this.top3FakeTaskControl.Size = new System.Drawing.Size(30, 12);
			this.top3FakeTaskControl.Style = ganttBarStyleItem4;
			this.top3FakeTaskControl.TabIndex = 2;
			this.top3FakeTaskControl.TabStop = false;
			// 
			// top2FakeTaskControl
			// 
			this.top2FakeTaskControl.Location = new System.Drawing.Point(98, 5);
			this.top2FakeTaskControl.Name = "top2FakeTaskControl";
			this.top2FakeTaskControl.Size = new System.Drawing.Size(30, 12);
			this.top2FakeTaskControl.Style = ganttBarStyleItem5;
			this.top2FakeTaskControl.TabIndex = 1;
			this.top2FakeTaskControl.TabStop = false;
			// 
			// top1FakeTaskControl
			// 
			this.top1FakeTaskControl.Location = new System.Drawing.Point(15, 5);
			this.top1FakeTaskControl.Name = "top1FakeTaskControl";
			this.top1FakeTaskControl.Size = new System.Drawing.Size(30, 12);
			this.top1FakeTaskControl.Style = ganttBarStyleItem6;
			this.top1FakeTaskControl.TabIndex = 0;
			this.top1FakeTaskControl.TabStop = false;
			// 
			// alwaysRollupCheckBox
			// 
			this.alwaysRollupCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.alwaysRollupCheckBox.AutoSize = true;
			this.alwaysRollupCheckBox.Location = new System.Drawing.Point(24, 131);
			this.alwaysRollupCheckBox.Name = "alwaysRollupCheckBox";
			this.alwaysRollupCheckBox.Size = new System.Drawing.Size(142, 17);
			this.alwaysRollupCheckBox.TabIndex = 8;
			this.alwaysRollupCheckBox.Text = "Always roll up Gantt bars";
			this.alwaysRollupCheckBox.UseVisualStyleBackColor = true;
			this.alwaysRollupCheckBox.CheckedChanged += new System.EventHandler(this.alwaysRollupCheckBox_CheckedChanged);
			// 
			// hideRollupWhenSummaryExpandedCheckBox
			// 
			this.hideRollupWhenSummaryExpandedCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.hideRollupWhenSummaryExpandedCheckBox.AutoSize = true;
			this.hideRollupWhenSummaryExpandedCheckBox.Enabled = false;
			this.hideRollupWhenSummaryExpandedCheckBox.Location = new System.Drawing.Point(50, 154);
			this.hideRollupWhenSummaryExpandedCheckBox.Name = "hideRollupWhenSummaryExpandedCheckBox";
			this.hideRollupWhenSummaryExpandedCheckBox.Size = new System.Drawing.Size(222, 17);
			this.hideRollupWhenSummaryExpandedCheckBox.TabIndex = 9;
			this.hideRollupWhenSummaryExpandedCheckBox.Text = "Hide rollup bars when summary expanded";
			this.hideRollupWhenSummaryExpandedCheckBox.UseVisualStyleBackColor = true;
			// 
			// roundBarsToWholeDaysCheckBox
			// 
			this.roundBarsToWholeDaysCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.roundBarsToWholeDaysCheckBox.AutoSize = true;
			this.roundBarsToWholeDaysCheckBox.Checked = true;
			this.roundBarsToWholeDaysCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.roundBarsToWholeDaysCheckBox.Location = new System.Drawing.Point(24, 177);
			this.roundBarsToWholeDaysCheckBox.Name = "roundBarsToWholeDaysCheckBox";
			this.roundBarsToWholeDaysCheckBox.Size = new System.Drawing.Size(149, 17);
			this.roundBarsToWholeDaysCheckBox.TabIndex = 10;
			this.roundBarsToWholeDaysCheckBox.Text = "Round bars to whole days";
			this.roundBarsToWholeDaysCheckBox.UseVisualStyleBackColor = true;
			// 
			// showBarSplitsCheckBox
			// 
			this.showBarSplitsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.showBarSplitsCheckBox.AutoSize = true;
			this.showBarSplitsCheckBox.Checked = true;
			this.showBarSplitsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showBarSplitsCheckBox.Location = new System.Drawing.Point(24, 200);
			this.showBarSplitsCheckBox.Name = "showBarSplitsCheckBox";
			this.showBarSplitsCheckBox.Size = new System.Drawing.Size(97, 17);
			this.showBarSplitsCheckBox.TabIndex = 11;
			this.showBarSplitsCheckBox.Text = "Show bar splits";
			this.showBarSplitsCheckBox.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(208, 239);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 12;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(289, 239);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 13;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
			// 
			// greyLineControl2
			// 
			this.greyLineControl2.DrawDirection = GreyLineControl.DRAWDIRECTION.HORIZONTAL;
			this.greyLineControl2.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.greyLineControl2.Location = new System.Drawing.Point(50, 105);
			this.greyLineControl2.Name = "greyLineControl2";
			this.greyLineControl2.Size = new System.Drawing.Size(314, 13);
			this.greyLineControl2.TabIndex = 3;
			// 
			// greyLineControl1
			// 
			this.greyLineControl1.DrawDirection = GreyLineControl.DRAWDIRECTION.HORIZONTAL;
			this.greyLineControl1.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.greyLineControl1.Location = new System.Drawing.Point(50, 9);
			this.greyLineControl1.Name = "greyLineControl1";
			this.greyLineControl1.Size = new System.Drawing.Size(314, 13);
			this.greyLineControl1.TabIndex = 1;
			// 
			// GanttLayoutDialog
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(376, 274);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.showBarSplitsCheckBox);
			this.Controls.Add(this.roundBarsToWholeDaysCheckBox);
			this.Controls.Add(this.hideRollupWhenSummaryExpandedCheckBox);
			this.Controls.Add(this.alwaysRollupCheckBox);
			this.Controls.Add(this.linkStylePanel);
			this.Controls.Add(this.endToTopLinkRadioButton);
			this.Controls.Add(this.endToStartLinkRadioButton);
			this.Controls.Add(this.noLinksRadioButton);
			this.Controls.Add(this.greyLineControl2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.greyLineControl1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GanttLayoutDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gantt Layout";
			this.linkStylePanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
