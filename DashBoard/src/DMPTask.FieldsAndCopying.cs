/*
 * Holds the per-task scheduling state of DMPTask as private fields with defaults, and supplies the
 * logic that works across those fields. The TaskIndicators getter builds, once, a set of Gantt
 * icons and a tooltip text from completion, deadline, constraint, notes, hyperlink and calendar
 * state. It wires the hyperlink icon to Indicators_LinkActivatedEvent, which may ask the user
 * before launching the link. Clone takes the new object from base.Clone and passes it to
 * CopyToTask, which copies custom and structural fields and ends by calling CopyBasicInfoToTask
 * for schedule and baseline values. Equality and hashing rest on the owning DMP instance and the
 * unique ID, while ToString and GetPredecessorsDescriptor produce display text.
 */
#region Using directives

using System;
using System.ComponentModel;

using MelnoTia.LiveProject.Localization;
using MelnoTia.Windows.PInvokes;
using MelnoTia.LiveProject.UI;

using ObraRo;

using Dundas.Charting.WinControl;
using System.Drawing;
using System.Windows.Forms;


#endregion

namespace DashBoard
{
    public partial class DMPTask : DMBase, IDataGridViewMoveRow, IGanttTask, IMailTemplateObject, ICalendarTask
    {
        #region Variables

