/*
 * Exposes the second through tenth baseline figures of a task (start, finish, duration, work and
 * cost) as attributed properties over backing members declared elsewhere in the partial class.
 * Each property with a setter has a getter that first checks ShowSelectedValues and HasChanges.
 * When both are true, it asks ChangeListDescriptor.GetSelected for an entry in changes keyed by
 * the property's own name and returns that entry if it is non-null. Otherwise it returns the
 * stored baseline value. Date and duration setters ignore null, store the object and stamp it with
 * this task's DMP, and work setters also mark it as work. Cost setters store the number and
 * rebuild its text form through GetCostString, which read-only text properties expose.
 */
using System.ComponentModel;

namespace DashBoard
{
    public partial class DMPTask : DMBase, IDataGridViewMoveRow, IGanttTask, IMailTemplateObject, ICalendarTask
    {
        #region Baseline

        /// <summary>
        /// Start date of the second baseline. DisplayName and Description come from
        /// System.ComponentModel and are read from metadata, not called. The first VisibleGantt
        /// argument and the key string passed to GetSelected both repeat the property name exactly,
        /// so renaming the property means updating both literals by hand.
        /// </summary>
        [DisplayName("Baseline2 Start")]
        [VisibleGantt("TaskBaselineStart2", "Baseline2 Start")]
        [Description("Start date of the baselined task.")]
        [ProjectField(true, true)]
        public DMPDateTime TaskBaselineStart2
        {
            // The selection lookup runs only when both flags hold. Because && short-circuits,
            // HasChanges is not even read when ShowSelectedValues is false, and with no changes
            // the stored baseline comes straight back.
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // The key is the literal property name. A null result means nothing is
                    // selected for this field, and the getter falls through to the stored value
                    // instead of returning null.
                    object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineStart2");
                    // The cast assumes the selected entry is a DMPDateTime. An entry of any other
                    // type throws InvalidCastException here rather than falling back to the stored
                    // value.
                    if (selected != null) return (DMPDateTime)selected;
                }
                // Reached when selection display is off, when there are no changes, or when the
                // change list has no selected entry under this key.
                return BaselineStart2;
            }
            // Assigning null is silently ignored, so the previous baseline stays in place. After
            // storing, the member is given this task's DMP, so an object built elsewhere ends up
            // tied to the task that received it. The DMP write goes through the member just
            // assigned, which is why it follows the store.
            set { if (value != null) { BaselineStart2 = value; BaselineStart2.DMP = this.DMP; } }
        }

        /// <summary>
        /// Finish date of the second baseline, with the same lookup-then-fallback getter and
        /// null-ignoring setter as the start date. Its key string is "TaskBaselineFinish2".
        /// </summary>
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineFinish2", "Baseline2 Finish")]
        [DisplayName("Baseline2 Finish")]
        [Description("Finish date of the baselined task.")]
        public DMPDateTime TaskBaselineFinish2 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineFinish2"); if (selected != null) return (DMPDateTime)selected; } return BaselineFinish2; } set { if (value != null) { BaselineFinish2 = value; BaselineFinish2.DMP = this.DMP; } } }

        /// <summary>
        /// Duration of the second baseline. A selected entry must be a DMPDuration, and unlike the
        /// work property this getter leaves the object's Work flag as it finds it.
        /// </summary>
        [VisibleGantt("TaskBaselineDuration2", "Baseline2 Duration")]
        [DisplayName("Baseline2 Duration")]
        [Description("Duration of the baselined task.")]
        [ProjectField(true, true)]
        public DMPDuration TaskBaselineDuration2 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineDuration2"); if (selected != null) return (DMPDuration)selected; } return BaselineDuration2; } set { if (value != null) { BaselineDuration2 = value; BaselineDuration2.DMP = this.DMP; } } }

        /// <summary>
        /// Work reuses DMPDuration but is flagged Work = true on both paths. The setter flags the
        /// stored object, and the getter flags the object GetSelected returned before handing it
        /// back. So a pending entry reaches callers as a work value even if it was not marked as
        /// one when it entered the change list.
        /// </summary>
        [VisibleGantt("TaskBaselineWork2", "Baseline2 Work")]
        [ProjectField(true, true)]
        [DisplayName("Baseline2 Work")]
        [Description("Work of the baselined task.")]
        public DMPDuration TaskBaselineWork2 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineWork2"); if (selected != null) { ((DMPDuration)selected).Work = true; return (DMPDuration)selected; } } return BaselineWork2; } set { if (value != null) { BaselineWork2 = value; BaselineWork2.Work = true; BaselineWork2.DMP = this.DMP; } } }

        /// <summary>
        /// Read-only text of the third baseline cost. It returns whatever the cost setter last
        /// wrote and skips the selection lookup entirely, so it can differ from TaskBaselineCost3
        /// while a selection is shown. Its ProjectField passes false as the second flag, where the
        /// editable properties pass true.
        /// </summary>
        [VisibleGantt("TaskBaselineCost3Text", "Baseline3 Cost")]
        [ProjectField(true, false)]
        [DisplayName("Baseline3 Cost")]
        [Description("Baseline3 cost of the task")]
        public string TaskBaselineCost3Text => BaselineCost3Text;

        /// <summary>
        /// The numeric cost carries no VisibleGantt attribute; only its text counterpart does.
        /// Reading and writing the number goes through this property.
        /// </summary>
        [Description("Baseline3 cost of the task")]
        [ProjectField(true, true)]
        [DisplayName("Baseline3 Cost")]
        public double TaskBaselineCost3
        {
            get
            {
                // The same two-flag test as the date properties decides whether the change list is
                // consulted at all.
                if (ShowSelectedValues && HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineCost3");
                    // (double)selected is an unboxing conversion, so the entry must be a boxed
                    // double exactly. For example, 350.0 unboxes, but a boxed int 350 or a decimal
                    // throws InvalidCastException instead of converting.
                    if (selected != null) return (double)selected;
                }
                // A double cannot be null, so this fallback always yields a number, whatever the
                // stored cost is.
                return BaselineCost3;
            }
            // The text is built from the getter, not from value. While ShowSelectedValues and
            // HasChanges hold and a selection exists under "TaskBaselineCost3", the text follows
            // that selection. For example, setting 200 with a selected 350.0 pending stores 200 in
            // BaselineCost3 but formats the text from 350.0. The setter has no null guard because
            // the type is double.
            set { BaselineCost3 = value; BaselineCost3Text = GetCostString(TaskBaselineCost3); }
        }

        /// <summary>
        /// Start date of the third baseline. A null assignment is dropped, and a stored value is
        /// stamped with this task's DMP.
        /// </summary>
        [DisplayName("Baseline3 Start")]
        [Description("Start date of the baselined task.")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineStart3", "Baseline3 Start")]
        public DMPDateTime TaskBaselineStart3 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineStart3"); if (selected != null) return (DMPDateTime)selected; } return BaselineStart3; } set { if (value != null) { BaselineStart3 = value; BaselineStart3.DMP = this.DMP; } } }

        /// <summary>
        /// Finish date of the third baseline, looked up under "TaskBaselineFinish3" when selections
        /// are shown.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Baseline3 Finish")]
        [Description("Finish date of the baselined task.")]
        [VisibleGantt("TaskBaselineFinish3", "Baseline3 Finish")]
        public DMPDateTime TaskBaselineFinish3 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineFinish3"); if (selected != null) return (DMPDateTime)selected; } return BaselineFinish3; } set { if (value != null) { BaselineFinish3 = value; BaselineFinish3.DMP = this.DMP; } } }

        /// <summary>
        /// Duration of the third baseline. The selected entry is cast to DMPDuration without
        /// touching its Work flag.
        /// </summary>
        [VisibleGantt("TaskBaselineDuration3", "Baseline3 Duration")]
        [DisplayName("Baseline3 Duration")]
        [Description("Duration of the baselined task.")]
        [ProjectField(true, true)]
        public DMPDuration TaskBaselineDuration3 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineDuration3"); if (selected != null) return (DMPDuration)selected; } return BaselineDuration3; } set { if (value != null) { BaselineDuration3 = value; BaselineDuration3.DMP = this.DMP; } } }

        /// <summary>
        /// Work of the third baseline. Both the stored value and any returned selection are forced
        /// to Work = true, so callers never see it as a plain duration.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Baseline3 Work")]
        [VisibleGantt("TaskBaselineWork3", "Baseline3 Work")]
        [Description("Work of the baselined task.")]
        public DMPDuration TaskBaselineWork3 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineWork3"); if (selected != null) { ((DMPDuration)selected).Work = true; return (DMPDuration)selected; } } return BaselineWork3; } set { if (value != null) { BaselineWork3 = value; BaselineWork3.Work = true; BaselineWork3.DMP = this.DMP; } } }

        /// <summary>
        /// Text form of the fourth baseline cost. It is only refreshed by the TaskBaselineCost4
        /// setter, so it keeps its last value until that setter runs again.
        /// </summary>
        [DisplayName("Baseline4 Cost")]
        [VisibleGantt("TaskBaselineCost4Text", "Baseline4 Cost")]
        [ProjectField(true, false)]
        [Description("Baseline4 cost of the task")]
        public string TaskBaselineCost4Text => BaselineCost4Text;

        /// <summary>
        /// Fourth baseline cost. The getter prefers a selected pending value, and the setter
        /// rewrites both the number and its text.
        /// </summary>
        [DisplayName("Baseline4 Cost")]
        [ProjectField(true, true)]
        [Description("Baseline4 cost of the task")]
        public double TaskBaselineCost4
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineCost4");
                    // The entry must be a boxed double; any other boxed numeric type fails the
                    // unboxing cast here.
                    if (selected != null) return (double)selected;
                }
                return BaselineCost4;
            }
            // As with the other costs, the text is formatted from the getter, so a pending
            // selection under "TaskBaselineCost4" decides the text while selections are shown.
            set { BaselineCost4 = value; BaselineCost4Text = GetCostString(TaskBaselineCost4); }
        }

        /// <summary>
        /// Start date of the fourth baseline, keyed "TaskBaselineStart4" in the change list.
        /// </summary>
        [VisibleGantt("TaskBaselineStart4", "Baseline4 Start")]
        [ProjectField(true, true)]
        [DisplayName("Baseline4 Start")]
        [Description("Start date of the baselined task.")]
        public DMPDateTime TaskBaselineStart4 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineStart4"); if (selected != null) return (DMPDateTime)selected; } return BaselineStart4; } set { if (value != null) { BaselineStart4 = value; BaselineStart4.DMP = this.DMP; } } }

        /// <summary>
        /// Finish date of the fourth baseline. Null input leaves the stored finish unchanged.
        /// </summary>
        [DisplayName("Baseline4 Finish")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineFinish4", "Baseline4 Finish")]
        [Description("Finish date of the baselined task.")]
        public DMPDateTime TaskBaselineFinish4 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineFinish4"); if (selected != null) return (DMPDateTime)selected; } return BaselineFinish4; } set { if (value != null) { BaselineFinish4 = value; BaselineFinish4.DMP = this.DMP; } } }

        /// <summary>
        /// Duration of the fourth baseline. It returns the selected DMPDuration as is, or the
        /// stored one.
        /// </summary>
        [VisibleGantt("TaskBaselineDuration4", "Baseline4 Duration")]
        [ProjectField(true, true)]
        [DisplayName("Baseline4 Duration")]
        [Description("Duration of the baselined task.")]
        public DMPDuration TaskBaselineDuration4 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineDuration4"); if (selected != null) return (DMPDuration)selected; } return BaselineDuration4; } set { if (value != null) { BaselineDuration4 = value; BaselineDuration4.DMP = this.DMP; } } }

        /// <summary>
        /// Work of the fourth baseline. The getter sets Work = true on the selected object itself
        /// before returning it, so that object stays flagged afterwards.
        /// </summary>
        [DisplayName("Baseline4 Work")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineWork4", "Baseline4 Work")]
        [Description("Work of the baselined task.")]
        public DMPDuration TaskBaselineWork4 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineWork4"); if (selected != null) { ((DMPDuration)selected).Work = true; return (DMPDuration)selected; } } return BaselineWork4; } set { if (value != null) { BaselineWork4 = value; BaselineWork4.Work = true; BaselineWork4.DMP = this.DMP; } } }

        /// <summary>
        /// Read-only text for the fifth baseline cost, filled by the TaskBaselineCost5 setter
        /// through GetCostString.
        /// </summary>
        [DisplayName("Baseline5 Cost")]
        [Description("Baseline5 cost of the task")]
        [ProjectField(true, false)]
        [VisibleGantt("TaskBaselineCost5Text", "Baseline5 Cost")]
        public string TaskBaselineCost5Text => BaselineCost5Text;

        /// <summary>
        /// Fifth baseline cost. It reads a pending selection under "TaskBaselineCost5" when both
        /// flags hold, and otherwise reads BaselineCost5.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Baseline5 Cost")]
        [Description("Baseline5 cost of the task")]
        public double TaskBaselineCost5
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineCost5");
                    if (selected != null) return (double)selected;
                }
                return BaselineCost5;
            }
            // Storing the number first matters, because the text is then built from the getter.
            // When no selection applies, that getter returns the number just stored.
            set { BaselineCost5 = value; BaselineCost5Text = GetCostString(TaskBaselineCost5); }
        }

        /// <summary>
        /// Start date of the fifth baseline. Setting null does nothing, and a non-null value is
        /// stored and given this task's DMP.
        /// </summary>
        [DisplayName("Baseline5 Start")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineStart5", "Baseline5 Start")]
        [Description("Start date of the baselined task.")]
        public DMPDateTime TaskBaselineStart5 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineStart5"); if (selected != null) return (DMPDateTime)selected; } return BaselineStart5; } set { if (value != null) { BaselineStart5 = value; BaselineStart5.DMP = this.DMP; } } }

        /// <summary>
        /// Finish date of the fifth baseline, with the same selection lookup under its own property
        /// name.
        /// </summary>
        [Description("Finish date of the baselined task.")]
        [DisplayName("Baseline5 Finish")]
        [VisibleGantt("TaskBaselineFinish5", "Baseline5 Finish")]
        [ProjectField(true, true)]
        public DMPDateTime TaskBaselineFinish5 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineFinish5"); if (selected != null) return (DMPDateTime)selected; } return BaselineFinish5; } set { if (value != null) { BaselineFinish5 = value; BaselineFinish5.DMP = this.DMP; } } }

        /// <summary>
        /// Duration of the fifth baseline, read from a pending selection first when
        /// ShowSelectedValues and HasChanges are both true.
        /// </summary>
        [VisibleGantt("TaskBaselineDuration5", "Baseline5 Duration")]
        [Description("Duration of the baselined task.")]
        [ProjectField(true, true)]
        [DisplayName("Baseline5 Duration")]
        public DMPDuration TaskBaselineDuration5 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineDuration5"); if (selected != null) return (DMPDuration)selected; } return BaselineDuration5; } set { if (value != null) { BaselineDuration5 = value; BaselineDuration5.DMP = this.DMP; } } }

        /// <summary>
        /// Work of the fifth baseline. It is marked Work = true on set and on a selected return,
        /// but the stored-value path returns BaselineWork5 without re-marking it.
        /// </summary>
        [DisplayName("Baseline5 Work")]
        [VisibleGantt("TaskBaselineWork5", "Baseline5 Work")]
        [Description("Work of the baselined task.")]
        [ProjectField(true, true)]
        public DMPDuration TaskBaselineWork5 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineWork5"); if (selected != null) { ((DMPDuration)selected).Work = true; return (DMPDuration)selected; } } return BaselineWork5; } set { if (value != null) { BaselineWork5 = value; BaselineWork5.Work = true; BaselineWork5.DMP = this.DMP; } } }

        /// <summary>
        /// Text of the sixth baseline cost. Like the other text properties, it has no setter and
        /// does no lookup of its own.
        /// </summary>
        [DisplayName("Baseline6 Cost")]
        [ProjectField(true, false)]
        [Description("Baseline cost of the task")]
        [VisibleGantt("TaskBaselineCost6Text", "Baseline6 Cost")]
        public string TaskBaselineCost6Text => BaselineCost6Text;

        /// <summary>
        /// Sixth baseline cost. A selected entry under "TaskBaselineCost6" must unbox as double,
        /// and anything else throws.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Baseline6 Cost")]
        [Description("Baseline6 cost of the task")]
        public double TaskBaselineCost6
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineCost6");
                    if (selected != null) return (double)selected;
                }
                return BaselineCost6;
            }
            // Setting 0 stores 0 and formats the text from the getter's result, which is 0 unless
            // a selection is pending.
            set { BaselineCost6 = value; BaselineCost6Text = GetCostString(TaskBaselineCost6); }
        }

        /// <summary>
        /// Start date of the sixth baseline. The stored object receives this task's DMP after
        /// assignment.
        /// </summary>
        [Description("Start date of the baselined task.")]
        [DisplayName("Baseline6 Start")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineStart6", "Baseline6 Start")]
        public DMPDateTime TaskBaselineStart6 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineStart6"); if (selected != null) return (DMPDateTime)selected; } return BaselineStart6; } set { if (value != null) { BaselineStart6 = value; BaselineStart6.DMP = this.DMP; } } }

        /// <summary>
        /// Finish date of the sixth baseline, looked up under "TaskBaselineFinish6" when selections
        /// are shown.
        /// </summary>
        [Description("Finish date of the baselined task.")]
        [DisplayName("Baseline6 Finish")]
        [VisibleGantt("TaskBaselineFinish6", "Baseline6 Finish")]
        [ProjectField(true, true)]
        public DMPDateTime TaskBaselineFinish6 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineFinish6"); if (selected != null) return (DMPDateTime)selected; } return BaselineFinish6; } set { if (value != null) { BaselineFinish6 = value; BaselineFinish6.DMP = this.DMP; } } }

        /// <summary>
        /// Duration of the sixth baseline, following the same cast-or-fallback pattern as the
        /// earlier durations.
        /// </summary>
        [DisplayName("Baseline6 Duration")]
        [VisibleGantt("TaskBaselineDuration6", "Baseline6 Duration")]
        [Description("Duration of the baselined task.")]
        [ProjectField(true, true)]
        public DMPDuration TaskBaselineDuration6 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineDuration6"); if (selected != null) return (DMPDuration)selected; } return BaselineDuration6; } set { if (value != null) { BaselineDuration6 = value; BaselineDuration6.DMP = this.DMP; } } }

        /// <summary>
        /// Work of the sixth baseline. The Work flag is written onto the returned selection and
        /// onto the stored value, so both are treated as work.
        /// </summary>
        [Description("Work of the baselined task.")]
        [DisplayName("Baseline6 Work")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineWork6", "Baseline6 Work")]
        public DMPDuration TaskBaselineWork6 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineWork6"); if (selected != null) { ((DMPDuration)selected).Work = true; return (DMPDuration)selected; } } return BaselineWork6; } set { if (value != null) { BaselineWork6 = value; BaselineWork6.Work = true; BaselineWork6.DMP = this.DMP; } } }

        /// <summary>
        /// Text of the seventh baseline cost, updated only when TaskBaselineCost7 is assigned.
        /// </summary>
        [DisplayName("Baseline7 Cost")]
        [Description("Baseline7 cost of the task")]
        [ProjectField(true, false)]
        [VisibleGantt("TaskBaselineCost7Text", "Baseline7 Cost")]
        public string TaskBaselineCost7Text => BaselineCost7Text;

        /// <summary>
        /// Seventh baseline cost. The getter tries the change list first, then falls back to
        /// BaselineCost7.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Baseline7 Cost")]
        [Description("Baseline7 cost of the task")]
        public double TaskBaselineCost7
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineCost7");
                    if (selected != null) return (double)selected;
                }
                return BaselineCost7;
            }
            // The text is formatted from TaskBaselineCost7 as read back through the getter, so it
            // can reflect a pending selection rather than the value just stored.
            set { BaselineCost7 = value; BaselineCost7Text = GetCostString(TaskBaselineCost7); }
        }

        /// <summary>
        /// Start date of the seventh baseline. A null assignment is ignored rather than clearing
        /// it.
        /// </summary>
        [VisibleGantt("TaskBaselineStart7", "Baseline7 Start")]
        [DisplayName("Baseline7 Start")]
        [Description("Start date of the baselined task.")]
        [ProjectField(true, true)]
        public DMPDateTime TaskBaselineStart7 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineStart7"); if (selected != null) return (DMPDateTime)selected; } return BaselineStart7; } set { if (value != null) { BaselineStart7 = value; BaselineStart7.DMP = this.DMP; } } }

        /// <summary>
        /// Finish date of the seventh baseline, keyed by its own property name in the change list.
        /// </summary>
        [Description("Finish date of the baselined task.")]
        [DisplayName("Baseline7 Finish")]
        [VisibleGantt("TaskBaselineFinish7", "Baseline7 Finish")]
        [ProjectField(true, true)]
        public DMPDateTime TaskBaselineFinish7 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineFinish7"); if (selected != null) return (DMPDateTime)selected; } return BaselineFinish7; } set { if (value != null) { BaselineFinish7 = value; BaselineFinish7.DMP = this.DMP; } } }

        /// <summary>
        /// Duration of the seventh baseline. The selected entry must be a DMPDuration, or the cast
        /// throws.
        /// </summary>
        [DisplayName("Baseline7 Duration")]
        [VisibleGantt("TaskBaselineDuration7", "Baseline7 Duration")]
        [Description("Duration of the baselined task.")]
        [ProjectField(true, true)]
        public DMPDuration TaskBaselineDuration7 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineDuration7"); if (selected != null) return (DMPDuration)selected; } return BaselineDuration7; } set { if (value != null) { BaselineDuration7 = value; BaselineDuration7.DMP = this.DMP; } } }

        /// <summary>
        /// Work of the seventh baseline, forced to Work = true on set and on a selected return.
        /// </summary>
        [VisibleGantt("TaskBaselineWork7", "Baseline7 Work")]
        [DisplayName("Baseline7 Work")]
        [Description("Work of the baselined task.")]
        [ProjectField(true, true)]
        public DMPDuration TaskBaselineWork7 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineWork7"); if (selected != null) { ((DMPDuration)selected).Work = true; return (DMPDuration)selected; } } return BaselineWork7; } set { if (value != null) { BaselineWork7 = value; BaselineWork7.Work = true; BaselineWork7.DMP = this.DMP; } } }

        /// <summary>
        /// Text of the eighth baseline cost. Its ProjectField second flag is false, like the other
        /// text properties.
        /// </summary>
        [Description("Baseline8 cost of the task")]
        [DisplayName("Baseline8 Cost")]
        [ProjectField(true, false)]
        [VisibleGantt("TaskBaselineCost8Text", "Baseline8 Cost")]
        public string TaskBaselineCost8Text => BaselineCost8Text;

        /// <summary>
        /// Eighth baseline cost. The pending value wins only when both flags hold and GetSelected
        /// returns non-null.
        /// </summary>
        [DisplayName("Baseline8 Cost")]
        [Description("Baseline8 cost of the task")]
        [ProjectField(true, true)]
        public double TaskBaselineCost8
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineCost8");
                    if (selected != null) return (double)selected;
                }
                return BaselineCost8;
            }
            // The number is stored before the text is rebuilt from the getter, keeping the two in
            // step when no selection is pending.
            set { BaselineCost8 = value; BaselineCost8Text = GetCostString(TaskBaselineCost8); }
        }

        /// <summary>
        /// Start date of the eighth baseline, stamped with this task's DMP whenever a non-null
        /// value is set.
        /// </summary>
        [DisplayName("Baseline8 Start")]
        [Description("Start date of the baselined task.")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineStart8", "Baseline8 Start")]
        public DMPDateTime TaskBaselineStart8 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineStart8"); if (selected != null) return (DMPDateTime)selected; } return BaselineStart8; } set { if (value != null) { BaselineStart8 = value; BaselineStart8.DMP = this.DMP; } } }

        /// <summary>
        /// Finish date of the eighth baseline. Its selection key is "TaskBaselineFinish8".
        /// </summary>
        [ProjectField(true, true)]
        [Description("Finish date of the baselined task.")]
        [DisplayName("Baseline8 Finish")]
        [VisibleGantt("TaskBaselineFinish8", "Baseline8 Finish")]
        public DMPDateTime TaskBaselineFinish8 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineFinish8"); if (selected != null) return (DMPDateTime)selected; } return BaselineFinish8; } set { if (value != null) { BaselineFinish8 = value; BaselineFinish8.DMP = this.DMP; } } }

        /// <summary>
        /// Duration of the eighth baseline. A selected entry is returned without changing its Work
        /// flag.
        /// </summary>
        [DisplayName("Baseline8 Duration")]
        [Description("Duration of the baselined task.")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineDuration8", "Baseline8 Duration")]
        public DMPDuration TaskBaselineDuration8 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineDuration8"); if (selected != null) return (DMPDuration)selected; } return BaselineDuration8; } set { if (value != null) { BaselineDuration8 = value; BaselineDuration8.DMP = this.DMP; } } }

        /// <summary>
        /// Work of the eighth baseline. Setting Work = true on the selected object mutates whatever
        /// GetSelected handed back.
        /// </summary>
        [Description("Work of the baselined task.")]
        [DisplayName("Baseline8 Work")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineWork8", "Baseline8 Work")]
        public DMPDuration TaskBaselineWork8 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineWork8"); if (selected != null) { ((DMPDuration)selected).Work = true; return (DMPDuration)selected; } } return BaselineWork8; } set { if (value != null) { BaselineWork8 = value; BaselineWork8.Work = true; BaselineWork8.DMP = this.DMP; } } }

        /// <summary>
        /// Text of the ninth baseline cost, produced by GetCostString in the TaskBaselineCost9
        /// setter.
        /// </summary>
        [Description("Baseline9 cost of the task")]
        [DisplayName("Baseline9 Cost")]
        [ProjectField(true, false)]
        [VisibleGantt("TaskBaselineCost9Text", "Baseline9 Cost")]
        public string TaskBaselineCost9Text => BaselineCost9Text;

        /// <summary>
        /// Ninth baseline cost. It reads the change list under "TaskBaselineCost9" only while
        /// selections are shown and changes exist.
        /// </summary>
        [DisplayName("Baseline9 Cost")]
        [Description("Baseline9 cost of the task")]
        [ProjectField(true, true)]
        public double TaskBaselineCost9
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineCost9");
                    if (selected != null) return (double)selected;
                }
                return BaselineCost9;
            }
            // The text is formatted from the getter's result, so with a selected 90.5 pending,
            // setting 10 still formats 90.5.
            set { BaselineCost9 = value; BaselineCost9Text = GetCostString(TaskBaselineCost9); }
        }

        /// <summary>
        /// Start date of the ninth baseline, with the null-ignoring setter and DMP stamping used
        /// throughout.
        /// </summary>
        [Description("Start date of the baselined task.")]
        [DisplayName("Baseline9 Start")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineStart9", "Baseline9 Start")]
        public DMPDateTime TaskBaselineStart9 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineStart9"); if (selected != null) return (DMPDateTime)selected; } return BaselineStart9; } set { if (value != null) { BaselineStart9 = value; BaselineStart9.DMP = this.DMP; } } }

        /// <summary>
        /// Finish date of the ninth baseline, with the same fallback to the stored member when
        /// nothing is selected.
        /// </summary>
        [VisibleGantt("TaskBaselineFinish9", "Baseline9 Finish")]
        [DisplayName("Baseline9 Finish")]
        [Description("Finish date of the baselined task.")]
        [ProjectField(true, true)]
        public DMPDateTime TaskBaselineFinish9 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineFinish9"); if (selected != null) return (DMPDateTime)selected; } return BaselineFinish9; } set { if (value != null) { BaselineFinish9 = value; BaselineFinish9.DMP = this.DMP; } } }

        /// <summary>
        /// Duration of the ninth baseline. The selected entry is cast to DMPDuration and returned
        /// unchanged.
        /// </summary>
        [Description("Duration of the baselined task.")]
        [DisplayName("Baseline9 Duration")]
        [VisibleGantt("TaskBaselineDuration9", "Baseline9 Duration")]
        [ProjectField(true, true)]
        public DMPDuration TaskBaselineDuration9 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineDuration9"); if (selected != null) return (DMPDuration)selected; } return BaselineDuration9; } set { if (value != null) { BaselineDuration9 = value; BaselineDuration9.DMP = this.DMP; } } }

        /// <summary>
        /// Work of the ninth baseline. Its selection key and first VisibleGantt argument are
        /// "TaskBaselineWork9", matching the property name.
        /// </summary>
        [DisplayName("Baseline9 Work")]
        [VisibleGantt("TaskBaselineWork9", "Baseline Work9")]
        [Description("Work of the baselined task.")]
        [ProjectField(true, true)]
        public DMPDuration TaskBaselineWork9 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineWork9"); if (selected != null) { ((DMPDuration)selected).Work = true; return (DMPDuration)selected; } } return BaselineWork9; } set { if (value != null) { BaselineWork9 = value; BaselineWork9.Work = true; BaselineWork9.DMP = this.DMP; } } }

        /// <summary>
        /// Text of the tenth baseline cost. It is read-only and mirrors whatever the
        /// TaskBaselineCost10 setter last wrote.
        /// </summary>
        [VisibleGantt("TaskBaselineCost10Text", "Baseline10 Cost")]
        [DisplayName("Baseline10 Cost")]
        [Description("Baseline10 cost of the task")]
        [ProjectField(true, false)]
        public string TaskBaselineCost10Text => BaselineCost10Text;

        /// <summary>
        /// Tenth baseline cost. It prefers a selected double under "TaskBaselineCost10" and
        /// otherwise returns BaselineCost10.
        /// </summary>
        [Description("Baseline10 cost of the task")]
        [DisplayName("Baseline10 Cost")]
        [ProjectField(true, true)]
        public double TaskBaselineCost10
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineCost10");
                    if (selected != null) return (double)selected;
                }
                return BaselineCost10;
            }
            // As with the other costs, the text comes from the getter, so a pending selection
            // determines it while ShowSelectedValues and HasChanges hold.
            set { BaselineCost10 = value; BaselineCost10Text = GetCostString(TaskBaselineCost10); }
        }

        /// <summary>
        /// Start date of the tenth baseline. Null is ignored, and a non-null value is stored and
        /// then given this task's DMP.
        /// </summary>
        [DisplayName("Baseline10 Start")]
        [Description("Start date of the baselined task.")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskBaselineStart10", "Baseline10 Start")]
        public DMPDateTime TaskBaselineStart10 { get { if (ShowSelectedValues && HasChanges) { object selected = ChangeListDescriptor.GetSelected(changes, "TaskBaselineStart10"); if (selected != null) return (DMPDateTime)selected; } return BaselineStart10; } set { if (value != null) { BaselineStart10 = value; BaselineStart10.DMP = this.DMP; } } }

        #endregion Baseline
    }
}
