/*
 * Describes, as one interface, everything a GanttControl needs from the table and project it draws
 * beside, and lets the chart and its dialogs change those settings. Most settings come as a Get
 * and Set pair, so a dialog can read the current value, show it and write back the user's choice.
 * Row geometry and the top and bottom text flags are asked per row, so the chart can line its bars
 * up with rows of differing heights. The chart learns when to reload, when visible tasks change,
 * where to draw, when transactions arrive and about dialog events through handlers it subscribes.
 * It detaches each handler through the matching Unsubscribe method.
 */
using System;
using System.Collections.Generic;
using DashBoard.CustomGantt;

namespace DashBoard
{
    /// <summary>
    /// The source a GanttControl draws from: the tasks and row geometry of the table beside it,
    /// the bar styles, the timescale settings (each with its setter, so the dialogs can change
    /// them), the calendar and the events that tell the chart to reload or move.
    /// </summary>
    public interface IGantt
    {
        /// <summary>
        /// Read-only here, with no setter in this interface, unlike most of the settings below.
        /// </summary>
        bool UseProjectGanttBarStyles { get; }
        bool GetTopCalendarHeaderEnabled();
        bool GetMiddleCalendarHeaderEnabled();
        int GetColumnHeaderHeight();
        bool AlignWithAdjacentTable();
        /// <summary>
        /// Asked per task and per style index, so a single task can be drawn with a style other
        /// than the one in the shared list.
        /// </summary>
        GanttBarStyleItem GetBarStyleException(IGanttTask task, int styleIndex);
        /// <summary>
        /// Row height and offset are asked row by row, so every row can have its own height and
        /// place.
        /// </summary>
        int GetGanttRowHeight(int row);
        int GetGanttRowOffset(int row);
        bool GetGanttTopTextUsed(int row);
        bool GetGanttBottomTextUsed(int row);
        /// <summary>
        /// Four style lists are kept: the current ones, the defaults (each with a setter) and the
        /// project's, which can only be read here.
        /// </summary>
        List<GanttBarStyleItem> GetBarStyles();
        void SetBarStyles(List<GanttBarStyleItem> barStyles);
        List<GanttBarStyleItem> GetDefaultBarStyles();
        void SetDefaultBarStyles(List<GanttBarStyleItem> barStyles);
        List<GanttBarStyleItem> GetProjectBarStyles();
        List<VisibleGanttAttribute> GetListOfVisibleFields();
        /// <summary>
        /// The visible list is separate from the full task list, so rows hidden in the table need
        /// not be drawn.
        /// </summary>
        List<IGanttTask> GetVisibleTaskList();
        List<IGanttTask> GetTaskList();
        /// <summary>
        /// Each Subscribe method has an Unsubscribe partner that takes the same delegate type, so
        /// the chart can detach exactly the handler it attached.
        /// </summary>
        void SubscribeToDataReadyEvent(GanttControl.DataReadyEventHandler DRHandler);
        void SubscribeToVisibleTasksChangedEvent(GanttControl.DataVisibleTasksChangedEventHandler DVTCHandler);
        void UnsubscribeFromDataReadyEvent(GanttControl.DataReadyEventHandler DRHandler);
        void UnsubscribeFromVisibleTasksChangedEvent(GanttControl.DataVisibleTasksChangedEventHandler DVTCHandler);
        void SubscribeToSetDrawLocationEvent(GanttControl.DrawLocationEventHandler DRHandler);
        void UnsubscribeFromSetDrawLocationEvent(GanttControl.DrawLocationEventHandler DRHandler);
        GanttInterfaceHelperClass.ZOOMUNIT GetZoom();
        GanttInterfaceHelperClass.ZOOMSELECTION GetZoomSelection();
        int GetZoomUnits();
        System.DateTime GetProjectStartDate();
        System.DateTime GetProjectEndDate();
        List<DayOfWeek> GetNonWorkDays();
        List<GanttInterfaceHelperClass.StartStopDate> GetNonWorkDayExceptions();
        System.DateTime GetVisibleStartDate();
        System.DateTime GetVisibleEndDate();
        /// <summary>
        /// The hint depends on the zoom unit passed in, so it should be asked again whenever the
        /// zoom changes.
        /// </summary>
        double GetBufferTimeSpanHint(GanttInterfaceHelperClass.ZOOMUNIT Zoom);
        GanttInterfaceHelperClass.StartStopDate GetSelectedTaskTimeSpan();
        int GetTaskHeight();
        GanttInterfaceHelperClass.LinkStyle GetLinkStyle();
        bool GetShowTaskSplits();
        bool GetRoundBarsToWholeDays();
        bool GetHideRollupBarsWhenSummaryExpanded();
        bool GetAlwaysRollUp();
        /// <summary>
        /// The top, middle and bottom calendar header rows each carry the same set of settings:
        /// units, unit count, tick lines, alignment and formatting.
        /// </summary>
        GanttInterfaceHelperClass.ZOOMUNIT GetTopCalendarHeaderUnits();
        int GetTopCalendarHeaderUnitCount();
        bool GetTopCalendarHeaderTickLines();
        GanttInterfaceHelperClass.Alignments GetTopCalendarHeaderAlignment();
        GanttDateTimeFormatter.FormatInfo GetTopCalendarHeaderFormatting();
        GanttInterfaceHelperClass.ZOOMUNIT GetMiddleCalendarHeaderUnits();
        bool GetMiddleCalendarHeaderTickLines();
        GanttInterfaceHelperClass.Alignments GetMiddleCalendarHeaderAlignment();
        GanttDateTimeFormatter.FormatInfo GetMiddleCalendarHeaderFormatting();
        int GetMiddleCalendarHeaderUnitCount();
        GanttInterfaceHelperClass.ZOOMUNIT GetBottomCalendarHeaderUnits();
        int GetBottomCalendarHeaderUnitCount();
        bool GetBottomCalendarHeaderTickLines();
        GanttInterfaceHelperClass.Alignments GetBottomCalendarHeaderAlignment();
        GanttDateTimeFormatter.FormatInfo GetBottomCalendarHeaderFormatting();
        /// <summary>
        /// Expansion is asked per task, which lets the chart decide whether a summary's children
        /// are shown.
        /// </summary>
        bool isExpanded(IGanttTask task);
        DMPCalendar GetCalendar();
        void TaskStylesChanged();
        /// <summary>
        /// Passes the chart's mouse wheel input on to the implementer, which can then scroll the
        /// table beside the chart.
        /// </summary>
        void MouseWheelEvent(System.Windows.Forms.MouseEventArgs e);
        void SetColumnHeaderHeight(int Height);
        void SubscribeToTransactionsAddedEvent(GanttControl.DataTransactionsAddedEventHandler DTAHandler);
        void UnsubscribeFromTransactionsAddedEvent(GanttControl.DataTransactionsAddedEventHandler DTAHandler);
        void SubscribeToDialogEvents(GanttControl.DialogEventHandler DialogEventHandler);
        /// <summary>
        /// Named "UnsubscribeTo", unlike the "UnsubscribeFrom" methods above, but it pairs with
        /// SubscribeToDialogEvents.
        /// </summary>
        void UnsubscribeToDialogEvents(GanttControl.DialogEventHandler DialogEventHandler);
        void SetZoom(GanttInterfaceHelperClass.ZOOMUNIT zoom);
        void SetZoomSelection(GanttInterfaceHelperClass.ZOOMSELECTION zoomSelection);
        void SetZoomUnits(int zoomUnits);
        void SetVisibleStartDate(DateTime visibleStartDate);
        void SetVisibleEndDate(DateTime visibleEndDate);
        void SetLinkStyle(GanttInterfaceHelperClass.LinkStyle linkStyle);
        void SetShowTaskSplits(bool showSplits);
        void SetRoundBarsToWholeDays(bool roundBarsToWholeDays);
        void SetHideRollupBarsWhenSummaryExpanded(bool hideRollupBarsWhenSummaryExpanded);
        void SetAlwaysRollUp(bool alwaysRollUp);
        void SetTopCalendarHeaderUnits(GanttInterfaceHelperClass.ZOOMUNIT Units);
        void SetTopCalendarHeaderUnitCount(int Count);
        void SetTopCalendarHeaderTickLines(bool TickLines);
        void SetTopCalendarHeaderAlignment(GanttInterfaceHelperClass.Alignments Alignment);
        void SetTopCalendarHeaderFormatting(GanttDateTimeFormatter.FormatInfo Formatting);
        void SetMiddleCalendarHeaderUnits(GanttInterfaceHelperClass.ZOOMUNIT Units);
        void SetMiddleCalendarHeaderUnitCount(int Count);
        void SetMiddleCalendarHeaderTickLines(bool TickLines);
        void SetMiddleCalendarHeaderAlignment(GanttInterfaceHelperClass.Alignments Alignment);
        void SetMiddleCalendarHeaderFormatting(GanttDateTimeFormatter.FormatInfo Formatting);
        void SetBottomCalendarHeaderUnits(GanttInterfaceHelperClass.ZOOMUNIT Units);
        void SetBottomCalendarHeaderUnitCount(int Count);
        void SetBottomCalendarHeaderTickLines(bool TickLines);
        void SetBottomCalendarHeaderAlignment(GanttInterfaceHelperClass.Alignments Alignment);
        void SetBottomCalendarHeaderFormatting(GanttDateTimeFormatter.FormatInfo Formatting);
    }
}