        /// <summary>
        /// A new task starts at outline level 1 with priority 500. Neither CopyToTask nor
        /// CopyBasicInfoToTask touches either value.
        /// </summary>
        private int OutlineLevel = 1;
        private int Priority = 500;
        /// <summary>
        /// Both transaction unique IDs start at -1, as do the two cached parent IDs at the end of
        /// this region. Neither copy method copies any of these four.
        /// </summary>
        private int PreTransactionUniqueID = -1;
        private int PostTransactionUniqueID = -1;
        private string ParentTaskName = string.Empty;
        private string Name = string.Empty;
        private string ResourceGroup = string.Empty;
        private string ResourceInitials = string.Empty;
        private string OriginalSubprojectPath = string.Empty;
        private string OutlineNumber = String.Empty;
        private string ProjectName = string.Empty;
        private string ProjectFile = string.Empty;
        private string SubProjectName = string.Empty;
        private string Contact = string.Empty;
        private string Hyperlink = string.Empty;
        private string HyperlinkAddress = string.Empty;
        private string HyperlinkSubAddress = string.Empty;
        private string WBS = string.Empty;
        /// <summary>
        /// Cost values are kept as text. Neither copy method copies these fields or Cost1Text to
        /// Cost10Text further down.
        /// </summary>
        private string ActualCostText = string.Empty;
        private string CostText = string.Empty;
        private string ActualOvertimeCostText = string.Empty;
        private string OvertimeCostText = string.Empty;
        private string RemainingCostText = string.Empty;
        private string RemainingOvertimeCostText = string.Empty;
        private string BaselineCostText = string.Empty;
        private string BaselineCost1Text = string.Empty;
        private string BaselineCost2Text = string.Empty;
        private string BaselineCost3Text = string.Empty;
        private string BaselineCost4Text = string.Empty;
        private string BaselineCost5Text = string.Empty;
        private string BaselineCost6Text = string.Empty;
        private string BaselineCost7Text = string.Empty;
        private string BaselineCost8Text = string.Empty;
        private string BaselineCost9Text = string.Empty;
        private string BaselineCost10Text = string.Empty;
        private string CostVarianceText = string.Empty;
        private string FixedCostText = string.Empty;
        /// <summary>
        /// CopyBasicInfoToTask gives the target a new DMPTaskNote built from this one, so the two
        /// tasks do not hold the same notes object.
        /// </summary>
        private DMPTaskNote Notes = new DMPTaskNote();
        /// <summary>
        /// These four flags start true, and neither copy method copies them.
        /// </summary>
        private bool Estimated = true;
        private bool isSnapStart = true;
        private bool isSnapFinish = true;
        private bool Active = true;
        private DMPDuration ActualDuration = new DMPDuration();
        /// <summary>
        /// Duration and RemainingDuration start at one day, from TimeSpan(1, 0, 0, 0, 0). Every
        /// other DMPDuration field here starts from the parameterless constructor.
        /// </summary>
        private DMPDuration Duration = new DMPDuration(new TimeSpan(1, 0, 0, 0, 0));
        private DMPDuration ActualOvertimeWork = new DMPDuration();
        private DMPDuration OvertimeWork = new DMPDuration();
        private DMPDuration RemainingWork = new DMPDuration();
        private DMPDuration RemainingOvertimeWork = new DMPDuration();
        private DMPDuration Work = new DMPDuration();
        private DMPDuration ActualWork = new DMPDuration();
        private DMPDuration BaselineDuration = new DMPDuration();
        private DMPDuration BaselineDuration1 = new DMPDuration();
        private DMPDuration BaselineDuration2 = new DMPDuration();
        private DMPDuration BaselineDuration3 = new DMPDuration();
        private DMPDuration BaselineDuration4 = new DMPDuration();
        private DMPDuration BaselineDuration5 = new DMPDuration();
        private DMPDuration BaselineDuration6 = new DMPDuration();
        private DMPDuration BaselineDuration7 = new DMPDuration();
        private DMPDuration BaselineDuration8 = new DMPDuration();
        private DMPDuration BaselineDuration9 = new DMPDuration();
        private DMPDuration BaselineDuration10 = new DMPDuration();
        private DMPDuration BaselineWork = new DMPDuration();
        private DMPDuration BaselineWork1 = new DMPDuration();
        private DMPDuration BaselineWork2 = new DMPDuration();
        private DMPDuration BaselineWork3 = new DMPDuration();
        private DMPDuration BaselineWork4 = new DMPDuration();
        private DMPDuration BaselineWork5 = new DMPDuration();
        private DMPDuration BaselineWork6 = new DMPDuration();
        private DMPDuration BaselineWork7 = new DMPDuration();
        private DMPDuration BaselineWork8 = new DMPDuration();
        private DMPDuration BaselineWork9 = new DMPDuration();
        private DMPDuration BaselineWork10 = new DMPDuration();
        private DMPDuration DurationVariance = new DMPDuration();
        private DMPDuration FinishSlack = new DMPDuration();
        private DMPDuration StartSlack = new DMPDuration();
        private DMPDuration FinishVariance = new DMPDuration();
        private DMPDuration StartVariance = new DMPDuration();
        private DMPDuration FreeSlack = new DMPDuration();
        private DMPDuration TotalSlack = new DMPDuration();
        private DMPDuration LevelingDelay = new DMPDuration();
        private DMPDuration RemainingDuration = new DMPDuration(new TimeSpan(1, 0, 0, 0, 0));
        private DMPDuration RegularWork = new DMPDuration();
        private DMPDuration WorkVariance = new DMPDuration();
        /// <summary>
        /// The scheduling dates start as parameterless DMPDateTime objects. The constructor then
        /// marks start, finish, deadline and constraint date invalid through the Task* members.
        /// </summary>
        private DMPDateTime ActualStart = new DMPDateTime();
        private DMPDateTime Start = new DMPDateTime();
        private DMPDateTime ActualFinish = new DMPDateTime();
        private DMPDateTime Finish = new DMPDateTime();
        private DMPDateTime ConstraintDate = new DMPDateTime();
        private DMPDateTime Deadline = new DMPDateTime();
        private DMPDateTime BaselineStart = new DMPDateTime();
        private DMPDateTime BaselineStart1 = new DMPDateTime();
        private DMPDateTime BaselineStart2 = new DMPDateTime();
        private DMPDateTime BaselineStart3 = new DMPDateTime();
        private DMPDateTime BaselineStart4 = new DMPDateTime();
        private DMPDateTime BaselineStart5 = new DMPDateTime();
        private DMPDateTime BaselineStart6 = new DMPDateTime();
        private DMPDateTime BaselineStart7 = new DMPDateTime();
        private DMPDateTime BaselineStart8 = new DMPDateTime();
        private DMPDateTime BaselineStart9 = new DMPDateTime();
        private DMPDateTime BaselineStart10 = new DMPDateTime();
        private DMPDateTime BaselineFinish = new DMPDateTime();
        private DMPDateTime BaselineFinish1 = new DMPDateTime();
        private DMPDateTime BaselineFinish2 = new DMPDateTime();
        private DMPDateTime BaselineFinish3 = new DMPDateTime();
        private DMPDateTime BaselineFinish4 = new DMPDateTime();
        private DMPDateTime BaselineFinish5 = new DMPDateTime();
        private DMPDateTime BaselineFinish6 = new DMPDateTime();
        private DMPDateTime BaselineFinish7 = new DMPDateTime();
        private DMPDateTime BaselineFinish8 = new DMPDateTime();
        private DMPDateTime BaselineFinish9 = new DMPDateTime();
        private DMPDateTime BaselineFinish10 = new DMPDateTime();
        private DMPDateTime Created = new DMPDateTime();
        private DMPDateTime Resume = new DMPDateTime();
        private DMPDateTime Stop = new DMPDateTime();
        private DMPDateTime EarlyStart = new DMPDateTime();
        private DMPDateTime EarlyFinish = new DMPDateTime();
        private DMPDateTime LateStart = new DMPDateTime();
        private DMPDateTime LateFinish = new DMPDateTime();
        private DMPDateTime PreleveledStart = new DMPDateTime();
        private DMPDateTime PreleveledFinish = new DMPDateTime();
        /// <summary>
        /// Unlike the other dates, this is a plain DateTime starting at DateTime.MinValue, so
        /// CopyBasicInfoToTask copies it by simple assignment.
        /// </summary>
        private DateTime PercentCompleteDate = DateTime.MinValue;
        private DMPAssignmentSeparatorList ResourceAssignments = new DMPAssignmentSeparatorList();
        /// <summary>
        /// ChildTaskList and NewChildTaskList hold ints. CopyToTask gives the target new list
        /// objects built from these, so the two tasks stop sharing a list instance.
        /// </summary>
        private SeparatorList<int> ChildTaskList = new SeparatorList<int>();
        private SeparatorList<int> NewChildTaskList = new SeparatorList<int>();
        private DMPTaskStatus Status = new DMPTaskStatus();
        /// <summary>
        /// CopyToTask reaches these relation lists, and the resource assignments, through
        /// TaskPredecessorList, TaskSuccessorList and TaskResourceAssignments, and replaces each
        /// with the result of its Clone.
        /// </summary>
        private DMPRelationSeparatorList PredecessorList = new DMPRelationSeparatorList();
        private DMPRelationSeparatorList SuccessorList = new DMPRelationSeparatorList();
        private DMPTaskConstraintType ConstraintType = new DMPTaskConstraintType();
        private DMPTaskType TType = new DMPTaskType();
        private DMPTaskMode TMode = new DMPTaskMode();
        private DMPCostAccrual FixedCostAccrual = new DMPCostAccrual();
        private string Cost1Text = string.Empty;
        private string Cost2Text = string.Empty;
        private string Cost3Text = string.Empty;
        private string Cost4Text = string.Empty;
        private string Cost5Text = string.Empty;
        private string Cost6Text = string.Empty;
        private string Cost7Text = string.Empty;
        private string Cost8Text = string.Empty;
        private string Cost9Text = string.Empty;
        private string Cost10Text = string.Empty;
        private string Text1 = string.Empty;
        private string Text2 = string.Empty;
        private string Text3 = string.Empty;
        private string Text4 = string.Empty;
        private string Text5 = string.Empty;
        private string Text6 = string.Empty;
        private string Text7 = string.Empty;
        private string Text8 = string.Empty;
        private string Text9 = string.Empty;
        private string Text10 = string.Empty;
        private string Text11 = string.Empty;
        private string Text12 = string.Empty;
        private string Text13 = string.Empty;
        private string Text14 = string.Empty;
        private string Text15 = string.Empty;
        private string Text16 = string.Empty;
        private string Text17 = string.Empty;
        private string Text18 = string.Empty;
        private string Text19 = string.Empty;
        private string Text20 = string.Empty;
        private string Text21 = string.Empty;
        private string Text22 = string.Empty;
        private string Text23 = string.Empty;
        private string Text24 = string.Empty;
        private string Text25 = string.Empty;
        private string Text26 = string.Empty;
        private string Text27 = string.Empty;
        private string Text28 = string.Empty;
        private string Text29 = string.Empty;
        private string Text30 = string.Empty;

