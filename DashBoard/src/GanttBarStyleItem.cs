/*
 * Holds one user-defined Gantt bar style: a list of task conditions that must all hold, the two
 * task fields that bound the bar, start, middle and end part styles, and task fields printed as
 * text around the bar. DrawTask is the entry point: it handles the split and rolled-up cases,
 * tests the conditions through StyleApplies and CheckCondition, and passes the task to
 * DrawTaskInternal. DrawTaskInternal turns the field values into start and finish dates, can snap
 * them to whole days, and cuts split tasks into segments. Each resulting rectangle goes to
 * DrawShape, which paints the parts and labels and writes relationColor back into the shared
 * DrawTaskArgs. Store and Restore write the style to an ArrayList and read it back as tag and
 * value pairs that end with ENDLIST.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// User Defined Gantt Bar Style Item
    /// </summary>
    public class GanttBarStyleItem
    {
        /// <summary>
        /// Maps a date to a horizontal pixel position on the chart; DrawTask returns
        /// Rectangle.Empty when no converter is supplied.
        /// </summary>
        public delegate float ConvertDateToPixelDeleg(DateTime date);
        /// <summary>
        /// A mutable settings object passed down the whole drawing chain. DrawTaskInternal changes
        /// drawStart, drawEnd and drawTexts for each split segment and puts them back before it
        /// returns. DrawShape overwrites relationColor, so the caller can read it after the call.
        /// </summary>
        public class DrawTaskArgs
        {
            /// <summary>
            /// Target surface. When it is null, DrawShape still computes the extent and skips the
            /// text, but it still hands null to the part styles' DrawShape.
            /// </summary>
            public Graphics g;
            public ConvertDateToPixelDeleg convertDateToPixel;
            public bool roundToWholeDays;
            public bool showBarSplits;
            public bool showRolledUp;
            public bool showRolledUpAlways;

            /// <summary>
            /// Height of the task row, used for the rectangles passed to DrawShape; the painted bar
            /// itself has a fixed height of 10 pixels, centred in that row.
            /// </summary>
            public float height = 10.0f;
            public float y = 0;
            public bool drawStart = true;
            public bool drawMiddle = true;
            public bool drawEnd = true;

            /// <summary>
            /// Text is off by default; when it is on, textFont and textBrush must be set, because
            /// every label call passes them through unchanged.
            /// </summary>
            public bool drawTexts = false;
            public Font textFont;
            public Brush textBrush;
            /// <summary>
            /// When set, every label is routed through this outputter instead of
            /// Graphics.DrawString; the arguments are the same either way.
            /// </summary>
            public PrintTextOutputter textOutputter = null;

            /// <summary>
            /// Output value rather than input: DrawShape sets it to the colour of the first part it
            /// paints, trying middle, then start, then end.
            /// </summary>
            public Color relationColor;
        }

        /// <summary>
        /// Name of Bar Standard
        /// </summary>
        public string Name = string.Empty;

        /// <summary>
        /// True only when all three parts are blank; DrawShape then paints nothing, draws no text
        /// and returns Rectangle.Empty.
        /// </summary>
        public bool IsBlank
        {
            get
            {
                return (this.StartStyle.IsBlank && this.MiddleStyle.IsBlank && this.EndStyle.IsBlank);
            }
        }

        /// <summary>
        /// Conditions attached to this bar standard
        /// </summary>
        public String GetConditionsAsString()
        {
            // Joins the EnumWrapper text of each condition with commas and no spaces, in list
            // order. An empty list gives an empty string, and a one-item list gives no comma.
            bool bFirst = true;
            StringBuilder str = new StringBuilder();
            foreach (GanttConditions c in Conditions)
            {
                if (!bFirst)
                    str.Append(',');
                bFirst = false;
                str.Append(new EnumWrapper<GanttConditions>(c).ToString());
            }
            return str.ToString();
        }

        //WHETHER TO SHOW IN LEGEND CHART
        public bool ShowInLegend
        {
            get
            {
                // A name that starts with an asterisk keeps the style out of the legend; an empty
                // name passes the test and is shown.
                return !this.Name.StartsWith("*");
            }
        }

        /// <summary>
        /// Most members come in pairs with a NOT form, and CheckCondition has a case for each
        /// member. Store writes conditions by member name and Restore parses them by name, so
        /// renaming a member breaks saved styles, while reordering or inserting members does not.
        /// </summary>
        public enum GanttConditions
        {
            [Description("All")]
            ALL,
            [Description("Normal")]
            NORMAL,
            [Description("Not Normal")]
            NOTNORMAL,
            [Description("Milestone")]
            MILESTONE,
            [Description("Not Milestone")]
            NOTMILESTONE,
            [Description("Summary")]
            SUMMARY,
            [Description("Not Summary")]
            NOTSUMMARY,
            [Description("Critical")]
            CRITICAL,
            [Description("Non-critical")]
            NONCRITICAL,
            [Description("Marked")]
            MARKED,
            [Description("Not Marked")]
            NOTMARKED,
            [Description("Finished")]
            FINISHED,
            [Description("Not Finished")]
            NOTFINISHED,
            [Description("In Progress")]
            INPROGRESS,
            [Description("Not In Progress")]
            NOTINPROGRESS,
            [Description("Not Started")] 
            NOTSTARTED,

            //DEADLINE
            [Description("Deadline")]
            DEADLINE,
                // START
            [Description("Started Late")]
            STARTEDLATE,
            [Description("Not Started Late")]
            NOTSTARTEDLATE,
                // FINISH
            [Description("Finished Late")]
            FINISHEDLATE,
            [Description("Not Finished Late")]
            NOTFINISHEDLATE,
            [Description("Started Early")]
            STARTEDEARLY,
            [Description("Not Started Early")]
            NOTSTARTEDEARLY,
            [Description("Finished Early")]
            FINISHEDEARLY,
            [Description("Not Finished Early")]
            NOTFINISHEDEARLY,
            [Description("Started On Time")]
            STARTEDONTIME,
            [Description("Not Started On Time")]
            NOTSTARTEDONTIME,
            [Description("Finished On Time")]
            FINISHEDONTIME,
            [Description("Not Finished On Time")]
            NOTFINISHEDONTIME,

            [Description("Rolled Up")]
            ROLLEDUP,
            [Description("Not Rolled Up")]
            NOTROLLEDUP,

            //PROJECT - GROUPBY - SUMMARY
            [Description("Project Summary")]
            PROJECTSUMMARY,
            [Description("Not Project Summary")]
            NOTPROJECTSUMMARY,
            [Description("Group By Summary")]
            GROUPBYSUMMARY,
            [Description("Not Group By Summary")]
            NOTGROUPBYSUMMARY,

            [Description("Split")]
            SPLIT,
            [Description("Not Split")]
            NOTSPLIT,

            [Description("External Tasks")]
            EXTERNALTASKS,
            [Description("Not External Tasks")]
            NOTEXTERNALTASKS,

            //TEXT FLAGS
            [Description("Flag1")]
            FLAG1,
            [Description("Not Flag1")]
            NOTFLAG1,
            [Description("Flag2")]
            FLAG2,
            [Description("Not Flag2")]
            NOTFLAG2,
            [Description("Flag3")]
            FLAG3,
            [Description("Not Flag3")]
            NOTFLAG3,
            [Description("Flag4")]
            FLAG4,
            [Description("Not Flag4")]
            NOTFLAG4,
            [Description("Flag5")]
            FLAG5,
            [Description("Not Flag5")]
            NOTFLAG5,
            [Description("Flag6")]
            FLAG6,
            [Description("Not Flag6")]
            NOTFLAG6,
            [Description("Flag7")]
            FLAG7,
            [Description("Not Flag7")]
            NOTFLAG7,
            [Description("Flag8")]
            FLAG8,
            [Description("Not Flag8")]
            NOTFLAG8,
            [Description("Flag9")]
            FLAG9,
            [Description("Not Flag9")]
            NOTFLAG9,
            [Description("Flag10")]
            FLAG10,
            [Description("Not Flag10")]
            NOTFLAG10,
            [Description("Flag11")]
            FLAG11,
            [Description("Not Flag11")]
            NOTFLAG11,
            [Description("Flag12")]
            FLAG12,
            [Description("Not Flag12")]
            NOTFLAG12,
            [Description("Flag13")]
            FLAG13,
            [Description("Not Flag13")]
            NOTFLAG13,
            [Description("Flag14")]
            FLAG14,
            [Description("Not Flag14")]
            NOTFLAG14,
            [Description("Flag15")]
            FLAG15,
            [Description("Not Flag15")]
            NOTFLAG15,
            [Description("Flag16")]
            FLAG16,
            [Description("Not Flag16")]
            NOTFLAG16,
            [Description("Flag17")]
            FLAG17,
            [Description("Not Flag17")]
            NOTFLAG17,
            [Description("Flag18")]
            FLAG18,
            [Description("Not Flag18")]
            NOTFLAG18,
            [Description("Flag19")]
            FLAG19,
            [Description("Not Flag19")]
            NOTFLAG19,
            [Description("Flag20")]
            FLAG20,
            [Description("Not Flag20")]
            NOTFLAG20,

            [Description("Deliverable")]
            DELIVERABLE,
            [Description("Not Deliverable")]
            NOT_DELIVERABLE,

            [Description("Dependency")]
            DEPENDENCY,
            [Description("Not Dependency")]
            NOT_DEPENDENCY,

            [Description("Active")]
            ACTIVE,
            [Description("Not Active")]
            NOT_ACTIVE,
            [Description("Manually Scheduled")]
            MANUALLYSCHEDULED,
            [Description("Not Manually Scheduled")]
            NOT_MANUALLYSCHEDULED,
            [Description("Warning")]
            WARNING,
            [Description("Not Warning")]
            NOT_WARNING,
            [Description("Placeholder (Start)")]
            PLACEHOLDERSTART,
            [Description("Not Placeholder (Start)")]
            NOT_PLACEHOLDERSTART,
            [Description("Placeholder (Finish)")]
            PLACEHOLDERFINISH,
            [Description("Not Placeholder (Finish)")]
            NOT_PLACEHOLDERFINISH,
            [Description("Placeholder (Duration)")]
            PLACEHOLDERDURATION,
            [Description("Not Placeholder (Duration)")]
            NOT_PLACEHOLDERDURATION,
            [Description("Placeholder")]
            PLACEHOLDER,
            [Description("Not Placeholder")]
            NOT_PLACEHOLDER,

            [Description("Late")]
            LATE,
            [Description("Not Late")]
            NOT_LATE,

            /// <summary>
            /// Matches no task, so a style whose list contains NONE never applies, whatever else
            /// the list holds.
            /// </summary>
            [Description("None")]
            NONE
        };

        /// <summary>
        /// Conditions are combined with AND. The default ALL matches every task, and an empty list
        /// also matches every task, because StyleApplies only returns false on a failing entry.
        /// </summary>
        public List<GanttConditions> Conditions = new List<GanttConditions>(new GanttConditions[] { GanttConditions.ALL });
        /// <summary>
        /// Written by Store and read back by Restore together with the other settings.
        /// </summary>
        public int Row = 1;
        /// <summary>
        /// The task type whose fields are looked up by property name when the bar's bound fields
        /// and text fields are resolved, including after Restore.
        /// </summary>
        static Type type = typeof(DMPTask);

        /// <summary>
        /// By default the bar runs from the task's Start field to its Finish field;
        /// DrawTaskInternal restores these defaults if either field becomes null.
        /// </summary>
        public VisibleGanttAttribute FromField = VisibleGanttAttribute.GetVisibleGanttField(type, "Start");
        public VisibleGanttAttribute ToField = VisibleGanttAttribute.GetVisibleGanttField(type, "Finish");
        /// <summary>
        /// Each part is its own object; the copy constructor duplicates all three, so editing a
        /// copy's parts leaves the original unchanged.
        /// </summary>
        public GanttEndStyleItem StartStyle = new GanttEndStyleItem();
        public GanttMiddleStyleItem MiddleStyle = new GanttMiddleStyleItem();
        public GanttEndStyleItem EndStyle = new GanttEndStyleItem();

        /// <summary>
        /// A null field means no label on that side. Store writes a label only when it is non-null
        /// and has a Property, so labels without a property are dropped on save.
        /// </summary>
        public VisibleGanttAttribute LeftText;
        public VisibleGanttAttribute RightText;
        public VisibleGanttAttribute TopText;
        public VisibleGanttAttribute BottomText;
        public VisibleGanttAttribute InsideText;

        public GanttBarStyleItem()
        { }

        /// <summary>
        /// Builds new condition and part-style objects but shares the field attribute references
        /// with the source. A null source leaves every default in place.
        /// </summary>
        public GanttBarStyleItem(GanttBarStyleItem copy)
            : this()
        {
            if (copy != null)
            {
                Name = (string)copy.Name.Clone();
                Conditions = new List<GanttConditions>(copy.Conditions);
                Row = copy.Row;
                FromField = copy.FromField;
                ToField = copy.ToField;
                StartStyle = new GanttEndStyleItem(copy.StartStyle);
                MiddleStyle = new GanttMiddleStyleItem(copy.MiddleStyle);
                EndStyle = new GanttEndStyleItem(copy.EndStyle);

                LeftText = copy.LeftText;
                RightText = copy.RightText;
                TopText = copy.TopText;
                BottomText = copy.BottomText;
                InsideText = copy.InsideText;
            }
        }

        /// <summary>
        /// Stores the caller's condition list by reference, so later changes to that list also
        /// change which tasks this style matches.
        /// </summary>
        public GanttBarStyleItem(string name, List<GanttConditions> conditions, GanttMiddleStyleItem middleStyle)
            : this()
        {
            Name = name;
            Conditions = conditions;
            MiddleStyle = middleStyle;
        }

        /// <summary>
        /// Same as the middle-style constructor, then replaces the default Start/Finish bounds with
        /// the given fields.
        /// </summary>
        public GanttBarStyleItem(string name, List<GanttConditions> conditions, GanttMiddleStyleItem middleStyle, VisibleGanttAttribute from, VisibleGanttAttribute to)
            : this(name, conditions, middleStyle)
        {
            this.FromField = from;
            this.ToField = to;
        }

        /// <summary>
        /// Sets only the start part; the middle and end parts keep their default instances.
        /// </summary>
        public GanttBarStyleItem(string name, List<GanttConditions> conditions, GanttEndStyleItem startStyle)
            : this()
        {
            Name = name;
            Conditions = conditions;
            StartStyle = startStyle;
        }

        /// <summary>
        /// Start-part constructor plus custom bound fields, chained so name, conditions and start
        /// part are set first.
        /// </summary>
        public GanttBarStyleItem(string name, List<GanttConditions> conditions, GanttEndStyleItem startStyle, VisibleGanttAttribute from, VisibleGanttAttribute to)
            : this(name, conditions, startStyle)
        {
            this.FromField = from;
            this.ToField = to;
        }

        /// <summary>
        /// Sets all three parts and keeps the default Start/Finish bound fields.
        /// </summary>
        public GanttBarStyleItem(string name, List<GanttConditions> conditions, GanttEndStyleItem startStyle, GanttMiddleStyleItem middleStyle, GanttEndStyleItem endStyle)
            : this(name, conditions, startStyle)
        {
            MiddleStyle = middleStyle;
            EndStyle = endStyle;
        }

        /// <summary>
        /// Chains through the start-part constructor with custom bounds, then adds the middle part;
        /// the end part stays at its default.
        /// </summary>
        public GanttBarStyleItem(string name, List<GanttConditions> conditions, GanttEndStyleItem startStyle, GanttMiddleStyleItem middleStyle, VisibleGanttAttribute from, VisibleGanttAttribute to)
            : this(name, conditions, startStyle, from, to)
        {
            MiddleStyle = middleStyle;
        }

        /// <summary>
        /// Fullest form: builds the start, middle and bounds through the chain, then replaces the
        /// end part last.
        /// </summary>
        public GanttBarStyleItem(string name, List<GanttConditions> conditions, GanttEndStyleItem startStyle, GanttMiddleStyleItem middleStyle, GanttEndStyleItem endStyle, VisibleGanttAttribute from, VisibleGanttAttribute to)
            : this(name, conditions, startStyle, middleStyle, from, to)
        {
            EndStyle = endStyle;
        }

        /// <summary>
        /// Tests the style's own condition list; DrawTask calls it only after the ROLLEDUP case has
        /// been handled separately.
        /// </summary>
        public virtual bool StyleApplies(IGanttTask task)
        {
            return StyleApplies(Conditions, task);
        }

        /// <summary>
        /// Stops at the first condition that fails and returns false; returns true when every
        /// condition passes or the list is empty.
        /// </summary>
        public virtual bool StyleApplies(List<GanttConditions> conditions, IGanttTask task)
        {
            foreach (GanttConditions con in conditions)
            {
                if (!CheckCondition(task, con))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Maps each condition to one question asked of the task. Most NOT forms negate the
        /// positive call, but the late, early and on-time NOT forms call their own IsNot methods.
        /// Their result is whatever those methods return, not necessarily the inverse of the
        /// positive form. NOTSTARTED negates IsStarted, and no positive STARTED member exists.
        /// </summary>
        private bool CheckCondition(IGanttTask task, GanttConditions condition)
        {
            switch (condition)
            {
                case GanttConditions.ALL:
                    return true;
                case GanttConditions.NORMAL:
                    return task.IsNormal();
                case GanttConditions.NOTNORMAL:
                    return !task.IsNormal();
                case GanttConditions.MILESTONE:
                    return task.IsMilestoneTask();
                case GanttConditions.NOTMILESTONE:
                    return !task.IsMilestoneTask();
                case GanttConditions.SUMMARY:
                    return task.IsTaskSummary();
                case GanttConditions.NOTSUMMARY:
                    return !task.IsTaskSummary();
                case GanttConditions.CRITICAL:
                    return task.IsTaskCritical();
                case GanttConditions.NONCRITICAL:
                    return !task.IsTaskCritical();
                case GanttConditions.MARKED:
                    return task.IsMarked();
                case GanttConditions.NOTMARKED:
                    return !task.IsMarked();
                case GanttConditions.FINISHED:
                    return task.IsFinished();
                case GanttConditions.NOTFINISHED:
                    return !task.IsFinished();
                case GanttConditions.INPROGRESS:
                    return task.IsInProgress();
                case GanttConditions.NOTINPROGRESS:
                    return !task.IsInProgress();
                case GanttConditions.NOTSTARTED:
                    return (!task.IsStarted());

                //DEADLINE
                case GanttConditions.DEADLINE:
                    // Matches when the task's deadline is a valid date, as judged by
                    // DMPDateTime.IsValid.
                    return DMPDateTime.IsValid(task.GetDeadline());
                case GanttConditions.STARTEDLATE:
                    // The late, early and on-time checks are answered by the task itself; this
                    // class only routes to them.
                    return task.IsStartedLate();
                case GanttConditions.NOTSTARTEDLATE:
                    return task.IsNotStartedLate();

                case GanttConditions.FINISHEDLATE:
                    return task.IsFinishedLate();
                case GanttConditions.NOTFINISHEDLATE:
                    return task.IsNotFinishedLate();

                case GanttConditions.STARTEDEARLY:
                    return task.IsStartedEarly();
                case GanttConditions.NOTSTARTEDEARLY:
                    return task.IsNotStartedEarly();
                case GanttConditions.FINISHEDEARLY:
                    return task.IsFinishedEarly();
                case GanttConditions.NOTFINISHEDEARLY:
                    return task.IsNotFinishedEarly();
                    
                case GanttConditions.STARTEDONTIME:
                    return task.IsStartedOnTime();
                 case GanttConditions.NOTSTARTEDONTIME:
                    return task.IsNotStartedOnTime();
                case GanttConditions.FINISHEDONTIME:
                    return task.IsFinishedOnTime();
                 case GanttConditions.NOTFINISHEDONTIME:
                    return task.IsNotFinishedOnTime();

                case GanttConditions.ROLLEDUP:
                    return task.IsRolledUp();
                case GanttConditions.NOTROLLEDUP:
                    return !task.IsRolledUp();
                case GanttConditions.PROJECTSUMMARY:
                    return task.IsProjectSummary();
                case GanttConditions.NOTPROJECTSUMMARY:
                    return !task.IsProjectSummary();
                case GanttConditions.GROUPBYSUMMARY:
                    return task.IsGroupBySummary();
                case GanttConditions.NOTGROUPBYSUMMARY:
                    return !task.IsGroupBySummary();
                case GanttConditions.SPLIT:
                    return task.isSplit();
                case GanttConditions.NOTSPLIT:
                    return !task.isSplit();
                case GanttConditions.EXTERNALTASKS:
                    return task.IsExternal();
                case GanttConditions.NOTEXTERNALTASKS:
                    return !task.IsExternal();
                case GanttConditions.FLAG1:
                    return task.IsFlag1();
                case GanttConditions.NOTFLAG1:
                    return !task.IsFlag1();
                case GanttConditions.FLAG2:
                    return task.IsFlag2();
                case GanttConditions.NOTFLAG2:
                    return !task.IsFlag2();
                case GanttConditions.FLAG3:
                    return task.IsFlag3();
                case GanttConditions.NOTFLAG3:
                    return !task.IsFlag3();
                case GanttConditions.FLAG4:
                    return task.IsFlag4();
                case GanttConditions.NOTFLAG4:
                    return !task.IsFlag4();
                case GanttConditions.FLAG5:
                    return task.IsFlag5();
                case GanttConditions.NOTFLAG5:
                    return !task.IsFlag5();
                case GanttConditions.FLAG6:
                    return task.IsFlag6();
                case GanttConditions.NOTFLAG6:
                    return !task.IsFlag6();
                case GanttConditions.FLAG7:
                    return task.IsFlag7();
                case GanttConditions.NOTFLAG7:
                    return !task.IsFlag7();
                case GanttConditions.FLAG8:
                    return task.IsFlag8();
                case GanttConditions.NOTFLAG8:
                    return !task.IsFlag8();
                case GanttConditions.FLAG9:
                    return task.IsFlag9();
                case GanttConditions.NOTFLAG9:
                    return !task.IsFlag9();
                case GanttConditions.FLAG10:
                    return task.IsFlag10();
                case GanttConditions.NOTFLAG10:
                    return !task.IsFlag10();
                case GanttConditions.FLAG11:
                    return task.IsFlag11();
                case GanttConditions.NOTFLAG11:
                    return !task.IsFlag11();
                case GanttConditions.FLAG12:
                    return task.IsFlag12();
                case GanttConditions.NOTFLAG12:
                    return !task.IsFlag12();
                case GanttConditions.FLAG13:
                    return task.IsFlag13();
                case GanttConditions.NOTFLAG13:
                    return !task.IsFlag13();
                case GanttConditions.FLAG14:
                    return task.IsFlag14();
                case GanttConditions.NOTFLAG14:
                    return !task.IsFlag14();
                case GanttConditions.FLAG15:
                    return task.IsFlag15();
                case GanttConditions.NOTFLAG15:
                    return !task.IsFlag15();
                case GanttConditions.FLAG16:
                    return task.IsFlag16();
                case GanttConditions.NOTFLAG16:
                    return !task.IsFlag16();
                case GanttConditions.FLAG17:
                    return task.IsFlag17();
                case GanttConditions.NOTFLAG17:
                    return !task.IsFlag17();
                case GanttConditions.FLAG18:
                    return task.IsFlag18();
                case GanttConditions.NOTFLAG18:
                    return !task.IsFlag18();
                case GanttConditions.FLAG19:
                    return task.IsFlag19();
                case GanttConditions.NOTFLAG19:
                    return !task.IsFlag19();
                case GanttConditions.FLAG20:
                    return task.IsFlag20();
                case GanttConditions.NOTFLAG20:
                    return !task.IsFlag20();
                case GanttConditions.DELIVERABLE:
                    return task.IsDeliverable();
                case GanttConditions.NOT_DELIVERABLE:
                    return !task.IsDeliverable();
                case GanttConditions.DEPENDENCY:
                    return task.IsDependency();
                case GanttConditions.NOT_DEPENDENCY:
                    return !task.IsDependency();
                case GanttConditions.ACTIVE:
                    return task.IsActive();
                case GanttConditions.NOT_ACTIVE:
                    return !task.IsActive();
                case GanttConditions.MANUALLYSCHEDULED:
                    return task.IsManuallyScheduled();
                case GanttConditions.NOT_MANUALLYSCHEDULED:
                    return !task.IsManuallyScheduled();
                case GanttConditions.WARNING:
                    return task.IsWarning();
                case GanttConditions.NOT_WARNING:
                    return !task.IsWarning();
                case GanttConditions.PLACEHOLDERSTART:
                    return task.IsPlaceHolderStart();
                case GanttConditions.NOT_PLACEHOLDERSTART:
                    return !task.IsPlaceHolderStart();
                case GanttConditions.PLACEHOLDERFINISH:
                    return task.IsPlaceHolderFinish();
                case GanttConditions.NOT_PLACEHOLDERFINISH:
                    return !task.IsPlaceHolderFinish();
                case GanttConditions.PLACEHOLDERDURATION:
                    return task.IsPlaceHolderDuration();
                case GanttConditions.NOT_PLACEHOLDERDURATION:
                    return !task.IsPlaceHolderDuration();
                case GanttConditions.PLACEHOLDER:
                    return task.IsPlaceHolder();
                case GanttConditions.NOT_PLACEHOLDER:
                    return !task.IsPlaceHolder();

                case GanttConditions.LATE:
                    return task.IsLate();
                case GanttConditions.NOT_LATE:
                    return !task.IsLate();

                // NONE and any value without a case both return false, so a member added to the
                // enum without a case here makes its style match no task.
                case GanttConditions.NONE:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the drawn bar's extent, or Rectangle.Empty when nothing applies. The order
        /// matters: the SPLIT and ROLLEDUP checks run before StyleApplies. If they did not,
        /// ROLLEDUP would be tested against the summary task itself instead of its children.
        /// </summary>
        public Rectangle DrawTask(DrawTaskArgs args, IGanttTask task)
        {
            // A missing task or pixel converter leaves nothing to place, so Empty is returned
            // before any other check.
            if (task == null || args.convertDateToPixel == null)
            {
                return Rectangle.Empty;
            }
            // Styles that contain SPLIT describe the gaps of split tasks, so they are skipped
            // entirely when splits are hidden.
            if (!args.showBarSplits && Conditions.Contains(GanttConditions.SPLIT))
            {
                return Rectangle.Empty;
            }

            //EXCEPTION FOR ROLLEDUP
            if(Conditions.Contains(GanttConditions.ROLLEDUP))
            {
                // A rolled-up style paints children's bars on their summary's row, so it needs
                // showRolledUp and a summary task; otherwise nothing is drawn.
                if (!args.showRolledUp || !task.IsTaskSummary() )
                    return Rectangle.Empty;

                // Works on a copy so this style's own list keeps ROLLEDUP. Remove drops only the
                // first ROLLEDUP, so a duplicate would still be tested against each child.
                List<GanttConditions> conditions = new List<GanttConditions>(this.Conditions);
                conditions.Remove(GanttConditions.ROLLEDUP);
                // The rectangle returned here is the summary's span, not the painted children.
                return this.DrawRolledUpTasks(args, task, conditions);
            }


            //OTHER CONDITIONS
            if (!StyleApplies(task))
            {
                return Rectangle.Empty;
            }

            // Both the SPLIT check and the condition test passed, so the bar is drawn normally.
            return DrawTaskInternal(args, task);
        }

        //MARK ROLLED UP WITH A BAR TASK
        public Rectangle DrawRolledUpTasks(DrawTaskArgs args, IGanttTask task, List<GanttConditions> conditions)
        {
            // Recurses through summaries depth first. Leaves are painted at args.y, the row of the
            // summary DrawTask started from, while each summary only computes its own span
            // rectangle. Results from nested summaries are discarded, so only the outermost span
            // reaches DrawTask.
            if (task.IsTaskSummary())
            {
                foreach (IGanttTask childTask in task.GetChildTasks())
                {
                    this.DrawRolledUpTasks(args, childTask, conditions);
                }

                // The span uses the summary's own start and finish dates, not the bound fields
                // that DrawTaskInternal applies.
                DateTime start = task.GetStartDate();
                DateTime finish = task.GetFinishDate();

                // An invalid start or finish gives no span, but the children have already been
                // painted by this point.
                if (!DMPDateTime.IsValid(start) || !DMPDateTime.IsValid(finish))
                {
                    return Rectangle.Empty;
                }

                // Snapping applies only when start is strictly before finish. Example: a start of
                // 09:00 on day D becomes D 00:00, and a finish of 17:00 on day D+2 becomes the
                // last tick of D+2.
                if (args.roundToWholeDays)
                {
                    if (start.CompareTo(finish) < 0)
                    {
                        if (task.SnapStart())
                        {
                            start = start.Date;
                        }
                        if (task.SnapFinish())
                        {
                            finish = finish.Date.AddDays(1).AddTicks(-1);
                        }
                    }
                }

                // The float results are truncated by the int casts below; a finish before start
                // would give a negative width.
                float y = args.y;
                float x1 = args.convertDateToPixel(start);
                float x2 = args.convertDateToPixel(finish);

                // Width is x2 minus x1 truncated; for example x1 100.7 and x2 160.2 give X 100 and
                // width 59.
                return new System.Drawing.Rectangle((int)x1, (int)y, (int)(x2 - x1), (int)args.height);
            }
            else //apply any styles to rolled up tasks!
            {
                // A child that is not a summary is painted when it is flagged as rolled up or when
                // showRolledUpAlways forces it. The remaining conditions still have to hold for
                // that child.
                if (args.showRolledUpAlways || task.IsRolledUp())
                {
                    //OTHER CONDITIONS
                    if (!this.StyleApplies(conditions, task))
                    {
                        return Rectangle.Empty;
                    }
                    // Draws straight through DrawTaskInternal, bypassing DrawTask's checks;
                    // DrawTaskInternal repeats the SPLIT check for that reason.
                    DrawTaskInternal(args, task);
                }
            }

            // Leaf calls return Empty whether or not they painted anything.
            return Rectangle.Empty;
        }


        /// <summary>
        /// Derives the bar's dates from the task and the bound fields, snaps them, converts them to
        /// pixels and draws one shape or a series of split segments. Returns the full bar extent or
        /// Empty.
        /// </summary>
        private Rectangle DrawTaskInternal(DrawTaskArgs args, IGanttTask task)
        {
            // Repeated here because DrawRolledUpTasks calls this method directly, without going
            // through DrawTask.
            if (!args.showBarSplits && Conditions.Contains(GanttConditions.SPLIT))
            {
                return Rectangle.Empty;
            }

            // A null bound field is replaced with the default and stored back on the style, so
            // this drawing call can change the style object.
            if (FromField == null)
                FromField = VisibleGanttAttribute.GetVisibleGanttField(type, "Start");
            if (ToField == null)
                ToField = VisibleGanttAttribute.GetVisibleGanttField(type, "Finish");

            // The task's own dates are the base that percentage, duration and TimeSpan field
            // values are measured from, so both must be valid first.
            DateTime start = task.GetStartDate();
            DateTime finish = task.GetFinishDate();

            // Without valid base dates no offset can be computed, so nothing is drawn.
            if (!DMPDateTime.IsValid(start) || !DMPDateTime.IsValid(finish))
            {
                return Rectangle.Empty;
            }

            // Each bound field's value is interpreted by its runtime type below; a value of any
            // other type, or null, leaves that date at the task's own date.
            object fromvalue = task.GetFieldValue(FromField);
            object tovalue = task.GetFieldValue(ToField);

            //LATE_START/EARLY_START
            if (fromvalue is DMPDateTime)
            {
                // Date values replace start outright. Numbers are percentages of the task's length
                // added to start: Monday 00:00 to Friday 00:00 with 50 gives Wednesday 00:00. A
                // duration is turned into a date by the task from its minutes, and a TimeSpan is
                // added to start.
                start = ((DMPDateTime)fromvalue).Date;
            }
            else if (fromvalue is DateTime)
            {
                start = (DateTime)fromvalue;
            }
            else if (fromvalue is int)
            {
                // The int is divided by 100.0 as a double, so 25 moves start a quarter of the way
                // along without integer truncation.
                start += TimeSpan.FromTicks((long)((finish.Ticks - start.Ticks) * ((int)fromvalue / 100.0)));
            }
            else if (fromvalue is double)
            {
                start += TimeSpan.FromTicks((long)((finish.Ticks - start.Ticks) * ((double)fromvalue / 100.0)));
            }
            else if (fromvalue is DMPDuration)
            {
                // GetDateFromDuration decides where the duration's minutes land; the result
                // replaces start rather than offsetting it.
                start = task.GetDateFromDuration(((DMPDuration)fromvalue).TotalMinutes);
            }
            else if (fromvalue is TimeSpan)
            {
                // Adds the offset to the task's own start, which is still the base at this point.
                start += (TimeSpan)fromvalue;
            }

            //LATE_FINISH/EARLY_FINISH
            if (tovalue is DMPDateTime)
            {
                // Finish uses the start already adjusted above. For Monday to Friday with a from
                // value of 50, start is Wednesday, and a to value of 50 then gives Thursday rather
                // than Wednesday. A TimeSpan is likewise added to the adjusted start.
                finish = ((DMPDateTime)tovalue).Date;
            }
            else if (tovalue is DateTime)
            {
                finish = (DateTime)tovalue;
            }
            else if (tovalue is int)
            {
                // The percentage is measured between the adjusted start and the task's finish,
                // which is the span traced in the example above.
                finish = start + TimeSpan.FromTicks((long)((finish.Ticks - start.Ticks) * ((int)tovalue / 100.0)));
            }
            else if (tovalue is double)
            {
                finish = start + TimeSpan.FromTicks((long)((finish.Ticks - start.Ticks) * ((double)tovalue / 100.0)));
            }
            else if (tovalue is DMPDuration)
            {
                // Converts the duration through the task, so the result is independent of the
                // adjusted start.
                finish = task.GetDateFromDuration(((DMPDuration)tovalue).TotalMinutes);
            }
            else if (tovalue is TimeSpan)
            {
                // The offset counts from the adjusted start, not from the task's own start.
                finish = start + (TimeSpan)tovalue;
            }

            // An inverted range or an invalid date after the field values are applied draws
            // nothing; equal dates pass and give a zero-width bar for DrawShape to widen.
            if (start > finish || !DMPDateTime.IsValid(start) || !DMPDateTime.IsValid(finish))
            {
                return Rectangle.Empty;
            }

            // Snapping depends on the bound fields. A field whose Name contains Start, or whose
            // Property contains Percent, moves to midnight under SnapStart. One whose Name
            // contains Finish, or whose Property contains Percent, moves to the last tick of its
            // day under SnapFinish. Because SnapFinish runs second, a percentage field with both
            // flags ends up at the end of the day.
            if (args.roundToWholeDays)
            {
                if (start.CompareTo(finish) < 0)
                {
                    // Under SnapStart, either bound moves to midnight if its field is a start-type
                    // or percentage field.
                    if (task.SnapStart())
                    {
                        if (FromField != null)
                        {
                            if (FromField.Name.Contains("Start") || FromField.Property.Contains("Percent"))
                            {
                                start = start.Date;
                            }
                        }
                        if (ToField != null)
                        {
                            if (ToField.Name.Contains("Start") || ToField.Property.Contains("Percent"))
                            {
                                finish = finish.Date;
                            }
                        }
                    }
                    // Under SnapFinish, either bound moves to the last tick of its day if its
                    // field is a finish-type or percentage field.
                    if (task.SnapFinish())
                    {
                        if (FromField != null)
                        {
                            if (FromField.Name.Contains("Finish") || FromField.Property.Contains("Percent"))
                            {
                                start = start.Date.AddDays(1).AddTicks(-1);
                            }
                        }
                        if (ToField != null)
                        {
                            if (ToField.Name.Contains("Finish") || ToField.Property.Contains("Percent"))
                            {
                                finish = finish.Date.AddDays(1).AddTicks(-1);
                            }
                        }
                    }
                }
            }

            // The full bar's pixel bounds, used for the unsplit shape, the split labels and the
            // returned rectangle.
            float y = args.y;
            float x1 = args.convertDateToPixel(start);
            float x2 = args.convertDateToPixel(finish);

            // Split tasks are drawn as alternating pieces: working pieces go to styles without
            // SPLIT and gap pieces to styles with SPLIT. Summary tasks are never split.
            if (args.showBarSplits && !task.IsTaskSummary() && task.isSplit())
            {
                bool bDrawing = true;

                // The caller's flags are saved so each segment can set its own caps. Labels are
                // turned off during the segments and drawn once over the whole bar afterwards.
                bool bOrigDrawStart = args.drawStart;
                bool bOrigDrawMiddle = args.drawMiddle;
                bool bOrigDrawEnd = args.drawEnd;
                bool bOrigDrawTexts = args.drawTexts;
                args.drawTexts = false;

                // last is where the next piece starts; next is where the current piece ends.
                DateTime last = start;
                DateTime next = start;
                bool bLastSplit = false;
                // Split dates are piece boundaries. For start 0, finish 10 and splits at 3 and 5,
                // the loop draws work from 0 to 3 with the start cap and then the gap from 3 to 5.
                // The trailing block below draws work from 5 to 10 with the end cap.
                List<DateTime> splits = task.GetTaskSplits();
                int i;
                for (i = 0; i < splits.Count; i++)
                {
                    DateTime cur = splits[i];
                    // Boundaries before the bar's start are skipped, but they still count toward
                    // i, which controls the start cap.
                    if (cur < start)
                        continue;
                    next = cur;
                    // The piece that passes finish, or the list's last boundary, is clamped to
                    // finish and ends the loop.
                    if (next > finish || i == splits.Count - 1)
                    {
                        if (next > finish)
                            next = finish;
                        bLastSplit = true;
                    }
                    // A boundary not later than last draws nothing and does not flip the work/gap
                    // parity.
                    if (next > last)
                    {
                        // The left edge is floored and the width kept at least one pixel. Edges at
                        // 100.6 and 100.9 give x 100 and width 1, so short pieces stay visible.
                        float x1s = (float)Math.Floor(args.convertDateToPixel(last));
                        float x2s = (float)Math.Max(x1s + 1.0f, args.convertDateToPixel(next));
                        // A work piece is painted by a style without SPLIT; its start cap appears
                        // only at list index 0 and its end cap only on the last piece.
                        if (bDrawing && !Conditions.Contains(GanttConditions.SPLIT))
                        {
                            args.drawStart = bOrigDrawStart && i == 0;
                            args.drawEnd = bOrigDrawEnd && bLastSplit;
                            DrawShape(args, task, new Rectangle((int)x1s, (int)y, (int)(x2s - x1s), (int)args.height));
                        }
                        else if (!bDrawing && Conditions.Contains(GanttConditions.SPLIT))
                        {
                            // A gap piece is painted by a SPLIT style, with both caps as the
                            // caller asked.
                            args.drawStart = bOrigDrawStart;
                            args.drawEnd = bOrigDrawEnd;
                            DrawShape(args, task, new Rectangle((int)x1s, (int)y, (int)(x2s - x1s), (int)args.height));
                        }
                        // Advancing last and flipping the parity makes the next piece alternate
                        // between work and gap.
                        last = next;
                        // The parity flips only after a piece is actually drawn, so skipped
                        // boundaries keep the pattern aligned.
                        bDrawing = !bDrawing;
                    }
                    // The loop stops after the piece that reached finish or used the final
                    // boundary.
                    if (bLastSplit)
                        break;
                }
                // Covers the piece from the last boundary up to finish, with the parity left by
                // the loop; i is the index the loop stopped at.
                if (next < finish)
                {
                    next = finish;
                    float x1s = (float)Math.Floor(args.convertDateToPixel(last));
                    float x2s = (float)Math.Max(x1s + 1.0f, args.convertDateToPixel(next));
                    if (bDrawing && !Conditions.Contains(GanttConditions.SPLIT))
                    {
                        args.drawStart = bOrigDrawStart && i == 0;
                        args.drawEnd = bOrigDrawEnd && bLastSplit;
                        DrawShape(args, task, new Rectangle((int)x1s, (int)y, (int)(x2s - x1s), (int)args.height));
                    }
                    else if (!bDrawing && Conditions.Contains(GanttConditions.SPLIT))
                    {
                        args.drawStart = bOrigDrawStart;
                        args.drawEnd = bOrigDrawEnd;
                        DrawShape(args, task, new Rectangle((int)x1s, (int)y, (int)(x2s - x1s), (int)args.height));
                    }
                }

                // Labels are drawn once over the full bar with every part turned off, so they are
                // placed relative to the whole bar, not a segment.
                if (bOrigDrawTexts)
                {
                    args.drawTexts = true;
                    args.drawStart = false;
                    args.drawMiddle = false;
                    args.drawEnd = false;
                    DrawShape(args, task, new Rectangle((int)x1, (int)y, (int)(x2 - x1), (int)args.height));
                }

                // drawTexts needs no explicit restore: it was set false and turned back on only
                // when it started true.
                args.drawStart = bOrigDrawStart;
                args.drawMiddle = bOrigDrawMiddle;
                args.drawEnd = bOrigDrawEnd;

                // Returns the full bar span whatever pieces were painted.
                return new System.Drawing.Rectangle((int)x1, (int)y, (int)(x2 - x1), (int)args.height);
            }

            // Unsplit bars are one shape, and DrawShape's result is passed back.
            return DrawShape(args, task, new System.Drawing.Rectangle((int)x1, (int)y, (int)(x2 - x1), (int)args.height));
        }

        /// <summary>
        /// Draws the style without a task, so no text appears; the new args keep their default draw
        /// flags.
        /// </summary>
        public Rectangle DrawShape(Graphics g, Rectangle ContainingRectangle)
        {
            return DrawShape(new DrawTaskArgs() { g = g }, null, ContainingRectangle);
        }

        /// <summary>
        /// Paints a 10-pixel-high bar centred in the rectangle, with 10 by 10 end caps. Returns the
        /// horizontal extent actually covered, at the rectangle's full height, and callers use that
        /// extent for labels.
        /// </summary>
        public Rectangle DrawShape(DrawTaskArgs args, IGanttTask task, Rectangle ContainingRectangle)
        {
            // A style with every part blank paints nothing, not even labels.
            if (this.IsBlank)
            {
                return Rectangle.Empty;
            }

            Graphics g = args.g;

            int barXLeft = ContainingRectangle.X;
            // Centres the fixed 10-pixel bar: a rectangle at Y 20 with height 18 gives a bar at Y
            // 24.
            int barY = (int)(ContainingRectangle.Y + (ContainingRectangle.Bottom - ContainingRectangle.Top - 10) / 2.0);
            int barWidth = ContainingRectangle.Width;

            // Fixed height, independent of args.height.
            int barHeight = 10;

            // Labels use the containing rectangle's top and bottom, not the painted bar's.
            int barYTop = ContainingRectangle.Top;
            int barYBottom = ContainingRectangle.Bottom;
            int barXLeftGlobal = ContainingRectangle.Left;
            int barXRightGlobal = ContainingRectangle.Right;

            bool drawn = false;
            // The middle is narrowed by the caps being drawn. X 100, width 50 and both caps with a
            // middle offset of 5 give a middle at 105 with width 40, and the extent shrinks to it.
            if (args.drawMiddle && !MiddleStyle.IsBlank)
            {
                int middleX = barXLeft;
                int middleWidth = barWidth;
                if (args.drawStart)
                {
                    middleX += StartStyle.GetMiddleOffsetX();
                    middleWidth -= StartStyle.GetMiddleOffsetX();
                }
                if (args.drawEnd)
                {
                    middleWidth -= EndStyle.GetMiddleOffsetX();
                }

                MiddleStyle.DrawShape(g, new Rectangle(middleX, barY, middleWidth, barHeight));
                // The middle is tried first, so its colour wins when it is painted.
                args.relationColor = this.MiddleStyle.Color;
                drawn = true;

                // The extent becomes the middle's bounds; the caps below may widen it again.
                barXLeftGlobal = middleX;
                barXRightGlobal = middleX + middleWidth;
            }

            // The start cap sits at the bar's left edge minus its own offset; its colour is used
            // only when no middle was painted.
            if (args.drawStart && !StartStyle.IsBlank)
            {
                // Caps are always a 10 by 10 square, whatever the bar width.
                StartStyle.DrawShape(g, new Rectangle(barXLeft - StartStyle.GetOffsetX(), barY, 10, barHeight), false, true);
                if (!drawn)
                {
                    args.relationColor = this.StartStyle.Color;
                    drawn = true;
                }

                // The extent's left edge moves to the cap's left edge.
                barXLeftGlobal = barXLeft - StartStyle.GetOffsetX();
                // A zero-width bar, such as a milestone, is widened to 10 so the extent covers the
                // cap. This also stops the end-cap branch from widening it again.
                if (barWidth == 0)
                {
                    barWidth = 10;
                    barXRightGlobal = barXLeftGlobal + barWidth;
                }
            }

            // The end cap is right-aligned at the rectangle's right edge, shifted by its offset,
            // and its colour is used only when nothing else was painted.
            if (args.drawEnd && !EndStyle.IsBlank)
            {
                // For a rectangle ending at 150 with offset 3, the cap is drawn from 143 to 153.
                EndStyle.DrawShape(g, new Rectangle(ContainingRectangle.Right - 10 + EndStyle.GetOffsetX(), barY, 10, barHeight), false, true);
                if (!drawn)
                {
                    args.relationColor = EndStyle.Color;
                    drawn = true;
                }

                // The offset is added to whatever right edge the middle or start cap left.
                barXRightGlobal += EndStyle.GetOffsetX();
                // Reached only for a zero-width bar with no start cap; the extent then ends at the
                // right edge and starts 10 pixels before it.
                if (barWidth == 0 && !EndStyle.IsBlank)
                {
                    barWidth = 10;
                    barXLeftGlobal = barXRightGlobal - barWidth;
                }
            }

            // Labels need drawTexts, a task to read fields from and a Graphics.
            if (args.drawTexts && task != null && g != null)
            {
                // Application settings give the gap between labels and the bar: X for the left and
                // right labels, Y for the top and bottom labels.
                int isufoffsetx = DashBoard.Properties.Settings.Default.GanttFontBarXOffset;
                int isufoffsety = DashBoard.Properties.Settings.Default.GanttFontBarYOffset;

                // NoWrap keeps each label on one line; the same format object is reused for every
                // label and changed between them.
                using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                {
                    if (LeftText != null)
                    {
                        // Far alignment at a point makes the left label end at that point, so it
                        // grows leftward from the extent's left edge minus the gap.
                        format.Alignment = StringAlignment.Far;

                        if (args.textOutputter != null)
                        {
                            args.textOutputter.DrawString(g, this.GetDisplayString(task, LeftText), args.textFont, args.textBrush, barXLeftGlobal - isufoffsetx, barYTop + isufoffsety, format);
                        }
                        else
                        {
                            g.DrawString(this.GetDisplayString(task, LeftText), args.textFont, args.textBrush, barXLeftGlobal - isufoffsetx, barYTop + isufoffsety, format);
                        }
                    }

                    if (RightText != null)
                    {
                        if (args.textOutputter != null)
                        {
                            // The right label starts at the extent's right edge plus the gap and
                            // gets no format, so it uses default layout.
                            args.textOutputter.DrawString(g, this.GetDisplayString(task, RightText), args.textFont, args.textBrush, barXRightGlobal + isufoffsetx, barYTop + isufoffsety);
                        }
                        else
                        {
                            g.DrawString(this.GetDisplayString(task, RightText), args.textFont, args.textBrush, barXRightGlobal + isufoffsetx, barYTop + isufoffsety);
                        }
                    }

                    // Centred line alignment applies to the inside, top and bottom labels drawn
                    // after this point.
                    format.LineAlignment = StringAlignment.Center;

                    if (InsideText != null)
                    {
                        // The inside label is laid out in the whole containing rectangle:
                        // left-aligned and vertically centred.
                        format.Alignment = StringAlignment.Near;
                        format.Trimming = StringTrimming.None;
                        if (args.textOutputter != null)
                        {
                            args.textOutputter.DrawString(g, this.GetDisplayString(task, InsideText), args.textFont, args.textBrush, ContainingRectangle, format);
                        }
                        else
                        {
                            g.DrawString(this.GetDisplayString(task, InsideText), args.textFont, args.textBrush, ContainingRectangle, format);
                        }
                    }

                    format.Alignment = StringAlignment.Center;
                    format.Trimming = StringTrimming.None;

                    // The midpoint of the extent: left 100 and right 151 give 125.5, truncated to
                    // 125.
                    int centreX = (int)(barXLeftGlobal + (barXRightGlobal - barXLeftGlobal) / 2.0);

                    if (TopText != null)
                    {
                        if (args.textOutputter != null)
                        {
                            // With centred line alignment, the point given is the label's middle,
                            // so the top label's centre sits the Y gap above the row's top.
                            args.textOutputter.DrawString(g, this.GetDisplayString(task, TopText), args.textFont, args.textBrush, centreX, barYTop - isufoffsety, format);
                        }
                        else
                        {
                            g.DrawString(this.GetDisplayString(task, TopText), args.textFont, args.textBrush, centreX, barYTop - isufoffsety, format);
                        }
                    }

                    if (BottomText != null)
                    {
                        if (args.textOutputter != null)
                        {
                            // The bottom label's centre sits the Y gap below the row's bottom.
                            args.textOutputter.DrawString(g, this.GetDisplayString(task, BottomText), args.textFont, args.textBrush, centreX, barYBottom + isufoffsety, format);
                        }
                        else
                        {
                            g.DrawString(this.GetDisplayString(task, BottomText), args.textFont, args.textBrush, centreX, barYBottom + isufoffsety, format);
                        }
                    }
                }
            }

            // Reports the span of the painted parts rather than the input rectangle, so callers
            // get the widened milestone or the cap overhang.
            return new Rectangle(barXLeftGlobal, ContainingRectangle.Top, barXRightGlobal - barXLeftGlobal, ContainingRectangle.Height);
        }

        /// <summary>
        /// Formats a field value for a label. Percent properties get a % suffix. Doubles are
        /// rounded to whole numbers, so 42.6 becomes 43%. Cost doubles on DMBase tasks are
        /// formatted by the task, without the suffix.
        /// </summary>
        private string GetDisplayString(IGanttTask task, VisibleGanttAttribute attribute)
        {
            string suffix = string.Empty;
            object value = task.GetFieldValue(attribute);

            // The suffix is chosen from the property name before the value's type is checked.
            if (attribute.Property != null && attribute.Property.Contains("Percent"))
            {
                suffix = "%";
            }

            if (value is double)
            {
                //FIX THE ISSUE WITH MONEY FORMAT
                if (attribute.Property != null && attribute.Property.Contains("Cost") && task is DMBase)
                {
                    // The cost string is returned as-is, bypassing the rounding and the suffix.
                    return ((DMBase)task).GetCostString((double)value);
                }

                // The format string "0" drops every decimal place.
                return string.Format("{0}{1}", ((double)value).ToString("0"), suffix);
            }

            // Other types use their own ToString, so dates and durations show in their default
            // text form.
            return string.Format("{0}{1}", value.ToString(), suffix);
        }

        /// <summary>
        /// Returns the style's name as its text form.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #region Persistance
        /// <summary>
        /// Tags that mark each value in the stored list; Restore reads a tag, then the value or
        /// nested data that belongs to it.
        /// </summary>
        private enum StoreEnumerations
        {
            NAME = 0,
            CONDITIONS,
            ROW,
            FROM,
            TO,
            STARTSTYLE,
            MIDDLESTYLE,
            ENDSTYLE,
            LEFTTEXT,
            RIGHTTEXT,
            TOPTEXT,
            BOTTOMTEXT,
            INSIDETEXT,

            /// <summary>
            /// Closes a style's data; Restore returns as soon as it reads this tag.
            /// </summary>
            ENDLIST = 1000
        }

        /// <summary>
        /// Layout: the type name, then tag and value pairs. CONDITIONS is followed by a count and
        /// that many condition names. Each part style writes its own data after its tag. Optional
        /// fields are left out when null, and ENDLIST comes last.
        /// </summary>
        public virtual void Store(ArrayList AL)
        {
            // The type name lets Restore refuse data written for another type; for a derived class
            // it is the derived name.
            AL.Add(GetType().ToString());

            AL.Add(StoreEnumerations.NAME);
            AL.Add(Name);
            AL.Add(StoreEnumerations.CONDITIONS);
            // The count tells Restore how many names to read next.
            AL.Add(Conditions.Count);
            foreach (GanttConditions condition in Conditions)
            {
                AL.Add(condition.ToString());
            }

            AL.Add(StoreEnumerations.ROW);
            AL.Add(Row);

            // Bound fields are saved by property name only and looked up again on restore; a null
            // field is left out and keeps its default on restore.
            if (FromField != null && FromField.Property != null)
            {
                AL.Add(StoreEnumerations.FROM);
                AL.Add(FromField.Property);
            }

            if (ToField != null && ToField.Property != null)
            {
                AL.Add(StoreEnumerations.TO);
                AL.Add(ToField.Property);
            }

            // Each part style writes its own data, and Restore hands reading back to the matching
            // part.
            AL.Add(StoreEnumerations.STARTSTYLE);
            StartStyle.Store(AL);

            AL.Add(StoreEnumerations.MIDDLESTYLE);
            MiddleStyle.Store(AL);

            AL.Add(StoreEnumerations.ENDSTYLE);
            EndStyle.Store(AL);

            // Labels follow the same rule as the bound fields: saved only when present and named.
            if (LeftText != null && LeftText.Property != null)
            {
                AL.Add(StoreEnumerations.LEFTTEXT);
                AL.Add(LeftText.Property);
            }

            if (RightText != null && RightText.Property != null)
            {
                AL.Add(StoreEnumerations.RIGHTTEXT);
                AL.Add(RightText.Property);
            }

            if (TopText != null && TopText.Property != null)
            {
                AL.Add(StoreEnumerations.TOPTEXT);
                AL.Add(TopText.Property);
            }

            if (BottomText != null && BottomText.Property != null)
            {
                AL.Add(StoreEnumerations.BOTTOMTEXT);
                AL.Add(BottomText.Property);
            }

            if (InsideText != null && InsideText.Property != null)
            {
                AL.Add(StoreEnumerations.INSIDETEXT);
                AL.Add(InsideText.Property);
            }

            // Required: Restore stops only when it reaches this tag.
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Returns the index just past ENDLIST, or the starting index unchanged when the header
        /// names another type. Settings missing from the list keep their current values. A list
        /// without ENDLIST runs off its end and throws.
        /// </summary>
        public virtual int Restore(ArrayList AL, int index)
        {
            int i = index;
            // The header check reads one element; on a mismatch the returned index ignores that
            // read.
            if (AL[i++].ToString() != GetType().ToString())
            {
                return index;
            }

            // Tags can come in any order, because each one is handled by itself until ENDLIST ends
            // the loop.
            while (true)
            {
                // Each pass reads one tag, then the case reads that tag's data.
                StoreEnumerations storeEnum = (StoreEnumerations)AL[i++];
                switch (storeEnum)
                {
                    case StoreEnumerations.NAME:
                        Name = (string)AL[i++];
                        break;
                    case StoreEnumerations.CONDITIONS:
                        // A stored count of zero leaves the current list, such as the default ALL,
                        // in place; any other count replaces it.
                        int conditions = (int)AL[i++];
                        // The list is cleared before the stored names are added, so restored
                        // conditions replace the current ones rather than adding to them.
                        if (conditions > 0)
                        {
                            Conditions.Clear();
                        }
                        for (int condition = 0; condition < conditions; condition++)
                        {
                            // Names are parsed against the enum; a name that no longer exists
                            // makes Enum.Parse throw.
                            Conditions.Add((GanttConditions)Enum.Parse(typeof(GanttConditions), (string)AL[i++]));
                        }
                        break;
                    case StoreEnumerations.ROW:
                        Row = (int)AL[i++];
                        break;
                    case StoreEnumerations.FROM:
                        // The field is found again by property name on the task type.
                        FromField = VisibleGanttAttribute.GetVisibleGanttField(type, (string)AL[i++]);
                        break;
                    case StoreEnumerations.TO:
                        ToField = VisibleGanttAttribute.GetVisibleGanttField(type, (string)AL[i++]);
                        break;
                    case StoreEnumerations.STARTSTYLE:
                        // Part styles consume their own data and return the next index, which
                        // becomes this loop's position.
                        i = StartStyle.Restore(AL, i);
                        break;
                    case StoreEnumerations.MIDDLESTYLE:
                        i = MiddleStyle.Restore(AL, i);
                        break;
                    case StoreEnumerations.ENDSTYLE:
                        i = EndStyle.Restore(AL, i);
                        break;
                    case StoreEnumerations.LEFTTEXT:
                        LeftText = VisibleGanttAttribute.GetVisibleGanttField(type, (string)AL[i++]);
                        break;
                    case StoreEnumerations.RIGHTTEXT:
                        RightText = VisibleGanttAttribute.GetVisibleGanttField(type, (string)AL[i++]);
                        break;
                    case StoreEnumerations.TOPTEXT:
                        TopText = VisibleGanttAttribute.GetVisibleGanttField(type, (string)AL[i++]);
                        break;
                    case StoreEnumerations.BOTTOMTEXT:
                        BottomText = VisibleGanttAttribute.GetVisibleGanttField(type, (string)AL[i++]);
                        break;
                    case StoreEnumerations.INSIDETEXT:
                        InsideText = VisibleGanttAttribute.GetVisibleGanttField(type, (string)AL[i++]);
                        break;
                    case StoreEnumerations.ENDLIST:
                        // The index after ENDLIST lets a caller continue reading the next stored
                        // item.
                        return i;
                }
            }
        }

        #endregion
    }
}
