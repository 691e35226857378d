/*
 * Exposes a DMPTask's custom number fields, cost amounts with their display text, subproject and
 * link IDs, notes, durations and WBS code as wrapper properties over stored fields. Most getters
 * check ShowSelectedValues and HasChanges. When both hold, they ask
 * ChangeListDescriptor.GetSelected for a pending value in the shared changes collection, keyed by
 * the property's own name, and fall back to the stored field when it returns null. Cost setters
 * write the double field and then rebuild a formatted string with GetCostString, which the
 * read-only Text properties return unchanged. Several setters drop null input, and a few values
 * are derived: milestone actual cost, remaining duration and the original-ID fallbacks.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using DashBoard.Controls;
using net.sf.mpxj;

namespace DashBoard
{
    public partial class DMPTask : DMBase, 
                           IDataGridViewMoveRow,
                           IGanttTask,
                           IMailTemplateObject,
                           ICalendarTask

    {
        #region Values

        /// <summary>
        /// This is a read-only view of Cost4Text. No pending lookup happens here.
        /// </summary>
        [DisplayName("Cost4"), Description("Cost4 of the task")]
        [ProjectField(false, false)]
        [VisibleGantt("TaskCost4Text", "Cost4")]
        public string TaskCost4Text
        {
            get
            {
                return Cost4Text;
            }
        }



        /// <summary>
        /// Cost5 is split into this editable double and the read-only TaskCost5Text. Only the text
        /// property carries VisibleGantt, so this double is not registered under that attribute.
        /// </summary>
        [DisplayName("Cost5"), Description("Cost5 of the task")]
        [ProjectField(true, true), CustomField(true)]
        public double TaskCost5
        {
            get
            {
                // While pending changes are both present and shown, the value selected for this
                // property's name takes precedence over the stored field. A null from GetSelected
                // means nothing is selected for that key, and the stored Cost5 is returned. The
                // key is the property's own name, matching the other pending-aware getters.
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskCost5");

                    if (value != null)
                    {
                        // Unboxing needs an exactly boxed double. A boxed int, float or decimal
                        // under this key throws InvalidCastException instead of converting. The
                        // same applies to every double getter below.
                        return ((double)value);
                    }
                }
                // Reached when changes are hidden, when there are none, or when GetSelected
                // returns null for "TaskCost5". A selected value of 0.0 is still non-null and wins
                // over the field.
                return Cost5;
            }
            set
            {
                // The field is written before the text is built because the text reads TaskCost5
                // back. That read goes through the getter. While a pending Cost5 value is selected
                // and shown, Cost5Text is formatted from that pending value, not from the value
                // just assigned. The other TaskCostN setters and TaskFixedCost and TaskCost follow
                // the same order.
                Cost5 = value;
                this.Cost5Text = GetCostString(this.TaskCost5);
            }
        }

        /// <summary>
        /// This has no setter. The TaskCost5 setter refreshes the text it returns. It does no
        /// lookup of its own, so it reflects whatever the setter last formatted.
        /// </summary>
        [VisibleGantt("TaskCost5Text", "Cost5")]
        [DisplayName("Cost5"), Description("Cost5 of the task")]
        [ProjectField(false, false)]
        public string TaskCost5Text
        {
            get
            {
                return Cost5Text;
            }
        }



        /// <summary>
        /// The lookup key is the literal "TaskCost6". If the property is renamed and the string is
        /// not, the getter reads the pending entry under the old name.
        /// </summary>
        [DisplayName("Cost6"), Description("Cost6 of the task")]
        [ProjectField(true, true), CustomField(true)]
        public double TaskCost6
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskCost6");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                // Used whenever no pending Cost6 is selected or shown.
                return Cost6;
            }
            set
            {
                // Example: with a pending TaskCost6 of 300.0 shown, assigning 250 stores Cost6 =
                // 250 but formats Cost6Text from 300. The text and the stored field then disagree
                // until the setter runs again with nothing pending shown.
                Cost6 = value;
                this.Cost6Text = GetCostString(this.TaskCost6);
            }
        }

        [VisibleGantt("TaskCost6Text", "Cost6")]
        [DisplayName("Cost6"), Description("Cost6 of the task")]
        [ProjectField(false, false)]
        public string TaskCost6Text
        {
            // Read-only. Cost6Text changes here only through the TaskCost6 setter.
            get
            {
                return Cost6Text;
            }
        }
        

        [DisplayName("Cost7"), Description("Cost7 of the task")]
        [ProjectField(true, true), CustomField(true)]
        public double TaskCost7
        {
            get
            {
                // Both flags are tested on every read. With ShowSelectedValues false, the stored
                // Cost7 comes back even when changes exist.
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskCost7");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Cost7;
            }
            set
            {
                // Cost7 must be written before GetCostString runs, because the text is formatted
                // from TaskCost7, which falls back to this field.
                Cost7 = value;
                this.Cost7Text = GetCostString(this.TaskCost7);
            }
        }

        [VisibleGantt("TaskCost7Text", "Cost7")]
        [DisplayName("Cost7"), Description("Cost7 of the task")]
        [ProjectField(false, false)]
        public string TaskCost7Text
        {
            get
            {
                return Cost7Text;
            }
        }



        /// <summary>
        /// The same pattern as TaskCost5 through TaskCost7: a pending-aware double plus a read-only
        /// text twin built by the setter.
        /// </summary>
        [DisplayName("Cost8"), Description("Cost8 of the task")]
        [ProjectField(true, true), CustomField(true)]
        public double TaskCost8
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskCost8");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                // Fallback when GetSelected finds nothing under "TaskCost8".
                return Cost8;
            }
            set
            {
                // The setter performs no range check, so negative amounts are stored and formatted
                // like any other.
                Cost8 = value;
                this.Cost8Text = GetCostString(this.TaskCost8);
            }
        }

        [VisibleGantt("TaskCost8Text", "Cost8")]
        [DisplayName("Cost8"), Description("Cost8 of the task")]
        [ProjectField(false, false)]
        public string TaskCost8Text
        {
            // Returns whatever the TaskCost8 setter last formatted, or the field's initial value
            // if the setter has not run.
            get
            {
                return Cost8Text;
            }
        }
        

        [DisplayName("Cost9"), Description("Cost9 of the task")]
        [ProjectField(true, true), CustomField(true)]
        public double TaskCost9
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // GetSelected receives the same changes collection as every other
                    // pending-aware property here. Only the key string tells the entries apart.
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskCost9");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Cost9;
            }
            set
            {
                // The field assignment comes first, so the getter's fallback sees the new amount
                // when nothing pending is shown.
                Cost9 = value;
                this.Cost9Text = GetCostString(this.TaskCost9);
            }
        }

        [VisibleGantt("TaskCost9Text", "Cost9")]
        [DisplayName("Cost9"), Description("Cost9 of the task")]
        [ProjectField(false, false)]
        public string TaskCost9Text
        {
            get
            {
                return Cost9Text;
            }
        }



        /// <summary>
        /// TaskCost10 is the last of the custom cost pairs in this part, with the same
        /// key-by-property-name rule.
        /// </summary>
        [DisplayName("Cost10"), Description("Cost10 of the task")]
        [ProjectField(true, true), CustomField(true)]
        public double TaskCost10
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskCost10");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                // Stored Cost10, returned when no selection exists for "TaskCost10".
                return Cost10;
            }
            set
            {
                Cost10 = value;
                // GetCostString receives the getter's result, not the assigned value. The two
                // match only when no pending TaskCost10 is shown.
                this.Cost10Text = GetCostString(this.TaskCost10);
            }
        }

        [VisibleGantt("TaskCost10Text", "Cost10")]
        [DisplayName("Cost10"), Description("Cost10 of the task")]
        [ProjectField(false, false)]
        public string TaskCost10Text
        {
            get
            {
                return Cost10Text;
            }
        }



        /// <summary>
        /// Number fields have no text twin, so VisibleGantt here names this property itself. In the
        /// CostN pairs it names the Text property instead.
        /// </summary>
        [DisplayName("Number1"), Description("Number1 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber1", "Number1")]
        [CustomField(true)]
        public double TaskNumber1
        {
            get
            {
                // Number fields follow the same pending-value rule as the cost fields. They carry
                // no display text, so the setter only writes the field.
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber1");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                // Reached when changes are hidden or absent, or when no TaskNumber1 value is
                // selected.
                return Number1;
            }
            set
            {
                // Only Number1 is assigned. Nothing is formatted, so there is no text to fall out
                // of step.
                Number1 = value;
            }
        }




        /// <summary>
        /// TaskNumber2 through TaskNumber20 repeat the TaskNumber1 pattern, each keyed by its own
        /// property name.
        /// </summary>
        [DisplayName("Number2"), Description("Number2 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber2", "Number2")]
        [CustomField(true)]
        public double TaskNumber2
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // If this key were copied unchanged from another block, the getter would
                    // return that field's pending value instead of Number2's.
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber2");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }

                // Fallback to the stored Number2.
                return Number2;
            }
            set
            {
                // Example: with a pending TaskNumber2 of 5.0 shown, assigning 8 stores Number2 =
                // 8, but the getter keeps returning 5.0 until the selection is gone or no longer
                // shown.
                Number2 = value;
            }
        }



        [DisplayName("Number3"), Description("Number3 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber3", "Number3")]
        [CustomField(true)]
        public double TaskNumber3
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // A pending value replaces the stored one only while both flags are true.
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber3");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }

                return Number3;
            }
            set
            {
                // Any double is stored as given, including negatives and NaN. The setter performs
                // no check.
                Number3 = value;
            }
        }



        [DisplayName("Number4"), Description("Number4 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber4", "Number4")]
        [CustomField(true)]
        public double TaskNumber4
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // Looks up "TaskNumber4" in the pending changes. A null result means no
                    // selection for this key.
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber4");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number4;
            }
            set
            {
                // The setter never touches the pending changes, so the value just assigned can be
                // hidden by a shown selection.
                Number4 = value;
            }
        }



        [DisplayName("Number5"), Description("Number5 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber5", "Number5")]
        [CustomField(true)]
        public double TaskNumber5
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // Same pending lookup, keyed by "TaskNumber5".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber5");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number5;
            }
            set
            {
                // Stores the value directly into Number5.
                Number5 = value;
            }
        }



        [DisplayName("Number6"), Description("Number6 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber6", "Number6")]
        [CustomField(true)]
        public double TaskNumber6
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber6". GetSelected is called only when both flags
                    // hold.
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber6");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number6;
            }
            set
            {
                Number6 = value;
            }
        }



        [DisplayName("Number7"), Description("Number7 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber7", "Number7")]
        [CustomField(true)]
        public double TaskNumber7
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber7".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber7");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number7;
            }
            set
            {
                // Direct write to Number7, with no text to rebuild.
                Number7 = value;
            }
        }



        [DisplayName("Number8"), Description("Number8 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber8", "Number8")]
        [CustomField(true)]
        public double TaskNumber8
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber8".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber8");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number8;
            }
            set
            {
                Number8 = value;
            }
        }

        [DisplayName("Number9"), Description("Number9 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber9", "Number9")]
        [CustomField(true)]
        public double TaskNumber9
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber9". The fallback below reads Number9.
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber9");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number9;
            }
            set
            {                
                Number9 = value;
            }
        }

        [DisplayName("Number10"), Description("Number10 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber10", "Number10")]
        [CustomField(true)]
        public double TaskNumber10
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber10".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber10");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number10;
            }
            set
            {                
                Number10 = value;
            }
        }

        [DisplayName("Number11"), Description("Number11 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber11", "Number11")]
        [CustomField(true)]
        public double TaskNumber11
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber11".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber11");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number11;
            }
            set
            {                
                Number11 = value;
            }
        }

        [DisplayName("Number12"), Description("Number12 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber12", "Number12")]
        [CustomField(true)]
        public double TaskNumber12
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber12".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber12");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number12;
            }
            set
            {                
                Number12 = value;
            }
        }

        [DisplayName("Number13"), Description("Number13 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber13", "Number13")]
        [CustomField(true)]
        public double TaskNumber13
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber13".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber13");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number13;
            }
            set
            {                
                Number13 = value;
            }
        }

        [DisplayName("Number14"), Description("Number14 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber14", "Number14")]
        [CustomField(true)]
        public double TaskNumber14
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber14".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber14");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number14;
            }
            set
            {                
                Number14 = value;
            }
        }

        [DisplayName("Number15"), Description("Number15 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber15", "Number15")]
        [CustomField(true)]
        public double TaskNumber15
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber15".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber15");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number15;
            }
            set
            {                
                Number15 = value;
            }
        }

        [DisplayName("Number16"), Description("Number16 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber16", "Number16")]
        [CustomField(true)]
        public double TaskNumber16
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber16".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber16");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number16;
            }
            set
            {                
                Number16 = value;
            }
        }

        [DisplayName("Number17"), Description("Number17 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber17", "Number17")]
        [CustomField(true)]
        public double TaskNumber17
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber17".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber17");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number17;
            }
            set
            {                
                Number17 = value;
            }
        }

        [DisplayName("Number18"), Description("Number18 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber18", "Number18")]
        [CustomField(true)]
        public double TaskNumber18
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber18".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber18");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number18;
            }
            set
            {                
                Number18 = value;
            }
        }

        [DisplayName("Number19"), Description("Number19 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber19", "Number19")]
        [CustomField(true)]
        public double TaskNumber19
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber19".
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber19");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number19;
            }
            set
            {                
                Number19 = value;
            }
        }

        [DisplayName("Number20"), Description("Number20 of the task")]
        [ProjectField(true, true)]
        [VisibleGantt("TaskNumber20", "Number20")]
        [CustomField(true)]
        public double TaskNumber20
        {
            get
            {                
                if (ShowSelectedValues && HasChanges)
                {
                    // Pending lookup for "TaskNumber20", the last number field in this part.
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNumber20");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                return Number20;
            }
            set
            {                
                Number20 = value;
            }
        }





        /// <summary>
        /// Reads and writes ExternalTask directly. It has no pending lookup, so a selected change
        /// under this name never shows through the getter.
        /// </summary>
        [DisplayName("External Task"), Description("Task is external to this project")]
        [ProjectField(true, false)]
        [VisibleGantt("TaskExternalTask", "External Task")]
        public bool TaskExternalTask
        {
            get
            {
                return this.ExternalTask;
            }
            set
            {
                this.ExternalTask = value;
            }
        }

        /// <summary>
        /// Feeds TaskSummary: while this is true, TaskSummary reads true whatever Summary holds.
        /// </summary>
        [DisplayName("Subproject Summary Task")]
        [ProjectField(false, false)]
        [VisibleGantt("TaskExternalProjectSummaryTask", "Subproject Summary Task")]
        public bool TaskExternalProjectSummaryTask
        {
            get { return ExternalProjectSummaryTask; }
            set { ExternalProjectSummaryTask = value; }
        }

        /// <summary>
        /// These ID and path wrappers pass values straight through in both directions, with no
        /// pending lookup and no range or null check.
        /// </summary>
        [ProjectField(false, false)]
        public int TaskSubprojectUniqueID
        {
            get { return SubprojectUniqueID; }
            set { SubprojectUniqueID = value; }
        }

        [ProjectField(false, false)]
        public int TaskSubprojectID
        {
            get { return SubprojectID; }
            set { SubprojectID = value; }
        }

        [ProjectField(false, false)]
        public int TaskResourceID
        {
            get { return ResourceID; }
            set { ResourceID = value; }
        }

        [ProjectField(false, false)]
        public string TaskOriginalSubprojectPath
        {
            // A null path is stored as given, unlike TaskParentTaskName and TaskWBS, whose setters
            // drop null.
            get { return OriginalSubprojectPath; }
            set { OriginalSubprojectPath = value; }
        }

        [DisplayName("Subproject Task")]
        [ProjectField(false, false)]
        [VisibleGantt("TaskSubProjectTask", "Subproject Task")]
        public bool TaskSubProjectTask
        {
            get { return SubProjectTask; }
            set { SubProjectTask = value; }
        }

        /// <summary>
        /// TaskSummary has no pending lookup, unlike the cost and number properties.
        /// </summary>
        [DisplayName("Summary"), Description("Task is a summary task.")]
        [VisibleGantt("TaskSummary", "Summary")]
        [ProjectField(true, false)]
        public bool TaskSummary
        {
            get
            {
                // A subproject summary counts as a summary even when Summary is false.
                return this.Summary || TaskExternalProjectSummaryTask;
            }
            set
            {
                // This writes only Summary. After assigning false, the getter still returns true
                // while ExternalProjectSummaryTask is set.
                this.Summary = value;
            }
        }

        [ProjectField(false, false)]
        public int TaskOriginalUniqueID
        {
            get
            {
                // Zero means no original ID was recorded, and the task's current TaskUniqueID
                // stands in. Example: OriginalUniqueID 0 and TaskUniqueID 42 give 42. Assigning 0
                // through the setter brings the fallback back.
                if (OriginalUniqueID != 0)
                {
                    return OriginalUniqueID;
                }
                else
                {
                    return TaskUniqueID;
                }
            }
            set
            {
                // A nonzero value pins the getter to it. Storing 0 brings back the fallback to
                // TaskUniqueID.
                OriginalUniqueID = value;
            }
        }


        /// <summary>
        /// The link IDs that follow (pre and post task, pre and post transaction, parent
        /// transaction) share one shape: a pending int lookup, then the stored field, and a setter
        /// with no checks.
        /// </summary>
        [ProjectField(false, true)]
        public int TaskPreTaskUniqueID
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskPreTaskUniqueID");
                    if (value != null)
                    {
                        // The selection must be a boxed int. Unboxing a boxed long or short throws
                        // InvalidCastException. The other link ID getters below share this rule.
                        return (int)value;
                    }
                }

                // Fallback to the stored PreTaskUniqueID when nothing is selected.
                return PreTaskUniqueID;
            }
            set
            {
                // No self-reference check here, unlike TaskParentUniqueID, so any int, including
                // this task's own UniqueID, is stored.
                PreTaskUniqueID = value;
            }
        }

        [ProjectField(false, true)]
        public int TaskPreTransactionUniqueID
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskPreTransactionUniqueID");
                    if (value != null)
                    {
                        return (int)value;
                    }
                }

                // Stored PreTransactionUniqueID, returned when no selection exists.
                return PreTransactionUniqueID;
            }
            set
            {
                PreTransactionUniqueID = value;
            }
        }

        [ProjectField(false, true)]
        public int TaskPostTaskUniqueID
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskPostTaskUniqueID");
                    if (value != null)
                    {
                        return (int)value;
                    }
                }

                // Stored PostTaskUniqueID, returned when no selection exists.
                return PostTaskUniqueID;
            }
            set
            {
                PostTaskUniqueID = value;
            }
        }

        [ProjectField(false, true)]
        public int TaskPostTransactionUniqueID
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskPostTransactionUniqueID");
                    if (value != null)
                    {
                        return (int)value;
                    }
                }

                // Stored PostTransactionUniqueID, returned when no selection exists.
                return PostTransactionUniqueID;
            }
            set
            {
                PostTransactionUniqueID = value;
            }
        }

        [ProjectField(false, true)]
        public int TaskParentTransactionUniqueID
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskParentTransactionUniqueID");
                    if (value != null)
                    {
                        return (int)value;
                    }
                }

                // Stored ParentTransactionUniqueID, returned when no selection exists.
                return ParentTransactionUniqueID;
            }
            set
            {
                ParentTransactionUniqueID = value;
            }
        }

        [ProjectField(false, false)]
        public int TaskOriginalParentUniqueID
        {
            get
            {
                // The same zero-means-unset rule applies here. The fallback reads the stored
                // ParentUniqueID field, not TaskParentUniqueID, so a pending parent selection
                // never appears through this property.
                if (OriginalParentUniqueID != 0)
                {
                    return OriginalParentUniqueID;
                }
                else
                {
                    return ParentUniqueID;
                }
            }
            set
            {
                // Assigning 0 brings back the fallback to the ParentUniqueID field.
                OriginalParentUniqueID = value;
            }
        }

        /// <summary>
        /// The current parent ID is separate from OriginalParentUniqueID. Writing one never updates
        /// the other.
        /// </summary>
        [ProjectField(true, true)]
        public int TaskParentUniqueID
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    // The self-parent check lives only in the setter. A pending selection returned
                    // here does not pass through it.
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskParentUniqueID");
                    if (value != null)
                    {
                        return (int)value;
                    }
                }

                // Stored ParentUniqueID, used when no pending parent is selected or shown.
                return ParentUniqueID;
            }
            set
            {
                // A task cannot become its own parent. A value equal to UniqueID is dropped
                // without error and the previous parent stays. Example: with UniqueID 7, assigning
                // 7 leaves ParentUniqueID unchanged. The check compares against the UniqueID
                // field.
                if (value != UniqueID)
                {
                    ParentUniqueID = value;
                }
            }
        }

        /// <summary>
        /// Nothing here links this name to TaskParentUniqueID. The setter stores only the text it
        /// is given.
        /// </summary>
        [ProjectField(false, false), DisplayName("Parent Task Name"), Description("Name of the parent task")]
        [VisibleGantt("TaskParentTaskName", "Parent Task Name")]
        public string TaskParentTaskName
        {
            get
            {
                return ParentTaskName;
            }
            set
            {
                // Null is ignored and the previous parent name is kept.
                if (value != null)
                {
                    ParentTaskName = value;
                }
            }
        }
                
        /// <summary>
        /// TaskNotes carries Browsable(false), so property grids list this read-only string form
        /// under the shared Notes display name instead of the note object.
        /// </summary>
        [ProjectField(false, false)]
        [DisplayName("Notes"), Description("Notes for this task")]
        public string TaskNotesString
        {
            get
            {
                // This reads through TaskNotes, so while changes are shown it returns the pending
                // note's text. It throws NullReferenceException if TaskNotes yields null.
                return TaskNotes.Text;
            }            
        }

        /// <summary>
        /// Holds the note as a DMPTaskNote object. TaskNotesString reads its Text.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Notes"), Description("Notes for this task"), Browsable(false)]
        public DMPTaskNote TaskNotes
        {
            get
            {

                if (ShowSelectedValues && HasChanges)
                {

                    object value = ChangeListDescriptor.GetSelected(changes, "TaskNotes");

                    if (value != null)
                    {
                        // A selected value of any type other than DMPTaskNote throws
                        // InvalidCastException at this cast.
                        return ((DMPTaskNote)value);
                    }
                }

                // TaskNotesString dereferences this result, so a null stored Notes surfaces there
                // as an exception.
                return Notes;
            }
            set
            {
                // Null is ignored, so a task always keeps its previous note object.
                if (value != null)
                {
                    Notes = value;
                }
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Actual Cost"), Description("Actual cost of the task")]
        public double TaskActualCost
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskActualCost");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }

                // This is checked after the pending lookup, so a selected actual cost still wins
                // over the derived value. For a milestone, actual cost comes from the stored Cost
                // and PercentComplete, not from ActualCost. Example: Cost 2000 and PercentComplete
                // 25 give 2000 * 25 / 100 = 500. It reads the Cost field, not TaskCost, so a
                // pending cost selection does not feed into it.
                if (this.Milestone)
                {
                    return (Cost * PercentComplete / 100);
                }

                // Non-milestone tasks return the stored ActualCost.
                return ActualCost;
            }
            set
            {
                // The text is formatted from the ActualCost field, not from the getter. For a
                // milestone, ActualCostText therefore shows the assigned amount, not the derived
                // one.
                ActualCost = value;
                this.ActualCostText = GetCostString(this.ActualCost);
            }
        }

        /// <summary>
        /// Example: a milestone with Cost 2000, PercentComplete 25 and an assigned 100 has a
        /// TaskActualCost of 500, while this text is formatted from 100.
        /// </summary>
        [DisplayName("Actual Cost"), Description("Actual cost of the task")]
        [ProjectField(false, false)]
        [VisibleGantt("TaskActualCostText", "Actual Cost")]
        public string TaskActualCostText
        {
            get
            {
                return this.ActualCostText;
            }
        }

        /// <summary>
        /// Holds a DMPCostAccrual object. DMPCostAccrualTypeConverter can build such objects from
        /// display text.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Fixed Cost Accrual"), Description("Fixed cost accrual type for this task.")]
        [VisibleGantt("TaskFixedCostAccrual", "Fixed Cost Accrual")]
        public DMPCostAccrual TaskFixedCostAccrual
        {

            get
            {
                if (ShowSelectedValues && HasChanges)
                {

                    // The result is cast before the null check. A selection of a different type
                    // fails at this cast rather than at the return.
                    DMPCostAccrual value = (DMPCostAccrual)ChangeListDescriptor.GetSelected(changes, "TaskFixedCostAccrual");

                    if (value != null)
                    {
                        return value;
                    }
                }

                // Stored FixedCostAccrual, returned when no accrual is selected.
                return FixedCostAccrual;
            }
            set
            {
                // Null is ignored and the previous accrual is kept.
                if (value != null)
                {
                    this.FixedCostAccrual = value;
                }
            }
        }

        /// <summary>
        /// Pending-aware like the custom costs. Its text twin is TaskFixedCostText.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Fixed Cost"), Description("Fixed cost of the task")]
        public double TaskFixedCost
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskFixedCost");

                    if (value != null)
                    {
                        return ((double)value);
                    }
                }
                
                // Fallback to the stored FixedCost.
                return this.FixedCost;
            }
            set
            {
                // The field is assigned first. The text is then formatted through TaskFixedCost,
                // which can return a selected pending value.
                this.FixedCost = value;
                this.FixedCostText = GetCostString(this.TaskFixedCost);
            }
        }

        [ProjectField(false, false)]
        [DisplayName("Fixed Cost"), Description("Fixed cost of the task")]
        [VisibleGantt("TaskFixedCostText", "Fixed Cost")]
        public string TaskFixedCostText
        {
            // Returns FixedCostText as last formatted by the TaskFixedCost setter.
            get
            {
                return FixedCostText;
            }
        }

        /// <summary>
        /// TaskActualCost derives a milestone's actual cost from the Cost field this setter writes,
        /// so changing TaskCost also changes that derived value on its next read.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Cost"), Description("Cost of the task")]
        public double TaskCost
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskCost");
                    
                    if (value != null)
                    {
                        return ((double)value);
                    }
                }

                // Stored Cost, returned when no pending cost is selected or shown.
                return Cost;
            }
            set
            {
                this.Cost = value;
                // As with the other cost setters, the text comes from the getter and may reflect a
                // pending selection.
                this.CostText = GetCostString(this.TaskCost);
            }
        }


        [DisplayName("Cost"), Description("Cost of the task")]
        [ProjectField(false, false)]
        [VisibleGantt("TaskCostText", "Cost")]
        public string TaskCostText
        {
            // Returns CostText as last formatted by the TaskCost setter.
            get
            {
                return CostText;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Actual Overtime Cost"), Description("Actual overtime cost of the task")]
        public double TaskActualOvertimeCost
        {
            get
            {
                // There is no pending-value lookup here. This property and the overtime and
                // remaining cost properties below always return the stored field, even while
                // changes are shown.
                return this.ActualOvertimeCost;
            }
            set
            {
                this.ActualOvertimeCost = value;
                // The getter here is a plain read of the field, so the text always matches the
                // assigned value.
                this.ActualOvertimeCostText = GetCostString(this.TaskActualOvertimeCost);
            }
        }

        [ProjectField(false, false)]
        [DisplayName("Actual Overtime Cost"), Description("Actual overtime cost of the task")]
        [VisibleGantt("TaskActualOvertimeCostText", "Actual Overtime Cost")]
        public string TaskActualOvertimeCostText
        {
            // Returns ActualOvertimeCostText as last written by the TaskActualOvertimeCost setter.
            get
            {
                return this.ActualOvertimeCostText;
            }
        }

        /// <summary>
        /// Its ProjectField arguments are (true, false), where the pending-aware costs use (true,
        /// true).
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName ("Overtime Cost"), Description("Overtime cost of the task")]
        public double TaskOvertimeCost
        {
            get
            {
                return this.OvertimeCost;
            }
            set
            {
                // Example: assigning 75.5 stores OvertimeCost = 75.5, and the text is formatted
                // from that same 75.5.
                this.OvertimeCost = value;
                this.OvertimeCostText = GetCostString(this.TaskOvertimeCost);
            }
        }

        [DisplayName("Overtime Cost"), Description("Overtime cost of the task")]
        [ProjectField(false, false)]
        [VisibleGantt("TaskOvertimeCostText", "Overtime Cost")]
        public string TaskOvertimeCostText
        {
            get
            {
                // Returns OvertimeCostText as last set by the TaskOvertimeCost setter.
                return this.OvertimeCostText;
            }
        }

        [ProjectField(true, false)]
        [DisplayName("Remaining Cost"), Description("Remaining cost for the task")]
        public double TaskRemainingCost
        {
            get
            {
                return this.RemainingCost;
            }
            set
            {
                // The field is written first and the text is then formatted from it through the
                // plain getter.
                this.RemainingCost = value;
                this.RemainingCostText = GetCostString(this.TaskRemainingCost);
            }
        }


        [DisplayName("Remaining Cost"), Description("Remaining cost of the task")]
        [ProjectField(false, false)]
        [VisibleGantt("TaskRemainingCostText", "Remaining Cost")]
        public string TaskRemainingCostText
        {
            get
            {
                // Returns RemainingCostText as last set by the TaskRemainingCost setter.
                return this.RemainingCostText;
            }
        }

        [ProjectField(true, false)]
        [DisplayName("Remaining Overtime Cost"), Description("Remaining overtime cost for the task")        ]
        public double TaskRemainingOvertimeCost
        {
            get
            {
                return this.RemainingOvertimeCost;
            }
            set
            {
                // As with TaskRemainingCost, the text always matches the value just stored.
                this.RemainingOvertimeCost = value;
                this.RemainingOvertimeCostText = GetCostString(this.TaskRemainingOvertimeCost);
            }
        }

        [DisplayName("Remaining Overtime Cost"), Description("Remaining overtime cost of the task")]        
        [ProjectField(false, false)]
        [VisibleGantt("TaskRemainingOvertimeCostText", "Remaining Overtime Cost")]
        public string TaskRemainingOvertimeCostText
        {
            get
            {
                // Returns RemainingOvertimeCostText as last set by the TaskRemainingOvertimeCost
                // setter.
                return this.RemainingOvertimeCostText;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Actual Duration"), Description("Actual duration of task")]
        [VisibleGantt("TaskActualDuration", "Actual Duration")]
        public DMPDuration TaskActualDuration
        {
            get
            {
                // A selected pending duration is returned as it is. Its DMP is not assigned here,
                // unlike in the setter.
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskActualDuration");

                    if (value != null)
                    {
                        return ((DMPDuration)value);
                    }
                }

                // Stored ActualDuration. When set through this property, its DMP was assigned by
                // the setter below.
                return ActualDuration;
            }
            set
            {
                // Null is ignored and the previous duration is kept. DMP is assigned after the
                // field so that the stored duration is tied to this task's DMP.
                if (value != null)
                {
                    ActualDuration = value;
                    ActualDuration.DMP = DMP;
                }
            }
        }

        /// <summary>
        /// Shares the pending-aware, null-dropping pattern of TaskActualDuration.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Duration"), Description("Duration of task")]
        [VisibleGantt("TaskDuration", "Duration")]
        public DMPDuration TaskDuration
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskDuration");

                    if (value != null)
                    {
                        return ((DMPDuration)value);
                    }
                }

                // Stored Duration. TaskRemainingDuration's setter reads this field directly.
                return Duration;
            }
            set
            {
                // Null is ignored. DMP is set after the assignment, as in TaskActualDuration.
                if (value != null)
                {
                    Duration = value;
                    Duration.DMP = DMP;
                }
            }
        }

        [ProjectField(true, true), VisibleGantt("TaskRemainingDuration", "Remaining Duration")]
        [DisplayName("Remaining Duration"), Description("Remaining duration for the task")]
        public DMPDuration TaskRemainingDuration
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    object value = ChangeListDescriptor.GetSelected(changes, "TaskRemainingDuration");

                    if (value != null)
                    {
                        return ((DMPDuration)value);
                    }
                }
                // The getter returns the stored RemainingDuration without recomputing it. Later
                // changes to Duration or ActualDuration do not reach it until a non-null value is
                // assigned through this setter again.
                return RemainingDuration;
            }
            // The computation reads the stored Duration and ActualDuration fields, not
            // TaskDuration or TaskActualDuration, so pending duration selections never enter it.
            set
            {
                // The incoming amount is never stored. Only its Units are kept; the remaining time
                // is always the stored Duration minus the stored ActualDuration, in minutes.
                // Example: Duration 2400 minutes and ActualDuration 900 minutes give 1500 minutes,
                // shown in the units of the assigned value. Both fields must be set and non-null
                // before this runs. If ActualDuration is longer than Duration, FromTotalMinutes
                // receives a negative count.
                if (value != null)
                {
                    //Need to calculate the remaining duration.
                    RemainingDuration = DMPDuration.FromTotalMinutes(DMP, Duration.TotalMinutes - ActualDuration.TotalMinutes);
                    // Units is copied after FromTotalMinutes builds the object, so the computed
                    // minutes stay and only the display unit follows the caller.
                    RemainingDuration.Units = value.Units;
                }
            }
        }

        /// <summary>
        /// The WBS code is pending-aware and refuses null on write.
        /// </summary>
        [ProjectField(true, true), DisplayName("WBS"), Description("Work breakdown structure code for the task.")]
        [VisibleGantt("TaskWBS", "WBS")]
        public string TaskWBS
        {
            get
            {
                if (ShowSelectedValues && HasChanges)
                {
                    Object value = ChangeListDescriptor.GetSelected(changes, "TaskWBS");
                    // A non-string selection throws InvalidCastException at the cast. A null
                    // selection falls back to WBS.
                    if (value != null)
                    {
                        return (string)value;
                    }
                }

                // Stored WBS, used when no pending string is selected or shown.
                return WBS;
            }
            set
            {
                // Null is ignored, so the WBS code cannot be cleared this way.
                if (value != null)
                {
                    WBS = value;
                }
            }
        }

        #endregion
    }
}
