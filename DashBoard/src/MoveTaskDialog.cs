/*
 * Builds the list of places a task can be moved to and writes the chosen position into the task.
 * Initialize must run before the dialog is shown: it fills places, and the list box rows match it
 * index for index. okButton_Click maps the selected row back through places, derives the parent
 * and outline level, and sets the pre and parent references. A new task, which has no unique ID,
 * is referred to by its transaction ID instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Chooses where a task goes in the outline: after a picked task, at its level or as its
    /// first subtask. OK writes the position into the task (pre task, parent and outline level);
    /// a new task picked as the place is referred to by its transaction ID.
    /// </summary>
    public class MoveTaskDialog : Form
    {
        private Label label1;
        private ListBox tasksListBox;
        private RadioButton afterRadioButton;
        private RadioButton subtaskRadioButton;
        private Button okButton;
        private Button cancelButton;
        private DMPTask task;
        private List<DMPTask> places = new List<DMPTask>();

        /// <summary>
        /// A list row that indents three spaces per level below the first, so a level 3 task gets 6
        /// spaces. New tasks show "(new)" in place of an ID.
        /// </summary>
        private class TaskItem
        {
            public DMPTask Task;
            public override string ToString()
            {
                return new string(' ', Math.Max(0, Task.TaskOutlineLevel - 1) * 3) + (Task.isNew ? "(new) " : Task.TaskID + "  ") + Task.TaskName;
            }
        }

        public MoveTaskDialog()
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            Icon = ApplicationIcons.favicon;
        }

        /// <summary>
        /// Lists the project's tasks with the suggested new ones, except the task itself, and
        /// selects its current pre task.
        /// </summary>
        public void Initialize(DataManagerProject DMP, DMPTask task, List<DMPTask> newTasks)
        {
            this.task = task;
            places = new List<DMPTask>(DMP.GetTasks(false));
            if (newTasks != null)
                foreach (DMPTask newTask in newTasks)
                    if (newTask.DMP == DMP && !places.Contains(newTask))
                        places.Insert(Math.Min(places.Count, newTask.GetRecommendedIndex(places)), newTask);
            // The task itself is removed by unique ID, and only when both it and the listed entry
            // are existing tasks.
            places.RemoveAll(t => t.TaskUniqueID == task.TaskUniqueID && !t.isNew && !task.isNew);
            tasksListBox.Items.Clear();
            foreach (DMPTask place in places)
                tasksListBox.Items.Add(new TaskItem { Task = place });
            // The current pre task is preselected. When it is not found the last row is chosen,
            // and an empty list gives -1, which means no selection.
            int selected = places.FindIndex(t => t.TaskUniqueID == task.TaskPreTaskUniqueID);
            tasksListBox.SelectedIndex = selected >= 0 ? selected : places.Count - 1;
            Text = "Position of '" + CommonFunctions.GetTruncatedString(task.TaskName, 30) + "'";
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // With nothing selected nothing is written and the dialog stays open.
            if (tasksListBox.SelectedIndex < 0)
                return;
            DMPTask place = places[tasksListBox.SelectedIndex];
            bool subtask = subtaskRadioButton.Checked;
            DMPTask parent = subtask ? place : place.GetParentTask();
            // For example, a place at level 2 gives level 3 as its subtask, or level 2 after it.
            task.TaskOutlineLevel = subtask ? place.TaskOutlineLevel + 1 : place.TaskOutlineLevel;
            // Each pair keeps exactly one reference: the unique ID for an existing place or
            // parent, or the transaction ID for a new one, with the other set to 0. A null parent
            // leaves both parent fields 0.
            task.TaskPreTaskUniqueID = place.isNew ? 0 : place.TaskUniqueID;
            task.TaskPreTransactionUniqueID = place.isNew ? (int)place.TransactionID : 0;
            task.TaskParentUniqueID = parent != null && !parent.isNew ? parent.TaskUniqueID : 0;
            task.TaskParentTransactionUniqueID = parent != null && parent.isNew ? (int)parent.TransactionID : 0;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.tasksListBox = new ListBox();
            this.afterRadioButton = new RadioButton();
            this.subtaskRadioButton = new RadioButton();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Text = "Place the task:";
            this.tasksListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tasksListBox.IntegralHeight = false;
            this.tasksListBox.Location = new Point(12, 56);
            this.tasksListBox.Size = new Size(360, 220);
            this.afterRadioButton.AutoSize = true;
            this.afterRadioButton.Checked = true;
            this.afterRadioButton.Location = new Point(12, 30);
            this.afterRadioButton.Text = "After the selected task";
            this.subtaskRadioButton.AutoSize = true;
            this.subtaskRadioButton.Location = new Point(190, 30);
            this.subtaskRadioButton.Text = "As its first subtask";
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new Point(216, 286);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(297, 286);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(384, 319);
            this.Controls.AddRange(new Control[] { this.label1, this.afterRadioButton, this.subtaskRadioButton, this.tasksListBox, this.okButton, this.cancelButton });
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Task position";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
