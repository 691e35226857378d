/*
 * Converts objects received through the remote client library into the local scheduling model: a
 * DMPTask becomes a Task and a DMPRelation becomes a Relation. Both converters follow the
 * TypeConverter pattern. A caller asks TypeDescriptor for the converter, checks CanConvertTo for
 * the target type, then calls ConvertTo. The task conversion copies scalar fields and unwraps the
 * Duration and Date wrapper objects. It fills the assignment and relation lists by asking
 * TypeDescriptor for the converter of each item type, so DMPRelationTypeConverter is reached
 * through that lookup rather than called directly. Only the DMP-to-local direction is implemented.
 */
using System ;
using System.Collections.Generic ;
using System.ComponentModel ;
using System.Globalization ;

using DashBoard ;
using LiveProjectRemoteClientLibrary ;

namespace DashBoard
{
	/// <summary>
	/// 2008-03-15
	/// Provide a converter from the DMPTask to the end product Task needed by Gantt.
	/// </summary>
	public class DMPTaskTypeConverter : TypeConverter 
	{
		// Overrides the CanConvertFrom method of TypeConverter.
		// The ITypeDescriptorContext interface provides the context for the
		// conversion. Typically, this interface is used at design time to 
		// provide information about the design-time container.
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// No source types are added, so this reports only what the base TypeConverter already
			// accepts; conversion runs one way, from DMPTask to Task.
			return base.CanConvertFrom(context, sourceType);
		}