        private DMPDuration Duration1 = new DMPDuration();
        private DMPDuration Duration2 = new DMPDuration();
        private DMPDuration Duration3 = new DMPDuration();
        private DMPDuration Duration4 = new DMPDuration();
        private DMPDuration Duration5 = new DMPDuration();
        private DMPDuration Duration6 = new DMPDuration();
        private DMPDuration Duration7 = new DMPDuration();
        private DMPDuration Duration8 = new DMPDuration();
        private DMPDuration Duration9 = new DMPDuration();
        private DMPDuration Duration10 = new DMPDuration();

        /// <summary>
        /// The custom Date, Start and Finish slots start as DMPDateTime.InvalidDate. The scheduling
        /// dates above instead start as new objects, and the constructor invalidates four of them.
        /// </summary>
        private DMPDateTime Date1 = DMPDateTime.InvalidDate;
        private DMPDateTime Date2 = DMPDateTime.InvalidDate;
        private DMPDateTime Date3 = DMPDateTime.InvalidDate;
        private DMPDateTime Date4 = DMPDateTime.InvalidDate;
        private DMPDateTime Date5 = DMPDateTime.InvalidDate;
        private DMPDateTime Date6 = DMPDateTime.InvalidDate;
        private DMPDateTime Date7 = DMPDateTime.InvalidDate;
        private DMPDateTime Date8 = DMPDateTime.InvalidDate;
        private DMPDateTime Date9 = DMPDateTime.InvalidDate;
        private DMPDateTime Date10 = DMPDateTime.InvalidDate;

        private DMPDateTime Start1 = DMPDateTime.InvalidDate;
        private DMPDateTime Start2 = DMPDateTime.InvalidDate;
        private DMPDateTime Start3 = DMPDateTime.InvalidDate;
        private DMPDateTime Start4 = DMPDateTime.InvalidDate;
        private DMPDateTime Start5 = DMPDateTime.InvalidDate;
        private DMPDateTime Start6 = DMPDateTime.InvalidDate;
        private DMPDateTime Start7 = DMPDateTime.InvalidDate;
        private DMPDateTime Start8 = DMPDateTime.InvalidDate;
        private DMPDateTime Start9 = DMPDateTime.InvalidDate;
        private DMPDateTime Start10 = DMPDateTime.InvalidDate;

        private DMPDateTime Finish1 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish2 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish3 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish4 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish5 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish6 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish7 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish8 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish9 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish10 = DMPDateTime.InvalidDate;

        /// <summary>
        /// CopyToTask rebuilds both timephased lists with the list type's copy constructor.
        /// </summary>
        private DMPTimephasedAssignmentSeparatorList SuggestedTimephasedCompleted = new DMPTimephasedAssignmentSeparatorList();
        private DMPTimephasedAssignmentSeparatorList SuggestedTimephasedPlanned = new DMPTimephasedAssignmentSeparatorList();

        /// <summary>
        /// These start at -1, and neither copy method copies them.
        /// </summary>
        private int cachedParentTaskUniqueID = -1;
        private int cachedParentTransactionUniqueID = -1;
        #endregion

        #region Properties

