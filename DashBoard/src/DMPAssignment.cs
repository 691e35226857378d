/*
 * Models one resource's assignment to one task, parsing text such as "Ann[50%]" into a name and
 * units and writing it back in ToString. Range queries like GetPlannedWork, GetCompletedWork and
 * GetCost check suggested values first (the local suggested lists, then the task's change list
 * under keys such as "AssignmentTimephasedPlanned:Ann:<startTicks>:<finishTicks>"), then
 * whole-assignment totals, and last prorate recorded timephased rows over the calendar. Resource,
 * Task and Calendar are looked up lazily from stored IDs and cached. Static helpers map Task* and
 * Resource* column names to Assignment* properties, and keys carry a ":ResourceName" suffix so one
 * task's change list can hold separate values for each assignment.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;


using net.sf.mpxj;
using net.sf.mpxj.reader;
using net.sf.mpxj.writer;


namespace DashBoard
{
    /// <summary>
    /// The TypeConverter attribute makes component-model consumers such as property grids use
    /// DMPTaskAssignmentTypeConverter for this type; the class also serves mail templates through
    /// IMailTemplateObject.
    /// </summary>
    [TypeConverter(typeof(DMPTaskAssignmentTypeConverter))]
    public class DMPAssignment : DMBase, IMailTemplateObject
    {
        //generic
        public static DMPAssignment ParseFromString(string s, DataManagerProject DMP)
        {
            // Leading and trailing spaces are dropped first, so " Ann[50%] " parses the same as
            // "Ann[50%]".
            s = s.Trim();

            DMPAssignment assignment = new DMPAssignment();
            assignment.DMP = DMP;
            // Without a bracket pair the whole trimmed text becomes the name, and Units keeps its
            // field default of 100.
            assignment.resourceName = s;

            //try to parse
            int bracketStart = s.IndexOf("[");
            // Only the first "[" and the first "]" are used; any text after the closing bracket is
            // ignored.
            int bracketEnd = s.IndexOf("]");

            //checking to make sure that there is an
            //index of both brackets
            if (bracketStart != -1 && bracketEnd != -1)
            {
                // The name is everything before "[" and is not trimmed again, so "Ann [50%]" gives
                // "Ann " with the space kept.
                assignment.resourceName = s.Substring(0, bracketStart);

                string brackets = s.Substring(bracketStart + 1, bracketEnd - bracketStart - 1);
                // A trailing percent sign marks a percentage: "50%" becomes Units 50. If the
                // number does not parse, TryParse leaves 0 and Units becomes 0.
                if (brackets.EndsWith("%"))
                {
                    string unitString = brackets.Substring(0, brackets.Length-1);
                    double u;

                    double.TryParse(unitString, out u);

                    assignment.Units = u;
                }
                else
                {
                    // cost or material resource
                    string[] split = new string[] { " " };
                    // Otherwise the first space-separated token is the amount: "20 tons" gives
                    // Units 20 and the label "tons" is discarded. An empty bracket yields no
                    // tokens and leaves Units at 100.
                    string[] pieces = brackets.Split(split, StringSplitOptions.RemoveEmptyEntries);
                    if (pieces.Length > 0)
                    {
                        double temp;
                        double.TryParse(pieces[0], out temp);

                        assignment.Units = temp;
                    }
                }
            }

            // find resource id
            if (DMP != null)
            {
                // The resource is found by name in the project; when none matches, or DMP is null,
                // ResourceUniqueID stays at its default of 0.
                DMPResource Resource = DMP.GetResourceByName(assignment.ResourceName);
                if (Resource != null)
                {
                    assignment.ResourceUniqueID = Resource.ResourceUniqueID;
                }
            }

            //return new assignment
            return assignment;
        }

        /// <summary>
        /// Strips the bracketed units from one assignment token: "Ann[50%]" gives "Ann"; text
        /// lacking either bracket comes back unchanged. Unlike ParseFromString it does not trim the
        /// input.
        /// </summary>
        public static string ParseResourceNameFromString(string s)
        {
            int bracketStart = s.IndexOf("[");
            int bracketEnd = s.IndexOf("]");

            //checking to make sure that there is an
            //index of both brackets
            if (bracketStart != -1 && bracketEnd != -1) 
            {
                return s.Substring(0, bracketStart); 
            }
            else
            {
                return s;
            }
        }

        /// <summary>
        /// Turns a comma-separated assignment list into bare resource names: "Ann[50%], Bob[2
        /// tons]" gives entries "Ann" and "Bob", joined by SeparatorList.ToString. Empty items
        /// between consecutive commas are dropped by the split.
        /// </summary>
        public static string ParseResourceNameListFromString(string s)
        {
            SeparatorList<string> cleanList = new SeparatorList<string>();
            string[] split = s.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in split)
            {
                // Each item is trimmed before its brackets are stripped, so the space after a
                // comma does not end up in the name.
                cleanList.Add(ParseResourceNameFromString(str.Trim()));
            }

            return cleanList.ToString();
        }

        // DMPAssignment Members    
	    private string resourceName;
        /// <summary>
        /// The two IDs are the lasting link to the resource and task; the cached objects further
        /// down are rebuilt from them on demand.
        /// </summary>
        private int resourceUniqueID; // id of the resource for this assignment
        private int taskUniqueID; // id of the task for this assignment
        /// <summary>
        /// Percentage for work assignments and amount for material ones, as ParseFromString and
        /// ToString show; 100 is the value ToString leaves out of the brackets.
        /// </summary>
        private double Units = 100;
        private DMPDateTime Start = new DMPDateTime();
        private DMPDateTime Finish = new DMPDateTime();
        private DMPDuration ActualWork = new DMPDuration(); // Work minutes
        private DMPDuration Work = new DMPDuration(); // Work minutes
        private double ActualCost = 0; // Cost
        private double Cost = 0; // Cost
        private DMPDuration Delay = new DMPDuration(); // wait period minutes

        private DMPWorkContour WorkContour = new DMPWorkContour(); // work contour

        /// <summary>
        /// Built lazily by AssignmentIndicators and reused on later reads; Clone builds a new one
        /// from it.
        /// </summary>
        private GraphicalIndicatorsItem Indicators; // indicators;
        
        /// <summary>
        /// Passed to Calendar.GetWork when partly overlapping timephased rows are prorated, so
        /// these exceptions change how much working time a range holds.
        /// </summary>
        private java.util.List WorkingExceptions; 
        /// <summary>
        /// Recorded per-period rows for actual (completed) and scheduled (planned) work;
        /// planned-work queries add the completed rows to the planned ones.
        /// </summary>
        public DMPTimephasedAssignmentSeparatorList TimephasedCompleted = new DMPTimephasedAssignmentSeparatorList();
        public DMPTimephasedAssignmentSeparatorList TimephasedPlanned = new DMPTimephasedAssignmentSeparatorList();

        /// <summary>
        /// Suggested work for exact start/finish ranges; the getters match them by exact equality,
        /// not overlap, and prefer them to recorded rows when suggestions are requested.
        /// </summary>
        private DMPTimephasedAssignmentSeparatorList SuggestedTimephasedCompleted = new DMPTimephasedAssignmentSeparatorList();
        private DMPTimephasedAssignmentSeparatorList SuggestedTimephasedPlanned = new DMPTimephasedAssignmentSeparatorList();

        /// <summary>
        /// Lazy caches behind the Resource, Task and Calendar properties; the resource and task
        /// caches are cleared whenever their unique IDs are set.
        /// </summary>
        private DMPResource resource = null;
        private DMPTask task = null;
        private DMPCalendar calendar = null;

        /// <summary>
        /// Flags both durations as work durations, the same flag the work setters and
        /// selected-value getters set on their values.
        /// </summary>
        public DMPAssignment()
        {
            ActualWork.Work = true;
            Work.Work = true;
        }

        public override DataManagerProject DMP
        {
            get
            {
                return base.DMP;
            }
            set
            {
                // Setting the project also hands it to the start, finish and both work members, so
                // they share the assignment's project.
                base.DMP = value;
                ActualWork.DMP = value;
                Work.DMP = value;
                Start.DMP = value;
                Finish.DMP = value;
            }
        }

        public string ResourceName
        {
            get
            {
                // Never returns null: a null name is stored and returned as an empty string, which
                // keeps Equals and the ":ResourceName" keys from dereferencing null.
                if (resourceName != null)
                {
                    return resourceName;
                }
                return string.Empty;
            }
            set
            {
                if (value != null)
                {
                    resourceName = value;
                }
                else
                {
                    resourceName = string.Empty;
                }
            }
        }

        public int ResourceUniqueID
        {
            get
            {
                return resourceUniqueID;
            }
            set
            {
                // Setting the ID drops the cached resource so the next Resource read looks it up
                // again by the new ID.
                resource = null; // clear cache
                this.resourceUniqueID = value;
            }
        }

        public int TaskUniqueID
        {
            get
            {
                return taskUniqueID;
            }
            set
            {
                // Setting the ID drops the cached task so the next Task read looks it up again.
                task = null; // clear cache
                this.taskUniqueID = value;
            }
        }

        public java.util.List AssignmentWorkingExceptions
        {
            get
            {
                return WorkingExceptions;
            }
            set
            {
                WorkingExceptions = value;
            }
        }

        public bool IsMaterial
        {
            get
            {
                // False while the resource cannot be resolved, so an assignment with no resolvable
                // resource is neither material nor cost for these checks.
                if( Resource == null )
                {
                    return false;
                }
                return (Resource.ResourceType.ResourceType == DMPResourceType.RESOURCETYPE.MATERIAL);
            }
        }

        public bool IsCost
        {
            get
            {
                if( Resource == null )
                {
                    return false;
                }
                return (Resource.ResourceType.ResourceType == DMPResourceType.RESOURCETYPE.COST);
            }
        }

        public string MaterialLabel
        {
            get
            {
                // Empty unless the resource is material; the work setters and selected-value
                // getters attach it to their durations.
                if( !IsMaterial )
                {
                    return string.Empty;
                }

                return Resource.ResourceMaterialLabel;
            }
        }

        public bool IsDuringAssignment(DateTime start, DateTime finish)
        {
            // Strict overlap between the range and the stored Start and Finish: ranges that only
            // touch an end do not count. With Finish at 17:00, a range starting at 17:00 gives
            // false because start.CompareTo(Finish) is 0, not below it. Values selected in the
            // change list are not used here.
            return (start.CompareTo(this.Finish.Date) < 0 && finish.CompareTo(this.Start.Date) > 0);
        }

        public bool IsCompleted()
        {
            // True once actual work reaches planned work, which includes the case where both are
            // zero.
            return (ActualWork.TotalMinutes >= Work.TotalMinutes);
        }

        public bool IsOverallocated(DateTime start, DateTime finish)
        {
            // overallocation is only calculated on work assignments (not material assignments)
            if (Resource == null || Resource.ResourceType.ResourceType != DMPResourceType.RESOURCETYPE.WORK)
            {
                return false;
            }

            bool foundWork = false;
            // Planned work is read with suggestions off and completed work excluded, so a range
            // holding only finished work is not flagged.
            double plannedWork = GetPlannedWork(start, finish, false, false, ref foundWork);

            // Flags the range when it holds planned work and the assignment's units exceed the
            // resource's maximum, e.g. Units 150 against ResourceMaxUnits 100. Resources whose
            // unique ID is 0 or below are excluded.
            return (foundWork && plannedWork > 0 && Resource != null && Resource.ResourceUniqueID > 0 && Units > Resource.ResourceMaxUnits);
        }

        public void AddTimePhasedCompleted(DMPTimephasedAssignment completed)
        {
            // The row gets a back-reference to this assignment before it is stored.
            completed.Assignment = this;
            TimephasedCompleted.Add(completed);
        }

        public void AddTimePhasedPlanned(DMPTimephasedAssignment planned)
        {
            planned.Assignment = this;
            TimephasedPlanned.Add(planned);
        }

        public void SetSuggestedCompletedWork(DMPDuration work, DateTime start, DateTime finish)
        {
            // Records a suggested completed value for one exact range; the completed-work getters
            // return it ahead of recorded rows when suggestions are shown.
            SetSuggestedTimephasedWork(SuggestedTimephasedCompleted, work, start, finish);
        }

        public void SetSuggestedPlannedWork(DMPDuration work, DateTime start, DateTime finish)
        {
            // Records a suggested planned value for one exact range, read back by GetPlannedWork
            // and GetTimephasedPlannedWork when suggestions are shown.
            SetSuggestedTimephasedWork(SuggestedTimephasedPlanned, work, start, finish);
        }

        private void SetSuggestedTimephasedWork(List<DMPTimephasedAssignment> suggestedTimephasedWork, DMPDuration work, DateTime start, DateTime finish)
        {
            DMPTimephasedAssignment timephasedAssignment = new DMPTimephasedAssignment(DMP);
            timephasedAssignment.TotalWork = work;
            timephasedAssignment.Start.Date = start;
            timephasedAssignment.Finish.Date = finish;
            // The row is marked material when the resource is, matching how the getters build
            // their result rows.
            timephasedAssignment.Material = IsMaterial;

            // remove same start/finish added items
            for (int i=0;i<suggestedTimephasedWork.Count;i++)
            {
                // Earlier rows for the same start and finish are removed because the getters
                // return the first row whose range matches exactly.
                if (suggestedTimephasedWork[i].Start.Date == start &&
                    suggestedTimephasedWork[i].Finish.Date == finish)
                {
                    suggestedTimephasedWork.RemoveAt(i);
                }
            }

            suggestedTimephasedWork.Add(timephasedAssignment);
        }

        /// <summary>
        /// Returns timephased completed work for this assignment during the start to finish time frame
        /// This includes suggested completed work from remote users.
        /// </summary>
        /// <param name="start">Start of time frame to get work for</param>
        /// <param name="finish">Finish of time frame to get work for</param>
        public DMPTimephasedAssignment GetTimephasedCompletedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            // Shorthand that answers only for ranges overlapping the assignment and returns null
            // for others.
            return GetTimephasedCompletedWork(start, finish, showSuggested, true);
        }

        /// <summary>
        /// Returns timephased completed work for this assignment during the start to finish time frame
        /// This includes suggested completed work from remote users.
        /// </summary>
        /// <param name="start">Start of time frame to get work for</param>
        /// <param name="finish">Finish of time frame to get work for</param>
        public DMPTimephasedAssignment GetTimephasedCompletedWork(DateTime start, DateTime finish, bool showSuggested, bool onlyDuringAssignment)
        {
            // Assignments on external tasks report no timephased completed work, before any
            // suggestion is looked at.
            if (Task != null && Task.TaskExternalTask)
            {
                return null;
            }
            // Suggestions are checked in order: the local suggested list, matched on exact start
            // and finish, then the task's change list under the timephased key for this range.
            if (showSuggested)
            {
                // First look at current suggested
                foreach (DMPTimephasedAssignment suggested in SuggestedTimephasedCompleted)
                {
                    if (suggested.Start.Date == start && suggested.Finish.Date == finish)
                    {
                        return suggested;
                    }
                }

                // Then look at changed suggested
                if (Task.HasChanges)
                {
                    // The key has the form
                    // "AssignmentTimephasedCompleted:Ann:<startTicks>:<finishTicks>", so only a
                    // suggestion made for exactly this range is found.
                    DMPTimephasedAssignment timephased = (DMPTimephasedAssignment)ChangeListDescriptor.GetSuggested(Task.changes, GetTimephasedCompletedProperty(start, finish), Task.isNew, LastProjectUpdate);
                    if (timephased != null) return timephased;
                }
            }

            // With onlyDuringAssignment false an object is still built for ranges outside the
            // assignment, which GetPropertyChangeDescriptors relies on for its Before value.
            if (onlyDuringAssignment && !IsDuringAssignment(start, finish))
            {
                return null;
            }

            // Sums recorded completed rows over the range, prorating rows that stick out, and
            // wraps the minutes as a work duration spanning exactly the requested range.
            double work = GetTimephasedWork(TimephasedCompleted, start, finish);
            return new DMPTimephasedAssignment(DMP)
            {
                Start = new DMPDateTime(start, DMP),
                Finish = new DMPDateTime(finish, DMP),
                TotalWork = DMPDuration.WorkFromTotalMinutes(DMP, work),
                Material = IsMaterial
            };
        }

        /// <summary>
        /// Returns timephased planned work for this assignment during the start to finish time frame
        /// This includes suggested planned work from remote users.
        /// </summary>
        /// <param name="start">Start of time frame to get work for</param>
        /// <param name="finish">Finish of time frame to get work for</param>
        public DMPTimephasedAssignment GetTimephasedPlannedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            return GetTimephasedPlannedWork(start, finish, showSuggested, true);
        }

        /// <summary>
        /// Returns timephased planned work for this assignment during the start to finish time frame
        /// This includes suggested planned work from remote users.
        /// </summary>
        /// <param name="start">Start of time frame to get work for</param>
        /// <param name="finish">Finish of time frame to get work for</param>
        public DMPTimephasedAssignment GetTimephasedPlannedWork(DateTime start, DateTime finish, bool showSuggested, bool onlyDuringAssignment)
        {
            if (Task != null && Task.TaskExternalTask)
            {
                return null;
            }
            // Same suggestion order as the completed variant: exact-range local suggestions first,
            // then the task's change list under the planned key.
            if (showSuggested)
            {
                // First look at current suggested
                foreach (DMPTimephasedAssignment suggested in SuggestedTimephasedPlanned)
                {
                    if (suggested.Start.Date == start && suggested.Finish.Date == finish)
                    {
                        return suggested;
                    }
                }

                // Then look at changed suggested
                if (Task.HasChanges)
                {
                    DMPTimephasedAssignment timephased = (DMPTimephasedAssignment)ChangeListDescriptor.GetSuggested(Task.changes, GetTimephasedPlannedProperty(start, finish), Task.isNew, LastProjectUpdate);
                    if (timephased != null) return timephased;
                }
            }

            if (onlyDuringAssignment && !IsDuringAssignment(start, finish))
            {
                return null;
            }
            // Planned work for a range is the planned rows plus the completed rows: 240 planned
            // and 120 completed minutes in range give a 360-minute result.
            double work = GetTimephasedWork(TimephasedPlanned, start, finish);
            work += GetTimephasedWork(TimephasedCompleted, start, finish);
            return new DMPTimephasedAssignment(DMP)
            {
                Start = new DMPDateTime(start, DMP),
                Finish = new DMPDateTime(finish, DMP),
                TotalWork = DMPDuration.WorkFromTotalMinutes(DMP, work),
                Material = IsMaterial
            };
        }

        /// <summary>
        /// gets the planned work for the range of time specified
        /// </summary>
        public DMPDuration GetPlannedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            // Wraps the minute count as a work duration, or returns null when no value was found,
            // which GetTimephasedValue turns into an empty string.
            bool foundWork = false;
            double work = GetPlannedWork(start, finish, showSuggested, ref foundWork);
            if (foundWork)
            {
                return DMPDuration.WorkFromTotalMinutes(DMP, work);
            }
            return null;
        }

        /// <summary>
        /// Gets the planned work during the start to finish time frame.  This includes suggested work.
        /// <br/>removes non-working time.
        /// <br/>calculates using timephased completed and planned.
        /// </summary>
        /// <returns>the amount of planned work this assignment has during the start and finish range</returns>
        public double GetPlannedWork(DateTime start, DateTime finish, bool showSuggested, ref bool foundWork)
        {
            // Keeps completed work in the total.
            return GetPlannedWork(start, finish, showSuggested, true, ref foundWork);
        }

        /// <summary>
        /// Gets the planned work during the start to finish time frame.  This includes suggested work.
        /// <br/>removes non-working time.
        /// <br/>calculates using timephased completed and planned.
        /// </summary>
        /// <param name="includeCompleted">Include completed work.</param>
        /// <returns>the amount of planned work this assignment has during the start and finish range</returns>
        public double GetPlannedWork(DateTime start, DateTime finish, bool showSuggested, bool includeCompleted, ref bool foundWork)
        {
            // Resolution order is suggestions, then the whole Work when the assignment lies inside
            // the range, then prorated timephased rows. foundWork is set only when one of these
            // produced a value; the early returns of 0 leave it as the caller passed it.
            if (Task != null && Task.TaskExternalTask)
            {
                return 0;
            }

            // Suggested values win over recorded ones and are returned even when the range lies
            // outside the assignment dates, since the overlap check comes after them.
            if (showSuggested)
            {
                // First look at current suggested
                foreach (DMPTimephasedAssignment suggested in SuggestedTimephasedPlanned)
                {
                    if (suggested.Start.Date == start && suggested.Finish.Date == finish)
                    {
                        foundWork = true;
                        return suggested.TotalWork.TotalMinutes;
                    }
                }

                // Then look at changed suggested
                if (Task.HasChanges)
                {
                    DMPTimephasedAssignment timephased = (DMPTimephasedAssignment)ChangeListDescriptor.GetSuggested(Task.changes, GetTimephasedPlannedProperty(start, finish), Task.isNew, LastProjectUpdate);
                    if (timephased != null)
                    {
                        foundWork = true;
                        return timephased.TotalWork.TotalMinutes;
                    }
                }
            }

            // No overlap, or no planned work at all, yields 0 with foundWork untouched, so the
            // DMPDuration overload returns null.
            if (!IsDuringAssignment(start, finish) || Work.Duration == TimeSpan.Zero)
            {
                return 0;
            }

            // return work if we can
            if (Start.CompareTo(start) >= 0 && Finish.CompareTo(finish) <= 0)
            {
                foundWork = true;
                // With includeCompleted false a completed assignment contributes 0 here, while an
                // unfinished one still reports its whole Work, including any part already done.
                if (includeCompleted || !IsCompleted())
                {
                    return Work.TotalMinutes;
                }
                else
                {
                    return 0;
                }
            }

            // Partial overlap falls back to the timephased rows. Completed rows are added when
            // includeCompleted is set or when planned rows already show work; with
            // includeCompleted false and no planned minutes in range, completed minutes are left
            // out.
            double ret = GetTimephasedWork(TimephasedPlanned, start, finish);
            if (includeCompleted || ret > 0)
            {
                ret += GetTimephasedWork(TimephasedCompleted, start, finish);
            }

            // foundWork is set even when the prorated sum is 0, so overlapping ranges give a zero
            // duration rather than null.
            foundWork = true;
            return ret;
        }

        /// <summary>
        /// gets the completed work for the range of time specified
        /// </summary>
        public DMPDuration GetCompletedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            bool foundWork = false;
            double work = GetCompletedWork(start, finish, showSuggested, ref foundWork);
            if (foundWork)
            {
                return DMPDuration.WorkFromTotalMinutes(DMP, work);
            }
            return null;
        }

        /// <summary>
        /// Gets the completed work during the start to finish time frame.  This includes suggested completed work.
        /// <br/>removes non-working time.
        /// <br/>calculates using timephased completed and assignment start and finish.
        /// </summary>
        /// <returns>the amount of completed work this assignment has during the start and finish range</returns>
        public double GetCompletedWork(DateTime start, DateTime finish, bool showSuggested, ref bool foundWork)
        {
            // Same order as GetPlannedWork but over actual work: suggestions, then the whole
            // ActualWork when the assignment is inside the range, then the completed timephased
            // rows.
            if (Task != null && Task.TaskExternalTask)
            {
                return 0;
            }
            if (showSuggested)
            {
                // First look at current suggested
                foreach (DMPTimephasedAssignment suggested in SuggestedTimephasedCompleted)
                {
                    if (suggested.Start.Date == start && suggested.Finish.Date == finish)
                    {
                        foundWork = true;
                        return suggested.TotalWork.TotalMinutes;
                    }
                }

                // Then look at changed suggested
                if (Task.HasChanges)
                {
                    // This key is written inline but has the same layout as
                    // GetTimephasedCompletedProperty, since delimiter is ":".
                    DMPTimephasedAssignment timephased = (DMPTimephasedAssignment)ChangeListDescriptor.GetSuggested(Task.changes, "AssignmentTimephasedCompleted:" + ResourceName + ":" + start.Ticks.ToString() + ":" + finish.Ticks.ToString(), Task.isNew, LastProjectUpdate);
                    if (timephased != null)
                    {
                        foundWork = true;
                        return timephased.TotalWork.TotalMinutes;
                    }
                }
            }

            // No overlap, or no actual work at all, gives 0 with foundWork untouched.
            if (!IsDuringAssignment(start, finish) || ActualWork.Duration == TimeSpan.Zero)
            {
                return 0;
            }

            // return work if we can
            if (Start.CompareTo(start) >= 0 && Finish.CompareTo(finish) <= 0)
            {
                foundWork = true;
                return ActualWork.TotalMinutes;
            }

            // return timephased
            foundWork = true;
            // Partial overlap is answered from the completed rows alone, prorated through the
            // calendar.
            return GetTimephasedWork(TimephasedCompleted, start, finish);
        }

        /// <summary>
        /// gets the cumulative work for the range of time specified
        /// </summary>
        public DMPDuration GetCumulativeWork(DateTime start, DateTime finish)
        {
            bool foundWork = false;
            double work = GetCumulativeWork(start, finish, ref foundWork);
            if (foundWork)
            {
                // Unlike the other wrappers it builds the duration with FromTotalMinutes and then
                // sets the work flag and project on it explicitly.
                DMPDuration ret = DMPDuration.FromTotalMinutes(DMP, work);
                ret.Work = true;
                ret.DMP = DMP;
                return ret;
            }
            return null;
        }

        /// <summary>
        /// gets the cumulative work for the range of time specified
        /// </summary>
        public double GetCumulativeWork(DateTime start, DateTime finish, ref bool foundWork)
        {
            // Returns the range's planned work with completed work included and suggestions
            // ignored; this overlap check mirrors the one GetPlannedWork performs itself.
            if (!IsDuringAssignment(start, finish))
            {
                return 0;
            }

            return GetPlannedWork(start, finish, false, ref foundWork);
        }

        private double GetTimephasedWork(List<DMPTimephasedAssignment> timephased, DateTime start, DateTime finish)
        {
            // Sums the work of rows overlapping the range. Rows lying inside the range add their
            // TotalWork; rows that stick out add only the calendar work in the intersection,
            // scaled by the row's units, and the sum is truncated to whole minutes.
            if (Task != null && Task.TaskExternalTask)
            {
                return 0;
            }
            // Without a calendar nothing is summed, so the result is 0 even for rows fully inside
            // the range.
            if (Calendar == null)
            {
                return 0;
            }

            double ret = 0;

            foreach (DMPTimephasedAssignment tp in timephased)
            {
                if (tp.IsDuringTPAssignment(start, finish))
                {
                    if (tp.Start.CompareTo(start) >= 0 && tp.Finish.CompareTo(finish) <= 0)
                    {
                        ret += tp.TotalWork.TotalMinutes;
                    }
                    else
                    {                    
                        // Clips the row to the range: row Mon 08:00–Fri 17:00 and range Wed
                        // 00:00–Thu 00:00 give the span Wed 00:00–Thu 00:00.
                        DateTime s = (start > tp.Start.Date) ? start : tp.Start.Date;
                        DateTime f = (finish < tp.Finish.Date) ? finish : tp.Finish.Date;

                        // Working time in the clipped span comes from the calendar with this
                        // assignment's working exceptions passed along; it is added to minute
                        // totals, so it is counted in minutes.
                        double result = Calendar.GetWork(s, f, WorkingExceptions);

                        // Scaled by the row's units as a percentage: 480 calendar minutes at 50
                        // units adds 240.
                        ret += (result * (tp.Units / 100));
                    }
                }
            }

            // Fractions are dropped toward zero, so 240.75 becomes 240.
            return Math.Truncate(ret);
        }

        /// <summary>
        /// gets the cost for the range of time specified
        /// </summary>
        public double GetCost(DateTime start, DateTime finish)
        {
            // Cost for a range is planned plus completed timephased work priced at the resource's
            // standard rate, with cost per use added for the first range, capped by the
            // assignment's total Cost. Missing resource, rate or overlap gives 0.
            if (Task != null && Task.TaskExternalTask)
            {
                return 0;
            }
            DMPResource Resource = this.Resource;
            if (Resource == null)
            {
                return 0;
            }

            DMPResourceRate Rate = Resource.ResourceStandardRate;
            if (Rate == null)
            {
                return 0;
            }

            if (!IsDuringAssignment(start, finish))
            {
                return 0;
            }

            double work = GetTimephasedWork(TimephasedPlanned, start, finish);

            work += GetTimephasedWork(TimephasedCompleted, start, finish);

            double cost = DMPResourceRate.GetCost(DMP, Rate, work);

            // add cost per use to first row
            if (start.CompareTo(this.Start.Date) <= 0)
            {
                cost += Resource.ResourceCostPerUse;
            }

            // Capping example: 480 minutes priced at 400 plus 50 per use gives 450, but with Cost
            // 300 the result is 300.
            return Math.Min(Cost, cost); // make sure we don't show more cost than was assigned
        }

        /// <summary>
        /// gets the cost for the range of time specified
        /// </summary>
        ///<returns>actual cost</returns>
        public double GetActualCost(DateTime start, DateTime finish)
        {
            // Same as GetCost but priced from completed rows only and capped by ActualCost instead
            // of Cost.
            if (Task != null && Task.TaskExternalTask)
            {
                return 0;
            }
            DMPResource Resource = this.Resource;
            if (Resource == null)
            {
                return 0;
            }

            DMPResourceRate Rate = Resource.ResourceStandardRate;
            if (Rate == null)
            {
                return 0;
            }

            if (!IsDuringAssignment(start, finish))
            {
                return 0;
            }

            double work = GetTimephasedWork(TimephasedCompleted, start, finish);

            double cost = DMPResourceRate.GetCost(DMP, Rate, work);

            // add cost per use to first row
            if (start.CompareTo(this.Start.Date) <= 0)
            {
                cost += Resource.ResourceCostPerUse;
            }

            return Math.Min(ActualCost, cost); // make sure we don't show more cost than was assigned
        }

//properties

        [Description("Start date for this assignment")]
        [DisplayName("Assignment Start")]
        [ProjectField(true, true)]
        public DMPDateTime AssignmentStart 
        { 
            // When the task is showing selected values, a value chosen in its change list under
            // "AssignmentStart:<ResourceName>" replaces the stored start. The range queries keep
            // using the stored field, not this getter.
            get
            {
                // adjust for selected changes
                if (Task != null && Task.ShowSelectedValues && Task.HasChanges)
                {
                    DMPDateTime selectedValue = (DMPDateTime)ChangeListDescriptor.GetSelected(Task.changes, "AssignmentStart:" + ResourceName);
                    if (selectedValue != null)
                    {
                        return selectedValue;
                    }
                }
                return this.Start;
            }
            set
            {
                // Null is ignored so Start is never null, and the new value is tied to this
                // assignment's project.
                if (value != null)
                {
                    this.Start = value;
                    this.Start.DMP = DMP;
                }
            }
        }

        /// <summary>
        /// Mirrors AssignmentStart for the finish date, using the
        /// "AssignmentFinish:&lt;ResourceName&gt;" key.
        /// </summary>
        [Description("Finish date for this assignment")]
        [DisplayName("Assignment Finish")]
        [ProjectField(true, true)]
        public DMPDateTime AssignmentFinish 
        {
            get
            {
                // adjust for selected changes
                if (Task != null && Task.ShowSelectedValues && Task.HasChanges)
                {
                    DMPDateTime selectedValue = (DMPDateTime)ChangeListDescriptor.GetSelected(Task.changes, "AssignmentFinish:" + ResourceName);
                    if (selectedValue != null)
                    {
                        return selectedValue;
                    }
                }
                return this.Finish;
            }
            set
            {
                if (value != null)
                {
                    this.Finish = value;
                    this.Finish.DMP = DMP;
                }
            }
        }

        /// <summary>
        /// Actual work with the same selected-value lookup; both the selected and the stored
        /// duration are flagged as work and given the resource's material flag and label before
        /// use.
        /// </summary>
        [Description("Actual work for this assignment")]
        [DisplayName("Assignment Actual Work")]
        [ProjectField(true, true)]
        public DMPDuration AssignmentActualWork 
        { 
            get
            {
                // adjust for selected changes
                if (Task != null && Task.ShowSelectedValues && Task.HasChanges)
                {
                    DMPDuration selectedValue = (DMPDuration)ChangeListDescriptor.GetSelected(Task.changes, "AssignmentActualWork:" + ResourceName);
                    if (selectedValue != null)
                    {
                        selectedValue.Work = true;
                        selectedValue.Material = IsMaterial;
                        selectedValue.MaterialLabel = MaterialLabel;
                        return selectedValue;
                    }
                }
                return this.ActualWork;
            }
            set
            {
                // Material flag and label are taken from the resource at the moment of setting; a
                // later change of resource does not update them here.
                if (value != null)
                {
                    this.ActualWork = value;
                    this.ActualWork.Work = true;
                    this.ActualWork.Material = IsMaterial;
                    this.ActualWork.MaterialLabel = MaterialLabel;
                    this.ActualWork.DMP = DMP;
                }
            }
        }

        /// <summary>
        /// Planned work with the same selected-value lookup and flagging as AssignmentActualWork,
        /// under the "AssignmentWork:&lt;ResourceName&gt;" key.
        /// </summary>
        [Description("Work for this assignment.")]
        [DisplayName("Assignment Work")]
        [ProjectField(true, true)]
        public DMPDuration AssignmentWork 
        {
            get
            {
                // adjust for selected changes
                if (Task != null && Task.ShowSelectedValues && Task.HasChanges)
                {
                    DMPDuration selectedValue = (DMPDuration)ChangeListDescriptor.GetSelected(Task.changes, "AssignmentWork:" + ResourceName);
                    if (selectedValue != null)
                    {
                        selectedValue.Work = true;
                        selectedValue.Material = IsMaterial;
                        selectedValue.MaterialLabel = MaterialLabel;
                        return selectedValue;
                    }
                }
                return this.Work;
            }
            set
            {
                if (value != null)
                {
                    this.Work = value;
                    this.Work.Work = true;
                    this.Work.Material = IsMaterial;
                    this.Work.MaterialLabel = MaterialLabel;
                    this.Work.DMP = DMP;
                }
            }
        }

        /// <summary>
        /// Computed rather than stored: Work minus ActualWork from the stored fields, ignoring
        /// selected values. No clamping happens here, so actual work above planned gives a negative
        /// minute count.
        /// </summary>
        [Description("Remaining work for this assignment.")]
        [DisplayName("Assignment Remaining Work")]
        [ProjectField(true, false)]
        public DMPDuration AssignmentRemainingWork 
        {
            get
            {
                return DMPDuration.WorkFromTotalMinutes(DMP, this.Work.TotalMinutes - this.ActualWork.TotalMinutes);
            }
        }

        /// <summary>
        /// Plain stored total with no change-list lookup; GetCost caps its result with it.
        /// </summary>
        [Description("Cost of the assignment.")]
        [DisplayName("Assignment Cost")]
        [ProjectField(true, false)]
        public double AssignmentCost 
        {
            get
            {
                return Cost;
            }
            set
            {
                Cost = value;
            }
        }

        /// <summary>
        /// Plain stored total; GetActualCost caps its result with it.
        /// </summary>
        [Description("Actual cost of the assignment.")]
        [DisplayName("Assignment Actual Cost")]
        [ProjectField(true, false)]
        public double AssignmentActualCost
        {
            get
            {
                return ActualCost;
            }
            set
            {
                ActualCost = value;
            }
        }

        /// <summary>
        /// The selected value is unboxed as double, so it must sit in the change list as a boxed
        /// double.
        /// </summary>
        [Description("Units of this assignment.")]
        [DisplayName("Assignment Units")]
        [ProjectField(true, true)]
        public double AssignmentUnits 
        {
            get
            {
                // adjust for selected changes
                if (Task != null && Task.ShowSelectedValues && Task.HasChanges)
                {
                    object selectedValue = ChangeListDescriptor.GetSelected(Task.changes, "AssignmentUnits:" + ResourceName);
                    if (selectedValue != null)
                    {
                        return (double)selectedValue;
                    }
                }
                return this.Units;
            }
            set
            {
                // Zero is ignored, so units cannot be cleared through this setter; ParseFromString
                // writes the field directly and can leave 0.
                if (value != 0)
                {
                    this.Units = value;
                }
            }
        }

        /// <summary>
        /// The selected delay is returned as found; unlike the work getters no flags are set on it.
        /// </summary>
        [Description("Delay for this assignment.")]
        [DisplayName("Assignment Delay")]
        [ProjectField(true, true)]
        public DMPDuration AssignmentDelay
        {
            get
            {
                // adjust for selected changes
                if (Task != null && Task.ShowSelectedValues && Task.HasChanges)
                {
                    DMPDuration selectedValue = (DMPDuration)ChangeListDescriptor.GetSelected(Task.changes, "AssignmentDelay:" + ResourceName);
                    if (selectedValue != null)
                    {
                        return selectedValue;
                    }
                }
                return this.Delay;
            }
            set
            {
                if (value != null)
                {
                    this.Delay = value;
                    this.Delay.DMP = DMP;
                }
            }
        }

        /// <summary>
        /// Constant true for every assignment row; MapFromTaskProperty routes TaskAssignment and
        /// ResourceAssignment columns here.
        /// </summary>
        [Description("This row is an assignment.")]
        [DisplayName("Assignment")]
        [ProjectField(true, false)]
        public bool TaskAssignment
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Empty when the task cannot be resolved.
        /// </summary>
        [Description("Name of the task this assignment is for.")]
        [DisplayName("Assignment Task Name")]
        [ProjectField(true, false)]
        public string AssignmentTaskName
        {
            get
            {
                if (Task == null)
                {
                    return string.Empty;
                }
                return Task.TaskName;
            }
        }

        [Description("Name of the project this assignment is from.")]
        [DisplayName("Assignment Project Name")]
        [ProjectField(true, false)]
        public string AssignmentProjectName
        {
            get
            {
                if (Task == null)
                {
                    return string.Empty;
                }
                return Task.TaskProjectName;
            }
        }

        /// <summary>
        /// This and the three ID getters below return -1 when the task or resource cannot be
        /// resolved.
        /// </summary>
        [Description("ID of the task this assignment is for.")]
        [DisplayName("Assignment Task ID")]
        [ProjectField(true, false)]
        public int AssignmentTaskID
        {
            get
            {
                if (Task == null)
                {
                    return -1;
                }
                return Task.TaskID;
            }
        }

        [Description("Unique ID of the task this assignment is for.")]
        [DisplayName("Assignment Task Unique ID")]
        [ProjectField(true, false)]
        public int AssignmentTaskUniqueID
        {
            get
            {
                if (Task == null)
                {
                    return -1;
                }
                return Task.TaskUniqueID;
            }
        }

        [Description("ID of the resource this assignment is for.")]
        [DisplayName("Assignment Resource ID")]
        [ProjectField(true, false)]
        public int AssignmentResourceID
        {
            get
            {
                if (Resource == null)
                {
                    return -1;
                }
                return Resource.ResourceID;
            }
        }

        [Description("Unique ID of the resource this assignment is for.")]
        [DisplayName("Assignment Resource Unique ID")]
        [ProjectField(true, false)]
        public int AssignmentResourceUniqueID
        {
            get
            {
                if (Resource == null)
                {
                    return -1;
                }
                return Resource.ResourceUniqueID;
            }
        }

        [Description("Work contour for this assignment.")]
        [DisplayName("Work Contour")]
        [ProjectField(true, true)]
        public DMPWorkContour AssignmentWorkContour
        {
            get
            {
                // adjust for selected changes
                if (Task != null && Task.ShowSelectedValues && Task.HasChanges)
                {
                    DMPWorkContour selectedValue = (DMPWorkContour)ChangeListDescriptor.GetSelected(Task.changes, "AssignmentWorkContour:" + ResourceName);
                    if (selectedValue != null)
                    {
                        return selectedValue;
                    }
                }
                return this.WorkContour;
            }
            set
            {
                if (value != null)
                {
                    WorkContour = value;
                }
            }
        }

        [Description("Indicators for this assignment.")]
        [DisplayName("Indicators")]
        [VisibleGantt("AssignmentIndicators", "Indicators")]
        [ProjectField(true, false)]
        public GraphicalIndicatorsItem AssignmentIndicators
        {
            // Built on first read from the work contour, including a contour selected in the
            // change list, then cached; this getter does not rebuild it when the contour changes
            // later. FLAT adds no image and leaves the description empty.
            get
            {
                if (Indicators == null)
                {
                    // Update
                    Indicators = new GraphicalIndicatorsItem();
                    // Each non-flat contour puts two line breaks before its sentence, so the
                    // description begins with a blank line.
                    string br = Environment.NewLine + Environment.NewLine;
                    StringBuilder sb = new StringBuilder();

                    switch (AssignmentWorkContour.WorkContour)
                    {                        
                        case DMPWorkContour.WORKCONTOUR.BACKLOADED:
                            {
                                Indicators.Indicators.Add(Properties.Resources.backloaded_contour);
                                sb.Append(br);
                                sb.Append("This assignment schedules work using a back-loaded pattern.");
                                break;
                            }
                        case DMPWorkContour.WORKCONTOUR.FRONTLOADED:
                            {
                                Indicators.Indicators.Add(Properties.Resources.frontloaded_contour);
                                sb.Append(br);
                                sb.Append("This assignment schedules work using a front-loaded pattern.");
                                break;
                            }
                        case DMPWorkContour.WORKCONTOUR.DOUBLEPEAK:
                            {
                                Indicators.Indicators.Add(Properties.Resources.doublepeak_contour);
                                sb.Append(br);
                                sb.Append("This assignment schedules work using a double peak pattern.");
                                break;
                            }
                        case DMPWorkContour.WORKCONTOUR.EARLYPEAK:
                            {
                                Indicators.Indicators.Add(Properties.Resources.earlypeak_contour);
                                sb.Append(br);
                                sb.Append("This assignment schedules work using a early peak pattern.");
                                break;
                            }
                        case DMPWorkContour.WORKCONTOUR.LATEPEAK:
                            {
                                Indicators.Indicators.Add(Properties.Resources.latepeak_contour);
                                sb.Append(br);
                                sb.Append("This assignment schedules work using a late peak pattern.");
                                break;
                            }
                        case DMPWorkContour.WORKCONTOUR.BELL:
                            {
                                Indicators.Indicators.Add(Properties.Resources.bell_contour);
                                sb.Append(br);
                                sb.Append("This assignment schedules work using a bell pattern.");
                                break;
                            }
                        case DMPWorkContour.WORKCONTOUR.TURTLE:
                            {
                                Indicators.Indicators.Add(Properties.Resources.turtle_contour);
                                sb.Append(br);
                                sb.Append("This assignment schedules work using a turtle  pattern.");
                                break;
                            }
                        case DMPWorkContour.WORKCONTOUR.CONTOURED:
                            {
                                Indicators.Indicators.Add(Properties.Resources.edited_contour);
                                sb.Append(br);
                                sb.Append("This assignment work has been edited.");
                                break;
                            }
                        case DMPWorkContour.WORKCONTOUR.FLAT:
                            {
                                break;
                            }
                    }
                    Indicators.Description = sb.ToString();
                }

                return Indicators;
            }
        }

        public DMPResource Resource 
        { 
            get
            {
                // Looked up by unique ID on first use; a failed lookup leaves the cache null, so
                // the lookup is retried on each read.
                if (resource == null && DMP != null)
                {
                    resource = DMP.GetResource(this.ResourceUniqueID);
                }

                return resource;
            }
            set
            {
                // Setting a resource adopts its unique ID directly, so the cache just filled is
                // kept; null is ignored.
                if (value != null)
                {
                    resource = value;

                    this.resourceUniqueID = this.resource.ResourceUniqueID;
                } 
            }
        }

        public DMPTask Task { 
            get
            {
                // Same lazy lookup and caching as Resource, keyed by TaskUniqueID.
                if (task == null && DMP != null)
                {
                    task = DMP.GetTask(this.TaskUniqueID);
                }

                return task;
            }
            set
            {
                if (value != null)
                {
                    task = value;

                    this.taskUniqueID = task.TaskUniqueID;
                } 
            }
        }

        public void Refresh()
        {
            // Swaps cached objects for the project's current ones: the task by project file and
            // original unique ID, the resource by unique ID. A failed lookup keeps the old object,
            // and an empty cache is left for the lazy getters to fill.
            if (task != null && DMP != null)
            {
                DMPTask newTask = DMP.GetTaskByOriginalUniqueIDAndProject(task.TaskProjectFile, task.TaskOriginalUniqueID);
                if (newTask != null)
                {
                    task = newTask;
                }
            }

            if (resource != null && DMP != null)
            {
                DMPResource newResource = DMP.GetResource(ResourceUniqueID);
                if (newResource != null)
                {
                    resource = newResource;
                }
            }
        }

        public DMPCalendar Calendar
        {
            get
            {
                // Resolved once: the task's calendar, else the resource's, else calendar 1 from
                // DMP. Once set it is kept, so later calendar changes on the task or resource are
                // not picked up by this getter.
                if (this.calendar == null)
                {
                    if (this.Task != null)
                    {
                        calendar = Task.TaskCalendar;
                    }
                    if (calendar == null)
                    {
                        if (this.Resource != null)
                        {
                            calendar = this.Resource.ResourceCalendar;
                        }
                        if (calendar == null)
                        {
                            calendar = DMP.GetCalendar(1);
                        }
                    }
                }
                return calendar;
            }
        }

        public string GetTimephasedCompletedProperty(DateTime start, DateTime finish)
        {
            // Builds the change-list key for a suggested completed row: name "Ann" with start and
            // finish ticks gives "AssignmentTimephasedCompleted:Ann:<startTicks>:<finishTicks>".
            // Ticks are digits only, so they add no extra delimiters and parse back exactly.
            StringBuilder str = new StringBuilder("AssignmentTimephasedCompleted:");
            str.Append(this.ResourceName);
            str.Append(delimiter);
            str.Append(start.Ticks.ToString());
            str.Append(delimiter);
            str.Append(finish.Ticks.ToString());
            return str.ToString();
        }

        public string GetTimephasedPlannedProperty(DateTime start, DateTime finish)
        {
            // Planned counterpart with the "AssignmentTimephasedPlanned" prefix; GetPlannedWork
            // and GetTimephasedPlannedWork query the change list with it.
            StringBuilder str = new StringBuilder("AssignmentTimephasedPlanned:");
            str.Append(this.ResourceName);
            str.Append(delimiter);
            str.Append(start.Ticks.ToString());
            str.Append(delimiter);
            str.Append(finish.Ticks.ToString());
            return str.ToString();
        }

        public static void ParseTimephasedProperty(string source, ref DateTime start, ref DateTime finish)
        {
            // Convenience overload for callers needing only the dates; the property and resource
            // parts are parsed and dropped.
            string property = string.Empty;
            string resourceName = string.Empty;
            ParseTimephasedProperty(source, ref property, ref resourceName, ref start, ref finish);
        }

        public static void ParseTimephasedProperty(string source, ref string property, ref string resourceName, ref DateTime start, ref DateTime finish)
        {
            // Reverses the key builders by splitting on the delimiter with empty parts dropped;
            // parts are read in order as property, resource, start ticks and finish ticks. Missing
            // trailing parts leave the ref arguments as they were, which is why callers preset
            // them, and a non-numeric tick part makes long.Parse throw.
            string[] sp = source.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;
            if (sp.Length > i)
            {
                property = sp[i++];
            }
            if (sp.Length > i)
            {
                resourceName = sp[i++];
            }
            if (sp.Length > i)
            {
                start = new DateTime(long.Parse(sp[i++]));
            }
            if (sp.Length > i)
            {
                finish = new DateTime(long.Parse(sp[i++]));
            }
        }

        public ChangeListDescriptor GetSuggestedTimephasedCompleted(DateTime start, DateTime finish)
        {
            // Returns the change entry behind a suggested completed row, or null when the task has
            // no pending changes.
            if (!Task.HasChanges)
            {
                return null;
            }
            else
            {
                return ChangeListDescriptor.GetChange(Task.changes, GetTimephasedCompletedProperty(start, finish));
            }
        }

        public ChangeListDescriptor GetSuggestedTimephasedPlanned(DateTime start, DateTime finish)
        {
            if (!Task.HasChanges)
            {
                return null;
            }
            else
            {
                return ChangeListDescriptor.GetChange(Task.changes, GetTimephasedPlannedProperty(start, finish));
            }
        }

        public static string MapFromTaskProperty(string taskPropertyName)
        {
            // Translates a task or resource column name into the assignment property shown on an
            // assignment row, leaving unknown names unchanged. Name and ID columns cross over:
            // under a task, TaskName, TaskID and TaskUniqueID show the resource's name and IDs;
            // under a resource, ResourceNameBranch, ResourceID and ResourceUniqueID show the
            // task's.
            string property = taskPropertyName;

            switch (taskPropertyName)
            {
                case "TaskActualWork":
                case "ResourceActualWork":
                    {
                        property = "AssignmentActualWork";
                        break;
                    }
                case "TaskWork":
                case "ResourceWork":
                    {
                        property = "AssignmentWork";
                        break;
                    }
                case "TaskRemainingWork":
                case "ResourceRemainingWork":
                    {
                        property = "AssignmentRemainingWork";
                        break;
                    }
                case "TaskWorkContour":
                case "ResourceWorkContour":
                    {
                        property = "AssignmentWorkContour";
                        break;
                    }
                case "TaskStart":
                case "ResourceStart":
                    {
                        property = "AssignmentStart";
                        break;
                    }
                case "TaskFinish":
                case "ResourceFinish":
                    {
                        property = "AssignmentFinish";
                        break;
                    }
                case "TaskName":
                case "TaskNameBranch":
                    {
                        property = "ResourceName";
                        break;
                    }
                case "ResourceNameBranch":
                    {
                        property = "AssignmentTaskName";
                        break;
                    }
                case "TaskActualCost":
                case "ResourceActualCost":
                    {
                        property = "AssignmentActualCost";
                        break;
                    }
                case "TaskCost":
                case "ResourceCost":
                    {
                        property = "AssignmentCost";
                        break;
                    }
                case "TaskResourceAssignments":
                    {
                        property = "ResourceName";
                        break;
                    }
                case "TaskAssignment":
                case "ResourceAssignment":
                    {
                        property = "TaskAssignment"; // same
                        break;
                    }
                case "TaskAssignmentDelay":
                case "ResourceAssignmentDelay":
                    {
                        property = "AssignmentDelay";
                        break;
                    }
                case "TaskAssignmentUnits":
                case "ResourceAssignmentUnits":
                    {
                        property = "AssignmentUnits";
                        break;
                    }
                case "TaskIndicators":
                case "ResourceIndicators":
                    {
                        property = "AssignmentIndicators";
                        break;
                    }
                case "TaskID":
                    {
                        property = "AssignmentResourceID";
                        break;
                    }
                case "TaskUniqueID":
                    {
                        property = "AssignmentResourceUniqueID";
                        break;
                    }
                case "ResourceID":
                    {
                        property = "AssignmentTaskID";
                        break;
                    }
                case "ResourceUniqueID":
                    {
                        property = "AssignmentTaskUniqueID";
                        break;
                    }
                case "TaskProjectName":
                case "ResourceProjectName":
                    {
                        property = "AssignmentProjectName";
                        break;
                    }
            }

            return property;
        }

        public static string MapToTaskProperty(string propertyName)
        {
            // Reverse mapping for task views. The ":ResourceName" suffix is stripped before
            // matching, so "AssignmentWork:Ann" gives "TaskWork"; names without a case come back
            // unchanged, suffix included. AssignmentIndicators, the ID columns, AssignmentTaskName
            // and AssignmentProjectName have no case here.
            string property = propertyName;

            switch (GetPropertyName(propertyName))
            {
                case "AssignmentActualWork":
                    {
                        property = "TaskActualWork";
                        break;
                    }
                case "AssignmentRemainingWork":
                    {
                        property = "TaskRemainingWork";
                        break;
                    }
                case "AssignmentWork":
                    {
                        property = "TaskWork";
                        break;
                    }
                case "AssignmentStart":
                    {
                        property = "TaskStart";
                        break;
                    }
                case "AssignmentFinish":
                    {
                        property = "TaskFinish";
                        break;
                    }
                case "AssignmentWorkContour":
                    {
                        property = "TaskWorkContour";
                        break;
                    }
                case "ResourceName":
                    {
                        property = "TaskName";
                        break;
                    }
                case "AssignmentActualCost":
                    {
                        property = "TaskActualCost";
                        break;
                    }
                case "AssignmentCost":
                    {
                        property = "TaskCost";
                        break;
                    }
                case "TaskAssignment":
                    {
                        property = "TaskAssignment";
                        break;
                    }
                case "AssignmentDelay":
                    {
                        property = "TaskAssignmentDelay";
                        break;
                    }
                case "AssignmentUnits":
                    {
                        property = "TaskAssignmentUnits";
                        break;
                    }
            }

            return property;
        }

        public static string MapToResourceProperty(string propertyName)
        {
            // Resource-view counterpart of MapToTaskProperty with the same cases and the same
            // suffix handling; ResourceName maps to itself.
            string property = propertyName;

            switch (GetPropertyName(propertyName))
            {
                case "AssignmentActualWork":
                    {
                        property = "ResourceActualWork";
                        break;
                    }
                case "AssignmentRemainingWork":
                    {
                        property = "ResourceRemainingWork";
                        break;
                    }
                case "AssignmentWork":
                    {
                        property = "ResourceWork";
                        break;
                    }
                case "AssignmentStart":
                    {
                        property = "ResourceStart";
                        break;
                    }
                case "AssignmentFinish":
                    {
                        property = "ResourceFinish";
                        break;
                    }
                case "AssignmentWorkContour":
                    {
                        property = "ResourceWorkContour";
                        break;
                    }
                case "ResourceName":
                    {
                        property = "ResourceName";
                        break;
                    }
                case "AssignmentActualCost":
                    {
                        property = "ResourceActualCost";
                        break;
                    }
                case "AssignmentCost":
                    {
                        property = "ResourceCost";
                        break;
                    }
                case "TaskAssignment":
                    {
                        property = "ResourceAssignment";
                        break;
                    }
                case "AssignmentDelay":
                    {
                        property = "ResourceAssignmentDelay";
                        break;
                    }
                case "AssignmentUnits":
                    {
                        property = "ResourceAssignmentUnits";
                        break;
                    }
            }

            return property;
        }

        public static string GetDisplayName(string propertyName)
        {
            // Human-readable label for a property key. Timephased keys become, e.g., "Work on
            // <short date of start> for 'Ann'"; other keys use the display name of the bare
            // property plus " for 'Ann'" when the key carries a resource name.
            if (IsTimephasedAssignmentProperty(propertyName))
            {
                string property;
                string resource;
                DateTime start;
                DateTime finish;

                property = propertyName;
                resource = string.Empty;
                // Preset to today so a key without tick parts still yields a date.
                start = DateTime.Today;
                finish = DateTime.Today;

                ParseTimephasedProperty(propertyName, ref property, ref resource, ref start, ref finish);

                switch (property)
                {
                    case "AssignmentTimephasedCompleted":
                        return "Actual work on " + start.ToShortDateString() + " for '" + resource + "'";
                    case "AssignmentTimephasedPlanned":
                        return "Work on " + start.ToShortDateString() + " for '" + resource + "'";
                }
            }

            // Timephased keys whose property part is neither completed nor planned fall through to
            // here as well.
            string ret = CommonFunctions.GetDisplayName(typeof(DMPAssignment), GetPropertyName(propertyName));
            string rname = GetPropertyResourceName(propertyName);
            if (!string.IsNullOrEmpty(rname))
            {
                ret += " for '" + rname + "'";
            }
            return ret;
        }

        public static string GetPropertyName(string propertyName)
        {
            // Text before the first colon: "AssignmentWork:Ann" gives "AssignmentWork"; a name
            // without a colon is returned whole.
            int i = propertyName.IndexOf(':');
            if (i != -1)
            {
                propertyName = propertyName.Substring(0, i);
            }
            return propertyName;
        }

        public static string GetPropertyResourceName(string propertyName)
        {
            // Text between the first and second colons, or to the end when there is no second:
            // "AssignmentWork:Ann" and "AssignmentTimephasedPlanned:Ann:<ticks>:<ticks>" both give
            // "Ann"; a name without a colon gives an empty string.
            int i = propertyName.IndexOf(':');
            if (i != -1)
            {
                string tn = propertyName.Substring(i + 1);
                i = tn.IndexOf(':');
                if (i != -1)
                {
                    return tn.Substring(0, i);
                }
                else
                {
                    return tn;
                }
            }
            return string.Empty;
        }

        public bool IsAssignmentChange(ChangeListDescriptor CLD)
        {
            // True for a change whose property starts with "Assignment" and whose resource part
            // equals this assignment's name exactly, case included, so a change is claimed by the
            // assignment whose name it was keyed with.
            if (!CLD.PropertyName.StartsWith("Assignment"))
            {
                return false;
            }

            string rname = GetPropertyResourceName(CLD.PropertyName);
            if (rname == ResourceName)
            {
                return true;
            }
            return false;
        }

        public static bool IsAssignmentProperty(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return false;
            }
            return propertyName.StartsWith("Assignment");
        }

        public static bool IsTimephasedAssignmentProperty(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return false;
            }
            // Timephased keys are recognised by prefix alone, so they also satisfy
            // IsAssignmentProperty.
            return propertyName.StartsWith("AssignmentTimephased");
        }

        public static bool IsWorkProperty(string propertyName)
        {
            // Any suffix is ignored, so "AssignmentWork:Ann" counts as a work property.
            string pname = GetPropertyName(propertyName);
            return (pname == "AssignmentWork" || pname == "AssignmentActualWork");
        }

        public string ToAssignmentProperty(string propertyName)
        {
            // Builds this assignment's change-list key for a task or resource column: "TaskWork"
            // becomes "AssignmentWork:Ann".
            return MapFromTaskProperty(propertyName) + ":" + this.ResourceName;
        }

        public override bool isNew
        {
            get
            {
                // Derived from the task's pending "TaskResourceAssignments" change: new when the
                // original list lacks this assignment and the suggested list has it. Equals below
                // compares only ResourceName, so a list testing membership with Equals matches by
                // name. The setter writes to the base, which this getter does not read.
                if (Task != null && Task.HasChanges)
                {
                    ChangeListDescriptor cld = ChangeListDescriptor.GetChange(Task.changes, "TaskResourceAssignments");
                    if (cld != null && cld.OriginalValue != null)
                    {
                        DMPAssignmentSeparatorList originalValue = (DMPAssignmentSeparatorList)cld.OriginalValue;
                        DMPAssignmentSeparatorList suggestedValue = (DMPAssignmentSeparatorList)cld.GetSuggestedValue();
                        if (originalValue != null && !originalValue.Contains(this) &&
                            suggestedValue != null && suggestedValue.Contains(this))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            set
            {
                base.isNew = value;
            }
        }

        public bool isDeleted
        {
            get
            {
                // The opposite test: deleted when the original list holds this assignment and the
                // suggested list no longer does; the original value is type-checked before the
                // cast.
                if (Task != null && Task.HasChanges)
                {
                    ChangeListDescriptor cld = ChangeListDescriptor.GetChange(Task.changes, "TaskResourceAssignments");
                    if (cld != null && cld.OriginalValue != null && cld.OriginalValue is DMPAssignmentSeparatorList)
                    {
                        DMPAssignmentSeparatorList originalValue = (DMPAssignmentSeparatorList)cld.OriginalValue;
                        DMPAssignmentSeparatorList suggestedValue = (DMPAssignmentSeparatorList)cld.GetSuggestedValue();
                        if (originalValue != null && originalValue.Contains(this) &&
                            suggestedValue != null && !suggestedValue.Contains(this))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public override object GetPropertyValue(string propertyName, bool showSuggested)
        {
            // Timephased keys return work durations for the range in the key, or null when none is
            // found; other names are mapped to assignment properties and looked up as a suggestion
            // under "<property>:<ResourceName>" before falling back to the stored value.
            if (propertyName.StartsWith("AssignmentTimephased"))
            {
                string property;
                string resource;
                DateTime start;
                DateTime finish;

                property = propertyName;
                // The resource part of the key is parsed but only its dates are used; the work is
                // read from this assignment whatever name the key holds.
                resource = this.ResourceName;
                start = DateTime.Today;
                finish = DateTime.Today;

                ParseTimephasedProperty(propertyName, ref property, ref resource, ref start, ref finish);

                switch (property)
                {
                    case "AssignmentTimephasedCompleted":
                        return GetCompletedWork(start, finish, showSuggested);
                    case "AssignmentTimephasedPlanned":
                        return GetPlannedWork(start, finish, showSuggested);
                }
            }

            propertyName = MapFromTaskProperty(propertyName);
            if (showSuggested && Task != null && Task.HasChanges)
            {
                object suggested = ChangeListDescriptor.GetSuggested(Task.changes, propertyName + ":" + ResourceName, Task.isNew, LastProjectUpdate);
                if (suggested != null)
                {
                    return suggested;
                }
            }
            return GetPropertyValue(propertyName);
        }

        public static PropertyInfo GetPropertyInfo(string propertyName)
        {
            // Looks up the assignment property a task or resource column maps to; Type.GetProperty
            // gives null when no public property has that name.
            return typeof(DMPAssignment).GetProperty(DMPAssignment.MapFromTaskProperty(propertyName));
        }

        public override object GetPropertyValue(string propertyName)
        {
            // Timephased keys return DMPTimephasedAssignment objects here, not durations as in the
            // showSuggested overload, and may be null for external tasks or ranges outside the
            // assignment.
            if (propertyName.StartsWith("AssignmentTimephased"))
            {
                string property;
                string resource;
                DateTime start;
                DateTime finish;

                property = propertyName;
                resource = this.ResourceName;
                start = DateTime.Today;
                finish = DateTime.Today;

                ParseTimephasedProperty(propertyName, ref property, ref resource, ref start, ref finish);

                switch (property)
                {
                    case "AssignmentTimephasedCompleted":
                        return GetTimephasedCompletedWork(start, finish, false);
                    case "AssignmentTimephasedPlanned":
                        return GetTimephasedPlannedWork(start, finish, false);
                }
            }

            // The suffix is stripped before mapping; only names listed in AssignmentTaskProperties
            // or AssignmentResourceProperties are read from the linked task or resource, the rest
            // go to the base by name.
            propertyName = DMPAssignment.MapFromTaskProperty(GetPropertyName(propertyName));
            if (propertyName.StartsWith("Task") && Task != null && AssignmentTaskProperties.Contains(propertyName))
            {
                return Task.GetPropertyValue(propertyName);
            }
            else if (propertyName.StartsWith("Resource") && Resource != null && AssignmentResourceProperties.Contains(propertyName))
            {
                return Resource.GetPropertyValue(propertyName);
            }
            
            return base.GetPropertyValue(propertyName);
        }

        /// <summary>
        /// Columns whose value an assignment row takes from its task or resource instead of from
        /// itself.
        /// </summary>
        private static string[] assignmentTaskProperties = new string[] { 
            "TaskResourceGroup", "TaskProject", "TaskResourceType", "TaskSubProjectName"};
        private static List<string> AssignmentTaskProperties = new List<string>(assignmentTaskProperties);
        private static string[] assignmentResourceProperties = new string[] { 
            "ResourceGroup", "ResourceProjectName", "ResourceType"};
        private static List<string> AssignmentResourceProperties = new List<string>(assignmentResourceProperties);

        public override bool SetProperty(string propertyName, object value)
        {
            // Maps the name and sets it by reflection, returning false when no such property
            // exists. A name still carrying a ":ResourceName" suffix is not mapped and finds no
            // property, so it also returns false.
            propertyName = DMPAssignment.MapFromTaskProperty(propertyName);

            // check to see if hooked up
            Type type = this.GetType();
            PropertyInfo propertyInfo = type.GetProperty(propertyName);
            if (propertyInfo == null)
            {
                return false;
            }

            return SetProperty(propertyInfo, value);
        }

        public override bool SetProperty(PropertyInfo propertyInfo, object value)
        {
            // Normalises the value before the base setter: null strings become empty, valid dates
            // on start and finish snap to the project's default start and end of day, and doubles
            // or strings are converted to durations or contours. Any exception returns false.
            try
            {
                if (propertyInfo.PropertyType == typeof(string))
                {
                    if (value == null)
                    {
                        value = string.Empty;
                    }
                }

                //apply the value with the right Type
                object newValue = value;

                // apply default start and finish time
                if ((value is DateTime && DMPDateTime.IsValid((DateTime)value)) ||
                    (value is DMPDateTime && DMPDateTime.IsValid((DMPDateTime)value)))
                {
                    // The time of day is replaced, not kept: a start entered at 14:30 becomes that
                    // day's default start of day. A DMPDateTime is changed in place, so the
                    // caller's object changes too.
                    if (propertyInfo.Name == "AssignmentStart")
                    {
                        if (value is DateTime)
                        {
                            DateTime dateTimeValue = (DateTime)value;
                            newValue = dateTimeValue.Date + DMP.GetDefaultStartOfDay();
                        }
                        else
                        {
                            ((DMPDateTime)value).Date = ((DMPDateTime)value).Date.Date + DMP.GetDefaultStartOfDay();
                        }
                    }
                    else if (propertyInfo.Name == "AssignmentFinish")
                    {
                        // Finish values snap to the project's default end of day in the same way.
                        if (value is DateTime)
                        {
                            DateTime dateTimeValue = (DateTime)value;
                            newValue = dateTimeValue.Date + DMP.GetDefaultEndOfDay();
                        }
                        else
                        {
                            ((DMPDateTime)value).Date = ((DMPDateTime)value).Date.Date + DMP.GetDefaultEndOfDay();
                        }
                    }
                }

                // Conversion is tried only when the runtime type differs from the property type;
                // values for other property types reach the base unchanged.
                if (value != null && value.GetType() != propertyInfo.PropertyType)
                {
                    // May need conversion...
                    if (propertyInfo.PropertyType == typeof(DMPDuration))
                    {
                        // Convert double to DMPDuration (assume double is in days)
                        if (value is double)
                        {
                            // A double is read as a number of days and converted using the
                            // project's minutes per day.
                            newValue = DMPDuration.FromDays((double)value, DMP.GetMinutesPerDay());
                        }
                        else if (value is string)
                        {
                            // Strings are parsed with the material flag and label; an unparsable
                            // string yields null and the set returns false.
                            newValue = DMPDuration.FromStringNullOnInvalid((string)value, DMP, IsMaterial, MaterialLabel);

                            if (newValue == null)
                            {
                                // failed to convert!
                                return false;
                            }
                        }
                    }
                    else if (propertyInfo.PropertyType == typeof(DMPWorkContour))
                    {
                        if (value is string)
                        {
                            newValue = new DMPWorkContour((string)value);
                        }
                    }
                }

                return base.SetProperty(propertyInfo, newValue);
            }
            catch (Exception)
            {
                // failed to convert!
                return false;
            }
        }

        public override List<PropertyChangeDescriptor> GetPropertyChangeDescriptors(bool IncludeNonProjectProperties, bool checkChanges, bool checkCancelled)
        {
            // Each base descriptor gets ":ResourceName" appended so it lines up with the keys this
            // class uses in the task's change list. Then each suggested timephased row adds a
            // descriptor whose Before is the recorded value for that range and whose After is the
            // suggestion, both packed as strings.
            List<PropertyChangeDescriptor> results = base.GetPropertyChangeDescriptors(IncludeNonProjectProperties, checkChanges, checkCancelled);

            // add ":ResourceName" suffix to properties
            for (int i = 0; i < results.Count; i++)
            {
                PropertyChangeDescriptor cd = results[i];
                cd.Property = cd.Property + ":" + ResourceName;
                // The descriptor is written back so the changed name is kept even if it is a value
                // type.
                results[i] = cd;
            }

            // add timephased suggested work
            foreach(DMPTimephasedAssignment suggested in SuggestedTimephasedCompleted)
            {
                DateTime start = suggested.Start.Date;
                DateTime finish = suggested.Finish.Date;
                // Suggestions are off so Before is the recorded value, and the overlap check is
                // off so a value is built even for ranges outside the assignment.
                DMPTimephasedAssignment timephased = GetTimephasedCompletedWork(start, finish, false, false);
                DMBase.PropertyChangeDescriptor item = new DMBase.PropertyChangeDescriptor();
                item.Property = GetTimephasedCompletedProperty(start, finish);
                item.Before = timephased.PackString();
                item.After = suggested.PackString();
                results.Add(item);
            }
            foreach(DMPTimephasedAssignment suggested in SuggestedTimephasedPlanned)
            {
                DateTime start = suggested.Start.Date;
                DateTime finish = suggested.Finish.Date;
                DMPTimephasedAssignment timephased = GetTimephasedPlannedWork(start, finish, false, false);
                DMBase.PropertyChangeDescriptor item = new DMBase.PropertyChangeDescriptor();
                item.Property = GetTimephasedPlannedProperty(start, finish);
                item.Before = timephased.PackString();
                item.After = suggested.PackString();
                results.Add(item);
            }

            return results;
        }

        public override string ToString()
        {
            // Writes the form ParseFromString reads: material "Steel[20 tons]", cost "Fee[<cost
            // string>]" only when the cost is non-zero, work "Ann[50%]" when units differ from
            // 100, and the bare name at 100 units. Work units are rounded to whole percent, so
            // 33.3 is written as "Ann[33%]".
            DMPResource r = Resource;
            StringBuilder ret = new StringBuilder(ResourceName);
            if (IsMaterial)
            {
                ret.Append(string.Format("[{0} {1}]", AssignmentUnits, MaterialLabel));
            }
            else if (IsCost)
            {
                if (AssignmentCost != 0 && DMP != null)
                {
                    ret.Append(string.Format("[{0}]", DMP.GetCostString(AssignmentCost)));
                }
            }
            else if (AssignmentUnits != 100)
            {
                ret.Append(string.Format("[{0}%]", AssignmentUnits.ToString("0")));
            }

            return ret.ToString();
        }

        public override bool Equals(object obj)
        {
            // Equal when both objects are exactly DMPAssignment and their resource names match by
            // ordinal, case-sensitive comparison; the task is not compared, so same-named
            // assignments on different tasks are equal.
            if (typeof(DMPAssignment) != obj.GetType())
            {
                return false;
            }

            if (!this.ResourceName.Equals(((DMPAssignment)obj).ResourceName))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override DMBase Clone()
        {
            // After the base clone, the dates, work durations, contour, indicators and
            // suggested-row lists are replaced with new objects built from this assignment's, so
            // edits made through these members of the clone leave this assignment's objects alone.
            DMPAssignment clone = (DMPAssignment)base.Clone();

            // clone value types
            clone.ActualWork = new DMPDuration(ActualWork);
            clone.Work = new DMPDuration(Work);
            clone.Start = new DMPDateTime(Start);
            clone.Finish = new DMPDateTime(Finish);

            // clone mutable classes
            clone.WorkContour = new DMPWorkContour(WorkContour);

            clone.Indicators = new GraphicalIndicatorsItem(Indicators);

            //timephased items
            clone.SuggestedTimephasedCompleted = new DMPTimephasedAssignmentSeparatorList(SuggestedTimephasedCompleted as IEnumerable<DMPTimephasedAssignment>);
            clone.SuggestedTimephasedPlanned = new DMPTimephasedAssignmentSeparatorList(SuggestedTimephasedPlanned as IEnumerable<DMPTimephasedAssignment>);

            return clone;
        }

        #region IMailTemplateObject Members

        public override string GetPropertyPrefix()
        {
            // Mail template properties for assignments use the task prefix "T:".
            return taskMailTemplatePrefix;
        }

        public override List<string> GetProperties()
        {
            // Fills both static caches on the first call, task columns from the full project
            // column set and resource columns from the resource set, but returns only the
            // task-prefixed list.
            if (taskMailTemplateProperties == null)
            {
                GetMailTemplateProperties(taskColumnSet, taskMailTemplatePrefix, out taskMailTemplateProperties, out taskMailTemplateColumns);
            }

            if (resourceMailTemplateProperties == null)
            {
                GetMailTemplateProperties(resourceColumnSet, resourceMailTemplatePrefix, out resourceMailTemplateProperties, out resourceMailTemplateColumns);
            }

            return taskMailTemplateProperties;
        }

        public override string GetValue(string property)
        {
            // The prefix picks the column cache, which is filled on demand; properties with
            // neither prefix give an empty string.
            if (property.StartsWith(taskMailTemplatePrefix))
            {
                if (taskMailTemplateProperties == null)
                {
                    GetProperties();
                }
                return GetMailTemplateValue(property, taskMailTemplatePrefix, taskMailTemplateColumns);
            }
            else if (property.StartsWith(resourceMailTemplatePrefix))
            {
                if (resourceMailTemplateProperties == null)
                {
                    GetProperties();
                }
                return GetMailTemplateValue(property, resourceMailTemplatePrefix, resourceMailTemplateColumns);
            }
            return string.Empty;
        }

        protected override string GetMailTemplateValue(string property, string prefix, List<DGVColumnsHelper.ColumnHelper> MailTemplateColumns)
        {
            // Finds the column whose original display name equals the text after the prefix, e.g.
            // "T:Work" looks for a column shown as "Work", maps its property name to an assignment
            // property and formats that property's value. Unknown columns, missing properties and
            // null values give an empty string.
            DGVColumnsHelper.ColumnHelper column = MailTemplateColumns.Find(delegate(DGVColumnsHelper.ColumnHelper CH) { return CH.ColOriginalDisplayName == property.Substring(prefix.Length); } );
            if (column == null)
            {
                return string.Empty;
            }

            PropertyInfo pi = this.GetType().GetProperty(DMPAssignment.MapFromTaskProperty(column.ColPropertyName));
            if (pi == null)
            {
                return string.Empty;
            }

            object value = pi.GetValue(this, null);
            if (value == null)
            {
                return string.Empty;
            }

            return GetDisplayString(pi, value);
        }

        public override string GetTimephasedValue(string property, DateTime from, DateTime to)
        {
            // Formats a task or resource column for the period from to; periods outside the
            // assignment, unlisted columns and periods with no work found give an empty string.
            // Work values are read with suggestions off.
            if (!IsDuringAssignment(from, to))
            {
                return string.Empty;
            }

            switch (property)
            {
                case "TaskCost":
                case "ResourceCost":
                    return GetCostString(GetCost(from, to));
                case "TaskActualCost":
                case "ResourceActualCost":
                    return GetCostString(GetActualCost(from, to));
                case "TaskWork":
                case "ResourceWork":
                    {
                        DMPDuration work = GetPlannedWork(from, to, false);

                        if (work != null)
                        {
                            return work.ToString();
                        }
                        break;
                    }
                case "TaskActualWork":
                case "ResourceActualWork":
                    {
                        DMPDuration actualWork = GetCompletedWork(from, to, false);

                        if (actualWork != null)
                        {
                            return actualWork.ToString();
                        }
                        break;
                    }
                case "TaskCumulativeWork":
                case "ResourceCumulativeWork":
                    {
                        // Cumulative work here is the planned work of the period with completed
                        // work included.
                        DMPDuration cum = GetCumulativeWork(from, to);
                        if (cum != null)
                        {
                            return cum.ToString();
                        }
                        break;
                    }
            }

            return string.Empty;
        }

        public override DGVColumnsHelper.ColumnHelper GetColumn(string property)
        {
            // Returns the cached column for a prefixed property, or null for other prefixes;
            // unlike GetValue, the caches are not filled here.
            if (property.StartsWith(taskMailTemplatePrefix))
            {
                return GetMailTemplateColumn(property, taskMailTemplatePrefix, taskMailTemplateColumns);
            }
            else if (property.StartsWith(resourceMailTemplatePrefix))
            {
                return GetMailTemplateColumn(property, resourceMailTemplatePrefix, resourceMailTemplateColumns);
            }

            return null;
        }

        /// <summary>
        /// Separator used both to build and to split the timephased keys; the key builders and
        /// ParseTimephasedProperty must agree on it.
        /// </summary>
        private static string delimiter = ":";
        /// <summary>
        /// Prefixes that tell task-column and resource-column mail template properties apart.
        /// </summary>
        private static string taskMailTemplatePrefix = "T:";
        private static DGVColumnsHelper.DefaultColumnSets taskColumnSet = DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_COLUMNS;
        /// <summary>
        /// Static caches shared by all assignments, filled on the first GetProperties call and not
        /// reset anywhere in this class.
        /// </summary>
        private static List<DGVColumnsHelper.ColumnHelper> taskMailTemplateColumns = null;
        private static List<string> taskMailTemplateProperties = null;

        private static string resourceMailTemplatePrefix = "R:";
        private static DGVColumnsHelper.DefaultColumnSets resourceColumnSet = DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS;
        private static List<DGVColumnsHelper.ColumnHelper> resourceMailTemplateColumns = null;
        private static List<string> resourceMailTemplateProperties = null;

        public override Color GetColor()
        {
            // Assignments take their resource's color, falling back to the base color when the
            // resource cannot be resolved.
            if (Resource != null)
            {
                return Resource.GetColor();
            }
            return base.GetColor();
        }

        /// <summary>
        /// Translate from a task or resource field to the assignment field
        /// </summary>
        /// <param name="field">The inner representation</param>
        public static string TranslateFieldName(string field)
        {
            // Alias of MapFromTaskProperty, so unknown names pass through unchanged.
            return DMPAssignment.MapFromTaskProperty(field);
        }

        #endregion
    }
}
