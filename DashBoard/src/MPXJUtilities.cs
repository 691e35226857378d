/*
 * Static helpers for MPXJ project data: they convert durations to minutes through the project
 * header, derive slack, units, percentages and costs from tasks and assignments, and map the
 * dashboard's DMP types, dates and relations onto MPXJ ones. The Total methods add up summary
 * tasks by recursing into their children, and most other measures are built on GetMinutes, so its
 * rounding to whole minutes carries into every result. The relation helpers find entries by target
 * task unique ID, and ValidateRelations walks predecessor and successor chains depth first to
 * report cycles as ProjectWriteException.
 */
using System;
using System.Collections.Generic;

using net.sf.mpxj;
using net.sf.mpxj.utility;
using java.util;
using Integer = java.lang.Integer;

using ObraRo;

namespace DashBoard
{
	public class MPXJUtilities
	{
		/// <summary>
		/// For an unfinished task, free slack is the working time on the task calendar between its
		/// early finish and the earliest early start among its successors, and zero days if it
		/// finishes at or after that point. When no successor date or early start exists, the
		/// task's total slack is returned, and a task with an actual finish gets zero days.
		/// </summary>
		public static Duration CalculateFreeSlack(Task task)
		{
			Duration freeSlack = null;
			if (task.getActualFinish() == null) 
			{
				ProjectCalendar calendar = GetTaskCalendar(task);
				List successors = task.getSuccessors();
				if ((successors != null) && (successors.size() > 0)) 
				{
					Date finishDate = null;
					for (int loop = 0; loop < successors.size(); loop++) 
					{
						Relation relation = (Relation)successors.get(loop);
						Task successor = relation.getTargetTask();
						if (successor != null) 
						{
							Date startDate = successor.getEarlyStart();
							// Keeps the earliest successor early start; a null first value is
							// replaced by the next non-null one.
							if (finishDate == null || (startDate != null && startDate.compareTo(finishDate) < 0) )
							{
								finishDate = startDate;
							}
						}
					}
					if (finishDate != null && task.getEarlyStart() != null) 
					{
						// The early finish is computed by moving forward from the early start by
						// the task's duration on its calendar.
						Date taskEarlyFinish = calendar.getDate(task.getEarlyStart(), task.getDuration(), false);
						if (taskEarlyFinish != null) 
						{
							if (taskEarlyFinish.compareTo(finishDate) >= 0) 
							{
								freeSlack = Duration.getInstance(0, TimeUnit.DAYS);
							}
							else 
							{
								freeSlack = calendar.getWork(taskEarlyFinish, finishDate, TimeUnit.DAYS);
							}
						}
					}
				}

				if (freeSlack == null) 
				{
					freeSlack = task.getTotalSlack();
				}
			}
			else 
			{
				freeSlack = Duration.getInstance(0, TimeUnit.DAYS);
			}
			return freeSlack;

		}

		/// <summary>
		/// With no assignments, total actual work in minutes is divided by units, so 960 minutes at
		/// 2 units gives 480. With assignments, units is not used and the largest actual work of
		/// any one assignment counts as the duration, since the assignments run side by side.
		/// </summary>
		public static double CalculateActualDurationMinutesFromWork(Task task, double units)
		{
			//analytically this belongs  in the TimeScalePool - it relies on a global calendar setting
			List assignments = task.getResourceAssignments();
			if(assignments==null || assignments.size()==0)
				return GetMinutes(task.getParentFile(),task.getActualWork())/units;
			double actualDurationMinutes = 0d;
			for (int i = 0; i < assignments.size(); i++)
			{
				ResourceAssignment assignment = (ResourceAssignment)assignments.get(i);
				double d = GetMinutes(task.getParentFile(),assignment.getActualWork());
				if(d>actualDurationMinutes)
					actualDurationMinutes = d;
			}
			return actualDurationMinutes;
		}
		/// <summary>
		/// Same rule as the actual duration method, but on remaining work: divide by units when the
		/// task has no assignments, otherwise take the largest remaining work of any assignment.
		/// </summary>
		public static double CalculateRemainingDurationMinutesFromWork(Task task, double units)
		{
			//analytically this belongs  in the TimeScalePool - it relies on a global calendar setting
			List assignments = task.getResourceAssignments();
			if(assignments==null || assignments.size()==0)
				return GetMinutes(task.getParentFile(),task.getRemainingWork())/units;
			double remainingDurationMinutes = 0d;
			for (int i = 0; i < assignments.size(); i++)
			{
				ResourceAssignment assignment = (ResourceAssignment)assignments.get(i);
				double d = GetMinutes(task.getParentFile(),assignment.getRemainingWork());
				if(d>remainingDurationMinutes)
					remainingDurationMinutes = d;
			}
			return remainingDurationMinutes;
		}

