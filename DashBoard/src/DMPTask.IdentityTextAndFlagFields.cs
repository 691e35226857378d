/*
 * Exposes a task's identity, completion, name, contact, estimate flag, tenth baseline values,
 * thirty text fields and sixteen flag fields as attributed properties over backing members held
 * elsewhere in the partial class. Most getters share one path: when ShowSelectedValues and
 * HasChanges are both true they ask ChangeListDescriptor.GetSelected for a value kept in changes
 * under the property's own name, return it if non-null, and otherwise return the backing member.
 * Setters write only the backing member and never touch changes, so while a selection exists a
 * read after a write still returns the selection. Reference-typed setters ignore null and keep the
 * previous value.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace DashBoard {
    /// <summary>
    /// A task.
    /// </summary>
    public partial class DMPTask : DMBase, IDataGridViewMoveRow, IGanttTask, IMailTemplateObject, ICalendarTask {
        /// <summary>
        /// The unique ID of the task.
        /// </summary>
        [ProjectField(true, false), VisibleGanttAttribute("TaskUniqueID", "Unique ID")]
        public int TaskUniqueID {
            // Passes straight through to UniqueID with no change-list lookup, so a selected value
            // from changes never replaces it.
            get {
                return UniqueID;
            }
            set {
                // Writes UniqueID directly; unlike the reference-typed setters below there is no
                // guard, so any int, including 0 or a negative, is stored.
                UniqueID = value;
            }
        }

        /// <summary>
        /// The ID of the task.
        /// </summary>
        [Description("ID of task"), DisplayName("ID"), ProjectField(true, false), VisibleGanttAttribute("TaskID", "ID")]
        public int TaskID {
            get {
                // A new task whose ID is still 0 reports NewSuggestedID instead: with isNew true
                // and ID 0 it returns the suggestion, with ID 7 it returns 7, and once isNew is
                // false an ID of 0 is returned as 0.
                if (ID == 0 && isNew)
                    return NewSuggestedID;
                else
                    return ID;
            }
            set {
                // Storing 0 on a new task makes the getter fall back to NewSuggestedID again
                // rather than show 0.
                ID = value;
            }
        }

        /// <summary>
        /// Has no backing member or change-list lookup of its own; both directions go through the
        /// percent-complete value.
        /// </summary>
        [DisplayName("Complete"), Description("Task is completed."), ProjectField(true, false), VisibleGanttAttribute("TaskComplete", "Complete")]
        public bool TaskComplete {
            get {
                // Only exactly 100 counts as complete, so 99 reads false and 100 reads true.
                return PercentComplete == 100;
            }
            set {
                // Routed through TaskPercentComplete rather than a field, so that setter's own
                // handling runs; false always writes 0, so clearing the flag on a task at 60 drops
                // it to 0 rather than restoring 60.
                TaskPercentComplete = value ? 100 : 0;
            }
        }

        /// <summary>
        /// The name of the task.
        /// </summary>
        [DisplayName("Task Name"), Description("Name of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskName", "Task Name")]
        public string TaskName {
            get {
                // The && short-circuits, so HasChanges is not evaluated when ShowSelectedValues is
                // false, and in that case Name is returned even if changes hold a selection.
                if ((ShowSelectedValues) && (HasChanges)) {
                    // The key must match the property name exactly; renaming the property without
                    // updating this string makes every lookup miss and the stored Name show
                    // instead. A non-string value under this key makes the cast throw
                    // InvalidCastException.
                    string sVal = (string)ChangeListDescriptor.GetSelected(changes, "TaskName");
                    // Null means nothing is selected: with Name "Build" and no selection the
                    // getter returns "Build", while a selected "Build v2" is returned in its
                    // place.
                    if (sVal != null)
                        return sVal;
                }

                return Name;
            }
            set {
                // Null is ignored so Name keeps its previous value; the setter never touches
                // changes, so while a selection exists a read after this write still returns the
                // selection.
                if (value != null)
                    Name = value;
            }
        }

        /// <summary>
        /// The contact person for this task.
        /// </summary>
        [Description("Contact person for the task."), DisplayName("Contact"), ProjectField(true, true), VisibleGanttAttribute("TaskContact", "Contact")]
        public string TaskContact {
            get {
                // Same precedence as TaskName: a selected contact only wins when both
                // ShowSelectedValues and HasChanges are true.
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Looked up under the key "TaskContact", which has to stay equal to the
                    // property name; the direct string cast throws if something other than a
                    // string was stored.
                    string sVal = (string)ChangeListDescriptor.GetSelected(changes, "TaskContact");
                    if (sVal != null)
                        return sVal;
                }

                return Contact;
            }
            set {
                // A null contact is dropped rather than stored, so Contact cannot be set to null
                // through this property.
                if (value != null)
                    Contact = value;
            }
        }

        /// <summary>
        /// The duration is estimated.
        /// </summary>
        [Description("Duration is estimated"), DisplayName("Estimated"), ProjectField(true, true), VisibleGanttAttribute("TaskEstimated", "Estimated")]
        public bool TaskEstimated {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Kept as object so null can mean no selection before the unboxing cast; a
                    // selected false is non-null and therefore overrides an Estimated of true.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskEstimated");

                    if (val != null)
                        return (bool)val;
                }

                return Estimated;
            }
            set {
                Estimated = value;

                // The flag is mirrored onto TaskDuration and TaskRemainingDuration so they agree
                // with the task; either one is skipped when null, and a duration object assigned
                // afterwards is not updated by this setter.
                if (TaskDuration != null) TaskDuration.Estimated = Estimated;
                if (TaskRemainingDuration != null) TaskRemainingDuration.Estimated = Estimated;
            }
        }

        /// <summary>
        /// The baselined task's finish date
        /// </summary>
        [DisplayName("Baseline10 Finish"), Description("Finish date of the baselined task."), ProjectField(true, true), VisibleGanttAttribute("TaskBaselineFinish10", "Baseline10 Finish")]
        public DMPDateTime TaskBaselineFinish10 {
            set {
                // Null is ignored, so the previous baseline finish stays in place.
                if (value != null) {
                    this.BaselineFinish10 = value;
                    // DMP is read at the moment of assignment, so the stored value holds the
                    // task's current DMP and a later change to the task's DMP is not carried over
                    // to it.
                    this.BaselineFinish10.DMP = DMP;
                }
            }
            get {
                // Like the other baseline getters, a selected value is returned as is, without the
                // DMP assignment the setter performs.
                if ((ShowSelectedValues) && (HasChanges)) {
                    // The key "TaskBaselineFinish10" must match the property name; a selected
                    // value of another type makes the cast throw.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskBaselineFinish10");

                    if (val != null)
                        return (DMPDateTime)val;
                }

                return BaselineFinish10;
            }
        }

        /// <summary>
        /// The baselined task's duration
        /// </summary>
        [ProjectField(true, true), Description("Duration of the baselined task.")]
        [DisplayName("Baseline10 Duration")]
        [VisibleGanttAttribute("TaskBaselineDuration10", "Baseline10 Duration")]
        public DMPDuration TaskBaselineDuration10 {
            set {
                // Same rules as the finish setter: null is ignored and the stored duration is
                // given the task's current DMP.
                if (value != null) {
                    this.BaselineDuration10 = value;
                    this.BaselineDuration10.DMP = DMP;
                }
            }
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Keyed by "TaskBaselineDuration10"; the returned selection is not marked as
                    // work, which is what separates this getter from TaskBaselineWork10.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskBaselineDuration10");

                    if (val != null)
                        return (DMPDuration)val;
                }

                return BaselineDuration10;
            }
        }

        /// <summary>
        /// The baselined task's work
        /// </summary>
        [DisplayName("Baseline10 Work"), Description("Work of the baselined task."), ProjectField(true, true), VisibleGanttAttribute("TaskBaselineWork10", "Baseline10 Work")]
        public DMPDuration TaskBaselineWork10 {
            set {
                if (value != null) {
                    this.BaselineWork10 = value;
                    // Work is set to true on the stored value, the only step that differs from
                    // TaskBaselineDuration10, which uses the same DMPDuration type.
                    this.BaselineWork10.Work = true;
                    this.BaselineWork10.DMP = DMP;
                }
            }
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskBaselineWork10");

                    if (val != null) {
                        ((DMPDuration)val).Work = true;
                        return (DMPDuration)val;
                    }
                }

                // The stored value only has Work true if it was assigned through this property's
                // setter; code that writes BaselineWork10 directly bypasses that step.
                return BaselineWork10;
            }
        }

        /// <summary>
        /// The display name of the task.
        /// </summary>
        [ProjectField(false, false)]
        public string TaskDisplayName {
            get {
                // Read-only and taken from ToString, so it follows whatever this type's ToString
                // returns and never consults changes.
                return ToString();
            }
        }

        /// <summary>
        /// Text1 of the task.
        /// </summary>
        [DisplayName("Text1"), Description("Text1 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText1", "Text1"), CustomField(true)]
        public string TaskText1 {
            get {
                // Text1 through Text30 all follow this shape; only the backing member and the key
                // differ, and each key is the property's own name.
                if ((ShowSelectedValues) && (HasChanges)) {
                    // With ShowSelectedValues and HasChanges both true, Text1 "Draft" and a
                    // selected "Review" under "TaskText1" give "Review"; a null selection gives
                    // "Draft".
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText1");

                    if (val != null)
                        return (string)val;
                }

                return Text1;
            }
            set {
                // Null is ignored, so Text1 keeps its old value; the write does not reach changes.
                if (value != null)
                    Text1 = value;
            }
        }

        /// <summary>
        /// Text2 of the task.
        /// </summary>
        [DisplayName("Text2"), Description("Text2 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText2", "Text2"), CustomField(true)]
        public string TaskText2 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // The key "TaskText2" must stay in step with the property name, or the lookup
                    // always misses and Text2 is shown.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText2");

                    // The value is cast to string only after the null check; a non-string value
                    // under this key throws InvalidCastException.
                    if (val != null)
                        return (string)val;
                }

                return Text2;
            }
            set {
                // A null assignment leaves Text2 unchanged.
                if (value != null)
                    Text2 = value;
            }
        }

        /// <summary>
        /// Text3 of the task.
        /// </summary>
        [DisplayName("Text3"), Description("Text3 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText3", "Text3"), CustomField(true)]
        public string TaskText3 {
            get {
                // When ShowSelectedValues is false the stored Text3 is returned at once, without
                // evaluating HasChanges or querying the change list.
                if ((ShowSelectedValues) && (HasChanges)) {
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText3");

                    if (val != null)
                        return (string)val;
                }

                return Text3;
            }
            set {
                // Only Text3 is written; a selection already in changes still takes precedence on
                // the next read.
                if (value != null)
                    Text3 = value;
            }
        }

        /// <summary>
        /// Text4 of the task.
        /// </summary>
        [DisplayName("Text4"), Description("Text4 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText4", "Text4"), CustomField(true)]
        public string TaskText4 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Lookup under "TaskText4"; a null result means nothing is selected for this
                    // field.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText4");

                    if (val != null)
                        return (string)val;
                }

                return Text4;
            }
            set {
                // Null is skipped, so assigning null is a no-op rather than a clear.
                if (value != null)
                    Text4 = value;
            }
        }

        /// <summary>
        /// Text5 of the task.
        /// </summary>
        [DisplayName("Text5"), Description("Text5 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText5", "Text5"), CustomField(true)]
        public string TaskText5 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // If HasChanges is false nothing in changes is consulted, even with
                    // ShowSelectedValues on, and Text5 is returned.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText5");

                    if (val != null)
                        return (string)val;
                }

                return Text5;
            }
            set {
                // Null leaves Text5 as it was.
                if (value != null)
                    Text5 = value;
            }
        }

        /// <summary>
        /// Text6 of the task.
        /// </summary>
        [DisplayName("Text6"), Description("Text6 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText6", "Text6"), CustomField(true)]
        public string TaskText6 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Keyed by "TaskText6"; copying this block for a new field needs the key
                    // changed along with the backing member, or two properties would read the same
                    // selection.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText6");

                    if (val != null)
                        return (string)val;
                }

                return Text6;
            }
            set {
                // Writes Text6 for any non-null string and leaves changes untouched.
                if (value != null)
                    Text6 = value;
            }
        }

        /// <summary>
        /// Text7 of the task.
        /// </summary>
        [DisplayName("Text7"), Description("Text7 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText7", "Text7"), CustomField(true)]
        public string TaskText7 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Example: Text7 "A", selected "B" under "TaskText7", both switches true, so
                    // "B" is returned; with ShowSelectedValues false "A" is returned.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText7");

                    if (val != null)
                        return (string)val;
                }

                return Text7;
            }
            set {
                // Null keeps the previous Text7.
                if (value != null)
                    Text7 = value;
            }
        }

        /// <summary>
        /// Text8 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text8"), Description("Text8 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText8", "Text8")]
        public string TaskText8 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // The selection replaces Text8 whenever it is non-null; only null falls
                    // through to the stored value.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText8");

                    if (val != null)
                        return (string)val;
                }

                return Text8;
            }
            set {
                // A null argument does not clear Text8.
                if (value != null)
                    Text8 = value;
            }
        }

        /// <summary>
        /// Text9 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text9"), Description("Text9 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText9", "Text9")]
        public string TaskText9 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Lookup key "TaskText9"; a non-string selection makes the cast throw.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText9");

                    if (val != null)
                        return (string)val;
                }

                return Text9;
            }
            set {
                // Setting Text9 while a selection exists does not change what the getter returns
                // until the selection is gone or display of selections is off.
                if (value != null)
                    Text9 = value;
            }
        }

        /// <summary>
        /// Text10 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text10"), Description("Text10 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText10", "Text10")]
        public string TaskText10 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Key "TaskText10" differs from "TaskText1" only by its suffix, so a mistyped
                    // key here would read another field's selection without any error.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText10");

                    if (val != null)
                        return (string)val;
                }

                return Text10;
            }
            set {
                // Null is ignored; Text10 keeps its value.
                if (value != null)
                    Text10 = value;
            }
        }

        /// <summary>
        /// Text11 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text11"), Description("Text11 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText11", "Text11")]
        public string TaskText11 {
            get {
                // ShowSelectedValues is tested first; when it is false the change list is never
                // read and Text11 comes back as stored.
                if ((ShowSelectedValues) && (HasChanges)) {
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText11");

                    if (val != null)
                        return (string)val;
                }

                return Text11;
            }
            set {
                // Only non-null strings reach Text11.
                if (value != null)
                    Text11 = value;
            }
        }

        /// <summary>
        /// Text12 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text12"), Description("Text12 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText12", "Text12")]
        public string TaskText12 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Under key "TaskText12"; null from the lookup falls through to Text12.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText12");

                    if (val != null)
                        return (string)val;
                }

                return Text12;
            }
            set {
                // A null write is a no-op; changes is not updated.
                if (value != null)
                    Text12 = value;
            }
        }

        /// <summary>
        /// Text13 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text13"), Description("Text13 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText13", "Text13")]
        public string TaskText13 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Example: no selection under "TaskText13" gives null here, so the stored
                    // Text13 is returned even though HasChanges is true.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText13");

                    if (val != null)
                        return (string)val;
                }

                return Text13;
            }
            set {
                // Null leaves Text13 untouched.
                if (value != null)
                    Text13 = value;
            }
        }

        /// <summary>
        /// Text14 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text14"), Description("Text14 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText14", "Text14")]
        public string TaskText14 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // The key matches the property name "TaskText14"; keep the two in step.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText14");

                    if (val != null)
                        return (string)val;
                }

                return Text14;
            }
            set {
                // Non-null values overwrite Text14; null is dropped.
                if (value != null)
                    Text14 = value;
            }
        }

        /// <summary>
        /// Text15 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text15"), Description("Text15 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText15", "Text15")]
        public string TaskText15 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // A non-null selection under "TaskText15" is cast to string and returned
                    // instead of Text15.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText15");

                    if (val != null)
                        return (string)val;
                }

                return Text15;
            }
            set {
                // Null does not reach Text15.
                if (value != null)
                    Text15 = value;
            }
        }

        /// <summary>
        /// Text16 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text16"), Description("Text16 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText16", "Text16")]
        public string TaskText16 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Lookup key "TaskText16"; a value of another type makes the cast throw rather
                    // than fall back.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText16");

                    if (val != null)
                        return (string)val;
                }

                return Text16;
            }
            set {
                // Skips null so Text16 cannot be set to null here.
                if (value != null)
                    Text16 = value;
            }
        }

        /// <summary>
        /// Text17 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text17"), Description("Text17 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText17", "Text17")]
        public string TaskText17 {
            get {
                // Both ShowSelectedValues and HasChanges must be true before "TaskText17" is
                // looked up.
                if ((ShowSelectedValues) && (HasChanges)) {
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText17");

                    if (val != null)
                        return (string)val;
                }

                return Text17;
            }
            set {
                // Null keeps the previous Text17; changes is left as is.
                if (value != null)
                    Text17 = value;
            }
        }

        /// <summary>
        /// Text18 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text18"), Description("Text18 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText18", "Text18")]
        public string TaskText18 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Key "TaskText18"; with no selection the stored Text18 is returned.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText18");

                    if (val != null)
                        return (string)val;
                }

                return Text18;
            }
            set {
                // A null assignment is ignored.
                if (value != null)
                    Text18 = value;
            }
        }

        /// <summary>
        /// Text19 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text19"), Description("Text19 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText19", "Text19")]
        public string TaskText19 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Reads the selection under "TaskText19" and returns it only when non-null.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText19");

                    if (val != null)
                        return (string)val;
                }

                return Text19;
            }
            set {
                // Null leaves Text19 as it was; changes is not updated.
                if (value != null)
                    Text19 = value;
            }
        }

        /// <summary>
        /// Text20 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text20"), Description("Text20 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText20", "Text20")]
        public string TaskText20 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Example: Text20 "Old" with selection "New" gives "New" while both switches
                    // are true, and "Old" once HasChanges is false.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText20");

                    if (val != null)
                        return (string)val;
                }

                return Text20;
            }
            set {
                // Only non-null strings are stored.
                if (value != null)
                    Text20 = value;
            }
        }

        /// <summary>
        /// Text21 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text21"), Description("Text21 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText21", "Text21")]
        public string TaskText21 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Key "TaskText21" must equal the property name; a non-string value throws on
                    // the cast.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText21");

                    if (val != null)
                        return (string)val;
                }

                return Text21;
            }
            set {
                // Null does not overwrite Text21.
                if (value != null)
                    Text21 = value;
            }
        }

        /// <summary>
        /// Text22 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text22"), Description("Text22 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText22", "Text22")]
        public string TaskText22 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // The selection under "TaskText22" overrides Text22 only while both switches
                    // are on.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText22");

                    if (val != null)
                        return (string)val;
                }

                return Text22;
            }
            set {
                // Ignored for null, so Text22 keeps its value.
                if (value != null)
                    Text22 = value;
            }
        }

        /// <summary>
        /// Text23 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text23"), Description("Text23 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText23", "Text23")]
        public string TaskText23 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Lookup under "TaskText23"; null falls through to the stored Text23.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText23");

                    if (val != null)
                        return (string)val;
                }

                return Text23;
            }
            set {
                // A null value leaves Text23 unchanged.
                if (value != null)
                    Text23 = value;
            }
        }

        /// <summary>
        /// Text24 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text24"), Description("Text24 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText24", "Text24")]
        public string TaskText24 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Key "TaskText24"; a non-null selection replaces the stored Text24 on read.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText24");

                    if (val != null)
                        return (string)val;
                }

                return Text24;
            }
            set {
                // Null is dropped; the write reaches Text24 only.
                if (value != null)
                    Text24 = value;
            }
        }

        /// <summary>
        /// Text25 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text25"), Description("Text25 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText25", "Text25")]
        public string TaskText25 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // When the lookup under "TaskText25" yields null, Text25 is returned as
                    // stored.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText25");

                    if (val != null)
                        return (string)val;
                }

                return Text25;
            }
            set {
                // Null leaves Text25 in place.
                if (value != null)
                    Text25 = value;
            }
        }

        /// <summary>
        /// Text26 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text26"), Description("Text26 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText26", "Text26")]
        public string TaskText26 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Key "TaskText26" must stay identical to the property name for the selection
                    // to be found.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText26");

                    if (val != null)
                        return (string)val;
                }

                return Text26;
            }
            set {
                // A null argument is ignored.
                if (value != null)
                    Text26 = value;
            }
        }

        /// <summary>
        /// Text27 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text27"), Description("Text27 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText27", "Text27")]
        public string TaskText27 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // The selected value under "TaskText27" is cast to string; another type throws
                    // InvalidCastException.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText27");

                    if (val != null)
                        return (string)val;
                }

                return Text27;
            }
            set {
                // Only non-null values reach Text27.
                if (value != null)
                    Text27 = value;
            }
        }

        /// <summary>
        /// Text28 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text28"), Description("Text28 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText28", "Text28")]
        public string TaskText28 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Lookup key "TaskText28"; the stored Text28 is used when nothing is selected.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText28");

                    if (val != null)
                        return (string)val;
                }

                return Text28;
            }
            set {
                // Null keeps the old Text28; changes is untouched.
                if (value != null)
                    Text28 = value;
            }
        }

        /// <summary>
        /// Text29 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text29"), Description("Text29 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText29", "Text29")]
        public string TaskText29 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Key "TaskText29"; the selection wins only while both switches are true.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText29");

                    if (val != null)
                        return (string)val;
                }

                return Text29;
            }
            set {
                // Null is ignored for Text29.
                if (value != null)
                    Text29 = value;
            }
        }

        /// <summary>
        /// Text30 of the task.
        /// </summary>
        [CustomField(true), DisplayName("Text30"), Description("Text30 of the task"), ProjectField(true, true), VisibleGanttAttribute("TaskText30", "Text30")]
        public string TaskText30 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Last text field; key "TaskText30" follows the same name-matching rule as the
                    // others.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskText30");

                    if (val != null)
                        return (string)val;
                }

                return Text30;
            }
            set {
                // Null leaves Text30 as it was.
                if (value != null)
                    Text30 = value;
            }
        }

        /// <summary>
        /// Flag1 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag1"), Description("Flag1 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag1", "Flag1")]
        public bool TaskFlag1 {
            get {
                // Flag1 through Flag16 follow this shape; a selection is a boxed bool stored under
                // the property's name.
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Example: Flag1 true and a selected false under "TaskFlag1" returns false,
                    // since a boxed false is non-null; with no selection true is returned.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag1");

                    if (val != null)
                        return (bool)val;
                }

                return Flag1;
            }
            set {
                // No null guard applies to a bool, so every write reaches Flag1, and changes is
                // left alone.
                Flag1 = value;
            }
        }

        /// <summary>
        /// Flag2 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag2"), Description("Flag2 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag2", "Flag2")]
        public bool TaskFlag2 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Key "TaskFlag2"; a selected value that is not a boxed bool makes the
                    // unboxing cast throw.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag2");

                    if (val != null)
                        return (bool)val;
                }

                return Flag2;
            }
            set {
                // Writes Flag2 only; a selection still overrides it on read.
                Flag2 = value;
            }
        }

        /// <summary>
        /// Flag3 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag3"), Description("Flag3 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag3", "Flag3")]
        public bool TaskFlag3 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // When ShowSelectedValues is false the lookup is skipped and Flag3 is returned
                    // as stored.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag3");

                    if (val != null)
                        return (bool)val;
                }

                return Flag3;
            }
            set {
                // Every value, true or false, is written to Flag3.
                Flag3 = value;
            }
        }

        /// <summary>
        /// Flag4 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag4"), Description("Flag4 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag4", "Flag4")]
        public bool TaskFlag4 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Lookup under "TaskFlag4"; null means nothing is selected.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag4");

                    if (val != null)
                        return (bool)val;
                }

                return Flag4;
            }
            set {
                // Stores into Flag4 without touching changes.
                Flag4 = value;
            }
        }

        /// <summary>
        /// Flag5 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag5"), Description("Flag5 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag5", "Flag5")]
        public bool TaskFlag5 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // A selected true under "TaskFlag5" overrides a stored false while both
                    // switches are on.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag5");

                    if (val != null)
                        return (bool)val;
                }

                return Flag5;
            }
            set {
                // Flag5 takes the value as given.
                Flag5 = value;
            }
        }

        /// <summary>
        /// Flag6 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag6"), Description("Flag6 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag6", "Flag6")]
        public bool TaskFlag6 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Key "TaskFlag6" must match the property name or the stored Flag6 always
                    // shows.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag6");

                    if (val != null)
                        return (bool)val;
                }

                return Flag6;
            }
            set {
                // Writes Flag6; the next read still prefers any selection.
                Flag6 = value;
            }
        }

        /// <summary>
        /// Flag7 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag7"), Description("Flag7 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag7", "Flag7")]
        public bool TaskFlag7 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // With HasChanges false nothing is looked up and Flag7 is returned.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag7");

                    if (val != null)
                        return (bool)val;
                }

                return Flag7;
            }
            set {
                // Flag7 is overwritten unconditionally.
                Flag7 = value;
            }
        }

        /// <summary>
        /// Flag8 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag8"), Description("Flag8 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag8", "Flag8")]
        public bool TaskFlag8 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Lookup key "TaskFlag8"; a non-bool selection throws on unboxing.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag8");

                    if (val != null)
                        return (bool)val;
                }

                return Flag8;
            }
            set {
                // Sets Flag8 only.
                Flag8 = value;
            }
        }

        /// <summary>
        /// Flag9 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag9"), Description("Flag9 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag9", "Flag9")]
        public bool TaskFlag9 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // A selection under "TaskFlag9" replaces Flag9 when non-null, whether true or
                    // false.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag9");

                    if (val != null)
                        return (bool)val;
                }

                return Flag9;
            }
            set {
                // Writes Flag9 without updating changes.
                Flag9 = value;
            }
        }

        /// <summary>
        /// Flag10 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag10"), Description("Flag10 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag10", "Flag10")]
        public bool TaskFlag10 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Key "TaskFlag10" differs from "TaskFlag1" only by its suffix; a mistyped key
                    // here would read another flag's selection.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag10");

                    if (val != null)
                        return (bool)val;
                }

                return Flag10;
            }
            set {
                // Flag10 takes the value directly.
                Flag10 = value;
            }
        }

        /// <summary>
        /// Flag11 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag11"), Description("Flag11 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag11", "Flag11")]
        public bool TaskFlag11 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Lookup under "TaskFlag11"; null falls through to Flag11.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag11");

                    if (val != null)
                        return (bool)val;
                }

                return Flag11;
            }
            set {
                // Stores into Flag11 only.
                Flag11 = value;
            }
        }

        /// <summary>
        /// Flag12 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag12"), Description("Flag12 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag12", "Flag12")]
        public bool TaskFlag12 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Both switches must be true before "TaskFlag12" is looked up.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag12");

                    if (val != null)
                        return (bool)val;
                }

                return Flag12;
            }
            set {
                // Flag12 is written; changes is left alone.
                Flag12 = value;
            }
        }

        /// <summary>
        /// Flag13 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag13"), Description("Flag13 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag13", "Flag13")]
        public bool TaskFlag13 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Key "TaskFlag13"; a boxed bool is expected, anything else throws.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag13");

                    if (val != null)
                        return (bool)val;
                }

                return Flag13;
            }
            set {
                // Sets Flag13 unconditionally.
                Flag13 = value;
            }
        }

        /// <summary>
        /// Flag14 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag14"), Description("Flag14 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag14", "Flag14")]
        public bool TaskFlag14 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // A selection under "TaskFlag14" overrides Flag14 only while both switches are
                    // on.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag14");

                    if (val != null)
                        return (bool)val;
                }

                return Flag14;
            }
            set {
                // Writes Flag14 directly.
                Flag14 = value;
            }
        }

        /// <summary>
        /// Flag15 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag15"), Description("Flag15 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag15", "Flag15")]
        public bool TaskFlag15 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Lookup key "TaskFlag15"; null means the stored Flag15 is used.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag15");

                    if (val != null)
                        return (bool)val;
                }

                return Flag15;
            }
            set {
                // Flag15 takes the value as given.
                Flag15 = value;
            }
        }

        /// <summary>
        /// Flag16 for this task.
        /// </summary>
        [CustomField(true), DisplayName("Flag16"), Description("Flag16 for this task."), ProjectField(true, true), VisibleGanttAttribute("TaskFlag16", "Flag16")]
        public bool TaskFlag16 {
            get {
                if ((ShowSelectedValues) && (HasChanges)) {
                    // Last flag; key "TaskFlag16" follows the same rule that it must equal the
                    // property name.
                    object val = ChangeListDescriptor.GetSelected(changes, "TaskFlag16");

                    if (val != null)
                        return (bool)val;
                }

                return Flag16;
            }
            set {
                // Writes Flag16 only; a selection in changes still wins on read.
                Flag16 = value;
            }
        }
    }
}
