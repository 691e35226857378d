/*
 * Edits one project task, or a blank template applied to several tasks, in a tabbed dialog that
 * works on a working copy of the task and reports the edits back through a transaction. The
 * constructor stores its inputs. InitialSetup takes the baseline snapshot and sets fixed control
 * state. Initialize fills every control from the task and then overlays pending suggested values,
 * while the shared Initializing flag stops control events from writing back during the fill. After
 * that, each control handler writes its value into the task, CheckRules keeps start, finish and
 * constraint fields consistent, and HandleValueChanged recolours the control and calls
 * SetOKButtonText to recount changes. The OK button validates through the project settings, may
 * show MoveTaskDialog for new tasks, sends a transaction, and closes only when
 * DMP_TransactionsSentEvent reports success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;//for propertyinfo
using System.Windows.Forms;
using DashBoard.Controls;
using LiveProjectClassLibrary;
using ObraRo;
using System.Collections;

namespace DashBoard
{
	/// <summary>
	/// The form has two modes. With MultiTaskEdit false, controls show the task's values and
	/// SetOKButtonText counts properties that differ from the snapshot. With it true, Initialize
	/// leaves controls blank, unchecked or indeterminate, and only the controls the user fills in
	/// count, as collected by GetMultiTaskChanges.
	/// </summary>
	public class EditTaskDialog : Form
	{
		/// <summary>
		/// Holds every project task plus every entry of newTasks, sorted by TaskID. Initialize
		/// rebuilds it on each run, and AddPreSuccessors binds it as the item source of the
		/// predecessor and successor task columns, so a related task can only be chosen from this
		/// list.
		/// </summary>
		private List<DMPTask> validTasks = new List<DMPTask>();
		/// <summary>
		/// True from construction until Initialize has filled the controls. Most change handlers
		/// return at once while it is set, so programmatic fills neither write to task nor count as
		/// edits. It starts true because InitializeComponent wires the handlers before task has
		/// been assigned, and Initialize sets it true again on every rerun.
		/// </summary>
		private bool Initializing = true;
		/// <summary>
		/// Public, but the constructor overwrites it from its multiTaskEdit argument. Initialize
		/// and SetOKButtonText branch on it, and StoreCustomFields and StoreOtherFields do nothing
		/// while it is true, so multi-task sessions never change the saved field lists.
		/// </summary>
		public bool MultiTaskEdit = true;
		/// <summary>
		/// Task properties offered on the Custom Fields tab. AddCustomFields removes, in place,
		/// every property a secure-file user may not see, and this same list is handed to each new
		/// row, so rows only offer what survived that pruning.
		/// </summary>
		private List<PropertyInfo> CustomProperties = DMPTask.GetCustomFields();
		/// <summary>
		/// Properties currently chosen in the Custom Fields rows. One list instance is assigned to
		/// every row's RemovedProperties, and editCustomFieldControl_FieldChangedEvent rebuilds its
		/// contents, so all rows see the same set.
		/// </summary>
		private List<PropertyInfo> modifiedCustomFields = new List<PropertyInfo>();
		/// <summary>
		/// Same role as modifiedCustomFields for the Other Fields tab. It is rebuilt by
		/// editOtherFieldControl_FieldChangedEvent and cleared at the start of AddOtherFields.
		/// </summary>
		private List<PropertyInfo> modifiedOtherFields = new List<PropertyInfo>();

		/// <summary>
		/// The working task that every handler writes to. It is the object returned by Clone() on
		/// the caller's task, or the caller's own instance when alreadyEdited is true. Undo and the
		/// Task setter replace it.
		/// </summary>
		private DMPTask task;
		/// <summary>
		/// The owning project. Dispose unsubscribes from its TransactionsSentEvent and then sets it
		/// to null, which is why DMP_TransactionsSentEvent and ShowCollaboration test it for null.
		/// </summary>
		private DataManagerProject DMP;
		/// <summary>
		/// The total shown in the OK button text. SetOKButtonText resets it to zero and recounts on
		/// every call instead of keeping a running tally.
		/// </summary>
		private int NumberOfChanges;
		/// <summary>
		/// Tasks created in this session that are not in DMP.Tasks. Grid rows refer to them with
		/// non-positive IDs, and lookups match them by TransactionID.
		/// </summary>
		private List<DMPTask> newTasks;
		/// <summary>
		/// The kind of change being edited. NEW_TASK turns on the move button, the MoveTaskDialog
		/// step in okButton_Click, and fetching comments and history on load. It also lets a lone
		/// comment enable OK.
		/// </summary>
		private DataManagerProject.TASKCHANGETYPE TypeOfChange;
		/// <summary>
		/// Set when the user edits the resource grid outside AddAssignments, and never cleared.
		/// Only GetMultiTaskChanges reads it, because a grid has no blank state that could mark it
		/// as untouched.
		/// </summary>
		private bool resourcesChanged;
		/// <summary>
		/// Set by every PredecessorsChanged run. Only GetMultiTaskChanges reads it, to decide
		/// whether the predecessor list is part of a multi-task change.
		/// </summary>
		private bool predecessorsChanged;
		/// <summary>
		/// Successor counterpart of predecessorsChanged. SuccessorsChanged sets it and
		/// GetMultiTaskChanges reads it.
		/// </summary>
		private bool successorsChanged;
		/// <summary>
		/// Rich text of the notes box, captured on the first edit of addNotesTextBox. Each later
		/// edit restores this text before appending, so the typed addition replaces the previous
		/// addition instead of piling up.
		/// </summary>
		private string originalNotesRTF;
		/// <summary>
		/// True only while AddAssignments refills the resource grid. Setting cell values raises
		/// CellValueChanged, and this flag stops those events from marking resourcesChanged or
		/// running ResourcesChanged against a half-filled grid.
		/// </summary>
		private bool initializingAssignments;
		/// <summary>
		/// Lazy cache behind the OtherProperties property; it stays null until first read.
		/// </summary>
		private List<PropertyInfo> otherProperties;

		/// <summary>
		/// Convenience overload for a task not edited before; it delegates with alreadyEdited
		/// false.
		/// </summary>
		public EditTaskDialog(DataManagerProject DMP, DMPTask task, DataManagerProject.TASKCHANGETYPE ChangeType, List<DMPTask> newTasks, bool multiTaskEdit)
			: this(DMP, task, false, ChangeType, newTasks, multiTaskEdit)
		{}

		/// <summary>
		/// Single-task overload with alreadyEdited and multiTaskEdit both false.
		/// </summary>
		public EditTaskDialog(DataManagerProject DMP, DMPTask task, DataManagerProject.TASKCHANGETYPE ChangeType, List<DMPTask> newTasks)
			: this(DMP, task, false, ChangeType, newTasks, false)
		{}

		/// <summary>
		/// Single-task overload that accepts a task already edited in an earlier round of this
		/// dialog.
		/// </summary>
		public EditTaskDialog(DataManagerProject DMP, DMPTask task, bool alreadyEdited, DataManagerProject.TASKCHANGETYPE ChangeType, List<DMPTask> newTasks)
			: this(DMP, task, alreadyEdited, ChangeType, newTasks, false)
		{ }

		/// <summary>
		/// Main constructor. InitializeComponent must run first so every control exists. All fields
		/// must then be set before InitialSetup, which reads task, DMP, newTasks and TypeOfChange.
		/// </summary>
		public EditTaskDialog(DataManagerProject DMP, DMPTask task, bool alreadyEdited, DataManagerProject.TASKCHANGETYPE ChangeType, List<DMPTask> newTasks, bool multiTaskEdit)
		{
			InitializeComponent();
			GraphicsServices.FixScaling(this);
			this.Icon = ApplicationIcons.favicon;
			// Window size, location and state are restored from these three settings names and
			// saved back to them.
			windowStateManager1.Register(this, Properties.Settings.Default, "EditTaskSize", "EditTaskLocation", "EditTaskWindowState");
			this.helpProvider1.SetHelpKeyword(this, "TaskEditing.htm");
			this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
			TypeOfChange = ChangeType;
			MultiTaskEdit = multiTaskEdit;
			// ShowSelectedValues is switched off around Clone() and then restored, so the copy is
			// taken with the flag off and the caller's task keeps whatever value it had.
			if (!alreadyEdited)
			{
				bool temp = task.ShowSelectedValues;
				task.ShowSelectedValues = false;
				this.task = (DMPTask)task.Clone();
				// The copy is attached to this dialog's project before any control reads from it.
				this.task.DMP = DMP;
				task.ShowSelectedValues = temp;
			}
			else
			{
				// With alreadyEdited, the caller's instance is edited directly, which keeps the
				// edits from the earlier round.
				this.task = task;
			}
			this.DMP = DMP;
			this.newTasks = newTasks;
			// Without collaboration the dialog becomes a viewer. Cancel reads Done, the history
			// tab is removed, the OK, undo and pending-suggestion buttons are hidden, and the
			// text, number and grid inputs turn read-only.
			if (!ShowCollaboration)
			{
				cancelButton.Text = "Done";
				tabControl.TabPages.Remove(taskHistoryTabPage);
				undoButton.Visible = false;
				pendingChangesButton.Visible = false;
				okButton.Visible = false;
				nameTextBox.ReadOnly = true;
				PriorityNumericUpDown.ReadOnly = true;
				DurationNumericUpDown.ReadOnly = true;
				ActualWorkNumericUpDown.ReadOnly = true;
				percentCompleteNumericUpDown.ReadOnly = true;
				remainingDurationNumericUpDownPlus.ReadOnly = true;
				resourceDataGridView.ReadOnly = true;
				predecessorsDataGridView.ReadOnly = true;
				successorsDataGridView.ReadOnly = true;
				addNotesTextBox.ReadOnly = true;
			}
			// InitialSetup ends by calling Initialize, so the controls are filled before the
			// constructor returns.
			InitialSetup(alreadyEdited);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Removes the handler that okButton_Click adds before sending a transaction, so a send
			// that completes after the form is gone does not call back into it. Removing a handler
			// that was never added has no effect.
			if (DMP != null)
			{
				DMP.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
				DMP = null;
			}//end if
			if (disposing && (components != null))
			{
				components.Dispose();
			}//end if
			base.Dispose(disposing);
		}//end method Dispose

		/// <summary>
		/// The Jump methods let a caller open the dialog on a given tab by selecting that page.
		/// </summary>
		public void JumpToNotesPage()
		{
			tabControl.SelectedTab = notesTabPage;
		}

		public void JumpToPredecessorPage()
		{
			tabControl.SelectedTab = predecessorTabPage;
		}

		public void JumpToSuccessorPage()
		{
			tabControl.SelectedTab = successorTabPage;
		}

		public void JumpToTaskHistoryPage()
		{
			tabControl.SelectedTab = taskHistoryTabPage;
		}

		/// <summary>
		/// Maps a task property name to its tab and input control and focuses that control. Names
		/// not listed, including custom and other fields, leave the dialog unchanged.
		/// </summary>
		public void SetFocus(string propertyName)
		{
			switch (propertyName)
			{
				case "TaskName":
					tabControl.SelectedTab = generalTabPage;
					nameTextBox.Focus();
					break;
				case "TaskActualWork":
					tabControl.SelectedTab = generalTabPage;
					ActualWorkNumericUpDown.Focus();
					break;
				case "TaskRemainingDuration":
					tabControl.SelectedTab = generalTabPage;
					remainingDurationNumericUpDownPlus.Focus();
					break;
				case "TaskDuration":
					tabControl.SelectedTab = generalTabPage;
					DurationNumericUpDown.Focus();
					break;
				case "TaskPercentComplete":
					tabControl.SelectedTab = generalTabPage;
					percentCompleteNumericUpDown.Focus();
					break;
				case "TaskStart":
					tabControl.SelectedTab = generalTabPage;
					startDateTimePicker.Focus();
					break;
				case "TaskFinish":
					tabControl.SelectedTab = generalTabPage;
					finishDateTimePicker.Focus();
					break;
				case "TaskEstimated":
					tabControl.SelectedTab = generalTabPage;
					EstimatedCheckbox.Focus();
					break;
				case "TaskType":
					tabControl.SelectedTab = generalTabPage;
					TypeComboBox.Focus();
					break;
				case "TaskEffortDriven":
					tabControl.SelectedTab = generalTabPage;
					EffortDrivenCheckbox.Focus();
					break;
				case "TaskDeadline":
					tabControl.SelectedTab = generalTabPage;
					DeadlineDTPickerPlus.Focus();
					break;
				case "TaskPriority":
					tabControl.SelectedTab = generalTabPage;
					PriorityNumericUpDown.Focus();
					break;
				case "TaskConstraintDate":
					tabControl.SelectedTab = generalTabPage;
					ConstraintDateDTPickerPlus.Focus();
					break;
				case "TaskConstraintType":
					tabControl.SelectedTab = generalTabPage;
					ConstraintCombobox.Focus();
					break;
				case "TaskResourceAssignments":
					tabControl.SelectedTab = resourcesTabPage;
					resourceDataGridView.Focus();
					break;
				case "TaskPredecessorList":
					tabControl.SelectedTab = predecessorTabPage;
					predecessorsDataGridView.Focus();
					break;
				case "TaskSuccessorList":
					tabControl.SelectedTab = successorTabPage;
					successorsDataGridView.Focus();
					break;
				case "TaskNotes":
					tabControl.SelectedTab = notesTabPage;
					addNotesTextBox.Focus();
					break;
				case "TaskMilestone":
					tabControl.SelectedTab = generalTabPage;
					milestoneTaskCheckBox.Focus();
					break;
			}//end switch
		}

		/// <summary>
		/// Appending raises TextChanged on addNotesTextBox. Once Initializing is false, the text
		/// therefore reaches the task through addNotesTextBox_TextChanged, the same way typed text
		/// does.
		/// </summary>
		public void AddNotes(string notesToAdd)
		{
			addNotesTextBox.AppendText(notesToAdd);
		}//end method AddNotes
		#region properties
		/// <summary>
		/// The task for this dialog.
		/// </summary>
		public DMPTask Task
		{
			get
			{
				return task;
			}
			// Replaces the working task with the given instance as it is, without cloning and
			// without InitialSetup, then reruns Initialize(false). Summary-task locking, the
			// baseline snapshot and the comment control stay as they were set up for the first
			// task.
			set
			{
				task = value;
                task.DMP = DMP;
				Initialize(false);
			}
		}//end property Task

		/// <summary>
		/// Whether to show/enable features related to collaboration that end users won't want/(or might not have the authority to see/access).
		/// </summary>
		private bool ShowCollaboration  
		{
			// Requires both the application setting and a project that reports itself as a server
			// resource; a null project gives false. The constructor reads it once to choose
			// between the edit and view layouts.
			get
			{
				if (!Properties.Settings.Default.ShowCollaboration)
				{
					return false;
				}
				return DMP != null && DMP.IsServerResource();
			}
		}//end property ShowCollaboration
		#endregion

		#region private methods

		/// <summary>
		///		Clears out every change found in every task's registered changes
		///	and in the list of change set IDs to have the comments cleared.
		/// </summary>
		private void ClearChangedChanges()
		{
			// Called at the start of every Initialize. Besides clearing each change descriptor's
			// changed flags, it adds each comment's note ID to the ClearedTransactionNoteIDs
			// setting. IDs already present are skipped, so the setting holds each ID once.
			if (task != null)
			{
				foreach (ChangeListDescriptor desc in task.changes)
				{
					desc.ClearChangedChanges();
				}
				foreach (LPSTransactionNote noteResult in task.Comments)
				{
					if (!Properties.Settings.Default.ClearedTransactionNoteIDs.Contains(noteResult.transaction_note_data.transaction_note_id))
					{
						Properties.Settings.Default.ClearedTransactionNoteIDs.Add(noteResult.transaction_note_data.transaction_note_id);
					}
				}
			}
		}//end method ClearChangedChanges

		#region events
		/// <summary>
		/// Discards this session's edits. The task is replaced by its snapshot, a new snapshot is
		/// taken from that state, and Initialize refills every control and reapplies pending
		/// suggested values.
		/// </summary>
		private void undoButton_Click(object sender, EventArgs e)
		{
            Statistics.Increment(Statistics.STATISTICS_FIELDS.UNDO_NEW_SUGGESTIONS);

			task = (DMPTask)task.GetSnapshot();
			//refresh all the controls
			if (task != null)
			{
				task.TakeSnapshot();//removes all the pending changes/suggestions 
				Initialize(false);
				this.Refresh();
			}
		}//end method undoButton_Click

		#region general tab
		/// <summary>
		/// This is the pattern shared by the general-tab handlers: return while Initializing, write
		/// the control value into task, then call HandleValueChanged to recolour the control and
		/// recount changes.
		/// </summary>
		private void OnNameTextChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			task.TaskName = nameTextBox.Text;
			HandleValueChanged(sender as Control, "TaskName");
		}//end handler OnNameTextChanged

		private void OnDurationValueChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			// When GetDuration gives null, nothing is written and the task keeps its previous
			// duration.
			DMPDuration dur = DurationNumericUpDown.GetDuration();
			if (dur != null)
			{
				// CheckRules runs before the duration is stored. It may uncheck the start or
				// finish picker, depending on whether the selected constraint anchors the start or
				// the finish.
				CheckRules(LAST_TOUCH_FIELD.DURATION);
				task.TaskDuration = dur;
				HandleValueChanged(DurationNumericUpDown, "TaskDuration");
			}//end if
		}//end handler OnDurationValueChanged

		/// <summary>
		/// Runs when focus leaves the duration field. It copies the Estimated flag of the parsed
		/// duration onto the task and mirrors it in the checkbox.
		/// </summary>
		private void OnDuration_Leave(object sender, EventArgs e)
		{
			//user if done typing in the duration value, so update the estimated checkbox
			//to match the task's value
			task.TaskEstimated = task.TaskDuration.Estimated;
			EstimatedCheckbox.Checked = task.TaskEstimated;
		}//end handler OnDuration_Leave

		/// <summary>
		/// This handler has no Initializing check. Setting EstimatedCheckbox in Initialize or
		/// OnDuration_Leave therefore also writes the flag to task, recolours the box, and calls
		/// SetDuration to redisplay the task's duration.
		/// </summary>
		private void OnEstimatedCheckboxChanged(object sender, EventArgs e)
		{
			task.TaskEstimated = EstimatedCheckbox.Checked;
			HandleValueChanged(EstimatedCheckbox, "TaskEstimated");
			DurationNumericUpDown.SetDuration(task.TaskDuration);
		}//end handler OnEstimatedCheckboxChanged

		private void OnActualWorkChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			DMPDuration dur = ActualWorkNumericUpDown.GetDuration();
			if (dur != null)
			{
				task.TaskActualWork = dur;
				HandleValueChanged(ActualWorkNumericUpDown, "TaskActualWork");
			}//end if
		}//end handler OnActualWorkChanged

		private void OnRemainingDurationChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			DMPDuration dur = remainingDurationNumericUpDownPlus.GetDuration();
			if (dur != null)
			{
				task.TaskRemainingDuration = dur;
				HandleValueChanged(remainingDurationNumericUpDownPlus, "TaskRemainingDuration");
			}//end if
		}//end handler OnRemainingDurationChanged

		/// <summary>
		/// Only the date part of the picker is kept, and the project's default start of day is
		/// added to it. For example, a pick at 15:40 with an 8-hour default start becomes 08:00 on
		/// the same day. An unchecked picker stores an invalid date instead.
		/// </summary>
		private void OnStartDateTimePickerChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			if (startDateTimePicker.Checked)
			{
				task.TaskStart.Date = startDateTimePicker.Value.Date + DMP.GetDefaultStartOfDay();
				// CheckRules with START turns the start into a start-no-earlier-than constraint on
				// the same date. The nested picker events it causes are absorbed by RuleLoopOn.
				CheckRules(LAST_TOUCH_FIELD.START);
			}//end if
			else
			{
				task.TaskStart.SetInvalidDate();
				CheckRules(LAST_TOUCH_FIELD.START);
			}//end else
			HandleValueChanged(sender as Control, "TaskStart");
		}//end handler OnStartDateTimePickerChanged

		/// <summary>
		/// Works like the start handler, except that the default end of day is added and CheckRules
		/// turns the finish into a finish-no-later-than constraint.
		/// </summary>
		private void OnFinishDateTimePickerChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			if (finishDateTimePicker.Checked)
			{
				task.TaskFinish.Date = finishDateTimePicker.Value.Date + DMP.GetDefaultEndOfDay();
				CheckRules(LAST_TOUCH_FIELD.FINISH);
			}//end if
			else
			{
				task.TaskFinish.SetInvalidDate();
				CheckRules(LAST_TOUCH_FIELD.FINISH);
			}//end else
			HandleValueChanged(sender as Control, "TaskFinish");
		}//end handler OnFinishDateTimePickerChanged

		private void OnPercentCompleteNumericUpDownChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			// The cast to long drops any fraction. The control has no decimal places set in the
			// designer, so values are whole numbers anyway.
			task.TaskPercentComplete = (long)percentCompleteNumericUpDown.Value;
			HandleValueChanged(sender as Control, "TaskPercentComplete");
		}//end handler OnPercentCompleteNumericUpDownChanged

		/// <summary>
		/// The deadline takes the default end of day. No scheduling rules run here, so start,
		/// finish and constraints are left alone.
		/// </summary>
		private void OnDeadlineChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			if (DeadlineDTPickerPlus.Checked)
			{
				task.TaskDeadline.Date = DeadlineDTPickerPlus.Value.Date + DMP.GetDefaultEndOfDay();
			}//end if
			else
			{
				task.TaskDeadline.SetInvalidDate();
			}//end else
			HandleValueChanged(DeadlineDTPickerPlus, "TaskDeadline");
		}//end handler OnDeadlineChanged

		private void OnConstraintTypeChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			// The selected index is cast straight to the enum. The combobox items, added from
			// ConstraintStrings in InitialSetup, must therefore stay in the same order as
			// CONSTRAINTTYPES.
			task.TaskConstraintType.ConstraintType = (DMPTaskConstraintType.CONSTRAINTTYPES)ConstraintCombobox.SelectedIndex;
			CheckRules(LAST_TOUCH_FIELD.CONSTRAINT_TYPE);
			HandleValueChanged(ConstraintCombobox, "TaskConstraintType");
		}//end handler OnConstraintTypeChanged

		/// <summary>
		/// Stores the date at the default start of day. CheckRules then moves the start or finish
		/// picker to the constraint date.
		/// </summary>
		private void OnConstraintDateChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			//the SetValue for task's ConstraintType (from the ConstraintCombobox) will set
			//the date to missing/invalid date if needed
			if (ConstraintDateDTPickerPlus.Checked)
			{
				task.TaskConstraintDate.Date = ConstraintDateDTPickerPlus.Value.Date + DMP.GetDefaultStartOfDay();
				CheckRules(LAST_TOUCH_FIELD.CONSTRAINT_DATE);
			}//end if
			else
			{
				task.TaskConstraintDate.SetInvalidDate();
				CheckRules(LAST_TOUCH_FIELD.CONSTRAINT_DATE);
			}//end if
			HandleValueChanged(ConstraintDateDTPickerPlus, "TaskConstraintDate");
		}//end handler OnConstraintDateChanged

		private void OnTaskTypeChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			// Uses the same index-to-enum cast as the constraint type: items come from
			// TaskTypeStrings and must match the TASKTYPE order. CheckRules then locks Effort
			// driven on for fixed-work tasks.
			task.TaskType.TaskType = (DMPTaskType.TASKTYPE)TypeComboBox.SelectedIndex;
			CheckRules(LAST_TOUCH_FIELD.TYPE);
			HandleValueChanged(TypeComboBox, "TaskType");
		}//end handler OnTaskTypeChanged

		private void OnEffortDrivenChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			task.TaskEffortDriven = EffortDrivenCheckbox.Checked;
			HandleValueChanged(EffortDrivenCheckbox, "TaskEffortDriven");
		}//end handler OnEffortDrivenChanged

		private void milestoneTaskCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			task.TaskMilestone = milestoneTaskCheckBox.Checked;
			HandleValueChanged(sender as Control, "TaskMilestone");
		}//end handler milestoneTaskCheckBox_CheckedChanged

		private void OnPriorityChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			// The control's Maximum is 1000 in the designer, so the cast to int cannot overflow.
			task.TaskPriority = (int)PriorityNumericUpDown.Value;
			HandleValueChanged(PriorityNumericUpDown, "TaskPriority");
		}//end handler OnPriorityChanged
		#endregion

		#region resources tab
		/// <summary>
		/// Before each edit of an existing row, the units cell's Maximum is raised to 6000000. Row
		/// indexes outside the grid are ignored.
		/// </summary>
		private void resourceDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (e.RowIndex >= 0 && e.RowIndex < resourceDataGridView.Rows.Count)
			{
                ((DataGridViewPercentCell)resourceDataGridView.Rows[e.RowIndex].Cells["ResourceUnits"]).Maximum = 6000000;
			}//end if
		}

		/// <summary>
		/// Skipped while Initializing. Outside AddAssignments, any cell change marks the resource
		/// list as edited before the grid is synchronised with the task.
		/// </summary>
		private void OnResourceCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			if (!initializingAssignments)
			{
				resourcesChanged = true;
			}//end if
			ResourcesChanged();
		}//end handler OnResourceCellValueChanged

		/// <summary>
		/// Added and deleted rows are not checked against Initializing, because only user actions
		/// raise these two events.
		/// </summary>
		private void resourceDataGridView_UserAddedRow(object sender, DataGridViewRowEventArgs e)
		{
			if (!initializingAssignments)
			{
				resourcesChanged = true;
			}//end if
			ResourcesChanged();
		}//end handler resourceDataGridView_UserAddedRow

		private void resourceDataGridView_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			if (!initializingAssignments)
			{
				resourcesChanged = true;
			}//end if
			ResourcesChanged();
		}//end handler resourceDataGridView_UserDeletedRow

		/// <summary>
		/// Commits a dirty cell, such as a combobox choice, as soon as it is edited, so
		/// CellValueChanged fires without the user leaving the cell; the row is then repainted.
		/// ResourcesChanged may run twice for one edit, but the second run finds the assignment
		/// created by the first instead of adding another.
		/// </summary>
		private void resourceDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			//for comboboxes
			if (resourceDataGridView.IsCurrentCellDirty)
			{
				resourceDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
				resourceDataGridView.InvalidateRow(resourceDataGridView.CurrentRow.Index);
				if (!initializingAssignments)
				{
					resourcesChanged = true;
				}//end if
				ResourcesChanged();
			}//end if
		}//end handler resourceDataGridView_CurrentCellDirtyStateChanged

		/// <summary>
		/// Synchronises task.TaskResourceAssignments with the grid in two passes. The first pass
		/// walks backwards, so removals do not shift items not yet visited, and drops every
		/// assignment whose ResourceUniqueID no row's Tag carries. In the second pass, each row
		/// with a chosen resource gets an existing or newly created assignment, takes its units
		/// from the row, and stores that assignment as its Tag.
		/// </summary>
		private void ResourcesChanged()
		{
			if (initializingAssignments)
			{
				return;
			}//end if
			string tooltip = GetTooltip("TaskResourceAssignments");
			//go through the assignments and see which need to be removed
			for (int i = task.TaskResourceAssignments.Count - 1; i >= 0; i--)
			{
				DMPAssignment assignment = task.TaskResourceAssignments[i];
				bool found = false;
				foreach (DataGridViewRow row in resourceDataGridView.Rows)
				{
					if (row.Tag != null)
					{
						DMPAssignment assignRow = (DMPAssignment)row.Tag;
						if (assignRow.ResourceUniqueID == assignment.ResourceUniqueID)
						{
							found = true;
							break;
						}//end if
					}//end if
				}//end foreach row
				if (!found)
				{
					task.TaskResourceAssignments.Remove(assignment);
				}//end if
			}//end for
			//go through the rows again, and make sure things are up to date
			foreach (DataGridViewRow row in resourceDataGridView.Rows)
			{
				row.Cells["ResourceName"].ToolTipText = tooltip;
				if (row.Cells["ResourceName"].Value != null)
				{
					// The cell value is a ResourceUniqueID, because AddAssignments set the
					// column's ValueMember to that property.
					DMPResource res = DMP.GetResource((int)row.Cells["ResourceName"].Value);
					if (res != null)
					{
						DMPAssignment assignment = task.TaskResourceAssignments.Find(delegate(DMPAssignment a) { return a.ResourceUniqueID == res.ResourceUniqueID; });
						if (assignment == null)
						{
							// A new assignment gets the project, the resource name and ID, and the
							// task ID, and takes a snapshot before it joins the task's list.
							assignment = new DMPAssignment();
							assignment.DMP = DMP;
							assignment.ResourceName = res.ResourceName;
							assignment.ResourceUniqueID = res.ResourceUniqueID;
							assignment.TaskUniqueID = task.TaskUniqueID;
							assignment.TakeSnapshot();
							task.TaskResourceAssignments.Add(assignment);
						}//end if
						// Units are taken from a double, or from a string that parses as a double.
						// Any other value leaves the assignment's units unchanged.
						if (row.Cells["ResourceUnits"].Value != null)
						{
							double units;
							if (row.Cells["ResourceUnits"].Value is double)
							{
								assignment.AssignmentUnits = (double)row.Cells["ResourceUnits"].Value;
							}//end if
							else if (row.Cells["ResourceUnits"].Value is string && double.TryParse((string)row.Cells["ResourceUnits"].Value, out units))
							{
								assignment.AssignmentUnits = units;
							}//end else if
						}//end if
						row.Tag = assignment;
                        // The units label follows the resource kind: a space plus the material
                        // label for material, nothing for cost, and a percent sign otherwise.
                        if (assignment.IsMaterial)
                        {
                            ((DataGridViewPercentCell)row.Cells["ResourceUnits"]).Label = " " + assignment.MaterialLabel;
                        }//end if
                        else if (assignment.IsCost)
                        {
                            //we don't support cost assignments yet
                            ((DataGridViewPercentCell)row.Cells["ResourceUnits"]).Label = string.Empty;
                        }//end else
                        else
						{
							((DataGridViewPercentCell)row.Cells["ResourceUnits"]).Label = "%";
						}//end else
					}//end if
				}//end if
			}//end foreach row
			// Both the list property and the per-assignment units property are checked, so either
			// kind of change colours the grid.
			HandleValueChanged(resourceDataGridView, new List<string>(new string[] { "TaskResourceAssignments", "AssignmentUnits" }));
		}//end method ResourcesChanged
		#endregion

		#region Predecessor tab
		/// <summary>
		/// All predecessor grid events lead into PredecessorsChanged. Only the cell-value event
		/// checks Initializing.
		/// </summary>
		private void OnPredecessorsCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			PredecessorsChanged();
		}//end handler OnPredecessorsCellValueChanged

		private void predecessorsDataGridView_UserAddedRow(object sender, DataGridViewRowEventArgs e)
		{
			PredecessorsChanged();
		}//end handler predecessorsDataGridView_UserAddedRow

		private void predecessorsDataGridView_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			PredecessorsChanged();
		}//end handler predecessorsDataGridView_UserDeletedRow

		/// <summary>
		/// Commits immediately, as the resource grid does, so choosing a task or relation type in a
		/// combobox updates the task at once.
		/// </summary>
		private void predecessorsDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (predecessorsDataGridView.IsCurrentCellDirty)
			{
				predecessorsDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
				predecessorsDataGridView.InvalidateRow(predecessorsDataGridView.CurrentRow.Index);
				PredecessorsChanged();
			}//end if
		}//end handler predecessorsDataGridView_CurrentCellDirtyStateChanged

		/// <summary>
		/// Rebuilds task.TaskPredecessorList from scratch on every call, so deleted or emptied rows
		/// simply drop out. Rows whose task cell is empty, or whose task cannot be found, are
		/// skipped.
		/// </summary>
		private void PredecessorsChanged()
		{
			predecessorsChanged = true;
			string tooltip = GetTooltip("TaskPredecessorList");
			task.TaskPredecessorList = new DMPRelationSeparatorList();
			foreach (DataGridViewRow row in predecessorsDataGridView.Rows)
			{
				row.Cells["PredecessorTaskName"].ToolTipText = tooltip;
				if (row.Cells["PredecessorTaskName"].Value != null)
				{
					// A positive value is looked up in the project. Zero or less names a new task:
					// for example, -7 selects the entry of newTasks whose TransactionID is 7.
					int taskID = (int)row.Cells["PredecessorTaskName"].Value;
					DMPTask relatedTask = null;
					//first check to see if it's a new task
					if (taskID > 0)
					{
						relatedTask = DMP.GetTask(taskID);
					}//end if
					else
					{
						relatedTask = newTasks.Find(delegate(DMPTask t) { return (long)t.TransactionID == -taskID; });
					}//end else
					if (relatedTask != null)
					{
						DMPRelation rel = new DMPRelation();
						rel.TaskID = relatedTask.TaskID;
						rel.UniqueTaskID = relatedTask.TaskUniqueID;
						rel.OriginalUniqueTaskID = relatedTask.TaskOriginalUniqueID;
						rel.TransactionID = relatedTask.TransactionID;
						//next line is for new tasks, which don't have ProjectFile set already
						rel.OwnerPath = task.TaskProjectFile;
						// External tasks are referenced by their subproject ID and subproject
						// unique ID, with the project name as the path. Tasks from another project
						// file get that file as SubprojectPath, and tasks in the same file get no
						// subproject path.
						if (relatedTask.TaskExternalTask)
						{
							rel.TaskID = relatedTask.TaskSubprojectID;
							rel.OriginalUniqueTaskID = relatedTask.TaskSubprojectUniqueID;
							rel.SubprojectPath = relatedTask.TaskProjectName;
						}//end if
						else if (task.TaskProjectFile != relatedTask.TaskProjectFile)
						{
							rel.SubprojectPath = relatedTask.TaskProjectFile;
						}//end else if
						if (row.Cells["PredecessorRelationType"].Value != null)
						{
							// The cell holds the descriptive text shown in the combobox, which is
							// parsed back into a relation type. An empty cell leaves the
							// relation's default type.
							rel.TypeOfRelation = DMPRelation.ParseRelationTypeFromDescriptiveString(row.Cells["PredecessorRelationType"].Value.ToString());
						}//end if
						if (row.Cells["PredecessorLag"].Value != null)
						{
							// Lag may arrive as a DMPDuration from the duration column, or as text
							// parsed by DMPDuration.FromString with the project. Any other type
							// leaves the default lag.
							if (row.Cells["PredecessorLag"].Value is DMPDuration)
							{
								rel.LagTime = (DMPDuration)row.Cells["PredecessorLag"].Value;
							}//end if
							else if (row.Cells["PredecessorLag"].Value is string)
							{
								rel.LagTime = DMPDuration.FromString((string)row.Cells["PredecessorLag"].Value, DMP);
							}//end else if
						}//end if
						task.TaskPredecessorList.Add(rel);
					}//end if
				}//end if
			}//end foreach row
			HandleValueChanged(predecessorsDataGridView, "TaskPredecessorList");
		}//end method PredecessorsChanged
		#endregion

		#region Successor tab
		/// <summary>
		/// This grid has no dirty-state handler, unlike the predecessor grid, so combobox choices
		/// reach SuccessorsChanged only once the cell edit is committed.
		/// </summary>
		private void OnSuccessorsCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			SuccessorsChanged();
		}//end handler OnSuccessorsCellValueChanged

		private void successorsDataGridView_UserAddedRow(object sender, DataGridViewRowEventArgs e)
		{
			SuccessorsChanged();
		}//end handler successorsDataGridView_UserAddedRow

		private void successorsDataGridView_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			SuccessorsChanged();
		}//end handler successorsDataGridView_UserDeletedRow

		/// <summary>
		/// Mirrors PredecessorsChanged for task.TaskSuccessorList and the Successor columns, with
		/// the same ID rules: positive IDs come from the project, and non-positive ones are matched
		/// by negated TransactionID in newTasks.
		/// </summary>
		private void SuccessorsChanged()
		{
			successorsChanged = true;
			string tooltip = GetTooltip("TaskSuccessorList");
			task.TaskSuccessorList = new DMPRelationSeparatorList();
			foreach (DataGridViewRow row in successorsDataGridView.Rows)
			{
				row.Cells["SuccessorTaskName"].ToolTipText = tooltip;
				if (row.Cells["SuccessorTaskName"].Value != null)
				{
					int taskID = (int)row.Cells["SuccessorTaskName"].Value;
					DMPTask relatedTask = null;
					//first check to see if it's a new task
					if (taskID > 0)
					{
						relatedTask = DMP.GetTask(taskID);
					}//end if
					else
					{
						relatedTask = newTasks.Find(delegate(DMPTask t) { return (long)t.TransactionID == -taskID; });
					}//end else
					if (relatedTask != null)
					{
						DMPRelation rel = new DMPRelation();
						rel.TaskID = relatedTask.TaskID;
						rel.UniqueTaskID = relatedTask.TaskUniqueID;
						rel.OriginalUniqueTaskID = relatedTask.TaskOriginalUniqueID;
						rel.TransactionID = relatedTask.TransactionID;
						//next line is for new tasks, which don't have ProjectFile set already
						rel.OwnerPath = task.TaskProjectFile;
						if (relatedTask.TaskExternalTask)
						{
							rel.TaskID = relatedTask.TaskSubprojectID;
							rel.OriginalUniqueTaskID = relatedTask.TaskSubprojectUniqueID;
							rel.SubprojectPath = relatedTask.TaskProjectName;
						}//end if
						else if (task.TaskProjectFile != relatedTask.TaskProjectFile)
						{
							rel.SubprojectPath = relatedTask.TaskProjectFile;
						}//end else if
						if (row.Cells["SuccessorRelationType"].Value != null)
						{
							rel.TypeOfRelation = DMPRelation.ParseRelationTypeFromDescriptiveString(row.Cells["SuccessorRelationType"].Value.ToString());
						}//end if
						if (row.Cells["SuccessorLag"].Value != null)
						{
							if (row.Cells["SuccessorLag"].Value is DMPDuration)
							{
								rel.LagTime = (DMPDuration)row.Cells["SuccessorLag"].Value;
							}//end if
							else if (row.Cells["SuccessorLag"].Value is string)
							{
								rel.LagTime = DMPDuration.FromString((string)row.Cells["SuccessorLag"].Value, DMP);
							}//end else if
						}//end if
						task.TaskSuccessorList.Add(rel);
					}//end if
				}//end if
			}//end foreach row
			HandleValueChanged(successorsDataGridView, "TaskSuccessorList");
		}//end handler SuccessorsChanged
		#endregion
		#region notes tab
		/// <summary>
		/// The typed text is appended to the original notes rather than edited into them. With
		/// original notes A, typing B and then BC shows A, newline, B and then A, newline, BC,
		/// because each event first restores originalNotesRTF. The newline is added only when both
		/// the original notes and the typed text are non-empty.
		/// </summary>
		private void addNotesTextBox_TextChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			string notesToAdd = string.Empty;
			if (!task.TaskNotes.OriginalText.Equals(string.Empty) && !addNotesTextBox.Text.Equals(string.Empty))
			{
				notesToAdd = Environment.NewLine;
			}//end if
			notesToAdd += addNotesTextBox.Text;
			if (originalNotesRTF == null)
			{
				originalNotesRTF = notesRichTextBox.Rtf;
			}//end if
			//need to use this instead of notesRichTextBox.AppendText()
			//because it removes the text color, but I guess that means that
			//the changes are being appended through the notesRichTextBox text?
			notesRichTextBox.Rtf = originalNotesRTF;
			notesRichTextBox.AppendText(notesToAdd);


			// The rebuilt rich text and the added plain text are both passed to the task's notes
			// before recolouring.
			task.TaskNotes.RTF = notesRichTextBox.Rtf;
			task.TaskNotes.AddText(notesToAdd);
			HandleValueChanged(notesRichTextBox, "TaskNotes");
		}//end TextChanged notesTextBox
		#endregion
		#endregion

		#region task initialization/housekeeping methods
		/// <summary>
		/// Applies the secure-file rule: a non-administrator may only see columns listed in
		/// VisibleTaskColumns. For any other column, the control is disabled as a side effect and
		/// true is returned, so Initialize leaves it unfilled.
		/// </summary>
		private bool IsHidden(string column, Control control)
		{
			if (DMP.IsSecureFile && !DMP.IsSecureFileAdministrator && !(DMP.VisibleTaskColumns.Contains(column)))
			{//make sure we're not just an ordinary user out changing the schedule details
				control.Enabled = false;
				return true;
			}//end if
			return false;
		}//end method IsHidden

		/// <summary>
		/// Returns the pending change for a field, or null when the secure-file rule hides the
		/// field or no change exists. Assignment fields are looked up per assignment under each
		/// assignment's own property name, and the first assignment with a change wins before the
		/// plain field name is tried.
		/// </summary>
		private ChangeListDescriptor GetChangeListDescriptor(string field)
		{
			if (DMP.IsSecureFile && !DMP.IsSecureFileAdministrator && !(DMP.VisibleTaskColumns.Contains(field)))
			{//make sure we're not just an ordinary user out changing the schedule
				return null;
			}//end if
			if (DMPAssignment.IsAssignmentProperty(field))
			{
				foreach (DMPAssignment assignment in task.TaskResourceAssignments)
				{
					ChangeListDescriptor assignedFieldDescriptor =
						ChangeListDescriptor.GetChange(task.changes, assignment.ToAssignmentProperty(field));
					if (assignedFieldDescriptor != null)
					{
						return assignedFieldDescriptor;
					}//end if
				}//end foreach
			}//end if
			return ChangeListDescriptor.GetChange(task.changes, field);
		}//end method GetChangeListDescriptor

		/// <summary>
		/// Fills the controls in three phases. First, with Initializing set, each visible control
		/// is loaded from task, or blanked in multi-task mode, and the grids and field panels are
		/// rebuilt. Second, Initializing is cleared and every control is recoloured. Last, unless
		/// alreadyEdited is true, pending suggested values are written into the controls.
		/// </summary>
		private void Initialize(bool alreadyEdited)
		{
			ClearChangedChanges();
			Initializing = true;

			if (!IsHidden("TaskName", nameTextBox))
			{
				nameTextBox.Text = task.TaskName;
			}//end if
			if (!IsHidden("TaskActualWork", ActualWorkNumericUpDown))
			{
				ActualWorkNumericUpDown.DMP = DMP;
				// In multi-task mode, numeric and text fields are emptied so that
				// GetMultiTaskChanges can tell a field the user filled in from one left alone.
				if (!MultiTaskEdit)
				{
					ActualWorkNumericUpDown.SetDuration(task.TaskActualWork);
				}//end if
				else
				{
					ActualWorkNumericUpDown.Text = string.Empty;
				}//end else
			}//end if
			if (!IsHidden("TaskRemainingDuration", remainingDurationNumericUpDownPlus))
			{
				remainingDurationNumericUpDownPlus.DMP = DMP;
				if (!MultiTaskEdit)
				{
					remainingDurationNumericUpDownPlus.SetDuration(task.TaskRemainingDuration);
				}//end if
				else
				{
					remainingDurationNumericUpDownPlus.Text = string.Empty;
				}//end else
			}//end if
			if (!IsHidden("TaskEstimated", EstimatedCheckbox))
			{
				if (!MultiTaskEdit)
				{
					EstimatedCheckbox.Checked = task.TaskEstimated;
				}//end if
				else
				{
					EstimatedCheckbox.CheckState = CheckState.Indeterminate;
				}//end else
			}//end if
			if (!IsHidden("TaskDuration", DurationNumericUpDown))
			{
				DurationNumericUpDown.DMP = DMP;
				if (!MultiTaskEdit)
				{
					DurationNumericUpDown.SetDuration(task.TaskDuration);
				}//end if
				else
				{
					DurationNumericUpDown.Text = string.Empty;
				}//end else
			}//end if
			if (!IsHidden("TaskMilestone", milestoneTaskCheckBox))
			{
				if (!MultiTaskEdit)
				{
					milestoneTaskCheckBox.Checked = task.TaskMilestone;
				}//end if
				else
				{
					milestoneTaskCheckBox.CheckState = CheckState.Indeterminate;
				}//end else
			}//end if
			if (!IsHidden("TaskPercentComplete", percentCompleteNumericUpDown))
			{
				if (!MultiTaskEdit)
				{
					percentCompleteNumericUpDown.Value = (decimal)task.TaskPercentComplete;
				}//end if
				else
				{
					percentCompleteNumericUpDown.Text = string.Empty;
				}//end else
			}//end if
			if (!IsHidden("TaskStart", startDateTimePicker))
			{
				if (!MultiTaskEdit)
				{
					// Checked follows whether the task's start is valid. The value is loaded only
					// for a valid date; otherwise the picker keeps its current value.
					startDateTimePicker.Checked = task.isStartValid;
					if (task.isStartValid)
					{
						startDateTimePicker.Value = task.TaskStart.Date;
					}//end if
				}//end if
				else
				{
					startDateTimePicker.Checked = false;
					startDateTimePicker.Text = string.Empty;
				}//end else
			}//end if
			if (!IsHidden("TaskFinish", finishDateTimePicker))
			{
				if (!MultiTaskEdit)
				{
					finishDateTimePicker.Checked = task.isFinishValid;
					if (task.isFinishValid)
					{
						finishDateTimePicker.Value = task.TaskFinish.Date;
					}//end if
					else
					{
						// With no valid finish, the picker shows the start picker's value plus the
						// task's duration while staying unchecked.
						finishDateTimePicker.Value = startDateTimePicker.Value + task.TaskDuration.Duration;
					}//end else
				}//end if
				else
				{
					finishDateTimePicker.Text = string.Empty;
					finishDateTimePicker.Checked = false;
				}//end else
			}//end if
			//add the valid tasks to the validtasks collection
			validTasks.Clear();
			foreach (DMPTask projectTask in DMP.Tasks)
			{
				validTasks.Add(projectTask);
			}//end foreach
			validTasks.AddRange(newTasks);
			// Sorting by TaskID makes the task dropdowns list tasks in ID order, with new tasks
			// placed among them by their own TaskID.
			validTasks.Sort(new Comparison<DMPTask>(delegate(DMPTask t1, DMPTask t2) { return t1.TaskID.CompareTo(t2.TaskID); }));
			if (!IsHidden("TaskResourceAssignments", resourceDataGridView))
			{
				AddAssignments(task.TaskResourceAssignments);
			}//end if
			if (!IsHidden("TaskPredecessorList", predecessorsDataGridView))
			{
				AddPreSuccessors(task.TaskPredecessorList, predecessorsDataGridView, "Predecessor");
			}//end if
			if (!IsHidden("TaskSuccessorList", successorsDataGridView))
			{
				AddPreSuccessors(task.TaskSuccessorList, successorsDataGridView, "Successor");
			}//end if
			// The rich notes box is loaded when the add-notes box passes the TaskNotes visibility
			// check.
			if (!IsHidden("TaskNotes", addNotesTextBox))
			{
				notesRichTextBox.Rtf = task.TaskNotes.RTF;
			}//end if
			if (!IsHidden("TaskConstraintType", ConstraintCombobox))
			{
				if (!MultiTaskEdit)
				{
					ConstraintCombobox.SelectedIndex = (int)task.TaskConstraintType.ConstraintType;
				}//end if
				else
				{
					ConstraintCombobox.SelectedIndex = -1;
				}//end else
			}//end if
			if (!IsHidden("TaskConstraintDate", ConstraintDateDTPickerPlus))
			{
				if (!MultiTaskEdit)
				{
					if (task.TaskConstraintDate.isValid)
					{
						ConstraintDateDTPickerPlus.Value = task.TaskConstraintDate.Date;
					}//end if
					ConstraintDateDTPickerPlus.Checked = task.isConstraintDateValid;
				}//end if
				else
				{
					ConstraintDateDTPickerPlus.Checked = false;
					ConstraintDateDTPickerPlus.Text = string.Empty;
				}//end else
			}//end if
			if (!IsHidden("TaskPriority", PriorityNumericUpDown))
			{
				if (!MultiTaskEdit)
				{
					PriorityNumericUpDown.Value = task.TaskPriority;
				}//end if
				else
				{
					PriorityNumericUpDown.Text = string.Empty;
				}//end else
			}//end if
			if (!IsHidden("TaskDeadline", DeadlineDTPickerPlus))
			{
				if (!MultiTaskEdit)
				{
					DeadlineDTPickerPlus.Checked = task.isDeadlineValid;
					if (task.isDeadlineValid)
					{
						DeadlineDTPickerPlus.Value = task.TaskDeadline.Date;
					}//end if
				}//end if
				else
				{
					DeadlineDTPickerPlus.Checked = false;
					DeadlineDTPickerPlus.Text = string.Empty;
				}//end else
			}//end if
			if (!IsHidden("TaskType", TypeComboBox))
			{
				if (!MultiTaskEdit)
				{
					TypeComboBox.SelectedIndex = (int)task.TaskType.TaskType;
				}//end if
				else
				{
					TypeComboBox.SelectedIndex = -1;
				}//end else
			}//end if
			if (!IsHidden("TaskEffortDriven", EffortDrivenCheckbox))
			{
				if (!MultiTaskEdit)
				{
					EffortDrivenCheckbox.Checked = task.TaskEffortDriven;
				}//end if
				else
				{
					EffortDrivenCheckbox.CheckState = CheckState.Indeterminate;
				}//end else
			}//end if
			// Custom and other field rows are built while Initializing is still true, so
			// FieldChanged ignores their change events.
			AddCustomFields();
			AddOtherFields();
			Initializing = false;
			//	only want to do the following for the first round,
			//	after that, changes to the settings will actually
			//	update the colors appropriately through the Handlers
			HandleValueChanged(nameTextBox, "TaskName");
			HandleValueChanged(ActualWorkNumericUpDown, "TaskActualWork");
			HandleValueChanged(remainingDurationNumericUpDownPlus, "TaskRemainingDuration");
			HandleValueChanged(DurationNumericUpDown, "TaskDuration");
			HandleValueChanged(percentCompleteNumericUpDown, "TaskPercentComplete");
			HandleValueChanged(startDateTimePicker, "TaskStart");
			HandleValueChanged(finishDateTimePicker, "TaskFinish");
			HandleValueChanged(resourceDataGridView, new List<string>(new string[] { "TaskResourceAssignments", "AssignmentUnits" }));
			HandleValueChanged(predecessorsDataGridView, "TaskPredecessorList");
			HandleValueChanged(successorsDataGridView, "TaskSuccessorList");
			HandleValueChanged(notesRichTextBox, "TaskNotes");
			HandleValueChanged(EstimatedCheckbox, "TaskEstimated");
			HandleValueChanged(milestoneTaskCheckBox, "TaskMilestone");
			HandleValueChanged(EffortDrivenCheckbox, "TaskEffortDriven");
			HandleValueChanged(TypeComboBox, "TaskType");
			HandleValueChanged(DeadlineDTPickerPlus, "TaskDeadline");
			HandleValueChanged(PriorityNumericUpDown, "TaskPriority");
			HandleValueChanged(ConstraintDateDTPickerPlus, "TaskConstraintDate");
			HandleValueChanged(ConstraintCombobox, "TaskConstraintType");

			// The date pickers are recoloured a second time for their validity properties. Each
			// call replaces BackColor and the tooltip, so these later results are what the pickers
			// show.
			HandleValueChanged(ConstraintDateDTPickerPlus, "isConstraintDateValid");
			HandleValueChanged(startDateTimePicker, "isStartValid");
			HandleValueChanged(finishDateTimePicker, "isFinishValid");
			HandleValueChanged(DeadlineDTPickerPlus, "isDeadlineValid");

			// This runs after the recolour calls above, each of which ended in SetOKButtonText, so
			// it overrides their Enabled result. Later SetOKButtonText calls set Enabled again by
			// their own rules.
			if (DMP.GetServerResource() == null)
			{
				okButton.Enabled = false;//must have server resource for transactions to be sent
			}//end if

			// if we've already pressed OK and need to return the task
			// to the user, then the notes and some details could already
			// be added, so fill them in
			if (alreadyEdited)
			{
				addNotesTextBox.Text = task.TaskNotes.AddedText;
				return;
			}//end if

			// From here on, each suggested value is written into its control with Initializing
			// already false. The control's handler therefore copies the value into task, and it
			// counts as a change. The rejected state selects which suggested value each change
			// returns.
			bool isTaskRejected = task.IsRejected;
			ChangeListDescriptor change = null;

            // Custom and other field rows receive their suggested values directly, through each
            // row's Value.
            foreach (Control control in customFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl customFieldControl = ((EditCustomFieldsControl)control);
					PropertyInfo property = customFieldControl.Property;
					if (property != null)
					{
						change = ChangeListDescriptor.GetChange(task.changes, property.Name);
						if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
						{
							customFieldControl.Value = change.GetSuggestedValue(isTaskRejected);
						}//end if
					}//end if
				}//end if
			}//end foreach
            foreach (Control control in otherFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl otherFieldControl = ((EditCustomFieldsControl)control);
					PropertyInfo property = otherFieldControl.Property;
					if (property != null)
					{
						change = ChangeListDescriptor.GetChange(task.changes, property.Name);
						if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
						{
							otherFieldControl.Value = change.GetSuggestedValue(isTaskRejected);
						}//end if
					}//end if
				}//end if
			}//end foreach

			change = GetChangeListDescriptor("TaskName");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				nameTextBox.Text = (string)change.GetSuggestedValue(isTaskRejected);
			}//end if
			change = GetChangeListDescriptor("TaskActualWork");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				DMPDuration dur = (DMPDuration)change.GetSuggestedValue(isTaskRejected);
				ActualWorkNumericUpDown.SetDuration(dur);
			}//end if
			change = GetChangeListDescriptor("TaskRemainingDuration");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				DMPDuration dur = (DMPDuration)change.GetSuggestedValue(isTaskRejected);
				remainingDurationNumericUpDownPlus.SetDuration(dur);
			}//end if
			change = GetChangeListDescriptor("TaskDuration");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				DMPDuration dur = (DMPDuration)change.GetSuggestedValue(isTaskRejected);
				DurationNumericUpDown.SetDuration(dur);
			}//end if
			change = GetChangeListDescriptor("TaskPercentComplete");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				// The suggested value is unboxed as a double before converting to decimal, so it
				// must be stored as a double; any other boxed type throws InvalidCastException.
				percentCompleteNumericUpDown.Value = (decimal)(double)change.GetSuggestedValue(isTaskRejected);
			}//end if
			change = GetChangeListDescriptor("TaskStart");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				DMPDateTime date = (DMPDateTime)change.GetSuggestedValue(isTaskRejected);
				// Invalid suggested dates are ignored, leaving the picker as Initialize set it.
				if (date.isValid)
				{
					startDateTimePicker.Checked = true;
					startDateTimePicker.Value = date.Date;
				}//end if
			}//end if
			change = GetChangeListDescriptor("TaskFinish");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				DMPDateTime date = (DMPDateTime)change.GetSuggestedValue(isTaskRejected);
				if (date.isValid)
				{
					finishDateTimePicker.Checked = true;
					finishDateTimePicker.Value = date.Date;
				}//end if
			}//end if


			// Starts from the task's own assignments and switches to the suggested assignment list
			// when there is one. Each assignment's suggested AssignmentUnits is then applied
			// through SetProperty before the grid is refilled.
			DMPAssignmentSeparatorList assignments = task.TaskResourceAssignments;
			change = GetChangeListDescriptor("TaskResourceAssignments");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				assignments = (DMPAssignmentSeparatorList)change.GetSuggestedValue(isTaskRejected);
			}//end if
			foreach (DMPAssignment assignment in assignments)
			{
				change = GetChangeListDescriptor(assignment.ToAssignmentProperty("AssignmentUnits"));
				if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
				{
					string propName = DMPAssignment.GetPropertyName(change.PropertyName);
					// This lookup uses the two-argument GetSuggestedValue, which also passes
					// task.isNew.
					object value = change.GetSuggestedValue(task.IsRejected, task.isNew);
					if (value != null)
					{
						assignment.SetProperty(propName, value);
					}//end if
				}//end if
			}//end foreach
			// AddAssignments ends by calling ResourcesChanged, which makes
			// task.TaskResourceAssignments follow the grid, and therefore the suggested list.
			AddAssignments(assignments);

			change = GetChangeListDescriptor("TaskPredecessorList");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				SeparatorList<DMPRelation> predecessors = (SeparatorList<DMPRelation>)change.GetSuggestedValue(isTaskRejected);
				// Setting each cell raises CellValueChanged. With Initializing false, that
				// rebuilds the task's predecessor list from the grid and sets predecessorsChanged.
				AddPreSuccessors(predecessors, predecessorsDataGridView, "Predecessor");
			}//end if
			change = GetChangeListDescriptor("TaskSuccessorList");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				SeparatorList<DMPRelation> successors = (SeparatorList<DMPRelation>)change.GetSuggestedValue(isTaskRejected);
				AddPreSuccessors(successors, successorsDataGridView, "Successor");
			}//end if
			change = GetChangeListDescriptor("TaskNotes");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				DMPTaskNote notes = (DMPTaskNote)change.GetSuggestedValue(isTaskRejected);
				// A leading newline is stripped because addNotesTextBox_TextChanged adds its own
				// separator when the original notes are non-empty. Without this, the shown added
				// text would begin with a blank line.
				if (notes.AddedText.StartsWith(Environment.NewLine))
				{
					notes.AddedText = notes.AddedText.Substring(Environment.NewLine.Length);
				}//end if
				addNotesTextBox.Text = notes.AddedText;
			}//end if

			change = GetChangeListDescriptor("TaskEstimated");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				EstimatedCheckbox.Checked = (bool)change.GetSuggestedValue(isTaskRejected);
			}//end if
			change = GetChangeListDescriptor("TaskMilestone");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				milestoneTaskCheckBox.Checked = (bool)change.GetSuggestedValue(isTaskRejected);
			}//end if
			change = GetChangeListDescriptor("TaskEffortDriven");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				EffortDrivenCheckbox.Checked = (bool)change.GetSuggestedValue(isTaskRejected);
			}//end if
			change = GetChangeListDescriptor("TaskType");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				DMPTaskType type = (DMPTaskType)change.GetSuggestedValue(isTaskRejected);
				TypeComboBox.SelectedIndex = (int)type.TaskType;
			}//end if
			change = GetChangeListDescriptor("TaskDeadline");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				DMPDateTime date = (DMPDateTime)change.GetSuggestedValue(isTaskRejected);
				if (date.isValid)
				{
					DeadlineDTPickerPlus.Checked = true;
					DeadlineDTPickerPlus.Value = date.Date;
				}//end if
			}//end if
			change = GetChangeListDescriptor("TaskPriority");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				// The value is unboxed as an int, so the suggested priority must be stored as an
				// int.
				PriorityNumericUpDown.Value = (int)change.GetSuggestedValue(isTaskRejected);
			}//end if
			change = GetChangeListDescriptor("TaskConstraintDate");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				DMPDateTime date = (DMPDateTime)change.GetSuggestedValue(isTaskRejected);
				if (date.isValid)
				{
					ConstraintDateDTPickerPlus.Checked = true;
					ConstraintDateDTPickerPlus.Value = date.Date;
				}//end if
			}//end if
			change = GetChangeListDescriptor("TaskConstraintType");
			if (change != null && change.GetSuggestedValue(isTaskRejected) != null)
			{
				// Setting the index fires OnConstraintTypeChanged, which runs CheckRules and may
				// uncheck or move the date pickers set above.
				DMPTaskConstraintType type = (DMPTaskConstraintType)change.GetSuggestedValue(isTaskRejected);
				ConstraintCombobox.SelectedIndex = (int)type.ConstraintType;
			}//end if
		}//end method Initialize

		/// <summary>
		///		Updates the ToolTip and BackColor depending on what's passed in in properties
		///	to check for changes in changes.
		/// </summary>
		/// <param name="control">Control whose ToolTip you want to set and BackColor to change.</param>
		/// <param name="properties">Strings of the fields to monitor.</param>
		private void HandleValueChanged(Control control, List<string> properties)
		{
			string tooltip = string.Empty;
			Color color = Color.White;
			if (control is CheckBox)
			{
				color = Color.Transparent;
			}//end if
			List<ChangeListDescriptor> changes = new List<ChangeListDescriptor>();
			foreach (string property in properties)
			{
				ChangeListDescriptor searchDesc = GetChangeListDescriptor(property);
				if (searchDesc != null)
				{
					changes.Add(searchDesc);
				}//end if
				if (task.PropertyChanged(property) || task.AssignmentPropertyChanged(property))
				{//new value set
					color = Properties.Settings.Default.PropertyChangedColor;
					break;
				}//end if
			}//end foreach property
			foreach (ChangeListDescriptor desc in changes)
			{
				//the following if blocks set up the tooltips and background colors appropriately,
				//while allowing for a visual distinction between a valid (white) change and
				//a newly-input change (determined by the call to PropertyChanged(propertyName))
				if (desc.hasDetailErrors)
				{//write is rejected
					color = Properties.Settings.Default.ColorErrorTransaction;
				}//end if
				else if (desc.hasConflicts)
				{
					color = Properties.Settings.Default.ColorConflictedTransaction;
				}//end else
				tooltip = desc.ToString();
			}//end foreach
			control.BackColor = color;
			// Grids get the colour on their default cell style and no control tooltip, because
			// their name cells carry tooltips from GetTooltip. Date pickers also recolour their
			// calendar.
			if (control is DataGridView)
			{
				((DataGridView)control).DefaultCellStyle.BackColor = color;
			} else
			{
				if (control is DateTimePicker)
				{
					((DateTimePicker)control).CalendarMonthBackground = color;
				}//end if
				toolTip.SetToolTip(control, tooltip);
			}//end else
			// Every recolour ends with a recount, so the OK button text always reflects the latest
			// edit.
			SetOKButtonText();
		}//end method HandleValueChanged

		/// <summary>
		///		Updates the ToolTip and BackColor depending on what's passed in in property
		///	to check for changes in changes.
		/// </summary>
		/// <param name="control">Control whose ToolTip you want to set and BackColor to change.</param>
		/// <param name="property">String of a field to monitor.</param>
		private void HandleValueChanged(Control control, string property)
		{
			List<string> properties = new List<string>();
			properties.Add(property);
			HandleValueChanged(control, properties);
		}//end method HandleValueChanged

		/// <summary>
		/// Builds the multi-task change list from what the user filled in: non-empty text fields,
		/// checked date pickers, checkboxes out of the indeterminate state, comboboxes with a
		/// selection, grids flagged as edited, and every custom or other field row that has a
		/// property. Each entry is the task's change descriptor for that property, and resource
		/// edits also add each assignment's units.
		/// </summary>
		public List<DMBase.PropertyChangeDescriptor> GetMultiTaskChanges()
		{
			List<DMBase.PropertyChangeDescriptor> properties = new List<DMBase.PropertyChangeDescriptor>();
			if (!nameTextBox.Text.Equals(string.Empty))
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskName"));
			}//end if
			if (!ActualWorkNumericUpDown.Text.Equals(string.Empty))
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskActualWork"));
			}//end if
			if (!remainingDurationNumericUpDownPlus.Text.Equals(string.Empty))
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskRemainingDuration"));
			}//end if
			if (!DurationNumericUpDown.Text.Equals(string.Empty))
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskDuration"));
			}//end if
			if (!percentCompleteNumericUpDown.Text.Equals(string.Empty))
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskPercentComplete"));
			}//end if
			if (startDateTimePicker.Checked)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskStart"));
			}//end if
			if (finishDateTimePicker.Checked)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskFinish"));
			}//end if
			if (resourcesChanged)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskResourceAssignments"));
				foreach (DMPAssignment assignment in task.TaskResourceAssignments)
				{
					properties.Add(assignment.GetPropertyChangeDescriptor("AssignmentUnits"));
				}//end foreach
			}//end if
			if (predecessorsChanged)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskPredecessorList"));
			}//end if
			if (successorsChanged)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskSuccessorList"));
			}//end if
			if (!addNotesTextBox.Text.Equals(string.Empty))
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskNotes"));
			}//end if
			if (EstimatedCheckbox.CheckState != CheckState.Indeterminate)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskEstimated"));
			}//end if
			if (milestoneTaskCheckBox.CheckState != CheckState.Indeterminate)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskMilestone"));
			}//end if
			if (EffortDrivenCheckbox.CheckState != CheckState.Indeterminate)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskEffortDriven"));
			}//end if
			if (TypeComboBox.SelectedIndex != -1)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskType"));
			}//end if
			if (DeadlineDTPickerPlus.Checked)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskDeadline"));
			}//end if
			if (PriorityNumericUpDown.Text != string.Empty)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskPriority"));
			}//end if
			if (ConstraintDateDTPickerPlus.Checked)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskConstraintDate"));
			}//end if
			if (ConstraintCombobox.SelectedIndex != -1)
			{
				properties.Add(task.GetPropertyChangeDescriptor("TaskConstraintType"));
			}//end if
			foreach (Control control in customFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl customField = (EditCustomFieldsControl)control;
					if (customField.Property != null)
					{
						properties.Add(task.GetPropertyChangeDescriptor(customField.Property.Name));
					}//end if
				}//end if
			}//end foreach
			foreach (Control control in otherFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl otherField = (EditCustomFieldsControl)control;
					if (otherField.Property != null)
					{
						properties.Add(task.GetPropertyChangeDescriptor(otherField.Property.Name));
					}//end if
				}//end if
			}//end foreach
			return properties;
		}//end method GetMultiTaskChanges

		/// <summary>
		///		Depending on navbar, HasChanges, and Selected value settings, sets OK Button
		///	Text to the number of changes (if passed all criteria). Counts the number of 
		///	changed properties (and also counts the number of changes that will be transmitted,
		///	so as to enable/disable the OK button accordingly).
		/// </summary>
		private void SetOKButtonText()
		{
			NumberOfChanges = 0;
			int numberOfEnabledChanges = 0;
			if (!MultiTaskEdit)
			{
				if (task.PropertyChanged("TaskName", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskActualWork", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskRemainingDuration", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskDuration", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskPercentComplete", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskStart", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskFinish", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskResourceAssignments", false, true))
				{
					NumberOfChanges++;
				}//end if
				foreach (DMPAssignment assignment in task.TaskResourceAssignments)
				{
					if (assignment.PropertyChanged("AssignmentUnits", false, true))
					{
						NumberOfChanges++;
					}//end if
				}//end foreach
				if (task.PropertyChanged("TaskPredecessorList", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskSuccessorList", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskNotes", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskEstimated", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskMilestone", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskEffortDriven", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskType", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskDeadline", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskPriority", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskConstraintDate", false, true))
				{
					NumberOfChanges++;
				}//end if
				if (task.PropertyChanged("TaskConstraintType", false, true))
				{
					NumberOfChanges++;
				}//end if
				foreach (PropertyInfo property in CustomProperties)
				{
					if (task.PropertyChanged(property.Name, false, true))
					{
						NumberOfChanges++;
					}//end if
				}//end foreach
				foreach (PropertyInfo property in OtherProperties)
				{
					if (task.PropertyChanged(property.Name, false, true))
					{
						NumberOfChanges++;
					}//end if
				}//end foreach
				if (task.PropertyChanged("TaskName", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskActualWork", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskRemainingDuration", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskDuration", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskPercentComplete", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskStart", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskFinish", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskResourceAssignments", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				foreach (DMPAssignment assignment in task.TaskResourceAssignments)
				{
					if (assignment.PropertyChanged("AssignmentUnits", true, true))
					{
						numberOfEnabledChanges++;
					}//end if
				}//end foreach
				if (task.PropertyChanged("TaskPredecessorList", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskSuccessorList", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskNotes", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskEstimated", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskMilestone", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskEffortDriven", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskType", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskDeadline", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskPriority", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskConstraintDate", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				if (task.PropertyChanged("TaskConstraintType", true, true))
				{
					numberOfEnabledChanges++;
				}//end if
				foreach (PropertyInfo property in CustomProperties)
				{
					if (task.PropertyChanged(property.Name, true, true))
					{
						numberOfEnabledChanges++;
					}//end if
				}//end foreach
				foreach (PropertyInfo property in OtherProperties)
				{
					if (task.PropertyChanged(property.Name, true, true))
					{
						numberOfEnabledChanges++;
					}//end if
				}//end foreach
			}//end if
			else
			{
				NumberOfChanges = GetMultiTaskChanges().Count;
				numberOfEnabledChanges = NumberOfChanges;
			}//end else
			bool hasComment = false;
			if (transactionCommentControl.NewComment != null &&
				transactionCommentControl.NewComment != string.Empty)
			{
				hasComment = true;
				NumberOfChanges++;
				if (TypeOfChange == DataManagerProject.TASKCHANGETYPE.NEW_TASK)
				{
					numberOfEnabledChanges++;
				}//end if
			}//end if
			// No changes disables OK. Exactly one change enables OK for a new task, or when that
			// change is not the comment, so a comment alone cannot be sent for an existing task.
			// Two or more changes always enable OK: for example, one comment plus one edited field
			// gives OK (2 changes), enabled.
			if (NumberOfChanges == 0)
			{
				okButton.Text = "OK (no changes)";
				okButton.Enabled = false;
			}//end if
			else if (NumberOfChanges == 1)
			{
				okButton.Text = "OK (" + NumberOfChanges + " change)";
				if (TypeOfChange == DataManagerProject.TASKCHANGETYPE.NEW_TASK || !hasComment)
				{
					okButton.Enabled = true;
				}//end if
				else
				{
					okButton.Enabled = false;
				}//end else
			}//end else if
			else
			{
				okButton.Text = "OK (" + NumberOfChanges + " changes)";
				okButton.Enabled = true;
			}//end else
		}//end method SetOKButtonText

		/// <summary>
		///		Fills the resource grid with the passed-in assignments.
		/// </summary>
		/// <param name="assignments">Assignments to show in the grid.</param>
		private void AddAssignments(List<DMPAssignment> assignments)
		{
			initializingAssignments = true;
			resourceDataGridView.Rows.Clear();
			DataGridViewComboBoxColumn resourceColumn = (DataGridViewComboBoxColumn)resourceDataGridView.Columns["ResourceName"];
			// The name column offers every project resource, displays ResourceName, and stores
			// ResourceUniqueID as the cell value.
			resourceColumn.DataSource = DMP.Resources;
			resourceColumn.DisplayMember = "ResourceName";
			resourceColumn.ValueMember = "ResourceUniqueID";
			resourceColumn.ValueType = typeof(DMPResource);
			string tooltip = GetTooltip("TaskResourceAssignments");
			foreach (DMPAssignment assignment in assignments)
			{
				// An assignment whose resource name is not found in the project gets no row. If
				// such an assignment is in the task's list, the final ResourcesChanged then
				// removes it.
				DMPResource resource = DMP.GetResourceByName(assignment.ResourceName);
				if (resource != null)
				{
					int rowIndex = resourceDataGridView.Rows.Add();
					DataGridViewRow row = resourceDataGridView.Rows[rowIndex];
					row.Cells["ResourceName"].ToolTipText = tooltip;
					row.Cells["ResourceName"].Value = resource.ResourceUniqueID;
					row.Cells["ResourceUnits"].Value = assignment.AssignmentUnits;
					DataGridViewPercentCell unitsCell = (DataGridViewPercentCell)row.Cells["ResourceUnits"];
					// Material units show one decimal place with the material label, and cost
					// units show no label. Work units keep the column's default formatting until
					// ResourcesChanged sets the percent label.
					if (assignment.IsMaterial)
					{
						unitsCell.DecimalPlaces = 1;
						unitsCell.FormattingString = "0.";
						unitsCell.Label = " " + assignment.MaterialLabel;
					}//end if
					else if (assignment.IsCost)
					{
						unitsCell.Label = string.Empty;
					}//end else if
					row.Tag = assignment;
				}//end if
			}//end foreach
			initializingAssignments = false;
			ResourcesChanged();
		}//end method AddAssignments

		/// <summary>
		///		Fills a predecessor or successor grid with the passed-in relations.
		/// </summary>
		/// <param name="cessors">Relations to show in the grid.</param>
		/// <param name="dataGridView">Grid to fill.</param>
		/// <param name="prefix">Prefix of the grid's column names.</param>
		private void AddPreSuccessors(List<DMPRelation> cessors, DataGridView dataGridView, string prefix)
		{
			dataGridView.Rows.Clear();
			DataGridViewComboBoxColumn taskColumn = (DataGridViewComboBoxColumn)dataGridView.Columns[prefix + "TaskName"];
			taskColumn.DataSource = validTasks;
			taskColumn.DisplayMember = "TaskDisplayName";
			taskColumn.ValueMember = "UniqueIdentifier";
			taskColumn.ValueType = typeof(DMPTask);
			taskColumn.ToolTipText = "Name of the task.";
			DataGridViewComboBoxColumn relationColumn = (DataGridViewComboBoxColumn)dataGridView.Columns[prefix + "RelationType"];
			relationColumn.DataSource = DMPRelation.GetRelationTypesAsDescriptiveStrings();
			string tooltip = string.Empty;
			if (prefix == "Predecessor")
			{
				tooltip = GetTooltip("TaskPredecessorList");
			}//end if
			else
			{
				tooltip = GetTooltip("TaskSuccessorList");
			}//end else
			foreach (DMPRelation relation in cessors)
			{
				DMPTask relatedTask = null;
				// Relations with a positive unique ID point at project tasks; the others are
				// matched against newTasks by TransactionID.
				if (relation.UniqueTaskID > 0)
				{
					relatedTask = DMP.GetTask(relation.UniqueTaskID);
				}//end if
				else
				{
					relatedTask = newTasks.Find(delegate(DMPTask t) { return t.TransactionID == relation.TransactionID; });
				}//end else
				if (relatedTask != null)
				{
					int rowIndex = dataGridView.Rows.Add();
					DataGridViewRow row = dataGridView.Rows[rowIndex];
					row.Cells[prefix + "TaskName"].ToolTipText = tooltip;
					row.Cells[prefix + "TaskName"].Value = relatedTask.UniqueIdentifier;
					row.Cells[prefix + "RelationType"].Value = DMPRelation.GetRelationTypeAsDescriptiveString(relation.TypeOfRelation);
					row.Cells[prefix + "Lag"].Value = relation.LagTime;
				}//end if
			}//end foreach
		}//end method AddPreSuccessors

		/// <summary>
		/// New tasks are always editable; other tasks defer to the task's isEditable.
		/// </summary>
		private bool IsEditable()
		{
			return TypeOfChange == DataManagerProject.TASKCHANGETYPE.NEW_TASK || task.isEditable;
		}//end method IsEditable

		/// <summary>
		/// Runs once from the constructor, before the first Initialize. It sets the transaction set
		/// ID, takes the baseline snapshot, configures the comment and history controls, and locks
		/// scheduling controls for summary tasks. It also fills the type and constraint comboboxes,
		/// whose items must exist before Initialize sets their SelectedIndex.
		/// </summary>
		private void InitialSetup(bool alreadyEdited)
		{
			//start off locked, then turn on when we know for sure if it's no longer editable
			//end user doesn't necessarily know what's applied where
			//so handle this by what's returned in the selected values
			//and open up what's allowed
			uint transactionSetID = 0;
			if (TypeOfChange == DataManagerProject.TASKCHANGETYPE.NEW_TASK)
			{
				// For a new task that already has changes, the first transaction of the first
				// change supplies the transaction set ID used by the comment and history controls,
				// and the move button is shown.
				if (task.isNew && task.changes.Count > 0)
				{
					ChangeListDescriptor desc = task.changes[0];
					LPSTransaction trans = desc.Transactions[0];
					transactionSetID = trans.transaction_data.transaction_id;
					moveButton.Visible = true;
				}//end if
				if (!alreadyEdited)
				{
					foreach (ChangeListDescriptor change in task.changes)
					{//check to insert invalid stuff into fields that can be workgroup edited (so that things stay they way that the person will see/expect them)
						//If this is a new task (be sure not to be a server resource to keep things right!), don't
						//display invalid stuff (like % complete for a planned task) because the user will think s/he actually
						//did something (like marking something complete) when all s/he really did was TakeSnapshot()
						if (!DMPTask.EditablePropertiesList.Contains(change.PropertyName))//this is true when the user has access to the workgroup and thus could get exceptions in comparing against a property that they don't have set
						{
							// Values of properties outside EditablePropertiesList are copied from
							// the change's SelectedValue into the task before the snapshot, so
							// they become part of the baseline rather than pending edits.
							task.SetProperty(change.PropertyName, change.SelectedValue);
						}//end if
					}//end foreach
					if (!task.IsRejected)
					{
						task.TakeSnapshot();//removes all the pending changes/suggestions 
					}//end if
				}//end if
			}//end if
			else
			{
				if (!alreadyEdited)
				{
					task.TakeSnapshot();//removes all the pending changes/suggestions 
				}//end if
			}//end else
			// A rejected task can be neither undone nor moved.
			undoButton.Enabled = !task.IsRejected;
			moveButton.Enabled = !task.IsRejected;
			// The comment control is initialised only when the project has a non-zero server
			// resource ID; otherwise it is disabled.
			if (DMP.GetServerResourceID() != 0)
			{
				transactionCommentControl.Initialize((uint)task.TaskResourceID, (uint)task.TaskOriginalUniqueID,
					transactionSetID, false, task);
			}//end if
			else
			{
				transactionCommentControl.Enabled = false;
			}//end else
			taskHistoryControl1.Initialize(DMP, task, (uint)task.TaskResourceID, transactionSetID);

			pendingChangesButton.Enabled = task.HasChanges;

			// A task with any child task is treated as a summary task. Date, duration, type,
			// constraint and effort controls are disabled for it, and CheckRules never checks its
			// start or finish picker.
			isSummaryTask = !(task.TaskChildTasks.Count == 0);
			//always going to be some transactions on summary tasks (due to phantom changes to
			//dates, etc.), so check numbers of tasks, not changes
			TypeComboBox.Enabled = !isSummaryTask;
			DurationNumericUpDown.Enabled = !isSummaryTask;
			EstimatedCheckbox.Enabled = !isSummaryTask;
			ConstraintCombobox.Enabled = !isSummaryTask;
			EffortDrivenCheckbox.Enabled = !isSummaryTask;
			startDateTimePicker.Enabled = !isSummaryTask;
			finishDateTimePicker.Enabled = !isSummaryTask;
			ConstraintDateDTPickerPlus.Enabled = !isSummaryTask;
			// Items are appended, so each combobox index equals the item's position in
			// TaskTypeStrings or ConstraintStrings, which the enum casts elsewhere rely on.
			TypeComboBox.Items.AddRange(DMPTaskType.TaskTypeStrings);
			ConstraintCombobox.Items.AddRange(DMPTaskConstraintType.ConstraintStrings);

			Initialize(alreadyEdited);
		}//end method InitialSetup

		/// <summary>
		/// Identifies the field the user last edited and selects the branch taken in CheckRules.
		/// </summary>
		private enum LAST_TOUCH_FIELD
		{
			START,
			FINISH,
			DURATION,
			CONSTRAINT_DATE,
			CONSTRAINT_TYPE,
			TYPE
		};//end enum LAST_TOUCH_FIELD

		/// <summary>
		/// Re-entrancy guard for CheckRules. Its changes to pickers and comboboxes fire handlers
		/// that call CheckRules again; those nested calls return at once, so only the rule for the
		/// field the user touched applies. The nested handlers still write their values to task.
		/// </summary>
		private bool RuleLoopOn = false;
		/// <summary>
		/// Set in InitialSetup from the task's child count.
		/// </summary>
		private bool isSummaryTask = false;

		/// <summary>
		/// Manages the Constraint Date and Constraint Type, along with the Start and Finish dates
		/// according to projects 2003 rules.
		/// </summary>
		/// <param name="Field"></param>
		private void CheckRules(LAST_TOUCH_FIELD Field)
		{
			if (RuleLoopOn) return;
			RuleLoopOn = true;
			switch (Field)
			{
				// A start edit becomes a start-no-earlier-than constraint on the same date, and
				// the finish picker is unchecked.
				case LAST_TOUCH_FIELD.START:
					ConstraintDateDTPickerPlus.Checked = true;
					//start date change indicates a constraint type of SNET
					ConstraintCombobox.SelectedIndex = (int)DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE;
					ConstraintDateDTPickerPlus.Value = startDateTimePicker.Value;
					//summary tasks need the start/finish dates restricted
					startDateTimePicker.Checked = !isSummaryTask;
					finishDateTimePicker.Checked = false;
					break;
				// A finish edit becomes a finish-no-later-than constraint on the same date, and
				// the start picker is unchecked.
				case LAST_TOUCH_FIELD.FINISH:
					ConstraintDateDTPickerPlus.Checked = true;
					//finish date change indicates a constraint type of FNLT
					ConstraintCombobox.SelectedIndex = (int)DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE;
					ConstraintDateDTPickerPlus.Value = finishDateTimePicker.Value;
					//summary tasks need the start/finish dates restricted
					finishDateTimePicker.Checked = !isSummaryTask;
					startDateTimePicker.Checked = false;
					break;
				// A duration edit unchecks the picker the constraint does not anchor: the finish
				// for as-soon-as-possible and start-based types, and the start for
				// as-late-as-possible and finish-based types.
				case LAST_TOUCH_FIELD.DURATION:
					if (ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.MUST_START_ON_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_LATER_THAN_VALUE)
					{
						finishDateTimePicker.Checked = false;
					}//end if

					if (ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.AS_LATE_AS_POSSIBLE_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.MUST_FINISH_ON_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_EARLIER_THAN_VALUE)
					{
						startDateTimePicker.Checked = false;
					}//end if
					break;
				// Fixed-work tasks are forced to effort driven, and the box is locked. Other types
				// unlock the box without changing its state.
				case LAST_TOUCH_FIELD.TYPE:
					//see also: http://support.microsoft.com/?scid=kb%3Ben-us%3B235162&x=11&y=21
					if (TypeComboBox.SelectedIndex == (int)DMPTaskType.TASKTYPE.FIXED_WORK_VALUE)
					{
						EffortDrivenCheckbox.Checked = true;
						EffortDrivenCheckbox.Enabled = false;
					}//end if
					else
					{
						EffortDrivenCheckbox.Enabled = true;
					}//end else
					break;
				// A constraint date entered under as-soon or as-late converts the type to
				// start-no-earlier-than. The start or finish picker then takes the constraint
				// date, depending on whether the type is start-based or finish-based.
				case LAST_TOUCH_FIELD.CONSTRAINT_DATE:
					ConstraintDateDTPickerPlus.Checked = true;
					//if this is ASAP or ALAP, let this constraint date set off things as if it were the 
					//normal constraint date, but don't actually change the constraint in the combobox
					//In other words: take no action so that we can catch whether it's ASAP/ALAP and set
					//the corresponding dates.
					if (ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.AS_LATE_AS_POSSIBLE_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE)
					{
						ConstraintCombobox.SelectedIndex = (int)DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE;
						//summary tasks need the start/finish dates restricted
						startDateTimePicker.Checked = !isSummaryTask;
						startDateTimePicker.Value = ConstraintDateDTPickerPlus.Value;
						finishDateTimePicker.Checked = false;
					}//end if
					if (ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_EARLIER_THAN_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.MUST_FINISH_ON_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE)
					{
						//summary tasks need the start/finish dates restricted
						finishDateTimePicker.Checked = !isSummaryTask;
						finishDateTimePicker.Value = ConstraintDateDTPickerPlus.Value;
						startDateTimePicker.Checked = false;
					}//end if
					// After the as-soon or as-late conversion above, the index is
					// start-no-earlier-than, so this block also applies and sets the start again.
					if (ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.MUST_START_ON_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_LATER_THAN_VALUE)
					{
						//summary tasks need the start/finish dates restricted
						startDateTimePicker.Checked = !isSummaryTask;
						startDateTimePicker.Value = ConstraintDateDTPickerPlus.Value;
						finishDateTimePicker.Checked = false;
					}//end if
					break;
				// Switching to as-soon or as-late clears the constraint date and both pickers. Any
				// other type either seeds an unchecked constraint date from the matching start or
				// finish picker, or moves that picker to the existing constraint date.
				case LAST_TOUCH_FIELD.CONSTRAINT_TYPE:
					if (ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.AS_LATE_AS_POSSIBLE_VALUE ||
						ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE)
					{
						ConstraintDateDTPickerPlus.Checked = false;
						if (ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.AS_LATE_AS_POSSIBLE_VALUE)
						{
							finishDateTimePicker.Checked = false;
							startDateTimePicker.Checked = false;
						}//end if
						else
						{
							startDateTimePicker.Checked = false;
							finishDateTimePicker.Checked = false;
						}//end else
						break;
					}//end if
					//we're working with a data type, so at this point, set the appropriate
					//values, and leave the user editing how s/he will
					if (!ConstraintDateDTPickerPlus.Checked)
					{//ensure that the constraint date is initialized so as to avoid overwritting existing value
						ConstraintDateDTPickerPlus.Checked = true;
						if (ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_EARLIER_THAN_VALUE ||
							ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.MUST_FINISH_ON_VALUE ||
							ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE)
						{
							ConstraintDateDTPickerPlus.Value = finishDateTimePicker.Value;
							//summary tasks need the start/finish dates restricted
							finishDateTimePicker.Checked = !isSummaryTask;
							startDateTimePicker.Checked = false;
						}//end if
						if (ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.MUST_START_ON_VALUE ||
							ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE ||
							ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_LATER_THAN_VALUE)
						{
							ConstraintDateDTPickerPlus.Value = startDateTimePicker.Value;
							//summary tasks need the start/finish dates restricted
							startDateTimePicker.Checked = !isSummaryTask;
							finishDateTimePicker.Checked = false;
						}//end if
						// When setting the picker value fired OnConstraintDateChanged, that
						// handler stored the date at the default start of day. This line
						// overwrites it with the picker value, including its time.
						task.TaskConstraintDate.Date = ConstraintDateDTPickerPlus.Value;
					}//end if
					else
					{
						if (ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_EARLIER_THAN_VALUE ||
							ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.MUST_FINISH_ON_VALUE ||
							ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE)
						{
							finishDateTimePicker.Checked = !isSummaryTask;
							finishDateTimePicker.Value = ConstraintDateDTPickerPlus.Value;
							startDateTimePicker.Checked = false;
						}//end if
						if (ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.MUST_START_ON_VALUE ||
							ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE ||
							ConstraintCombobox.SelectedIndex == (int)DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_LATER_THAN_VALUE)
						{
							startDateTimePicker.Checked = !isSummaryTask;
							startDateTimePicker.Value = ConstraintDateDTPickerPlus.Value;
							finishDateTimePicker.Checked = false;
						}//end if
					}//end else
					break;
			}//end switch
			RuleLoopOn = false;
		}//end method CheckRules
		#endregion

		#region IDialog Members
		/// <summary>
		/// Validates and sends the edit. Dates are copied from the pickers as shown, replacing the
		/// start or end of day that the change handlers added. If nothing changed and there is no
		/// comment, the dialog just closes with OK.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			if (!IsEditable())
			{
                Statistics.Increment(Statistics.STATISTICS_FIELDS.CANT_EDIT_TASK);
				MelnoTia.LiveProject.UI.MessageBoxPlus.Show(task.GetNotEditableString(),
					"Cannot edit this task", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}//end if
            Statistics.Increment(Statistics.STATISTICS_FIELDS.ACCEPT_TASK_CHANGES);
			if (startDateTimePicker.Checked)
			{
				task.TaskStart.Date = startDateTimePicker.Value;
			}//end if
			else
			{
				task.TaskStart.SetInvalidDate();//don't want to save MSP's DefaultStartOfDay time
			}//end else
			if (finishDateTimePicker.Checked)
			{
				task.TaskFinish.Date = finishDateTimePicker.Value;//don't want to save MSP's DefaultEndOfDay time
			}//end if
			else
			{
				task.TaskFinish.SetInvalidDate();
			}//end else
			if (ConstraintDateDTPickerPlus.Checked)
			{
				task.TaskConstraintDate.Date = ConstraintDateDTPickerPlus.Value;//don't want to save MSP's DefaultStartOfDay time
			}//end if
			else
			{
				task.TaskConstraintDate.SetInvalidDate();
			}//end else
			if (DeadlineDTPickerPlus.Checked)
			{
				task.TaskDeadline.Date = DeadlineDTPickerPlus.Value;//don't want to save MSP's DefaultEndOfDay time
			}//end if
			else
			{
				task.TaskDeadline.SetInvalidDate();
			}//end else

			if (task.GetPropertyChangeDescriptors(true, true, true).Count == 0 &&
				GetManagerComment() == string.Empty)
			{
				//nothing to do plus it's not being rejected for any reason (such as pending edits that are being
				//accepted after all, so the user will want to deal with those changes, too), so just close the
				//window like they hit the CANCEL button (since there's nothing to do)
				DialogResult = DialogResult.OK;
				return;
			}//end if

			ProjectSettings settings = DMP.ProjectSettings;
			string comment = GetManagerComment();
			string errorMessage = string.Empty;
			CustomField errorField = null;

			//"springloaded" here, so that the values aren't reset if the user cancels a sugegsted change from another authority
			//also provides for dealing with a previous attempt to set the value that failed locally as evidenced by LastErrorMessage
			//not being empty
			if (!task.IsRejected && !settings.ValidateEditRules(this, task, comment, TypeOfChange, ref errorMessage, ref errorField))
			{
				return;
			}//end if

			DialogResult result = DialogResult.OK;
			// A new task is placed through MoveTaskDialog first. When that dialog does not return
			// OK, the else branch below still closes this dialog with OK, without sending.
			if (TypeOfChange == DataManagerProject.TASKCHANGETYPE.NEW_TASK)
			{
				using (MoveTaskDialog moveTask = new MoveTaskDialog())
				{
					moveTask.Initialize(DMP, task, newTasks);

					result = moveTask.ShowDialog();
				}//end using
			}//end if
			// Single-task edits are sent here. Multi-task edits close with OK without this dialog
			// sending anything.
			if (result == DialogResult.OK && !MultiTaskEdit)
			{
				// The handler is attached before sending, so it is in place whenever the event is
				// raised. It detaches itself when called, and Dispose also detaches it.
				DMP.TransactionsSentEvent += new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
				if (DMP.SendTransaction(this, task, comment, TypeOfChange, false, !task.IsRejected, ref errorMessage, ref errorField))
				{
					okButton.Enabled = false;//don't let the user double-send this if the send is successful
				}//end if
			}//end if
			else
			{
				DialogResult = DialogResult.OK;
			}//end else
		}//end handler okButton_Click

		/// <summary>
		/// Handles completion of a send. Calls from another thread are re-posted to the UI thread
		/// with BeginInvoke. The handler detaches itself, reports the result, and closes with OK on
		/// SUCCESS; otherwise it re-enables OK for another try, and a null status or data counts as
		/// failure.
		/// </summary>
		private void DMP_TransactionsSentEvent(DataManagerProject sender,
			LPSReturnStatus R)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent), new object[] { sender, R });
				return;
			}//end if
			if (DMP != null)
			{
				DMP.TransactionsSentEvent -= new DataManagerProject.TransactionsSentEventHandler(DMP_TransactionsSentEvent);
				DMP.ShowSuggestionSentMessage(this, R);
			}//end if
			if (R != null && R.data != null && R.data.status == net.liveprojectserver.STATUS_TYPES.SUCCESS)
			{
				//close the dialog
				DialogResult = DialogResult.OK;
			}//end if
			else
			{
				okButton.Enabled = true;//if we couldn't do the operation for some reason,
				//allow the user to attempt it again
			}//end else
		}//end method DMP_TransactionsSentEvent

		// Any comment to this suggestion edit
		public string GetManagerComment()
		{
			// okButton_Click compares this value with string.Empty to tell whether a comment was
			// written.
			return transactionCommentControl.NewComment;
		}//end method GetManagerComment

		/// <summary>
		/// ShowSelectedValues is on only while TransactionAcceptDialog is open, and the comment
		/// list is reloaded after that dialog closes.
		/// </summary>
		private void pendingChangesButton_Click(object sender, EventArgs e)
		{
			if (task.HasChanges)
			{
				SetSelected();
				using (TransactionAcceptDialog transactionAcceptDialog = new TransactionAcceptDialog(DMP, task, false))
				{
					transactionAcceptDialog.ShowDialog(this);
					transactionCommentControl.GetComments();
				}//end using
				ClearSelected();
			}//end if
		}//end handler pendingChangesButton_Click

		/// <summary>
		/// Typing a comment changes the count, because a non-empty comment counts as one change.
		/// </summary>
		private void transactionCommentControl_NewCommentChangedEvent()
		{
			SetOKButtonText();
		}//end handler transactionCommentControl_NewCommentChangedEvent

		/// <summary>
		/// Returns the pending change description only for a property that has a new value.
		/// Otherwise it returns an empty string, which clears the grid cell tooltips.
		/// </summary>
		private string GetTooltip(string property)
		{
			if (task.PropertyChanged(property, false, true))
			{
				ChangeListDescriptor descriptor = GetChangeListDescriptor(property);
				if (descriptor != null)
				{
					return descriptor.ToString();
				}//end if
			}//end if
			return string.Empty;
		}//end method GetTooltip

		private void SetSelected()
		{
			task.ShowSelectedValues = true;
		}//end method SetSelected

		private void ClearSelected()
		{
			task.ShowSelectedValues = false;
		}//end method ClearSelected
		#endregion

		/// <summary>
		/// For new tasks, comments and history are fetched when the form loads.
		/// </summary>
		private void EditTaskDialog_Load(object sender, EventArgs e)
		{
			if (TypeOfChange == DataManagerProject.TASKCHANGETYPE.NEW_TASK)
			{
				transactionCommentControl.GetComments();
				taskHistoryControl1.GetTaskHistory();
			}//end if
		}//end handler EditTaskDialog_Load

		/// <summary>
		/// Saves the chosen custom and other field names however the dialog closes. Both calls do
		/// nothing in multi-task mode.
		/// </summary>
		private void EditTaskDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			StoreCustomFields();
			StoreOtherFields();
		}//end handler EditTaskDialog_FormClosing
		#endregion

		#region move task button
		/// <summary>
		/// The same editability check as OK applies. The count is refreshed after the move dialog
		/// closes.
		/// </summary>
		private void moveButton_Click(object sender, EventArgs e)
		{
			if (!IsEditable())
			{
                Statistics.Increment(Statistics.STATISTICS_FIELDS.CANT_MOVE_TASK);
				MelnoTia.LiveProject.UI.MessageBoxPlus.Show(task.GetNotEditableString(),
					"Cannot edit this task", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}//end if
			using (MoveTaskDialog moveTask = new MoveTaskDialog())
			{
				moveTask.Initialize(DMP, task, newTasks);

				moveTask.ShowDialog();
                Statistics.Increment(Statistics.STATISTICS_FIELDS.MOVE_TASK);
				//need to do this for MoveTask in MultiTaskedit mode (although even for a single task
				//move, it doesn't hurt to do)
				SetOKButtonText();
			}//end using
		}//end handler moveButton_Click
		#endregion

		#region custom fields
		/// <summary>
		///		Add any regular columns to this that don't otherwise appear, depending on the connected app.
		/// </summary>
		private void AddCustomFields()
		{
			modifiedCustomFields.Clear();
			// The index only advances when nothing was removed, so the element that slides into
			// position i is checked next. For example, removing index 2 of five moves the old
			// index 3 to 2, which the next pass reads.
			for (int i = 0; i < CustomProperties.Count;)
			{
				PropertyInfo property = CustomProperties[i];
				if (DMP.IsSecureFile && !DMP.IsSecureFileAdministrator && !(DMP.VisibleTaskColumns.Contains(property.Name)))
				{//make sure we're not just an ordinary user out changing the schedule details
					CustomProperties.RemoveAt(i);
				}//end if
				else
				{
					i++;
				}//end else
			}//end for
			int customFieldControlCount = 0;
            for (int i = customFieldsTableLayoutPanel.Controls.Count - 1; i >= 0; i--)
			{
				if (customFieldsTableLayoutPanel.Controls[i] is EditCustomFieldsControl)
				{
					customFieldControlCount++;
				}//end if
			}//end for
			// Rows surviving from an earlier Initialize, as after undo or a Task change, count as
			// fields, so reruns do not add another empty row.
			bool noFields = (customFieldControlCount == 0);
			if (!MultiTaskEdit &&
				Properties.Settings.Default.CustomFields != null)
			{
				foreach (object o in Properties.Settings.Default.CustomFields)
				{
					string name = (string)o;
					PropertyInfo property = CustomProperties.Find(
						delegate(PropertyInfo info)
						{
							return info.Name == name;
						});
					if (property != null)
					{
						if (!DMP.IsSecureFile || DMP.IsSecureFileAdministrator ||
							DMP.VisibleTaskColumns.Contains(name))//allow secure user to pull out those hidden specifically for them by the secure file administator
						{
							noFields = false;
							GetCustomFieldControl(property, true);
						}//end if
					}//end if
				}//end foreach
			}//end if
			ChangeListDescriptor change = null;
			foreach (PropertyInfo property in CustomProperties)
			{
				change = GetChangeListDescriptor(property.Name);
				// Unlike AddOtherFields, this always asks for the non-rejected suggested values.
				if (change != null && change.GetSuggestedValue(false) != null)
				{
					noFields = false;
					GetCustomFieldControl(property, true);
				}//end if
			}//end foreach
			if (noFields)
			{
				AddCustomField();
			}//end if
		}//end method AddCustomFields

		/// <summary>
		///		Returns the control on the tab panel that the passed-in property name is associated
		///	with, or optionally creates/returns a new one if the property hasn't been installed
		///	on the tab panel already.
		/// </summary>
		/// <param name="property"></param>
		/// <param name="addIfNotFound"></param>
		/// <returns></returns>
		private EditCustomFieldsControl GetCustomFieldControl(PropertyInfo property, bool addIfNotFound)
		{
            foreach (Control control in customFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl customFieldControl = ((EditCustomFieldsControl)control);
					if (customFieldControl.Property == property)
					{
						return customFieldControl;
					}//end if
				}//end if
			}//end foreach
			if (addIfNotFound)
			{
				EditCustomFieldsControl customFieldControl = AddCustomField();
				customFieldControl.Property = property;
				customFieldControl.Value = property.GetValue(task, null);
				return customFieldControl;
			}//end if
			return null;
		}//end method GetCustomFieldControl

		/// <summary>
		///		Creates a new control and changes the layout to accomodate it.
		/// </summary>
		/// <returns></returns>
		private EditCustomFieldsControl AddCustomField()
		{
			EditCustomFieldsControl customFieldsControl = new EditCustomFieldsControl();
			customFieldsControl.FieldChangedEvent += new EventHandler(editCustomFieldControl_FieldChangedEvent);
			customFieldsControl.ChangedEvent += new EventHandler(editCustomFieldControl_ChangedEvent);
			customFieldsControl.RemoveEvent += new EventHandler(editCustomFieldControl_RemoveEvent);
			customFieldsControl.Initialize(CustomProperties, DMP, task);
			customFieldsControl.RemovedProperties = modifiedCustomFields;
			customFieldsTableLayoutPanel.Controls.Add(customFieldsControl);
			customFieldsControl.Margin = new Padding(3);
			customFieldsControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
			customFieldsTableLayoutPanel.RowCount += 1;
			customFieldsTableLayoutPanel.SetRow(customFieldsControl, customFieldsTableLayoutPanel.RowCount - 2);
			customFieldsTableLayoutPanel.SetRow(addNewCustomFieldButton, customFieldsTableLayoutPanel.RowCount - 1);
			if (customFieldsPanel.VerticalScroll.Visible)
			{
				customFieldsPanel.VerticalScroll.Value = customFieldsPanel.VerticalScroll.Maximum;
			}//end if
			SetOKButtonText();
			return customFieldsControl;
		}//end method AddCustomField

		/// <summary>
		/// A row changed which property it edits. The list of properties in use is rebuilt from all
		/// rows without duplicates, and the same list is handed to each row.
		/// </summary>
		private void editCustomFieldControl_FieldChangedEvent(object sender, EventArgs e)
		{
			modifiedCustomFields.Clear();
            foreach (Control control in customFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl customFieldControl = ((EditCustomFieldsControl)control);
					if (customFieldControl.Property != null && !modifiedCustomFields.Contains(customFieldControl.Property))
					{
						modifiedCustomFields.Add(customFieldControl.Property);
					}//end if
				}//end if
			}//end foreach
            foreach (Control control in customFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl customFieldsControl = ((EditCustomFieldsControl)control);
					customFieldsControl.RemovedProperties = modifiedCustomFields;
				}//end if
			}//end foreach
			SetOKButtonText();
		}//end handler editCustomFieldControl_FieldChangedEvent

		/// <summary>
		/// Adds an empty row and saves the field list at once.
		/// </summary>
		private void addNewButton_Click(object sender, EventArgs e)
		{
            Statistics.Increment(Statistics.STATISTICS_FIELDS.ADD_NEW_CUSTOM_FIELD);
			AddCustomField();
			StoreCustomFields();
		}//end handler addNewButton_Click

		/// <summary>
		/// Value edits update the task through FieldChanged and, once Initializing is false, save
		/// the field list.
		/// </summary>
		private void editCustomFieldControl_ChangedEvent(object sender, EventArgs e)
		{
			FieldChanged(sender, e);
			if (!Initializing)
			{
				StoreCustomFields();
			}//end if
		}//end handler editCustomFieldControl_ChangedEvent

		/// <summary>
		/// Writes a row's value into task by reflection when both the property and the value are
		/// set, then recolours the row. The row is locked while the property differs from the
		/// snapshot and unlocked otherwise.
		/// </summary>
		private void FieldChanged(object sender, EventArgs e)
		{
			if (Initializing)
			{
				return;
			}//end if
			EditCustomFieldsControl customFieldControl = (EditCustomFieldsControl)sender;
			PropertyInfo property = customFieldControl.Property;
			if (property != null && customFieldControl.Value != null)
			{
				task.SetProperty(property, customFieldControl.Value);
				HandleValueChanged(customFieldControl, property.Name);
			}//end if
			if (task.PropertyChanged(property.Name))
			{
				customFieldControl.LockField();
			}//end if
			else
			{
				customFieldControl.UnLockField();
			}//end else
		}//end method FieldChanged

		/// <summary>
		/// Removes a row. When Initializing is false, a property with a pending suggestion is
		/// dropped only after the user confirms; answering No leaves the row in place. The task's
		/// value is then reset from its snapshot by reflection, and the property is freed for other
		/// rows. Finally the row's handlers are detached, the row leaves the panel, the Add new
		/// button moves up one row, and the count and saved list are refreshed.
		/// </summary>
		private void editCustomFieldControl_RemoveEvent(object sender, EventArgs e)
		{
			EditCustomFieldsControl customFieldControl = (EditCustomFieldsControl)sender;
			if (!Initializing)
			{
				PropertyInfo property = customFieldControl.Property;
				if (property != null)
				{
					string description = customFieldControl.PropertyName;
					if (description != null)
					{
						ChangeListDescriptor changedescriptor = GetChangeListDescriptor(property.Name);
						if (changedescriptor != null && changedescriptor.GetSuggestedValue(false) != null)
						{
							DialogResult result = MelnoTia.LiveProject.UI.MessageBoxPlus.Show(this,
								"The changes to " + description + " will be cancelled.",
								"Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
								MessageBoxDefaultButton.Button2);
							if (result == DialogResult.No)
							{
								return;
							}//end if
						}//end if
					}//end if
					DMPTask taskSnapshot = (DMPTask)task.GetSnapshot();
					property.SetValue(task, property.GetValue(taskSnapshot, null), null);
					HandleValueChanged(customFieldControl, property.Name);
					modifiedCustomFields.Remove(property);
                    foreach (Control control in customFieldsTableLayoutPanel.Controls)
					{
						if (control is EditCustomFieldsControl)
						{
							EditCustomFieldsControl cfControl = ((EditCustomFieldsControl)control);
							cfControl.RemovedProperties = modifiedCustomFields;
						}//end if
					}//end foreach
				}//end if
			}//end if
			customFieldControl.FieldChangedEvent -= new EventHandler(editCustomFieldControl_FieldChangedEvent);
			customFieldControl.ChangedEvent -= new EventHandler(editCustomFieldControl_ChangedEvent);
			customFieldControl.RemoveEvent -= new EventHandler(editCustomFieldControl_RemoveEvent);
			customFieldsTableLayoutPanel.Controls.Remove(customFieldControl);
			customFieldsTableLayoutPanel.RowCount -= 1;
			customFieldsTableLayoutPanel.SetRow(addNewCustomFieldButton, customFieldsTableLayoutPanel.RowCount - 1);
			customFieldsTableLayoutPanel.ScrollControlIntoView(addNewCustomFieldButton);
			SetOKButtonText();
			StoreCustomFields();
		}//end method editCustomFieldControl_RemoveEvent

		/// <summary>
		/// Saves the property names of all rows, in panel order, to the CustomFields setting; an
		/// existing list is cleared in place first. Rows with no property are not saved.
		/// </summary>
		private void StoreCustomFields()
		{
			if (MultiTaskEdit)
			{
				return;
			}//end if
			if (Properties.Settings.Default.CustomFields == null)
			{
				Properties.Settings.Default.CustomFields = new ArrayList();
			}//end if
			else
			{
				Properties.Settings.Default.CustomFields.Clear();
			}//end else
			foreach (Control control in customFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl cfControl = (EditCustomFieldsControl)(control);
					if (cfControl.Property != null)
					{
						Properties.Settings.Default.CustomFields.Add(cfControl.Property.Name);
					}//end if
				}//end if
			}//end foreach
		}//end method StoreCustomFields
		#endregion

		#region other fields
		/// <summary>
		/// Built on first use from listOfOtherProperties, keeping only the names a secure-file user
		/// may see, and cached for the life of the dialog.
		/// </summary>
		private List<PropertyInfo> OtherProperties
		{
			get
			{
				if (otherProperties != null)
				{
					return otherProperties;
				}//end if
				otherProperties = new List<PropertyInfo>();
				foreach (string propertyName in listOfOtherProperties)
				{
					if (!DMP.IsSecureFile || DMP.IsSecureFileAdministrator ||
							DMP.VisibleTaskColumns.Contains(propertyName))//allow secure user to pull out those hidden specifically for them by the secure file administator
					{
						otherProperties.Add(typeof(DMPTask).GetProperty(propertyName));
					}//end if
				}//end foreach
				return otherProperties;
			}//end get
		}//end property OtherProperties

		/// <summary>
		/// Task property names offered on the Other Fields tab. The array is static, so every
		/// dialog shares it.
		/// </summary>
		private static string[] listOfOtherProperties = new string[]
		{
			"TaskPercentWorkComplete", "TaskActualCost", "TaskActualDuration", "TaskActualFinish",
			"TaskActualStart", "TaskCost", "TaskContact", "TaskFixedCost", "TaskFixedCostAccrual",
			"TaskHideBar", "TaskHyperlink", "TaskHyperlinkAddress", "TaskHyperlinkSubAddress",
			"TaskIgnoreResourceCalendar", "TaskLevelAssignments", "TaskLevelingCanSplit", "TaskMarked",
			"TaskRemainingWork", "TaskResume", "TaskRollup", "TaskStop", "TaskWBS", "TaskWork",
			"TaskBaselineCost", "TaskBaselineDuration", "TaskBaselineStart", "TaskBaselineFinish", "TaskBaselineWork"
		};//end static array of fields
		/// <summary>
		///		Add any regular columns to this that don't otherwise appear, depending on the connected app.
		/// </summary>
		private void AddOtherFields()
		{
			modifiedOtherFields.Clear();
			int otherFieldControlCount = 0;
            for (int i = otherFieldsTableLayoutPanel.Controls.Count - 1; i >= 0; i--)
			{
				if (otherFieldsTableLayoutPanel.Controls[i] is EditCustomFieldsControl)
				{
					otherFieldControlCount++;
				}//end if
			}//end for
			bool noFields = (otherFieldControlCount == 0);
			if (!MultiTaskEdit &&
				Properties.Settings.Default.OtherFields != null)
			{
				foreach (object o in Properties.Settings.Default.OtherFields)
				{
					string name = (string)o;
					PropertyInfo property = OtherProperties.Find(
						delegate(PropertyInfo info)
						{
							return info.Name == name;
						});
					if (property != null)
					{
						if (!DMP.IsSecureFile || DMP.IsSecureFileAdministrator ||
							DMP.VisibleTaskColumns.Contains(name))//allow secure user to pull out those hidden specifically for them by the secure file administator
						{
							noFields = false;
							GetOtherFieldControl(property, true);
						}//end if
					}//end if
				}//end foreach
			}//end if
			ChangeListDescriptor change = null;
			bool isTaskRejected = task.IsRejected;
			foreach (PropertyInfo property in OtherProperties)
			{
				change = GetChangeListDescriptor(property.Name);
				if ((change != null && change.GetSuggestedValue(isTaskRejected) != null))
				{
					noFields = false;
					GetOtherFieldControl(property, true);
				}//end if
			}//end foreach
			if (noFields)
			{
				AddOtherField();
			}//end if
		}//end method AddOtherFields

		/// <summary>
		///		Returns the control on the tab panel that the passed-in property name is associated
		///	with, or optionally creates/returns a new one if the property hasn't been installed
		///	on the tab panel already.
		/// </summary>
		/// <param name="property"></param>
		/// <param name="addIfNotFound"></param>
		/// <returns></returns>
		private EditCustomFieldsControl GetOtherFieldControl(PropertyInfo property, bool addIfNotFound)
		{
            foreach (Control control in otherFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl customFieldControl = ((EditCustomFieldsControl)control);
					if (customFieldControl.Property == property)
					{
						return customFieldControl;
					}//end if
				}//end if
			}//end foreach
			if (addIfNotFound)
			{
				EditCustomFieldsControl customFieldControl = AddOtherField();
				customFieldControl.Property = property;
				customFieldControl.Value = property.GetValue(task, null);
				return customFieldControl;
			}//end if
			return null;
		}//end method GetOtherFieldControl

		/// <summary>
		///		Creates a new control and changes the layout to accomodate it.
		/// </summary>
		/// <returns></returns>
		private EditCustomFieldsControl AddOtherField()
		{
			EditCustomFieldsControl otherFieldsControl = new EditCustomFieldsControl();
			otherFieldsControl.FieldChangedEvent += new EventHandler(editOtherFieldControl_FieldChangedEvent);
			otherFieldsControl.ChangedEvent += new EventHandler(editOtherFieldControl_ChangedEvent);
			otherFieldsControl.RemoveEvent += new EventHandler(editOtherFieldControl_RemoveEvent);
			otherFieldsControl.Initialize(OtherProperties, DMP, task);
			otherFieldsControl.RemovedProperties = modifiedOtherFields;
			otherFieldsTableLayoutPanel.Controls.Add(otherFieldsControl);
			otherFieldsControl.Margin = new Padding(3);
			otherFieldsControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
			otherFieldsTableLayoutPanel.RowCount += 1;
			otherFieldsTableLayoutPanel.SetRow(otherFieldsControl, otherFieldsTableLayoutPanel.RowCount - 2);
			otherFieldsTableLayoutPanel.SetRow(addNewOtherFieldButton, otherFieldsTableLayoutPanel.RowCount - 1);
			if (otherFieldsPanel.VerticalScroll.Visible)
			{
				otherFieldsPanel.VerticalScroll.Value = otherFieldsPanel.VerticalScroll.Maximum;
			}//end if
			SetOKButtonText();
			return otherFieldsControl;
		}//end method AddOtherField

		/// <summary>
		/// Adds an empty Other Fields row and saves the list at once.
		/// </summary>
		private void addNewOtherFieldButton_Click(object sender, EventArgs e)
		{
            Statistics.Increment(Statistics.STATISTICS_FIELDS.ADD_NEW_OTHER_FIELD);
			AddOtherField();
			StoreOtherFields();
		}//end handler addNewOtherFieldButton_Click

		/// <summary>
		/// Rebuilds modifiedOtherFields from every row, without duplicates, and hands that one list
		/// to each row.
		/// </summary>
		private void editOtherFieldControl_FieldChangedEvent(object sender, EventArgs e)
		{
			modifiedOtherFields.Clear();
            foreach (Control control in otherFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl otherFieldControl = ((EditCustomFieldsControl)control);
					if (otherFieldControl.Property != null && !modifiedOtherFields.Contains(otherFieldControl.Property))
					{
						modifiedOtherFields.Add(otherFieldControl.Property);
					}
				}//end if
			}//end foreach
            foreach (Control control in otherFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl otherFieldsControl = ((EditCustomFieldsControl)control);
					otherFieldsControl.RemovedProperties = modifiedOtherFields;
				}
			}
			SetOKButtonText();
		}//end handler editOtherFieldControl_FieldChangedEvent

		/// <summary>
		/// FieldChanged is shared by both tabs, since it only uses the row's own property and
		/// value.
		/// </summary>
		private void editOtherFieldControl_ChangedEvent(object sender, EventArgs e)
		{
			FieldChanged(sender, e);
			if (!Initializing)
			{
				StoreOtherFields();
			}
		}//end handler OtherFieldControl_ChangedEvent

		/// <summary>
		/// Other Fields counterpart of editCustomFieldControl_RemoveEvent, with the same
		/// confirmation, snapshot reset and layout steps.
		/// </summary>
		private void editOtherFieldControl_RemoveEvent(object sender, EventArgs e)
		{
			EditCustomFieldsControl otherFieldControl = (EditCustomFieldsControl)sender;
			if (!Initializing)
			{
				PropertyInfo property = otherFieldControl.Property;
				if (property != null)
				{
					string description = otherFieldControl.PropertyName;
					if (description != null)
					{
						ChangeListDescriptor changedescriptor = GetChangeListDescriptor(property.Name);
						if (changedescriptor != null && changedescriptor.GetSuggestedValue(false) != null)
						{
							DialogResult result = MelnoTia.LiveProject.UI.MessageBoxPlus.Show(this,
								"The changes to " + description + " will be cancelled.",
								"Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
								MessageBoxDefaultButton.Button2);
							if (result == DialogResult.No)
							{
								return;
							}//end if
						}//end if
					}//end if
					DMPTask taskSnapshot = (DMPTask)task.GetSnapshot();
					property.SetValue(task, property.GetValue(taskSnapshot, null), null);
					HandleValueChanged(otherFieldControl, property.Name);
					modifiedOtherFields.Remove(property);
                    foreach (Control control in otherFieldsTableLayoutPanel.Controls)
					{
						if (control is EditCustomFieldsControl)
						{
							EditCustomFieldsControl ofControl = ((EditCustomFieldsControl)control);
							ofControl.RemovedProperties = modifiedOtherFields;
						}//end if
					}//end foreach
				}//end if
			}//end if
			otherFieldControl.FieldChangedEvent -= new EventHandler(editOtherFieldControl_FieldChangedEvent);
			otherFieldControl.ChangedEvent -= new EventHandler(editOtherFieldControl_ChangedEvent);
			otherFieldControl.RemoveEvent -= new EventHandler(editOtherFieldControl_RemoveEvent);
			otherFieldsTableLayoutPanel.Controls.Remove(otherFieldControl);
			otherFieldsTableLayoutPanel.RowCount -= 1;
			otherFieldsTableLayoutPanel.SetRow(addNewOtherFieldButton, otherFieldsTableLayoutPanel.RowCount - 1);
			otherFieldsTableLayoutPanel.ScrollControlIntoView(addNewOtherFieldButton);
			SetOKButtonText();
			StoreOtherFields();
		}//end method editOtherFieldControl_RemoveEvent

		/// <summary>
		/// Saves the Other Fields row names to the OtherFields setting, in panel order; nothing is
		/// saved in multi-task mode.
		/// </summary>
		private void StoreOtherFields()
		{
			if (MultiTaskEdit)
			{
				return;
			}//end if
			if (Properties.Settings.Default.OtherFields == null)
			{
				Properties.Settings.Default.OtherFields = new ArrayList();
			}//end if
			else
			{
				Properties.Settings.Default.OtherFields.Clear();
			}//end else
			foreach (Control control in otherFieldsTableLayoutPanel.Controls)
			{
				if (control is EditCustomFieldsControl)
				{
					EditCustomFieldsControl ofControl = (EditCustomFieldsControl)(control);
					if (ofControl.Property != null)
					{
						Properties.Settings.Default.OtherFields.Add(ofControl.Property.Name);
					}//end if
				}//end if
			}//end foreach
		}//end method StoreOtherFields
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-built layout. It wires every control handler used above, starts OK disabled and
		/// the move button hidden, and makes the type and constraint comboboxes drop-down lists. It
		/// caps priority at 1000 and added notes at 5000 characters. Each field panel starts with
		/// RowCount 1, holding only its Add new button at row 0, which is the state AddCustomField
		/// and AddOtherField build on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.undoButton = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.generalTabPage = new System.Windows.Forms.TabPage();
			this.milestoneTaskCheckBox = new System.Windows.Forms.CheckBox();
			this.remainingDurationNumericUpDownPlus = new DurationTextField();
			this.remainingDurationLabel = new System.Windows.Forms.Label();
			this.ActualWorkNumericUpDown = new DurationTextField();
			this.actualWorkLabel = new System.Windows.Forms.Label();
			this.EffortDrivenCheckbox = new System.Windows.Forms.CheckBox();
			this.TypeComboBox = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.greyLineControl4 = new GreyLineControl();
			this.PriorityNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.greyLineControl3 = new GreyLineControl();
			this.ConstraintDateDTPickerPlus = new MelnoTia.LiveProject.UI.DateTimePickerPlus();
			this.label6 = new System.Windows.Forms.Label();
			this.ConstraintCombobox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.greyLineControl2 = new GreyLineControl();
			this.DeadlineDTPickerPlus = new MelnoTia.LiveProject.UI.DateTimePickerPlus();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.greyLineControl1 = new GreyLineControl();
			this.EstimatedCheckbox = new System.Windows.Forms.CheckBox();
			this.DurationNumericUpDown = new DurationTextField();
			this.label4 = new System.Windows.Forms.Label();
			this.finishDateTimePicker = new MelnoTia.LiveProject.UI.DateTimePickerPlus();
			this.finishLabel = new System.Windows.Forms.Label();
			this.startDateTimePicker = new MelnoTia.LiveProject.UI.DateTimePickerPlus();
			this.percentCompleteNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.percentCompleteLabel = new System.Windows.Forms.Label();
			this.DurationLabel = new System.Windows.Forms.Label();
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.resourcesTabPage = new System.Windows.Forms.TabPage();
			this.resourceDataGridView = new System.Windows.Forms.DataGridView();
			this.ResourceName = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.ResourceUnits = new DataGridViewPercentColumn();
			this.predecessorTabPage = new System.Windows.Forms.TabPage();
			this.predecessorsDataGridView = new System.Windows.Forms.DataGridView();
			this.PredecessorTaskName = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.PredecessorRelationType = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.PredecessorLag = new DataGridViewDurationColumn();
			this.successorTabPage = new System.Windows.Forms.TabPage();
			this.successorsDataGridView = new System.Windows.Forms.DataGridView();
			this.SuccessorTaskName = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.SuccessorRelationType = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.SuccessorLag = new DataGridViewDurationColumn();
			this.notesTabPage = new System.Windows.Forms.TabPage();
			this.addNotesTextBox = new System.Windows.Forms.TextBox();
			this.notesRichTextBox = new System.Windows.Forms.RichTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.customFieldsTabPage = new System.Windows.Forms.TabPage();
			this.customFieldsPanel = new System.Windows.Forms.Panel();
			this.customFieldsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.addNewCustomFieldButton = new System.Windows.Forms.Button();
			this.otherFieldsTabPage = new System.Windows.Forms.TabPage();
			this.otherFieldsPanel = new System.Windows.Forms.Panel();
			this.otherFieldsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.addNewOtherFieldButton = new System.Windows.Forms.Button();
			this.taskHistoryTabPage = new System.Windows.Forms.TabPage();
			this.taskHistoryControl1 = new TaskHistoryControl();
			this.transactionCommentControl = new TransactionCommentControl();
			this.pendingChangesButton = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.moveButton = new System.Windows.Forms.Button();
			this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.dataGridViewRelationTypeColumn1 = new DataGridViewRelationTypeColumn();
			this.dataGridViewDurationColumn1 = new DataGridViewDurationColumn();
			this.dataGridViewComboBoxColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.windowStateManager1 = new MileMex.WindowStateManager(this.components);
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.generalTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PriorityNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.percentCompleteNumericUpDown)).BeginInit();
			this.resourcesTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resourceDataGridView)).BeginInit();
			this.predecessorTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.predecessorsDataGridView)).BeginInit();
			this.successorTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.successorsDataGridView)).BeginInit();
			this.notesTabPage.SuspendLayout();
			this.customFieldsTabPage.SuspendLayout();
			this.customFieldsPanel.SuspendLayout();
			this.customFieldsTableLayoutPanel.SuspendLayout();
			this.otherFieldsTabPage.SuspendLayout();
			this.otherFieldsPanel.SuspendLayout();
			this.otherFieldsTableLayoutPanel.SuspendLayout();
			this.taskHistoryTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(636, 495);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 19;
			this.cancelButton.Text = "Cancel";
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.Enabled = false;
			this.okButton.Location = new System.Drawing.Point(494, 495);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(136, 23);
			this.okButton.TabIndex = 18;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// undoButton
			// 
			this.undoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.undoButton.Location = new System.Drawing.Point(4, 495);
			this.undoButton.Name = "undoButton";
			this.undoButton.Size = new System.Drawing.Size(150, 23);
			this.undoButton.TabIndex = 15;
			this.undoButton.Text = "Undo new suggestions";
			this.undoButton.Click += new System.EventHandler(this.undoButton_Click);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(3, 3);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tabControl);
			this.splitContainer1.Panel1MinSize = 299;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.transactionCommentControl);
			this.splitContainer1.Panel2MinSize = 150;
			this.splitContainer1.Size = new System.Drawing.Size(708, 488);
			this.splitContainer1.SplitterDistance = 299;
			this.splitContainer1.TabIndex = 16;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.generalTabPage);
			this.tabControl.Controls.Add(this.resourcesTabPage);
			this.tabControl.Controls.Add(this.predecessorTabPage);
			this.tabControl.Controls.Add(this.successorTabPage);
			this.tabControl.Controls.Add(this.notesTabPage);
			this.tabControl.Controls.Add(this.customFieldsTabPage);
			this.tabControl.Controls.Add(this.otherFieldsTabPage);
			this.tabControl.Controls.Add(this.taskHistoryTabPage);
			this.tabControl.Location = new System.Drawing.Point(-1, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(710, 297);
			this.tabControl.TabIndex = 0;
			// 
			// generalTabPage
			// 
			this.generalTabPage.Controls.Add(this.milestoneTaskCheckBox);
			this.generalTabPage.Controls.Add(this.remainingDurationNumericUpDownPlus);
			this.generalTabPage.Controls.Add(this.remainingDurationLabel);
			this.generalTabPage.Controls.Add(this.ActualWorkNumericUpDown);
			this.generalTabPage.Controls.Add(this.actualWorkLabel);
			this.generalTabPage.Controls.Add(this.EffortDrivenCheckbox);
			this.generalTabPage.Controls.Add(this.TypeComboBox);
			this.generalTabPage.Controls.Add(this.label10);
			this.generalTabPage.Controls.Add(this.label9);
			this.generalTabPage.Controls.Add(this.label8);
			this.generalTabPage.Controls.Add(this.greyLineControl4);
			this.generalTabPage.Controls.Add(this.PriorityNumericUpDown);
			this.generalTabPage.Controls.Add(this.label7);
			this.generalTabPage.Controls.Add(this.greyLineControl3);
			this.generalTabPage.Controls.Add(this.ConstraintDateDTPickerPlus);
			this.generalTabPage.Controls.Add(this.label6);
			this.generalTabPage.Controls.Add(this.ConstraintCombobox);
			this.generalTabPage.Controls.Add(this.label3);
			this.generalTabPage.Controls.Add(this.greyLineControl2);
			this.generalTabPage.Controls.Add(this.DeadlineDTPickerPlus);
			this.generalTabPage.Controls.Add(this.label2);
			this.generalTabPage.Controls.Add(this.label1);
			this.generalTabPage.Controls.Add(this.greyLineControl1);
			this.generalTabPage.Controls.Add(this.EstimatedCheckbox);
			this.generalTabPage.Controls.Add(this.DurationNumericUpDown);
			this.generalTabPage.Controls.Add(this.label4);
			this.generalTabPage.Controls.Add(this.finishDateTimePicker);
			this.generalTabPage.Controls.Add(this.finishLabel);
			this.generalTabPage.Controls.Add(this.startDateTimePicker);
			this.generalTabPage.Controls.Add(this.percentCompleteNumericUpDown);
			this.generalTabPage.Controls.Add(this.percentCompleteLabel);
			this.generalTabPage.Controls.Add(this.DurationLabel);
			this.generalTabPage.Controls.Add(this.nameLabel);
			this.generalTabPage.Controls.Add(this.nameTextBox);
			this.generalTabPage.Location = new System.Drawing.Point(4, 22);
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.generalTabPage.Size = new System.Drawing.Size(702, 271);
			this.generalTabPage.TabIndex = 0;
			this.generalTabPage.Text = "General";
			this.generalTabPage.ToolTipText = "General task information.";
			this.generalTabPage.UseVisualStyleBackColor = true;
			// 
			// milestoneTaskCheckBox
			// 
			this.milestoneTaskCheckBox.AutoSize = true;
			this.milestoneTaskCheckBox.Location = new System.Drawing.Point(420, 245);
			this.milestoneTaskCheckBox.Name = "milestoneTaskCheckBox";
			this.milestoneTaskCheckBox.Size = new System.Drawing.Size(71, 17);
			this.milestoneTaskCheckBox.TabIndex = 16;
			this.milestoneTaskCheckBox.Text = "Milestone";
			this.milestoneTaskCheckBox.UseVisualStyleBackColor = true;
			this.milestoneTaskCheckBox.CheckedChanged += new System.EventHandler(this.milestoneTaskCheckBox_CheckedChanged);
			// 
			// remainingDurationNumericUpDownPlus
			// 
			this.remainingDurationNumericUpDownPlus.EditingControlDataGridView = null;
			this.remainingDurationNumericUpDownPlus.EditingControlFormattedValue = "";
			this.remainingDurationNumericUpDownPlus.EditingControlRowIndex = 0;
			this.remainingDurationNumericUpDownPlus.EditingControlValueChanged = false;
			this.remainingDurationNumericUpDownPlus.Location = new System.Drawing.Point(557, 46);
			this.remainingDurationNumericUpDownPlus.Name = "remainingDurationNumericUpDownPlus";
			this.remainingDurationNumericUpDownPlus.Size = new System.Drawing.Size(79, 20);
			this.remainingDurationNumericUpDownPlus.TabIndex = 8;
			this.remainingDurationNumericUpDownPlus.TextChanged += new System.EventHandler(this.OnRemainingDurationChanged);
			// 
			// remainingDurationLabel
			// 
			this.remainingDurationLabel.AutoSize = true;
			this.remainingDurationLabel.Location = new System.Drawing.Point(448, 48);
			this.remainingDurationLabel.Name = "remainingDurationLabel";
			this.remainingDurationLabel.Size = new System.Drawing.Size(103, 13);
			this.remainingDurationLabel.TabIndex = 50;
			this.remainingDurationLabel.Text = "&Remaining Duration:";
			// 
			// ActualWorkNumericUpDown
			// 
			this.ActualWorkNumericUpDown.EditingControlDataGridView = null;
			this.ActualWorkNumericUpDown.EditingControlFormattedValue = "";
			this.ActualWorkNumericUpDown.EditingControlRowIndex = 0;
			this.ActualWorkNumericUpDown.EditingControlValueChanged = false;
			this.ActualWorkNumericUpDown.Location = new System.Drawing.Point(80, 46);
			this.ActualWorkNumericUpDown.Name = "ActualWorkNumericUpDown";
			this.ActualWorkNumericUpDown.Size = new System.Drawing.Size(79, 20);
			this.ActualWorkNumericUpDown.TabIndex = 6;
			this.ActualWorkNumericUpDown.TextChanged += new System.EventHandler(this.OnActualWorkChanged);
			// 
			// actualWorkLabel
			// 
			this.actualWorkLabel.AutoSize = true;
			this.actualWorkLabel.Location = new System.Drawing.Point(8, 48);
			this.actualWorkLabel.Name = "actualWorkLabel";
			this.actualWorkLabel.Size = new System.Drawing.Size(66, 13);
			this.actualWorkLabel.TabIndex = 48;
			this.actualWorkLabel.Text = "&Actual work:";
			// 
			// EffortDrivenCheckbox
			// 
			this.EffortDrivenCheckbox.AutoSize = true;
			this.EffortDrivenCheckbox.BackColor = System.Drawing.Color.Transparent;
			this.EffortDrivenCheckbox.Location = new System.Drawing.Point(331, 245);
			this.EffortDrivenCheckbox.Name = "EffortDrivenCheckbox";
			this.EffortDrivenCheckbox.Size = new System.Drawing.Size(83, 17);
			this.EffortDrivenCheckbox.TabIndex = 15;
			this.EffortDrivenCheckbox.Text = "Eff&ort driven";
			this.EffortDrivenCheckbox.UseVisualStyleBackColor = false;
			this.EffortDrivenCheckbox.CheckedChanged += new System.EventHandler(this.OnEffortDrivenChanged);
			// 
			// TypeComboBox
			// 
			this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TypeComboBox.FormattingEnabled = true;
			this.TypeComboBox.Location = new System.Drawing.Point(122, 243);
			this.TypeComboBox.Name = "TypeComboBox";
			this.TypeComboBox.Size = new System.Drawing.Size(200, 21);
			this.TypeComboBox.TabIndex = 14;
			this.TypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTaskTypeChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(36, 246);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(57, 13);
			this.label10.TabIndex = 46;
			this.label10.Text = "&Task type:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(8, 219);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(54, 13);
			this.label9.TabIndex = 45;
			this.label9.Text = "Task type";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(8, 73);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(35, 13);
			this.label8.TabIndex = 44;
			this.label8.Text = "Dates";
			// 
			// greyLineControl4
			// 
			this.greyLineControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.greyLineControl4.DrawDirection = GreyLineControl.DRAWDIRECTION.HORIZONTAL;
			this.greyLineControl4.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.greyLineControl4.Location = new System.Drawing.Point(48, 76);
			this.greyLineControl4.Name = "greyLineControl4";
			this.greyLineControl4.Size = new System.Drawing.Size(648, 10);
			this.greyLineControl4.TabIndex = 43;
			// 
			// PriorityNumericUpDown
			// 
			this.PriorityNumericUpDown.Location = new System.Drawing.Point(359, 11);
			this.PriorityNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.PriorityNumericUpDown.Name = "PriorityNumericUpDown";
			this.PriorityNumericUpDown.Size = new System.Drawing.Size(84, 20);
			this.PriorityNumericUpDown.TabIndex = 3;
			this.PriorityNumericUpDown.ValueChanged += new System.EventHandler(this.OnPriorityChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(312, 14);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(41, 13);
			this.label7.TabIndex = 41;
			this.label7.Text = "Priorit&y:";
			// 
			// greyLineControl3
			// 
			this.greyLineControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.greyLineControl3.DrawDirection = GreyLineControl.DRAWDIRECTION.HORIZONTAL;
			this.greyLineControl3.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.greyLineControl3.Location = new System.Drawing.Point(68, 219);
			this.greyLineControl3.Name = "greyLineControl3";
			this.greyLineControl3.Size = new System.Drawing.Size(625, 13);
			this.greyLineControl3.TabIndex = 40;
			// 
			// ConstraintDateDTPickerPlus
			// 
			this.ConstraintDateDTPickerPlus.CalendarTitleForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.ConstraintDateDTPickerPlus.Location = new System.Drawing.Point(414, 193);
			this.ConstraintDateDTPickerPlus.MinDate = new System.DateTime(1984, 1, 1, 0, 0, 0, 0);
			this.ConstraintDateDTPickerPlus.Name = "ConstraintDateDTPickerPlus";
			this.ConstraintDateDTPickerPlus.ShowCheckBox = true;
			this.ConstraintDateDTPickerPlus.Size = new System.Drawing.Size(200, 20);
			this.ConstraintDateDTPickerPlus.TabIndex = 13;
			this.ConstraintDateDTPickerPlus.ValueChanged += new System.EventHandler(this.OnConstraintDateChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(328, 197);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(83, 13);
			this.label6.TabIndex = 38;
			this.label6.Text = "C&onstraint Date:";
			// 
			// ConstraintCombobox
			// 
			this.ConstraintCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ConstraintCombobox.FormattingEnabled = true;
			this.ConstraintCombobox.Location = new System.Drawing.Point(122, 192);
			this.ConstraintCombobox.Name = "ConstraintCombobox";
			this.ConstraintCombobox.Size = new System.Drawing.Size(200, 21);
			this.ConstraintCombobox.TabIndex = 12;
			this.ConstraintCombobox.SelectedIndexChanged += new System.EventHandler(this.OnConstraintTypeChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(36, 197);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 13);
			this.label3.TabIndex = 36;
			this.label3.Text = "&Constraint type:";
			// 
			// greyLineControl2
			// 
			this.greyLineControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.greyLineControl2.DrawDirection = GreyLineControl.DRAWDIRECTION.HORIZONTAL;
			this.greyLineControl2.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.greyLineControl2.Location = new System.Drawing.Point(36, 173);
			this.greyLineControl2.Name = "greyLineControl2";
			this.greyLineControl2.Size = new System.Drawing.Size(657, 17);
			this.greyLineControl2.TabIndex = 35;
			// 
			// DeadlineDTPickerPlus
			// 
			this.DeadlineDTPickerPlus.CalendarTitleForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.DeadlineDTPickerPlus.Location = new System.Drawing.Point(123, 147);
			this.DeadlineDTPickerPlus.Name = "DeadlineDTPickerPlus";
			this.DeadlineDTPickerPlus.ShowCheckBox = true;
			this.DeadlineDTPickerPlus.Size = new System.Drawing.Size(200, 20);
			this.DeadlineDTPickerPlus.TabIndex = 11;
			this.DeadlineDTPickerPlus.ValueChanged += new System.EventHandler(this.OnDeadlineChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(33, 151);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 33;
			this.label2.Text = "Deadl&ine:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 126);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 13);
			this.label1.TabIndex = 32;
			this.label1.Text = "Constrain task";
			// 
			// greyLineControl1
			// 
			this.greyLineControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.greyLineControl1.DrawDirection = GreyLineControl.DRAWDIRECTION.HORIZONTAL;
			this.greyLineControl1.LineDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.greyLineControl1.Location = new System.Drawing.Point(83, 129);
			this.greyLineControl1.Name = "greyLineControl1";
			this.greyLineControl1.Size = new System.Drawing.Size(610, 10);
			this.greyLineControl1.TabIndex = 31;
			// 
			// EstimatedCheckbox
			// 
			this.EstimatedCheckbox.AutoSize = true;
			this.EstimatedCheckbox.BackColor = System.Drawing.Color.Transparent;
			this.EstimatedCheckbox.Location = new System.Drawing.Point(616, 12);
			this.EstimatedCheckbox.Name = "EstimatedCheckbox";
			this.EstimatedCheckbox.Size = new System.Drawing.Size(72, 17);
			this.EstimatedCheckbox.TabIndex = 5;
			this.EstimatedCheckbox.Text = "&Estimated";
			this.EstimatedCheckbox.UseVisualStyleBackColor = false;
			this.EstimatedCheckbox.CheckedChanged += new System.EventHandler(this.OnEstimatedCheckboxChanged);
			// 
			// DurationNumericUpDown
			// 
			this.DurationNumericUpDown.EditingControlDataGridView = null;
			this.DurationNumericUpDown.EditingControlFormattedValue = "";
			this.DurationNumericUpDown.EditingControlRowIndex = 0;
			this.DurationNumericUpDown.EditingControlValueChanged = false;
			this.DurationNumericUpDown.Location = new System.Drawing.Point(518, 11);
			this.DurationNumericUpDown.Name = "DurationNumericUpDown";
			this.DurationNumericUpDown.Size = new System.Drawing.Size(92, 20);
			this.DurationNumericUpDown.TabIndex = 4;
			this.DurationNumericUpDown.TextChanged += new System.EventHandler(this.OnDurationValueChanged);
			this.DurationNumericUpDown.Leave += new System.EventHandler(this.OnDuration_Leave);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(36, 98);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 13);
			this.label4.TabIndex = 27;
			this.label4.Text = "&Start:";
			// 
			// finishDateTimePicker
			// 
			this.finishDateTimePicker.Location = new System.Drawing.Point(368, 94);
			this.finishDateTimePicker.Name = "finishDateTimePicker";
			this.finishDateTimePicker.ShowCheckBox = true;
			this.finishDateTimePicker.Size = new System.Drawing.Size(200, 20);
			this.finishDateTimePicker.TabIndex = 10;
			this.finishDateTimePicker.ValueChanged += new System.EventHandler(this.OnFinishDateTimePickerChanged);
			// 
			// finishLabel
			// 
			this.finishLabel.AutoSize = true;
			this.finishLabel.Location = new System.Drawing.Point(312, 98);
			this.finishLabel.Name = "finishLabel";
			this.finishLabel.Size = new System.Drawing.Size(37, 13);
			this.finishLabel.TabIndex = 18;
			this.finishLabel.Text = "&Finish:";
			// 
			// startDateTimePicker
			// 
			this.startDateTimePicker.CalendarTitleForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.startDateTimePicker.Location = new System.Drawing.Point(74, 94);
			this.startDateTimePicker.Name = "startDateTimePicker";
			this.startDateTimePicker.ShowCheckBox = true;
			this.startDateTimePicker.Size = new System.Drawing.Size(200, 20);
			this.startDateTimePicker.TabIndex = 9;
			this.startDateTimePicker.ValueChanged += new System.EventHandler(this.OnStartDateTimePickerChanged);
			// 
			// percentCompleteNumericUpDown
			// 
			this.percentCompleteNumericUpDown.Location = new System.Drawing.Point(308, 46);
			this.percentCompleteNumericUpDown.Name = "percentCompleteNumericUpDown";
			this.percentCompleteNumericUpDown.Size = new System.Drawing.Size(80, 20);
			this.percentCompleteNumericUpDown.TabIndex = 7;
			this.percentCompleteNumericUpDown.ValueChanged += new System.EventHandler(this.OnPercentCompleteNumericUpDownChanged);
			// 
			// percentCompleteLabel
			// 
			this.percentCompleteLabel.AutoSize = true;
			this.percentCompleteLabel.Location = new System.Drawing.Point(209, 48);
			this.percentCompleteLabel.Name = "percentCompleteLabel";
			this.percentCompleteLabel.Size = new System.Drawing.Size(93, 13);
			this.percentCompleteLabel.TabIndex = 14;
			this.percentCompleteLabel.Text = "&Percent complete:";
			// 
			// DurationLabel
			// 
			this.DurationLabel.AutoSize = true;
			this.DurationLabel.Location = new System.Drawing.Point(462, 14);
			this.DurationLabel.Name = "DurationLabel";
			this.DurationLabel.Size = new System.Drawing.Size(50, 13);
			this.DurationLabel.TabIndex = 28;
			this.DurationLabel.Text = "&Duration:";
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(8, 14);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(38, 13);
			this.nameLabel.TabIndex = 11;
			this.nameLabel.Text = "&Name:";
			// 
			// nameTextBox
			// 
			this.nameTextBox.Location = new System.Drawing.Point(48, 11);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(254, 20);
			this.nameTextBox.TabIndex = 1;
			this.nameTextBox.TextChanged += new System.EventHandler(this.OnNameTextChanged);
			// 
			// resourcesTabPage
			// 
			this.resourcesTabPage.Controls.Add(this.resourceDataGridView);
			this.resourcesTabPage.Location = new System.Drawing.Point(4, 22);
			this.resourcesTabPage.Name = "resourcesTabPage";
			this.resourcesTabPage.Size = new System.Drawing.Size(702, 271);
			this.resourcesTabPage.TabIndex = 1;
			this.resourcesTabPage.Text = "Resources";
			this.resourcesTabPage.ToolTipText = "Manage resources assigned to this task.";
			this.resourcesTabPage.UseVisualStyleBackColor = true;
			// 
			// resourceDataGridView
			// 
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.resourceDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.resourceDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ResourceName,
            this.ResourceUnits});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.resourceDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
			this.resourceDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resourceDataGridView.Location = new System.Drawing.Point(0, 0);
			this.resourceDataGridView.Name = "resourceDataGridView";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.resourceDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.resourceDataGridView.Size = new System.Drawing.Size(702, 271);
			this.resourceDataGridView.TabIndex = 11;
			this.resourceDataGridView.Text = "Resources";
			this.resourceDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnResourceCellValueChanged);
			this.resourceDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.resourceDataGridView_CellBeginEdit);
			this.resourceDataGridView.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.resourceDataGridView_UserAddedRow);
			this.resourceDataGridView.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.resourceDataGridView_UserDeletedRow);
			this.resourceDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.resourceDataGridView_CurrentCellDirtyStateChanged);
			// 
			// ResourceName
			// 
			this.ResourceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ResourceName.DisplayStyleForCurrentCellOnly = true;
			this.ResourceName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ResourceName.HeaderText = "Resource Name";
			this.ResourceName.Name = "ResourceName";
			// 
			// ResourceUnits
			// 
			this.ResourceUnits.HeaderText = "Units";
			this.ResourceUnits.Name = "ResourceUnits";
			// 
			// predecessorTabPage
			// 
			this.predecessorTabPage.Controls.Add(this.predecessorsDataGridView);
			this.predecessorTabPage.Location = new System.Drawing.Point(4, 22);
			this.predecessorTabPage.Name = "predecessorTabPage";
			this.predecessorTabPage.Size = new System.Drawing.Size(702, 271);
			this.predecessorTabPage.TabIndex = 2;
			this.predecessorTabPage.Text = "Predecessors";
			this.predecessorTabPage.ToolTipText = "Set the predecessors of this task.";
			this.predecessorTabPage.UseVisualStyleBackColor = true;
			// 
			// predecessorsDataGridView
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.predecessorsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.predecessorsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PredecessorTaskName,
            this.PredecessorRelationType,
            this.PredecessorLag});
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.predecessorsDataGridView.DefaultCellStyle = dataGridViewCellStyle5;
			this.predecessorsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.predecessorsDataGridView.Location = new System.Drawing.Point(0, 0);
			this.predecessorsDataGridView.Name = "predecessorsDataGridView";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.predecessorsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.predecessorsDataGridView.Size = new System.Drawing.Size(702, 271);
			this.predecessorsDataGridView.TabIndex = 12;
			this.predecessorsDataGridView.Text = "Predecessors";
			this.predecessorsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnPredecessorsCellValueChanged);
			this.predecessorsDataGridView.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.predecessorsDataGridView_UserAddedRow);
			this.predecessorsDataGridView.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.predecessorsDataGridView_UserDeletedRow);
			this.predecessorsDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.predecessorsDataGridView_CurrentCellDirtyStateChanged);
			// 
			// PredecessorTaskName
			// 
			this.PredecessorTaskName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.PredecessorTaskName.DisplayStyleForCurrentCellOnly = true;
			this.PredecessorTaskName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PredecessorTaskName.HeaderText = "Task Name";
			this.PredecessorTaskName.Name = "PredecessorTaskName";
			// 
			// PredecessorRelationType
			// 
			this.PredecessorRelationType.DisplayStyleForCurrentCellOnly = true;
			this.PredecessorRelationType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PredecessorRelationType.HeaderText = "Type";
			this.PredecessorRelationType.Name = "PredecessorRelationType";
			this.PredecessorRelationType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.PredecessorRelationType.Width = 150;
			// 
			// PredecessorLag
			// 
			this.PredecessorLag.HeaderText = "Lag";
			this.PredecessorLag.Name = "PredecessorLag";
			// 
			// successorTabPage
			// 
			this.successorTabPage.Controls.Add(this.successorsDataGridView);
			this.successorTabPage.Location = new System.Drawing.Point(4, 22);
			this.successorTabPage.Name = "successorTabPage";
			this.successorTabPage.Size = new System.Drawing.Size(702, 271);
			this.successorTabPage.TabIndex = 3;
			this.successorTabPage.Text = "Successors";
			this.successorTabPage.ToolTipText = "See/Set the successors of this task.";
			this.successorTabPage.UseVisualStyleBackColor = true;
			// 
			// successorsDataGridView
			// 
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.successorsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
			this.successorsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SuccessorTaskName,
            this.SuccessorRelationType,
            this.SuccessorLag});
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.successorsDataGridView.DefaultCellStyle = dataGridViewCellStyle8;
			this.successorsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.successorsDataGridView.Location = new System.Drawing.Point(0, 0);
			this.successorsDataGridView.Name = "successorsDataGridView";
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.successorsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
			this.successorsDataGridView.Size = new System.Drawing.Size(702, 271);
			this.successorsDataGridView.TabIndex = 14;
			this.successorsDataGridView.Text = "Successors";
			this.successorsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnSuccessorsCellValueChanged);
			this.successorsDataGridView.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.successorsDataGridView_UserAddedRow);
			this.successorsDataGridView.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.successorsDataGridView_UserDeletedRow);
			// 
			// SuccessorTaskName
			// 
			this.SuccessorTaskName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.SuccessorTaskName.DisplayStyleForCurrentCellOnly = true;
			this.SuccessorTaskName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SuccessorTaskName.HeaderText = "Task Name";
			this.SuccessorTaskName.Name = "SuccessorTaskName";
			// 
			// SuccessorRelationType
			// 
			this.SuccessorRelationType.DisplayStyleForCurrentCellOnly = true;
			this.SuccessorRelationType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SuccessorRelationType.HeaderText = "Type";
			this.SuccessorRelationType.Name = "SuccessorRelationType";
			this.SuccessorRelationType.Width = 150;
			// 
			// SuccessorLag
			// 
			this.SuccessorLag.HeaderText = "Lag";
			this.SuccessorLag.Name = "SuccessorLag";
			// 
			// notesTabPage
			// 
			this.notesTabPage.Controls.Add(this.addNotesTextBox);
			this.notesTabPage.Controls.Add(this.notesRichTextBox);
			this.notesTabPage.Controls.Add(this.label5);
			this.notesTabPage.Location = new System.Drawing.Point(4, 22);
			this.notesTabPage.Name = "notesTabPage";
			this.notesTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.notesTabPage.Size = new System.Drawing.Size(702, 271);
			this.notesTabPage.TabIndex = 4;
			this.notesTabPage.Text = "Notes";
			this.notesTabPage.ToolTipText = "See the notes for this task.";
			this.notesTabPage.UseVisualStyleBackColor = true;
			// 
			// addNotesTextBox
			// 
			this.addNotesTextBox.AcceptsReturn = true;
			this.addNotesTextBox.AcceptsTab = true;
			this.addNotesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.addNotesTextBox.Location = new System.Drawing.Point(6, 183);
			this.addNotesTextBox.MaxLength = 5000;
			this.addNotesTextBox.Multiline = true;
			this.addNotesTextBox.Name = "addNotesTextBox";
			this.addNotesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.addNotesTextBox.Size = new System.Drawing.Size(690, 85);
			this.addNotesTextBox.TabIndex = 1;
			this.addNotesTextBox.TextChanged += new System.EventHandler(this.addNotesTextBox_TextChanged);
			// 
			// notesRichTextBox
			// 
			this.notesRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.notesRichTextBox.BackColor = System.Drawing.Color.White;
			this.notesRichTextBox.Location = new System.Drawing.Point(0, 0);
			this.notesRichTextBox.Name = "notesRichTextBox";
			this.notesRichTextBox.ReadOnly = true;
			this.notesRichTextBox.Size = new System.Drawing.Size(702, 161);
			this.notesRichTextBox.TabIndex = 15;
			this.notesRichTextBox.TabStop = false;
			this.notesRichTextBox.Text = "";
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 167);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "Add to Notes:";
			// 
			// customFieldsTabPage
			// 
			this.customFieldsTabPage.Controls.Add(this.customFieldsPanel);
			this.customFieldsTabPage.Location = new System.Drawing.Point(4, 22);
			this.customFieldsTabPage.Name = "customFieldsTabPage";
			this.customFieldsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.customFieldsTabPage.Size = new System.Drawing.Size(702, 271);
			this.customFieldsTabPage.TabIndex = 6;
			this.customFieldsTabPage.Text = "Custom Fields";
			this.customFieldsTabPage.UseVisualStyleBackColor = true;
			// 
			// customFieldsPanel
			// 
			this.customFieldsPanel.AutoScroll = true;
			this.customFieldsPanel.Controls.Add(this.customFieldsTableLayoutPanel);
			this.customFieldsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customFieldsPanel.Location = new System.Drawing.Point(3, 3);
			this.customFieldsPanel.Name = "customFieldsPanel";
			this.customFieldsPanel.Size = new System.Drawing.Size(696, 265);
			this.customFieldsPanel.TabIndex = 0;
			// 
			// customFieldsTableLayoutPanel
			// 
			this.customFieldsTableLayoutPanel.AutoSize = true;
			this.customFieldsTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.customFieldsTableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.customFieldsTableLayoutPanel.ColumnCount = 1;
			this.customFieldsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.customFieldsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.customFieldsTableLayoutPanel.Controls.Add(this.addNewCustomFieldButton, 0, 0);
			this.customFieldsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.customFieldsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.customFieldsTableLayoutPanel.Name = "customFieldsTableLayoutPanel";
			this.customFieldsTableLayoutPanel.RowCount = 1;
			this.customFieldsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.customFieldsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.customFieldsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.customFieldsTableLayoutPanel.Size = new System.Drawing.Size(696, 36);
			this.customFieldsTableLayoutPanel.TabIndex = 1;
			// 
			// addNewCustomFieldButton
			// 
			this.addNewCustomFieldButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.addNewCustomFieldButton.Location = new System.Drawing.Point(7, 7);
			this.addNewCustomFieldButton.Margin = new System.Windows.Forms.Padding(6);
			this.addNewCustomFieldButton.Name = "addNewCustomFieldButton";
			this.addNewCustomFieldButton.Size = new System.Drawing.Size(75, 22);
			this.addNewCustomFieldButton.TabIndex = 0;
			this.addNewCustomFieldButton.Text = "Add new";
			this.addNewCustomFieldButton.UseVisualStyleBackColor = true;
			this.addNewCustomFieldButton.Click += new System.EventHandler(this.addNewButton_Click);
			// 
			// otherFieldsTabPage
			// 
			this.otherFieldsTabPage.Controls.Add(this.otherFieldsPanel);
			this.otherFieldsTabPage.Location = new System.Drawing.Point(4, 22);
			this.otherFieldsTabPage.Name = "otherFieldsTabPage";
			this.otherFieldsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.otherFieldsTabPage.Size = new System.Drawing.Size(702, 271);
			this.otherFieldsTabPage.TabIndex = 7;
			this.otherFieldsTabPage.Text = "Other Fields";
			this.otherFieldsTabPage.UseVisualStyleBackColor = true;
			// 
			// otherFieldsPanel
			// 
			this.otherFieldsPanel.AutoScroll = true;
			this.otherFieldsPanel.Controls.Add(this.otherFieldsTableLayoutPanel);
			this.otherFieldsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.otherFieldsPanel.Location = new System.Drawing.Point(3, 3);
			this.otherFieldsPanel.Name = "otherFieldsPanel";
			this.otherFieldsPanel.Size = new System.Drawing.Size(696, 265);
			this.otherFieldsPanel.TabIndex = 0;
			// 
			// otherFieldsTableLayoutPanel
			// 
			this.otherFieldsTableLayoutPanel.AutoSize = true;
			this.otherFieldsTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.otherFieldsTableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.otherFieldsTableLayoutPanel.ColumnCount = 1;
			this.otherFieldsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.otherFieldsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.otherFieldsTableLayoutPanel.Controls.Add(this.addNewOtherFieldButton, 0, 0);
			this.otherFieldsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.otherFieldsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.otherFieldsTableLayoutPanel.Name = "otherFieldsTableLayoutPanel";
			this.otherFieldsTableLayoutPanel.RowCount = 1;
			this.otherFieldsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.otherFieldsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.otherFieldsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.otherFieldsTableLayoutPanel.Size = new System.Drawing.Size(696, 36);
			this.otherFieldsTableLayoutPanel.TabIndex = 2;
			// 
			// addNewOtherFieldButton
			// 
			this.addNewOtherFieldButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.addNewOtherFieldButton.Location = new System.Drawing.Point(7, 7);
			this.addNewOtherFieldButton.Margin = new System.Windows.Forms.Padding(6);
			this.addNewOtherFieldButton.Name = "addNewOtherFieldButton";
			this.addNewOtherFieldButton.Size = new System.Drawing.Size(75, 22);
			this.addNewOtherFieldButton.TabIndex = 0;
			this.addNewOtherFieldButton.Text = "Add new";
			this.addNewOtherFieldButton.UseVisualStyleBackColor = true;
			this.addNewOtherFieldButton.Click += new System.EventHandler(this.addNewOtherFieldButton_Click);
			// 
			// taskHistoryTabPage
			// 
			this.taskHistoryTabPage.Controls.Add(this.taskHistoryControl1);
			this.taskHistoryTabPage.Location = new System.Drawing.Point(4, 22);
			this.taskHistoryTabPage.Name = "taskHistoryTabPage";
			this.taskHistoryTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.taskHistoryTabPage.Size = new System.Drawing.Size(702, 271);
			this.taskHistoryTabPage.TabIndex = 5;
			this.taskHistoryTabPage.Text = "Task History";
			this.taskHistoryTabPage.UseVisualStyleBackColor = true;
			// 
			// taskHistoryControl1
			// 
			this.taskHistoryControl1.BackColor = System.Drawing.Color.Transparent;
			this.taskHistoryControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.taskHistoryControl1.Location = new System.Drawing.Point(3, 3);
			this.taskHistoryControl1.Name = "taskHistoryControl1";
			this.taskHistoryControl1.Size = new System.Drawing.Size(696, 265);
			this.taskHistoryControl1.TabIndex = 0;
			// 
			// transactionCommentControl
			// 
			this.transactionCommentControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.transactionCommentControl.Location = new System.Drawing.Point(0, 0);
			this.transactionCommentControl.Name = "transactionCommentControl";
			this.transactionCommentControl.NewComment = "";
			this.transactionCommentControl.Size = new System.Drawing.Size(708, 185);
			this.transactionCommentControl.TabIndex = 1;
			this.transactionCommentControl.NewCommentChangedEvent += new TransactionCommentControl.NewCommentChangedEventHandler(this.transactionCommentControl_NewCommentChangedEvent);
			// 
			// pendingChangesButton
			// 
			this.pendingChangesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pendingChangesButton.Location = new System.Drawing.Point(160, 495);
			this.pendingChangesButton.Name = "pendingChangesButton";
			this.pendingChangesButton.Size = new System.Drawing.Size(168, 23);
			this.pendingChangesButton.TabIndex = 16;
			this.pendingChangesButton.Text = "Show pending suggestions";
			this.pendingChangesButton.UseVisualStyleBackColor = true;
			this.pendingChangesButton.Click += new System.EventHandler(this.pendingChangesButton_Click);
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 10000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 100;
			this.toolTip.ShowAlways = true;
			// 
			// moveButton
			// 
			this.moveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.moveButton.Location = new System.Drawing.Point(365, 495);
			this.moveButton.Name = "moveButton";
			this.moveButton.Size = new System.Drawing.Size(75, 23);
			this.moveButton.TabIndex = 17;
			this.moveButton.Text = "Move task";
			this.moveButton.UseVisualStyleBackColor = true;
			this.moveButton.Visible = false;
			this.moveButton.Click += new System.EventHandler(this.moveButton_Click);
			// 
			// dataGridViewComboBoxColumn1
			// 
			this.dataGridViewComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewComboBoxColumn1.HeaderText = "Resource Name";
			this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
			this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewComboBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// dataGridViewComboBoxColumn2
			// 
			this.dataGridViewComboBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewComboBoxColumn2.HeaderText = "Task Name";
			this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
			// 
			// dataGridViewRelationTypeColumn1
			// 
			this.dataGridViewRelationTypeColumn1.HeaderText = "Type";
			this.dataGridViewRelationTypeColumn1.Name = "dataGridViewRelationTypeColumn1";
			// 
			// dataGridViewDurationColumn1
			// 
			this.dataGridViewDurationColumn1.HeaderText = "Lag";
			this.dataGridViewDurationColumn1.Name = "dataGridViewDurationColumn1";
			// 
			// dataGridViewComboBoxColumn3
			// 
			this.dataGridViewComboBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewComboBoxColumn3.HeaderText = "Task Name";
			this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
			// 
			// windowStateManager1
			// 
			this.windowStateManager1.StoreMinimizedState = false;
			// 
			// EditTaskDialog
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(714, 522);
			this.Controls.Add(this.moveButton);
			this.Controls.Add(this.pendingChangesButton);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.undoButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(730, 1000);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(730, 525);
			this.Name = "EditTaskDialog";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.Text = "Task Information";
			this.Load += new System.EventHandler(this.EditTaskDialog_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditTaskDialog_FormClosing);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.generalTabPage.ResumeLayout(false);
			this.generalTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PriorityNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.percentCompleteNumericUpDown)).EndInit();
			this.resourcesTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.resourceDataGridView)).EndInit();
			this.predecessorTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.predecessorsDataGridView)).EndInit();
			this.successorTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.successorsDataGridView)).EndInit();
			this.notesTabPage.ResumeLayout(false);
			this.notesTabPage.PerformLayout();
			this.customFieldsTabPage.ResumeLayout(false);
			this.customFieldsPanel.ResumeLayout(false);
			this.customFieldsPanel.PerformLayout();
			this.customFieldsTableLayoutPanel.ResumeLayout(false);
			this.otherFieldsTabPage.ResumeLayout(false);
			this.otherFieldsPanel.ResumeLayout(false);
			this.otherFieldsPanel.PerformLayout();
			this.otherFieldsTableLayoutPanel.ResumeLayout(false);
			this.taskHistoryTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Holds the tooltip and the window state manager, and Dispose disposes it when disposing
		/// is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cancelButton;
		/// <summary>
		/// The form's accept button; its text and enabled state come from SetOKButtonText.
		/// </summary>
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button undoButton;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage generalTabPage;
		private System.Windows.Forms.CheckBox EffortDrivenCheckbox;
		private System.Windows.Forms.ComboBox TypeComboBox;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private GreyLineControl greyLineControl4;
		/// <summary>
		/// The designer sets its range to 0 to 1000.
		/// </summary>
		private System.Windows.Forms.NumericUpDown PriorityNumericUpDown;
		private System.Windows.Forms.Label label7;
		private GreyLineControl greyLineControl3;
		private MelnoTia.LiveProject.UI.DateTimePickerPlus ConstraintDateDTPickerPlus;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox ConstraintCombobox;
		private System.Windows.Forms.Label label3;
		private GreyLineControl greyLineControl2;
		private MelnoTia.LiveProject.UI.DateTimePickerPlus DeadlineDTPickerPlus;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private GreyLineControl greyLineControl1;
		private System.Windows.Forms.CheckBox EstimatedCheckbox;
		/// <summary>
		/// Duration input; its TextChanged and Leave events drive OnDurationValueChanged and
		/// OnDuration_Leave.
		/// </summary>
		private DurationTextField DurationNumericUpDown;
		private System.Windows.Forms.Label label4;
		private MelnoTia.LiveProject.UI.DateTimePickerPlus finishDateTimePicker;
		private System.Windows.Forms.Label finishLabel;
		private MelnoTia.LiveProject.UI.DateTimePickerPlus startDateTimePicker;
		/// <summary>
		/// The designer sets no Maximum here, so the NumericUpDown default range of 0 to 100
		/// applies.
		/// </summary>
		private System.Windows.Forms.NumericUpDown percentCompleteNumericUpDown;
		private System.Windows.Forms.Label percentCompleteLabel;
		private System.Windows.Forms.Label DurationLabel;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.TabPage resourcesTabPage;
		/// <summary>
		/// Resource grid whose rows carry the matching DMPAssignment in their Tag.
		/// </summary>
		private System.Windows.Forms.DataGridView resourceDataGridView;
		private System.Windows.Forms.DataGridViewComboBoxColumn ResourceName;
		/// <summary>
		/// Units column; its cells are cast to DataGridViewPercentCell for labels, formatting and
		/// the edit maximum.
		/// </summary>
		private DataGridViewPercentColumn ResourceUnits;
		private System.Windows.Forms.TabPage predecessorTabPage;
		private System.Windows.Forms.DataGridView predecessorsDataGridView;
		private System.Windows.Forms.TabPage successorTabPage;
		private System.Windows.Forms.DataGridView successorsDataGridView;
		private System.Windows.Forms.TabPage notesTabPage;
		/// <summary>
		/// Text the user adds to the notes, capped at 5000 characters; its TextChanged rebuilds the
		/// notes box.
		/// </summary>
		private System.Windows.Forms.TextBox addNotesTextBox;
		/// <summary>
		/// Read-only view of the existing notes followed by the text being added.
		/// </summary>
		private System.Windows.Forms.RichTextBox notesRichTextBox;
		/// <summary>
		/// Comment editor in the lower split panel; a non-empty NewComment counts as one change.
		/// </summary>
		private TransactionCommentControl transactionCommentControl;
		private System.Windows.Forms.Button pendingChangesButton;
		private MileMex.WindowStateManager windowStateManager1;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Shows each control's pending-change description; the designer keeps a tooltip up for 10
		/// seconds.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.TabPage taskHistoryTabPage;
		private TaskHistoryControl taskHistoryControl1;
		/// <summary>
		/// Hidden by the designer; InitialSetup shows it only for new tasks that already have
		/// changes.
		/// </summary>
		private System.Windows.Forms.Button moveButton;
		private DurationTextField ActualWorkNumericUpDown;
		private System.Windows.Forms.Label actualWorkLabel;
		private DurationTextField remainingDurationNumericUpDownPlus;
		private System.Windows.Forms.Label remainingDurationLabel;
		private System.Windows.Forms.TabPage customFieldsTabPage;
		private System.Windows.Forms.Panel customFieldsPanel;
		/// <summary>
		/// Holds the Custom Fields rows above the Add new button; RowCount is adjusted by hand as
		/// rows are added and removed.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel customFieldsTableLayoutPanel;
		private System.Windows.Forms.Button addNewCustomFieldButton;
		private System.Windows.Forms.TabPage otherFieldsTabPage;
		private System.Windows.Forms.Panel otherFieldsPanel;
		/// <summary>
		/// Other Fields counterpart of customFieldsTableLayoutPanel, with its RowCount kept the
		/// same way.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel otherFieldsTableLayoutPanel;
		private System.Windows.Forms.Button addNewOtherFieldButton;
		private System.Windows.Forms.CheckBox milestoneTaskCheckBox;
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
		private DataGridViewRelationTypeColumn dataGridViewRelationTypeColumn1;
		private DataGridViewDurationColumn dataGridViewDurationColumn1;
		private System.Windows.Forms.DataGridViewComboBoxColumn SuccessorTaskName;
		private System.Windows.Forms.DataGridViewComboBoxColumn SuccessorRelationType;
		private DataGridViewDurationColumn SuccessorLag;
		/// <summary>
		/// Task column whose cell values are UniqueIdentifier values bound from validTasks.
		/// </summary>
		private System.Windows.Forms.DataGridViewComboBoxColumn PredecessorTaskName;
		private System.Windows.Forms.DataGridViewComboBoxColumn PredecessorRelationType;
		/// <summary>
		/// Lag column whose values PredecessorsChanged reads as DMPDuration or text.
		/// </summary>
		private DataGridViewDurationColumn PredecessorLag;
	}//end class
}//end namespace
