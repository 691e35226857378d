/*
 * Builds a DMPTaskData collection of DMPTask objects from the MPXJ tasks already loaded into this
 * data manager. GetTaskData reads the project header's calendar settings once and then walks
 * `tasks`, copying each field through conversion helpers kept elsewhere in the partial class. It
 * stores each result in the shared `taskData` field and hands it to GetSubProject. A second,
 * lighter pass converts `resourcePoolTasks` and shifts their unique IDs by a per-task offset.
 * Tasks that fail to convert are logged, and named ones are kept in `badTasks`. At the end a
 * one-time modal dialog may list subprojects recorded in `subprojectsNotFound`.
 */
using System;
using net.sf.mpxj;
using ObraRo;

namespace DashBoard
{
    partial class DataManagerMPXJ : DataManagerProject
    {
        /// <summary>
        /// Gets the taskList.
        /// </summary>
        /// <returns></returns>
        protected override DMPTaskData GetTaskData()
        {
            // Cancellation is checked once, before any work, and is reported as an exception
            // rather than a null result. Callers can therefore tell it apart from the disposed
            // case just below, which returns null.
            if (userCancelledLoading)
                throw new Exception("User cancelled loading.");

            // After disposal the method returns null before `taskData` is touched, so any earlier
            // collection stays in the field.
            if (Disposed)
                return null;

            // `tasks` may be null. In that case the collection is created for 0 tasks, the
            // conversion loop is skipped, and only resource pool tasks can be added.
            int taskCount = tasks != null ? tasks.Count : 0;

            // This assigns the shared field, not a local. The new, empty collection replaces any
            // previous one before conversion starts, and the null check inside the loop reads this
            // same field.
            taskData = new DMPTaskData(taskCount);

            // One RichTextBox is shared by every task in the main loop to turn RTF notes into
            // plain text. Building it once avoids creating a control per task.
            System.Windows.Forms.RichTextBox rtfTextBox;

            try
            {
                // If the control cannot be created, the exception is logged and `rtfTextBox` stays
                // null. Notes are then skipped for every task, whatever `checkForRTFNotes` says,
                // while all other fields still convert.
                rtfTextBox = new System.Windows.Forms.RichTextBox();
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
                rtfTextBox = null;
            }

            // This defaults to 480 minutes (8 hours) when the header or its minutes-per-day value
            // is missing. The three header values read here are passed unchanged to every
            // ConvertMPXDuration call below.
            int minutesPerDay = 8 * 60;
            if (mpx.getProjectHeader() != null && mpx.getProjectHeader().getMinutesPerDay() != null)
                minutesPerDay = mpx.getProjectHeader().getMinutesPerDay().intValue();

            // The default week is derived from the day value after any header override. A header
            // day of 450 minutes with no week value gives 450 × 5 = 2250 minutes, and with no
            // header at all it gives 480 × 5 = 2400.
            int minutesPerWeek = minutesPerDay * 5;
            if (mpx.getProjectHeader() != null && mpx.getProjectHeader().getMinutesPerWeek() != null)
                minutesPerWeek = mpx.getProjectHeader().getMinutesPerWeek().intValue();

            // The default is 20 days per month when the header does not supply one. Each header
            // value is looked up on its own, so a header can override any mix of the three
            // defaults.
            int datesPerMonth = 20;
            if (mpx.getProjectHeader() != null && mpx.getProjectHeader().getDaysPerMonth() != null)
                datesPerMonth = mpx.getProjectHeader().getDaysPerMonth().intValue();

            // Only the file-name part is kept here. For a project saved as "Plan.mpp" this gives
            // "Plan.mpp", and the extension is stripped later for TaskProjectName, giving "Plan".
            string filename = IOServices.GetFileName(mpx.getProjectFilePath()); ;
            string projectFile = IOServices.MakeValidPath(mpx.getProjectFilePath());

            // The server resource ID is fetched once and stamped on every task in both loops
            // below.
            int serverResourceID = GetServerResourceID();

            // `header` may be null. It is passed as-is to ConvertMPXDuration, which has to cope
            // with that.
            global::net.sf.mpxj.ProjectHeader header = mpx.getProjectHeader();

            if (tasks != null)
            {
                foreach (global::net.sf.mpxj.Task task in tasks)
                {
                    // The DMPTask is created outside the try block so the catch block can still
                    // read its TaskName after a failure. It keeps references to this manager and
                    // to the source MPXJ task.
                    DMPTask dmpTask = new DMPTask();
                    dmpTask.DMP = this;
                    dmpTask.mpxjTask = task;

                    try
                    {
                        //DMPTask Properties
                        dmpTask.TaskUniqueID = global::net.sf.mpxj.utility.NumberUtility.getInt(task.getUniqueID());
                        // This keeps the unique ID exactly as read. The resource pool loop shows
                        // TaskUniqueID being shifted afterwards while this original copy stays
                        // unchanged.
                        dmpTask.TaskOriginalUniqueID = dmpTask.TaskUniqueID;
                        dmpTask.TaskResourceID = serverResourceID;
                        // NumberUtility.getInt turns a missing MPXJ number into 0. An absent ID or
                        // outline level therefore becomes 0 rather than throwing.
                        dmpTask.TaskID = global::net.sf.mpxj.utility.NumberUtility.getInt(task.getID());
                        global::net.sf.mpxj.Task parentTask = task.getParentTask();
                        // Top-level tasks have no parent, so both parent ID properties keep
                        // whatever value DMPTask starts with.
                        if (parentTask != null)
                        {
                            dmpTask.TaskParentUniqueID = global::net.sf.mpxj.utility.NumberUtility.getInt(parentTask.getUniqueID());
                            dmpTask.TaskOriginalParentUniqueID = dmpTask.TaskParentUniqueID;
                        }

                        dmpTask.TaskName = task.getName();
                        dmpTask.TaskCreated = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getCreateDate()), this);

                        // A blank task row is only flagged. It is still fully converted and added
                        // like any other task.
                        if (task.getNull())
                        {
                            dmpTask.IsEmpty = true;
                        }

                        // Errors in note handling are caught here, so a bad note only loses that
                        // task's notes and not the whole task.
                        if (rtfTextBox != null)
                        {
                            try
                            {
                                string notes = task.getNotes();
                                // With RTF checking on, the raw notes go through the control. Rtf
                                // is read back in the control's own RTF form and Text as plain
                                // text. Notes that are not valid RTF make the Rtf setter throw,
                                // and that exception is logged below.
                                if (checkForRTFNotes)
                                {
                                    rtfTextBox.Rtf = notes;
                                    dmpTask.TaskNotes.RTF = rtfTextBox.Rtf;
                                    dmpTask.TaskNotes.Text = rtfTextBox.Text;
                                }
                                else
                                {
                                    // Without RTF checking, the same raw string is stored as both
                                    // the RTF and the plain-text form, with no parsing.
                                    dmpTask.TaskNotes.RTF = notes;
                                    dmpTask.TaskNotes.Text = notes;
                                }
                            }
                            catch (Exception ex)
                            {
                                Logging.Log(ex);
                            }
                        }

                        // NumberUtility.getDouble yields 0 for a missing MPXJ number, so absent
                        // costs read as 0 rather than failing.
                        dmpTask.TaskCost = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCost());
                        dmpTask.TaskRemainingCost = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getRemainingCost());

