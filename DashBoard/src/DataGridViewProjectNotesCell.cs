/*
 * Provides a grid cell that edits notes in a ProjectNotesControl. InitializeEditingControl chooses
 * the note source by the grid's type: task grids read the edited DMPTask's TaskNotes, the resource
 * grid reads the edited DMPResource's ResourceNotes, and any other grid gets the cell value as
 * text. When TransactionSettings ask for suggested values and the row has pending changes, an
 * unfinished change to the notes field replaces the stored note.
 */
using System;
using System.Windows.Forms;

using MelnoTia;

namespace DashBoard
{
    public class DataGridViewProjectNotesCell : DataGridViewCustomTextCell
    {
        public DataGridViewProjectNotesCell()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // The as cast depends on EditType below naming this control; with any other editor
            // type it yields null.
            ProjectNotesControl editingControl = DataGridView.EditingControl as ProjectNotesControl;

            if (DataGridView != null)
            {
                if (DataGridView is QuickDataGridViewProjectControl || DataGridView is QuickDataGridViewTaskUsageControl)
                {
                    QuickDataGridViewProjectBaseControl projectControl = DataGridView as QuickDataGridViewProjectBaseControl;
                    // editedObject must hold a DMPTask or null, because this direct cast throws on
                    // any other type.
                    DMPTask task = (DMPTask)projectControl.editedObject;
                    if (task != null)
                    {
                        editingControl.TaskNote = task.TaskNotes;
                        if (projectControl.TransactionSettings.ShowSuggestedValue && task.HasChanges)
                        {
                            object change = null;
                            ChangeListDescriptor cld = ChangeListDescriptor.GetChange(task.changes, "TaskNotes");
                            if (cld != null && !cld.IsCompleted)
                            {
                                // If the notes change is unfinished, the suggested value is used
                                // when a suggestion is shown and nothing is selected yet.
                                // Otherwise the selected value is used, which may itself be null.
                                if (cld.ShowSuggestion && cld.SelectedValue == null)
                                    change = cld.GetSuggestedValue(false, true);
                                else
                                    change = cld.SelectedValue;
                            }
                            // Only a DMPTaskNote replaces the stored note; null or a value of any
                            // other type leaves the stored note in place.
                            if (change != null && change is DMPTaskNote)
                                editingControl.TaskNote = change as DMPTaskNote;
                        }
                    }

                }
                else if (DataGridView is QuickDataGridViewProjectResourceControl)
                {
                    QuickDataGridViewProjectResourceControl resourceControl = DataGridView as QuickDataGridViewProjectResourceControl;
                    DMPResource resource = resourceControl.editedResource;
                    if (resource != null)
                    {
                        // The resource note goes into the same TaskNote property, so one editor
                        // serves both kinds of row.
                        editingControl.TaskNote = resource.ResourceNotes;
                        if (resourceControl.TransactionSettings.ShowSuggestedValue && resource.HasChanges)
                        {
                            object change = null;
                            ChangeListDescriptor cld = ChangeListDescriptor.GetChange(resource.changes, "ResourceNotes");
                            if (cld != null && !cld.IsCompleted)
                            {
                                if (cld.ShowSuggestion && cld.SelectedValue == null)
                                    change = cld.GetSuggestedValue(false, true);
                                else
                                    change = cld.SelectedValue;
                            }
                            if (change != null && change is DMPTaskNote)
                                editingControl.TaskNote = change as DMPTaskNote;
                        }

                    }
                }
                else
                {
                    // The cast needs Value to be a string or null; any other type throws
                    // InvalidCastException.
                    editingControl.Text = (string)this.Value;
                }
            }

        }

        /// <summary>
        /// The grid creates an editor of this type, which is what the as cast in
        /// InitializeEditingControl relies on.
        /// </summary>
        public override Type EditType
        {
            get
            {
                // This is the type of the editing control param to the above function.   
                return typeof(ProjectNotesControl);
            }
        }
    }
}
