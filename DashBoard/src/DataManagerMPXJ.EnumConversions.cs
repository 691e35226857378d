/*
 * Translates values from the MPXJ Java library, which come in as object instances rather than .NET
 * enums, into the dashboard's own enumerations for Gantt bar conditions, link styles, timescale
 * alignment and units, duration units, task types, task modes, work contours and resource types,
 * and also converts a Java date list into a .NET DateTime list. Each converter is a chain of
 * equality tests that returns at the first match, and none of them reads or writes fields, so they
 * can be called in any order. A null or unmatched input falls through to a fixed default for that
 * converter instead of throwing, except the date list converter, which returns null for a null
 * list.
 */
using System;using BasicListManagementLibrary;using ObraRo;using MelnoTia.LiveProject.Localization;using LiveProjectClassLibrary;using System.Collections.Generic;using System.Collections.ObjectModel;using System.Globalization;using System.Text;using System.Text.RegularExpressions;using net.sf.mpxj;using net.sf.mpxj.mpp;using net.sf.mpxj.mpx;using net.sf.mpxj.reader;using net.sf.mpxj.writer;
namespace DashBoard
{
    /// <summary>
    /// Data Manager that is used with MPXJ versions of Live Project
    /// </summary>
    internal partial class DataManagerMPXJ : DataManagerProject
    {
        #region Helper Methods

/// <summary>
/// Maps an MPXJ "show for tasks" criterion to the matching Gantt bar condition by testing each
/// known value in turn and returning at the first match. Most values come in positive and negated
/// pairs, and each pair maps to the target's matching pair. There is no null guard, but a null
/// criterion equals none of the tested values, so it reaches the final return and yields NONE. Any
/// criterion not listed here, including one added to MPXJ later, is also reported as NONE rather
/// than raising an error.
/// </summary>
private GanttBarStyleItem.GanttConditions ConvertGanttBarCriteria(GanttBarShowForTasks criteria)
{
    // The tests run top to bottom, so the cost is linear in the position of the value; a bar
    // criterion near the end passes through about ninety comparisons before it matches.
    if (criteria == GanttBarShowForTasks.NORMAL)
        return GanttBarStyleItem.GanttConditions.NORMAL;
    if (criteria == GanttBarShowForTasks.NOT_NORMAL)
        return GanttBarStyleItem.GanttConditions.NOTNORMAL;
    if (criteria == GanttBarShowForTasks.MILESTONE)
        return GanttBarStyleItem.GanttConditions.MILESTONE;
    if (criteria == GanttBarShowForTasks.NOT_MILESTONE)
        return GanttBarStyleItem.GanttConditions.NOTMILESTONE;
    if (criteria == GanttBarShowForTasks.SUMMARY)
        return GanttBarStyleItem.GanttConditions.SUMMARY;
    if (criteria == GanttBarShowForTasks.NOT_SUMMARY)
        return GanttBarStyleItem.GanttConditions.NOTSUMMARY;
    if (criteria == GanttBarShowForTasks.CRITICAL)
        return GanttBarStyleItem.GanttConditions.CRITICAL;
    if (criteria == GanttBarShowForTasks.NONCRITICAL)
        return GanttBarStyleItem.GanttConditions.NONCRITICAL;
    if (criteria == GanttBarShowForTasks.MARKED)
        return GanttBarStyleItem.GanttConditions.MARKED;
    if (criteria == GanttBarShowForTasks.NOT_MARKED)
        return GanttBarStyleItem.GanttConditions.NOTMARKED;
    if (criteria == GanttBarShowForTasks.FINISHED)
        return GanttBarStyleItem.GanttConditions.FINISHED;
    if (criteria == GanttBarShowForTasks.NOTFINISHED)
        return GanttBarStyleItem.GanttConditions.NOTFINISHED;
    if (criteria == GanttBarShowForTasks.INPROGRESS)
        return GanttBarStyleItem.GanttConditions.INPROGRESS;
    if (criteria == GanttBarShowForTasks.NOT_INPROGRESS)
        return GanttBarStyleItem.GanttConditions.NOTINPROGRESS;
    if (criteria == GanttBarShowForTasks.NOTSTARTED)
        return GanttBarStyleItem.GanttConditions.NOTSTARTED;
    if (criteria == GanttBarShowForTasks.STARTEDLATE)
        return GanttBarStyleItem.GanttConditions.STARTEDLATE;
    if (criteria == GanttBarShowForTasks.NOT_STARTEDLATE)
        return GanttBarStyleItem.GanttConditions.NOTSTARTEDLATE;
    if (criteria == GanttBarShowForTasks.FINISHEDLATE)
        return GanttBarStyleItem.GanttConditions.FINISHEDLATE;
    if (criteria == GanttBarShowForTasks.NOT_FINISHEDLATE)
        return GanttBarStyleItem.GanttConditions.NOTFINISHEDLATE;
    if (criteria == GanttBarShowForTasks.STARTEDEARLY)
        return GanttBarStyleItem.GanttConditions.STARTEDEARLY;
    if (criteria == GanttBarShowForTasks.NOT_STARTEDEARLY)
        return GanttBarStyleItem.GanttConditions.NOTSTARTEDEARLY;
    if (criteria == GanttBarShowForTasks.FINISHEDEARLY)
        return GanttBarStyleItem.GanttConditions.FINISHEDEARLY;
    if (criteria == GanttBarShowForTasks.NOT_FINISHEDEARLY)
        return GanttBarStyleItem.GanttConditions.NOTFINISHEDEARLY;
    if (criteria == GanttBarShowForTasks.STARTEDONTIME)
        return GanttBarStyleItem.GanttConditions.STARTEDONTIME;
    if (criteria == GanttBarShowForTasks.NOT_STARTEDONTIME)
        return GanttBarStyleItem.GanttConditions.NOTSTARTEDONTIME;
    if (criteria == GanttBarShowForTasks.FINISHEDONTIME)
        return GanttBarStyleItem.GanttConditions.FINISHEDONTIME;
    if (criteria == GanttBarShowForTasks.NOT_FINISHEDONTIME)
        return GanttBarStyleItem.GanttConditions.NOTFINISHEDONTIME;
    if (criteria == GanttBarShowForTasks.ROLLEDUP)
        return GanttBarStyleItem.GanttConditions.ROLLEDUP;
    if (criteria == GanttBarShowForTasks.NOT_ROLLEDUP)
        return GanttBarStyleItem.GanttConditions.NOTROLLEDUP;
    if (criteria == GanttBarShowForTasks.PROJECTSUMMARY)
        return GanttBarStyleItem.GanttConditions.PROJECTSUMMARY;
    if (criteria == GanttBarShowForTasks.NOT_PROJECTSUMMARY)
        return GanttBarStyleItem.GanttConditions.NOTPROJECTSUMMARY;
    if (criteria == GanttBarShowForTasks.GROUPBYSUMMARY)
        return GanttBarStyleItem.GanttConditions.GROUPBYSUMMARY;
    if (criteria == GanttBarShowForTasks.NOT_GROUPBYSUMMARY)
        return GanttBarStyleItem.GanttConditions.NOTGROUPBYSUMMARY;
    if (criteria == GanttBarShowForTasks.SPLIT)
        return GanttBarStyleItem.GanttConditions.SPLIT;
    if (criteria == GanttBarShowForTasks.NOT_SPLIT)
        return GanttBarStyleItem.GanttConditions.NOTSPLIT;
    // The source and target names differ here: EXTERNAL maps to EXTERNALTASKS and NOT_EXTERNAL to
    // NOTEXTERNALTASKS, so a search by identical names will not find this pair.
    if (criteria == GanttBarShowForTasks.EXTERNAL)
        return GanttBarStyleItem.GanttConditions.EXTERNALTASKS;
    if (criteria == GanttBarShowForTasks.NOT_EXTERNAL)
        return GanttBarStyleItem.GanttConditions.NOTEXTERNALTASKS;
    // The twenty custom task flags map one to one by number, so FLAG7 becomes FLAG7 and NOT_FLAG7
    // becomes NOTFLAG7; the numbers must stay aligned if either enumeration changes.
    if (criteria == GanttBarShowForTasks.FLAG1)
        return GanttBarStyleItem.GanttConditions.FLAG1;
    if (criteria == GanttBarShowForTasks.NOT_FLAG1)
        return GanttBarStyleItem.GanttConditions.NOTFLAG1;
    if (criteria == GanttBarShowForTasks.FLAG2)
        return GanttBarStyleItem.GanttConditions.FLAG2;
    if (criteria == GanttBarShowForTasks.NOT_FLAG2)
        return GanttBarStyleItem.GanttConditions.NOTFLAG2;
    if (criteria == GanttBarShowForTasks.FLAG3)
        return GanttBarStyleItem.GanttConditions.FLAG3;
    if (criteria == GanttBarShowForTasks.NOT_FLAG3)
        return GanttBarStyleItem.GanttConditions.NOTFLAG3;
    if (criteria == GanttBarShowForTasks.FLAG4)
        return GanttBarStyleItem.GanttConditions.FLAG4;
    if (criteria == GanttBarShowForTasks.NOT_FLAG4)
        return GanttBarStyleItem.GanttConditions.NOTFLAG4;
    if (criteria == GanttBarShowForTasks.FLAG5)
        return GanttBarStyleItem.GanttConditions.FLAG5;
    if (criteria == GanttBarShowForTasks.NOT_FLAG5)
        return GanttBarStyleItem.GanttConditions.NOTFLAG5;
    if (criteria == GanttBarShowForTasks.FLAG6)
        return GanttBarStyleItem.GanttConditions.FLAG6;
    if (criteria == GanttBarShowForTasks.NOT_FLAG6)
        return GanttBarStyleItem.GanttConditions.NOTFLAG6;
    if (criteria == GanttBarShowForTasks.FLAG7)
        return GanttBarStyleItem.GanttConditions.FLAG7;
    if (criteria == GanttBarShowForTasks.NOT_FLAG7)
        return GanttBarStyleItem.GanttConditions.NOTFLAG7;
    if (criteria == GanttBarShowForTasks.FLAG8)
        return GanttBarStyleItem.GanttConditions.FLAG8;
    if (criteria == GanttBarShowForTasks.NOT_FLAG8)
        return GanttBarStyleItem.GanttConditions.NOTFLAG8;
    if (criteria == GanttBarShowForTasks.FLAG9)
        return GanttBarStyleItem.GanttConditions.FLAG9;
    if (criteria == GanttBarShowForTasks.NOT_FLAG9)
        return GanttBarStyleItem.GanttConditions.NOTFLAG9;
    if (criteria == GanttBarShowForTasks.FLAG10)
        return GanttBarStyleItem.GanttConditions.FLAG10;
    if (criteria == GanttBarShowForTasks.NOT_FLAG10)
        return GanttBarStyleItem.GanttConditions.NOTFLAG10;
    if (criteria == GanttBarShowForTasks.FLAG11)
        return GanttBarStyleItem.GanttConditions.FLAG11;
    if (criteria == GanttBarShowForTasks.NOT_FLAG11)
        return GanttBarStyleItem.GanttConditions.NOTFLAG11;
    if (criteria == GanttBarShowForTasks.FLAG12)
        return GanttBarStyleItem.GanttConditions.FLAG12;
    if (criteria == GanttBarShowForTasks.NOT_FLAG12)
        return GanttBarStyleItem.GanttConditions.NOTFLAG12;
    if (criteria == GanttBarShowForTasks.FLAG13)
        return GanttBarStyleItem.GanttConditions.FLAG13;
    if (criteria == GanttBarShowForTasks.NOT_FLAG13)
        return GanttBarStyleItem.GanttConditions.NOTFLAG13;
    if (criteria == GanttBarShowForTasks.FLAG14)
        return GanttBarStyleItem.GanttConditions.FLAG14;
    if (criteria == GanttBarShowForTasks.NOT_FLAG14)
        return GanttBarStyleItem.GanttConditions.NOTFLAG14;
    if (criteria == GanttBarShowForTasks.FLAG15)
        return GanttBarStyleItem.GanttConditions.FLAG15;
    if (criteria == GanttBarShowForTasks.NOT_FLAG15)
        return GanttBarStyleItem.GanttConditions.NOTFLAG15;
    if (criteria == GanttBarShowForTasks.FLAG16)
        return GanttBarStyleItem.GanttConditions.FLAG16;
    if (criteria == GanttBarShowForTasks.NOT_FLAG16)
        return GanttBarStyleItem.GanttConditions.NOTFLAG16;
    if (criteria == GanttBarShowForTasks.FLAG17)
        return GanttBarStyleItem.GanttConditions.FLAG17;
    if (criteria == GanttBarShowForTasks.NOT_FLAG17)
        return GanttBarStyleItem.GanttConditions.NOTFLAG17;
    if (criteria == GanttBarShowForTasks.FLAG18)
        return GanttBarStyleItem.GanttConditions.FLAG18;
    if (criteria == GanttBarShowForTasks.NOT_FLAG18)
        return GanttBarStyleItem.GanttConditions.NOTFLAG18;
    if (criteria == GanttBarShowForTasks.FLAG19)
        return GanttBarStyleItem.GanttConditions.FLAG19;
    if (criteria == GanttBarShowForTasks.NOT_FLAG19)
        return GanttBarStyleItem.GanttConditions.NOTFLAG19;
    if (criteria == GanttBarShowForTasks.FLAG20)
        return GanttBarStyleItem.GanttConditions.FLAG20;
    if (criteria == GanttBarShowForTasks.NOT_FLAG20)
        return GanttBarStyleItem.GanttConditions.NOTFLAG20;
    // From here on the negated target names keep an underscore (NOT_DELIVERABLE), while the
    // earlier ones drop it (NOTFINISHED). Keep each target spelling exactly as written.
    if (criteria == GanttBarShowForTasks.DELIVERABLE)
        return GanttBarStyleItem.GanttConditions.DELIVERABLE;
    if (criteria == GanttBarShowForTasks.NOT_DELIVERABLE)
        return GanttBarStyleItem.GanttConditions.NOT_DELIVERABLE;
    if (criteria == GanttBarShowForTasks.DEPENDENCY)
        return GanttBarStyleItem.GanttConditions.DEPENDENCY;
    if (criteria == GanttBarShowForTasks.NOT_DEPENDENCY)
        return GanttBarStyleItem.GanttConditions.NOT_DEPENDENCY;
    if (criteria == GanttBarShowForTasks.ACTIVE)
        return GanttBarStyleItem.GanttConditions.ACTIVE;
    if (criteria == GanttBarShowForTasks.NOT_ACTIVE)
        return GanttBarStyleItem.GanttConditions.NOT_ACTIVE;
    if (criteria == GanttBarShowForTasks.MANUALLYSCHEDULED)
        return GanttBarStyleItem.GanttConditions.MANUALLYSCHEDULED;
    if (criteria == GanttBarShowForTasks.NOT_MANUALLYSCHEDULED)
        return GanttBarStyleItem.GanttConditions.NOT_MANUALLYSCHEDULED;
    if (criteria == GanttBarShowForTasks.WARNING)
        return GanttBarStyleItem.GanttConditions.WARNING;
    if (criteria == GanttBarShowForTasks.NOT_WARNING)
        return GanttBarStyleItem.GanttConditions.NOT_WARNING;
    if (criteria == GanttBarShowForTasks.PLACEHOLDERSTART)
        return GanttBarStyleItem.GanttConditions.PLACEHOLDERSTART;
    if (criteria == GanttBarShowForTasks.NOT_PLACEHOLDERSTART)
        return GanttBarStyleItem.GanttConditions.NOT_PLACEHOLDERSTART;
    if (criteria == GanttBarShowForTasks.PLACEHOLDERFINISH)
        return GanttBarStyleItem.GanttConditions.PLACEHOLDERFINISH;
    if (criteria == GanttBarShowForTasks.NOT_PLACEHOLDERFINISH)
        return GanttBarStyleItem.GanttConditions.NOT_PLACEHOLDERFINISH;
    if (criteria == GanttBarShowForTasks.PLACEHOLDERDURATION)
        return GanttBarStyleItem.GanttConditions.PLACEHOLDERDURATION;
    if (criteria == GanttBarShowForTasks.NOT_PLACEHOLDERDURATION)
        return GanttBarStyleItem.GanttConditions.NOT_PLACEHOLDERDURATION;
    if (criteria == GanttBarShowForTasks.PLACEHOLDER)
        return GanttBarStyleItem.GanttConditions.PLACEHOLDER;
    if (criteria == GanttBarShowForTasks.NOT_PLACEHOLDER)
        return GanttBarStyleItem.GanttConditions.NOT_PLACEHOLDER;
    if (criteria == GanttBarShowForTasks.LATE)
        return GanttBarStyleItem.GanttConditions.LATE;
    if (criteria == GanttBarShowForTasks.NOT_LATE)
        return GanttBarStyleItem.GanttConditions.NOT_LATE;

    // This is the catch-all for null and any unmapped criterion, so callers receive NONE instead
    // of an exception.
    return GanttBarStyleItem.GanttConditions.NONE;
}

/// <summary>
/// Converts an MPXJ link style into the Gantt helper's link style. Only END_START, END_TOP and NONE
/// are recognised.
/// </summary>
private static GanttInterfaceHelperClass.LinkStyle ConvertLinkStyle(LinkStyle style)
{
    // The null guard keeps a missing style from reaching the comparisons. It ends at the same
    // default as an unrecognised style.
    if (style != null)
    {
        if (style == LinkStyle.END_START)
            return GanttInterfaceHelperClass.LinkStyle.END_START;
        if (style == LinkStyle.END_TOP)
            return GanttInterfaceHelperClass.LinkStyle.END_TOP;
        if (style == LinkStyle.NONE)
            return GanttInterfaceHelperClass.LinkStyle.NONE;
    }

    // Both null and unrecognised styles become END_START. A caller therefore cannot tell a missing
    // style from an explicit END_START.
    return GanttInterfaceHelperClass.LinkStyle.END_START;
}

/// <summary>
/// Maps MPXJ timescale label alignment to the helper's Alignments. CENTER, LEFT and RIGHT map
/// across by name, and only the casing of the target names differs.
/// </summary>
private static GanttInterfaceHelperClass.Alignments ConvertTimescaleAlignment(TimescaleAlignment alignment)
{
    if (alignment != null)
    {
        if (alignment == TimescaleAlignment.CENTER)
            return GanttInterfaceHelperClass.Alignments.Center;
        if (alignment == TimescaleAlignment.LEFT)
            return GanttInterfaceHelperClass.Alignments.Left;
        if (alignment == TimescaleAlignment.RIGHT)
            return GanttInterfaceHelperClass.Alignments.Right;
    }

    // A null or unrecognised alignment is shown centred.
    return GanttInterfaceHelperClass.Alignments.Center;
}

/// <summary>
/// Reduces an MPXJ time unit to one of five duration units. Each elapsed variant collapses onto its
/// working-time counterpart, so ELAPSED_HOURS and HOURS both give HOURS and the elapsed distinction
/// is lost in the result.
/// </summary>
private static DMPDuration.TimeUnit ConvertTimeUnits(TimeUnit timeUnit)
{
    // No null guard is needed here: a null unit fails every comparison and reaches the DAYS
    // default below.
    if (timeUnit == TimeUnit.DAYS || timeUnit == TimeUnit.ELAPSED_DAYS)
        return DMPDuration.TimeUnit.DAYS;
    if (timeUnit == TimeUnit.HOURS || timeUnit == TimeUnit.ELAPSED_HOURS)
        return DMPDuration.TimeUnit.HOURS;
    if (timeUnit == TimeUnit.MINUTES || timeUnit == TimeUnit.ELAPSED_MINUTES)
        return DMPDuration.TimeUnit.MINUTES;
    if (timeUnit == TimeUnit.WEEKS || timeUnit == TimeUnit.ELAPSED_WEEKS)
        return DMPDuration.TimeUnit.WEEKS;
    if (timeUnit == TimeUnit.MONTHS || timeUnit == TimeUnit.ELAPSED_MONTHS)
        return DMPDuration.TimeUnit.MONTHS;

    // Null and any unit not tested above, whether elapsed or not, are treated as days. For
    // example, a unit outside these five pairs comes back as DAYS, not as an error.
    return DMPDuration.TimeUnit.DAYS;
}

/// <summary>
/// Converts MPXJ timescale units into the helper's zoom units, one for one from years down to
/// minutes.
/// </summary>
private static GanttInterfaceHelperClass.ZOOMUNIT ConvertTimescaleUnits(TimescaleUnits units)
{
    if (units != null)
    {
        if (units == TimescaleUnits.YEARS)
            return GanttInterfaceHelperClass.ZOOMUNIT.YEAR;
        if (units == TimescaleUnits.HALF_YEARS)
            return GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR;
        if (units == TimescaleUnits.QUARTERS)
            return GanttInterfaceHelperClass.ZOOMUNIT.QUARTER;
        if (units == TimescaleUnits.MONTHS)
            return GanttInterfaceHelperClass.ZOOMUNIT.MONTH;
        // MPXJ's thirds of a month map to the helper's TRIMONTH zoom unit, whose name does not
        // match the source name.
        if (units == TimescaleUnits.THIRDS_OF_MONTHS)
            return GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH;
        if (units == TimescaleUnits.WEEKS)
            return GanttInterfaceHelperClass.ZOOMUNIT.WEEK;
        if (units == TimescaleUnits.DAYS)
            return GanttInterfaceHelperClass.ZOOMUNIT.DAY;
        if (units == TimescaleUnits.HOURS)
            return GanttInterfaceHelperClass.ZOOMUNIT.HOUR;
        if (units == TimescaleUnits.MINUTES)
            return GanttInterfaceHelperClass.ZOOMUNIT.MINUTE;
    }

    // A null or unrecognised unit falls back to a day zoom.
    return GanttInterfaceHelperClass.ZOOMUNIT.DAY;
}

/// <summary>
/// Copies a java.util.List of dates into a new .NET List&lt;DateTime&gt; in the same order,
/// converting each element with MPXJUtilities.ConvertDateToDateTime.
/// </summary>
private static List<DateTime> ConvertDateListToDateTimeList(java.util.List list)
{
    DateTime date;
    // The list stays null unless an input list is supplied, which is how a null input is passed on
    // to the caller.
    List<DateTime> dtList = null;

    // A null input returns null rather than an empty list, so callers must check for null. An
    // empty input returns an empty list.
    if (list != null)
    {
        dtList = new List<DateTime>();

        // The loop indexes with size() and get() because the Java list does not offer .NET
        // enumeration here. For a three-date list it reads indexes 0, 1 and 2 and adds three
        // DateTime values.
        for (int index = 0; index < list.size(); index++)
        {
            // The cast assumes every element is a java.util.Date. Any other element type makes the
            // cast throw InvalidCastException, which ends the conversion.
            date = MPXJUtilities.ConvertDateToDateTime((java.util.Date)list.get(index));
            dtList.Add(date);
        }
    }

    // The result is either null or a fresh list owned by the caller, with one entry per input
    // element.
    return dtList;
}

/// <summary>
/// Maps an MPXJ task type to the dashboard's TASKTYPE. Fixed duration, fixed units and fixed work
/// each map to the matching value with a _VALUE suffix.
/// </summary>
private static DMPTaskType.TASKTYPE ConvertTaskTypeToTASKTYPE(TaskType taskType)
{
    if (taskType != null)
    {
        if (taskType == TaskType.FIXED_DURATION)
            return DMPTaskType.TASKTYPE.FIXED_DURATION_VALUE;
        if (taskType == TaskType.FIXED_UNITS)
            return DMPTaskType.TASKTYPE.FIXED_UNITS_VALUE;
        if (taskType == TaskType.FIXED_WORK)
            return DMPTaskType.TASKTYPE.FIXED_WORK_VALUE;
    }

    // A null or unrecognised task type becomes FIXED_UNITS_VALUE.
    return DMPTaskType.TASKTYPE.FIXED_UNITS_VALUE;
}

/// <summary>
/// Maps an MPXJ task scheduling mode to TASKMODE. Only automatic and manual scheduling are
/// recognised.
/// </summary>
private static DMPTaskMode.TASKMODE ConvertTaskModeToTASKMODE(TaskMode taskMode)
{
    if (taskMode != null)
    {
        if (taskMode == TaskMode.AUTO_SCHEDULED)
            return DMPTaskMode.TASKMODE.AUTO_SCHEDULED;
        if (taskMode == TaskMode.MANUALLY_SCHEDULED)
            return DMPTaskMode.TASKMODE.MANUALLY_SCHEDULED;
    }

    // A null or unrecognised mode is reported as auto scheduled, so a task whose mode was never
    // read appears automatically scheduled.
    return DMPTaskMode.TASKMODE.AUTO_SCHEDULED;
}

/// <summary>
/// Converts an MPXJ work contour into WORKCONTOUR. The nine shapes map one to one, and the
/// underscores are dropped from the target names, so FRONT_LOADED becomes FRONTLOADED.
/// </summary>
private static DMPWorkContour.WORKCONTOUR ConvertWorkContourToWORKCONTOUR(WorkContour workContour)
{
    if (workContour != null)
    {
        if (workContour == WorkContour.FLAT)
            return DMPWorkContour.WORKCONTOUR.FLAT;
        if (workContour == WorkContour.FRONT_LOADED)
            return DMPWorkContour.WORKCONTOUR.FRONTLOADED;
        if (workContour == WorkContour.BACK_LOADED)
            return DMPWorkContour.WORKCONTOUR.BACKLOADED;
        if (workContour == WorkContour.CONTOURED)
            return DMPWorkContour.WORKCONTOUR.CONTOURED;
        if (workContour == WorkContour.DOUBLE_PEAK)
            return DMPWorkContour.WORKCONTOUR.DOUBLEPEAK;
        if (workContour == WorkContour.EARLY_PEAK)
            return DMPWorkContour.WORKCONTOUR.EARLYPEAK;
        if (workContour == WorkContour.LATE_PEAK)
            return DMPWorkContour.WORKCONTOUR.LATEPEAK;
        if (workContour == WorkContour.BELL)
            return DMPWorkContour.WORKCONTOUR.BELL;
        if (workContour == WorkContour.TURTLE)
            return DMPWorkContour.WORKCONTOUR.TURTLE;
    }

    // A null or unrecognised contour is treated as FLAT.
    return DMPWorkContour.WORKCONTOUR.FLAT;
}

/// <summary>
/// Maps an MPXJ resource type to RESOURCETYPE for material, work and cost resources.
/// </summary>
private static DMPResourceType.RESOURCETYPE ConvertResourceTypeToRESOURCETYPE(ResourceType resourceType)
{
    if (resourceType != null)
    {
        if (resourceType == ResourceType.MATERIAL)
            return DMPResourceType.RESOURCETYPE.MATERIAL;
        if (resourceType == ResourceType.WORK)
            return DMPResourceType.RESOURCETYPE.WORK;
        if (resourceType == ResourceType.COST)
            return DMPResourceType.RESOURCETYPE.COST;
    }

    // A null or unrecognised resource type is reported as a work resource.
    return DMPResourceType.RESOURCETYPE.WORK;
}

        #endregion
    }
}