                        // Only the main duration is passed its display text along with the value.
                        // Every other duration field uses the overload without text.
                        dmpTask.TaskDuration = ConvertMPXDuration(task.getDuration(), task.getDurationText(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskActualDuration = ConvertMPXDuration(task.getActualDuration(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        global::net.sf.mpxj.Duration taskRemainingDuration = task.getRemainingDuration();
                        // A remaining duration given in days is converted with a fixed 480 minutes
                        // per day, not the header's `minutesPerDay`. The result is then expressed
                        // in header days. For example, 2.5 days becomes 1200 minutes, and the cast
                        // truncates, so 0.001 days becomes 0 minutes.
                        if (taskRemainingDuration != null && taskRemainingDuration.getUnits() == global::net.sf.mpxj.TimeUnit.DAYS)
                        {
                            int totalMinutes = (int)(taskRemainingDuration.getDuration() * 480d);
                            dmpTask.TaskRemainingDuration = DMPDuration.FromTotalMinutes(totalMinutes, minutesPerDay);
                        }
                        else
                        {
                            // Remaining durations in any other unit, and null ones, take the same
                            // header-based conversion as the other durations.
                            dmpTask.TaskRemainingDuration = ConvertMPXDuration(taskRemainingDuration, header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        }
                        dmpTask.TaskEstimated = task.getEstimated();

                        dmpTask.TaskActualStart = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getActualStart()), this);
                        // Start and Finish carry their display text into the DMPDateTime. The
                        // other date fields wrap only the converted date and this manager.
                        dmpTask.TaskStart = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStart()), task.getStartText(), this);
                        dmpTask.TaskActualFinish = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getActualFinish()), this);
                        dmpTask.TaskFinish = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getFinish()), task.getFinishText(), this);
                        // The MPXJ constraint type is mapped into this program's CONSTRAINTTYPES
                        // by a helper before it is wrapped.
                        dmpTask.TaskConstraintType = new DMPTaskConstraintType(ConvertConstraintTypeToCONSTRAINTTYPES(task.getConstraintType()));
                        dmpTask.TaskConstraintDate = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getConstraintDate()), this);
                        if (task.getPriority() != null)
                        {
                            dmpTask.TaskPriority = task.getPriority().getValue();
                        }
                        else
                        {
                            //Microsoft Project assigns a default priority of 500
                            dmpTask.TaskPriority = 500;
                        }

                        dmpTask.TaskDeadline = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getDeadline()), this);

                        dmpTask.TaskType = new DMPTaskType(ConvertTaskTypeToTASKTYPE(task.getType()));
                        dmpTask.TaskMode = new DMPTaskMode(ConvertTaskModeToTASKMODE(task.getTaskMode()));
                        dmpTask.TaskActive = task.getActive();
                        dmpTask.TaskEffortDriven = task.getEffortDriven();
                        // The assignment converter receives the DMPTask as well as the MPXJ list.
                        // That is why the DMPTask is created and given its IDs before this call.
                        DMPAssignmentSeparatorList assignments = ConvertResourceAssignments(dmpTask, task.getResourceAssignments());
                        dmpTask.TaskResourceAssignments = assignments;
                        dmpTask.TaskResourceInitials = task.getResourceInitials();

                        dmpTask.TaskPercentComplete = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getPercentageComplete());
                        // Unlike the other dates, the complete-through date is stored as the
                        // converted value directly and is not wrapped in a DMPDateTime.
                        dmpTask.TaskPercentCompleteDate = MPXJUtilities.ConvertDateToDateTime(task.getCompleteThrough());
                        dmpTask.TaskPercentWorkComplete = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getPercentageWorkComplete());

                        // Physical percent complete is read as an int, while the other two
                        // percentages are doubles.
                        dmpTask.TaskPhysicalPercentComplete = global::net.sf.mpxj.utility.NumberUtility.getInt(task.getPhysicalPercentComplete());

                        // Child tasks are reduced to a SeparatorList of ints by ConvertTaskList
                        // rather than kept as task objects.
                        SeparatorList<int> childTasks = ConvertTaskList(task.getChildTasks());
                        dmpTask.TaskChildTasks = childTasks;
                        dmpTask.TaskOutlineLevel = global::net.sf.mpxj.utility.NumberUtility.getInt(task.getOutlineLevel());
                        dmpTask.TaskOutlineNumber = task.getOutlineNumber();
                        dmpTask.TaskMilestone = task.getMilestone();
                        dmpTask.TaskCritical = task.getCritical();

                        // Predecessors and successors go through the same converter and are each
                        // wrapped in their own DMPRelationSeparatorList.
                        SeparatorList<DMPRelation> preds = ConvertRelationsToSeparatorListOfDMPRelation(task.getPredecessors());
                        dmpTask.TaskPredecessorList = new DMPRelationSeparatorList(preds);

                        SeparatorList<DMPRelation> succs = ConvertRelationsToSeparatorListOfDMPRelation(task.getSuccessors());
                        dmpTask.TaskSuccessorList = new DMPRelationSeparatorList(succs);

                        // Every task in the main loop gets the same project name and file, taken
                        // from the loaded project's path.
                        dmpTask.TaskProjectName = IOServices.GetFileNameWithoutExtension(filename);
                        dmpTask.TaskProjectFile = projectFile;

                        dmpTask.TaskSummary = task.getSummary();
                        dmpTask.TaskHyperlink = task.getHyperlink();
                        dmpTask.TaskHyperlinkAddress = task.getHyperlinkAddress();
                        dmpTask.TaskHyperlinkSubAddress = task.getHyperlinkSubAddress();

                        dmpTask.TaskWork = ConvertMPXDuration(task.getWork(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        // Actual and remaining work are converted only when total work is above
                        // zero. For zero-work tasks, and for any whose work converts to zero or
                        // less, they keep DMPTask's initial values.
                        if (dmpTask.TaskWork.Duration > TimeSpan.Zero)
                        {
                            dmpTask.TaskActualWork = ConvertMPXDuration(task.getActualWork(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                            dmpTask.TaskRemainingWork = ConvertMPXDuration(task.getRemainingWork(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        }

                        dmpTask.TaskActualCost = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getActualCost());
                        dmpTask.TaskOvertimeCost = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getOvertimeCost());
                        dmpTask.TaskActualOvertimeCost = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getActualOvertimeCost());
                        dmpTask.TaskRemainingOvertimeCost = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getRemainingOvertimeCost());

                        dmpTask.TaskBaselineCost = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getBaselineCost());
                        dmpTask.TaskBaselineDuration = ConvertMPXDuration(task.getBaselineDuration(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskBaselineFinish = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getBaselineFinish()), this);
                        dmpTask.TaskBaselineStart = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getBaselineStart()), this);
                        dmpTask.TaskBaselineWork = ConvertMPXDuration(task.getBaselineWork(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        // Baselines 1 to 10 are set by name through SetProperty, while the
                        // unnumbered baseline was set directly above. For i = 3 the names are
                        // "TaskBaselineCost3" through "TaskBaselineWork3". The strings built here
                        // must match names SetProperty accepts.
                        for (int i = 1; i <= 10; i++)
                        {
                            string name = i.ToString();

                            dmpTask.SetProperty(string.Format("TaskBaselineCost{0}", name), global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getBaselineCost(i)));
                            dmpTask.SetProperty(string.Format("TaskBaselineDuration{0}", name), ConvertMPXDuration(task.getBaselineDuration(i), header, minutesPerDay, minutesPerWeek, datesPerMonth));
                            dmpTask.SetProperty(string.Format("TaskBaselineFinish{0}", name), new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getBaselineFinish(i)), this));
                            dmpTask.SetProperty(string.Format("TaskBaselineStart{0}", name), new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getBaselineStart(i)), this));
                            dmpTask.SetProperty(string.Format("TaskBaselineWork{0}", name), ConvertMPXDuration(task.getBaselineWork(i), header, minutesPerDay, minutesPerWeek, datesPerMonth));
                        }

                        dmpTask.TaskCostVariance = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCostVariance());
                        dmpTask.TaskDurationVariance = ConvertMPXDuration(task.getDurationVariance(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskEarlyFinish = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getEarlyFinish()), this);
                        dmpTask.TaskEarlyStart = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getEarlyStart()), this);

                        // Finish, start, free and total slack all use the same header-based
                        // duration conversion as the other durations.
                        dmpTask.TaskFinishSlack = ConvertMPXDuration(task.getFinishSlack(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskStartSlack = ConvertMPXDuration(task.getStartSlack(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskFreeSlack = ConvertMPXDuration(task.getFreeSlack(), header, minutesPerDay, minutesPerWeek, datesPerMonth);

                        dmpTask.TaskHideBar = task.getHideBar();
                        dmpTask.TaskLateFinish = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getLateFinish()), this);
                        dmpTask.TaskLateStart = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getLateStart()), this);

                        dmpTask.TaskLevelAssignments = task.getLevelAssignments();
                        dmpTask.TaskLevelingCanSplit = task.getLevelingCanSplit();
                        dmpTask.TaskLevelingDelay = ConvertMPXDuration(task.getLevelingDelay(), header, minutesPerDay, minutesPerWeek, datesPerMonth);

                        dmpTask.TaskRollup = task.getRollup();
                        dmpTask.TaskResume = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getResume()), this);
                        dmpTask.TaskStop = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStop()), this);
                        dmpTask.TaskTotalSlack = ConvertMPXDuration(task.getTotalSlack(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskWBS = task.getWBS();

                        // The fixed-cost accrual type is mapped by a helper into this program's
                        // cost-accrual value.
                        dmpTask.TaskFixedCostAccrual = ConvertAccrueTypeToDMPCostAccrual(task.getFixedCostAccrual());
                        dmpTask.TaskFixedCost = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getFixedCost());
                        dmpTask.TaskPreleveledFinish = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getPreleveledFinish()), this);
                        dmpTask.TaskPreleveledStart = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getPreleveledStart()), this);

                        dmpTask.TaskContact = task.getContact();
                        dmpTask.TaskMarked = task.getMarked();

                        dmpTask.TaskExternalTask = task.getExternalTask();
                        // Subproject IDs are read only for external tasks, and otherwise stay at
                        // DMPTask's initial values.
                        if (task.getExternalTask())
                        {
                            // Masking with UInt16.MaxValue keeps only the low 16 bits of the
                            // subproject unique ID. For example, 65541 & 65535 = 5.
                            dmpTask.TaskSubprojectUniqueID = global::net.sf.mpxj.utility.NumberUtility.getInt(task.getSubprojectTaskUniqueID()) & UInt16.MaxValue;
                            dmpTask.TaskSubprojectID = global::net.sf.mpxj.utility.NumberUtility.getInt(task.getSubprojectTaskID());
                        }

                        task.getLinkedFields();
                        task.getRecurring();
                        task.getRecurringTask();
                        // The task calendar, if any, is read through ReadCalendar, which this
                        // method shares with other callers in the partial class.
                        dmpTask.TaskCalendar = ReadCalendar(task.getCalendar());
                        dmpTask.TaskIgnoreResourceCalendar = task.getIgnoreResourceCalendar();
                        // Splits are converted with the DMPTask available, after its start, finish
                        // and durations have been set.
                        dmpTask.TaskSplitList = ConvertSplitsToDateTime(dmpTask, task.getSplits(), task.getSplitCompleteDuration());
                        // Snaps are calculated only once splits and dates are in place. Because
                        // the variable is passed by ref, CalculateTaskSnaps may replace `dmpTask`,
                        // and whatever it holds afterwards is what gets added below.
                        CalculateTaskSnaps(ref dmpTask);

                        // The custom fields that follow are copied one-to-one, one statement per
                        // field. Numeric custom fields become 0 when absent because they go
                        // through getDouble.
                        dmpTask.TaskCost1 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCost1());
                        dmpTask.TaskCost2 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCost2());
                        dmpTask.TaskCost3 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCost3());
                        dmpTask.TaskCost4 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCost4());
                        dmpTask.TaskCost5 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCost5());
                        dmpTask.TaskCost6 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCost6());
                        dmpTask.TaskCost7 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCost7());
                        dmpTask.TaskCost8 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCost8());
                        dmpTask.TaskCost9 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCost9());
                        dmpTask.TaskCost10 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getCost10());
                        // Text1 to Text30 are copied as the raw strings MPXJ returns, with no
                        // conversion.
                        dmpTask.TaskText1 = task.getText1();
                        dmpTask.TaskText2 = task.getText2();
                        dmpTask.TaskText3 = task.getText3();
                        dmpTask.TaskText4 = task.getText4();
                        dmpTask.TaskText5 = task.getText5();
                        dmpTask.TaskText6 = task.getText6();
                        dmpTask.TaskText7 = task.getText7();
                        dmpTask.TaskText8 = task.getText8();
                        dmpTask.TaskText9 = task.getText9();
                        dmpTask.TaskText10 = task.getText10();
                        dmpTask.TaskText11 = task.getText11();
                        dmpTask.TaskText12 = task.getText12();
                        dmpTask.TaskText13 = task.getText13();
                        dmpTask.TaskText14 = task.getText14();
                        dmpTask.TaskText15 = task.getText15();
                        dmpTask.TaskText16 = task.getText16();
                        dmpTask.TaskText17 = task.getText17();
                        dmpTask.TaskText18 = task.getText18();
                        dmpTask.TaskText19 = task.getText19();
                        dmpTask.TaskText20 = task.getText20();
                        dmpTask.TaskText21 = task.getText21();
                        dmpTask.TaskText22 = task.getText22();
                        dmpTask.TaskText23 = task.getText23();
                        dmpTask.TaskText24 = task.getText24();
                        dmpTask.TaskText25 = task.getText25();
                        dmpTask.TaskText26 = task.getText26();
                        dmpTask.TaskText27 = task.getText27();
                        dmpTask.TaskText28 = task.getText28();
                        dmpTask.TaskText29 = task.getText29();
                        dmpTask.TaskText30 = task.getText30();
                        // Date1 to Date10 are wrapped in DMPDateTime without display text, like
                        // the other secondary dates.
                        dmpTask.TaskDate1 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getDate1()), this);
                        dmpTask.TaskDate2 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getDate2()), this);
                        dmpTask.TaskDate3 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getDate3()), this);
                        dmpTask.TaskDate4 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getDate4()), this);
                        dmpTask.TaskDate5 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getDate5()), this);
                        dmpTask.TaskDate6 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getDate6()), this);
                        dmpTask.TaskDate7 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getDate7()), this);
                        dmpTask.TaskDate8 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getDate8()), this);
                        dmpTask.TaskDate9 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getDate9()), this);
                        dmpTask.TaskDate10 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getDate10()), this);
                        // Duration1 to Duration10 use the same header day, week and month values
                        // as the standard durations.
                        dmpTask.TaskDuration1 = ConvertMPXDuration(task.getDuration1(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskDuration2 = ConvertMPXDuration(task.getDuration2(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskDuration3 = ConvertMPXDuration(task.getDuration3(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskDuration4 = ConvertMPXDuration(task.getDuration4(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskDuration5 = ConvertMPXDuration(task.getDuration5(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskDuration6 = ConvertMPXDuration(task.getDuration6(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskDuration7 = ConvertMPXDuration(task.getDuration7(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskDuration8 = ConvertMPXDuration(task.getDuration8(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskDuration9 = ConvertMPXDuration(task.getDuration9(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        dmpTask.TaskDuration10 = ConvertMPXDuration(task.getDuration10(), header, minutesPerDay, minutesPerWeek, datesPerMonth);
                        // Flag1 to Flag20 are plain booleans copied directly.
                        dmpTask.TaskFlag1 = task.getFlag1();
                        dmpTask.TaskFlag2 = task.getFlag2();
                        dmpTask.TaskFlag3 = task.getFlag3();
                        dmpTask.TaskFlag4 = task.getFlag4();
                        dmpTask.TaskFlag5 = task.getFlag5();
                        dmpTask.TaskFlag6 = task.getFlag6();
                        dmpTask.TaskFlag7 = task.getFlag7();
                        dmpTask.TaskFlag8 = task.getFlag8();
                        dmpTask.TaskFlag9 = task.getFlag9();
                        dmpTask.TaskFlag10 = task.getFlag10();
                        dmpTask.TaskFlag11 = task.getFlag11();
                        dmpTask.TaskFlag12 = task.getFlag12();
                        dmpTask.TaskFlag13 = task.getFlag13();
                        dmpTask.TaskFlag14 = task.getFlag14();
                        dmpTask.TaskFlag15 = task.getFlag15();
                        dmpTask.TaskFlag16 = task.getFlag16();
                        dmpTask.TaskFlag17 = task.getFlag17();
                        dmpTask.TaskFlag18 = task.getFlag18();
                        dmpTask.TaskFlag19 = task.getFlag19();
                        dmpTask.TaskFlag20 = task.getFlag20();
                        // Number1 to Number20 go through getDouble, so a missing number reads as
                        // 0.
                        dmpTask.TaskNumber1 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber1());
                        dmpTask.TaskNumber2 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber2());
                        dmpTask.TaskNumber3 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber3());
                        dmpTask.TaskNumber4 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber4());
                        dmpTask.TaskNumber5 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber5());
                        dmpTask.TaskNumber6 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber6());
                        dmpTask.TaskNumber7 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber7());
                        dmpTask.TaskNumber8 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber8());
                        dmpTask.TaskNumber9 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber9());
                        dmpTask.TaskNumber10 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber10());
                        dmpTask.TaskNumber11 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber11());
                        dmpTask.TaskNumber12 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber12());
                        dmpTask.TaskNumber13 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber13());
                        dmpTask.TaskNumber14 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber14());
                        dmpTask.TaskNumber15 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber15());
                        dmpTask.TaskNumber16 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber16());
                        dmpTask.TaskNumber17 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber17());
                        dmpTask.TaskNumber18 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber18());
                        dmpTask.TaskNumber19 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber19());
                        dmpTask.TaskNumber20 = global::net.sf.mpxj.utility.NumberUtility.getDouble(task.getNumber20());
                        // Start1 to Start10 and the Finish1 to Finish10 block below are wrapped
                        // the same way as Date1 to Date10.
                        dmpTask.TaskStart1 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStart1()), this);
                        dmpTask.TaskStart2 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStart2()), this);
                        dmpTask.TaskStart3 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStart3()), this);
                        dmpTask.TaskStart4 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStart4()), this);
                        dmpTask.TaskStart5 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStart5()), this);
                        dmpTask.TaskStart6 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStart6()), this);
                        dmpTask.TaskStart7 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStart7()), this);
                        dmpTask.TaskStart8 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStart8()), this);
                        dmpTask.TaskStart9 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStart9()), this);
                        dmpTask.TaskStart10 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getStart10()), this);
                        dmpTask.TaskFinish1 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getFinish1()), this);
                        dmpTask.TaskFinish2 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getFinish2()), this);
                        dmpTask.TaskFinish3 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getFinish3()), this);
                        dmpTask.TaskFinish4 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getFinish4()), this);
                        dmpTask.TaskFinish5 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getFinish5()), this);
                        dmpTask.TaskFinish6 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getFinish6()), this);
                        dmpTask.TaskFinish7 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getFinish7()), this);
                        dmpTask.TaskFinish8 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getFinish8()), this);
                        dmpTask.TaskFinish9 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getFinish9()), this);
                        dmpTask.TaskFinish10 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(task.getFinish10()), this);

                        // This reads the shared field. If `taskData` has been cleared while
                        // converting, the method returns that null at once and the remaining tasks
                        // are not processed.
                        if (taskData == null)
                            return taskData;

                        // The task is added before GetSubProject runs. A task whose subproject
                        // handling throws is therefore already in `taskData` and may also be
                        // recorded in `badTasks`.
                        taskData.AddTask(dmpTask);
                        GetSubProject(task, dmpTask, true);
                    }
                    catch (Exception ex)
                    {
                        // Any failure before AddTask drops the task from `taskData`. It is kept in
                        // `badTasks` only if its name was already read, so failures in the ID
                        // lookups at the top leave no record beyond the log.
                        Logging.Log(ex);
                        if (!String.IsNullOrEmpty(dmpTask.TaskName))
                            badTasks.Add(dmpTask);
                    }
                }

                // The shared RichTextBox is released once every task in the main loop has been
                // processed. Failures while disposing are only logged.
                if (rtfTextBox != null)
                {
                    try
                    {
                        rtfTextBox.Dispose();
                        rtfTextBox = null;
                    }
                    catch (Exception ex)
                    {
                        Logging.Log(ex);
                    }
                }
            }

            // Resource pool tasks get a reduced conversion: IDs, name, assignments, subproject
            // path, splits and snaps. They are kept in a separate list through
            // AddResourcePoolTask.
            if (resourcePoolTasks != null)
            {
                foreach (global::net.sf.mpxj.Task task in resourcePoolTasks)
                {
                    DMPTask dmpTask = new DMPTask();
                    dmpTask.DMP = this;
                    dmpTask.mpxjTask = task;

                    try
                    {
                        // The pool flag is set before assignments and snaps are computed, so
                        // helpers that read it already see a pool task.
                        dmpTask.IsResourcePoolTask = true;
                        //DMPTask Properties
                        dmpTask.TaskUniqueID = global::net.sf.mpxj.utility.NumberUtility.getInt(task.getUniqueID());
                        dmpTask.TaskOriginalUniqueID = dmpTask.TaskUniqueID;
                        // The offset is read only for positive unique IDs, but it is added in
                        // every case. For example, ID 12 with offset 1000 becomes 1012 while
                        // TaskOriginalUniqueID stays 12. IDs of 0 or below get DMPTask's initial
                        // offset.
                        if (dmpTask.TaskUniqueID > 0)
                        {
                            dmpTask.SubprojectUniqueIDOffset = global::net.sf.mpxj.utility.NumberUtility.getInt(task.getSubprojectTasksUniqueIDOffset());
                        }
                        dmpTask.TaskUniqueID += dmpTask.SubprojectUniqueIDOffset;

                        dmpTask.TaskResourceID = serverResourceID;
                        dmpTask.TaskID = global::net.sf.mpxj.utility.NumberUtility.getInt(task.getID());
                        dmpTask.TaskName = task.getName();
                        DMPAssignmentSeparatorList assignments = ConvertResourceAssignments(dmpTask, task.getResourceAssignments());
                        dmpTask.TaskResourceAssignments = assignments;

                        // When the pool task belongs to a subproject, its full path is used as
                        // both the project name and the project file. Otherwise both keep their
                        // initial values.
                        global::net.sf.mpxj.SubProject sp = task.getSubProject();
                        if (sp != null)
                        {
                            dmpTask.TaskProjectName = sp.getFullPath();
                            dmpTask.TaskProjectFile = sp.getFullPath();
                        }

                        dmpTask.TaskSplitList = ConvertSplitsToDateTime(dmpTask, task.getSplits(), task.getSplitCompleteDuration());
                        CalculateTaskSnaps(ref dmpTask);

                        // Unlike the main loop, there is no GetSubProject call here. A failing
                        // pool task is only logged and is not added to `badTasks`.
                        taskData.AddResourcePoolTask(dmpTask);
                    }
                    catch (Exception ex)
                    {
                        Logging.Log(ex);
                    }
                }
            }

            // The dialog appears only if the user setting allows it, some subprojects were not
            // found, and the one-shot flag is still set. Clearing that flag inside the block keeps
            // later calls from showing it again until other code sets it back.
            if (Properties.Settings.Default.ShowSubprojectNotFoundWarning &&
                subprojectsNotFound != null &&
                subprojectsNotFound.Count > 0 &&
                showSubprojectsNotFoundNote == true)
            {
                // This flag is true only while the modal dialog below is open. ShowDialog blocks
                // until the user closes it.
                showingSubprojectsNotFoundNote = true;
                string messge = "This project includes subproject(s). However, the following subprojects were not found:";               
                using (MultiLineErrorForm error = new MultiLineErrorForm(messge,subprojectsNotFound))
                {
                    error.ShowDontShowAgain = true;
                    error.Text = "LiveProject: Subprojects not found";
                    error.ShowDialog();
                    // Ticking "don't show again" turns the setting off in memory. This method does
                    // not save the settings.
                    Properties.Settings.Default.ShowSubprojectNotFoundWarning = !error.DontShowAgain;
                    showSubprojectsNotFoundNote = false;
                }

                showingSubprojectsNotFoundNote = false;
            }

            // The result holds only the tasks that converted without error, plus pool tasks. It is
            // the same object as the `taskData` field.
            return taskData;
        }
    }
}
