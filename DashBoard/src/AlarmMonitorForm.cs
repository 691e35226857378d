/*
 * Shows a pop-up notice for each triggered project-task alarm, one at a time, from a hidden form.
 * Creator either builds the form on the calling thread and forces its window handle, or starts an
 * STA thread that runs the form's own message loop; either way Instance refers to it.
 * ProjectAlarmTriggered moves each trigger onto the form's thread, sets the NewAlarmsTriggered
 * setting and queues the alarm. The first alarm queued starts a loop that shows queued alarms in
 * NotifyForm dialogs until the queue is empty, while later ones only join the queue.
 * StopNotifications drops what is still queued once the open dialog closes, and clicking a notice
 * opens that alarm's project files.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DashBoard
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
	using System.Media;

    using ObraRo;

	public class AlarmMonitorForm : AlarmBaseForm
    {
        /// <summary>
        /// Runs on the thread started by Creator; Instance is set before Application.Run, which
        /// then blocks this thread for the form's lifetime.
        /// </summary>
        protected static void StartAlarmMonitor()
        {
            AlarmMonitorForm alarmTransactionForm = new AlarmMonitorForm();
            Instance = alarmTransactionForm;
            Application.Run(alarmTransactionForm);
        }
        public static void Creator()
        {
            if (!OwnThread)
            {
                Instance = new AlarmMonitorForm();
                // Reading Handle creates the window on this thread, so that InvokeRequired and
                // BeginInvoke have a handle to marshal calls back to it.
                IntPtr handle = Instance.Handle;
                return;
            }
            Thread accessThread = new Thread(AlarmMonitorForm.StartAlarmMonitor);
            // WinForms windows and dialogs need a single-threaded apartment.
            accessThread.SetApartmentState(ApartmentState.STA);
            accessThread.Name = "AlarmMonitorForm.StartAlarmMonitor";
            accessThread.Start();
        }
        // Required designer variable.
        private IContainer components = null;
        /// <summary>
        /// In the own-thread case this is assigned on the new thread, so it can still be null just
        /// after Creator returns.
        /// </summary>
        public static AlarmMonitorForm Instance;

		/// <summary>
		/// Guards alarms, which re-entrant calls to ShowNewAlarmAlert and the display loop both
		/// change.
		/// </summary>
		private object alarmsLock = new object();
		/// <summary>
		/// Alarms waiting to be shown; item 0 is the one whose dialog is on screen.
		/// </summary>
		private List<ProjectTaskAlarmInstance> alarms = new List<ProjectTaskAlarmInstance>();
        /// <summary>
        /// Set by StopNotifications and checked by the display loop after each dialog closes.
        /// </summary>
        private bool abortNotifications = false;
        private bool startupComplete = false;

        protected AlarmMonitorForm()
        {
            // Required for Windows Form Designer support
            this.InitializeComponent();

            GraphicsServices.FixScaling(this);

            this.Visible = false;
            // Dispose removes this handler again.
            DashboardController.Instance.DashboardStartupCompleteDeleg += new DashboardController.DashboardStartupCompleteEventHandler(DashboardStartupComplete);
        }

        /// <summary>
        /// The dialog already open stays open; the rest of the queue is dropped when it closes.
        /// </summary>
        public void StopNotifications()
        {
            abortNotifications = true;
        }

        protected override void Dispose(bool disposing)
        {
            DataManagerBase.DataManagerAddedEvent -= DataManagerAddedEvent;
            DataManagerBase.DataManagerRemovedEvent -= DataManagerRemovedEvent;
            if (DashboardController.Instance != null)
            {
                DashboardController.Instance.DashboardStartupCompleteDeleg -= DashboardStartupComplete;
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // **************************************************************************************
        // Private Methods 
        // **************************************************************************************
        #region Private Methods action

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmTransactionForm));
            this.SuspendLayout();
            // 
            // AlarmMonitorForm
            // 
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.Name = "AlarmTransactionForm";
            this.ResumeLayout(false);

        }
        #endregion
        // **************************************************************************************
        // Event Processors
        // **************************************************************************************
        private void DashboardStartupComplete()
        {
            // The controller may raise this from another thread, so the call is re-posted onto the
            // form's thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DashboardStartupComplete));
                return;
            }
            startupComplete = true;
        }

        // **************************************************************************************
        // Event Processors
        // **************************************************************************************
        public void ProjectAlarmTriggered(object sender, List<AlarmInstance<DMPTask>.Data> alarmData)
        {
            if (InvokeRequired)
            {
                // Posting keeps every alarm on the form's thread, so one display loop serves all
                // of them.
                BeginInvoke(new AlarmInstance<DMPTask>.AlarmTriggeredDeleg(ProjectAlarmTriggered), sender, alarmData);
                return;
            }
            // Cleared again by clearIconToolStripMenuItem_Click.
            Properties.Settings.Default.NewAlarmsTriggered = true;
            // The sender must be a ProjectTaskAlarmInstance, or the cast throws
            // InvalidCastException.
            ShowNewAlarmAlert((ProjectTaskAlarmInstance)sender);
        }

        private void ShowNewAlarmAlert(ProjectTaskAlarmInstance newAlarm)
        {
	        lock (alarmsLock)
	        {
				// A non-empty queue means a display loop further up this thread's stack is already
				// showing a notice.
				if (alarms.Count > 0)
				{
					// ShowDialog keeps pumping messages, so posted triggers arrive here while a
					// dialog is open and only add to the queue.
					alarms.Add(newAlarm);
					return;
				}
				// A stop asked for while no notice was shown does not cut this new run short.
				abortNotifications = false;
				alarms.Add(newAlarm);
            }

            // This first time around we'll have one and only one 'alarm'
            if (alarms.Count > 0 && Properties.Settings.Default.AlertSound)
            {
                // One beep for each run of the loop, not for each alarm.
                SystemSounds.Beep.Play();
            }

            // Example: A triggers and its dialog opens; B and C arrive meanwhile, giving [A, B,
            // C]; closing A leaves [B, C] and B is shown next. If StopNotifications runs while A
            // is open, closing A clears the queue and the loop ends.
            while (alarms.Count > 0)
            {
                ProjectTaskAlarmInstance instance;
                lock (alarmsLock)
                {
                    // Peeked rather than removed, so the count stays above zero while the dialog
                    // is open.
                    instance = alarms[0];
                }
                ProjectTaskAlarm alarm = instance.Alarm;
	
				AlertBaseControl alertControl = new AlertBaseControl();
				alertControl.AlertText = "Alarm \"" + alarm.AlarmName + "\" triggered.";

                using (NotifyForm notifyForm = new NotifyForm())
                {
                    notifyForm.AlertControl = alertControl;
                    notifyForm.NotificationClickedEvent += new EventHandler(notifyForm_NotificationClickedEvent);
                    notifyForm.Tag = instance;

                    bool semiPermanentAlert = (alarm.Alert & AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE_SEMIPERMANENT) == AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE_SEMIPERMANENT;

                    notifyForm.ShowUntilClosed = semiPermanentAlert;
                    // Blocks this method until the notice closes.
                    notifyForm.ShowDialog(this);
                }
                lock (alarmsLock)
                {
                    // Removed only after the dialog closes; the loop ends when nothing was queued
                    // meanwhile or notices were stopped.
                    alarms.RemoveAt(0);
                    if (abortNotifications)
                    {
                        alarms.Clear();
                    }
                }
            }
        }

        private void notifyForm_NotificationClickedEvent(object sender, EventArgs e)
        {
			// The sender is the NotifyForm whose Tag holds the alarm instance.
			NotifyForm sndForm = (NotifyForm)sender;
            ShowChanges(sndForm);
        }

        private void notifyIcon_DoubleClick(object sender, System.EventArgs e)
        {
        }
        private void clearIconToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Properties.Settings.Default.NewAlarmsTriggered = false;
        }

        private void ShowChanges(NotifyForm notifyForm)
        {
            // Brings forward the viewer whose tasks tripped the alarm.
            DashboardOrganiserForm.Instance.OpenProjectFile(((ProjectTaskAlarmInstance)notifyForm.Tag).Monitor.FileNames, true);
        }

        #endregion
    }
}
