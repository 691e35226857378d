/*
 * Hosts an interactive review window that shows one suggested change to a task or resource at a
 * time and hands the user's choice back to a caller on another thread. The form runs its own
 * message loop on a dedicated STA thread, and other threads push suggestions in through
 * SetTransaction, which marshals onto that thread. The caller then blocks in WaitForUserResponse
 * until a checkbox, button or shortcut handler records a UserActions value and signals the shared
 * event. A stack of visited suggestions backs the Previous command, and comments are fetched only
 * when the shown task or transaction changes and the details panel is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using MileMex;
using MelnoTia.Windows.PInvokes;
using ObraRo;

namespace DashBoard {
    public partial class ProjectUpdaterDialog : Form {

        /// <summary>
        /// Starts unsignalled; handlers Set it after storing userAction, and WaitForUserResponse
        /// Resets it once woken, so each signal releases one wait.
        /// </summary>
        private ManualResetEvent userResponseEvent = new ManualResetEvent(false);
        public string ProjectFile;

        private DataManagerProject DMP;
        private DMBase task;
        private uint taskUniqueId;
        private uint transactionId;
        private ProjectUpdater.UserActions userAction;

        private bool loadComments;
        /// <summary>
        /// Stays false until the first SetTransaction call; OnShown reads it to hide the window
        /// that Application.Run shows before any suggestion exists.
        /// </summary>
        private bool initialChangeLoaded;
        /// <summary>
        /// Re-entrancy guard: when Accept or Reject unchecks the opposite box, that box's
        /// CheckedChanged handler sees the flag and returns, and SetTransaction raises it while
        /// setting the boxes itself, so neither path signals the waiting caller.
        /// </summary>
        private bool checkChangeInProgress = false;

        private List<TransactionFieldControl> transactionFieldControls = new List<TransactionFieldControl>();

        private struct TransactionStackItem {
            public DMBase Task;
            public ChangeListDescriptor CLD;
        }
        /// <summary>
        /// History of suggestions shown, newest on top; the top item is the one currently
        /// displayed, so Previous needs at least two entries.
        /// </summary>
        private Stack<TransactionStackItem> transactionStack = new Stack<TransactionStackItem>();

        public static ProjectUpdaterDialog Instance;
        /// <summary>
        /// Returns as soon as the thread starts, so Instance can still be null right after this
        /// call until StartProjectUpdatedDialog assigns it.
        /// </summary>
        public static void CreateProjectUpdaterDialog() {
            System.Threading.Thread ProjectUpdaterDialogThread = new System.Threading.Thread(StartProjectUpdatedDialog);
            ProjectUpdaterDialogThread.SetApartmentState(System.Threading.ApartmentState.STA);
            ProjectUpdaterDialogThread.Name = "ProjectUpdaterDialog";
            ProjectUpdaterDialogThread.Start();
        }
        public static void CloseProjectUpdaterDialog() {
            // Make sure the dialog is non-null (e.g. the user has not already closed the window) then close the dialog.
            if (Instance != null) {
                try {
                    // Close must run on the dialog's own thread, so it is invoked there; if that
                    // fails, the error is logged and Instance keeps its value.
                    Instance.Invoke(new MethodInvoker(Instance.Close));
                    Instance = null;
                } catch (Exception Ex) {
                    Logging.Log(Ex);
                }
            }
        }
        protected static void StartProjectUpdatedDialog() {
            ProjectUpdaterDialog ProjectUpdaterForm = new ProjectUpdaterDialog();
            Instance = ProjectUpdaterForm;
            // Blocks this thread in the form's message loop until the form closes.
            Application.Run(ProjectUpdaterForm);
        }

        /// <summary>
        /// Called from a thread other than the dialog's; it brings the project window forward
        /// first, then blocks until a handler signals userResponseEvent. The action is read and
        /// reset to NONE, so a later wait never sees a stale value.
        /// </summary>
        public ProjectUpdater.UserActions WaitForUserResponse() {
            if (InvokeRequired) {
                Invoke(new MethodInvoker(ActivateProject));
            }
            userResponseEvent.WaitOne();
            userResponseEvent.Reset();
            ProjectUpdater.UserActions CurrentUserAction = userAction;
            userAction = ProjectUpdater.UserActions.NONE;
            return CurrentUserAction;
        }
        public void SetTransaction(DataManagerProject DMP, DMBase obj, ChangeListDescriptor CLD) {
            if (InvokeRequired) {
                // Queued asynchronously onto the dialog thread, so the caller does not wait for
                // the display to finish updating.
                BeginInvoke(new SetTransactionDeleg(this.SetTransaction), new object[] { DMP, obj, CLD });
                return;
            }
            if (DMP == null || obj == null) {
                return;
            }
            Visible = true;
            initialChangeLoaded = true;
            this.DMP = DMP;
            this.task = obj;

            TransactionStackItem transactionStackItem = new TransactionStackItem();
            transactionStackItem.Task = obj;
            transactionStackItem.CLD = CLD;

            // A suggestion already in the history is not pushed again, so revisiting it after
            // Previous does not add a duplicate entry.
            bool found = false;
            if (transactionStack.Count > 0) {
                foreach (TransactionStackItem t in transactionStack) {
                    if (t.CLD == CLD) {
                        found = true;
                    }
                }
            }
            if (!found) {
                transactionStack.Push(transactionStackItem);
            }
            previousButton.Enabled = transactionStack.Count > 1;
            Enabled = transactionStack.Count > 0;

            if (task is DMPTask) {
                Text = string.Format("Task: {0}", task.GetName());
            } else {
                Text = string.Format("Resource: {0}", task.GetName());
            }

            loadComments = false;

            if (task.isNew) {
                if (task is DMPTask) {
                    Text = string.Format("New Task: {0}", task.GetName());
                } else {
                    Text = string.Format("New Resource: {0}", task.GetName());
                }
                ChangeListDescriptor cld = task.changes[0];
                LPSTransaction transaction = cld.Transactions[0];
                loadComments = (transaction.transaction_data.transaction_id != transactionId);         // Only load comments on transaction change.
                transactionId = transaction.transaction_data.transaction_id;
            } else {
                // For existing items the original unique ID decides whether comments reload, while
                // for new items the transaction ID of the first change decides.
                loadComments = (task.GetOriginalUniqueID() != taskUniqueId);                           // Only load comments on transaction change.
                taskUniqueId = (uint)task.GetOriginalUniqueID();
            }

            transactionFieldControls.Clear();
            splitContainer1.Panel1.Controls.Clear();

            // Matched field
            if (CLD != null && !CLD.IsCompleted) {
                
                string DisplayElementName = CommonFunctions.GetDisplayName(DMP, task, CLD.PropertyName);
                if (!string.IsNullOrEmpty(DisplayElementName) || CLD.IsDeleteTask || CLD.IsDeleteResource) {
                    if (CLD.IsDeleteTask) {
                        propertyLabel.Text = "Delete task";
                    } else if (CLD.IsDeleteResource) {
                        propertyLabel.Text = "Delete resource";
                    } else {
                        propertyLabel.Text = string.Format("{0}:", DisplayElementName);
                    }
                    // Moves the value box to sit 10 pixels right of the label while keeping its
                    // right edge fixed: with X at 58 and the label ending at 45, the box starts at
                    // 55 and grows from 435 to 438 pixels wide.
                    int X = valueTextBox.Location.X;
                    valueTextBox.Location = new Point(propertyLabel.Right + 10, valueTextBox.Location.Y);
                    valueTextBox.Size = new Size(valueTextBox.Width - (valueTextBox.Left - X), valueTextBox.Height);
                    valueTextBox.Text = CLD.GetSuggestedValue().ToString();
                    // Exactly one field row is built per suggestion, for the suggestion's own
                    // property; it is skipped when the change is completed or has no display name
                    // and is not a deletion.
                    TransactionFieldControl transactionFieldControl = new TransactionFieldControl(DMP, task, CLD.PropertyName, false, true, false);
                    AddRow(transactionFieldControl);
                }
            }

            if (task is DMPTask) {
                if (task.isNew) {
                    descriptionLabel.Text = string.Format("Suggested new task '{0}':", ((DMPTask)task).TaskName);
                } else {
                    descriptionLabel.Text = string.Format("Suggested change to task '{0}':", ((DMPTask)task).TaskName);
                }
            } else {
                if (task.isNew) {
                    descriptionLabel.Text = string.Format("Suggested new resource '{0}':", ((DMPResource)task).ResourceName);
                } else {
                    descriptionLabel.Text = string.Format("Suggested change to resource '{0}':", ((DMPResource)task).ResourceName);
                }
            }

            uint ResourceId = (uint)task.GetResourceID();

            transactionCommentControl.StatusProvider = statusStripPlusControl1;

            transactionCommentControl.Initialize(ResourceId, taskUniqueId, transactionId, true, task);

            // While the details panel is collapsed, loadComments stays true and the comments are
            // fetched later by the collapse handler when the panel opens.
            if (loadComments && !detailsCollapsibleGroupBox.IsCollapsed) {
                loadComments = false;
                transactionCommentControl.GetComments();
            }

            checkChangeInProgress = true;
            // A prior user choice is shown again: a null selected value means it was rejected,
            // anything else means it was accepted.
            if (CLD != null && CLD.UserMadeSelection) {
                acceptCheckBox.Checked = (CLD.SelectedValue != null);
                rejectCheckBox.Checked = (CLD.SelectedValue == null);
            } else {
                acceptCheckBox.Checked = false;
                rejectCheckBox.Checked = false;
            }
            
            UpdateStatus();
            checkChangeInProgress = false;

            ActivateProject();
        }
        private void ActivateProject() {
            try {
                if (ProjectFile != null) {
                    string PartialTitle = IOServices.GetFileName(ProjectFile);
                    string Title = string.Format("Microsoft Project - {0}", IOServices.GetFileName(ProjectFile));
                    // Activation is tried first with the bare file name and then with the
                    // application's title prefix; only when both fail is anything logged.
                    if (!Win32.ActiveWindowByName(null, PartialTitle) && !Win32.ActiveWindowByName(null, Title)) {
                        Logging.Log(string.Format("Window activation failed: a) {0} b) {1}.", PartialTitle, Title));
                    }
                }
            } catch (Exception Ex) {
                Logging.Log(Ex);
            }
        }

        private delegate void SetTransactionDeleg(DataManagerProject DMP, DMBase obj, ChangeListDescriptor CLD);

        #region Form

        public ProjectUpdaterDialog() {
            InitializeComponent();
            GraphicsServices.FixScaling(this);

            Icon = Properties.Resources.favicon;

            // Size, location and window state are kept in the named application settings and
            // restored for later sessions.
            windowStateManager1.Register(this, Properties.Settings.Default, "ProjectUpdaterDialogSize", "ProjectUpdaterDialogLocation", "ProjectUpdaterDialogWindowState");

            helpProvider1.SetHelpKeyword(this, "InteractiveReview.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            
            // The window stays hidden and disabled (per the designer) until SetTransaction
            // delivers a suggestion.
            Visible = false;
            ControlBox = false;
            UpdateStatus();
        }

        /// <summary>
        /// Ctrl+N, P, A, R and S mirror the buttons and checkboxes; setting a checkbox here raises
        /// its CheckedChanged handler, which then signals the caller, and Ctrl+P is ignored while
        /// Previous is disabled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if ((keyData & Keys.Control) == Keys.Control) {
                if ((keyData & Keys.KeyCode) == Keys.N) {
                    Next();
                } else if ((keyData & Keys.KeyCode) == Keys.P) {
                    if (previousButton.Enabled) {
                        Previous();
                    }
                } else if ((keyData & Keys.KeyCode) == Keys.A) {
                    acceptCheckBox.Checked = true;
                } else if ((keyData & Keys.KeyCode) == Keys.R) {
                    rejectCheckBox.Checked = true;
                } else if ((keyData & Keys.KeyCode) == Keys.S) {
                    Done();
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void transactionFieldControl_Resize(object sender, EventArgs e) {
            CalculateLocations();
        }

        private void acceptCheckBox_CheckedChanged(object sender, EventArgs e) {
            Accept();
        }

        private void Accept() {
            if (checkChangeInProgress) {
                return;
            }
            checkChangeInProgress = true;
            // Accepting clears Reject; unchecking Accept reports CLEAR, so the caller can undo the
            // applied change.
            if (acceptCheckBox.Checked) {
                userAction = ProjectUpdater.UserActions.ACCEPT;
                rejectCheckBox.Checked = false;
            } else {
                userAction = ProjectUpdater.UserActions.CLEAR;
            }

            UpdateStatus();

            checkChangeInProgress = false;
            userResponseEvent.Set();
        }
        private void rejectCheckBox_CheckedChanged(object sender, EventArgs e) {
            Reject();
        }

        private void Reject() {
            if (checkChangeInProgress) {
                return;
            }
            checkChangeInProgress = true;
            // Rejecting clears Accept; unchecking Reject reports CLEAR.
            if (rejectCheckBox.Checked) {
                userAction = ProjectUpdater.UserActions.REJECT;
                acceptCheckBox.Checked = false;
            } else {
                userAction = ProjectUpdater.UserActions.CLEAR;
            }

            UpdateStatus();

            checkChangeInProgress = false;
            userResponseEvent.Set();
        }

        private void nextButton_Click(object sender, EventArgs e) {
            Next();
        }

        private void Next() {
            userAction = ProjectUpdater.UserActions.NEXT;
            userResponseEvent.Set();
        }

        private void previousButton_Click(object sender, EventArgs e) {
            Previous();
        }

        /// <summary>
        /// Pops the current suggestion so the new top is the one to go back to; the caller is
        /// expected to resend it through SetTransaction, which finds it already in the stack and
        /// does not push it again.
        /// </summary>
        private void Previous() {
            userAction = ProjectUpdater.UserActions.PREV;
            if (transactionStack.Count > 0) {
                transactionStack.Pop();
            }
           previousButton.Enabled = transactionStack.Count > 1;
            Enabled = transactionStack.Count > 0;
            userResponseEvent.Set();
        }

        private void doneButton_Click(object sender, EventArgs e) {
            Done();
        }

        private void Done() {
            userAction = ProjectUpdater.UserActions.DONE;
            userResponseEvent.Set();
        }
        private void cancelButton_Click(object sender, EventArgs e) {
            Cancel();
        }

        private void Cancel() {
            userAction = ProjectUpdater.UserActions.CANCEL;
            userResponseEvent.Set();
        }

        private void TransactionAcceptDialog_Load(object sender, EventArgs e) {
            // The details panel always starts collapsed; the handler is called directly so the
            // collapsed height and size limits are applied right away.
            detailsCollapsibleGroupBox.IsCollapsed = true;
            detailsCollapsibleGroupBox_CollapseEvent(detailsCollapsibleGroupBox);
            try {
                // A saved splitter distance smaller than the panel's minimum is ignored, and any
                // exception from setting it is swallowed, leaving the designer default.
                if (Properties.Settings.Default.ProjectUpdaterDialogSplitterDistance >= splitContainer1.Panel1MinSize) {
                    splitContainer1.SplitterDistance = Properties.Settings.Default.ProjectUpdaterDialogSplitterDistance;
                }
            } catch (Exception) {
            }
            BringToFront();
        }

        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            if (!initialChangeLoaded) {
                Visible = false;
            }
            TopMost = true;
        }

        private void TransactionAcceptDialog_FormClosing(object sender, FormClosingEventArgs e) {
            // Only saved in the normal window state, so a maximized layout is not stored as the
            // default.
            if (WindowState == FormWindowState.Normal && splitContainer1.SplitterDistance > 0) {
                Properties.Settings.Default.ProjectUpdaterDialogSplitterDistance = splitContainer1.SplitterDistance;
            }
        }

        /// <summary>
        /// Colours the value box by decision and passes the same accept, reject or clear state to
        /// every field row.
        /// </summary>
        private void UpdateStatus() {
            if (acceptCheckBox.Checked) {
                valueTextBox.BackColor = Properties.Settings.Default.ColorAcceptedTransaction;
            } else if (rejectCheckBox.Checked) {
                valueTextBox.BackColor = Properties.Settings.Default.ColorRejectedTransaction;
            } else {
                valueTextBox.BackColor = Properties.Settings.Default.ColorNeutral;
            }
            foreach (TransactionFieldControl transactionFieldControl in transactionFieldControls) {
                if (acceptCheckBox.Checked) {
                    transactionFieldControl.Accept();
                } else if (rejectCheckBox.Checked) {
                    transactionFieldControl.Reject();
                } else {
                    transactionFieldControl.Clear();
                }
            }
        }

        private void AddRow(TransactionFieldControl transactionFieldControl) {
            transactionFieldControls.Add(transactionFieldControl);
            transactionFieldControl.Resize += new EventHandler(transactionFieldControl_Resize);
            splitContainer1.Panel1.Controls.Add(transactionFieldControl);
            CalculateLocations();
            // Rows narrower than the panel are widened to fill it, then anchored left and right to
            // follow later resizes.
            if (transactionFieldControl.Width < splitContainer1.Panel1.ClientRectangle.Width) {
                transactionFieldControl.Width = splitContainer1.Panel1.ClientRectangle.Width;
            }
            transactionFieldControl.Anchor |= AnchorStyles.Right | AnchorStyles.Left;

        }

        /// <summary>
        /// Stacks rows top to bottom starting at minus the scroll offset, alternating two
        /// background colours. For example, two 20-pixel rows with no scroll sit at 0 and 20 and
        /// set the minimum size to 46.
        /// </summary>
        private void CalculateLocations() {
            try {
                int i = 0;
                int y = (-splitContainer1.Panel1.VerticalScroll.Value);
                foreach (Control control in transactionFieldControls) {
                    if (i % 2 == 0) {
                        control.BackColor = SystemColors.ActiveBorder;
                    } else {
                        control.BackColor = SystemColors.ControlDark;
                    }
                    control.Location = new Point(0, y);
                    y += control.Height;
                    i++;
                }

                // Forces height of splitter1 panel1 (i.e. top area) to expand
                // to smallest height possible that shows all transactionFieldControl rows.
                splitContainer1.Panel1MinSize = y + 6;
            } catch (Exception Ex) {
                Logging.Log(Ex);
            }
        }

        private void detailsCollapsibleGroupBox_CollapseEvent(object sender) {
            if (detailsCollapsibleGroupBox.IsCollapsed) {
                statusStripPlusControl1.Visible = false;
                detailsCollapsibleGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // When collapsed, the form is locked to this height by MaximumSize while width may
                // still change up to 1000 pixels.
                Height = detailsCollapsibleGroupBox.Bottom + 40;
                MaximumSize = new Size(1000, Height);
            } else {
                statusStripPlusControl1.Visible = true;
                // A maximum size of zero removes the limit so the expanded form can be resized
                // freely.
                MaximumSize = new Size(0, 0);
                Height = detailsCollapsibleGroupBox.Bottom + 30 + statusStripPlusControl1.Height;
                detailsCollapsibleGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                // Fetches comments deferred by SetTransaction while the panel was collapsed, once
                // per change of task or transaction.
                if (loadComments) {
                    loadComments = false;
                    transactionCommentControl.GetComments();
                }
            }
        }
        #endregion
    }
}
