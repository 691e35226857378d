using System;
using System.Collections.Generic;

using net.sf.mpxj;
using net.sf.mpxj.utility;

namespace DashBoard
{
	/// <summary>
	/// The reading steps of DataManagerMPXJ: the MPXJ lists CacheAllData converts, the duration,
	/// day, relation and split conversions, the field mapping look-ups and the custom field value
	/// lists and aliases.
	/// </summary>
	internal partial class DataManagerMPXJ : DataManagerProject
	{
		#region MPXJ lists
		/// <summary>
		/// Every task of the plan except the resource pool's sharer tasks (readResourcePoolTasks).
		/// </summary>
		private void readTasks()
		{
			tasks = new List<Task>();
			foreach (Task task in mpx.getAllTasks())
			{
				if (!IsResourcePoolTask(task))
					tasks.Add(task);
			}
		}

		/// <summary>
		/// In a resource pool, the tasks of the sharing projects the pool's resources are assigned
		/// to: external tasks that name their project and carry assignments.
		/// </summary>
		private void readResourcePoolTasks()
		{
			resourcePoolTasks = new List<Task>();
			foreach (Task task in mpx.getAllTasks())
			{
				if (IsResourcePoolTask(task))
					resourcePoolTasks.Add(task);
			}
		}

		private static bool IsResourcePoolTask(Task task)
		{
			java.util.List assignments = task.getResourceAssignments();
			return task.getExternalTask() && task.getSubProject() != null && assignments != null && assignments.size() > 0;
		}

		private void readResources()
		{
			resources = new List<Resource>();
			foreach (Resource resource in mpx.getAllResources())
			{
				resources.Add(resource);
			}
		}

		private void readSubProjects()
		{
			subProjects = new List<SubProject>();
			foreach (SubProject subProject in mpx.getSubProjects())
			{
				subProjects.Add(subProject);
			}
		}
		#endregion

		#region Custom fields
		/// <summary>
		/// Gives each custom task field its value list (with descriptions) and graphical
		/// indicators, as the plan defines them.
		/// </summary>
		private void GetCustomFieldValueLists()
		{
			foreach (DMPColumnMapping mapping in CustomTaskDMPColumnMapping)
			{
				mapping.values.Clear();
				mapping.descriptions.Clear();
				mapping.graphics = null;
				java.util.List values = mpx.getTaskFieldValueList(mapping.taskField);
				java.util.List descriptions = mpx.getTaskFieldDescriptionList(mapping.taskField);
				if (values != null)
				{
					for (int i = 0; i < values.size(); i++)
					{
						mapping.values.Add(ConvertValue(values.get(i)));
						mapping.descriptions.Add(descriptions != null && i < descriptions.size() ? (string)descriptions.get(i) : null);
					}
				}
				GraphicalIndicator indicator = mpx.getGraphicalIndicator(mapping.taskField);
				if (indicator != null)
				{
					mapping.graphics = new CustomFieldGraphicIndicators();
					mapping.graphics.GraphicalIndicator = indicator;
				}
			}
		}

		/// <summary>
		/// A value list entry in the model's types: dates as DMPDateTime, durations as
		/// DMPDuration, numbers as double.
		/// </summary>
		private object ConvertValue(object value)
		{
			if (value is java.util.Date)
				return new DMPDateTime(MPXJUtilities.ConvertDateToDateTime((java.util.Date)value), this);
			if (value is Duration)
				return ConvertMPXDuration((Duration)value);
			if (value is java.lang.Number)
				return ((java.lang.Number)value).doubleValue();
			return value;
		}

		private DMPColumnMapping GetTaskMapping(string property)
		{
			foreach (DMPColumnMapping mapping in CustomTaskDMPColumnMapping)
			{
				if (mapping.property == property || mapping.alternateProperty == property)
					return mapping;
			}
			return null;
		}

		/// <summary>
		/// The title the table gives the property's column, else the field's alias in the plan.
		/// </summary>
		public override string GetCustomTaskColumnHeader(string property, DMPTable table)
		{
			if (table != null)
			{
				DMPColumn column = table.GetColumn(property);
				if (column != null && !string.IsNullOrEmpty(column.Title))
					return column.Title;
			}
			DMPColumnMapping mapping = GetTaskMapping(property);
			if (mapping == null || taskAliasMap == null) return null;
			return (string)taskAliasMap.get(mapping.taskField);
		}

		public override string GetCustomResourceColumnHeader(string property, DMPTable table)
		{
			if (table != null)
			{
				DMPColumn column = table.GetColumn(property);
				if (column != null && !string.IsNullOrEmpty(column.Title))
					return column.Title;
			}
			if (resourceAliasMap == null) return null;
			foreach (DMPColumnMapping mapping in CustomResourceDMPColumnMapping)
			{
				if (mapping.property == property || mapping.alternateProperty == property)
					return (string)resourceAliasMap.get(mapping.resourceField);
			}
			return null;
		}