		/// <summary>
		/// Actual duration over duration as a percentage, so 240 of 480 minutes gives 50; a zero
		/// duration gives 0 so there is no division by zero.
		/// </summary>
		public static double CalculatePercentComplete(Task task)
		{
			double actualDurationMinutes = GetMinutes(task.getParentFile(),task.getActualDuration());
			double durationMinutes = GetMinutes(task.getParentFile(),task.getDuration());
			if(durationMinutes>0)
				return actualDurationMinutes/durationMinutes*100.0;
			else
				return 0;
		}

		/// <summary>
		/// Percentage of actual work against planned work, with 0 when no work is planned.
		/// </summary>
		public static double CalculatePercentWorkComplete(Task task)
		{
			double actualWorkMinutes = GetMinutes(task.getParentFile(),task.getActualWork());
			double workMinutes = GetMinutes(task.getParentFile(),task.getWork());
			if(workMinutes>0)
				return actualWorkMinutes/workMinutes*100.0;
			else
				return 0;
		}

		/// <summary>
		/// Returns units as a factor where 1 is one full resource.
		/// </summary>
		public static double GetTaskUnits(Task task)
		{
			List assignments = task.getResourceAssignments();
			if(assignments==null || assignments.size()==0)
			{
				//we can simply calc what the units should be by dividing work by duration
				double duration = GetMinutes(task.getParentFile(),task.getDuration());
				double work = GetMinutes(task.getParentFile(),task.getWork());
				if(duration!=0)
					return work/duration;
				else
					return 0;
			}
			//calculate aggregate for all assignments
			double units = 0;
			for (int i = 0; i < assignments.size(); i++)
			{
				ResourceAssignment assignment = (ResourceAssignment)assignments.get(i);
				units += NumberUtility.getDouble(assignment.getUnits());
			}
			// Assignment units are held as percentages, so 100 and 50 add to 150 and give 1.5.
			return units/100;
		}

		/// <summary>
		/// Converts through the project header, so day and week durations use the file's own time
		/// settings; the result is rounded to whole minutes and null counts as 0.
		/// </summary>
		public static double GetMinutes(ProjectFile mpx, Duration duration)
		{
			if(duration==null) return 0;
			return Math.Round(duration.convertUnits(TimeUnit.MINUTES, mpx.getProjectHeader()).getDuration());
		}
		public static Duration GetDurationInMinutes(double minutes)
		{
			return Duration.getInstance(minutes, TimeUnit.MINUTES);
		}
		public static Duration GetDurationInHours(double minutes)
		{
			// Rounded to four decimals, so 100 minutes gives 1.6667 hours.
			return Duration.getInstance(Math.Round(minutes/60, 4), TimeUnit.HOURS);
		}
		/// <summary>
		/// Uses the file's minutes per day and falls back to 480 when that is 0, so 1200 minutes
		/// gives 2.5 days.
		/// </summary>
		public static Duration GetDurationInDays(ProjectFile mpx, double minutes)
		{
			double dayCalendarInterval = NumberUtility.getDouble(mpx.getProjectHeader().getMinutesPerDay());
			if(dayCalendarInterval==0)
				dayCalendarInterval = 8 * 60;
			return Duration.getInstance(Math.Round(minutes/dayCalendarInterval, 4), TimeUnit.DAYS);
		}

