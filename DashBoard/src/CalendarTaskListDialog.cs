/*
 * Shows the calendar tasks for one day and lets the user pick one, which is returned through
 * SelectedTask. Each row keeps its task object in Tag, so the selection maps straight back to the
 * task with no lookup by ID. Double-clicking a row or pressing OK closes the dialog, but the
 * caller must still check SelectedTask for null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Lists the tasks on one day, including those the day box had no room for. The chosen task
    /// is selected in the calendar.
    /// </summary>
    public class CalendarTaskListDialog : Form
    {
        private ListView taskListView;

        /// <summary>
        /// tasks is read once to fill the rows, in the order given. An empty list gives an empty
        /// view, and a null list throws in the foreach.
        /// </summary>
        public CalendarTaskListDialog(DateTime day, List<ICalendarTask> tasks)
        {
            this.Text = "Tasks on " + day.ToLongDateString();
            this.ClientSize = new Size(480, 300);
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;

            taskListView = new ListView();
            taskListView.View = View.Details;
            taskListView.FullRowSelect = true;
            taskListView.MultiSelect = false;
            // Keeps the chosen row highlighted after focus moves to a button.
            taskListView.HideSelection = false;
            taskListView.SetBounds(10, 10, 460, 245);
            taskListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            taskListView.Columns.Add("ID", 45);
            taskListView.Columns.Add("Task Name", 215);
            taskListView.Columns.Add("Start", 95);
            taskListView.Columns.Add("Finish", 95);
            foreach (ICalendarTask task in tasks)
            {
                ListViewItem item = new ListViewItem(new string[] { task.GetID().ToString(), task.GetName(),
                    task.GetStartDate().ToShortDateString(), task.GetFinishDate().ToShortDateString() });
                item.Tag = task;
                taskListView.Items.Add(item);
            }
            taskListView.DoubleClick += new EventHandler(taskListView_DoubleClick);

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(314, 266, 75, 23);
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(395, 266, 75, 23);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.Controls.AddRange(new Control[] { taskListView, okButton, cancelButton });
            GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
        }

        public ICalendarTask SelectedTask
        {
            // With MultiSelect off there is at most one selected item. The result is null when no
            // row is selected, which can happen even when the dialog closed with OK.
            get { return taskListView.SelectedItems.Count > 0 ? (ICalendarTask)taskListView.SelectedItems[0].Tag : null; }
        }

        private void taskListView_DoubleClick(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form. When nothing is selected, the handler
            // leaves the dialog open.
            if (SelectedTask != null)
                DialogResult = DialogResult.OK;
        }
    }
}