		public override List<object> GetCustomTaskFieldValueList(string property)
		{
			DMPColumnMapping mapping = GetTaskMapping(property);
			return mapping == null ? null : mapping.values;
		}

		public override CustomFieldGraphicIndicators GetCustomTaskFieldGraphicalIndicators(string property)
		{
			DMPColumnMapping mapping = GetTaskMapping(property);
			return mapping == null ? null : mapping.graphics;
		}

		/// <summary>
		/// The model property a task field shows as, or null for a field the model lacks.
		/// </summary>
		private DMPColumnMapping GetTaskField(FieldType field)
		{
			return GetTaskField(field, false);
		}

		/// <summary>
		/// With descriptor, cost fields map to their formatted text property first (bar texts
		/// show the cost as text).
		/// </summary>
		private DMPColumnMapping GetTaskField(FieldType field, bool descriptor)
		{
			if (field == null) return null;
			if (descriptor)
			{
				foreach (DMPColumnMapping mapping in CustomTaskDescriptorColumnMapping)
				{
					if (mapping.taskField == field) return mapping;
				}
			}
			foreach (DMPColumnMapping mapping in CustomTaskDMPColumnMapping)
			{
				if (mapping.taskField == field) return mapping;
			}
			return null;
		}

		private DMPColumnMapping GetResourceField(ResourceField field)
		{
			if (field == null) return null;
			foreach (DMPColumnMapping mapping in CustomResourceDMPColumnMapping)
			{
				if (mapping.resourceField == field) return mapping;
			}
			return null;
		}
		#endregion

		#region Conversions
		/// <summary>
		/// A duration of this plan, in the plan's minutes per day and week and days per month.
		/// </summary>
		private DMPDuration ConvertMPXDuration(Duration duration)
		{
			ProjectHeader header = mpx != null ? mpx.getProjectHeader() : null;
			int minutesPerDay = 8 * 60;
			int minutesPerWeek = minutesPerDay * 5;
			int daysPerMonth = 20;
			if (header != null)
			{
				if (header.getMinutesPerDay() != null) minutesPerDay = header.getMinutesPerDay().intValue();
				minutesPerWeek = minutesPerDay * 5;
				if (header.getMinutesPerWeek() != null) minutesPerWeek = header.getMinutesPerWeek().intValue();
				if (header.getDaysPerMonth() != null) daysPerMonth = header.getDaysPerMonth().intValue();
			}
			return ConvertMPXDuration(duration, header, minutesPerDay, minutesPerWeek, daysPerMonth);
		}

		/// <summary>
		/// Also keeps the text a manually scheduled task has in place of its duration.
		/// </summary>
		private DMPDuration ConvertMPXDuration(Duration duration, string durationText, ProjectHeader header, int minutesPerDay, int minutesPerWeek, int daysPerMonth)
		{
			DMPDuration result = ConvertMPXDuration(duration, header, minutesPerDay, minutesPerWeek, daysPerMonth);
			if (!string.IsNullOrEmpty(durationText))
				result.UserScheduledDuration = durationText;
			return result;
		}

		/// <summary>
		/// Working units count days of minutesPerDay; elapsed units count clock time. A missing
		/// duration, and a percentage (which needs the task it is a share of), give zero.
		/// </summary>
		private DMPDuration ConvertMPXDuration(Duration duration, ProjectHeader header, int minutesPerDay, int minutesPerWeek, int daysPerMonth)
		{
			double minutes = 0;
			bool elapsed = false;
			DMPDuration.TimeUnit units = DMPDuration.TimeUnit.DAYS;
			if (duration != null)
			{
				TimeUnit unit = duration.getUnits();
				elapsed = unit == TimeUnit.ELAPSED_MINUTES || unit == TimeUnit.ELAPSED_HOURS || unit == TimeUnit.ELAPSED_DAYS
					|| unit == TimeUnit.ELAPSED_WEEKS || unit == TimeUnit.ELAPSED_MONTHS || unit == TimeUnit.ELAPSED_YEARS;
				units = ConvertTimeUnit(unit);
				if (unit != TimeUnit.PERCENT && unit != TimeUnit.ELAPSED_PERCENT)
				{
					minutes = ToMinutes(duration.getDuration(), unit, minutesPerDay, minutesPerWeek, daysPerMonth);
				}
			}
			DMPDuration result = DMPDuration.FromTotalMinutes(minutes, minutesPerDay, elapsed);
			result.MinutesPerWeek = minutesPerWeek;
			result.DMP = this;
			result.Units = units;
			return result;
		}

