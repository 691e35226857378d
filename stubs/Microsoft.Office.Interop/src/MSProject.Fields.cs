// Stand-in for MS Project's task, resource and assignment fields (Microsoft.Office.Interop.MSProject):
// every field the program writes is one property kept in the item's field table (FieldOwner), so SetField,
// GetField and the properties see the same value.
namespace Microsoft.Office.Interop.MSProject
{
    public partial class ProjectItem
    {
        /// <summary>
        /// A property that was never set reads null in this stub, while MS Project always answers
        /// with a value, such as an empty string for a text field or false for a flag. Any value is
        /// stored as given, while MS Project rejects a value that does not fit the field's type.
        /// </summary>
        public object Text1 { get { return G(); } set { S(value); } } public object Text2 { get { return G(); } set { S(value); } } public object Text3 { get { return G(); } set { S(value); } }
        public object Text4 { get { return G(); } set { S(value); } } public object Text5 { get { return G(); } set { S(value); } } public object Text6 { get { return G(); } set { S(value); } }
        public object Text7 { get { return G(); } set { S(value); } } public object Text8 { get { return G(); } set { S(value); } } public object Text9 { get { return G(); } set { S(value); } }
        public object Text10 { get { return G(); } set { S(value); } } public object Text11 { get { return G(); } set { S(value); } } public object Text12 { get { return G(); } set { S(value); } }
        public object Text13 { get { return G(); } set { S(value); } } public object Text14 { get { return G(); } set { S(value); } } public object Text15 { get { return G(); } set { S(value); } }
        public object Text16 { get { return G(); } set { S(value); } } public object Text17 { get { return G(); } set { S(value); } } public object Text18 { get { return G(); } set { S(value); } }
        public object Text19 { get { return G(); } set { S(value); } } public object Text20 { get { return G(); } set { S(value); } } public object Text21 { get { return G(); } set { S(value); } }
        public object Text22 { get { return G(); } set { S(value); } } public object Text23 { get { return G(); } set { S(value); } } public object Text24 { get { return G(); } set { S(value); } }
        public object Text25 { get { return G(); } set { S(value); } } public object Text26 { get { return G(); } set { S(value); } } public object Text27 { get { return G(); } set { S(value); } }
        public object Text28 { get { return G(); } set { S(value); } } public object Text29 { get { return G(); } set { S(value); } } public object Text30 { get { return G(); } set { S(value); } }
        /// <summary>
        /// Start, Finish and Date fields that were never set read null here, while MS Project gives
        /// them as the text NA.
        /// </summary>
        public object Start1 { get { return G(); } set { S(value); } } public object Start2 { get { return G(); } set { S(value); } } public object Start3 { get { return G(); } set { S(value); } }
        public object Start4 { get { return G(); } set { S(value); } } public object Start5 { get { return G(); } set { S(value); } } public object Start6 { get { return G(); } set { S(value); } }
        public object Start7 { get { return G(); } set { S(value); } } public object Start8 { get { return G(); } set { S(value); } } public object Start9 { get { return G(); } set { S(value); } }
        public object Start10 { get { return G(); } set { S(value); } } public object Finish1 { get { return G(); } set { S(value); } } public object Finish2 { get { return G(); } set { S(value); } }
        public object Finish3 { get { return G(); } set { S(value); } } public object Finish4 { get { return G(); } set { S(value); } } public object Finish5 { get { return G(); } set { S(value); } }
        public object Finish6 { get { return G(); } set { S(value); } } public object Finish7 { get { return G(); } set { S(value); } } public object Finish8 { get { return G(); } set { S(value); } }
        public object Finish9 { get { return G(); } set { S(value); } } public object Finish10 { get { return G(); } set { S(value); } } public object Date1 { get { return G(); } set { S(value); } }
        public object Date2 { get { return G(); } set { S(value); } } public object Date3 { get { return G(); } set { S(value); } } public object Date4 { get { return G(); } set { S(value); } }
        public object Date5 { get { return G(); } set { S(value); } } public object Date6 { get { return G(); } set { S(value); } } public object Date7 { get { return G(); } set { S(value); } }
        public object Date8 { get { return G(); } set { S(value); } } public object Date9 { get { return G(); } set { S(value); } } public object Date10 { get { return G(); } set { S(value); } }
        public object Duration1 { get { return G(); } set { S(value); } } public object Duration2 { get { return G(); } set { S(value); } } public object Duration3 { get { return G(); } set { S(value); } }
        public object Duration4 { get { return G(); } set { S(value); } } public object Duration5 { get { return G(); } set { S(value); } } public object Duration6 { get { return G(); } set { S(value); } }
        public object Duration7 { get { return G(); } set { S(value); } } public object Duration8 { get { return G(); } set { S(value); } } public object Duration9 { get { return G(); } set { S(value); } }
        public object Duration10 { get { return G(); } set { S(value); } } public object Cost1 { get { return G(); } set { S(value); } } public object Cost2 { get { return G(); } set { S(value); } }
        public object Cost3 { get { return G(); } set { S(value); } } public object Cost4 { get { return G(); } set { S(value); } } public object Cost5 { get { return G(); } set { S(value); } }
        public object Cost6 { get { return G(); } set { S(value); } } public object Cost7 { get { return G(); } set { S(value); } } public object Cost8 { get { return G(); } set { S(value); } }
        public object Cost9 { get { return G(); } set { S(value); } } public object Cost10 { get { return G(); } set { S(value); } } public object Number1 { get { return G(); } set { S(value); } }
        public object Number2 { get { return G(); } set { S(value); } } public object Number3 { get { return G(); } set { S(value); } } public object Number4 { get { return G(); } set { S(value); } }
        public object Number5 { get { return G(); } set { S(value); } } public object Number6 { get { return G(); } set { S(value); } } public object Number7 { get { return G(); } set { S(value); } }
        public object Number8 { get { return G(); } set { S(value); } } public object Number9 { get { return G(); } set { S(value); } } public object Number10 { get { return G(); } set { S(value); } }
        public object Number11 { get { return G(); } set { S(value); } } public object Number12 { get { return G(); } set { S(value); } } public object Number13 { get { return G(); } set { S(value); } }
        public object Number14 { get { return G(); } set { S(value); } } public object Number15 { get { return G(); } set { S(value); } } public object Number16 { get { return G(); } set { S(value); } }
        public object Number17 { get { return G(); } set { S(value); } } public object Number18 { get { return G(); } set { S(value); } } public object Number19 { get { return G(); } set { S(value); } }
        public object Number20 { get { return G(); } set { S(value); } } public object Flag1 { get { return G(); } set { S(value); } } public object Flag2 { get { return G(); } set { S(value); } }
        public object Flag3 { get { return G(); } set { S(value); } } public object Flag4 { get { return G(); } set { S(value); } } public object Flag5 { get { return G(); } set { S(value); } }
        public object Flag6 { get { return G(); } set { S(value); } } public object Flag7 { get { return G(); } set { S(value); } } public object Flag8 { get { return G(); } set { S(value); } }
        public object Flag9 { get { return G(); } set { S(value); } } public object Flag10 { get { return G(); } set { S(value); } } public object Flag11 { get { return G(); } set { S(value); } }
        public object Flag12 { get { return G(); } set { S(value); } } public object Flag13 { get { return G(); } set { S(value); } } public object Flag14 { get { return G(); } set { S(value); } }
        public object Flag15 { get { return G(); } set { S(value); } } public object Flag16 { get { return G(); } set { S(value); } } public object Flag17 { get { return G(); } set { S(value); } }
        public object Flag18 { get { return G(); } set { S(value); } } public object Flag19 { get { return G(); } set { S(value); } } public object Flag20 { get { return G(); } set { S(value); } }
        public object Notes { get { return G(); } set { S(value); } } public object Hyperlink { get { return G(); } set { S(value); } } public object HyperlinkAddress { get { return G(); } set { S(value); } }
        public object HyperlinkSubAddress { get { return G(); } set { S(value); } } public object Type { get { return G(); } set { S(value); } } public object BaselineCost { get { return G(); } set { S(value); } }
        public object BaselineWork { get { return G(); } set { S(value); } } public object Baseline1Cost { get { return G(); } set { S(value); } } public object Baseline1Work { get { return G(); } set { S(value); } }
        public object Baseline2Cost { get { return G(); } set { S(value); } } public object Baseline2Work { get { return G(); } set { S(value); } } public object Baseline3Cost { get { return G(); } set { S(value); } }
        public object Baseline3Work { get { return G(); } set { S(value); } } public object Baseline4Cost { get { return G(); } set { S(value); } } public object Baseline4Work { get { return G(); } set { S(value); } }
        public object Baseline5Cost { get { return G(); } set { S(value); } } public object Baseline5Work { get { return G(); } set { S(value); } } public object Baseline6Cost { get { return G(); } set { S(value); } }
        public object Baseline6Work { get { return G(); } set { S(value); } } public object Baseline7Cost { get { return G(); } set { S(value); } } public object Baseline7Work { get { return G(); } set { S(value); } }
        public object Baseline8Cost { get { return G(); } set { S(value); } } public object Baseline8Work { get { return G(); } set { S(value); } } public object Baseline9Cost { get { return G(); } set { S(value); } }
        public object Baseline9Work { get { return G(); } set { S(value); } } public object Baseline10Cost { get { return G(); } set { S(value); } } public object Baseline10Work { get { return G(); } set { S(value); } }
    }

