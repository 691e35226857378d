/*
 * Implements the Gantt task interface with constant answers, so one instance can be drawn as a
 * chart bar without any project data behind it. The dates are the only values that change, because
 * they are computed from DateTime.Now on each call. The date helpers are built on GetStartDate, so
 * they move with it. Two reflection helpers read attributes on the class's own public properties:
 * GetCustomFields lists those flagged as custom fields, and GetFieldValue reads one property by
 * name. Instances hold no state, so calls can come in any order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DashBoard
{
    /// <summary>
    /// Chart item with fixed values relative to now: start 10 days ago, finish 5 days ahead, no
    /// links, no children, and every check false except IsActive.
    /// </summary>
    public class DMBug : IGanttTask
    {
        /// <summary>
        /// Has no body and sets nothing. GetCustomFields creates a throwaway instance with it only
        /// to reach the type.
        /// </summary>
        public DMBug()
        {
        }

        /// <summary>
        /// Collects public properties marked with CustomFieldAttribute where IsCustomField is set.
        /// A property is added once for each such attribute it carries.
        /// </summary>
        public static List<PropertyInfo> GetCustomFields()
        {
            List<PropertyInfo> Result = new List<PropertyInfo>();
            // The instance is always exactly DMBug, so only its public properties are inspected.
            PropertyInfo[] infos = new DMBug().GetType().GetProperties();
            foreach (PropertyInfo info in infos)
            {
                object[] attrs = info.GetCustomAttributes(typeof(CustomFieldAttribute), true);
                if (null != attrs && attrs.Length > 0)
                {
                    foreach (CustomFieldAttribute attr in attrs)
                    {
                        // A property with two CustomFieldAttributes, one with IsCustomField true
                        // and one false, is added once. With both true it is added twice.
                        if (attr.IsCustomField)
                            Result.Add(info);
                    }
                }
            }
            // A new list is built on each call, and it is empty when no property qualifies.
            return Result;
        }

        /// <summary>
        /// Every instance reports unique ID 0.
        /// </summary>
        int IGanttTask.GetUniqueID()
        {
            // Every instance returns the same 0, so two DMBug objects cannot be told apart by this
            // ID.
            return 0;
        }

        /// <summary>
        /// Returns an empty list, whatever project or table is given.
        /// </summary>
        public static List<VisibleGanttAttribute> GetGanttVisibleFields(DataManagerProject DMP, DMPTable table)
        {
            // Neither parameter is read, so passing null for either still returns an empty list.
            return new List<VisibleGanttAttribute>();
        }
        /// <summary>
        /// Returns the value only when the named property exists, carries VisibleGanttAttribute and
        /// is not null. Otherwise it returns an empty string, never null.
        /// </summary>
        public object GetFieldValue(VisibleGanttAttribute ganttProperty)
        {
            // ganttProperty.Property is used as a property name on this type. A null name makes
            // GetProperty throw ArgumentNullException, and nothing here catches it.
            PropertyInfo pi = this.GetType().GetProperty(ganttProperty.Property);
            
            if (pi != null)
            {
                // A property that exists but lacks VisibleGanttAttribute also gives an empty
                // string, the same result as a missing property.
                object[] attrs = pi.GetCustomAttributes(typeof(VisibleGanttAttribute), true);
                if (null != attrs && attrs.Length > 0)
                {
    
                    // A null index argument list is used, which only suits properties that take no
                    // index.
                    object o = pi.GetValue(this, null);
                    if (o != null)
                    {
                        return o;
                    }
                }
            }
            // Callers cannot tell a missing property, a property without the attribute, or a null
            // value apart, since all three return string.Empty.
            return string.Empty;
        }
        /// <summary>
        /// Dates are recomputed from DateTime.Now on each call, so they move between calls while
        /// the span stays 15 days.
        /// </summary>
        public DateTime GetStartDate()
        {
            return DateTime.Now.AddDays(-10);
        }

        public DateTime GetFinishDate()
        {
            // Called right after GetStartDate, the gap between the two results is 15 days plus the
            // time that passed between the calls.
            return DateTime.Now.AddDays(5);
        }
        public bool IsMilestoneTask()
        {
            return false;
        }
        public bool IsTaskCritical()
        {
            return false;
        }
        public bool IsTaskSummary()
        {
            return false;
        }
        public bool IsSubproject()
        {
            return false;
        }
        public bool IsHidden()
        {
            return false;
        }
        public bool IsExternal()
        {
            return false;
        }
        public bool isForcedHidden()
        {
            return false;
        }
        public int getOutlineLevel()
        {
            return 0;
        }
        public double GetPercentComplete()
        {
            // A constant that does not depend on the start or finish dates.
            return 10;
        }
        public DateTime GetPercentDateComplete()
        {
            // One day after now, so 11 days after GetStartDate and 4 days before GetFinishDate.
            return DateTime.Now.AddDays(1);
        }
        public DateTime GetDeadline()
        {
            // Returns DateTime.MinValue, the earliest DateTime, on every call.
            return DateTime.MinValue;
        }
        public bool GetTaskRollUp()
        {
            return false;
        }
        public List<GanttInterfaceHelperClass.RelationShip> GetTaskPredecessors()
        {
            // A new empty list is returned each time, so anything a caller adds to it is not kept.
            return new List<GanttInterfaceHelperClass.RelationShip>();
        }
        public List<GanttInterfaceHelperClass.RelationShip> GetTaskSuccesors()
        {
            return new List<GanttInterfaceHelperClass.RelationShip>();
        }
        public List<DateTime> GetTaskSplits()
        {
            return new List<DateTime>();
        }
        public bool isSplit()
        {
            return false;
        }
        public bool SnapStart()
        {
            return false;
        }
        public bool SnapFinish()
        {
            return false;
        }
        /// <summary>
        /// Measured from GetStartDate. For example, 1440 minutes is one day after the start, 9 days
        /// before now.
        /// </summary>
        public DateTime GetDateFromDuration(double minutes)
        {
            // Negative minutes land before the start. For example, -1440 gives 11 days before now.
            // Values too large for a TimeSpan make FromMinutes throw, and NaN also throws.
            return GetStartDate() + TimeSpan.FromMinutes(minutes);
        }
        public bool IsNormal()
        {
            return false;
        }
        public bool IsMarked()
        {
            return false;
        }
        public bool IsFinished()
        {
            return false;
        }
        public bool IsInProgress()
        {
            return false;
        }
        public bool IsStarted()
        {
            return false;
        }
        public bool IsStartedLate()
        {
            return false;
        }
        public bool IsNotStartedLate()
        {
            return false;
        }
        public bool IsFinishedLate()
        {
            return false;
        }
        public bool IsNotFinishedLate()
        {
            return false;
        }
        public bool IsStartedEarly()
        {
            return false;
        }
        public bool IsNotStartedEarly()
        {
            return false;
        }
        public bool IsFinishedEarly()
        {
            return false;
        }
        public bool IsNotFinishedEarly()
        {
            return false;
        }
        public bool IsStartedOnTime()
        {
            return false;
        }
        public bool IsNotStartedOnTime()
        {
            return false;
        }
        public bool IsFinishedOnTime()
        {
            return false;
        }
        public bool IsNotFinishedOnTime()
        {
            return false;
        }
        public bool IsRolledUp()
        {
            return false;
        }
        public bool IsProjectSummary()
        {
            return false;
        }
        public bool IsGroupBySummary()
        {
            return false;
        }
        public bool IsFlag1()
        {
            return false;
        }
        public bool IsFlag2()
        {
            return false;
        }
        public bool IsFlag3()
        {
            return false;
        }
        public bool IsFlag4()
        {
            return false;
        }
        public bool IsFlag5()
        {
            return false;
        }
        public bool IsFlag6()
        {
            return false;
        }
        public bool IsFlag7()
        {
            return false;
        }
        public bool IsFlag8()
        {
            return false;
        }
        public bool IsFlag9()
        {
            return false;
        }
        public bool IsFlag10()
        {
            return false;
        }
        public bool IsFlag11()
        {
            return false;
        }
        public bool IsFlag12()
        {
            return false;
        }
        public bool IsFlag13()
        {
            return false;
        }
        public bool IsFlag14()
        {
            return false;
        }
        public bool IsFlag15()
        {
            return false;
        }
        public bool IsFlag16()
        {
            return false;
        }
        public bool IsFlag17()
        {
            return false;
        }
        public bool IsFlag18()
        {
            return false;
        }
        public bool IsFlag19()
        {
            return false;
        }
        public bool IsFlag20()
        {
            return false;
        }
        public bool IsDeliverable()
        {
            return false;
        }
        public bool IsDependency()
        {
            return false;
        }
        /// <summary>
        /// The only status check that returns true.
        /// </summary>
        public bool IsActive()
        {
            return true;
        }
        public bool IsManuallyScheduled()
        {
            return false;
        }
        public bool IsWarning()
        {
            return false;
        }
        public bool IsPlaceHolderStart()
        {
            return false;
        }

        public bool IsPlaceHolderFinish()
        {
            return false;
        }
        public bool IsPlaceHolderDuration()
        {
            return false;
        }
        public bool IsPlaceHolder()
        {
            return false;
        }
        public bool IsLate()
        {
            return false;
        }
        public List<IGanttTask> GetChildTasks()
        {
            // There are no children, so a caller walking the task tree stops at this item.
            return new List<IGanttTask>();
        }
    }
}
