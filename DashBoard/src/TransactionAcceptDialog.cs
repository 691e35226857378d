/*
 * Shows the pending changes of one task or resource for review. Each change that is not yet
 * completed becomes a row control, stacked in the upper panel of a split container, and a comment
 * control sits in the lower panel. The second constructor fills the header labels, initializes the
 * comment control and then builds the rows through Initialize. The bulk buttons pass Accept,
 * Reject or Clear to every row and also write the selection state straight onto every
 * ChangeListDescriptor in task.changes. Done finalizes each row and may send a typed comment. The
 * splitter position is read from settings on Load and written back on closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObraRo;
using MelnoTia.LiveProject.UI;
using DashBoard.Properties;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
public partial class TransactionAcceptDialog : Form
    {
    /// <summary>
    /// Rows in display order; CalculateLocations stacks them in this order and picks each row's
    /// colour from its index here.
    /// </summary>
    List<TransactionFieldControl> transactionFieldControls = new List<TransactionFieldControl>();
    DataManagerProject DMP = null;
    DMBase task = null;
    /// <summary>
    /// Stays 0 for a new task, because only the existing-task branch sets it; it is passed to
    /// transactionCommentControl.Initialize.
    /// </summary>
    UInt32 taskUniqueId = 0;
    /// <summary>
    /// Set only for a new task, from its first transaction; otherwise it stays 0 when handed to the
    /// comment control.
    /// </summary>
    UInt32 transactionId = 0;
    private MileMex.WindowStateManager windowStateManager1;
    /// <summary>
    /// When false, the three bulk buttons are hidden and every row is created with false.
    /// </summary>
    private bool allowAcceptance = false;

    #region Ctor
    public TransactionAcceptDialog()
        {
        InitializeComponent();

        // Runs after InitializeComponent so that every designer control already exists when
        // scaling is applied.
        GraphicsServices.FixScaling(this);

        Icon = ApplicationIcons.favicon;

        // Size, location and window state are kept under these settings keys; the designer turns
        // off storing the minimized state.
        windowStateManager1.Register(this, Settings.Default, "TransactionAcceptDialogSize", "TransactionAcceptDialogLocation", "TransactionAcceptDialogWindowState");

        helpProvider1.SetHelpKeyword(this, "ChangeDetails.htm");
        helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
        }

    public TransactionAcceptDialog(DataManagerProject DMP, DMBase task, bool allowAcceptance) : this()
        {
        // A null task returns right after the default setup, so no labels, fields or rows are
        // filled in.
        if (task == null)
            return;

        this.allowAcceptance = allowAcceptance;
        if (!allowAcceptance)
            {
            acceptAllButton.Visible = false;
            rejectAllButton.Visible = false;
            clearAllButton.Visible = false;
            }

        this.DMP = DMP;
        this.task = task;

        // Adjust label associated with top line (Task/Resource name line).  This is most important
        // in accept mode when not sure what has changed.
        if (task is DMPTask)
            taskLabel.Text = "Task:";
        else
            taskLabel.Text = "Resource:";


        // Only a new item shows sender and submission time, both taken from the first transaction
        // of its first change.
        if (task.isNew)
            {
            if (task is DMPTask)
                this.Text = "New Task: " + task.GetName();
            else
                this.Text = "New Resource: " + task.GetName();

            // Only new tasks will have 'pending transactions'
            acceptAllButton.Text = "Accept";
            rejectAllButton.Text = "Reject";
            clearAllButton.Text = "Clear";

            // Needs at least one change holding at least one transaction, and the cast throws if
            // that transaction is not an LPSTransaction.
            ChangeListDescriptor cld = task.changes[0];
            LPSTransaction lpst = (LPSTransaction)cld.Transactions[0];
            transactionId = lpst.transaction_data.transaction_id;

            sentDateTimeLabel.Text = lpst.transaction_data.creation_time.ToLocalTime().ToString();
            
            LPSUser user = UserAccountServer.Cache.GetUser(lpst.transaction_data.sender_id);
            if (user != null)
                fromNameLabel.Text = user.user_data.email;
            else
                fromNameLabel.Text = "N/A";
            }
        else
            {
            this.Text = "Pending Changes for " + task.GetName();
            // Existing items pass their original unique ID to the comment control; transactionId
            // stays 0.
            taskUniqueId = (UInt32)task.GetOriginalUniqueID();

            fromLabel.Visible = false;
            fromNameLabel.Visible = false;
            sentLabel.Visible = false;
            sentDateTimeLabel.Visible = false;

            // Move the splitContainer up to cover where from/sent where before
            int offset = splitContainer1.Top - fromLabel.Location.Y;
            // The offset must be read before Top moves. With the designer values (top 63,
            // fromLabel at 25) the offset is 38, so the container moves to 25 and grows from 443
            // to 481, keeping its bottom edge at 506.
            splitContainer1.Top = fromLabel.Location.Y;
            splitContainer1.Height += offset;
            }

        taskNameLabel.Text = task.GetName();

        // Status provider
        transactionCommentControl.StatusProvider = statusStripPlusControl1;

        UInt32 taskKey = (UInt32)task.GetResourceID();
        // The comment control is set up before the rows are built; it loads its comments later, on
        // Load.
        transactionCommentControl.Initialize(taskKey, taskUniqueId, transactionId, true, task);


        Initialize();
        }

    /// <summary>
    /// Clears both the list and the panel, so calling it again rebuilds the rows rather than
    /// duplicating them.
    /// </summary>
    private void Initialize()
        {
        transactionFieldControls.Clear();

        splitContainer1.Panel1.Controls.Clear();

        foreach (ChangeListDescriptor cld in task.changes)
            {
            if (!cld.IsCompleted)
                {
                // if the task is new, we don't bother with the accept/reject UI on
                // task attributes which don't already 'have a meaning' in MS Project.
                // This avoids a bunch of largely pointless changes appearing in the UI;
                // we store the change, then accept it for you without asking.  This gets
                // around the LiveProject design decision of 'don't change a user's data
                // without asking first'.
                if (task.isNew)
                    {
                    if (CommonFunctions.GetDisplayName(DMP, task, cld.PropertyName) == null)
                        continue;
                    if (cld.PropertyName == "TaskOutlineLevel")
                        continue;
                    }

                // One row per change that passed the filters; the row is given the same acceptance
                // flag as the dialog.
                TransactionFieldControl transactionFieldControl = new TransactionFieldControl(DMP, task, cld.PropertyName, allowAcceptance);
                AddRow(transactionFieldControl);
                }
            }
        }

    #endregion

    private void TransactionAcceptDialog_Load(object sender, EventArgs e)
        {
        // A saved distance of 0 or less keeps the designer's 237.
        if (Settings.Default.TransactionAcceptDialogSplitterDistance > 0)
            splitContainer1.SplitterDistance = Settings.Default.TransactionAcceptDialogSplitterDistance;

        transactionCommentControl.GetComments();
        }

    #region UI Management
    /// <summary>
    /// A row that changes height shifts every row below it, so the whole stack is laid out again.
    /// </summary>
    private void transactionFieldControl_Resize(object sender, EventArgs e)
        {
        CalculateLocations();
        }

    private void acceptAllButton_Click(object sender, EventArgs e)
        {
        // After the rows accept, the loop below also covers changes that have no row (completed or
        // filtered out). Any change the user has not chosen gets its first suggestion, which needs
        // a non-empty SuggestedList. Changes the user already chose are left alone.
        foreach (TransactionFieldControl transactionFieldControl in transactionFieldControls)
            transactionFieldControl.Accept();
        // Select the first suggestion on all not set so that they don't all reappear as
        // dirty (like manually accepting)
        foreach (ChangeListDescriptor cld in task.changes)
            {
            if (!cld.UserMadeSelection)
                {
                cld.UserMadeSelection = true;
                cld.SelectedValue = cld.SuggestedList[0];
                }
            }
        }

    private void rejectAllButton_Click(object sender, EventArgs e)
        {
        foreach (TransactionFieldControl transactionFieldControl in transactionFieldControls)
            transactionFieldControl.Reject();
        foreach (ChangeListDescriptor cld in task.changes)
            {
            // Reject marks every change as decided with no value. Clear, below, differs only in
            // leaving UserMadeSelection false.
            cld.UserMadeSelection = true;
            cld.SelectedValue = null;
            }
        }

    private void clearAllButton_Click(object sender, EventArgs e)
        {
        foreach (TransactionFieldControl transactionFieldControl in transactionFieldControls)
            transactionFieldControl.Clear();
        foreach (ChangeListDescriptor cld in task.changes)
            {
            cld.UserMadeSelection = false;
            cld.SelectedValue = null;
            }
        }

    private void doneButton_Click(object sender, EventArgs e)
        {
        // Rows are finished before the comment is handled. The button's DialogResult of OK then
        // closes the form.
        foreach (TransactionFieldControl control in transactionFieldControls)
            control.Done();

        // Send the comment if one was written
        if (transactionCommentControl.NewComment != null && transactionCommentControl.NewComment != string.Empty)
            {
            // Any non-empty comment counts, even whitespace. With the note on, the user picks Yes
            // or No. With it off, the comment is sent without asking.
            if (Settings.Default.ShowCommentNotSentNote == true)
                {
                // Show a message box with a 'don't ask me again' checkbox; the user has to choose to send or not when exiting
                using (MessageCheckBox mcb = new MessageCheckBox())
                    {
                    mcb.Icon = ApplicationIcons.favicon;

                    mcb.OKButtonText = MelnoTia.LiveProject.Localization.strings.buttonYes;
                    mcb.CancelButtonText = MelnoTia.LiveProject.Localization.strings.buttonNo;

                    mcb.MessageBoxTitle = MelnoTia.LiveProject.Localization.strings.ApplicationName;
                    mcb.Message = MelnoTia.LiveProject.Localization.strings.questionCommentNotSentSendNow;

                    DialogResult result = mcb.ShowDialog();
                    if (result == DialogResult.OK)
                        transactionCommentControl.SendComment();

                    // Stored whatever the answer, so ticking the box turns the question off and
                    // later comments are sent silently.
                    Settings.Default.ShowCommentNotSentNote = !mcb.IsChecked;
                    }
                }
            else
                {
                transactionCommentControl.SendComment();
                }
            }
        }

    /// <summary>
    /// Has no body. The button's DialogResult of Cancel closes the dialog, and no row's Done is
    /// called.
    /// </summary>
    private void CancelButton1_Click(object sender, EventArgs e)
        {
        }
    #endregion

    private void TransactionAcceptDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
        // Only a normal-state window with a positive distance is stored, so a maximized layout
        // does not overwrite the saved splitter.
        if (WindowState == FormWindowState.Normal)
            if (splitContainer1.SplitterDistance > 0)
                Settings.Default.TransactionAcceptDialogSplitterDistance = splitContainer1.SplitterDistance;
        }

    private void AddRow(TransactionFieldControl transactionFieldControl)
        {
        // Save controls so we can position them better
        transactionFieldControls.Add(transactionFieldControl);

        // Add the control, and make it as wide as is possible
        transactionFieldControl.Resize += new EventHandler(transactionFieldControl_Resize);
        splitContainer1.Panel1.Controls.Add(transactionFieldControl);

        // Positions are recomputed before widening. A width change raises Resize, which lays the
        // rows out again.
        CalculateLocations();

        // Rows are only widened, never narrowed, to the panel's client width.
        if (transactionFieldControl.Width < splitContainer1.Panel1.ClientRectangle.Width)
            transactionFieldControl.Width = splitContainer1.Panel1.ClientRectangle.Width;

        // If the panel resizes this will resize
        transactionFieldControl.Anchor |= AnchorStyles.Left | AnchorStyles.Right;
        }

    private void CalculateLocations()
        {
        int i = 0;
        // Starting at minus the scroll offset lines the rows up with the panel's current scroll.
        // For example, with the scroll at 40 and row heights 30 and 50, the rows are placed at -40
        // and -10.
        int top = 0 - splitContainer1.Panel1.VerticalScroll.Value;
        foreach (Control c in transactionFieldControls)
            {
            // Even indexes get ActiveBorder and odd ones ControlDark, so the colours alternate
            // even after rows are added or resized.
            if (i % 2 == 0)
                c.BackColor = SystemColors.ActiveBorder;
            else
                c.BackColor = SystemColors.ControlDark;

            c.Location = new Point(0, top);
            top += c.Height;
            i++;
            }
        }
    }
}