		/// <summary>
		/// Uses the task's own calendar, then the base calendar with unique ID 1, then the one with
		/// ID 0; the result can still be null.
		/// </summary>
		public static ProjectCalendar GetTaskCalendar(Task task)
		{
			ProjectCalendar cal = task.getCalendar();
			if (cal == null) 
			{
				ProjectFile file = task.getParentFile();

				cal = file.getBaseCalendarByUniqueID(Integer.valueOf(1));
				if (cal == null) 
				{
					cal = file.getBaseCalendarByUniqueID(Integer.valueOf(0));
				}
			}
			return cal;
		}

		/// <summary>
		/// A summary task with children gets the sum of its children's values, taken recursively,
		/// and its own field is ignored; other tasks use their own actual duration. The other three
		/// Total methods follow the same rule.
		/// </summary>
		public static double GetTotalActualDurationMinutes(Task task)
		{
			double actualDurationMins = 0;
			List childTasks = task.getChildTasks();
			if((task.getSummary()) && (childTasks != null) && (childTasks.size() > 0))
			{
				for (int i = 0; i < childTasks.size(); i++)
				{
					actualDurationMins += GetTotalActualDurationMinutes((Task)childTasks.get(i));
				}
			}
			else
			{
				actualDurationMins = GetMinutes(task.getParentFile(), task.getActualDuration());
			}
			return actualDurationMins;
		}
		public static double GetTotalDurationMinutes(Task task)
		{
			double durationMins = 0;
			List childTasks = task.getChildTasks();
			if((task.getSummary()) && (childTasks != null) && (childTasks.size() > 0))
			{
				for (int i = 0; i < childTasks.size(); i++)
				{
					durationMins += GetTotalDurationMinutes((Task)childTasks.get(i));
				}
			}
			else
			{
				durationMins = GetMinutes(task.getParentFile(), task.getDuration());
			}
			return durationMins;
		}
		public static double GetTotalActualWorkMinutes(Task task)
		{
			double actualWorkMins = 0;
			List childTasks = task.getChildTasks();
			if((task.getSummary()) && (childTasks != null) && (childTasks.size() > 0))
			{
				for (int i = 0; i < childTasks.size(); i++)
				{
					actualWorkMins += GetTotalActualWorkMinutes((Task)childTasks.get(i));
				}
			}
			else
			{
				actualWorkMins = GetMinutes(task.getParentFile(), task.getActualWork());
			}
			return actualWorkMins;
		}
		public static double GetTotalWorkMinutes(Task task)
		{
			double workMins = 0;
			List childTasks = task.getChildTasks();
			if((task.getSummary()) && (childTasks != null) && (childTasks.size() > 0))
			{
				for (int i = 0; i < childTasks.size(); i++)
				{
					workMins += GetTotalWorkMinutes((Task)childTasks.get(i));
				}
			}
			else
			{
				workMins = GetMinutes(task.getParentFile(), task.getWork());
			}
			return workMins;
		}
		/// <summary>
		/// Work is first converted into the rate's time unit, so 120 minutes of work at 30 per hour
		/// gives 2 times 30.
		/// </summary>
		public static double GetCostForWork(ProjectFile mpx, Duration work, Rate rate)
		{
			Duration m_convertedWork = Duration.convertUnits(work.getDuration(), work.getUnits(), rate.getUnits(), mpx.getProjectHeader());
			
			return rate.getAmount()*m_convertedWork.getDuration();
		}		

