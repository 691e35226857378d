using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using Dundas.Charting.WinControl;

namespace DashBoard.Controls.Charts
{
	partial class ProjectWorkChart
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		#region Windows Form Designer generated code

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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
			Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series3 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series4 = new Dundas.Charting.WinControl.Series();
			this.chart1 = new Dundas.Charting.WinControl.Chart();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
			this.SuspendLayout();
			// 
			// chart1
			// 
			this.chart1.AlwaysRecreateHotregions = true;
			this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.chart1.BackColor = System.Drawing.Color.Gainsboro;
			this.chart1.BackGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(178)))), ((int)(((byte)(151)))));
			this.chart1.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
			chartArea1.AxisX.Interval = 1;
			chartArea1.AxisX.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
			chartArea1.AxisX.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
			chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.Silver;
			chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Silver;
			chartArea1.AxisX.ScrollBar.Buttons = Dundas.Charting.WinControl.ScrollBarButtonStyle.SmallScroll;
            chartArea1.AxisY.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
			chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.Silver;
			chartArea1.AxisY.MajorTickMark.LineWidth = 2;
			chartArea1.AxisY.Title = "Work days";
			chartArea1.AxisY.TitleColor = System.Drawing.Color.FromArgb(64, 64, 64);
			chartArea1.BackColor = System.Drawing.Color.FromArgb(212, 204, 179);
			chartArea1.Name = "Default";
			chartArea1.ShadowOffset = 1;
			this.chart1.ChartAreas.Add(chartArea1);
			legend1.Alignment = System.Drawing.StringAlignment.Center;
			legend1.BackColor = System.Drawing.Color.Transparent;
			legend1.Docking = Dundas.Charting.WinControl.LegendDocking.Top;
			legend1.DockInsideChartArea = false;
			legend1.DockToChartArea = "Default";
			legend1.FontColor = System.Drawing.Color.FromArgb(64, 64, 64);
			legend1.Name = "Default";
			this.chart1.Legends.Add(legend1);
			this.chart1.Location = new System.Drawing.Point(0, 27);
			this.chart1.Name = "chart1";
			this.chart1.Palette = Dundas.Charting.WinControl.ChartColorPalette.SemiTransparent;
			this.chart1.PaletteCustomColors = new System.Drawing.Color[] {
            System.Drawing.Color.DarkSeaGreen,
            System.Drawing.Color.Gold,
            System.Drawing.Color.Green,
            System.Drawing.Color.Khaki};
			series1.BorderColor = System.Drawing.Color.DimGray;
			series1.LabelFormat = ".#";
			series1.Name = "Work";
			series1.PaletteCustomColors = new System.Drawing.Color[0];
            series1.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
			series1.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
			series1.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
			series1.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
			series1.SmartLabels.Enabled = true;
			series2.BorderColor = System.Drawing.Color.DimGray;
			series2.LabelFormat = ".#";
			series2.Name = "Baseline";
			series2.PaletteCustomColors = new System.Drawing.Color[0];
            series2.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
			series2.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
			series2.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
			series2.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
			series2.SmartLabels.Enabled = true;
			series3.BorderColor = System.Drawing.Color.DimGray;
			series3.LabelFormat = ".#";
			series3.Name = "Actual";
			series3.PaletteCustomColors = new System.Drawing.Color[0];
            series3.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
			series3.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
			series3.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
			series3.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
			series3.SmartLabels.Enabled = true;
			series4.BorderColor = System.Drawing.Color.DimGray;
			series4.LabelFormat = ".#";
			series4.Name = "Remaining";
			series4.PaletteCustomColors = new System.Drawing.Color[0];
            series4.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
			series4.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
			series4.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
			series4.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.Underlined;
			series4.SmartLabels.Enabled = true;
			this.chart1.Series.Add(series1);
			this.chart1.Series.Add(series2);
			this.chart1.Series.Add(series3);
			this.chart1.Series.Add(series4);
			this.chart1.Size = new System.Drawing.Size(394, 236);
			this.chart1.SuppressExceptions = true;
			this.chart1.TabIndex = 0;
			this.chart1.Text = "chart1";
			this.chart1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDoubleClick);
			// 
			// ProjectWorkChart
			// 
			this.Controls.Add(this.chart1);
			this.Name = "ProjectWorkChart";
			this.Size = new System.Drawing.Size(394, 263);
			this.Controls.SetChildIndex(this.chart1, 0);
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private DMPTask overviewTask;
		private Chart chart1;

		protected override string[] UsedTaskFields
		{
			get { return usedTaskFields; }
		}

		private static string[] usedTaskFields = new string[] { "TaskActualWork", "TaskBaselineWork", "TaskRemainingWork", "TaskWork" };
	}
}