        /// <summary>
        /// Graphical Indicators for Gantt.
        /// </summary>
        [VisibleGantt("TaskIndicators", "Indicators")]
        [DisplayName("Indicators")]
        [Description("Indicators for this task.")]
        [ProjectField(true, false)]
        public GraphicalIndicatorsItem TaskIndicators
        {
            // The indicator set is built only while Indicators is null. Once built, this getter
            // returns it unchanged on every later read, so task changes made afterwards appear
            // only if Indicators is set back to null. Icons go in a fixed order: external project;
            // then at most one of completed, late against deadline, inflexible constraint or
            // moderate constraint; then notes, hyperlink and calendar.
            get
            {
                // If the Indicators are null...
                if (Indicators == null)
                {
                    // Create a new GraphicalIndicatorItem.
                    Indicators = new GraphicalIndicatorsItem();

                    // Two newlines put each sentence of the tooltip in its own paragraph. Each
                    // branch adds the delimiter only when text is already present, so the
                    // description never starts with blank lines.
                    string delimiter = Environment.NewLine + Environment.NewLine;
                    System.Text.StringBuilder sbIndicatorDescription = new System.Text.StringBuilder();

                    if (TaskExternalProjectSummaryTask)
                    {
                        // A summary task for an external project gets the project icon, and its
                        // sentence names the file from TaskProjectFile.
                        Indicators.Indicators.Add(global::DashBoard.Properties.Resources.project);

                        if (sbIndicatorDescription.Length > 0)
                        {
                            sbIndicatorDescription.Append(delimiter);
                        }

                        sbIndicatorDescription.Append("This task is an embedded subproject from '" + TaskProjectFile + "'.");
                    }

                    // If the task is complete...
                    if (TaskComplete)
                    {
                        // Add the completed image.
                        Indicators.Indicators.Add(global::DashBoard.Properties.Resources.completed);

                        if (sbIndicatorDescription.Length > 0)
                        {
                            sbIndicatorDescription.Append(delimiter);
                        }

                        // For a complete task, TaskFinish is the completion date shown. Because
                        // this is an if/else-if chain, a complete task gets no deadline or
                        // constraint icon even if it finished after its deadline.
                        sbIndicatorDescription.Append("This task was completed on " + TaskFinish.ToString() + ".");
                    }
                        // Else, If the Deadline is set AND and the Finish is greater than the Deadline...
                    else if (TaskDeadline.isValid && TaskFinish.Date > TaskDeadline.Date)
                    {
                        // If the Constraint Type is one of the inflexible constraint types...
                        if (TaskConstraintType.ConstraintType == DMPTaskConstraintType.CONSTRAINTTYPES.MUST_FINISH_ON_VALUE ||
                            TaskConstraintType.ConstraintType == DMPTaskConstraintType.CONSTRAINTTYPES.MUST_START_ON_VALUE)
                        {
                            // This is the late-against-deadline case. Only the Date parts are
                            // compared, so a finish at 17:00 on the deadline day is not late. If
                            // the deadline is invalid, control goes on to the constraint checks.
                            // With MUST_FINISH_ON_VALUE or MUST_START_ON_VALUE, the
                            // late-inflexible icon is used and two sentences are written, one for
                            // the deadline and one for the constraint.
                            Indicators.Indicators.Add(global::DashBoard.Properties.Resources.lateinflexibleconstraint);

                            if (sbIndicatorDescription.Length > 0)
                            {
                                sbIndicatorDescription.Append(delimiter);
                            }

                            sbIndicatorDescription.Append("This task finishes on " + TaskFinish.ToString() + " which is later than its Deadline on " + TaskDeadline.ToString() + ".");

                            // The deadline sentence has just been appended, so the delimiter
                            // always goes between it and the constraint sentence.
                            if (sbIndicatorDescription.Length > 0)
                            {
                                sbIndicatorDescription.Append(delimiter);
                            }

                            sbIndicatorDescription.Append("This task has a '" + TaskConstraintType.ToString() + "' constraint on " + TaskConstraintDate.ToString() + ".");
                        }
                        else
                        {
                            // Late against the deadline without an inflexible constraint: only the
                            // deadline icon and the deadline sentence are added.
                            Indicators.Indicators.Add(global::DashBoard.Properties.Resources.deadline);

                            if (sbIndicatorDescription.Length > 0)
                            {
                                sbIndicatorDescription.Append(delimiter);
                            }

                            sbIndicatorDescription.Append("This task finishes on " + TaskFinish.ToString() + " which is later than its Deadline on " + TaskDeadline.ToString() + ".");
                        }
                    }
                        // Otherwise, If the Constraint Type is one of the inflexible constraint types...
                    else if (TaskConstraintType.ConstraintType == DMPTaskConstraintType.CONSTRAINTTYPES.MUST_FINISH_ON_VALUE ||
                        TaskConstraintType.ConstraintType == DMPTaskConstraintType.CONSTRAINTTYPES.MUST_START_ON_VALUE)
                    {
                        // Not complete and not late, but with MUST_FINISH_ON_VALUE or
                        // MUST_START_ON_VALUE. The same late-inflexible icon is used, with only
                        // the constraint sentence.
                        Indicators.Indicators.Add(global::DashBoard.Properties.Resources.lateinflexibleconstraint);

                        if (sbIndicatorDescription.Length > 0)
                        {
                            sbIndicatorDescription.Append(delimiter);
                        }

                        sbIndicatorDescription.Append("This task has a '" + TaskConstraintType.ToString() + "' constraint on " + TaskConstraintDate.ToString() + ".");
                    }
                        // Otherwise, If the Constraint Type is one of the moderate constraint types...
                    else if (TaskConstraintType.ConstraintType == DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_EARLIER_THAN_VALUE ||
                        TaskConstraintType.ConstraintType == DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE ||
                        TaskConstraintType.ConstraintType == DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE ||
                        TaskConstraintType.ConstraintType == DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_LATER_THAN_VALUE)
                    {
                        // The four no-earlier/no-later constraint types get the moderate icon. Any
                        // other constraint type adds no constraint icon or text.
                        Indicators.Indicators.Add(global::DashBoard.Properties.Resources.moderateconstraint);

                        if (sbIndicatorDescription.Length > 0)
                        {
                            sbIndicatorDescription.Append(delimiter);
                        }

                        sbIndicatorDescription.Append("This task has a '" + TaskConstraintType.ToString() + "' constraint on " + TaskConstraintDate.ToString() + ".");
                    }

                    // If there are Notes for this task...
                    if (!string.IsNullOrEmpty(TaskNotes.Text))
                    {
                        // Notes add an icon but no sentence. The test reads TaskNotes.Text, not
                        // the RTF the constructor sets.
                        Indicators.Indicators.Add(global::DashBoard.Properties.Resources.notes);
                    }

                    // If there is a Hyperlink for this task...
                    if (!string.IsNullOrEmpty(GetHyperlink()))
                    {
                        // IsLink and the activation handler are set only in this branch, so this
                        // getter gives tasks without a hyperlink no click handling. GetHyperlink
                        // is called again for the sentence below and once more when the link is
                        // activated.
                        Indicators.IsLink = true;
                        Indicators.Indicators.Add(global::DashBoard.Properties.Resources.hyperlink);

                        if (sbIndicatorDescription.Length > 0)
                        {
                            sbIndicatorDescription.Append(delimiter);
                        }

                        sbIndicatorDescription.Append("This task contains a hyperlink to '" + GetHyperlink() + "'");

                        // The handler is attached each time a set is built here. Since building
                        // happens only while Indicators is null, each set built by this getter
                        // gets one subscription.
                        Indicators.LinkActivatedEvent += new EventHandler(Indicators_LinkActivatedEvent);
                    }

                    // If there is a Task Calendar...
                    if (TaskCalendar != null)
                    {
                        // Add the Calendar Indicator.
                        Indicators.Indicators.Add(global::DashBoard.Properties.Resources.taskcalendar);

                        if (sbIndicatorDescription.Length > 0)
                        {
                            sbIndicatorDescription.Append(delimiter);
                        }

                        // TaskCalendar.Name is read only after the null check above.
                        sbIndicatorDescription.Append("Calendar '" + TaskCalendar.Name + "' is assigned to this task.");
                    }

                    // The description is assigned after all branches have run. It is an empty
                    // string when no branch wrote a sentence, for example when only the notes icon
                    // was added.
                    Indicators.Description = sbIndicatorDescription.ToString();
                }

                return Indicators;
            }
        }