		/// <summary>
		/// Both project date helpers read the task whose ID is 0.
		/// </summary>
		public static Date GetProjectStartDate(ProjectFile mpx)
		{
			return mpx.getTaskByID(Integer.valueOf(0)).getStart();
		}
		public static Date GetProjectFinishDate(ProjectFile mpx)
		{
			return mpx.getTaskByID(Integer.valueOf(0)).getFinish();
		}
		/// <summary>
		/// Builds MPXJ relations from the task to each DMP related task, converting type and lag;
		/// entries whose unique ID is not in the file are skipped.
		/// </summary>
		public static List ConvertDMPRelationsToRelations(Task task, DMPRelationSeparatorList dmpRelations)
		{
			List result = new LinkedList();
			foreach(DMPRelation dmpRelation in dmpRelations)
			{
				Task relationTask = task.getParentFile().getTaskByUniqueID(new Integer(dmpRelation.UniqueTaskID));
				if(relationTask==null) continue;
				Relation relation = new Relation(task, relationTask, ConvertDMPRelationTypeToRelationType(dmpRelation.TypeOfRelation), ConvertDMPDurationToDuration(new DMPDuration(dmpRelation.LagTime)));
				result.add(relation);
			}
			return result;
		}
		public static RelationType ConvertDMPRelationTypeToRelationType(DMPRelation.RELATIONTYPE relationType)
		{
			switch (relationType)
			{
				// An unset DMP type is treated like finish to start, as is any value not listed.
				case (DMPRelation.RELATIONTYPE.NOT_SET):
				case (DMPRelation.RELATIONTYPE.FINISH_START):
					return RelationType.FINISH_START;
				case (DMPRelation.RELATIONTYPE.START_FINISH):
					return RelationType.START_FINISH;
				case (DMPRelation.RELATIONTYPE.FINISH_FINISH):
					return RelationType.FINISH_FINISH;
				case (DMPRelation.RELATIONTYPE.START_START):
					return RelationType.START_START;
				default:
					return RelationType.FINISH_START;
			}
		}
		public static TaskType ConvertDMPTaskTypeToTaskType(DMPTaskType dmpTaskType)
		{
			switch (dmpTaskType.TaskType)
			{
				case DMPTaskType.TASKTYPE.FIXED_UNITS_VALUE:
					return TaskType.FIXED_UNITS;
				case DMPTaskType.TASKTYPE.FIXED_DURATION_VALUE:
					return TaskType.FIXED_DURATION;
				case DMPTaskType.TASKTYPE.FIXED_WORK_VALUE:
					return TaskType.FIXED_WORK;
				default:
					return TaskType.FIXED_UNITS;
			}
		}
		public static AccrueType ConvertDMPCostAccrualToAccrueType(DMPCostAccrual costAccrual)
		{
			switch (costAccrual.CostAccrualType)
			{
				case DMPCostAccrual.ACCRUALTYPES.START:
					return AccrueType.START;
				case DMPCostAccrual.ACCRUALTYPES.END:
					return AccrueType.END;
				case DMPCostAccrual.ACCRUALTYPES.PRORATED:
					return AccrueType.PRORATED;
				default:
					return AccrueType.PRORATED;
			}
		}

		public static ConstraintType ConvertDMPConstraintTypeToConstraintType(DMPTaskConstraintType constraintType) 
		{
			switch (constraintType.ConstraintType)
			{
				case DMPTaskConstraintType.CONSTRAINTTYPES.AS_LATE_AS_POSSIBLE_VALUE:
					return ConstraintType.AS_LATE_AS_POSSIBLE;
				case DMPTaskConstraintType.CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE:
					return ConstraintType.AS_SOON_AS_POSSIBLE;
				case DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_EARLIER_THAN_VALUE:
					return ConstraintType.FINISH_NO_EARLIER_THAN;
				case DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE:
					return ConstraintType.FINISH_NO_LATER_THAN;
				case DMPTaskConstraintType.CONSTRAINTTYPES.MUST_FINISH_ON_VALUE:
					return ConstraintType.MUST_FINISH_ON;
				case DMPTaskConstraintType.CONSTRAINTTYPES.MUST_START_ON_VALUE:
					return ConstraintType.MUST_START_ON;
				case DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE:
					return ConstraintType.START_NO_EARLIER_THAN;
				case DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_LATER_THAN_VALUE:
					return ConstraintType.START_NO_LATER_THAN;
				default:
					return ConstraintType.AS_SOON_AS_POSSIBLE;
			}
		}

