/*
 * Exposes a task's numbered custom fields (flags 17 to 20, ten durations, ten dates, ten starts,
 * ten finishes and four costs) as public properties that wrap same-named stored members, each
 * tagged with attributes for display, project-field handling and, for most, a Gantt column. Every
 * getter takes one path: when ShowSelectedValues and HasChanges are both true it asks
 * ChangeListDescriptor.GetSelected for the entry in changes keyed by the property's own name, and
 * returns that entry if it is non-null; otherwise it returns the stored member. Setters write only
 * the stored member and never touch changes. Duration and date setters ignore null and bind the
 * new object to this task's DMP. Cost setters also refresh a cached text, which a read-only
 * companion property exposes.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DashBoard
{
	public partial class DMPTask: DMBase, IDataGridViewMoveRow, IGanttTask, IMailTemplateObject, ICalendarTask
	{
		/// <summary>
		/// Boolean custom flag shown by property grids under the DisplayName and Description
		/// strings from System.ComponentModel. The first VisibleGantt argument repeats the property
		/// name and the second is its display label, a pattern every Gantt-visible property in this
		/// file follows.
		/// </summary>
		[DisplayName("Flag17"),Description("Flag17 for this task.")]
		[ProjectField(true, true)]
		[VisibleGantt("TaskFlag17", "Flag17")]
        [CustomField(true)]
		public bool TaskFlag17
		{
			// The key passed to GetSelected is the property name as a literal string. If
			// TaskFlag17 is renamed and the string is not, the selected-value path never matches
			// and always falls back to Flag17.
			get	
            {
                // Because && short-circuits, GetSelected runs only when ShowSelectedValues and
                // HasChanges are both true; if either is false, the stored Flag17 comes back
                // without changes being read.
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFlag17");
                    if (null != obj)
                    {
                        // Unboxing needs a boxed bool in the entry; any other type stored under
                        // TaskFlag17 throws InvalidCastException here instead of falling back to
                        // Flag17.
                        return (bool)obj;
                    }
                }
                // Reached when show mode is off, when there are no changes, or when GetSelected
                // returned null. For example, with ShowSelectedValues true, HasChanges true and no
                // entry for TaskFlag17, obj is null, so Flag17 is returned.
                return Flag17;
            
            }
			set
            {
                // Writes the stored flag only and leaves changes alone. While show mode is on and
                // a selected TaskFlag17 entry exists, reading the property back returns that
                // entry, not the value just written.
                Flag17 = value;

            }
		}
        
		/// <summary>
		/// Second flag, backed by Flag18. Its change-list key is the string TaskFlag18, which also
		/// appears as the first VisibleGantt argument, so all three must stay in step.
		/// </summary>
		[DisplayName("Flag18"),Description("Flag18 for this task.")]
		[ProjectField(true, true)]
		[VisibleGantt("TaskFlag18", "Flag18")]
        [CustomField(true)]
		public bool TaskFlag18
		{
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFlag18");
                    if (null != obj)
                    {
                        // A selected entry holding a boxed false is non-null, so it overrides a
                        // true Flag18; only a missing entry lets the stored flag through.
                        return (bool)obj;
                    }
                }
                return Flag18;

            }
            set
			{ 
				// A bool setter has no null case, so every assignment, false included, lands in
				// Flag18.
				Flag18 = value;		
			}
		}
        
		/// <summary>
		/// Third flag, backed by Flag19; it takes part in selected-value display only through the
		/// TaskFlag19 key below.
		/// </summary>
		[DisplayName("Flag19"),Description("Flag19 for this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskFlag19", "Flag19")]
        [CustomField(true)]
		public bool TaskFlag19
		{
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // GetSelected receives the whole changes collection plus the key; which entry
                    // counts as selected is decided there, not in this getter.
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFlag19");
                    if (null != obj)
                    {
                        return (bool)obj;
                    }
                }
                // The stored member is the only value ever seen here while HasChanges is false.
                return Flag19;

            }
            set
			{ 
				Flag19 = value;		
			}
		}
        
		/// <summary>
		/// Last flag in this file, backed by Flag20, with the same get and set rules as the three
		/// flags above.
		/// </summary>
		[DisplayName("Flag20"),Description("Flag20 for this task.")]
		[ProjectField(true, true)]
		[VisibleGantt("TaskFlag20", "Flag20")]
        [CustomField(true)]
		public bool TaskFlag20
		{
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFlag20");
                    if (null != obj)
                    {
                        // Same unboxing rule: the entry under TaskFlag20 must be a boxed bool or
                        // this line throws.
                        return (bool)obj;
                    }
                }
                return Flag20;

            }
            set
			{ 
				// Plain store into Flag20; no text is refreshed here, unlike in the cost setters
				// further down.
				Flag20 = value;		
			}
		}

		/// <summary>
		/// First of ten duration fields, holding a DMPDuration object in Duration1. Unlike the
		/// flags, its setter must attach the new object to this task's DMP before it is used.
		/// </summary>
		[DisplayName("Duration1"),Description("Duration1 of this task.")]
		[ProjectField(true, true)]
		[VisibleGantt("TaskDuration1", "Duration1")]
        [CustomField(true)]
		public DMPDuration TaskDuration1
		{
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDuration1");
                    if (null != obj)
                    {
                        // An entry under TaskDuration1 that is not a DMPDuration throws
                        // InvalidCastException here.
                        return (DMPDuration)obj;
                    }
                }
                // The stored object is returned when show mode is off or no change is selected.
                return Duration1;

            }
            set
			{ 
				// A null assignment is ignored: Duration1 keeps its previous object and no
				// exception is raised, so this property can never clear the field.
				if(value!=null)
				{
					Duration1 = value;
					// The incoming object receives this task's DMP, which is why this line must
					// follow the assignment. If the two lines were swapped, DMP would be stamped
					// on the old Duration1 and the new one would stay unbound.
					Duration1.DMP = DMP;
				}
			}
		}
        
		/// <summary>
		/// Second duration field, backed by Duration2 and read through the TaskDuration2 key in
		/// show mode.
		/// </summary>
		[DisplayName("Duration2"),Description("Duration2 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDuration2", "Duration2")]
        [CustomField(true)]
		public DMPDuration TaskDuration2
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // When show mode is on and changes exist but nothing is selected for
                    // TaskDuration2, obj is null and the getter falls through to Duration2.
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDuration2");
                    if (null != obj)
                    {
                        return (DMPDuration)obj;
                    }
                }
                return Duration2;

            }
            set
            {
                // Testing for null first means the DMP line below never reaches through a null
                // Duration2 via this setter.
                if (value != null)
                {
                    Duration2 = value;
                    Duration2.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Third duration field, backed by Duration3. In show mode the getter may hand back a
		/// DMPDuration from the change list rather than the object held in Duration3.
		/// </summary>
		[DisplayName("Duration3"),Description("Duration3 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDuration3", "Duration3")]
        [CustomField(true)]
		public DMPDuration TaskDuration3
		{
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDuration3");
                    if (null != obj)
                    {
                        return (DMPDuration)obj;
                    }
                }
                return Duration3;

            }
			set
			{ 
				if(value!=null)
				{
					Duration3 = value;
					// DMP is read from this task at the moment of assignment. If the task's DMP
					// changes afterwards, this binding is not redone until the property is set
					// again.
					Duration3.DMP = DMP;
				}
			}
		}

		/// <summary>
		/// Fourth duration field, backed by Duration4 and keyed by TaskDuration4.
		/// </summary>
		[DisplayName("Duration4"),Description("Duration4 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDuration4", "Duration4")]
        [CustomField(true)]
		public DMPDuration TaskDuration4
		{

			get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDuration4");
                    if (null != obj)
                    {
                        // The selected DMPDuration is returned as GetSelected supplies it; the DMP
                        // binding done by the setter is not applied to it here.
                        return (DMPDuration)obj;
                    }
                }
                return Duration4;

            }
            set
            {
                // Null is rejected silently, so Duration4 and its DMP stay as they were.
                if (value != null)
                {
                    Duration4 = value;
                    Duration4.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Fifth duration field, backed by Duration5 and keyed by TaskDuration5.
		/// </summary>
		[DisplayName("Duration5"),Description("Duration5 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDuration5", "Duration5")]
        [CustomField(true)]
		public DMPDuration TaskDuration5
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDuration5");
                    if (null != obj)
                    {
                        return (DMPDuration)obj;
                    }
                }
                return Duration5;

            }
            set
            {
                if (value != null)
                {
                    Duration5 = value;
                    // Binds the new Duration5 to this task's DMP, the same step every duration and
                    // date setter in this file performs.
                    Duration5.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Sixth duration field, backed by Duration6.
		/// </summary>
		[DisplayName("Duration6"),Description("Duration6 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDuration6", "Duration6")]
        [CustomField(true)]
		public DMPDuration TaskDuration6
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDuration6");
                    if (null != obj)
                    {
                        return (DMPDuration)obj;
                    }
                }
                // The stored Duration6 is seen whenever show mode is off or no TaskDuration6
                // change is selected.
                return Duration6;

            }
            set
            {
                if (value != null)
                {
                    Duration6 = value;
                    Duration6.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Seventh duration field, backed by Duration7.
		/// </summary>
		[DisplayName("Duration7"),Description("Duration7 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDuration7", "Duration7")]
        [CustomField(true)]
		public DMPDuration TaskDuration7
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // The literal TaskDuration7 must match this property's name for a selected
                    // change to be found.
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDuration7");
                    if (null != obj)
                    {
                        return (DMPDuration)obj;
                    }
                }
                return Duration7;

            }
            set
            {
                if (value != null)
                {
                    Duration7 = value;
                    Duration7.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Eighth duration field, backed by Duration8.
		/// </summary>
		[DisplayName("Duration8"),Description("Duration8 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDuration8", "Duration8")]
        [CustomField(true)]
		public DMPDuration TaskDuration8
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDuration8");
                    if (null != obj)
                    {
                        return (DMPDuration)obj;
                    }
                }
                return Duration8;

            }
            set
            {
                // A null value leaves both Duration8 and its DMP untouched.
                if (value != null)
                {
                    Duration8 = value;
                    Duration8.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Ninth duration field, backed by Duration9.
		/// </summary>
		[DisplayName("Duration9"),Description("Duration9 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDuration9", "Duration9")]
        [CustomField(true)]
		public DMPDuration TaskDuration9
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDuration9");
                    if (null != obj)
                    {
                        // A non-DMPDuration entry under TaskDuration9 throws InvalidCastException
                        // at this cast.
                        return (DMPDuration)obj;
                    }
                }
                return Duration9;

            }
            set
            {
                if (value != null)
                {
                    Duration9 = value;
                    Duration9.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Tenth and last duration field, backed by Duration10.
		/// </summary>
		[DisplayName("Duration10"),Description("Duration10 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDuration10", "Duration10")]
        [CustomField(true)]
		public DMPDuration TaskDuration10
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDuration10");
                    if (null != obj)
                    {
                        return (DMPDuration)obj;
                    }
                }
                return Duration10;

            }
            set
            {
                if (value != null)
                {
                    Duration10 = value;
                    // Only the stored Duration10 changes; any selected TaskDuration10 entry in
                    // changes keeps taking precedence on reads in show mode.
                    Duration10.DMP = DMP;
                }
            }
        }
	
		/// <summary>
		/// First of ten general date fields, holding a DMPDateTime in Date1. It follows the
		/// duration rules: the selected change wins in show mode, null is ignored on set, and DMP
		/// is bound after assignment.
		/// </summary>
		[DisplayName("Date1"),Description("Date1 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDate1", "Date1")]
        [CustomField(true)]
		public DMPDateTime TaskDate1
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDate1");
                    if (null != obj)
                    {
                        // The entry under TaskDate1 must be a DMPDateTime, or this cast throws
                        // InvalidCastException.
                        return (DMPDateTime)obj;
                    }
                }
                return Date1;

            }
            set
            {
                if (value != null)
                {
                    Date1 = value;
                    // Binding to the task's DMP happens only for non-null values, since null never
                    // reaches this line.
                    Date1.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Second date field, backed by Date2 and keyed by TaskDate2.
		/// </summary>
		[DisplayName("Date2"),Description("Date2 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDate2", "Date2")]
        [CustomField(true)]
		public DMPDateTime TaskDate2
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDate2");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                // The stored Date2 is used when no selected change applies.
                return Date2;

            }
            set
            {
                if (value != null)
                {
                    Date2 = value;
                    Date2.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Third date field, backed by Date3.
		/// </summary>
		[DisplayName("Date3"),Description("Date3 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDate3", "Date3")]
        [CustomField(true)]
		public DMPDateTime TaskDate3
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDate3");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Date3;

            }
            set
            {
                // Null is ignored, so Date3 keeps its prior object.
                if (value != null)
                {
                    Date3 = value;
                    Date3.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Fourth date field, backed by Date4 and keyed by TaskDate4.
		/// </summary>
		[DisplayName("Date4"),Description("Date4 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDate4", "Date4")]
        [CustomField(true)]
		public DMPDateTime TaskDate4
		{
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDate4");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Date4;

            }
            set
            {
                if (value != null)
                {
                    Date4 = value;
                    // Attaches the new Date4 to this task's DMP after it has replaced the old
                    // object.
                    Date4.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Fifth date field, backed by Date5.
		/// </summary>
		[DisplayName("Date5"),Description("Date5 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDate5", "Date5")]
        [CustomField(true)]
		public DMPDateTime TaskDate5
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // The key TaskDate5 ties this getter to its entry in changes.
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDate5");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Date5;

            }
            set
            {
                if (value != null)
                {
                    Date5 = value;
                    Date5.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Sixth date field, backed by Date6.
		/// </summary>
		[DisplayName("Date6"),Description("Date6 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDate6", "Date6")]
        [CustomField(true)]
		public DMPDateTime TaskDate6
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDate6");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Date6;

            }
            set
            {
                // A null assignment returns without touching Date6.
                if (value != null)
                {
                    Date6 = value;
                    Date6.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Seventh date field, backed by Date7.
		/// </summary>
		[DisplayName("Date7"),Description("Date7 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDate7", "Date7")]
        [CustomField(true)]
		public DMPDateTime TaskDate7
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDate7");
                    if (null != obj)
                    {
                        // A non-DMPDateTime entry under TaskDate7 throws InvalidCastException
                        // here.
                        return (DMPDateTime)obj;
                    }
                }
                return Date7;

            }
            set
            {
                if (value != null)
                {
                    Date7 = value;
                    Date7.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Eighth date field, backed by Date8.
		/// </summary>
		[DisplayName("Date8"),Description("Date8 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDate8", "Date8")]
        [CustomField(true)]
		public DMPDateTime TaskDate8
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDate8");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Date8;

            }
            set
            {
                if (value != null)
                {
                    Date8 = value;
                    Date8.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Ninth date field, backed by Date9.
		/// </summary>
		[DisplayName("Date9"),Description("Date9 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDate9", "Date9")]
        [CustomField(true)]
		public DMPDateTime TaskDate9
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDate9");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Date9;

            }
            set
            {
                if (value != null)
                {
                    Date9 = value;
                    Date9.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Tenth and last general date field, backed by Date10.
		/// </summary>
		[DisplayName("Date10"),Description("Date10 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskDate10", "Date10")]
        [CustomField(true)]
		public DMPDateTime TaskDate10
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskDate10");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Date10;

            }
            set
            {
                if (value != null)
                {
                    Date10 = value;
                    // Date10's DMP is set to this task's DMP only through this setter.
                    Date10.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// First of ten start fields, each a DMPDateTime held in Start1 through Start10. Nothing in
		/// these properties compares a start with a finish or with another start, so any ordering
		/// between them is left to the callers.
		/// </summary>
		[DisplayName("Start1"),Description("Start1 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskStart1", "Start1")]
        [CustomField(true)]
		public DMPDateTime TaskStart1
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskStart1");
                    if (null != obj)
                    {
                        // The entry under TaskStart1 must be a DMPDateTime, or this cast throws.
                        return (DMPDateTime)obj;
                    }
                }
                return Start1;

            }
            set
            {
                if (value != null)
                {
                    Start1 = value;
                    // The new Start1 is bound to this task's DMP after the assignment, in the same
                    // order as the duration setters.
                    Start1.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Second start field, backed by Start2.
		/// </summary>
		[DisplayName("Start2"),Description("Start2 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskStart2", "Start2")]
        [CustomField(true)]
		public DMPDateTime TaskStart2
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskStart2");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Start2;

            }
            set
            {
                if (value != null)
                {
                    Start2 = value;
                    Start2.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Third start field, backed by Start3.
		/// </summary>
		[DisplayName("Start3"),Description("Start3 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskStart3", "Start3")]
        [CustomField(true)]
		public DMPDateTime TaskStart3
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskStart3");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Start3;

            }
            set
            {
                // Null leaves Start3 unchanged.
                if (value != null)
                {
                    Start3 = value;
                    Start3.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Fourth start field, backed by Start4.
		/// </summary>
		[DisplayName("Start4"),Description("Start4 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskStart4", "Start4")]
        [CustomField(true)]
		public DMPDateTime TaskStart4
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskStart4");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Start4;

            }
            set
            {
                if (value != null)
                {
                    Start4 = value;
                    Start4.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Fifth start field, backed by Start5.
		/// </summary>
		[DisplayName("Start5"),Description("Start5 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskStart5", "Start5")]
        [CustomField(true)]
		public DMPDateTime TaskStart5
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskStart5");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Start5;

            }
            set
            {
                if (value != null)
                {
                    Start5 = value;
                    Start5.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Sixth start field, backed by Start6.
		/// </summary>
		[DisplayName("Start6"),Description("Start6 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskStart6", "Start6")]
        [CustomField(true)]
		public DMPDateTime TaskStart6
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskStart6");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Start6;

            }
            set
            {
                if (value != null)
                {
                    Start6 = value;
                    Start6.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Seventh start field, backed by Start7.
		/// </summary>
		[DisplayName("Start7"),Description("Start7 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskStart7", "Start7")]
        [CustomField(true)]
		public DMPDateTime TaskStart7
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskStart7");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Start7;

            }
            set
            {
                if (value != null)
                {
                    Start7 = value;
                    Start7.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Eighth start field, backed by Start8.
		/// </summary>
		[DisplayName("Start8"),Description("Start8 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskStart8", "Start8")]
        [CustomField(true)]
		public DMPDateTime TaskStart8
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskStart8");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Start8;

            }
            set
            {
                if (value != null)
                {
                    Start8 = value;
                    Start8.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Ninth start field, backed by Start9.
		/// </summary>
		[DisplayName("Start9"),Description("Start9 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskStart9", "Start9")]
        [CustomField(true)]
		public DMPDateTime TaskStart9
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskStart9");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Start9;

            }
            set
            {
                if (value != null)
                {
                    Start9 = value;
                    Start9.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Tenth and last start field, backed by Start10.
		/// </summary>
		[DisplayName("Start10"),Description("Start10 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskStart10", "Start10")]
        [CustomField(true)]
		public DMPDateTime TaskStart10
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskStart10");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                // The stored Start10 is returned when no TaskStart10 change is selected.
                return Start10;

            }
            set
            {
                if (value != null)
                {
                    Start10 = value;
                    Start10.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// First of ten finish fields, Finish1 through Finish10. The setter accepts any non-null
		/// DMPDateTime, even one earlier than the matching start, because no check against the
		/// start fields is made here.
		/// </summary>
		[DisplayName("Finish1"),Description("Finish1 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskFinish1", "Finish1")]
        [CustomField(true)]
		public DMPDateTime TaskFinish1
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFinish1");
                    if (null != obj)
                    {
                        // The entry under TaskFinish1 must be a DMPDateTime, or this cast throws
                        // InvalidCastException.
                        return (DMPDateTime)obj;
                    }
                }
                return Finish1;

            }
            set
            {
                if (value != null)
                {
                    Finish1 = value;
                    Finish1.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Second finish field, backed by Finish2.
		/// </summary>
		[DisplayName("Finish2"),Description("Finish2 of this task.")]
		[ProjectField(true, true)]
		[VisibleGantt("TaskFinish2", "Finish2")]
        [CustomField(true)]
		public DMPDateTime TaskFinish2
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFinish2");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Finish2;

            }
            set
            {
                if (value != null)
                {
                    Finish2 = value;
                    Finish2.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Third finish field, backed by Finish3.
		/// </summary>
		[DisplayName("Finish3"),Description("Finish3 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskFinish3", "Finish3")]
        [CustomField(true)]
        public DMPDateTime TaskFinish3
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFinish3");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Finish3;

            }
            set
            {
                if (value != null)
                {
                    Finish3 = value;
                    Finish3.DMP = DMP;
                }
            }
        }
		
		/// <summary>
		/// Fourth finish field, backed by Finish4.
		/// </summary>
		[DisplayName("Finish4"),Description("Finish4 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskFinish4", "Finish4")]
        [CustomField(true)]
		public DMPDateTime TaskFinish4
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFinish4");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Finish4;

            }
            set
            {
                if (value != null)
                {
                    Finish4 = value;
                    Finish4.DMP = DMP;
                }
            }
        }
		
		/// <summary>
		/// Fifth finish field, backed by Finish5.
		/// </summary>
		[DisplayName("Finish5"),Description("Finish5 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskFinish5", "Finish5")]
        [CustomField(true)]
		public DMPDateTime TaskFinish5
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFinish5");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Finish5;

            }
            set
            {
                if (value != null)
                {
                    Finish5 = value;
                    Finish5.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Sixth finish field, backed by Finish6.
		/// </summary>
		[DisplayName("Finish6"),Description("Finish6 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskFinish6", "Finish6")]
        [CustomField(true)]
		public DMPDateTime TaskFinish6
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFinish6");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Finish6;

            }
            set
            {
                if (value != null)
                {
                    Finish6 = value;
                    Finish6.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Seventh finish field, backed by Finish7.
		/// </summary>
		[DisplayName("Finish7"),Description("Finish7 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskFinish7", "Finish7")]
        [CustomField(true)]
		public DMPDateTime TaskFinish7
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFinish7");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Finish7;

            }
            set
            {
                if (value != null)
                {
                    Finish7 = value;
                    Finish7.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Eighth finish field, backed by Finish8.
		/// </summary>
		[DisplayName("Finish8"),Description("Finish8 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskFinish8", "Finish8")]
        [CustomField(true)]
		public DMPDateTime TaskFinish8
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFinish8");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Finish8;

            }
            set
            {
                if (value != null)
                {
                    Finish8 = value;
                    Finish8.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Ninth finish field, backed by Finish9.
		/// </summary>
		[DisplayName("Finish9"),Description("Finish9 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskFinish9", "Finish9")]
        [CustomField(true)]
		public DMPDateTime TaskFinish9
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFinish9");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Finish9;

            }
            set
            {
                if (value != null)
                {
                    Finish9 = value;
                    Finish9.DMP = DMP;
                }
            }
        }
        
		/// <summary>
		/// Tenth and last finish field, backed by Finish10.
		/// </summary>
		[DisplayName("Finish10"),Description("Finish10 of this task.")]
		[ProjectField(true, true)]
        [VisibleGantt("TaskFinish10", "Finish10")]
        [CustomField(true)]
		public DMPDateTime TaskFinish10
		{

            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskFinish10");
                    if (null != obj)
                    {
                        return (DMPDateTime)obj;
                    }
                }
                return Finish10;

            }
            set
            {
                if (value != null)
                {
                    Finish10 = value;
                    // Finish10's DMP is bound only when a non-null value arrives.
                    Finish10.DMP = DMP;
                }
            }
        }

		/// <summary>
		/// Numeric cost with no VisibleGantt attribute of its own; the Gantt attribute sits instead
		/// on TaskCost1Text, which exposes the formatted form.
		/// </summary>
		[DisplayName("Cost1"),Description("Cost1 of the task")]
		[ProjectField(true, true)]
        [CustomField(true)]
		public double TaskCost1	
		{
			get
			{
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskCost1");
                    if (null != obj)
                    {
                        // (double)obj unboxes, so the entry must be a boxed double. A boxed int
                        // such as 5 throws InvalidCastException, while a boxed 5.0 returns 5.0.
                        return (double)obj;
                    }
                }
                return Cost1;
			}
			// Stores Cost1, then formats through the getter TaskCost1 rather than value. With show
			// mode off, setting 1250.5 stores 1250.5 and formats 1250.5. With show mode on and a
			// selected TaskCost1 of 900.0, Cost1Text is formatted from 900.0 instead.
			set{Cost1 = value;Cost1Text = GetCostString(TaskCost1);}
		}
        
		/// <summary>
		/// Read-only view of the cached Cost1Text. It carries ProjectField(false, false) and no
		/// CustomField, which sets it apart from TaskCost1.
		/// </summary>
		[DisplayName("Cost1"),Description("Cost1 of the task")]
		[ProjectField(false, false)]
		[VisibleGantt("TaskCost1Text", "Cost1")]
		public string TaskCost1Text
		{
			// Returns the cached string without consulting changes. In show mode it can therefore
			// disagree with TaskCost1, and it changes only when the TaskCost1 setter runs.
			get{return Cost1Text;}			
		}

		/// <summary>
		/// Second cost, backed by Cost2. Its formatted text is kept in Cost2Text for TaskCost2Text
		/// to expose.
		/// </summary>
		[DisplayName("Cost2"),Description("Cost2 of the task")]
		[ProjectField(true, true)]
        [CustomField(true)]
		public double TaskCost2	
		{
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskCost2");
                    if (null != obj)
                    {
                        // The entry under TaskCost2 must be a boxed double for this unboxing to
                        // succeed.
                        return (double)obj;
                    }
                }
                return Cost2;
            }
			// Cost2Text is rebuilt from the TaskCost2 getter right after the store, so it reflects
			// any selected change that is active at that moment.
			set{Cost2 = value;Cost2Text = GetCostString(TaskCost2);}
		}
        
		/// <summary>
		/// Read-only text counterpart of TaskCost2, and the one of the pair that carries the Gantt
		/// attribute.
		/// </summary>
		[DisplayName("Cost2"),Description("Cost2 of the task")]
		[VisibleGantt("TaskCost2Text", "Cost2")]
		[ProjectField(false, false)]
		public string TaskCost2Text
		{
			// Gives the last text produced by the TaskCost2 setter.
			get{return Cost2Text;}			
		}

		/// <summary>
		/// Third cost, backed by Cost3 and keyed by TaskCost3.
		/// </summary>
		[DisplayName("Cost3"),Description("Cost3 of the task")]
		[ProjectField(true, true)]
        [CustomField(true)]
		public double TaskCost3	
		{
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskCost3");
                    if (null != obj)
                    {
                        // Unboxing here fails with InvalidCastException for any entry type other
                        // than double.
                        return (double)obj;
                    }
                }
                return Cost3;
            }
			// Store first, format second. Reversing the order would format the old Cost3 when show
			// mode is off.
			set{Cost3 = value;Cost3Text = GetCostString(TaskCost3);}
		}
        
		/// <summary>
		/// Read-only text counterpart of TaskCost3; it has no setter, so its value changes only
		/// through TaskCost3.
		/// </summary>
		[DisplayName("Cost3"),Description("Cost3 of the task")]
		[VisibleGantt("TaskCost3Text", "Cost3")]
		[ProjectField(false, false)]
		public string TaskCost3Text
		{
			get{return Cost3Text;}			
		}

		/// <summary>
		/// Fourth cost, backed by Cost4. Its setter also keeps Cost4Text current.
		/// </summary>
		[DisplayName("Cost4"),Description("Cost4 of the task")]
		[ProjectField(true, true)]
        [CustomField(true)]
		public double TaskCost4	
		{
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object obj = ChangeListDescriptor.GetSelected(changes, "TaskCost4");
                    if (null != obj)
                    {
                        // A boxed double under TaskCost4 is returned in place of the stored Cost4.
                        return (double)obj;
                    }
                }
                return Cost4;
            }
			// Cost4Text is recomputed from the TaskCost4 getter on every set, including when the
			// same value is assigned again.
			set{Cost4 = value;Cost4Text = GetCostString(TaskCost4);}
		}

	}
}