        /// <summary>
        /// Runs when the hyperlink indicator is activated. It reads GetHyperlink at that moment, so
        /// the link launched is the current one, not the text captured in the description. When
        /// ShowLaunchBrowserNote is on, it asks first; otherwise it launches at once.
        /// </summary>
        void Indicators_LinkActivatedEvent(object sender, EventArgs e)
        {
            string link = GetHyperlink();

            // If we need to display a notification...
            if (Properties.Settings.Default.ShowLaunchBrowserNote)
            {
                // The using block disposes the dialog after its result and checkbox state have
                // been read.
                using (MessageCheckBox mcb = new MessageCheckBox())
                {
                    mcb.Icon = ApplicationIcons.favicon;
                    mcb.MessageBoxTitle = strings.ApplicationName;
                    // The link is passed as the single format argument to the localized question
                    // text.
                    mcb.Message = string.Format(strings.questionWishToLaunchUrl, link);

                    // The checkbox state is stored whichever button was pressed, so ticking it and
                    // then cancelling still turns the prompt off for later clicks. Only the
                    // in-memory setting changes here; this code makes no Save call.
                    DialogResult result = mcb.ShowDialog();

                    // Save the state of the ShowLaunchBrowserNote.
                    Properties.Settings.Default.ShowLaunchBrowserNote = !mcb.IsChecked;

                    // If they said okay to launch the URL...
                    if (result == DialogResult.OK)
                    {
                        // The link launches only on OK. Any other result closes the dialog without
                        // launching anything.
                        ProcessServices.LaunchProcessInSeperateThread(link);
                    }
                }
            }
            else
            {
                // With the prompt turned off, the link launches with no confirmation.
                ProcessServices.LaunchProcessInSeperateThread(link);
            }

        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DMPTask()
            : base()
        {
            // The DMPDateTime objects from the field initializers are marked invalid for start,
            // finish, deadline and constraint date. Checks such as TaskDeadline.isValid in
            // TaskIndicators then treat these dates as unset until they are assigned.
            TaskStart.SetInvalidDate();
            TaskFinish.SetInvalidDate();
            TaskDeadline.SetInvalidDate();
            TaskConstraintDate.SetInvalidDate();

            // Notes start with empty RTF.
            TaskNotes.RTF = string.Empty;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Takes the base snapshot first, then one for each resource assignment in list order, so a
        /// task snapshot also covers its assignments. Count is re-read on each pass.
        /// </summary>
        public override void TakeSnapshot()
        {
            base.TakeSnapshot();

            DMPAssignment assignment;

            for (int index = 0; index < TaskResourceAssignments.Count; index++)
            {
                assignment = TaskResourceAssignments[index];

                assignment.TakeSnapshot();
            }
        }

        /// <summary>
        /// base.Clone supplies the new object. CopyToTask then gives it its own date, duration
        /// and list copies, so the clone's dates, durations and lists can be edited without altering this task.
        /// </summary>
        public override DMBase Clone()
        {
            // The cast requires base.Clone to return a DMPTask; if it does not, an
            // InvalidCastException is thrown.
            DMPTask clone = (DMPTask)base.Clone();

            // Deep all problematic items.
            CopyToTask(clone);

            // By this point CopyToTask has given the clone its own date, duration and list
            // objects.
            return clone;
        }

        /// <summary>
        /// Writes this task's fields into the given task. DMP and Calendar are assigned as
        /// references, so both tasks share the same project and calendar objects. Dates, durations,
        /// lists and timephased data get new objects built from this task's values. The method ends
        /// by calling CopyBasicInfoToTask. Fields handled by neither method, such as Priority,
        /// OutlineLevel, Status and the cost text fields, keep whatever the target already holds.
        /// </summary>
        public void CopyToTask(DMPTask task)
        {
            task.DMP = this.DMP;
            task.Calendar = this.Calendar;
            // New list objects are built from this task's lists, so the target no longer holds the
            // same list instances as this task.
            task.ChildTaskList = new SeparatorList<int>(this.ChildTaskList);
            task.NewChildTaskList = new SeparatorList<int>(this.NewChildTaskList);
            task.Created = new DMPDateTime(this.Created);
            task.LevelingDelay = new DMPDuration(this.LevelingDelay);
            // Strings are immutable, so sharing the instance is harmless. Each string Clone call
            // here throws NullReferenceException if the source field is null, so every string
            // field copied below must be non-null.
            task.Contact = (string)this.Contact.Clone();
            task.Date1 = new DMPDateTime(this.Date1);
            task.Date2 = new DMPDateTime(this.Date2);
            task.Date3 = new DMPDateTime(this.Date3);
            task.Date4 = new DMPDateTime(this.Date4);
            task.Date5 = new DMPDateTime(this.Date5);
            task.Date6 = new DMPDateTime(this.Date6);
            task.Date7 = new DMPDateTime(this.Date7);
            task.Date8 = new DMPDateTime(this.Date8);
            task.Date9 = new DMPDateTime(this.Date9);
            task.Date10 = new DMPDateTime(this.Date10);
            task.Duration1 = new DMPDuration(this.Duration1);
            task.Duration2 = new DMPDuration(this.Duration2);
            task.Duration3 = new DMPDuration(this.Duration3);
            task.Duration4 = new DMPDuration(this.Duration4);
            task.Duration5 = new DMPDuration(this.Duration5);
            task.Duration6 = new DMPDuration(this.Duration6);
            task.Duration7 = new DMPDuration(this.Duration7);
            task.Duration8 = new DMPDuration(this.Duration8);
            task.Duration9 = new DMPDuration(this.Duration9);
            task.Duration10 = new DMPDuration(this.Duration10);
            task.Finish1 = new DMPDateTime(this.Finish1);
            task.Finish2 = new DMPDateTime(this.Finish2);
            task.Finish3 = new DMPDateTime(this.Finish3);
            task.Finish4 = new DMPDateTime(this.Finish4);
            task.Finish5 = new DMPDateTime(this.Finish5);
            task.Finish6 = new DMPDateTime(this.Finish6);
            task.Finish7 = new DMPDateTime(this.Finish7);
            task.Finish8 = new DMPDateTime(this.Finish8);
            task.Finish9 = new DMPDateTime(this.Finish9);
            task.Finish10 = new DMPDateTime(this.Finish10);
            task.Hyperlink = (string)this.Hyperlink.Clone();
            task.HyperlinkAddress = (string)this.HyperlinkAddress.Clone();
            task.HyperlinkSubAddress = (string)this.HyperlinkSubAddress.Clone();
            task.Start1 = new DMPDateTime(this.Start1);
            task.Start2 = new DMPDateTime(this.Start2);
            task.Start3 = new DMPDateTime(this.Start3);
            task.Start4 = new DMPDateTime(this.Start4);
            task.Start5 = new DMPDateTime(this.Start5);
            task.Start6 = new DMPDateTime(this.Start6);
            task.Start7 = new DMPDateTime(this.Start7);
            task.Start8 = new DMPDateTime(this.Start8);
            task.Start9 = new DMPDateTime(this.Start9);
            task.Start10 = new DMPDateTime(this.Start10);
            task.Text1 = (string)this.Text1.Clone();
            task.Text2 = (string)this.Text2.Clone();
            task.Text3 = (string)this.Text3.Clone();
            task.Text4 = (string)this.Text4.Clone();
            task.Text5 = (string)this.Text5.Clone();
            task.Text6 = (string)this.Text6.Clone();
            task.Text7 = (string)this.Text7.Clone();
            task.Text8 = (string)this.Text8.Clone();
            task.Text9 = (string)this.Text9.Clone();
            task.Text10 = (string)this.Text10.Clone();
            task.Text11 = (string)this.Text11.Clone();
            task.Text12 = (string)this.Text12.Clone();
            task.Text13 = (string)this.Text13.Clone();
            task.Text14 = (string)this.Text14.Clone();
            task.Text15 = (string)this.Text15.Clone();
            task.Text16 = (string)this.Text16.Clone();
            task.Text17 = (string)this.Text17.Clone();
            task.Text18 = (string)this.Text18.Clone();
            task.Text19 = (string)this.Text19.Clone();
            task.Text20 = (string)this.Text20.Clone();
            task.Text21 = (string)this.Text21.Clone();
            task.Text22 = (string)this.Text22.Clone();
            task.Text23 = (string)this.Text23.Clone();
            task.Text24 = (string)this.Text24.Clone();
            task.Text25 = (string)this.Text25.Clone();
            task.Text26 = (string)this.Text26.Clone();
            task.Text27 = (string)this.Text27.Clone();
            task.Text28 = (string)this.Text28.Clone();
            task.Text29 = (string)this.Text29.Clone();
            task.Text30 = (string)this.Text30.Clone();
            task.OriginalSubprojectPath = (string)this.OriginalSubprojectPath.Clone();
            task.OutlineNumber = (string)this.OutlineNumber.Clone();
            task.ParentTaskName = (string)this.ParentTaskName.Clone();
            task.ProjectFile = (string)this.ProjectFile.Clone();
            task.ProjectName = (string)this.ProjectName.Clone();
            // The relation lists and resource assignments go through the Task* properties and each
            // list's own Clone, with a cast back to the list type.
            task.TaskPredecessorList = (DMPRelationSeparatorList)this.TaskPredecessorList.Clone();
            task.TaskResourceAssignments = (DMPAssignmentSeparatorList)this.TaskResourceAssignments.Clone();
            task.SubProjectName = (string)this.SubProjectName.Clone();
            task.TaskSuccessorList = (DMPRelationSeparatorList)this.TaskSuccessorList.Clone();
            task.SuggestedTimephasedCompleted = new DMPTimephasedAssignmentSeparatorList(this.SuggestedTimephasedCompleted);
            // The timephased lists are rebuilt with copy constructors. After this,
            // CopyBasicInfoToTask copies the schedule and baseline fields.
            task.SuggestedTimephasedPlanned = new DMPTimephasedAssignmentSeparatorList(this.SuggestedTimephasedPlanned);

            // Copy the basic information.
            CopyBasicInfoToTask(task);
        }

        /// <summary>
        /// Copies actual values, the unnumbered and numbered 1 to 10 baselines, constraint,
        /// deadline, duration, slack, variance, early/late, preleveled, work, type, mode, WBS and
        /// name into the given task. Each DMPDateTime, DMPDuration and wrapper value goes through
        /// its copy constructor. It can be called on its own, without the custom fields, lists and
        /// shared references that CopyToTask handles.
        /// </summary>
        public void CopyBasicInfoToTask(DMPTask task)
        {
            task.ActualDuration = new DMPDuration(this.ActualDuration);
            task.ActualFinish = new DMPDateTime(this.ActualFinish);
            task.ActualOvertimeWork = new DMPDuration(this.ActualOvertimeWork);
            task.ActualStart = new DMPDateTime(this.ActualStart);
            task.ActualWork = new DMPDuration(this.ActualWork);
            task.BaselineDuration = new DMPDuration(this.BaselineDuration);
            task.BaselineFinish = new DMPDateTime(this.BaselineFinish);
            task.BaselineStart = new DMPDateTime(this.BaselineStart);
            task.BaselineWork = new DMPDuration(this.BaselineWork);

            // Each numbered baseline copies the same four values: duration, finish, start and
            // work.
            task.BaselineDuration1 = new DMPDuration(this.BaselineDuration1);
            task.BaselineFinish1 = new DMPDateTime(this.BaselineFinish1);
            task.BaselineStart1 = new DMPDateTime(this.BaselineStart1);
            task.BaselineWork1 = new DMPDuration(this.BaselineWork1);

            task.BaselineDuration2 = new DMPDuration(this.BaselineDuration2);
            task.BaselineFinish2 = new DMPDateTime(this.BaselineFinish2);
            task.BaselineStart2 = new DMPDateTime(this.BaselineStart2);
            task.BaselineWork2 = new DMPDuration(this.BaselineWork2);

            task.BaselineDuration3 = new DMPDuration(this.BaselineDuration3);
            task.BaselineFinish3 = new DMPDateTime(this.BaselineFinish3);
            task.BaselineStart3 = new DMPDateTime(this.BaselineStart3);
            task.BaselineWork3 = new DMPDuration(this.BaselineWork3);

            task.BaselineDuration4 = new DMPDuration(this.BaselineDuration4);
            task.BaselineFinish4 = new DMPDateTime(this.BaselineFinish4);
            task.BaselineStart4 = new DMPDateTime(this.BaselineStart4);
            task.BaselineWork4 = new DMPDuration(this.BaselineWork4);

            task.BaselineDuration5 = new DMPDuration(this.BaselineDuration5);
            task.BaselineFinish5 = new DMPDateTime(this.BaselineFinish5);
            task.BaselineStart5 = new DMPDateTime(this.BaselineStart5);
            task.BaselineWork5 = new DMPDuration(this.BaselineWork5);

            task.BaselineDuration6 = new DMPDuration(this.BaselineDuration6);
            task.BaselineFinish6 = new DMPDateTime(this.BaselineFinish6);
            task.BaselineStart6 = new DMPDateTime(this.BaselineStart6);
            task.BaselineWork6 = new DMPDuration(this.BaselineWork6);

            task.BaselineDuration7 = new DMPDuration(this.BaselineDuration7);
            task.BaselineFinish7 = new DMPDateTime(this.BaselineFinish7);
            task.BaselineStart7 = new DMPDateTime(this.BaselineStart7);
            task.BaselineWork7 = new DMPDuration(this.BaselineWork7);

            task.BaselineDuration8 = new DMPDuration(this.BaselineDuration8);
            task.BaselineFinish8 = new DMPDateTime(this.BaselineFinish8);
            task.BaselineStart8 = new DMPDateTime(this.BaselineStart8);
            task.BaselineWork8 = new DMPDuration(this.BaselineWork8);

            task.BaselineDuration9 = new DMPDuration(this.BaselineDuration9);
            task.BaselineFinish9 = new DMPDateTime(this.BaselineFinish9);
            task.BaselineStart9 = new DMPDateTime(this.BaselineStart9);
            task.BaselineWork9 = new DMPDuration(this.BaselineWork9);

            task.BaselineDuration10 = new DMPDuration(this.BaselineDuration10);
            task.BaselineFinish10 = new DMPDateTime(this.BaselineFinish10);
            task.BaselineStart10 = new DMPDateTime(this.BaselineStart10);
            task.BaselineWork10 = new DMPDuration(this.BaselineWork10);

            // ConstraintType is copied as a new DMPTaskConstraintType, so constraint changes on
            // the target go to its own object rather than this task's.
            task.ConstraintDate = new DMPDateTime(this.ConstraintDate);
            task.ConstraintType = new DMPTaskConstraintType(this.ConstraintType);
            task.Deadline = new DMPDateTime(this.Deadline);
            task.Duration = new DMPDuration(this.Duration);
            task.DurationVariance = new DMPDuration(this.DurationVariance);
            task.EarlyFinish = new DMPDateTime(this.EarlyFinish);
            task.EarlyStart = new DMPDateTime(this.EarlyStart);
            task.Finish = new DMPDateTime(this.Finish);
            task.FinishSlack = new DMPDuration(this.FinishSlack);
            task.FinishVariance = new DMPDuration(this.FinishVariance);
            task.FixedCostAccrual = new DMPCostAccrual(this.FixedCostAccrual);
            task.FreeSlack = new DMPDuration(this.FreeSlack);
            // Indicators are copied only if this task has already built them. Otherwise the target
            // keeps whatever Indicators it had, and its TaskIndicators getter builds a fresh set
            // if that is null.
            if (Indicators != null)
            {
                task.Indicators = new GraphicalIndicatorsItem(this.Indicators);
            }
            task.LateFinish = new DMPDateTime(this.LateFinish);
            task.LateStart = new DMPDateTime(this.LateStart);
            task.Name = (string)this.Name.Clone();

            // Clone the TaskNotes.
            task.Notes = new DMPTaskNote(this.Notes);

            task.OvertimeWork = new DMPDuration(this.OvertimeWork);
            // DateTime is a value type, so plain assignment copies it.
            task.PercentCompleteDate = this.PercentCompleteDate;
            task.PreleveledFinish = new DMPDateTime(this.PreleveledFinish);
            task.PreleveledStart = new DMPDateTime(this.PreleveledStart);
            task.RegularWork = new DMPDuration(this.RegularWork);
            task.RemainingDuration = new DMPDuration(this.RemainingDuration);
            task.RemainingOvertimeWork = new DMPDuration(this.RemainingOvertimeWork);
            task.RemainingWork = new DMPDuration(this.RemainingWork);
            // The resource group is read and written through TaskResourceGroup, not through the
            // ResourceGroup field directly.
            task.TaskResourceGroup = (string)this.TaskResourceGroup.Clone();
            task.Resume = new DMPDateTime(this.Resume);
            task.Start = new DMPDateTime(this.Start);
            task.StartSlack = new DMPDuration(this.StartSlack);
            task.StartVariance = new DMPDuration(this.StartVariance);
            task.Stop = new DMPDateTime(this.Stop);
            task.TotalSlack = new DMPDuration(this.TotalSlack);
            task.TMode = new DMPTaskMode(this.TMode);
            task.TType = new DMPTaskType(this.TType);
            task.WBS = (string)this.WBS.Clone();
            task.Work = new DMPDuration(this.Work);
            task.WorkVariance = new DMPDuration(this.WorkVariance);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// A new task with at least one change that has at least one transaction shows its
        /// suggested ID and the first transaction's new-task descriptor, for example "(15) Install
        /// servers". Any other task shows ID and Name, such as "(3) Design". The checks run left to
        /// right, so changes[0] and Transactions[0] are read only after their counts are confirmed.
        /// </summary>
        public override string ToString()
        {
            if (isNew && changes.Count > 0 && changes[0].Transactions.Count > 0)
            {
                return string.Format("({0}) {1}", NewSuggestedID, changes[0].Transactions[0].NewTaskDescriptor);
            }
            else
            {
                return string.Format("({0}) {1}", ID, Name);
            }
        }

        /// <summary>
        /// Two DMPTask objects are equal when they belong to the same DMP instance, compared by
        /// reference, and report the same unique ID. Tasks with the same ID under different DMP
        /// objects are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is DMPTask)
            {
                DMPTask task = (DMPTask)obj;

                return (object.ReferenceEquals(task.DMP, this.DMP) && task.GetUniqueID() == this.GetUniqueID());
            }

            // Anything that is not a DMPTask, including null, falls through to base.Equals.
            return base.Equals(obj);
        }

        /// <summary>
        /// Returns true only for a task that has changes, is new, has an accepted first change and
        /// has a first transaction whose TaskUniqueId is not 0. The Transactions count is checked
        /// before Transactions[0] is read, and a zero TaskUniqueId gives false.
        /// </summary>
        public bool isAcceptedNewTask()
        {
            if (HasChanges && isNew && changes[0].IsAccepted && changes[0].Transactions.Count > 0 && changes[0].Transactions[0].TaskUniqueId != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the unique ID, which keeps it consistent with Equals: equal tasks share an ID
        /// and therefore a hash code. Tasks with the same ID in different DMP objects get the same
        /// hash but still compare unequal.
        /// </summary>
        public override int GetHashCode()
        {
            return GetUniqueID();
        }

        #endregion

        /// <summary>
        /// Without a valid DMP, tasks cannot be looked up, so the method returns
        /// TaskPredecessorListString unchanged. Otherwise it writes a "Predecessors:" header line,
        /// then one line for each predecessor that DMP.GetTask resolves, giving its ID, name,
        /// percent complete and finish.
        /// </summary>
        public string GetPredecessorsDescriptor()
        {
            if (DMP == null || !DMP.IsValid)
            {
                return TaskPredecessorListString;
            }

            System.Text.StringBuilder predecessorsDescriptor = new System.Text.StringBuilder("Predecessors:" + Environment.NewLine);
            DMPTask task;

            // A relation whose UniqueTaskID resolves to no task is skipped with no line. An empty
            // or fully unresolved list yields only the header and its newline.
            foreach (DMPRelation dmr in TaskPredecessorList)
            {
                task = DMP.GetTask(dmr.UniqueTaskID);

                if (task != null)
                {
                    // For example, task ID 4 named Build at 50 percent gives "ID: 4  Build  50%
                    // complete  Finish: " followed by TaskFinish.ToString(), then a newline.
                    predecessorsDescriptor.Append("ID: " + task.TaskID + "  " + task.TaskName + "  " + task.TaskPercentComplete + "% complete  Finish: " + task.TaskFinish.ToString());
                    predecessorsDescriptor.Append(Environment.NewLine);
                }
            }

            return predecessorsDescriptor.ToString();
        }
    }

}