    public partial class Task
    {
        public object Active { get { return G(); } set { S(value); } } public object ActualCost { get { return G(); } set { S(value); } } public object ActualDuration { get { return G(); } set { S(value); } }
        public object ActualFinish { get { return G(); } set { S(value); } } public object ActualStart { get { return G(); } set { S(value); } } public object ActualWork { get { return G(); } set { S(value); } }
        public object BaselineDuration { get { return G(); } set { S(value); } } public object BaselineFinish { get { return G(); } set { S(value); } } public object BaselineStart { get { return G(); } set { S(value); } }
        public object Baseline1Duration { get { return G(); } set { S(value); } } public object Baseline1Finish { get { return G(); } set { S(value); } } public object Baseline1Start { get { return G(); } set { S(value); } }
        public object Baseline2Duration { get { return G(); } set { S(value); } } public object Baseline2Finish { get { return G(); } set { S(value); } } public object Baseline2Start { get { return G(); } set { S(value); } }
        public object Baseline3Duration { get { return G(); } set { S(value); } } public object Baseline3Finish { get { return G(); } set { S(value); } } public object Baseline3Start { get { return G(); } set { S(value); } }
        public object Baseline4Duration { get { return G(); } set { S(value); } } public object Baseline4Finish { get { return G(); } set { S(value); } } public object Baseline4Start { get { return G(); } set { S(value); } }
        public object Baseline5Duration { get { return G(); } set { S(value); } } public object Baseline5Finish { get { return G(); } set { S(value); } } public object Baseline5Start { get { return G(); } set { S(value); } }
        public object Baseline6Duration { get { return G(); } set { S(value); } } public object Baseline6Finish { get { return G(); } set { S(value); } } public object Baseline6Start { get { return G(); } set { S(value); } }
        public object Baseline7Duration { get { return G(); } set { S(value); } } public object Baseline7Finish { get { return G(); } set { S(value); } } public object Baseline7Start { get { return G(); } set { S(value); } }
        public object Baseline8Duration { get { return G(); } set { S(value); } } public object Baseline8Finish { get { return G(); } set { S(value); } } public object Baseline8Start { get { return G(); } set { S(value); } }
        public object Baseline9Duration { get { return G(); } set { S(value); } } public object Baseline9Finish { get { return G(); } set { S(value); } } public object Baseline9Start { get { return G(); } set { S(value); } }
        public object Baseline10Duration { get { return G(); } set { S(value); } } public object Baseline10Finish { get { return G(); } set { S(value); } } public object Baseline10Start { get { return G(); } set { S(value); } }
        public object ConstraintDate { get { return G(); } set { S(value); } } public object ConstraintType { get { return G(); } set { S(value); } } public object Contact { get { return G(); } set { S(value); } }
        /// <summary>
        /// Nothing is recalculated here. Setting Duration, Start or Work leaves Finish, Cost and
        /// the other fields as they were, while MS Project reschedules the task and updates them.
        /// </summary>
        public object Cost { get { return G(); } set { S(value); } } public object Deadline { get { return G(); } set { S(value); } } public object Duration { get { return G(); } set { S(value); } }
        public object EffortDriven { get { return G(); } set { S(value); } } public object Estimated { get { return G(); } set { S(value); } } public object ExternalTask { get { return G(); } set { S(value); } }
        public object Finish { get { return G(); } set { S(value); } } public object FixedCost { get { return G(); } set { S(value); } } public object FixedCostAccrual { get { return G(); } set { S(value); } }
        public object HideBar { get { return G(); } set { S(value); } } public object IgnoreResourceCalendar { get { return G(); } set { S(value); } } public object LevelIndividualAssignments { get { return G(); } set { S(value); } }
        public object LevelingCanSplit { get { return G(); } set { S(value); } } public object LevelingDelay { get { return G(); } set { S(value); } } public object Manual { get { return G(); } set { S(value); } }
        public object Marked { get { return G(); } set { S(value); } } public object Milestone { get { return G(); } set { S(value); } } public object PercentComplete { get { return G(); } set { S(value); } }
        public object PercentWorkComplete { get { return G(); } set { S(value); } } public object PhysicalPercentComplete { get { return G(); } set { S(value); } } public object Priority { get { return G(); } set { S(value); } }
        public object RemainingDuration { get { return G(); } set { S(value); } } public object RemainingWork { get { return G(); } set { S(value); } } public object Resume { get { return G(); } set { S(value); } }
        public object Rollup { get { return G(); } set { S(value); } } public object Start { get { return G(); } set { S(value); } } public object Stop { get { return G(); } set { S(value); } }
        public object UniqueIDPredecessors { get { return G(); } set { S(value); } } public object UniqueIDSuccessors { get { return G(); } set { S(value); } } public object WBS { get { return G(); } set { S(value); } }
        public object Work { get { return G(); } set { S(value); } }
    }

    public partial class Resource
    {
        public object AccrueAt { get { return G(); } set { S(value); } } public object Code { get { return G(); } set { S(value); } } public object CostPerUse { get { return G(); } set { S(value); } }
        public object EMailAddress { get { return G(); } set { S(value); } } public object Group { get { return G(); } set { S(value); } } public object MaterialLabel { get { return G(); } set { S(value); } }
        public object MaxUnits { get { return G(); } set { S(value); } } public object OvertimeRate { get { return G(); } set { S(value); } } public object StandardRate { get { return G(); } set { S(value); } }
        public object WindowsUserAccount { get { return G(); } set { S(value); } }
    }

    public partial class Assignment
    {
        /// <summary>
        /// Each assignment field keeps only what was last written to it. None is derived from the
        /// others, as MS Project does when it reschedules the assignment.
        /// </summary>
        public object ActualWork { get { return G(); } set { S(value); } } public object Delay { get { return G(); } set { S(value); } } public object Finish { get { return G(); } set { S(value); } }
        public object Start { get { return G(); } set { S(value); } } public object Units { get { return G(); } set { S(value); } } public object Work { get { return G(); } set { S(value); } }
        public object WorkContour { get { return G(); } set { S(value); } }
    }
}
