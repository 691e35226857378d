namespace DashBoard.Controls.Charts
{
    partial class ProjectCostChart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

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
            // 
            // 
            // 
            chartArea1.AxisX.Interval = 1D;
            chartArea1.AxisX.LabelStyle.Interval = 1D;
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisX.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisX.MajorGrid.Interval = 1D;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisX.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
            chartArea1.AxisX.MajorTickMark.Interval = 1D;
            chartArea1.AxisX.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.ScrollBar.Buttons = Dundas.Charting.WinControl.ScrollBarButtonStyle.SmallScroll;
            chartArea1.AxisX2.LabelStyle.Interval = 0D;
            chartArea1.AxisX2.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisX2.MajorGrid.Interval = 0D;
            chartArea1.AxisX2.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisX2.MajorTickMark.Interval = 0D;
            chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY.LabelStyle.Format = "C0";
            chartArea1.AxisY.LabelStyle.Interval = 0D;
            chartArea1.AxisY.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.MajorGrid.Interval = 0D;
            chartArea1.AxisY.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.MajorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
            chartArea1.AxisY.MajorTickMark.Interval = 0D;
            chartArea1.AxisY.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.MajorTickMark.LineWidth = 2;
            chartArea1.AxisY2.LabelStyle.Interval = 0D;
            chartArea1.AxisY2.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY2.MajorGrid.Interval = 0D;
            chartArea1.AxisY2.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY2.MajorTickMark.Interval = 0D;
            chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.NotSet;
            chartArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(204)))), ((int)(((byte)(179)))));
            chartArea1.Name = "Default";
            chartArea1.ShadowOffset = 1;
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.Docking = Dundas.Charting.WinControl.LegendDocking.Top;
            legend1.DockInsideChartArea = false;
            legend1.DockToChartArea = "Default";
            legend1.FontColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            legend1.Name = "Default";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 27);
            this.chart1.Name = "chart1";
            this.chart1.Palette = Dundas.Charting.WinControl.ChartColorPalette.Custom;
            this.chart1.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.DarkSeaGreen,
        System.Drawing.Color.Gold,
        System.Drawing.Color.Green,
        System.Drawing.Color.Khaki};
            series1.BorderColor = System.Drawing.Color.DimGray;
            series1.CustomAttributes = "DrawingStyle=Emboss";
            series1.Name = "Planned";
            series1.PaletteCustomColors = new System.Drawing.Color[0];
            series1.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
            series1.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series1.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series1.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.None;
            series1.SmartLabels.Enabled = true;
            series2.BorderColor = System.Drawing.Color.DimGray;
            series2.CustomAttributes = "DrawingStyle=Emboss";
            series2.Name = "Baseline";
            series2.PaletteCustomColors = new System.Drawing.Color[0];
            series2.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
            series2.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series2.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series2.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.None;
            series2.SmartLabels.Enabled = true;
            series3.BorderColor = System.Drawing.Color.DimGray;
            series3.CustomAttributes = "DrawingStyle=Emboss";
            series3.Name = "Actual";
            series3.PaletteCustomColors = new System.Drawing.Color[0];
            series3.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
            series3.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series3.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series3.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.None;
            series3.SmartLabels.Enabled = true;
            series4.BorderColor = System.Drawing.Color.DimGray;
            series4.CustomAttributes = "DrawingStyle=Emboss";
            series4.Name = "Remaining";
            series4.PaletteCustomColors = new System.Drawing.Color[0];
            series4.SmartLabels.AllowOutsidePlotArea = Dundas.Charting.WinControl.LabelOutsidePlotAreaStyle.No;
            series4.SmartLabels.CalloutLineAnchorCap = Dundas.Charting.WinControl.LineAnchorCap.None;
            series4.SmartLabels.CalloutLineStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            series4.SmartLabels.CalloutStyle = Dundas.Charting.WinControl.LabelCalloutStyle.None;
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
            // ProjectCostChart
            // 
            this.Controls.Add(this.chart1);
            this.Name = "ProjectCostChart";
            this.Size = new System.Drawing.Size(394, 263);
            this.Controls.SetChildIndex(this.chart1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Members

        private Dundas.Charting.WinControl.Chart chart1;
        private DMPTask overviewTask;
        #region Fields

        private static string[] usedTaskFields = new string[] { "TaskActualCost", 
            "TaskBaselineCost", 
            "TaskRemainingCost", 
            "TaskCost" };

        private static string[] usedResourceFields = new string[] { };

        #endregion

        protected override string[] UsedTaskFields
        {
            get { return usedTaskFields; }
        }

        protected override string[] UsedResourceFields
        {
            get { return usedResourceFields; }
        }
  
        #endregion

    }
}
