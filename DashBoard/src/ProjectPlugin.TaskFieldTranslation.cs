/*
 * Maps a property name, received as a string, onto a task field of the MS Project interop PjField
 * enum and the caption text that goes with it. The work is done by one large string switch with
 * 228 exact cases, plus a prefix test for names that match none of them. The single method reads
 * no instance state and writes only its ref argument, so calls need no particular order. Results
 * depend only on the input, apart from the culture-sensitive prefix test in the fallback.
 * Assignment-level and task-level names share the same task fields. The numbered families, which
 * are baselines and the custom Cost, Duration, Flag, Start, Finish, Date, Text and Number fields,
 * each keep a fixed index range.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.MSProject;
using ExceptionHandler;
using MelnoTia.LiveProject;
using MelnoTia.LiveProject.Localization;
using MelnoTia.Windows.PInvokes;

#endregion

namespace DashBoard
{
    public partial class ProjectPlugin : IProjectUpdateWriter, IMessageFilter
    {
        #region TranslateToProjectTaskField
        /// <summary>
        /// Translates a property name sent by the server into a task field and its column caption.
        /// The field is handed back through the ref parameter and the caption is the return value.
        /// There are three outcomes. A name with a case below sets field and returns that field's
        /// caption. A name with one of the two timephased prefixes returns "Name" and leaves field
        /// untouched. Any other name returns null and also leaves field untouched. Because field is
        /// ref rather than out, the caller must assign it before the call, and that value survives
        /// both non-matching outcomes.
        /// </summary>
        private string TranslateToProjectTaskField(string propertyName, ref PjField field)
        {
            // Left without an initializer on purpose. The definite-assignment check at the final
            // return forces every case that breaks to set it, so a new case that forgets its
            // caption will not compile. The default branch returns directly and never reaches that
            // return.
            string fieldStringValue;
            // A switch on a string compares ordinally and case-sensitively against const values.
            // "taskname" therefore does not match a constant spelled "TaskName". C# rejects two
            // case labels with the same constant value, so every TimephasedDataPropertyNames
            // constant used here must carry a distinct string. A null propertyName that matches no
            // label falls through to default, where StartsWith throws NullReferenceException.
            switch (propertyName)
            {
                // Assignment-level properties are written to task-level fields.
                // AssignmentActualWork and TaskActualWork both yield pjTaskActualWork with "Actual
                // Work", so the result alone does not tell which of the two was sent. The Work,
                // Start and Finish pairs below behave the same way.
                case TimephasedDataPropertyNames.AssignmentActualWork:
                    // Because field is passed by ref, this assignment writes straight into the
                    // caller's variable; no local copy is handed back at the end. Trace: a
                    // propertyName equal to AssignmentActualWork sets the caller's field to
                    // pjTaskActualWork here, the next line stores the caption, and break leads to
                    // the final return of "Actual Work". Neither statement can throw, so the
                    // caller never sees field changed without a caption coming back from the same
                    // call.
                    field = PjField.pjTaskActualWork;
                    fieldStringValue = "Actual Work";
                    // C# allows no fall-through between non-empty case sections, so deleting any
                    // break in this switch is a compile error, not a silent merge with the next
                    // case. Every break in the switch leads to the same final return, which hands
                    // back the caption that was just stored.
                    break;

                // Same result as TaskWork further down: pjTaskWork and "Work".
                case TimephasedDataPropertyNames.AssignmentWork:
                    // The caption is the single word "Work", with no "Assignment" or "Task"
                    // qualifier. TaskWork further down yields exactly the same pair. Editing only
                    // one of the two cases would send assignment work and task work to different
                    // fields or captions.
                    field = PjField.pjTaskWork;
                    fieldStringValue = "Work";
                    break;

                // This is the only case in the switch that produces pjTaskWorkContour; no
                // task-level constant here maps to it. The caption splits the joined enum words
                // into "Work Contour". It follows the rule used by most cases: the enum name
                // without its pjTask prefix, with a space between words.
                case TimephasedDataPropertyNames.AssignmentWorkContour:
                    field = PjField.pjTaskWorkContour;
                    fieldStringValue = "Work Contour";
                    break;

                // Same result as TaskStart further down: pjTaskStart and "Start".
                case TimephasedDataPropertyNames.AssignmentStart:
                    // This is the plain start only. It is not pjTaskActualStart,
                    // pjTaskBaselineStart or the custom pjTaskStart1 to pjTaskStart10, each of
                    // which has its own case and caption further down. Mapping another
                    // assignment-level start quantity needs a new case, not an edit to this one,
                    // because this case also shares its result with TaskStart.
                    field = PjField.pjTaskStart;
                    fieldStringValue = "Start";
                    break;

                // Same result as TaskFinish further down: pjTaskFinish and "Finish".
                case TimephasedDataPropertyNames.AssignmentFinish:
                    // This mirrors the Start case for the end date: pjTaskFinish with "Finish".
                    // The actual, baseline and custom finish fields are separate cases, with the
                    // captions "Actual Finish", "Baseline Finish", "BaselineN Finish" and
                    // "Finish1" to "Finish10".
                    field = PjField.pjTaskFinish;
                    fieldStringValue = "Finish";
                    break;

                // The caption drops the "Assignment" part that the field name carries:
                // pjTaskAssignmentDelay gives "Delay", and pjTaskAssignmentUnits gives "Units".
                // Captions are not derived from the enum names, so each literal has to be checked
                // by hand when a case is added or changed.
                case TimephasedDataPropertyNames.AssignmentDelay:
                    // This is not the same field as pjTaskLevelingDelay, which TaskLevelingDelay
                    // maps further down with the caption "Leveling Delay". The two delay cases
                    // write different fields and return different captions, so they cannot be
                    // merged into one.
                    field = PjField.pjTaskAssignmentDelay;
                    fieldStringValue = "Delay";
                    break;

                // Units is the last assignment-level case. Two later task-level results also carry
                // the word Assignment(s) without coming from an assignment constant:
                // TaskResourceAssignments gives pjTaskResourceNames, and TaskLevelAssignments
                // gives pjTaskLevelAssignments. The word appearing in a field or constant name
                // therefore does not tell which group a case belongs to.
                case TimephasedDataPropertyNames.AssignmentUnits:
                    field = PjField.pjTaskAssignmentUnits;
                    fieldStringValue = "Units";
                    break;
                // From here on the properties are task-level. "Name" is also the caption the
                // timephased fallback returns, but only this case actually sets field to
                // pjTaskName.
                case TimephasedDataPropertyNames.TaskName:
                    field = PjField.pjTaskName;
                    fieldStringValue = "Name";
                    break;
                // The property name and the field differ: TaskResourceAssignments goes to
                // pjTaskResourceNames with the caption "Resource Names".
                case TimephasedDataPropertyNames.TaskResourceAssignments:
                    field = PjField.pjTaskResourceNames;
                    fieldStringValue = "Resource Names";
                    break;
                // For single-word task fields, the caption is the enum name with the pjTask prefix
                // removed. pjTaskNotes gives "Notes", and the Contact, WBS, Priority and Type
                // cases that follow keep the same rule.
                case TimephasedDataPropertyNames.TaskNotes:
                    field = PjField.pjTaskNotes;
                    fieldStringValue = "Notes";
                    break;
                case TimephasedDataPropertyNames.TaskContact:
                    field = PjField.pjTaskContact;
                    fieldStringValue = "Contact";
                    break;
                // The acronym keeps its capitals and gets no spaces, so the caption is "WBS",
                // exactly as it appears in the enum name after pjTask.
                case TimephasedDataPropertyNames.TaskWBS:
                    field = PjField.pjTaskWBS;
                    fieldStringValue = "WBS";
                    break;
                // pjTaskPriority gives "Priority". The caption is a plain word with no number
                // attached, even though the field itself holds a number.
                case TimephasedDataPropertyNames.TaskPriority:
                    field = PjField.pjTaskPriority;
                    fieldStringValue = "Priority";
                    break;
                // pjTaskType gives "Type". It is a different field from pjTaskConstraintType
                // further down, which returns "Constraint Type", so the two must not be confused
                // when a case is added.
                case TimephasedDataPropertyNames.TaskType:
                    field = PjField.pjTaskType;
                    fieldStringValue = "Type";
                    break;
                // A two-word name gets a space between its words: pjTaskOutlineLevel gives
                // "Outline Level". Each caption is a hand-written literal, so the space has to be
                // typed in; nothing derives it from the enum name.
                case TimephasedDataPropertyNames.TaskOutlineLevel:
                    field = PjField.pjTaskOutlineLevel;
                    fieldStringValue = "Outline Level";
                    break;
                // The caption keeps the "Task" word here ("Task Mode"), unlike most other task
                // captions, which drop it.
                case TimephasedDataPropertyNames.TaskMode:
                    field = PjField.pjTaskMode;
                    fieldStringValue = "Task Mode";
                    break;
                // The three hyperlink cases are spaced unevenly. pjTaskHyperlink gives
                // "Hyperlink", pjTaskHyperlinkAddress gives "Hyperlink Address", and
                // pjTaskHyperlinkSubAddress gives "Hyperlink SubAddress", where SubAddress stays
                // joined. A rule that put a space before every capital letter would produce
                // "Hyperlink Sub Address", which does not equal this literal.
                case TimephasedDataPropertyNames.TaskHyperlink:
                    field = PjField.pjTaskHyperlink;
                    fieldStringValue = "Hyperlink";
                    break;
                case TimephasedDataPropertyNames.TaskHyperlinkAddress:
                    field = PjField.pjTaskHyperlinkAddress;
                    fieldStringValue = "Hyperlink Address";
                    break;
                case TimephasedDataPropertyNames.TaskHyperlinkSubAddress:
                    field = PjField.pjTaskHyperlinkSubAddress;
                    fieldStringValue = "Hyperlink SubAddress";
                    break;
                // The unnumbered baseline comes first, then baselines 1 to 10. Each baseline has
                // the same five quantities: Cost, Duration, Start, Finish and Work. That makes 55
                // baseline cases in total. Any other baseline quantity has no case and reaches
                // default.
                case TimephasedDataPropertyNames.TaskBaselineCost:
                    // The unnumbered baseline fields carry no index at all: TaskBaselineCost gives
                    // pjTaskBaselineCost and "Baseline Cost", with a space after Baseline. This
                    // field differs from pjTaskCost, which TaskCost maps with "Cost", and from the
                    // custom pjTaskCost1 to pjTaskCost10.
                    field = PjField.pjTaskBaselineCost;
                    fieldStringValue = "Baseline Cost";
                    break;
                // Within each baseline block the quantities come in the order Cost, Duration,
                // Start, Finish, Work. Every block keeps that order, so each group of five cases
                // can be checked line by line against the block before it.
                case TimephasedDataPropertyNames.TaskBaselineDuration:
                    field = PjField.pjTaskBaselineDuration;
                    fieldStringValue = "Baseline Duration";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineStart:
                    field = PjField.pjTaskBaselineStart;
                    fieldStringValue = "Baseline Start";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineFinish:
                    field = PjField.pjTaskBaselineFinish;
                    fieldStringValue = "Baseline Finish";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineWork:
                    field = PjField.pjTaskBaselineWork;
                    fieldStringValue = "Baseline Work";
                    break;
                // The constant names put the index last, but the field and the caption put it
                // right after "Baseline". For example, TaskBaselineCost1 gives pjTaskBaseline1Cost
                // and "Baseline1 Cost", with no space before the digit and one space before the
                // quantity.
                case TimephasedDataPropertyNames.TaskBaselineCost1:
                    // This is the first numbered block. Each case ties three index digits
                    // together: the constant's suffix, the digit inside the enum name, and the
                    // digit inside the caption. The compiler checks none of them against the
                    // others, so a copied case with one digit left unchanged still builds and
                    // returns the wrong field or caption.
                    field = PjField.pjTaskBaseline1Cost;
                    fieldStringValue = "Baseline1 Cost";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineDuration1:
                    field = PjField.pjTaskBaseline1Duration;
                    fieldStringValue = "Baseline1 Duration";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineStart1:
                    field = PjField.pjTaskBaseline1Start;
                    fieldStringValue = "Baseline1 Start";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineFinish1:
                    field = PjField.pjTaskBaseline1Finish;
                    fieldStringValue = "Baseline1 Finish";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineWork1:
                    field = PjField.pjTaskBaseline1Work;
                    fieldStringValue = "Baseline1 Work";
                    break;
                // Baseline 2 block. Trace: TaskBaselineStart2 matches the Start case below, sets
                // field to pjTaskBaseline2Start, and returns "Baseline2 Start".
                case TimephasedDataPropertyNames.TaskBaselineCost2:
                    field = PjField.pjTaskBaseline2Cost;
                    fieldStringValue = "Baseline2 Cost";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineDuration2:
                    field = PjField.pjTaskBaseline2Duration;
                    fieldStringValue = "Baseline2 Duration";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineStart2:
                    field = PjField.pjTaskBaseline2Start;
                    fieldStringValue = "Baseline2 Start";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineFinish2:
                    field = PjField.pjTaskBaseline2Finish;
                    fieldStringValue = "Baseline2 Finish";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineWork2:
                    field = PjField.pjTaskBaseline2Work;
                    fieldStringValue = "Baseline2 Work";
                    break;
                // Baseline 3 block. TaskBaselineCost3 gives pjTaskBaseline3Cost and "Baseline3
                // Cost", and its four neighbours change only the quantity word.
                case TimephasedDataPropertyNames.TaskBaselineCost3:
                    field = PjField.pjTaskBaseline3Cost;
                    fieldStringValue = "Baseline3 Cost";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineDuration3:
                    field = PjField.pjTaskBaseline3Duration;
                    fieldStringValue = "Baseline3 Duration";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineStart3:
                    field = PjField.pjTaskBaseline3Start;
                    fieldStringValue = "Baseline3 Start";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineFinish3:
                    field = PjField.pjTaskBaseline3Finish;
                    fieldStringValue = "Baseline3 Finish";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineWork3:
                    field = PjField.pjTaskBaseline3Work;
                    fieldStringValue = "Baseline3 Work";
                    break;
                // Baseline 4 block, with the same five quantities. TaskBaselineWork4 gives
                // pjTaskBaseline4Work and "Baseline4 Work".
                case TimephasedDataPropertyNames.TaskBaselineCost4:
                    field = PjField.pjTaskBaseline4Cost;
                    fieldStringValue = "Baseline4 Cost";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineDuration4:
                    field = PjField.pjTaskBaseline4Duration;
                    fieldStringValue = "Baseline4 Duration";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineStart4:
                    field = PjField.pjTaskBaseline4Start;
                    fieldStringValue = "Baseline4 Start";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineFinish4:
                    field = PjField.pjTaskBaseline4Finish;
                    fieldStringValue = "Baseline4 Finish";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineWork4:
                    field = PjField.pjTaskBaseline4Work;
                    fieldStringValue = "Baseline4 Work";
                    break;
                // Baseline 5 block, the middle of the numbered range. TaskBaselineFinish5 gives
                // pjTaskBaseline5Finish and "Baseline5 Finish".
                case TimephasedDataPropertyNames.TaskBaselineCost5:
                    field = PjField.pjTaskBaseline5Cost;
                    fieldStringValue = "Baseline5 Cost";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineDuration5:
                    field = PjField.pjTaskBaseline5Duration;
                    fieldStringValue = "Baseline5 Duration";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineStart5:
                    field = PjField.pjTaskBaseline5Start;
                    fieldStringValue = "Baseline5 Start";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineFinish5:
                    field = PjField.pjTaskBaseline5Finish;
                    fieldStringValue = "Baseline5 Finish";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineWork5:
                    field = PjField.pjTaskBaseline5Work;
                    fieldStringValue = "Baseline5 Work";
                    break;
                // Baseline 6 block. TaskBaselineDuration6 gives pjTaskBaseline6Duration and
                // "Baseline6 Duration"; duration is the second case of every block.
                case TimephasedDataPropertyNames.TaskBaselineCost6:
                    field = PjField.pjTaskBaseline6Cost;
                    fieldStringValue = "Baseline6 Cost";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineDuration6:
                    field = PjField.pjTaskBaseline6Duration;
                    fieldStringValue = "Baseline6 Duration";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineStart6:
                    field = PjField.pjTaskBaseline6Start;
                    fieldStringValue = "Baseline6 Start";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineFinish6:
                    field = PjField.pjTaskBaseline6Finish;
                    fieldStringValue = "Baseline6 Finish";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineWork6:
                    field = PjField.pjTaskBaseline6Work;
                    fieldStringValue = "Baseline6 Work";
                    break;
                // Baseline 7 block. TaskBaselineStart7 gives pjTaskBaseline7Start and "Baseline7
                // Start", and the caption has no space between Baseline and 7.
                case TimephasedDataPropertyNames.TaskBaselineCost7:
                    field = PjField.pjTaskBaseline7Cost;
                    fieldStringValue = "Baseline7 Cost";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineDuration7:
                    field = PjField.pjTaskBaseline7Duration;
                    fieldStringValue = "Baseline7 Duration";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineStart7:
                    field = PjField.pjTaskBaseline7Start;
                    fieldStringValue = "Baseline7 Start";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineFinish7:
                    field = PjField.pjTaskBaseline7Finish;
                    fieldStringValue = "Baseline7 Finish";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineWork7:
                    field = PjField.pjTaskBaseline7Work;
                    fieldStringValue = "Baseline7 Work";
                    break;
                // Baseline 8 block. TaskBaselineFinish8 gives pjTaskBaseline8Finish and "Baseline8
                // Finish".
                case TimephasedDataPropertyNames.TaskBaselineCost8:
                    field = PjField.pjTaskBaseline8Cost;
                    fieldStringValue = "Baseline8 Cost";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineDuration8:
                    field = PjField.pjTaskBaseline8Duration;
                    fieldStringValue = "Baseline8 Duration";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineStart8:
                    field = PjField.pjTaskBaseline8Start;
                    fieldStringValue = "Baseline8 Start";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineFinish8:
                    field = PjField.pjTaskBaseline8Finish;
                    fieldStringValue = "Baseline8 Finish";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineWork8:
                    field = PjField.pjTaskBaseline8Work;
                    fieldStringValue = "Baseline8 Work";
                    break;
                // Baseline 9 block, the last single-digit index. TaskBaselineCost9 gives
                // pjTaskBaseline9Cost and "Baseline9 Cost".
                case TimephasedDataPropertyNames.TaskBaselineCost9:
                    field = PjField.pjTaskBaseline9Cost;
                    fieldStringValue = "Baseline9 Cost";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineDuration9:
                    field = PjField.pjTaskBaseline9Duration;
                    fieldStringValue = "Baseline9 Duration";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineStart9:
                    field = PjField.pjTaskBaseline9Start;
                    fieldStringValue = "Baseline9 Start";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineFinish9:
                    field = PjField.pjTaskBaseline9Finish;
                    fieldStringValue = "Baseline9 Finish";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineWork9:
                    field = PjField.pjTaskBaseline9Work;
                    fieldStringValue = "Baseline9 Work";
                    break;
                // Baseline10 is the highest index mapped. TaskBaselineCost10 gives
                // pjTaskBaseline10Cost and "Baseline10 Cost".
                case TimephasedDataPropertyNames.TaskBaselineCost10:
                    // With a two-digit index the caption still puts the digits straight after
                    // Baseline, with no space, as in "Baseline10 Work" from TaskBaselineWork10. An
                    // index above 10 has no case, so such a name returns null unless it begins
                    // with one of the timephased prefixes.
                    field = PjField.pjTaskBaseline10Cost;
                    fieldStringValue = "Baseline10 Cost";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineDuration10:
                    field = PjField.pjTaskBaseline10Duration;
                    fieldStringValue = "Baseline10 Duration";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineStart10:
                    field = PjField.pjTaskBaseline10Start;
                    fieldStringValue = "Baseline10 Start";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineFinish10:
                    field = PjField.pjTaskBaseline10Finish;
                    fieldStringValue = "Baseline10 Finish";
                    break;
                case TimephasedDataPropertyNames.TaskBaselineWork10:
                    field = PjField.pjTaskBaseline10Work;
                    fieldStringValue = "Baseline10 Work";
                    break;
                // Task flags and options follow. Single-word enum names give single-word captions:
                // pjTaskEstimated gives "Estimated", and the next case, pjTaskMilestone, gives
                // "Milestone".
                case TimephasedDataPropertyNames.TaskEstimated:
                    field = PjField.pjTaskEstimated;
                    fieldStringValue = "Estimated";
                    break;
                case TimephasedDataPropertyNames.TaskMilestone:
                    field = PjField.pjTaskMilestone;
                    fieldStringValue = "Milestone";
                    break;
                // Joined words are split at each word: pjTaskEffortDriven gives "Effort Driven",
                // and the case after it gives "Hide Bar".
                case TimephasedDataPropertyNames.TaskEffortDriven:
                    field = PjField.pjTaskEffortDriven;
                    fieldStringValue = "Effort Driven";
                    break;
                case TimephasedDataPropertyNames.TaskHideBar:
                    field = PjField.pjTaskHideBar;
                    fieldStringValue = "Hide Bar";
                    break;
                // Three words become "Ignore Resource Calendar", with one space between each.
                case TimephasedDataPropertyNames.TaskIgnoreResourceCalendar:
                    field = PjField.pjTaskIgnoreResourceCalendar;
                    fieldStringValue = "Ignore Resource Calendar";
                    break;
                // The captions keep the exact word forms of the enum names. pjTaskLevelAssignments
                // gives "Level Assignments", but the two cases after it give "Leveling Delay" and
                // "Leveling Can Split". The two spellings must not be made uniform when captions
                // are edited.
                case TimephasedDataPropertyNames.TaskLevelAssignments:
                    field = PjField.pjTaskLevelAssignments;
                    fieldStringValue = "Level Assignments";
                    break;
                case TimephasedDataPropertyNames.TaskLevelingDelay:
                    field = PjField.pjTaskLevelingDelay;
                    fieldStringValue = "Leveling Delay";
                    break;
                case TimephasedDataPropertyNames.TaskLevelingCanSplit:
                    field = PjField.pjTaskLevelingCanSplit;
                    fieldStringValue = "Leveling Can Split";
                    break;
                // Marked and Rollup are single words and return "Marked" and "Rollup", which are
                // the enum names with only the pjTask prefix dropped.
                case TimephasedDataPropertyNames.TaskMarked:
                    field = PjField.pjTaskMarked;
                    fieldStringValue = "Marked";
                    break;
                case TimephasedDataPropertyNames.TaskRollup:
                    field = PjField.pjTaskRollup;
                    fieldStringValue = "Rollup";
                    break;
                // Same result as AssignmentActualWork above.
                case TimephasedDataPropertyNames.TaskActualWork:
                    field = PjField.pjTaskActualWork;
                    fieldStringValue = "Actual Work";
                    break;
                // Work comes in three task fields here: pjTaskActualWork ("Actual Work"),
                // pjTaskRemainingWork ("Remaining Work") and pjTaskWork ("Work"). Only the plain
                // and actual ones can also be reached from assignment constants. Remaining work is
                // reached only through TaskRemainingWork.
                case TimephasedDataPropertyNames.TaskRemainingWork:
                    field = PjField.pjTaskRemainingWork;
                    fieldStringValue = "Remaining Work";
                    break;
                // Same result as AssignmentWork above.
                case TimephasedDataPropertyNames.TaskWork:
                    field = PjField.pjTaskWork;
                    fieldStringValue = "Work";
                    break;
                // Durations follow the same actual, remaining and plain pattern as work.
                // "Duration" here is distinct from "Baseline Duration", from each "BaselineN
                // Duration", and from the custom "Duration1" to "Duration10", all of which are
                // separate fields.
                case TimephasedDataPropertyNames.TaskActualDuration:
                    field = PjField.pjTaskActualDuration;
                    fieldStringValue = "Actual Duration";
                    break;
                case TimephasedDataPropertyNames.TaskRemainingDuration:
                    field = PjField.pjTaskRemainingDuration;
                    fieldStringValue = "Remaining Duration";
                    break;
                case TimephasedDataPropertyNames.TaskDuration:
                    field = PjField.pjTaskDuration;
                    fieldStringValue = "Duration";
                    break;
                // Actual start writes pjTaskActualStart with "Actual Start". Unlike the plain
                // Start, no assignment constant in this switch leads to it.
                case TimephasedDataPropertyNames.TaskActualStart:
                    field = PjField.pjTaskActualStart;
                    fieldStringValue = "Actual Start";
                    break;
                // Same result as AssignmentStart above.
                case TimephasedDataPropertyNames.TaskStart:
                    field = PjField.pjTaskStart;
                    fieldStringValue = "Start";
                    break;
                // TaskActualFinish gives pjTaskActualFinish and "Actual Finish". Like actual
                // start, it has no assignment-level counterpart in this switch.
                case TimephasedDataPropertyNames.TaskActualFinish:
                    field = PjField.pjTaskActualFinish;
                    fieldStringValue = "Actual Finish";
                    break;
                // Same result as AssignmentFinish above.
                case TimephasedDataPropertyNames.TaskFinish:
                    field = PjField.pjTaskFinish;
                    fieldStringValue = "Finish";
                    break;
                // Resume and Stop are single words and keep their enum names after pjTask:
                // "Resume" and "Stop".
                case TimephasedDataPropertyNames.TaskResume:
                    field = PjField.pjTaskResume;
                    fieldStringValue = "Resume";
                    break;
                case TimephasedDataPropertyNames.TaskStop:
                    field = PjField.pjTaskStop;
                    fieldStringValue = "Stop";
                    break;
                // The percent captions contain the "%" sign with a space on each side. "Physical %
                // Complete" also starts with a word. Each caption must be reproduced character for
                // character.
                case TimephasedDataPropertyNames.TaskPercentComplete:
                    // The word Percent in the constant names becomes the sign in the captions.
                    // Trace: TaskPercentWorkComplete sets pjTaskPercentWorkComplete and returns "%
                    // Work Complete". A caption spelled "Percent Work Complete" would be a
                    // different string.
                    field = PjField.pjTaskPercentComplete;
                    fieldStringValue = "% Complete";
                    break;
                case TimephasedDataPropertyNames.TaskPercentWorkComplete:
                    field = PjField.pjTaskPercentWorkComplete;
                    fieldStringValue = "% Work Complete";
                    break;
                case TimephasedDataPropertyNames.TaskPhysicalPercentComplete:
                    field = PjField.pjTaskPhysicalPercentComplete;
                    fieldStringValue = "Physical % Complete";
                    break;
                // The "List" suffix of the property name is dropped. TaskPredecessorList gives
                // pjTaskPredecessors and "Predecessors", and TaskSuccessorList below gives
                // pjTaskSuccessors and "Successors".
                case TimephasedDataPropertyNames.TaskPredecessorList:
                    field = PjField.pjTaskPredecessors;
                    fieldStringValue = "Predecessors";
                    break;
                case TimephasedDataPropertyNames.TaskSuccessorList:
                    field = PjField.pjTaskSuccessors;
                    fieldStringValue = "Successors";
                    break;
                // Deadline maps directly to "Deadline". The two constraint cases after it split
                // their joined words into "Constraint Date" and "Constraint Type".
                case TimephasedDataPropertyNames.TaskDeadline:
                    field = PjField.pjTaskDeadline;
                    fieldStringValue = "Deadline";
                    break;
                case TimephasedDataPropertyNames.TaskConstraintDate:
                    field = PjField.pjTaskConstraintDate;
                    fieldStringValue = "Constraint Date";
                    break;
                case TimephasedDataPropertyNames.TaskConstraintType:
                    field = PjField.pjTaskConstraintType;
                    fieldStringValue = "Constraint Type";
                    break;
                // Cost group: pjTaskActualCost gives "Actual Cost", pjTaskCost gives "Cost",
                // pjTaskFixedCost gives "Fixed Cost", and pjTaskFixedCostAccrual gives "Fixed Cost
                // Accrual". "Cost" here is not "Cost1" or "Baseline Cost", each of which has its
                // own case and field.
                case TimephasedDataPropertyNames.TaskActualCost:
                    field = PjField.pjTaskActualCost;
                    fieldStringValue = "Actual Cost";
                    break;
                case TimephasedDataPropertyNames.TaskCost:
                    field = PjField.pjTaskCost;
                    fieldStringValue = "Cost";
                    break;
                case TimephasedDataPropertyNames.TaskFixedCost:
                    field = PjField.pjTaskFixedCost;
                    fieldStringValue = "Fixed Cost";
                    break;
                case TimephasedDataPropertyNames.TaskFixedCostAccrual:
                    field = PjField.pjTaskFixedCostAccrual;
                    fieldStringValue = "Fixed Cost Accrual";
                    break;
                // Numbered custom fields follow, each in a fixed range: Cost 1 to 10, Duration 1
                // to 10, Flag 1 to 20, Start 1 to 10, Finish 1 to 10, Date 1 to 10, Text 1 to 30
                // and Number 1 to 20. These captions put the digit directly after the word with no
                // space, so "Cost1" here contrasts with "Baseline1 Cost" above.
                case TimephasedDataPropertyNames.TaskCost1:
                    // Trace: TaskCost1 sets pjTaskCost1 and returns "Cost1". The last of the
                    // range, TaskCost10, gives "Cost10", with both digits directly after the word.
                    field = PjField.pjTaskCost1;
                    fieldStringValue = "Cost1";
                    break;
                case TimephasedDataPropertyNames.TaskCost2:
                    field = PjField.pjTaskCost2;
                    fieldStringValue = "Cost2";
                    break;
                case TimephasedDataPropertyNames.TaskCost3:
                    field = PjField.pjTaskCost3;
                    fieldStringValue = "Cost3";
                    break;
                case TimephasedDataPropertyNames.TaskCost4:
                    field = PjField.pjTaskCost4;
                    fieldStringValue = "Cost4";
                    break;
                case TimephasedDataPropertyNames.TaskCost5:
                    field = PjField.pjTaskCost5;
                    fieldStringValue = "Cost5";
                    break;
                case TimephasedDataPropertyNames.TaskCost6:
                    field = PjField.pjTaskCost6;
                    fieldStringValue = "Cost6";
                    break;
                case TimephasedDataPropertyNames.TaskCost7:
                    field = PjField.pjTaskCost7;
                    fieldStringValue = "Cost7";
                    break;
                case TimephasedDataPropertyNames.TaskCost8:
                    field = PjField.pjTaskCost8;
                    fieldStringValue = "Cost8";
                    break;
                case TimephasedDataPropertyNames.TaskCost9:
                    field = PjField.pjTaskCost9;
                    fieldStringValue = "Cost9";
                    break;
                case TimephasedDataPropertyNames.TaskCost10:
                    field = PjField.pjTaskCost10;
                    fieldStringValue = "Cost10";
                    break;
                // This is the custom duration range, 1 to 10. TaskDuration4 gives pjTaskDuration4
                // and "Duration4", distinct from the plain "Duration" case and from every
                // "BaselineN Duration" case.
                case TimephasedDataPropertyNames.TaskDuration1:
                    field = PjField.pjTaskDuration1;
                    fieldStringValue = "Duration1";
                    break;
                case TimephasedDataPropertyNames.TaskDuration2:
                    field = PjField.pjTaskDuration2;
                    fieldStringValue = "Duration2";
                    break;
                case TimephasedDataPropertyNames.TaskDuration3:
                    field = PjField.pjTaskDuration3;
                    fieldStringValue = "Duration3";
                    break;
                case TimephasedDataPropertyNames.TaskDuration4:
                    field = PjField.pjTaskDuration4;
                    fieldStringValue = "Duration4";
                    break;
                case TimephasedDataPropertyNames.TaskDuration5:
                    field = PjField.pjTaskDuration5;
                    fieldStringValue = "Duration5";
                    break;
                case TimephasedDataPropertyNames.TaskDuration6:
                    field = PjField.pjTaskDuration6;
                    fieldStringValue = "Duration6";
                    break;
                case TimephasedDataPropertyNames.TaskDuration7:
                    field = PjField.pjTaskDuration7;
                    fieldStringValue = "Duration7";
                    break;
                case TimephasedDataPropertyNames.TaskDuration8:
                    field = PjField.pjTaskDuration8;
                    fieldStringValue = "Duration8";
                    break;
                case TimephasedDataPropertyNames.TaskDuration9:
                    field = PjField.pjTaskDuration9;
                    fieldStringValue = "Duration9";
                    break;
                // Duration10 closes the custom duration range with the caption "Duration10". A
                // higher index has no case here.
                case TimephasedDataPropertyNames.TaskDuration10:
                    field = PjField.pjTaskDuration10;
                    fieldStringValue = "Duration10";
                    break;
                // Flags run from 1 to 20, twice the range of the Cost, Duration and date custom
                // fields.
                case TimephasedDataPropertyNames.TaskFlag1:
                    // Trace: TaskFlag1 gives pjTaskFlag1 and "Flag1". No plain or baseline flag
                    // case appears in this switch, so pjTaskFlagN is produced only by TaskFlagN.
                    field = PjField.pjTaskFlag1;
                    fieldStringValue = "Flag1";
                    break;
                case TimephasedDataPropertyNames.TaskFlag2:
                    field = PjField.pjTaskFlag2;
                    fieldStringValue = "Flag2";
                    break;
                case TimephasedDataPropertyNames.TaskFlag3:
                    field = PjField.pjTaskFlag3;
                    fieldStringValue = "Flag3";
                    break;
                case TimephasedDataPropertyNames.TaskFlag4:
                    field = PjField.pjTaskFlag4;
                    fieldStringValue = "Flag4";
                    break;
                case TimephasedDataPropertyNames.TaskFlag5:
                    field = PjField.pjTaskFlag5;
                    fieldStringValue = "Flag5";
                    break;
                case TimephasedDataPropertyNames.TaskFlag6:
                    field = PjField.pjTaskFlag6;
                    fieldStringValue = "Flag6";
                    break;
                case TimephasedDataPropertyNames.TaskFlag7:
                    field = PjField.pjTaskFlag7;
                    fieldStringValue = "Flag7";
                    break;
                case TimephasedDataPropertyNames.TaskFlag8:
                    field = PjField.pjTaskFlag8;
                    fieldStringValue = "Flag8";
                    break;
                case TimephasedDataPropertyNames.TaskFlag9:
                    field = PjField.pjTaskFlag9;
                    fieldStringValue = "Flag9";
                    break;
                // Flag10 is the midpoint of the flag range; TaskFlag10 gives pjTaskFlag10 and
                // "Flag10".
                case TimephasedDataPropertyNames.TaskFlag10:
                    field = PjField.pjTaskFlag10;
                    fieldStringValue = "Flag10";
                    break;
                case TimephasedDataPropertyNames.TaskFlag11:
                    field = PjField.pjTaskFlag11;
                    fieldStringValue = "Flag11";
                    break;
                case TimephasedDataPropertyNames.TaskFlag12:
                    field = PjField.pjTaskFlag12;
                    fieldStringValue = "Flag12";
                    break;
                case TimephasedDataPropertyNames.TaskFlag13:
                    field = PjField.pjTaskFlag13;
                    fieldStringValue = "Flag13";
                    break;
                case TimephasedDataPropertyNames.TaskFlag14:
                    field = PjField.pjTaskFlag14;
                    fieldStringValue = "Flag14";
                    break;
                case TimephasedDataPropertyNames.TaskFlag15:
                    field = PjField.pjTaskFlag15;
                    fieldStringValue = "Flag15";
                    break;
                case TimephasedDataPropertyNames.TaskFlag16:
                    field = PjField.pjTaskFlag16;
                    fieldStringValue = "Flag16";
                    break;
                case TimephasedDataPropertyNames.TaskFlag17:
                    field = PjField.pjTaskFlag17;
                    fieldStringValue = "Flag17";
                    break;
                case TimephasedDataPropertyNames.TaskFlag18:
                    field = PjField.pjTaskFlag18;
                    fieldStringValue = "Flag18";
                    break;
                case TimephasedDataPropertyNames.TaskFlag19:
                    field = PjField.pjTaskFlag19;
                    fieldStringValue = "Flag19";
                    break;
                // Flag20 is the top of the flag range. A name for a higher flag index has no case
                // and goes to default.
                case TimephasedDataPropertyNames.TaskFlag20:
                    field = PjField.pjTaskFlag20;
                    fieldStringValue = "Flag20";
                    break;
                // Custom Start1 to Start10 are separate from the plain Start and AssignmentStart
                // mapping above. TaskStart1 gives pjTaskStart1 and "Start1", not pjTaskStart.
                case TimephasedDataPropertyNames.TaskStart1:
                    field = PjField.pjTaskStart1;
                    fieldStringValue = "Start1";
                    break;
                case TimephasedDataPropertyNames.TaskStart2:
                    field = PjField.pjTaskStart2;
                    fieldStringValue = "Start2";
                    break;
                case TimephasedDataPropertyNames.TaskStart3:
                    field = PjField.pjTaskStart3;
                    fieldStringValue = "Start3";
                    break;
                case TimephasedDataPropertyNames.TaskStart4:
                    field = PjField.pjTaskStart4;
                    fieldStringValue = "Start4";
                    break;
                case TimephasedDataPropertyNames.TaskStart5:
                    field = PjField.pjTaskStart5;
                    fieldStringValue = "Start5";
                    break;
                case TimephasedDataPropertyNames.TaskStart6:
                    field = PjField.pjTaskStart6;
                    fieldStringValue = "Start6";
                    break;
                case TimephasedDataPropertyNames.TaskStart7:
                    field = PjField.pjTaskStart7;
                    fieldStringValue = "Start7";
                    break;
                case TimephasedDataPropertyNames.TaskStart8:
                    field = PjField.pjTaskStart8;
                    fieldStringValue = "Start8";
                    break;
                case TimephasedDataPropertyNames.TaskStart9:
                    field = PjField.pjTaskStart9;
                    fieldStringValue = "Start9";
                    break;
                // Start10 closes the custom start range, with the two-digit caption "Start10".
                case TimephasedDataPropertyNames.TaskStart10:
                    field = PjField.pjTaskStart10;
                    fieldStringValue = "Start10";
                    break;
                // Custom Finish1 to Finish10 are separate from the plain Finish mapping, in the
                // same way as the Start fields.
                case TimephasedDataPropertyNames.TaskFinish1:
                    // Trace: TaskFinish1 gives pjTaskFinish1 and "Finish1", which differs from the
                    // plain "Finish" by the trailing digit alone.
                    field = PjField.pjTaskFinish1;
                    fieldStringValue = "Finish1";
                    break;
                case TimephasedDataPropertyNames.TaskFinish2:
                    field = PjField.pjTaskFinish2;
                    fieldStringValue = "Finish2";
                    break;
                case TimephasedDataPropertyNames.TaskFinish3:
                    field = PjField.pjTaskFinish3;
                    fieldStringValue = "Finish3";
                    break;
                case TimephasedDataPropertyNames.TaskFinish4:
                    field = PjField.pjTaskFinish4;
                    fieldStringValue = "Finish4";
                    break;
                case TimephasedDataPropertyNames.TaskFinish5:
                    field = PjField.pjTaskFinish5;
                    fieldStringValue = "Finish5";
                    break;
                case TimephasedDataPropertyNames.TaskFinish6:
                    field = PjField.pjTaskFinish6;
                    fieldStringValue = "Finish6";
                    break;
                case TimephasedDataPropertyNames.TaskFinish7:
                    field = PjField.pjTaskFinish7;
                    fieldStringValue = "Finish7";
                    break;
                case TimephasedDataPropertyNames.TaskFinish8:
                    field = PjField.pjTaskFinish8;
                    fieldStringValue = "Finish8";
                    break;
                case TimephasedDataPropertyNames.TaskFinish9:
                    field = PjField.pjTaskFinish9;
                    fieldStringValue = "Finish9";
                    break;
                case TimephasedDataPropertyNames.TaskFinish10:
                    field = PjField.pjTaskFinish10;
                    fieldStringValue = "Finish10";
                    break;
                // The custom date fields, 1 to 10, follow the same digit-after-word rule:
                // TaskDate1 gives pjTaskDate1 and "Date1". Unlike Start, Finish and Duration, this
                // switch has no unnumbered pjTaskDate case. The other date-like fields here,
                // Deadline and Constraint Date, keep their own names.
                case TimephasedDataPropertyNames.TaskDate1:
                    field = PjField.pjTaskDate1;
                    fieldStringValue = "Date1";
                    break;
                case TimephasedDataPropertyNames.TaskDate2:
                    field = PjField.pjTaskDate2;
                    fieldStringValue = "Date2";
                    break;
                case TimephasedDataPropertyNames.TaskDate3:
                    field = PjField.pjTaskDate3;
                    fieldStringValue = "Date3";
                    break;
                case TimephasedDataPropertyNames.TaskDate4:
                    field = PjField.pjTaskDate4;
                    fieldStringValue = "Date4";
                    break;
                case TimephasedDataPropertyNames.TaskDate5:
                    field = PjField.pjTaskDate5;
                    fieldStringValue = "Date5";
                    break;
                case TimephasedDataPropertyNames.TaskDate6:
                    field = PjField.pjTaskDate6;
                    fieldStringValue = "Date6";
                    break;
                case TimephasedDataPropertyNames.TaskDate7:
                    field = PjField.pjTaskDate7;
                    fieldStringValue = "Date7";
                    break;
                case TimephasedDataPropertyNames.TaskDate8:
                    field = PjField.pjTaskDate8;
                    fieldStringValue = "Date8";
                    break;
                case TimephasedDataPropertyNames.TaskDate9:
                    field = PjField.pjTaskDate9;
                    fieldStringValue = "Date9";
                    break;
                // Date10 is the highest date index mapped; it gives pjTaskDate10 and "Date10".
                case TimephasedDataPropertyNames.TaskDate10:
                    field = PjField.pjTaskDate10;
                    fieldStringValue = "Date10";
                    break;
                // Text is the widest custom range, running from 1 to 30.
                case TimephasedDataPropertyNames.TaskText1:
                    // Trace: TaskText1 gives pjTaskText1 and "Text1".
                    field = PjField.pjTaskText1;
                    fieldStringValue = "Text1";
                    break;
                case TimephasedDataPropertyNames.TaskText2:
                    field = PjField.pjTaskText2;
                    fieldStringValue = "Text2";
                    break;
                case TimephasedDataPropertyNames.TaskText3:
                    field = PjField.pjTaskText3;
                    fieldStringValue = "Text3";
                    break;
                case TimephasedDataPropertyNames.TaskText4:
                    field = PjField.pjTaskText4;
                    fieldStringValue = "Text4";
                    break;
                case TimephasedDataPropertyNames.TaskText5:
                    field = PjField.pjTaskText5;
                    fieldStringValue = "Text5";
                    break;
                case TimephasedDataPropertyNames.TaskText6:
                    field = PjField.pjTaskText6;
                    fieldStringValue = "Text6";
                    break;
                case TimephasedDataPropertyNames.TaskText7:
                    field = PjField.pjTaskText7;
                    fieldStringValue = "Text7";
                    break;
                case TimephasedDataPropertyNames.TaskText8:
                    field = PjField.pjTaskText8;
                    fieldStringValue = "Text8";
                    break;
                case TimephasedDataPropertyNames.TaskText9:
                    field = PjField.pjTaskText9;
                    fieldStringValue = "Text9";
                    break;
                case TimephasedDataPropertyNames.TaskText10:
                    field = PjField.pjTaskText10;
                    fieldStringValue = "Text10";
                    break;
                // Text11 begins the second ten of the text range; the caption keeps both digits,
                // as in "Text11".
                case TimephasedDataPropertyNames.TaskText11:
                    field = PjField.pjTaskText11;
                    fieldStringValue = "Text11";
                    break;
                case TimephasedDataPropertyNames.TaskText12:
                    field = PjField.pjTaskText12;
                    fieldStringValue = "Text12";
                    break;
                case TimephasedDataPropertyNames.TaskText13:
                    field = PjField.pjTaskText13;
                    fieldStringValue = "Text13";
                    break;
                case TimephasedDataPropertyNames.TaskText14:
                    field = PjField.pjTaskText14;
                    fieldStringValue = "Text14";
                    break;
                case TimephasedDataPropertyNames.TaskText15:
                    field = PjField.pjTaskText15;
                    fieldStringValue = "Text15";
                    break;
                case TimephasedDataPropertyNames.TaskText16:
                    field = PjField.pjTaskText16;
                    fieldStringValue = "Text16";
                    break;
                case TimephasedDataPropertyNames.TaskText17:
                    field = PjField.pjTaskText17;
                    fieldStringValue = "Text17";
                    break;
                case TimephasedDataPropertyNames.TaskText18:
                    field = PjField.pjTaskText18;
                    fieldStringValue = "Text18";
                    break;
                case TimephasedDataPropertyNames.TaskText19:
                    field = PjField.pjTaskText19;
                    fieldStringValue = "Text19";
                    break;
                case TimephasedDataPropertyNames.TaskText20:
                    field = PjField.pjTaskText20;
                    fieldStringValue = "Text20";
                    break;
                // Text21 to Text30 complete the range; for example, TaskText25 gives pjTaskText25
                // and "Text25".
                case TimephasedDataPropertyNames.TaskText21:
                    field = PjField.pjTaskText21;
                    fieldStringValue = "Text21";
                    break;
                case TimephasedDataPropertyNames.TaskText22:
                    field = PjField.pjTaskText22;
                    fieldStringValue = "Text22";
                    break;
                case TimephasedDataPropertyNames.TaskText23:
                    field = PjField.pjTaskText23;
                    fieldStringValue = "Text23";
                    break;
                case TimephasedDataPropertyNames.TaskText24:
                    field = PjField.pjTaskText24;
                    fieldStringValue = "Text24";
                    break;
                case TimephasedDataPropertyNames.TaskText25:
                    field = PjField.pjTaskText25;
                    fieldStringValue = "Text25";
                    break;
                case TimephasedDataPropertyNames.TaskText26:
                    field = PjField.pjTaskText26;
                    fieldStringValue = "Text26";
                    break;
                case TimephasedDataPropertyNames.TaskText27:
                    field = PjField.pjTaskText27;
                    fieldStringValue = "Text27";
                    break;
                case TimephasedDataPropertyNames.TaskText28:
                    field = PjField.pjTaskText28;
                    fieldStringValue = "Text28";
                    break;
                case TimephasedDataPropertyNames.TaskText29:
                    field = PjField.pjTaskText29;
                    fieldStringValue = "Text29";
                    break;
                // Text30 is the highest text index mapped. A name beyond it has no case and goes
                // to default.
                case TimephasedDataPropertyNames.TaskText30:
                    field = PjField.pjTaskText30;
                    fieldStringValue = "Text30";
                    break;
                // Number runs from 1 to 20. Higher indexes have no case and reach default.
                case TimephasedDataPropertyNames.TaskNumber1:
                    // Trace: TaskNumber1 gives pjTaskNumber1 and "Number1". The range ends at
                    // TaskNumber20, with the caption "Number20".
                    field = PjField.pjTaskNumber1;
                    fieldStringValue = "Number1";
                    break;
                case TimephasedDataPropertyNames.TaskNumber2:
                    field = PjField.pjTaskNumber2;
                    fieldStringValue = "Number2";
                    break;
                case TimephasedDataPropertyNames.TaskNumber3:
                    field = PjField.pjTaskNumber3;
                    fieldStringValue = "Number3";
                    break;
                case TimephasedDataPropertyNames.TaskNumber4:
                    field = PjField.pjTaskNumber4;
                    fieldStringValue = "Number4";
                    break;
                case TimephasedDataPropertyNames.TaskNumber5:
                    field = PjField.pjTaskNumber5;
                    fieldStringValue = "Number5";
                    break;
                case TimephasedDataPropertyNames.TaskNumber6:
                    field = PjField.pjTaskNumber6;
                    fieldStringValue = "Number6";
                    break;
                case TimephasedDataPropertyNames.TaskNumber7:
                    field = PjField.pjTaskNumber7;
                    fieldStringValue = "Number7";
                    break;
                case TimephasedDataPropertyNames.TaskNumber8:
                    field = PjField.pjTaskNumber8;
                    fieldStringValue = "Number8";
                    break;
                case TimephasedDataPropertyNames.TaskNumber9:
                    field = PjField.pjTaskNumber9;
                    fieldStringValue = "Number9";
                    break;
                case TimephasedDataPropertyNames.TaskNumber10:
                    field = PjField.pjTaskNumber10;
                    fieldStringValue = "Number10";
                    break;
                // Number11 starts the upper half of the number range; TaskNumber11 gives
                // pjTaskNumber11 and "Number11".
                case TimephasedDataPropertyNames.TaskNumber11:
                    field = PjField.pjTaskNumber11;
                    fieldStringValue = "Number11";
                    break;
                case TimephasedDataPropertyNames.TaskNumber12:
                    field = PjField.pjTaskNumber12;
                    fieldStringValue = "Number12";
                    break;
                case TimephasedDataPropertyNames.TaskNumber13:
                    field = PjField.pjTaskNumber13;
                    fieldStringValue = "Number13";
                    break;
                case TimephasedDataPropertyNames.TaskNumber14:
                    field = PjField.pjTaskNumber14;
                    fieldStringValue = "Number14";
                    break;
                case TimephasedDataPropertyNames.TaskNumber15:
                    field = PjField.pjTaskNumber15;
                    fieldStringValue = "Number15";
                    break;
                case TimephasedDataPropertyNames.TaskNumber16:
                    field = PjField.pjTaskNumber16;
                    fieldStringValue = "Number16";
                    break;
                case TimephasedDataPropertyNames.TaskNumber17:
                    field = PjField.pjTaskNumber17;
                    fieldStringValue = "Number17";
                    break;
                case TimephasedDataPropertyNames.TaskNumber18:
                    field = PjField.pjTaskNumber18;
                    fieldStringValue = "Number18";
                    break;
                case TimephasedDataPropertyNames.TaskNumber19:
                    field = PjField.pjTaskNumber19;
                    fieldStringValue = "Number19";
                    break;
                // This is the last exact case. After its break, control leaves the switch for the
                // final return, which hands back "Number20" with field set to pjTaskNumber20.
                case TimephasedDataPropertyNames.TaskNumber20:
                    field = PjField.pjTaskNumber20;
                    fieldStringValue = "Number20";
                    break;
                // Reached by any name with no case above. That includes null and names that differ
                // from a constant only in letter case.
                default:
                    // The exact cases above are tried before this prefix test, so an exact
                    // constant is mapped by its own case even if it begins with one of these
                    // prefixes. String.StartsWith(string) without a comparison argument uses the
                    // current culture, so this test is culture-sensitive while the switch above is
                    // ordinal. Both prefixes lead to the same result.
                    if (propertyName.StartsWith(TimephasedDataPropertyNames.TaskTimephased) || propertyName.StartsWith(TimephasedDataPropertyNames.AssignmentTimephased))
                    {
                        // Timephased properties are sent to the name column. Only the caption is
                        // returned; field is not written and keeps the caller's value. For
                        // example, a caller that passes field as pjTaskWork gets "Name" back with
                        // field still pjTaskWork.
                        return "Name";
                    }
                    else
                    {
                        // This is the only path that returns null, and callers use it as the
                        // signal to ignore the property. Field is left as the caller passed it.
                        return null;
                    }
            }
            // Reached only through a case above. Every case assigns a non-empty literal, so this
            // return is never null.
            return fieldStringValue;
        }
        #endregion    
    }
}
