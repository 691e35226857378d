using System;
using System.Drawing;
using System.Drawing.Printing;

namespace LiveProjectRemoteClientLibrary
{
	/// <summary>
	/// Print settings for one view of a plan; the viewer copies them into its print dialogs.
	/// The defaults lie inside the ranges those dialogs accept (scale and page counts of at least
	/// 1), and the entire-project timescale stands in for unset dates.
	/// </summary>
	[Serializable]
	public class PrintProjectRequestArgs : RequestArgs
	{
		public enum PrintViews
		{
			TASK_GANTT_VIEW,
			RESOURCE_TABLE_VIEW,
			TASK_USAGE_VIEW,
			RESOURCE_USAGE_VIEW,
			CALENDAR_VIEW,
			DASHBOARD_VIEW
		}

		public PrintViews PrintView = PrintViews.TASK_GANTT_VIEW;
		public bool ShowPrintDialog;
		public PrinterSettings PrinterSettings;
		public Font OverrideFont;
		public bool SaveTextOutputEnabled;
		public string SaveTextOutputFilename;

		// Timescale
		public bool TimescaleEntireProject = true;
		public bool TimescaleSameAsViewer;
		public bool TimescaleSelectedDates;
		public DateTime TimescaleFromDate;
		public DateTime TimescaleToDate;

		// Scaling
		public float ScaleFactor = 1.0f;
		public bool AdjustToScale = true;
		public bool FitToPages;
		public int FitPagesWide = 1;
		public int FitPagesTall = 1;

		// Tables and Gantt
		public bool PrintWhiteBackground;
		public bool PrintGantt = true;
		public bool PrintGrid = true;
		public bool PrintTableLegend;
		public bool PrintGanttLegend;
		public int GanttPagesWide = 1;
		public bool PrintGanttXPagesWide;
		public bool PrintNotes;
		public bool FitCellContents;

		// Calendar
		public bool MonthsPerPageEnabled;
		public int MonthsPerPage = 1;
		public bool WeeksPerPageEnabled;
		public int WeeksPerPage = 1;
		public bool WeekHeightAsScreen;
		public bool OnlyShowDaysInMonth;
		public bool PrintCalendarTitle;
		public bool PrintCalendarLegend;
		public bool ShowOverflowTasks;
		public bool ShowOverflowTasksAfterEveryPage;
		public bool ShowOverflowTasksAfterLastPage;
		public bool GroupOverflowTasksByDate;

		// Dashboard
		public bool PrinterFriendlySettings;
		public bool PrintDashboardLegend;
		public bool PrintDashboardTitle;
		public bool PrintChartTitle;
		public bool StretchDashboardToFullPage;
		public bool StretchChartToFullPage;
		public bool FitDashboardToPage;
		public bool ShowEntireChart;
		public bool PrintDashboardBackground;
		public bool PrintCurrentDashboardView;
		public bool PrintOneChartPerPage;
	}
}