		/// <summary>
		/// java.util.Date counts years from 1900 and months from 0, so both offsets are taken off
		/// here; an invalid DMP date gives null.
		/// </summary>
		public static Date ConvertDMPDateTimeToDate(DMPDateTime date)
		{
			if (date.isValid)
			{
				DateTime dt = (DateTime)date.Date;
				return new Date(dt.Year-1900, date.Date.Month-1, date.Date.Day, date.Date.Hour, date.Date.Minute, date.Date.Second);				
			}
			
			return null;			
		}

		public static Date ConvertDateTimeToDate(DateTime date)
		{
			return new Date(date.Year-1900, date.Month-1, date.Day, date.Hour, date.Minute, date.Second);	
		}

		/// <summary>
		/// Reverses the Date offsets and marks the result as local time; a null Date maps to
		/// DateTime.MinValue.
		/// </summary>
		public static DateTime ConvertDateToDateTime(Date date)
		{
			if (date == null)
				return DateTime.MinValue;
			return new DateTime(1900+date.getYear(), 1+date.getMonth(), date.getDate(), date.getHours(), date.getMinutes(), date.getSeconds(), 0, DateTimeKind.Local);
		}

		/// <summary>
		/// The Java epoch, 1970-01-01 at midnight UTC.
		/// </summary>
		static DateTime zeroTimeJava = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);


		/// <summary>
		/// Finds how many minutes make up one unit of the rate, then charges minutes against that;
		/// 90 minutes at 50 per hour gives 50 times 90 over 60, which is 75. A null rate costs 0.
		/// </summary>
		public static double CalculateCost(ProjectFile mpx, double minutes, Rate rate)
		{
			if(rate==null) return 0;
			double interval = GetMinutes(mpx, Duration.getInstance(1, rate.getUnits()));
			return rate.getAmount()*minutes/interval;
		}

		/// <summary>
		/// A START accrual charges the full fixed cost once any progress is made, END only at 100
		/// percent, and any other accrual prorates it, so 1000 at 40 percent gives 400.
		/// </summary>
		public static double CalculateActualFixedCost(Task task)
		{
			//first fixed cost
			double cost = 0;
			double fixedCost = NumberUtility.getDouble(task.getFixedCost());
			AccrueType accrueType = task.getFixedCostAccrual();
			if(accrueType == AccrueType.START)
			{
				if(NumberUtility.getDouble(task.getPercentageComplete())>0)
					cost = fixedCost;
			}
			else if(accrueType == AccrueType.END)
			{
				if(NumberUtility.getDouble(task.getPercentageComplete())==100)
					cost = fixedCost;
			}
			else
			{
				cost = fixedCost * (NumberUtility.getDouble(task.getPercentageComplete())/100.0);
			}
			return cost;
		}

		public static Duration ConvertDMPDurationToDuration(DMPDuration duration)
		{
			// Elapsed DMP durations become elapsed minutes, which run without regard to working
			// time; others become working minutes.
			if(duration.Elapsed)
				return Duration.getInstance(duration.TotalMinutes, TimeUnit.ELAPSED_MINUTES);
			return Duration.getInstance(duration.TotalMinutes, TimeUnit.MINUTES);
		}

		public static void AddRelation(java.util.List relations, Relation relation)
		{
			if(relations==null) return;
			relations.add(relation);
		}
		/// <summary>
		/// Replaces the first relation with the same target task unique ID and does nothing when
		/// none matches; entries without a target are skipped.
		/// </summary>
		public static void UpdateRelation(java.util.List relations, Relation relation)
		{
			if(relations==null) return;
			for(int i=0; i<relations.size(); ++i)
			{
				Relation r = (Relation)relations.get(i);
				if(r.getTargetTask()==null || relation.getTargetTask()==null) continue;
				if(r.getTargetTask().getUniqueID().equals(relation.getTargetTask().getUniqueID()))
				{
					relations.set(i, relation);
					return;
				}
			}
		}
		/// <summary>
		/// Removes only the first relation that points to the same target unique ID.
		/// </summary>
		public static void RemoveRelation(java.util.List relations, Relation relation)
		{
			if(relations==null) return;
			for(int i=0; i<relations.size(); ++i)
			{
				Relation r = (Relation)relations.get(i);
				if(r.getTargetTask()==null || relation.getTargetTask()==null) continue;
				if(r.getTargetTask().getUniqueID().equals(relation.getTargetTask().getUniqueID()))
				{
					relations.remove(i);
					return;
				}
			}
		}
		/// <summary>
		/// Returns the first relation whose target has this unique ID, or null.
		/// </summary>
		public static Relation FindRelation(java.util.List relations, Integer uniqueID)
		{
			if(relations==null) return null;
			for(int i=0; i<relations.size(); ++i)
			{
				Relation r = (Relation)relations.get(i);
				if(r.getTargetTask()==null) continue;
				if(r.getTargetTask().getUniqueID().equals(uniqueID))
				{
					return r;
				}
			}
			return null;
		}