		private static double ToMinutes(double amount, TimeUnit unit, int minutesPerDay, int minutesPerWeek, int daysPerMonth)
		{
			if (unit == TimeUnit.HOURS || unit == TimeUnit.ELAPSED_HOURS) return amount * 60;
			if (unit == TimeUnit.DAYS) return amount * minutesPerDay;
			if (unit == TimeUnit.WEEKS) return amount * minutesPerWeek;
			if (unit == TimeUnit.MONTHS) return amount * minutesPerDay * daysPerMonth;
			if (unit == TimeUnit.YEARS) return amount * minutesPerWeek * 52;
			if (unit == TimeUnit.ELAPSED_DAYS) return amount * 24 * 60;
			if (unit == TimeUnit.ELAPSED_WEEKS) return amount * 7 * 24 * 60;
			if (unit == TimeUnit.ELAPSED_MONTHS) return amount * 30 * 24 * 60;
			if (unit == TimeUnit.ELAPSED_YEARS) return amount * 365 * 24 * 60;
			return amount;
		}

		private static DMPDuration.TimeUnit ConvertTimeUnit(TimeUnit unit)
		{
			if (unit == TimeUnit.MINUTES || unit == TimeUnit.ELAPSED_MINUTES) return DMPDuration.TimeUnit.MINUTES;
			if (unit == TimeUnit.HOURS || unit == TimeUnit.ELAPSED_HOURS) return DMPDuration.TimeUnit.HOURS;
			if (unit == TimeUnit.WEEKS || unit == TimeUnit.ELAPSED_WEEKS) return DMPDuration.TimeUnit.WEEKS;
			if (unit == TimeUnit.MONTHS || unit == TimeUnit.ELAPSED_MONTHS || unit == TimeUnit.YEARS || unit == TimeUnit.ELAPSED_YEARS) return DMPDuration.TimeUnit.MONTHS;
			return DMPDuration.TimeUnit.DAYS;
		}

		private static DayOfWeek ConvertDayToDayOfWeek(Day day)
		{
			if (day == Day.MONDAY) return DayOfWeek.Monday;
			if (day == Day.TUESDAY) return DayOfWeek.Tuesday;
			if (day == Day.WEDNESDAY) return DayOfWeek.Wednesday;
			if (day == Day.THURSDAY) return DayOfWeek.Thursday;
			if (day == Day.FRIDAY) return DayOfWeek.Friday;
			if (day == Day.SATURDAY) return DayOfWeek.Saturday;
			return DayOfWeek.Sunday;
		}

		/// <summary>
		/// A missing type is finish-to-start, MS Project's default link.
		/// </summary>
		private static DMPRelation.RELATIONTYPE ConvertRelationTypeToRelationType(RelationType type)
		{
			if (type == RelationType.FINISH_FINISH) return DMPRelation.RELATIONTYPE.FINISH_FINISH;
			if (type == RelationType.START_FINISH) return DMPRelation.RELATIONTYPE.START_FINISH;
			if (type == RelationType.START_START) return DMPRelation.RELATIONTYPE.START_START;
			return DMPRelation.RELATIONTYPE.FINISH_START;
		}

		/// <summary>
		/// MPXJ lists a split task's pieces in order, working stretches and the gaps between them
		/// alternating, starting with work. A task that is not split gives null.
		/// </summary>
		private List<DMPTaskSplit> ConvertSplitsToDateTime(DMPTask task, java.util.List splits, Duration splitCompleteDuration)
		{
			if (splits == null || splits.size() < 2) return null;
			List<DMPTaskSplit> result = new List<DMPTaskSplit>(splits.size());
			for (int i = 0; i < splits.size(); i++)
			{
				DateRange range = (DateRange)splits.get(i);
				result.Add(new DMPTaskSplit(MPXJUtilities.ConvertDateToDateTime(range.getStart()),
					MPXJUtilities.ConvertDateToDateTime(range.getEnd()), i % 2 == 0));
			}
			return result;
		}

		/// <summary>
		/// A bar rounded to whole days snaps its start to the day's beginning only when the task
		/// starts at the beginning of its working day, and its finish only when the task ends at
		/// the end of its working day; a task that starts or ends within a day keeps that time.
		/// </summary>
		private void CalculateTaskSnaps(ref DMPTask task)
		{
			TimeSpan startOfDay = GetDefaultStartOfDay();
			TimeSpan endOfDay = GetDefaultEndOfDay();
			if (task.TaskCalendar != null)
			{
				startOfDay = task.TaskCalendar.GetStartOfDay();
				endOfDay = task.TaskCalendar.GetEndOfDay();
			}
			task.IsSnapStart = !task.TaskStart.isValid || task.TaskStart.Date.TimeOfDay <= startOfDay;
			task.IsSnapFinish = !task.TaskFinish.isValid || task.TaskFinish.Date.TimeOfDay >= endOfDay || task.TaskFinish.Date.TimeOfDay == TimeSpan.Zero;
		}
		#endregion
	}
}
