/*
 * Prints, edits, deletes, mails and configures columns for the project monitor, choosing what to
 * act on from the current View each time. Printing runs in two stages. The two Print overloads
 * create and cache the setup dialogs (table/Gantt, calendar, usage, dashboard) and start printDoc.
 * The printDoc BeginPrint, PrintPage and EndPrint handlers then build a view-specific printer
 * through UpdatePrinter on the first page and let it draw each page. The shared printing flag
 * records whether that printer has been built for the current job. Editing, deleting and moving
 * route the cached task or resource field to the grid object of the active view, and mailing feeds
 * the export sources into one MailOrganizer session.
 */
namespace DashBoard
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using ObraRo;

    using DashBoard.Controls;
    using DashBoard.Controls.Dashboards;
    using DashBoard.Controls.Charts;

    using LiveProjectRemoteClientLibrary;

    /// <summary>
    /// Summary description for MonitorControlProject2.
    /// </summary>
    public partial class MonitorControlProject2 : MonitorControlProjectBase, IGantt, ICalendarSource, ITaskUsageSource, IResourceUsageSource, IBaseUsageSource
    {
        /// <summary>
        /// Menu-driven print entry point. It gates on licensing and monitor validity, then picks
        /// one of four dialog families by View and shows the print, preview or page-setup dialog
        /// that action asks for. Each dialog is created lazily on first use and reused after that,
        /// so user choices persist between calls for the life of this control.
        /// </summary>
        protected override void Print(MonitorControlBase.PrintAction action)
        {
            // Printing continues if either the grandfather setting is on or the premium feature is
            // allowed. With neither, the method returns silently and no dialog or message is
            // shown.
            if (!DashBoard.Properties.Settings.Default.PremiumFeatureGrandfatherFlag &&
                !FeatureController.IsAllowed(FeatureController.FeatureType.PREMIUM_FEATURE))
                return;

            if (!IsMonitorValid)
                return;

            if (View == ProjectViews.CALENDAR_VIEW)
            {
                // The project start and end dates are applied only when the dialog is first
                // created. Dates the user picks later therefore survive later openings instead of
                // being reset to the project span each time.
                if (printCalendarDialog == null)
                {
                    printCalendarDialog = new ProjectCalendarPrinterSetupDialog(printDoc);
                    printCalendarDialog.TimescaleFromDate = GetProjectStartDate();
                    printCalendarDialog.TimescaleToDate = GetProjectEndDate();
                }
                // The switch has no default branch, so an action outside these three values shows
                // nothing.
                switch (action)
                {
                    case MonitorControlBase.PrintAction.PRINT:
                        printCalendarDialog.ShowDialog(this);
                        break;
                    case MonitorControlBase.PrintAction.PREVIEW:
                        printCalendarDialog.ShowPrintPreviewDialog(this);
                        break;
                    case MonitorControlBase.PrintAction.PAGESETUP:
                        printCalendarDialog.ShowPageSetupDialog(this);
                        break;
                }
            }
            else if (View == ProjectViews.DASHBOARD_VIEW)
            {
                // The dashboard ignores action entirely: print, preview and page setup all end up
                // in the dashboard's own Print(true). Its printing does not go through the shared
                // printDoc handlers below.
                projectDashboard1.Print(true);
            }
            else if (View == ProjectViews.TASK_USAGE_VIEW || View == ProjectViews.RESOURCE_USAGE_VIEW)
            {
                // Task usage and resource usage share one dialog instance, so settings chosen
                // while in one usage view carry over when printing the other.
                if (printUsageDialog == null)
                {
                    printUsageDialog = new ProjectUsagePrinterSetupDialog(printDoc);
                    printUsageDialog.TimescaleFromDate = GetProjectStartDate();
                    printUsageDialog.TimescaleToDate = GetProjectEndDate();
                }
                switch (action)
                {
                    case MonitorControlBase.PrintAction.PRINT:
                        printUsageDialog.ShowDialog(this);
                        break;
                    case MonitorControlBase.PrintAction.PREVIEW:
                        printUsageDialog.ShowPrintPreviewDialog(this);
                        break;
                    case MonitorControlBase.PrintAction.PAGESETUP:
                        printUsageDialog.ShowPageSetupDialog(this);
                        break;
                }
            }
            else
            {
                // Every remaining view (task Gantt, resource table, customer, or any other) uses
                // the shared table dialog and, through printDoc, the projectPrinter path in
                // PrintPage.
                if (printDialog == null)
                {
                    printDialog = new ProjectPrinterSetupDialog(printDoc);
                    printDialog.GanttTimescaleFromDate = GetProjectStartDate();
                    printDialog.GanttTimescaleToDate = GetProjectEndDate();
                }
                // Only the Gantt and resource table views update DisableGantt and increment a
                // print statistic. The customer view leaves DisableGantt at whatever the last
                // Gantt or resource print set.
                if (View == ProjectViews.TASK_GANTT_VIEW)
                {
                    Statistics.Increment(Statistics.STATISTICS_FIELDS.COUNTER_LIVE_PROJECT_PRINT_GANTT_COUNT);
                    printDialog.DisableGantt = false;
                }
                else if (View == ProjectViews.RESOURCE_VIEW)
                {
                    Statistics.Increment(Statistics.STATISTICS_FIELDS.COUNTER_LIVE_PROJECT_PRINT_RESOURCE_COUNT);
                    printDialog.DisableGantt = true;
                }
                switch (action)
                {
                    case MonitorControlBase.PrintAction.PRINT:
                        printDialog.ShowDialog(this);
                        break;
                    case MonitorControlBase.PrintAction.PREVIEW:
                        printDialog.ShowPrintPreviewDialog(this);
                        break;
                    case MonitorControlBase.PrintAction.PAGESETUP:
                        printDialog.ShowPageSetupDialog(this);
                        break;
                }
            }
        }

        /// <summary>
        /// Programmatic print: copies every setting from args into all dialogs, switches View to
        /// the requested view, then either shows the setup dialog or prints straight away. Every
        /// dialog is filled regardless of the chosen view, so the page handlers find the right
        /// values whichever printer UpdatePrinter builds. Only the ShowPrintDialog path goes
        /// through the premium check of the other overload.
        /// </summary>
        public override void Print(PrintProjectRequestArgs args)
        {
            if (!IsMonitorValid)
                return;

            // Unlike the other overload, dialogs created here get no default timescale from the
            // project; their dates come only from args below.
            if (printDialog == null)
                printDialog = new ProjectPrinterSetupDialog(printDoc);
            if (printCalendarDialog == null)
                printCalendarDialog = new ProjectCalendarPrinterSetupDialog(printDoc);
            if (printUsageDialog == null)
                printUsageDialog = new ProjectUsagePrinterSetupDialog(printDoc);
            // Runs before projectDashboard1.PrintDialog is read further down, where the dashboard
            // settings are copied in.
            projectDashboard1.CreatePrintDialog();

            // With the entire-project timescale, the caller's dates are replaced by the project's
            // own start and end. The replaced values are what the dialogs receive below, and the
            // caller's args object keeps them too.
            if (args.TimescaleEntireProject)
            {
                args.TimescaleFromDate = GetProjectStartDate();
                args.TimescaleToDate = GetProjectEndDate();
            }
            // Assigning View switches the monitor's visible view as a side effect. The switch is
            // needed because PrintPage, UpdatePrinter and EndPrint all choose their printer by
            // View. A PrintView value not listed leaves View as it was.
            switch (args.PrintView)
            {
                case PrintProjectRequestArgs.PrintViews.CALENDAR_VIEW:
                    View = ProjectViews.CALENDAR_VIEW;
                    break;
                case PrintProjectRequestArgs.PrintViews.DASHBOARD_VIEW:
                    View = ProjectViews.DASHBOARD_VIEW;
                    break;
                case PrintProjectRequestArgs.PrintViews.RESOURCE_TABLE_VIEW:
                    View = ProjectViews.RESOURCE_VIEW;
                    printDialog.DisableGantt = true;
                    break;
                case PrintProjectRequestArgs.PrintViews.TASK_GANTT_VIEW:
                    View = ProjectViews.TASK_GANTT_VIEW;
                    printDialog.DisableGantt = false;
                    break;
                case PrintProjectRequestArgs.PrintViews.TASK_USAGE_VIEW:
                    View = ProjectViews.TASK_USAGE_VIEW;
                    break;
                case PrintProjectRequestArgs.PrintViews.RESOURCE_USAGE_VIEW:
                    View = ProjectViews.RESOURCE_USAGE_VIEW;
                    break;
            }

            // The table dialog receives the full set of table and Gantt options. ScaleFactor and
            // AdjustToScale are copied into the table, calendar and usage dialogs alike.
            printDialog.PrintWhiteBackground = args.PrintWhiteBackground;
            printDialog.PrintGantt = args.PrintGantt;
            printDialog.PrintGrid = args.PrintGrid;
            printDialog.PrintTableLegend = args.PrintTableLegend;
            printDialog.PrintGanttLegend = args.PrintGanttLegend;
            printDialog.ScaleFactor = args.ScaleFactor;
            printDialog.AdjustToScale = args.AdjustToScale;
            printDialog.FitToPages = args.FitToPages;
            printDialog.FitPagesWide = args.FitPagesWide;
            printDialog.FitPagesTall = args.FitPagesTall;
            printDialog.GanttPagesWide = args.GanttPagesWide;
            // When GanttTimescaleSameAsViewer is set, UpdatePrinter later replaces these from/to
            // dates with the Gantt control's visible range, so the dates copied here are not used
            // for the Gantt.
            printDialog.GanttTimescaleEntireProject = args.TimescaleEntireProject;
            printDialog.GanttTimescaleSameAsViewer = args.TimescaleSameAsViewer;
            printDialog.GanttTimescaleSelectedDates = args.TimescaleSelectedDates;
            printDialog.GanttTimescaleFromDate = args.TimescaleFromDate;
            printDialog.GanttTimescaleToDate = args.TimescaleToDate;
            printDialog.PrinterSettings = args.PrinterSettings;
            printDialog.OverrideFont = args.OverrideFont;
            printDialog.SaveTextOutputEnabled = args.SaveTextOutputEnabled;
            printDialog.SaveTextOutputFilename = args.SaveTextOutputFilename;
            printDialog.PrintGanttXPagesWide = args.PrintGanttXPagesWide;
            printDialog.PrintNotes = args.PrintNotes;
            printDialog.FitCellContents = args.FitCellContents;

            // Calendar paging options. Each count is paired with its Enabled flag, and the
            // calendar printer receives both through UpdatePrinter.
            printCalendarDialog.MonthsPerPageEnabled = args.MonthsPerPageEnabled;
            printCalendarDialog.MonthsPerPage = args.MonthsPerPage;
            printCalendarDialog.WeeksPerPageEnabled = args.WeeksPerPageEnabled;
            printCalendarDialog.WeeksPerPage = args.WeeksPerPage;
            printCalendarDialog.WeekHeightAsScreen = args.WeekHeightAsScreen;
            printCalendarDialog.OnlyShowDaysInMonth = args.OnlyShowDaysInMonth;
            printCalendarDialog.PrintTitle = args.PrintCalendarTitle;
            printCalendarDialog.PrintLegend = args.PrintCalendarLegend;
            printCalendarDialog.ScaleFactor = args.ScaleFactor;
            printCalendarDialog.AdjustToScale = args.AdjustToScale;

            // These dates are the project span if TimescaleEntireProject was set above, otherwise
            // the caller's own dates.
            printCalendarDialog.TimescaleEntireProject = args.TimescaleEntireProject;
            printCalendarDialog.TimescaleSelectedDates = args.TimescaleSelectedDates;
            printCalendarDialog.TimescaleFromDate = args.TimescaleFromDate;
            printCalendarDialog.TimescaleToDate = args.TimescaleToDate;

            // The usage dialog gets the scale, fit-to-pages and timescale values. UpdatePrinter
            // reads its other options (columns, sheet, legends, font, text output) from whatever
            // the dialog already holds.
            printUsageDialog.ScaleFactor = args.ScaleFactor;
            printUsageDialog.AdjustToScale = args.AdjustToScale;
            printUsageDialog.FitToPages = args.FitToPages;
            printUsageDialog.FitPagesWide = args.FitPagesWide;
            printUsageDialog.FitPagesTall = args.FitPagesTall;
            printUsageDialog.TimescaleEntireProject = args.TimescaleEntireProject;
            printUsageDialog.TimescaleSelectedDates = args.TimescaleSelectedDates;
            printUsageDialog.TimescaleFromDate = args.TimescaleFromDate;
            printUsageDialog.TimescaleToDate = args.TimescaleToDate;

            // The four overflow-task options pass straight through to the calendar printer in
            // UpdatePrinter.
            printCalendarDialog.ShowOverflowTasks = args.ShowOverflowTasks;
            printCalendarDialog.ShowOverflowTasksAfterEveryPage = args.ShowOverflowTasksAfterEveryPage;
            printCalendarDialog.ShowOverflowTasksAfterLastPage = args.ShowOverflowTasksAfterLastPage;
            printCalendarDialog.GroupOverflowTasksByDate = args.GroupOverflowTasksByDate;
            printCalendarDialog.PrinterSettings = args.PrinterSettings;
            printCalendarDialog.OverrideFont = args.OverrideFont;
            printCalendarDialog.SaveTextOutputEnabled = args.SaveTextOutputEnabled;
            printCalendarDialog.SaveTextOutputFilename = args.SaveTextOutputFilename;

            // The dashboard dialog is configured here but is printed through
            // projectDashboard1.Print, not printDoc.
            DashboardPrinterSetupDialog dialog = projectDashboard1.PrintDialog;
            dialog.PrinterFriendlySettings = args.PrinterFriendlySettings;
            dialog.PrintLegend = args.PrintDashboardLegend;
            dialog.PrintTitle = args.PrintDashboardTitle;
            dialog.PrintChartTitle = args.PrintChartTitle;
            dialog.StretchToFullPage = args.StretchDashboardToFullPage;
            dialog.StretchChartToFullPage = args.StretchChartToFullPage;
            dialog.FitToPage = args.FitDashboardToPage;
            dialog.ShowEntireChart = args.ShowEntireChart;
            dialog.PrintBackground = args.PrintDashboardBackground;
            dialog.PrintCurrentView = args.PrintCurrentDashboardView;
            dialog.PrintOneChartPerPage = args.PrintOneChartPerPage;
            dialog.PrinterSettings = args.PrinterSettings;

            try
            {
                // With ShowPrintDialog set, the menu overload runs with PRINT, so the user sees
                // the dialog pre-filled with the values just copied. Otherwise the job starts at
                // once with no dialog.
                if (args.ShowPrintDialog)
                {
                    Print(MonitorControlBase.PrintAction.PRINT);
                }
                else
                {
                    // printDoc.Print raises BeginPrint, then PrintPage once per page, then
                    // EndPrint. Those handlers draw with the printer built for the View set above.
                    if (View != ProjectViews.DASHBOARD_VIEW)
                        printDoc.Print();
                    else
                        projectDashboard1.Print(false); // printDoc.Print() is problematic on Dashboard
                }
            }
            catch (Exception e)
            {
                // Exceptions from the dialog or the print job are logged and not rethrown, so the
                // caller gets no failure signal.
                Logging.Log(e);
            }
        }

        /// <summary>
        /// Called by printDoc once per page. On the first page of a job (printing false) it builds
        /// the view's printer through UpdatePrinter and logs its settings; later pages reuse that
        /// printer. HasMorePages comes from the printer's PrintPage, and false ends the job.
        /// </summary>
        private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The page unit is set on every page before any measuring or drawing, because each
            // PrintPage call gets a fresh Graphics.
            PrinterBase.SetPrinterPageUnit(sender, e);
            if (View == ProjectViews.CALENDAR_VIEW)
            {
                if (!printing)
                {
                    printing = true;
                    // The calendar has no fit-to-pages mode. It is built once with the dialog's
                    // scale factor and a pages-wide value of 0, which the calendar branch of
                    // UpdatePrinter does not read.
                    UpdatePrinter(printCalendarDialog.ScaleFactor, 0);
                    projectCalendarPrinter.LogPrintSettings();
                }

                e.HasMorePages = projectCalendarPrinter.PrintPage(e.Graphics);
            }
            else if (View == ProjectViews.TASK_USAGE_VIEW || View == ProjectViews.RESOURCE_USAGE_VIEW)
            {
                // Fit-to-pages takes two builds. First a printer at scale 1.0 and one page wide is
                // built only to measure. GetScaleFactor then computes the scale that fits
                // FitPagesWide by FitPagesTall pages and returns remainder pages through ref. The
                // final printer is rebuilt with that scale. Without fit-to-pages, the scale is the
                // dialog's value and the remainder stays 0.
                if (!printing)
                {
                    printing = true;
                    float scaleFactor = printUsageDialog.ScaleFactor;
                    int remainderPagesWide = 0;
                    int remainderPagesTall = 0;
                    if (printUsageDialog.FitToPages)
                    {
                        UpdatePrinter(1.0f, 1);
                        // Measuring needs e.Graphics, so this has to happen inside the first
                        // PrintPage rather than before the job starts.
                        scaleFactor = projectUsagePrinter.GetScaleFactor(
                            e.Graphics,
                            printUsageDialog.FitPagesWide,
                            printUsageDialog.FitPagesTall,
                            ref remainderPagesWide,
                            ref remainderPagesTall);
                        projectUsagePrinter.FitToPages = true;

                    }
                    // Each UpdatePrinter call replaces projectUsagePrinter. Under fit-to-pages,
                    // remainderPagesWide becomes the usage sheet pages wide; otherwise
                    // UpdatePrinter ignores it and takes the dialog's UsageSheetPagesWide. For
                    // example, fit off with dialog scale 0.8 gives one build at 0.8.
                    UpdatePrinter(scaleFactor, remainderPagesWide);
                    projectUsagePrinter.LogPrintSettings();
                }
                e.HasMorePages = projectUsagePrinter.PrintPage(e.Graphics);
            }
            else
            {
                // Table branch for Gantt, resource table, customer and any other view. The
                // two-pass fit-to-pages scheme is the same as the usage branch, but against
                // projectPrinter and printDialog.
                if (!printing)
                {
                    printing = true;

                    float scaleFactor = printDialog.ScaleFactor;
                    int remainderPagesWide = 0;
                    int remainderPagesTall = 0;

                    if (printDialog.FitToPages)
                    {
                        // Measuring build at scale 1.0 with one page wide. For the Gantt view,
                        // fit-to-pages makes UpdatePrinter use this 1 as the Gantt pages wide.
                        UpdatePrinter(1.0f, 1);

                        scaleFactor = projectPrinter.GetScaleFactor(
                            e.Graphics,
                            printDialog.FitPagesWide,
                            printDialog.FitPagesTall,
                            ref remainderPagesWide,
                            ref remainderPagesTall);

                        projectPrinter.FitToPages = true;
                    }
                    // Final build. With fit-to-pages, the computed remainderPagesWide becomes the
                    // Gantt pages wide; otherwise the dialog's GanttPagesWide applies.
                    UpdatePrinter(scaleFactor, remainderPagesWide);
                    projectPrinter.LogPrintSettings();
                }
                e.HasMorePages = projectPrinter.PrintPage(e.Graphics);
            }
        }

        /// <summary>
        /// Clearing printing makes the first PrintPage of the new job rebuild the printer from
        /// current dialog settings. Landscape paper handling is switched on here and off again in
        /// EndPrint.
        /// </summary>
        private void printDoc_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            printing = false;
            PrinterBase.TurnLandscapePaperForPrinter(printDoc, true);
        }

        /// <summary>
        /// Runs after the last page. It resets the printing flag and the landscape handling set in
        /// BeginPrint. Text output is saved only for the calendar and for the Gantt and resource
        /// table views; the usage and customer views save none here. Memory is flushed after every
        /// job.
        /// </summary>
        private void printDoc_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            printing = false;
            PrinterBase.TurnLandscapePaperForPrinter(printDoc, false);
            if (View == ProjectViews.CALENDAR_VIEW)
            {
                projectCalendarPrinter.SaveTextOutput();
            }
            else if (View == ProjectViews.TASK_GANTT_VIEW || View == ProjectViews.RESOURCE_VIEW)
            {
                projectPrinter.SaveTextOutput();
            }

            ObraRo.MemoryManagementServices.FlushMemory();
        }

        /// <summary>
        /// Creates a new printer object for the current View and copies the matching dialog's
        /// settings into it; any printer from an earlier call is replaced. scaleFactor overrides
        /// the dialog's own scale. remainderPagesWide is read only by the usage and Gantt branches,
        /// and only when their dialog has FitToPages on.
        /// </summary>
        private void UpdatePrinter(float scaleFactor, int remainderPagesWide)
        {
            if (View == ProjectViews.CALENDAR_VIEW)
            {
                // The calendar printer draws from calendarControl1 and takes MonitorMenuName
                // unchanged. The usage printers below put a fixed prefix in front of it.
                projectCalendarPrinter = new ProjectCalendarPrinter(calendarControl1, this, printDoc, MonitorMenuName);
                projectCalendarPrinter.TimescaleEntireProject = printCalendarDialog.TimescaleEntireProject;
                projectCalendarPrinter.TimescaleSelectedDates = printCalendarDialog.TimescaleSelectedDates;
                projectCalendarPrinter.TimescaleFromDate = printCalendarDialog.TimescaleFromDate;
                projectCalendarPrinter.TimescaleToDate = printCalendarDialog.TimescaleToDate;
                projectCalendarPrinter.PrintLegend = printCalendarDialog.PrintLegend;
                projectCalendarPrinter.PrintTitle = printCalendarDialog.PrintTitle;
                projectCalendarPrinter.MonthsPerPageEnabled = printCalendarDialog.MonthsPerPageEnabled;
                projectCalendarPrinter.MonthsPerPage = printCalendarDialog.MonthsPerPage;
                projectCalendarPrinter.WeeksPerPageEnabled = printCalendarDialog.WeeksPerPageEnabled;
                projectCalendarPrinter.WeeksPerPage = printCalendarDialog.WeeksPerPage;
                projectCalendarPrinter.WeekHeightAsScreen = printCalendarDialog.WeekHeightAsScreen;
                projectCalendarPrinter.OnlyShowDaysInMonth = printCalendarDialog.OnlyShowDaysInMonth;

                projectCalendarPrinter.ShowOverflowTasks = printCalendarDialog.ShowOverflowTasks;
                projectCalendarPrinter.ShowOverflowTasksAfterEveryPage = printCalendarDialog.ShowOverflowTasksAfterEveryPage;
                projectCalendarPrinter.ShowOverflowTasksAfterLastPage = printCalendarDialog.ShowOverflowTasksAfterLastPage;
                projectCalendarPrinter.GroupOverflowTasksByDate = printCalendarDialog.GroupOverflowTasksByDate;

                projectCalendarPrinter.ScaleFactor = scaleFactor;
                projectCalendarPrinter.SetOverrideFont(printCalendarDialog.OverrideFont);
                projectCalendarPrinter.SaveTextOutputEnabled = printCalendarDialog.SaveTextOutputEnabled;
                projectCalendarPrinter.SaveTextOutputFilename = printCalendarDialog.SaveTextOutputFilename;
            }
            else if (View == ProjectViews.TASK_USAGE_VIEW || View == ProjectViews.RESOURCE_USAGE_VIEW)
            {
                // Task usage and resource usage differ only in the control passed in; every
                // setting after this is shared.
                if (View == ProjectViews.TASK_USAGE_VIEW)
                {
                    projectUsagePrinter = new ProjectUsagePrinter(taskUsageControl1, this, printDoc, "LiveProject - " + MonitorMenuName);
                }
                else
                {
                    projectUsagePrinter = new ProjectUsagePrinter(resourceUsageControl1, this, printDoc, "LiveProject - " + MonitorMenuName);
                }
                // Under fit-to-pages, the measured remainder sets the sheet width in pages.
                // Otherwise the user's UsageSheetPagesWide from the dialog applies.
                if (printUsageDialog.FitToPages)
                {
                    projectUsagePrinter.PrintUsageSheetPagesWide = remainderPagesWide;
                }
                else
                {
                    projectUsagePrinter.PrintUsageSheetPagesWide = printUsageDialog.UsageSheetPagesWide;
                }
                // The usage grid is always printed; there is no dialog option for it.
                projectUsagePrinter.PrintGrid = true;
                projectUsagePrinter.PrintAllColumns = printUsageDialog.PrintAllColumns;
                projectUsagePrinter.PrintUsageSheet = printUsageDialog.PrintUsageSheet;
                projectUsagePrinter.TimescaleEntireProject = printUsageDialog.TimescaleEntireProject;
                projectUsagePrinter.TimescaleXPagesWide = printUsageDialog.TimescaleXPagesWide;
                projectUsagePrinter.TimescaleSelectedDates = printUsageDialog.TimescaleSelectedDates;
                projectUsagePrinter.TimescaleFromDate = printUsageDialog.TimescaleFromDate;
                projectUsagePrinter.TimescaleToDate = printUsageDialog.TimescaleToDate;
                projectUsagePrinter.ScaleFactor = scaleFactor;
                projectUsagePrinter.PrintTableLegend = printUsageDialog.PrintTableLegend;
                projectUsagePrinter.PrintWhiteBackground = printUsageDialog.PrintWhiteBackground;
                projectUsagePrinter.PrintUsageSheetWhiteBackground = printUsageDialog.PrintUsageSheetWhiteBackground;
                projectUsagePrinter.PrintNotes = printUsageDialog.PrintNotes;
                projectUsagePrinter.SetOverrideFont(printUsageDialog.OverrideFont);
                projectUsagePrinter.SaveTextOutputEnabled = printUsageDialog.SaveTextOutputEnabled;
                projectUsagePrinter.SaveTextOutputFilename = printUsageDialog.SaveTextOutputFilename;
                projectUsagePrinter.FitCellContents = printUsageDialog.FitCellContents;
            }
            else
            {
                // The Gantt view prints from QDV and is the only table view where the Gantt chart,
                // timescale and Gantt legend come from the dialog.
                if (View == ProjectViews.TASK_GANTT_VIEW)
                {
                    projectPrinter = new ProjectPrinter(QDV, this, printDoc, MonitorMenuName);
                    projectPrinter.PrintResourceView = false;
                    // Under fit-to-pages, the computed pages wide is used and X-pages-wide is
                    // forced on. Otherwise both come from the dialog.
                    if (printDialog.FitToPages)
                    {
                        projectPrinter.PrintGanttPagesWide = remainderPagesWide;
                        projectPrinter.PrintGanttXPagesWide = true;
                    }
                    else
                    {
                        projectPrinter.PrintGanttPagesWide = printDialog.GanttPagesWide;
                        projectPrinter.PrintGanttXPagesWide = printDialog.PrintGanttXPagesWide;
                    }
                    projectPrinter.PrintGrid = printDialog.PrintGrid;
                    projectPrinter.PrintGantt = printDialog.PrintGantt;
                    projectPrinter.GanttTimescaleEntireProject = printDialog.GanttTimescaleEntireProject;
                    // Same-as-viewer is expressed as a selected-dates timescale whose range is the
                    // Gantt control's visible start and end at print time. The dialog's from/to
                    // dates are ignored in that case.
                    projectPrinter.GanttTimescaleSelectedDates = printDialog.GanttTimescaleSelectedDates || printDialog.GanttTimescaleSameAsViewer;
                    if (printDialog.GanttTimescaleSameAsViewer)
                    {
                        projectPrinter.GanttTimescaleFromDate = GetVisibleStartDate();
                        projectPrinter.GanttTimescaleToDate = GetVisibleEndDate();
                    }
                    else
                    {
                        projectPrinter.GanttTimescaleFromDate = printDialog.GanttTimescaleFromDate;
                        projectPrinter.GanttTimescaleToDate = printDialog.GanttTimescaleToDate;
                    }
                    projectPrinter.PrintGanttLegend = printDialog.PrintGanttLegend;
                    // Copying the on-screen Gantt's time per pixel lets the printed bars follow
                    // the screen zoom.
                    projectPrinter.TimePerPixel = ganttControl1.GetTimePerPixel();
                }
                else if (View == ProjectViews.RESOURCE_VIEW)
                {
                    // NOTE: Print dialog for resource view will now pass in the Resource Table control
                    projectPrinter = new ProjectPrinter(QDVResource, this, printDoc, MonitorMenuName);
                    // The resource table prints from QDVResource as a grid only. The Gantt chart
                    // and Gantt legend are forced off whatever the dialog says.
                    projectPrinter.PrintGrid = true;
                    projectPrinter.PrintGantt = false;
                    projectPrinter.PrintResourceView = true;
                    projectPrinter.PrintGanttLegend = false;
                }
                else if (View == ProjectViews.CUSTOMER_VIEW)
                {
                    // The customer table is a task table without a Gantt chart.
                    projectPrinter = new ProjectPrinter(CustomerQDV, this, printDoc, MonitorMenuName);
                    // Customer view: grid from CustomerQDV with the Gantt chart and Gantt legend
                    // forced off, printed as a task table.
                    projectPrinter.PrintGrid = true;
                    projectPrinter.PrintGantt = false;
                    projectPrinter.PrintResourceView = false;
                    projectPrinter.PrintGanttLegend = false;
                }
                // Settings shared by all three table printers, applied after the view-specific
                // ones.
                projectPrinter.PrintAllColumns = printDialog.PrintAllColumns;
                projectPrinter.ScaleFactor = scaleFactor;
                projectPrinter.PrintTableLegend = printDialog.PrintTableLegend;
                projectPrinter.PrintWhiteBackground = printDialog.PrintWhiteBackground;
                projectPrinter.PrintNotes = printDialog.PrintNotes;
                projectPrinter.SetOverrideFont(printDialog.OverrideFont);
                projectPrinter.SaveTextOutputEnabled = printDialog.SaveTextOutputEnabled;
                projectPrinter.SaveTextOutputFilename = printDialog.SaveTextOutputFilename;
                projectPrinter.FitCellContents = printDialog.FitCellContents;
            }
        }

        /// <summary>
        /// Currently selected task
        /// </summary>
        /// <returns></returns>
        private DMPTask GetCurrentTask()
        {
            // Returns the cached task field when it is already set, without consulting the view.
            // Only when it is null does it ask the active view's grid or control and cache the
            // answer. Views other than these four return null unless a task was cached earlier.
            if (task == null)
            {
                if (View == ProjectViews.TASK_GANTT_VIEW)
                {
                    task = QDV.GetCurrentTask();
                }
                else if (View == ProjectViews.TASK_USAGE_VIEW)
                {
                    task = QDVTU.GetCurrentTask();
                }
                else if (View == ProjectViews.CALENDAR_VIEW)
                {
                    task = (DMPTask)this.calendarControl1.GetCurrentTask(true);
                }
                else if (View == ProjectViews.CUSTOMER_VIEW)
                {
                    task = this.CustomerQDV.GetCurrentTask();
                }
            }
            return task;
        }

        /// <summary>
        /// Call edit task dialog with currently selected task
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void EditTask(object sender, EventArgs e)
        {
            // The result is stored back into task, which the NEW_TASK branch of EditTask and the
            // delete and move handlers also read.
            task = GetCurrentTask();
            if (task == null)
                return;
            // Editing from the menu is always a change to an existing task. Adding goes through
            // addNewTaskToolStripMenuItem_Click with NEW_TASK.
            EditTask(task,DataManagerProject.TASKCHANGETYPE.CHANGE_TO_TASK);
        }

        /// <summary>
        /// Call edit task dialog for a given task
        /// </summary>
        /// <param name="editTask"></param>
        private void EditTask(DMPTask editTask, DataManagerProject.TASKCHANGETYPE TypeOfChange)
        {
            // Add new task
            if( TypeOfChange == DataManagerProject.TASKCHANGETYPE.NEW_TASK ) 
            {
                // A new task is handed to the active view's AddNewTask together with the cached
                // task field, which may be null. Views other than these three add nothing.
                if (View == ProjectViews.TASK_GANTT_VIEW)
                {
                    this.QDV.AddNewTask(task, editTask);
                }
                else if (View == ProjectViews.TASK_USAGE_VIEW)
                {
                    this.QDVTU.AddNewTask(task, editTask);
                }
                else if (View == ProjectViews.CUSTOMER_VIEW)
                {
                    this.CustomerQDV.AddNewTask(task, editTask);
                }
            }
            // Just editTask
            else
            {
                if (View == ProjectViews.TASK_GANTT_VIEW)
                {
                    this.QDV.EditTask(editTask);
                }
                else if (View == ProjectViews.TASK_USAGE_VIEW)
                {
                    this.QDVTU.EditTask(editTask);
                }
                else if (View == ProjectViews.CUSTOMER_VIEW)
                {
                    this.CustomerQDV.EditTask(editTask);
                }
                else
                {
                    // Views without their own task grid edit through QDV. refreshTaskView runs
                    // first when taskViewLoaded is false, so QDV has its tasks before the editor
                    // opens.
                    if (!taskViewLoaded) refreshTaskView();
                    this.QDV.EditTask(editTask);
                }
            }
        }

        /// <summary>
        /// Add a new resource in the current resource view
        /// </summary>
        /// <param name="editResource"></param>
        private void EditResource(DMPResource editResource, DataManagerProject.TASKCHANGETYPE TypeOfChange)
        {
            // Add new resource
            if (TypeOfChange == DataManagerProject.TASKCHANGETYPE.NEW_RESOURCE)
            {
                // The cached resource field is passed alongside the new resource, mirroring the
                // task path. Only the resource table and resource usage views add resources.
                if (View == ProjectViews.RESOURCE_VIEW)
                {
                    this.QDVResource.AddNewResource(resource, editResource);
                }
                else if (View == ProjectViews.RESOURCE_USAGE_VIEW)
                {
                    this.QDVRU.AddNewResource(resource, editResource);
                }
            }
        }

        /// <summary>
        /// Edit tasks select from grid view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editTasksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts as an empty list, so in views other than Gantt and customer nothing is
            // edited.
            List<DMPTask> editTasks = new List<DMPTask>();
            if (this.View == ProjectViews.TASK_GANTT_VIEW)
            {
                editTasks = QDV.SelectedTasks;
            }
            else if (View == ProjectViews.CUSTOMER_VIEW)
            {
                editTasks = this.CustomerQDV.SelectedTasks;
            }
            // Null entries and group-header rows are removed, so only real tasks reach EditTasks.
            editTasks.RemoveAll(t => t == null || t.IsGroupHeader);

            if (this.View == ProjectViews.TASK_GANTT_VIEW)
            {
                this.QDV.EditTasks(editTasks);
            }
            else if (View == ProjectViews.CUSTOMER_VIEW)
            {
                this.CustomerQDV.EditTasks(editTasks);
            }

        }

        /// <summary>
        /// Open task dialog for a new task
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addNewTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The blank task goes through EditTask as NEW_TASK, which passes it, with the
            // currently cached task, to the active view's AddNewTask.
            DMPTask newTask = new DMPTask();
            // Task needs a valid start and end date to be inserted into the grids and Gantt Charts.
            newTask.TaskStart.isValid = false;
            newTask.TaskFinish.isValid = false;
            // Notes start as an empty RTF string rather than whatever a new DMPTask holds by
            // default.
            newTask.TaskNotes.RTF = string.Empty;            
            EditTask( newTask, DataManagerProject.TASKCHANGETYPE.NEW_TASK);
        }

        /// <summary>
        /// Open resource dialog for a new resource
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addNewResourceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Goes through EditResource as NEW_RESOURCE, so only the resource table and resource
            // usage views act on it.
            DMPResource newResource = new DMPResource();
            EditResource(newResource, DataManagerProject.TASKCHANGETYPE.NEW_RESOURCE);
        }

        /// <summary>
        /// Prompt user to delete selected task from grid view; 
        /// also handles deleting tasks in other views now (i.e. calendar and task usage)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deleteTaskToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each case prefers the cached task or resource field and asks the view only when it
            // is null. If nothing is selected, the handler returns without closing the context
            // menu. Views not listed, such as the dashboard, do nothing.
            switch (View)
            {
                case ProjectViews.TASK_GANTT_VIEW:
                    if (task == null)
                    {
                        task = QDV.GetCurrentTask();
                        if (task == null)
                            return;
                    }
                    CloseContextMenu();
                    QDV.DeleteTask(task);
                    break;
                // The calendar has no task grid of its own, so the task it reports is deleted
                // through QDV.
                case ProjectViews.CALENDAR_VIEW:
                    if (task == null)
                    {
                        task = (DMPTask)this.calendarControl1.GetCurrentTask(false);
                        if (task == null)
                            return;
                    }
                    CloseContextMenu();
                    QDV.DeleteTask(task);
                    break;
                case ProjectViews.TASK_USAGE_VIEW:
                    if (task == null)
                    {
                        task = taskUsageControl1.GetCurrentTask();
                        if (task == null)
                            return;
                    }
                    CloseContextMenu();
                    QDVTU.DeleteTask(task);
                    break;
                case ProjectViews.RESOURCE_VIEW:
                    if (resource == null)
                    {
                        resource = QDVResource.GetCurrentResource();
                        if (resource == null)
                            return;
                    }
                    CloseContextMenu();
                    QDVResource.DeleteResource(resource);
                    break;
                case ProjectViews.RESOURCE_USAGE_VIEW:
                    if (resource == null)
                    {
                        resource = resourceUsageControl1.GetCurrentResource();
                        if (resource == null)
                            return;
                    }
                    CloseContextMenu();
                    QDVRU.DeleteResource(resource);
                    break;
                case ProjectViews.CUSTOMER_VIEW:
                    if (task == null)
                    {
                        task = this.CustomerQDV.GetCurrentTask();
                        if (task == null)
                            return;
                    }
                    CloseContextMenu();
                    this.CustomerQDV.DeleteTask(task);
                    break;
            }
        }

        /// <summary>
        /// Move task to same EXTENDED ATTRIBUTE value of currently selected task, allow for moving
        /// resource to a new task.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void moveToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Uses GetCurrentTask, so a cached task wins over the view's selection. The context
            // menu is closed before the move, and views other than these three only close the
            // menu.
            task = GetCurrentTask();
            if (task == null)
                return;
            CloseContextMenu();
            if (View == ProjectViews.TASK_GANTT_VIEW)
            {
                QDV.MoveTask(task);
            }
            else if (this.View == ProjectViews.TASK_USAGE_VIEW)
            {
                QDVTU.MoveTask(task);
            }
            else if (View == ProjectViews.CUSTOMER_VIEW)
            {
                this.CustomerQDV.MoveTask(task);
            }
        }

        private void QDV_InlineEditOperationCompletedEvent(object sender, DataManagerProject.TASKCHANGETYPE operation)
        {
        }
        #region ITransactionLegend Members

        /// <summary>
        /// Task-based views open a transaction legend initialised from GanttView.BarStyles;
        /// resource views open a resource legend. Both are shown modelessly, with a new dialog on
        /// every click. Other views show nothing.
        /// </summary>
        private void ShowLegendToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            if ( View == ProjectViews.TASK_GANTT_VIEW || View == ProjectViews.CUSTOMER_VIEW || View == ProjectViews.TASK_USAGE_VIEW) 
            {
                TransactionLegendDialog tl = new TransactionLegendDialog();
                tl.Initialize( GanttView.BarStyles ); 
                tl.Show();
            }
            else if (View == ProjectViews.RESOURCE_VIEW || View == ProjectViews.RESOURCE_USAGE_VIEW)
            {
                ResourceLegendDialog rl = new ResourceLegendDialog();
                rl.Show();
            }

        }

        /// <summary>
        /// Plain accessor over emailAddress, with no validation.
        /// </summary>
        public string EmailAddress
        {
            get { return emailAddress; }
            set { emailAddress = value; }
        }
        public string EmailSubject
        {
            get { return emailSubject; }
            set { emailSubject = value; }
        }

        protected virtual void MailToResource(object sender, EventArgs e)
        {
            SendMail(ExportActions.Selected);
        }

        private void mailAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SendMail(ExportActions.All);
        }

        private void mailUnselectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SendMail(ExportActions.Unselected);
        } 

        /// <summary>
        /// Opens a new mail session, collects tasks, resources and reporting levels for the chosen
        /// group, then calls BuildMail once per kind, in that order, with an empty object of the
        /// matching type. GenerateMail runs last. Only the task call passes true.
        /// </summary>
        private void SendMail(ExportActions exportGroup)
        {
            MailOrganizer mailer = new MailOrganizer();
            mailer.StartNewMailSession();

            List<IMailTemplateObject> exportSelectedTasks;
            List<IMailTemplateObject> exportSelectedResources;
            List<IMailTemplateObject> exportReportingLevels;
            BuildExportSources(exportGroup, out exportSelectedTasks, out exportSelectedResources, out exportReportingLevels);

            mailer.BuildMail(new DMPTask(), exportSelectedTasks, true);
            
            // Resources without an email address get their name as the address before mailing.
            // This change is made on the resource objects themselves and is not undone afterwards.
            // For example, an empty address with name "R1" becomes "R1".
            foreach (DMPResource resource in exportSelectedResources)
            {
                if (resource.ResourceEmailAddress == null
                  || resource.ResourceEmailAddress == string.Empty)
                {
                    resource.ResourceEmailAddress = resource.ResourceName;
                }
            }
            
            mailer.BuildMail(new DMPResource(), exportSelectedResources, false);

            mailer.BuildMail(new DMPProject(), exportReportingLevels, false);

            mailer.GenerateMail();
        }

        #endregion

        /// <summary>
        /// Maps View to a configuration page. Calendar and dashboard share the task columns page
        /// with the Gantt. Resource usage and the fallback resource table increment the task-usage
        /// statistic. The customer view increments none.
        /// </summary>
        private void ShowConfiguration()
        {
            if (View == ProjectViews.TASK_GANTT_VIEW
                || View == ProjectViews.CALENDAR_VIEW
                || View == ProjectViews.DASHBOARD_VIEW)
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.COUNTER_LIVE_PROJECT_VIEWER_CONFIGURE_COLUMNS_COUNT);
                ShowConfiguration(ConfigurePage.COLUMNS);
            }
            else if (View == ProjectViews.TASK_USAGE_VIEW)
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.COUNTER_LIVE_PROJECT_VIEWER_CONFIGURE_COLUMNS_TASK_USAGE_COUNT);
                ShowConfiguration(ConfigurePage.COLUMNS_TASK_USAGE);
            }
            else if (View == ProjectViews.RESOURCE_USAGE_VIEW)
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.COUNTER_LIVE_PROJECT_VIEWER_CONFIGURE_COLUMNS_TASK_USAGE_COUNT);
                ShowConfiguration(ConfigurePage.COLUMNS_RESOURCE_USAGE);
            }
            else if (View == ProjectViews.CUSTOMER_VIEW)
            {
                ShowConfiguration(ConfigurePage.COLUMNS_CUSTOMER);
            }
            else
            {
                Statistics.Increment(Statistics.STATISTICS_FIELDS.COUNTER_LIVE_PROJECT_VIEWER_CONFIGURE_COLUMNS_TASK_USAGE_COUNT);
                ShowConfiguration(ConfigurePage.COLUMNS_RESOURCES);
            }
        }

        /// <summary>
        /// Starts from the default column set. For each valid secure project where the user is not
        /// an administrator, it drops every column missing from that project's VisibleTaskColumns,
        /// so the result is the intersection across all restricting projects. For example, defaults
        /// A,B,C with projects allowing A,C and C give just C. With no restricting project, the
        /// defaults are returned as they are.
        /// </summary>
        private List<string> GetVisibleTaskColumns( DGVColumnsHelper.DefaultColumnSets columnSet )
        {
            List<string> visibleColumns = DGVColumnsHelper.GetColumns(columnSet);

            foreach (DataManagerProject dmp in DMPs)
            {
                if (dmp.IsValid && dmp.IsSecureFile && !dmp.IsSecureFileAdministrator)
                {
                    // Iterating backwards keeps removals from shifting columns that have not been
                    // checked yet.
                    for (int i = visibleColumns.Count - 1; i >= 0; i--)
                    {
                        string colName = visibleColumns[i];
                        if (!dmp.VisibleTaskColumns.Contains(colName))
                            visibleColumns.Remove(colName);
                    }
                }
            }
            return visibleColumns;
        }

        /// <summary>
        /// Same filtering as GetVisibleTaskColumns, but against each restricting project's
        /// VisibleResourceColumns.
        /// </summary>
        private List<string> GetVisibleResourceColumns(DGVColumnsHelper.DefaultColumnSets columnSet)
        {
            List<string> visibleColumns = DGVColumnsHelper.GetColumns( columnSet );

            foreach (DataManagerProject dmp in DMPs)
            {
                if (dmp.IsValid && dmp.IsSecureFile && !dmp.IsSecureFileAdministrator)
                {
                    for (int i = visibleColumns.Count - 1; i >= 0; i--)
                    {
                        string colName = visibleColumns[i];
                        if (!dmp.VisibleResourceColumns.Contains(colName))
                            visibleColumns.Remove(colName);
                    }
                }
            }
            return visibleColumns;
        }
    }
}
