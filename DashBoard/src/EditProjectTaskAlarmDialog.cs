/*
 * Lets the user edit a task alarm in a ProjectTaskAlarmControl filled with every given plan's
 * tasks and the distinct resource names across the plans. Initialize must run before the dialog is
 * shown. OK checks the alarm's name and closes with DialogResult.OK, after which the caller runs
 * updateOriginalProjectAlarm and reads projectAlarm. Cancel or Escape close the dialog, and
 * projectAlarm then holds the passed alarm, or the new one if Save as new ran.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    /// <summary>
    /// Edits one task alarm in a ProjectTaskAlarmControl, with the tasks and resources of the
    /// given plans to choose from. The alarm is changed only by updateOriginalProjectAlarm, after
    /// OK; "Save as new" turns the edit into a new alarm, which is then projectAlarm.
    /// </summary>
    public class EditProjectTaskAlarmDialog : Form
    {
        private ProjectTaskAlarmControl alarmControl;
        private Button okButton;
        private Button cancelButton;
        private Button saveAsNewButton;

        public ProjectTaskAlarm projectAlarm;

        public EditProjectTaskAlarmDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the controls it adjusts already exist.
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
        }

        public bool AllowSaveAsNew
        {
            set { saveAsNewButton.Visible = value; }
        }

        public void Initialize(ProjectTaskAlarm alarm, List<DataManagerProject> DMPs)
        {
            if (DMPs != null)
            {
                foreach (DataManagerProject DMP in DMPs)
                {
                    // Tasks are appended plan by plan with no check for repeats, while a resource
                    // name found in two plans is listed once.
                    alarmControl.Tasks.AddRange(DMP.GetTasks(false));
                    foreach (DMPResource resource in DMP.GetResources(false))
                    {
                        if (!alarmControl.Resources.Contains(resource.ResourceName))
                            alarmControl.Resources.Add(resource.ResourceName);
                    }
                }
            }
            // Called after the task and resource lists are filled; a null plan list leaves both
            // lists as they were.
            alarmControl.Initialize(DMPs);
            projectAlarm = alarm;
            alarmControl.Alarm = alarm;
        }

        /// <summary>
        /// Puts what the user entered into the alarm: the edited one, or the new one after
        /// "Save as new".
        /// </summary>
        public void updateOriginalProjectAlarm()
        {
            projectAlarm = alarmControl.Alarm;
        }

        private void InitializeComponent()
        {
            this.alarmControl = new ProjectTaskAlarmControl();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.saveAsNewButton = new Button();
            this.SuspendLayout();
            // 
            // alarmControl
            // 
            this.alarmControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.alarmControl.Location = new System.Drawing.Point(6, 6);
            this.alarmControl.Name = "alarmControl";
            this.alarmControl.Size = new System.Drawing.Size(752, 536);
            this.alarmControl.TabIndex = 0;
            // 
            // saveAsNewButton
            // 
            this.saveAsNewButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.saveAsNewButton.Location = new System.Drawing.Point(9, 550);
            this.saveAsNewButton.Name = "saveAsNewButton";
            this.saveAsNewButton.Size = new System.Drawing.Size(100, 23);
            this.saveAsNewButton.TabIndex = 3;
            this.saveAsNewButton.Text = "Save as new";
            this.saveAsNewButton.Click += new EventHandler(this.saveAsNewButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new System.Drawing.Point(602, 550);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(683, 550);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // EditProjectTaskAlarmDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(764, 581);
            this.Controls.Add(this.alarmControl);
            this.Controls.Add(this.saveAsNewButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MinimizeBox = false;
            this.Name = "EditProjectTaskAlarmDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Task alarm";
            this.ResumeLayout(false);
        }

        private void saveAsNewButton_Click(object sender, EventArgs e)
        {
            projectAlarm = alarmControl.SaveAsNewAlarm();
            // Disabled after one use, so each dialog creates at most one new alarm.
            saveAsNewButton.Enabled = false;
        }

        /// <summary>
        /// An alarm needs a name.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // A name of only spaces counts as empty, and the dialog stays open.
            if (alarmControl.AlarmName.Trim().Length == 0)
            {
                MessageBoxPlus.Show(this, "Please enter a name for the alarm.", "Task alarm", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