		public static void ValidateRelations(Task task, List predecessors, List successors)
		{
			// One ID list is shared by both walks. Each walk holds only the IDs on its current
			// chain and removes them as it returns.
			List<int> uniqueIds = new List<int>();
			ValidatePredecessors(task, predecessors, ref uniqueIds);
			ValidateSuccessors(task, successors, ref uniqueIds);
		}

		/// <summary>
		/// Depth-first walk up the predecessor chain. An ID is added before the recursive call and
		/// removed after it, so the list holds only the current path, and an ID met again on that
		/// path means a cycle. Tasks reached by two separate routes are not treated as cycles. A
		/// relation with no target task throws with ID -1.
		/// </summary>
		public static void ValidatePredecessors(Task task, List predecessors, ref List<int> uniqueIDs)
		{
			if(predecessors==null) return;
			for(int i=0; i<predecessors.size(); ++i)
			{
				Relation r = (Relation)predecessors.get(i);
				Task t = r.getTargetTask();
				if(t==null)
					throw new ProjectWriteException(String.Format("Invalid predecessors for task {0}.", task.getName()), -1);
				int id = t.getUniqueID().intValue();
				if(uniqueIDs.Contains(id))
					throw new ProjectWriteException(String.Format("Invalid predecessors for task {0}."+Environment.NewLine+Environment.NewLine+"Circular relationship detected for unique ID: {1}.", task.getName(), id.ToString()), id);
				uniqueIDs.Add(id);
				ValidatePredecessors(t, t.getPredecessors(), ref uniqueIDs);
				uniqueIDs.Remove(id);
			}
		}

		/// <summary>
		/// Mirror of ValidatePredecessors that follows successors instead.
		/// </summary>
		public static void ValidateSuccessors(Task task, List successors, ref List<int> uniqueIDs)
		{
			if(successors==null) return;
			for(int i=0; i<successors.size(); ++i)
			{
				Relation r = (Relation)successors.get(i);
				Task t = r.getTargetTask();
				if(t==null)
					throw new ProjectWriteException(String.Format("Invalid successor for task {0}.", task.getName()), -1);
				int id = t.getUniqueID().intValue();
				if(uniqueIDs.Contains(id))
					throw new ProjectWriteException(String.Format("Invalid successor for task {0}."+Environment.NewLine+Environment.NewLine+"Circular relationship detected for unique ID: {1}.", task.getName(), id.ToString()), id);
				uniqueIDs.Add(id);
				ValidateSuccessors(t, t.getSuccessors(), ref uniqueIDs);
				uniqueIDs.Remove(id);
			}
		}
		/// <summary>
		/// Matches on the resource unique ID of each assignment, not on the assignment's own ID,
		/// and returns the first hit or null.
		/// </summary>
		public static ResourceAssignment FindAssignment(java.util.List dmpAssignments, Integer uniqueID)
		{
			if(dmpAssignments==null) return null;
			for(int i=0; i<dmpAssignments.size(); ++i)
			{
				ResourceAssignment dmpAssignment = (ResourceAssignment)dmpAssignments.get(i);
				if(NumberUtility.equals(dmpAssignment.getResourceUniqueID(), uniqueID)) return dmpAssignment;
			}
			return null;
		}

	}//class
}//namespace