		// Overrides the CanConvertTo method of TypeConverter.
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Answering true here is what lets a caller that obtained this converter from
			// TypeDescriptor and tested CanConvertTo(typeof(Task)) go on to call ConvertTo; any
			// other target falls through to the base rule.
			if (destinationType == typeof(Task))
			{
				return true;;
			}
			return base.CanConvertTo(context, destinationType);
		}

		// Overrides the ConvertFrom method of TypeConverter.
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Delegates to the base, which throws NotSupportedException for values it cannot
			// handle, so nothing can be turned back into a DMPTask through this converter.
			return base.ConvertFrom(context, culture, value); 
		}

		// Overrides the ConvertTo method of TypeConverter.
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
			object value, Type destinationType)
		{
			// Only the Task target is built here; every other destination, string included, goes
			// to the base converter at the end.
			if (destinationType == typeof(Task))
			{
				// value must be a DMPTask: any other type throws InvalidCastException, and null
				// passes the cast but fails on the first member read.
				DMPTask task = (DMPTask)value;
				
				Task newTask = new Task();

				newTask.Name = task.TaskName;
				// IDs, outline level, priority and the percentages are cast to int, and the cost
				// fields below to float, to match the field types of Task.
				newTask.Id = (int)task.TaskID;
				newTask.UniqueId = (int)task.TaskUniqueID;
				newTask.OutlineLevel = (int)task.TaskOutlineLevel;
				newTask.Priority = (int)task.TaskPriority;
				newTask.ResourceGroup = task.TaskResourceGroup;
				newTask.OutlineNumber = task.TaskOutlineNumber;
				newTask.ProjectName = task.TaskProjectName;
				newTask.ProjectFile = task.TaskProjectFile;
				newTask.SubProjectName = task.TaskSubProjectName;
				newTask.Contact = task.TaskContact;
				newTask.Hyperlink = task.TaskHyperlink;
				newTask.HyperlinkAddress = task.TaskHyperlinkAddress;
				newTask.HyperlinkSubAddress = task.TaskHyperlinkSubAddress;
				newTask.WBS = task.TaskWBS;
				newTask.ActualCost = (float)task.TaskActualCost;
				newTask.Cost = (float)task.TaskCost;
				newTask.ActualOvertimeCost = (float)task.TaskActualOvertimeCost;
				newTask.OvertimeCost = (float)task.TaskOvertimeCost;
				newTask.RemainingCost = (float)task.TaskRemainingCost;
				newTask.RemainingOvertimeCost = (float)task.TaskRemainingOvertimeCost;
				newTask.PercentComplete = (int)task.TaskPercentComplete;
				newTask.PercentWorkComplete = (int)task.TaskPercentWorkComplete;
				newTask.BaselineCost = (float)task.TaskBaselineCost;
				newTask.CostVariance = (float)task.TaskCostVariance;
				newTask.FixedCost = (float)task.TaskFixedCost;
				newTask.Estimated = task.TaskEstimated;
				newTask.ExternalTask = task.TaskExternalTask;
				newTask.ExternalProjectSummaryTask = task.TaskExternalProjectSummaryTask;
				newTask.SubProjectTask = task.TaskSubProjectTask;
				newTask.Milestone = task.TaskMilestone;
				newTask.Marked = task.TaskMarked;
				newTask.Critical = task.TaskCritical;
				newTask.EffortDriven = task.TaskEffortDriven;
				newTask.HideBar = task.TaskHideBar;
				newTask.LevelAssignments = task.TaskLevelAssignments;
				newTask.LevelingCanSplit = task.TaskLevelingCanSplit;
				newTask.Rollup = task.TaskRollup;
				newTask.Summary = task.TaskSummary;
				newTask.IgnoreResourceCalendar = task.TaskIgnoreResourceCalendar;
				// Duration-valued fields arrive wrapped in objects whose Duration member is read,
				// so each wrapper must be non-null or the conversion stops with a
				// NullReferenceException; the date fields further down follow the same rule with
				// their Date member.
				newTask.ActualDuration = task.TaskActualDuration.Duration;
				newTask.Duration = task.TaskDuration.Duration;
				newTask.RemainingWork = task.TaskRemainingWork.Duration;
				newTask.Work = task.TaskWork.Duration;
				newTask.ActualWork = task.TaskActualWork.Duration;
				newTask.BaselineDuration = task.TaskBaselineDuration.Duration;
				newTask.BaselineWork = task.TaskBaselineWork.Duration;
				newTask.DurationVariance = task.TaskDurationVariance.Duration;
				newTask.FinishSlack = task.TaskFinishSlack.Duration;
				newTask.StartSlack = task.TaskStartSlack.Duration;
				newTask.FinishVariance = task.TaskFinishVariance.Duration;
				newTask.StartVariance = task.TaskStartVariance.Duration;
				newTask.FreeSlack = task.TaskFreeSlack.Duration;
				newTask.TotalSlack = task.TaskTotalSlack.Duration;
				newTask.LevelingDelay = task.TaskLevelingDelay.Duration;
				newTask.RemainingDuration = task.TaskRemainingDuration.Duration;
				newTask.RegularWork = task.TaskRegularWork.Duration;
				newTask.WorkVariance = task.TaskWorkVariance.Duration;
				newTask.ActualStart = task.TaskActualStart.Date;
				newTask.Start = task.TaskStart.Date;
				newTask.ActualFinish = task.TaskActualFinish.Date;
				newTask.Finish = task.TaskFinish.Date;
				newTask.ConstraintDate = task.TaskConstraintDate.Date;
				newTask.Deadline = task.TaskDeadline.Date;
				newTask.BaselineStart = task.TaskBaselineStart.Date;
				newTask.BaselineFinish = task.TaskBaselineFinish.Date;
				newTask.Created = task.TaskCreated.Date;
				newTask.Resume = task.TaskResume.Date;
				newTask.Stop = task.TaskStop.Date;
				newTask.EarlyStart = task.TaskEarlyStart.Date;
				newTask.EarlyFinish = task.TaskEarlyFinish.Date;
				newTask.LateStart = task.TaskLateStart.Date;
				newTask.LateFinish = task.TaskLateFinish.Date;
				newTask.PreleveledStart = task.TaskPreleveledStart.Date;
				newTask.PreleveledFinish = task.TaskPreleveledFinish.Date;
				// The list is created before the lookup, so the Task never carries a null
				// assignment list, even when no suitable converter is found.
				newTask.ResourceAssignments = new List<Assignment>();
				// Each assignment is converted by whatever converter TypeDescriptor reports for
				// DMPAssignment; when that converter cannot produce Assignment the loop is skipped
				// and the list stays empty instead of failing.
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(DMPAssignment));
				if (converter != null && converter.CanConvertTo(typeof(Assignment)))
				{
					foreach (DMPAssignment assignment in task.TaskResourceAssignments)
					{
						// The two-argument ConvertTo overload passes no context and the current
						// culture; the result is cast back to Assignment, so the converter must
						// return exactly that type.
						newTask.ResourceAssignments.Add((Assignment)converter.ConvertTo(assignment, typeof(Assignment)));
					}
				}	
				newTask.State = task.TaskState;

				// Predecessors and successors use the same lookup: DMPRelation names
				// DMPRelationTypeConverter, which produces Relation.
				newTask.PredecessorList = new List<Relation>();
				converter = TypeDescriptor.GetConverter(typeof(DMPRelation));
				if (converter != null && converter.CanConvertTo(typeof(Relation)))
				{
					foreach (DMPRelation relation in task.TaskPredecessorList)
					{
						// Each predecessor becomes a separate Relation that holds the linked
						// task's ID numbers, not a reference to another Task object, and items are
						// added in the source list's order.
						newTask.PredecessorList.Add((Relation)converter.ConvertTo(relation, typeof(Relation)));
					}
				}	

				// Successors are rebuilt the same way into their own fresh list, so an empty or
				// unconvertible source list yields an empty SuccessorList rather than null.
				newTask.SuccessorList = new List<Relation>();
				converter = TypeDescriptor.GetConverter(typeof(DMPRelation));
				if (converter != null && converter.CanConvertTo(typeof(Relation)))
				{
					foreach (DMPRelation relation in task.TaskSuccessorList)
					{
						newTask.SuccessorList.Add((Relation)converter.ConvertTo(relation, typeof(Relation)));
					}
				}	
				// These settings also come wrapped; their inner ConstraintType, TaskType and
				// CostAccrualType members are copied, so these wrappers must be non-null as well.
				newTask.ConstraintType = task.TaskConstraintType.ConstraintType;
				newTask.TaskType = task.TaskType.TaskType;
				newTask.FixedCostAccrual = task.TaskFixedCostAccrual.CostAccrualType;
				// The numbered custom cost, text, flag and number fields are copied directly with
				// no cast or unwrapping, while the numbered durations, dates, starts and finishes
				// below are unwrapped like the standard ones.
				newTask.Cost1 = task.TaskCost1;
				newTask.Cost2 = task.TaskCost2;
				newTask.Cost3 = task.TaskCost3;
				newTask.Cost4 = task.TaskCost4;
				newTask.Cost5 = task.TaskCost5;
				newTask.Cost6 = task.TaskCost6;
				newTask.Cost7 = task.TaskCost7;
				newTask.Cost8 = task.TaskCost8;
				newTask.Cost9 = task.TaskCost9;
				newTask.Cost10 = task.TaskCost10;
				newTask.Text1 = task.TaskText1;
				newTask.Text2 = task.TaskText2;
				newTask.Text3 = task.TaskText3;
				newTask.Text4 = task.TaskText4;
				newTask.Text5 = task.TaskText5;
				newTask.Text6 = task.TaskText6;
				newTask.Text7 = task.TaskText7;
				newTask.Text8 = task.TaskText8;
				newTask.Text9 = task.TaskText9;
				newTask.Text10 = task.TaskText10;
				newTask.Text11 = task.TaskText11;
				newTask.Text12 = task.TaskText12;
				newTask.Text13 = task.TaskText13;
				newTask.Text14 = task.TaskText14;
				newTask.Text15 = task.TaskText15;
				newTask.Text16 = task.TaskText16;
				newTask.Text17 = task.TaskText17;
				newTask.Text18 = task.TaskText18;
				newTask.Text19 = task.TaskText19;
				newTask.Text20 = task.TaskText20;
				newTask.Flag1 = task.TaskFlag1;
				newTask.Flag2 = task.TaskFlag2;
				newTask.Flag3 = task.TaskFlag3;
				newTask.Flag4 = task.TaskFlag4;
				newTask.Flag5 = task.TaskFlag5;
				newTask.Flag6 = task.TaskFlag6;
				newTask.Flag7 = task.TaskFlag7;
				newTask.Flag8 = task.TaskFlag8;
				newTask.Flag9 = task.TaskFlag9;
				newTask.Flag10 = task.TaskFlag10;
				newTask.Flag11 = task.TaskFlag11;
				newTask.Flag12 = task.TaskFlag12;
				newTask.Flag13 = task.TaskFlag13;
				newTask.Flag14 = task.TaskFlag14;
				newTask.Flag15 = task.TaskFlag15;
				newTask.Flag16 = task.TaskFlag16;
				newTask.Flag17 = task.TaskFlag17;
				newTask.Flag18 = task.TaskFlag18;
				newTask.Flag19 = task.TaskFlag19;
				newTask.Flag20 = task.TaskFlag20;
				newTask.Duration1 = task.TaskDuration1.Duration;
				newTask.Duration2 = task.TaskDuration2.Duration;
				newTask.Duration3 = task.TaskDuration3.Duration;
				newTask.Duration4 = task.TaskDuration4.Duration;
				newTask.Duration5 = task.TaskDuration5.Duration;
				newTask.Duration6 = task.TaskDuration6.Duration;
				newTask.Duration7 = task.TaskDuration7.Duration;
				newTask.Duration8 = task.TaskDuration8.Duration;
				newTask.Duration9 = task.TaskDuration9.Duration;
				newTask.Duration10 = task.TaskDuration10.Duration;
				newTask.Date1 = task.TaskDate1.Date;
				newTask.Date2 = task.TaskDate2.Date;
				newTask.Date3 = task.TaskDate3.Date;
				newTask.Date4 = task.TaskDate4.Date;
				newTask.Date5 = task.TaskDate5.Date;
				newTask.Date6 = task.TaskDate6.Date;
				newTask.Date7 = task.TaskDate7.Date;
				newTask.Date8 = task.TaskDate8.Date;
				newTask.Date9 = task.TaskDate9.Date;
				newTask.Date10 = task.TaskDate10.Date;
				newTask.Number1 = task.TaskNumber1;
				newTask.Number2 = task.TaskNumber2;
				newTask.Number3 = task.TaskNumber3;
				newTask.Number4 = task.TaskNumber4;
				newTask.Number5 = task.TaskNumber5;
				newTask.Number6 = task.TaskNumber6;
				newTask.Number7 = task.TaskNumber7;
				newTask.Number8 = task.TaskNumber8;
				newTask.Number9 = task.TaskNumber9;
				newTask.Number10 = task.TaskNumber10;
				newTask.Number11 = task.TaskNumber11;
				newTask.Number12 = task.TaskNumber12;
				newTask.Number13 = task.TaskNumber13;
				newTask.Number14 = task.TaskNumber14;
				newTask.Number15 = task.TaskNumber15;
				newTask.Number16 = task.TaskNumber16;
				newTask.Number17 = task.TaskNumber17;
				newTask.Number18 = task.TaskNumber18;
				newTask.Number19 = task.TaskNumber19;
				newTask.Number20 = task.TaskNumber20;
				newTask.Start1 = task.TaskStart1.Date;
				newTask.Start2 = task.TaskStart2.Date;
				newTask.Start3 = task.TaskStart3.Date;
				newTask.Start4 = task.TaskStart4.Date;
				newTask.Start5 = task.TaskStart5.Date;
				newTask.Start6 = task.TaskStart6.Date;
				newTask.Start7 = task.TaskStart7.Date;
				newTask.Start8 = task.TaskStart8.Date;
				newTask.Start9 = task.TaskStart9.Date;
				newTask.Start10 = task.TaskStart10.Date;
				newTask.Finish1 = task.TaskFinish1.Date;
				newTask.Finish2 = task.TaskFinish2.Date;
				newTask.Finish3 = task.TaskFinish3.Date;
				newTask.Finish4 = task.TaskFinish4.Date;
				newTask.Finish5 = task.TaskFinish5.Date;
				newTask.Finish6 = task.TaskFinish6.Date;
				newTask.Finish7 = task.TaskFinish7.Date;
				newTask.Finish8 = task.TaskFinish8.Date;
				newTask.Finish9 = task.TaskFinish9.Date;
				newTask.Finish10 = task.TaskFinish10.Date;
				// Each call builds a new Task; the source DMPTask is only read, never changed.
				return newTask;
			}
			// Other destination types go to the base TypeConverter, which handles string and
			// throws NotSupportedException for types it does not know.
			return base.ConvertTo(context, culture, value, destinationType);
		}

		// Overrides the GetStandardValuesSupported method of TypeConverter.
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// Returning false means no list of standard values is offered, for example as a
			// drop-down in a property grid.
			return false;
		}
	}


	/// <summary>
	/// Converts a DMPRelation into a Relation, one way only; the task converter reaches it per item
	/// for predecessor and successor lists when TypeDescriptor resolves it for DMPRelation.
	/// </summary>
	public class DMPRelationTypeConverter : TypeConverter 
	{
		// Overrides the CanConvertFrom method of TypeConverter.
		// The ITypeDescriptorContext interface provides the context for the
		// conversion. Typically, this interface is used at design time to 
		// provide information about the design-time container.
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return base.CanConvertFrom(context, sourceType);
		}

		// Overrides the CanConvertTo method of TypeConverter.
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Same contract as the task converter: true for Relation, otherwise the base rule
			// decides, and the task converter skips its relation loops whenever this answers
			// false.
			if (destinationType == typeof(Relation))
			{
				return true;;
			}
			return base.CanConvertTo(context, destinationType);
		}

		// Overrides the ConvertFrom method of TypeConverter.
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// As with tasks, no conversion back into DMPRelation is offered; the base either
			// handles the value or throws NotSupportedException.
			return base.ConvertFrom(context, culture, value); 
		}

		// Overrides the ConvertTo method of TypeConverter.
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
			object value, Type destinationType)
		{
			if (destinationType == typeof(Relation))
			{
				// value must be a DMPRelation or the cast throws; unlike the task converter, the
				// lag wrapper is allowed to be null here.
				DMPRelation source = (DMPRelation)value;
				// A missing LagTime becomes zero lag instead of an exception, and the IDs are cast
				// to int as for tasks; for example, a source with TaskID 7 and no lag yields a
				// Relation with TaskID 7 and LagTime TimeSpan.Zero.
				return new Relation()
				{
					TaskID = (int)source.TaskID,
					UniqueTaskID = (int)source.UniqueTaskID,
					TypeOfRelation = source.TypeOfRelation,
					LagTime = source.LagTime != null ? source.LagTime.Duration : TimeSpan.Zero,
					SubprojectPath = source.SubprojectPath					
				};
			}
			// Any destination other than Relation is left to the base converter, which handles
			// string and throws for unknown types.
			return base.ConvertTo(context, culture, value, destinationType);
		}

		// Overrides the GetStandardValuesSupported method of TypeConverter.
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// No standard values are offered for relations either.
			return false;
		}
	}

}
