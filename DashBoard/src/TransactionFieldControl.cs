/*
 * Shows one property's pending change and records whether the user accepts or rejects it. The
 * constructor looks up the change descriptor for the property and copies its choice, suggested
 * value and error flag into private fields. It then picks the simple or grid layout, sizes the
 * control through the expand/collapse handler, and colours the suggestion boxes. Checkbox clicks
 * and the public Accept, Reject and Clear all lead to the private accept, reject and clear. These
 * update either this control's fields or the grid and then recolour. Nothing reaches the
 * descriptor until a caller invokes Done.
 */
using System;
using Logging = ObraRo.Logging;
using System.Drawing;
using System.Windows.Forms;
using DashBoard.net.liveprojectserver;

namespace DashBoard
{
    /// <summary>
    /// Panel for one field of a task or resource. A field with errors, conflicts or several
    /// suggestions gets the grid layout. Any other field gets the simple layout with Accept and
    /// Reject boxes. The user's choice stays in this control until Done copies it to CLD.
    /// </summary>
    public class TransactionFieldControl : UserControl
    {
        /// <summary>
        /// Copied from CLD. It decides whether the error panel shows and adds its height, and it
        /// forces the error colour.
        /// </summary>
        private bool hasDetailErrors;
        private ChangeListDescriptor CLD;
        /// <summary>
        /// Together with UserMadeSelection this encodes the choice: true with a value is accepted,
        /// true with null is rejected, and false is no choice yet.
        /// </summary>
        private object SelectedValue;
        private object SuggestedValue;
        private bool UserMadeSelection;
        private DataManagerProject DMP;
        private DMBase task;
        private string propertyname;
        private bool allowAcceptance;
        /// <summary>
        /// Picks which details panel shows and whose selection Done writes back: this control's
        /// fields, or the grid's.
        /// </summary>
        private bool simpleView = true;
        /// <summary>
        /// Mirrors the last requested expansion, so accept can tell which header line to show.
        /// </summary>
        private bool expanded = true;
        /// <summary>
        /// Added to simpleDetailsPanel.Top to give the collapsed height.
        /// </summary>
        private int topMargin = 10;
        /// <summary>
        /// Space left under the visible details panel when expanded.
        /// </summary>
        private int bottomMargin = 6;
        private System.ComponentModel.IContainer components;
        private TextBox ProjectValueTextBox;
        private Label currentValueLabel;
        private PlusMinusTreeControl plusMinusTreeControl;
        private Label nameLabel;
        private Panel detailsPanel;
        private TransactionDetailGridControl transactionDetailGridControl1;
        private ToolTip toolTip1;
        private Panel simpleDetailsPanel;
        private CheckBox rejectCheckBox;
        private CheckBox acceptCheckBox;
        private Label fromLabel;
        private TextBox suggestedValueTextBox;
        private Label suggestedLabel;
        private Label sentLabel;
        private Label detailLabel;
        private CheckBox rejectChangesCheckBox;
        private TextBox suggestedValueMinimizedTextBox;
        private Label suggestedValueMinimizedLabel;
        private Panel errorPanel;
        private Label errorLabel;
        private TextBox errorTextBox;
        private Label rejectChangesLabel;

        /// <summary>
        /// The selected value wins over the suggested one. This is null when neither is set.
        /// </summary>
        private object ValueToShow { get { return (this.SelectedValue != null ? this.SelectedValue : this.SuggestedValue); } }

        /// <summary>
        /// Reads the tree control's own state, not the expanded field.
        /// </summary>
        public bool Collapsed { get { return !this.plusMinusTreeControl.Expanded; } }

        /// <summary>
        /// Only builds the designer controls. CLD stays null here, so Done and AnalyzeTransactions
        /// do nothing on a control made this way.
        /// </summary>
        public TransactionFieldControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shorthand that opens the details expanded.
        /// </summary>
        public TransactionFieldControl(DataManagerProject DMP, DMBase task, string propertyname, bool allowAcceptance)
            : this(DMP, task, propertyname, allowAcceptance, true)
        { }

        /// <summary>
        /// Shorthand that gives new tasks the single-line layout.
        /// </summary>
        public TransactionFieldControl(DataManagerProject DMP, DMBase task, string propertyname, bool allowAcceptance, bool showDetails)
            : this(DMP, task, propertyname, allowAcceptance, showDetails, true)
        { }

        public TransactionFieldControl(DataManagerProject DMP, DMBase task, string propertyname, bool allowAcceptance, bool showDetails, bool simpleNewTasks)
            : this()
        {
            // When acceptance is off, every accept and reject input is hidden, and the grid
            // refuses selection too.
            this.allowAcceptance = allowAcceptance;
            this.acceptCheckBox.Visible = allowAcceptance;
            this.rejectCheckBox.Visible = allowAcceptance;
            this.rejectChangesLabel.Visible = allowAcceptance;
            this.rejectChangesCheckBox.Visible = allowAcceptance;
            this.transactionDetailGridControl1.AllowSelection = allowAcceptance;

            this.DMP = DMP;
            this.task = task;
            this.propertyname = propertyname;

            // Shows the property's display name. A delete change overwrites it further down.
            this.nameLabel.Text = CommonFunctions.GetDisplayName(DMP, task, propertyname);
            this.CLD = ChangeListDescriptor.GetChange(task.changes, propertyname);

            // No change is recorded for this property, so no layout runs. Done and
            // AnalyzeTransactions both return early on a null CLD.
            if (CLD == null)
                return;

            // These are working copies. The user can change them freely, and CLD sees them only
            // when Done runs.
            this.UserMadeSelection = CLD.UserMadeSelection;
            this.SelectedValue = CLD.SelectedValue;
            this.SuggestedValue = CLD.GetSuggestedValue();
            this.hasDetailErrors = CLD.hasDetailErrors;

            if (this.hasDetailErrors)
            {
                this.errorTextBox.Text = CLD.GetErrorText();
            }
            else
            {
                // The error panel is anchored to the bottom. Without errors, the details panel
                // takes over its space.
                this.detailsPanel.Height += this.errorPanel.Height;
            }

            // A null original value shows as an empty box rather than throwing on ToString.
            if (CLD.OriginalValue != null)
                this.ProjectValueTextBox.Text = CLD.OriginalValue.ToString();
            else
                this.ProjectValueTextBox.Text = string.Empty;

            // A selection with a null value means the user rejected the change. A non-null value
            // means they accepted it.
            if (this.UserMadeSelection)
            {
                if (this.SelectedValue != null)
                    this.acceptCheckBox.Checked = true;
                else
                {
                    // Both reject boxes are ticked, so the rejection shows whichever layout is
                    // chosen below.
                    this.rejectCheckBox.Checked = true;
                    this.rejectChangesCheckBox.Checked = true;
                }
            }

            // New tasks show a single collapsed line with no toggle. The name moves into the
            // toggle's place. The collapse hides the error panel, so errors must be shown again
            // after it.
            if (simpleNewTasks && task.isNew)
            {
                // This branch is checked first, so a new task stays in simple view even with
                // errors, conflicts or several suggestions.
                this.simpleView = true;
                plusMinusTreeControl_ToggleExpansionEvent(false);
                this.plusMinusTreeControl.Visible = false;
                this.nameLabel.Location = new Point(this.plusMinusTreeControl.Location.X, this.nameLabel.Location.Y);
                if (this.hasDetailErrors)
                {
                    this.errorPanel.Visible = true;
                    // With the designer layout the collapsed height 39 grows by the error panel's
                    // 47 to 86. The bottom-anchored panel sits in the added space.
                    this.Height += this.errorPanel.Height;
                }
            }
            else if (this.hasDetailErrors || CLD.hasConflicts || CLD.SuggestedList.Count > 1)
            {
                // Reached when there are errors, conflicts or more than one suggestion, for a task
                // that isn't shown in the single-line layout.
                this.simpleView = false;
                // The grid gets its inputs before the toggle below, because the expanded branch
                // measures the grid's rows through GetGridHeight.
                this.transactionDetailGridControl1.SetInputs(task, propertyname, this.CLD);
                // Only the grid raises this event, so only grid mode subscribes to it.
                this.transactionDetailGridControl1.ClearSelectionEvent += new TransactionDetailGridControl.ClearSelectionEventHandler(transactionDetailGridControl1_ClearSelectionEvent);
                // Grid view always opens expanded, whatever showDetails says.
                plusMinusTreeControl_ToggleExpansionEvent(true);
            }
            else
            {
                this.simpleView = true;
                // In simple view the caller's showDetails decides whether the panel starts open.
                this.plusMinusTreeControl_ToggleExpansionEvent(showDetails);

                // A task delete takes priority over a resource delete when both flags are set.
                if (CLD.IsDeleteTask)
                {
                    this.nameLabel.Text = "Delete task";
                }
                else if (CLD.IsDeleteResource)
                {
                    this.nameLabel.Text = "Delete resource";
                }

                // Each matching detail takes the next entry of SuggestedList, GetSender and
                // GetSent. These lists are assumed to follow the order of the details walked here.
                // When several details match, the last one written stays on screen.
                int suggestionCounter = 0;
                foreach (LPSTransaction ltms in CLD.Transactions)
                {
                    foreach (ServerTransactionDetail std in ltms.transaction_data.details)
                    {
                        // Only details with these statuses count as suggestions.
                        if (std.status == TD_STATUS.PENDING || std.status == TD_STATUS.ERROR || std.status == TD_STATUS.ORPHAN)
                        {
                            // New tasks take every detail. Existing ones take only details for the
                            // task's original unique ID.
                            if (task.isNew
                                || (int)std.unique_task_id == task.GetOriginalUniqueID())
                            {
                                if (std.property.Equals(propertyname))
                                {
                                    fromLabel.Text = "From: " + CLD.GetSender(suggestionCounter);
                                    sentLabel.Text = "Date/Time: " + CLD.GetSent(suggestionCounter);
                                    // Note fields hold DMPTaskNote, and only the added text is
                                    // shown.
                                    if (this.propertyname.Equals("TaskNotes") || this.propertyname.Equals("ResourceNotes"))
                                    {
                                        // The cast throws if a note property's suggestion is not a
                                        // DMPTaskNote.
                                        suggestedValueTextBox.Text = ((DMPTaskNote)CLD.SuggestedList[suggestionCounter]).AddedText;
                                        suggestedValueMinimizedTextBox.Text = ((DMPTaskNote)CLD.SuggestedList[suggestionCounter]).AddedText;
                                    }
                                    else
                                    {
                                        suggestedValueTextBox.Text = CLD.SuggestedList[suggestionCounter].ToString();
                                        suggestedValueMinimizedTextBox.Text = CLD.SuggestedList[suggestionCounter].ToString();
                                    }

                                    // The counter moves only on a match, so details for other
                                    // tasks or properties use up no list entries.
                                    suggestionCounter++;
                                }
                            }
                        }
                    }
                }
            }

            // Runs last so the colours match the restored choice.
            AnalyzeTransactions();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base runs first, so Load subscribers see the control before the column widths
            // are frozen.
            base.OnLoad(e);
            try
            {
                // The designer sizes columns with Fill. Turning auto-size off after load keeps the
                // widths Fill computed. Failures are logged so that loading goes on.
                if (!this.simpleView)
                {
                    for (int i = 0; i < this.transactionDetailGridControl1.Columns.Count; i++)
                    {
                        this.transactionDetailGridControl1.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        /// <summary>
        /// Clearing the grid selection must untick "reject all" so the two don't disagree.
        /// </summary>
        private void transactionDetailGridControl1_ClearSelectionEvent()
        {
            this.rejectChangesCheckBox.Checked = false;
            // Recolours, because the rejection the tick stood for may have been cleared.
            this.AnalyzeTransactions();
        }

        /// <summary>
        /// The constructor also calls this directly. Collapsed height with the designer layout is
        /// 29 + 10 = 39.
        /// </summary>
        private void plusMinusTreeControl_ToggleExpansionEvent(bool Expanded)
        {
            // Stored before any return path, so accept sees the new state even when the tree
            // control already matched.
            this.expanded = Expanded;
            // The tree control is written only when it differs. This matters when the constructor
            // calls this handler directly instead of a click.
            if (this.plusMinusTreeControl.Expanded != Expanded)
                this.plusMinusTreeControl.Expanded = Expanded;

            if (!Expanded)
            {
                this.Height = this.simpleDetailsPanel.Top + this.topMargin;
                this.detailsPanel.Visible = false;
                this.simpleDetailsPanel.Visible = false;
                this.errorPanel.Visible = false;

                // When collapsed, the header shows the chosen or suggested value in place of the
                // project value, if there is one to show.
                if ((UserMadeSelection || task.isNew) && this.ValueToShow != null)
                {
                    // Note values show only their added text, as in the constructor.
                    if (this.ValueToShow is DMPTaskNote)
                        this.suggestedValueMinimizedTextBox.Text = ((DMPTaskNote)this.ValueToShow).AddedText;
                    else
                        this.suggestedValueMinimizedTextBox.Text = ValueToShow.ToString();

                    this.suggestedValueMinimizedLabel.Visible = true;
                    this.suggestedValueMinimizedTextBox.Visible = true;
                    this.currentValueLabel.Visible = false;
                    this.ProjectValueTextBox.Visible = false;
                }
            }
            else
            {
                this.currentValueLabel.Visible = true;
                this.ProjectValueTextBox.Visible = true;
                this.suggestedValueMinimizedLabel.Visible = false;
                this.suggestedValueMinimizedTextBox.Visible = false;

                // The error panel's visibility follows the error flag on every expand, because
                // collapsing always hides it.
                if (this.hasDetailErrors)
                {
                    this.errorPanel.Visible = true;
                }
                else
                {
                    this.errorPanel.Visible = false;
                }

                if (simpleView)
                {
                    this.simpleDetailsPanel.Visible = true;
                    this.detailsPanel.Visible = false;
                    // With the designer layout this is 29 + 53 + 6 = 88.
                    this.Height = this.simpleDetailsPanel.Bottom + this.bottomMargin;
                }
                else
                {
                    this.detailsPanel.Visible = true;
                    this.simpleDetailsPanel.Visible = false;
                    // With the GetGridHeight example of 97, this gives 28 + 97 + 6 = 131.
                    this.Height = this.detailsPanel.Location.Y + this.GetGridHeight() + this.bottomMargin;
                }

                // The error panel is bottom-anchored, so adding its height places it under the
                // details.
                if (this.hasDetailErrors)
                {
                    // For simple view with errors, 88 + 47 gives 135.
                    this.Height += this.errorPanel.Height;
                }
            }
        }

        /// <summary>
        /// Click fires after the box has toggled, so Checked is already the new state. Setting
        /// Checked in code does not raise Click, which keeps accept, reject and clear from
        /// re-entering here.
        /// </summary>
        private void acceptCheckBox_Click(object sender, EventArgs e)
        {
            if (this.acceptCheckBox.Checked)
                this.accept();
            else
                this.clear();
        }

        /// <summary>
        /// Same pattern as the Accept box: ticked rejects, and unticked clears the choice.
        /// </summary>
        private void rejectCheckBox_Click(object sender, EventArgs e)
        {
            if (this.rejectCheckBox.Checked)
                this.reject();
            else
                this.clear();
        }

        /// <summary>
        /// Only the grid layout shows this box. Unticking it clears the grid's selection as well.
        /// </summary>
        private void rejectChangesCheckBox_Click(object sender, EventArgs e)
        {
            if (this.rejectChangesCheckBox.Checked)
                this.reject();
            else
                this.clear();
        }

        /// <summary>
        /// This is the only place the choice is written back to CLD. Simple view writes this
        /// control's fields, and grid view writes the grid's.
        /// </summary>
        public void Done()
        {
            // With no change recorded there is nothing to write.
            if (this.CLD == null)
                return;

            if (this.simpleView)
            {
                // In simple view a cleared choice writes null and false, so the descriptor also
                // loses any earlier choice.
                this.CLD.SelectedValue = this.SelectedValue;
                this.CLD.UserMadeSelection = this.UserMadeSelection;
            }
            else
            {
                // In grid view this control's own fields are ignored, even though accept, reject
                // and clear ran through them.
                this.CLD.SelectedValue = this.transactionDetailGridControl1.SelectedValue;
                this.CLD.UserMadeSelection = this.transactionDetailGridControl1.UserMadeSelection;
            }
        }

        /// <summary>
        /// Takes the same path as ticking the box.
        /// </summary>
        public void Accept()
        {
            this.accept();
        }

        /// <summary>
        /// Takes the same path as ticking Reject. In grid view it rejects every suggestion in the
        /// grid.
        /// </summary>
        public void Reject()
        {
            this.reject();
        }

        /// <summary>
        /// Takes the same path as unticking a box and removes any choice.
        /// </summary>
        public void Clear()
        {
            this.clear();
        }

        /// <summary>
        /// In simple view this takes SuggestedList[0], so it needs at least one suggestion.
        /// </summary>
        private void accept()
        {
            // Expanded shows the project value in the header line, and collapsed shows the
            // suggested one.
            if (this.expanded)
            {
                this.currentValueLabel.Visible = true;
                this.ProjectValueTextBox.Visible = true;
                this.suggestedValueMinimizedLabel.Visible = false;
                this.suggestedValueMinimizedTextBox.Visible = false;
            }
            else
            {
                this.suggestedValueMinimizedLabel.Visible = true;
                this.suggestedValueMinimizedTextBox.Visible = true;
                this.currentValueLabel.Visible = false;
                this.ProjectValueTextBox.Visible = false;
            }

            if (this.simpleView)
            {
                // Always the first suggestion. A new task kept in simple view may have several,
                // and the rest are ignored here.
                this.SelectedValue = CLD.SuggestedList[0];
                this.UserMadeSelection = true;
                // Ticking in code keeps the boxes right when a caller uses Accept instead of a
                // click. No Click event fires, so this does not loop.
                this.acceptCheckBox.Checked = true;
                this.rejectCheckBox.Checked = false;
            }
            else
            {
                this.rejectChangesCheckBox.Checked = false;
                // The grid keeps its own selection. This control's SelectedValue and
                // UserMadeSelection stay as loaded.
                this.transactionDetailGridControl1.Accept();
            }

            this.AnalyzeTransactions();
            // Repaints at once, so the new colours and header show straight away.
            this.Refresh();
        }

        private void reject()
        {
            // For a new task the header keeps the suggested value.
            if (!this.task.isNew)
            {
                this.currentValueLabel.Visible = true;
                this.ProjectValueTextBox.Visible = true;
                this.suggestedValueMinimizedLabel.Visible = false;
                this.suggestedValueMinimizedTextBox.Visible = false;
            }

            if (this.simpleView)
            {
                this.UserMadeSelection = true;
                // Null together with UserMadeSelection marks a rejection. See AnalyzeTransactions.
                this.SelectedValue = null;
                this.acceptCheckBox.Checked = false;
                this.rejectCheckBox.Checked = true;
            }
            else
            {
                this.rejectChangesCheckBox.Checked = true;
                // The grid records the rejection. Done later reads it from there.
                this.transactionDetailGridControl1.Reject();
            }

            this.AnalyzeTransactions();
            this.Refresh();
        }

        private void clear()
        {
            if (!this.task.isNew)
            {
                this.currentValueLabel.Visible = true;
                this.ProjectValueTextBox.Visible = true;
                this.suggestedValueMinimizedLabel.Visible = false;
                this.suggestedValueMinimizedTextBox.Visible = false;
            }

            if (this.simpleView)
            {
                this.acceptCheckBox.Checked = false;
                this.rejectCheckBox.Checked = false;
                // Both fields are reset. Done then writes null and false, and AnalyzeTransactions
                // shows the neutral colour.
                this.SelectedValue = null;
                this.UserMadeSelection = false;
            }
            else
            {
                this.rejectChangesCheckBox.Checked = false;
                this.transactionDetailGridControl1.Clear();
            }

            this.AnalyzeTransactions();
            this.Refresh();
        }

        /// <summary>
        /// Colours the suggestion boxes. Errors override everything, then accepted, rejected and
        /// neutral follow in that order. Only this control's fields are read, and in grid view
        /// these keep the values loaded from CLD.
        /// </summary>
        private void AnalyzeTransactions()
        {
            if (this.CLD == null)
                return;

            // The error flag is checked first, so an accepted or rejected field with errors still
            // shows the error colour.
            if (this.hasDetailErrors)
            {
                this.suggestedValueTextBox.BackColor = DashBoard.Properties.Settings.Default.ColorErrorTransaction;
                this.suggestedValueMinimizedTextBox.BackColor = DashBoard.Properties.Settings.Default.ColorErrorTransaction;
            }
            else if (this.UserMadeSelection)
            {
                // A null selection with UserMadeSelection set is the rejection marker that reject
                // writes.
                if (this.SelectedValue != null)
                {
                    this.suggestedValueTextBox.BackColor = DashBoard.Properties.Settings.Default.ColorAcceptedTransaction;
                    this.suggestedValueMinimizedTextBox.BackColor = DashBoard.Properties.Settings.Default.ColorAcceptedTransaction;
                }
                else
                {
                    this.suggestedValueTextBox.BackColor = DashBoard.Properties.Settings.Default.ColorRejectedTransaction;
                    this.suggestedValueMinimizedTextBox.BackColor = DashBoard.Properties.Settings.Default.ColorRejectedTransaction;
                }
            }
            else
            {
                this.suggestedValueTextBox.BackColor = DashBoard.Properties.Settings.Default.ColorNeutral;
                this.suggestedValueMinimizedTextBox.BackColor = DashBoard.Properties.Settings.Default.ColorNeutral;
            }
        }

        /// <summary>
        /// Height from the details panel's top to below the last row. Example: grid top 24, header
        /// 23 and two rows of 22 give 24 + 23 + 24 + 24 + 2 = 97.
        /// </summary>
        private int GetGridHeight()
        {
            // Starts at the grid's offset inside the details panel, 24 in the designer layout, so
            // the result is measured from the panel's top.
            int height = this.transactionDetailGridControl1.Top;

            height += this.transactionDetailGridControl1.ColumnHeadersHeight;

            foreach (DataGridViewRow dgvr in this.transactionDetailGridControl1.Rows)
            {
                // Each row adds 2 pixels beyond its own height. The return adds 2 more after the
                // last row.
                height += (dgvr.Height + 2);
            }

            return height + 2;
        } 
    
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns the tooltip, so disposing it releases the tooltip too.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The height arithmetic above relies on these values: simpleDetailsPanel
        /// at y 29 with height 53, detailsPanel at y 28, the grid at y 24 inside it, and the error
        /// panel 47 high and anchored to the bottom. Changing them changes every computed height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ProjectValueTextBox = new System.Windows.Forms.TextBox();
            this.currentValueLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.rejectChangesLabel = new System.Windows.Forms.Label();
            this.detailLabel = new System.Windows.Forms.Label();
            this.rejectChangesCheckBox = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.simpleDetailsPanel = new System.Windows.Forms.Panel();
            this.sentLabel = new System.Windows.Forms.Label();
            this.rejectCheckBox = new System.Windows.Forms.CheckBox();
            this.acceptCheckBox = new System.Windows.Forms.CheckBox();
            this.fromLabel = new System.Windows.Forms.Label();
            this.suggestedValueTextBox = new System.Windows.Forms.TextBox();
            this.suggestedLabel = new System.Windows.Forms.Label();
            this.suggestedValueMinimizedTextBox = new System.Windows.Forms.TextBox();
            this.suggestedValueMinimizedLabel = new System.Windows.Forms.Label();
            this.errorPanel = new System.Windows.Forms.Panel();
            this.errorLabel = new System.Windows.Forms.Label();
            this.errorTextBox = new System.Windows.Forms.TextBox();
            this.plusMinusTreeControl = new DashBoard.PlusMinusTreeControl();
            this.transactionDetailGridControl1 = new DashBoard.TransactionDetailGridControl();
            this.detailsPanel.SuspendLayout();
            this.simpleDetailsPanel.SuspendLayout();
            this.errorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transactionDetailGridControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // ProjectValueTextBox
            // 
            this.ProjectValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProjectValueTextBox.Location = new System.Drawing.Point(355, 3);
            this.ProjectValueTextBox.Name = "ProjectValueTextBox";
            this.ProjectValueTextBox.ReadOnly = true;
            this.ProjectValueTextBox.Size = new System.Drawing.Size(238, 20);
            this.ProjectValueTextBox.TabIndex = 12;
            this.ProjectValueTextBox.Text = "50%";
            // 
            // currentValueLabel
            // 
            this.currentValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentValueLabel.Location = new System.Drawing.Point(246, 6);
            this.currentValueLabel.Name = "currentValueLabel";
            this.currentValueLabel.Size = new System.Drawing.Size(103, 13);
            this.currentValueLabel.TabIndex = 11;
            this.currentValueLabel.Text = "Current value:";
            this.currentValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoEllipsis = true;
            this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameLabel.Location = new System.Drawing.Point(23, 6);
            this.nameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(220, 13);
            this.nameLabel.TabIndex = 10;
            this.nameLabel.Text = "% Complete";
            // 
            // detailsPanel
            // 
            this.detailsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.detailsPanel.Controls.Add(this.rejectChangesLabel);
            this.detailsPanel.Controls.Add(this.detailLabel);
            this.detailsPanel.Controls.Add(this.rejectChangesCheckBox);
            this.detailsPanel.Controls.Add(this.transactionDetailGridControl1);
            this.detailsPanel.Location = new System.Drawing.Point(3, 28);
            this.detailsPanel.Name = "detailsPanel";
            this.detailsPanel.Size = new System.Drawing.Size(594, 54);
            this.detailsPanel.TabIndex = 13;
            // 
            // rejectChangesLabel
            // 
            this.rejectChangesLabel.AutoSize = true;
            this.rejectChangesLabel.Location = new System.Drawing.Point(277, 7);
            this.rejectChangesLabel.Name = "rejectChangesLabel";
            this.rejectChangesLabel.Size = new System.Drawing.Size(106, 13);
            this.rejectChangesLabel.TabIndex = 22;
            this.rejectChangesLabel.Text = "Please select one, or";
            // 
            // detailLabel
            // 
            this.detailLabel.AutoSize = true;
            this.detailLabel.Location = new System.Drawing.Point(7, 7);
            this.detailLabel.Name = "detailLabel";
            this.detailLabel.Size = new System.Drawing.Size(261, 13);
            this.detailLabel.TabIndex = 20;
            this.detailLabel.Text = "There are conflicts in the suggestions for this property.";
            // 
            // rejectChangesCheckBox
            // 
            this.rejectChangesCheckBox.AutoSize = true;
            this.rejectChangesCheckBox.Location = new System.Drawing.Point(391, 6);
            this.rejectChangesCheckBox.Name = "rejectChangesCheckBox";
            this.rejectChangesCheckBox.Size = new System.Drawing.Size(127, 17);
            this.rejectChangesCheckBox.TabIndex = 21;
            this.rejectChangesCheckBox.Text = "reject all suggestions.";
            this.rejectChangesCheckBox.UseVisualStyleBackColor = true;
            this.rejectChangesCheckBox.Click += new System.EventHandler(this.rejectChangesCheckBox_Click);
            // 
            // simpleDetailsPanel
            // 
            this.simpleDetailsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleDetailsPanel.Controls.Add(this.sentLabel);
            this.simpleDetailsPanel.Controls.Add(this.rejectCheckBox);
            this.simpleDetailsPanel.Controls.Add(this.acceptCheckBox);
            this.simpleDetailsPanel.Controls.Add(this.fromLabel);
            this.simpleDetailsPanel.Controls.Add(this.suggestedValueTextBox);
            this.simpleDetailsPanel.Controls.Add(this.suggestedLabel);
            this.simpleDetailsPanel.Location = new System.Drawing.Point(3, 29);
            this.simpleDetailsPanel.Name = "simpleDetailsPanel";
            this.simpleDetailsPanel.Size = new System.Drawing.Size(594, 53);
            this.simpleDetailsPanel.TabIndex = 19;
            // 
            // sentLabel
            // 
            this.sentLabel.AutoSize = true;
            this.sentLabel.Location = new System.Drawing.Point(7, 31);
            this.sentLabel.Name = "sentLabel";
            this.sentLabel.Size = new System.Drawing.Size(61, 13);
            this.sentLabel.TabIndex = 24;
            this.sentLabel.Text = "Date/Time:";
            // 
            // rejectCheckBox
            // 
            this.rejectCheckBox.AutoSize = true;
            this.rejectCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rejectCheckBox.Location = new System.Drawing.Point(375, 30);
            this.rejectCheckBox.Name = "rejectCheckBox";
            this.rejectCheckBox.Size = new System.Drawing.Size(57, 17);
            this.rejectCheckBox.TabIndex = 23;
            this.rejectCheckBox.Text = "Reject";
            this.rejectCheckBox.UseVisualStyleBackColor = true;
            this.rejectCheckBox.Click += new System.EventHandler(this.rejectCheckBox_Click);
            // 
            // acceptCheckBox
            // 
            this.acceptCheckBox.AutoSize = true;
            this.acceptCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.acceptCheckBox.Location = new System.Drawing.Point(303, 30);
            this.acceptCheckBox.Name = "acceptCheckBox";
            this.acceptCheckBox.Size = new System.Drawing.Size(60, 17);
            this.acceptCheckBox.TabIndex = 22;
            this.acceptCheckBox.Text = "Accept";
            this.acceptCheckBox.UseVisualStyleBackColor = true;
            this.acceptCheckBox.Click += new System.EventHandler(this.acceptCheckBox_Click);
            // 
            // fromLabel
            // 
            this.fromLabel.AutoEllipsis = true;
            this.fromLabel.Location = new System.Drawing.Point(7, 7);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(181, 17);
            this.fromLabel.TabIndex = 21;
            this.fromLabel.Text = "From:";
            // 
            // suggestedValueTextBox
            // 
            this.suggestedValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.suggestedValueTextBox.Location = new System.Drawing.Point(352, 4);
            this.suggestedValueTextBox.Name = "suggestedValueTextBox";
            this.suggestedValueTextBox.ReadOnly = true;
            this.suggestedValueTextBox.Size = new System.Drawing.Size(238, 20);
            this.suggestedValueTextBox.TabIndex = 20;
            this.suggestedValueTextBox.Text = "50%";
            // 
            // suggestedLabel
            // 
            this.suggestedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.suggestedLabel.Location = new System.Drawing.Point(240, 7);
            this.suggestedLabel.Name = "suggestedLabel";
            this.suggestedLabel.Size = new System.Drawing.Size(106, 13);
            this.suggestedLabel.TabIndex = 19;
            this.suggestedLabel.Text = "Suggested value:";
            this.suggestedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // suggestedValueMinimizedTextBox
            // 
            this.suggestedValueMinimizedTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.suggestedValueMinimizedTextBox.Location = new System.Drawing.Point(355, 3);
            this.suggestedValueMinimizedTextBox.Name = "suggestedValueMinimizedTextBox";
            this.suggestedValueMinimizedTextBox.ReadOnly = true;
            this.suggestedValueMinimizedTextBox.Size = new System.Drawing.Size(238, 20);
            this.suggestedValueMinimizedTextBox.TabIndex = 22;
            this.suggestedValueMinimizedTextBox.Text = "50%";
            this.suggestedValueMinimizedTextBox.Visible = false;
            // 
            // suggestedValueMinimizedLabel
            // 
            this.suggestedValueMinimizedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.suggestedValueMinimizedLabel.Location = new System.Drawing.Point(249, 6);
            this.suggestedValueMinimizedLabel.Name = "suggestedValueMinimizedLabel";
            this.suggestedValueMinimizedLabel.Size = new System.Drawing.Size(100, 13);
            this.suggestedValueMinimizedLabel.TabIndex = 21;
            this.suggestedValueMinimizedLabel.Text = "Suggested value:";
            this.suggestedValueMinimizedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.suggestedValueMinimizedLabel.Visible = false;
            // 
            // errorPanel
            // 
            this.errorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.errorPanel.Controls.Add(this.errorLabel);
            this.errorPanel.Controls.Add(this.errorTextBox);
            this.errorPanel.Location = new System.Drawing.Point(3, 88);
            this.errorPanel.Name = "errorPanel";
            this.errorPanel.Size = new System.Drawing.Size(594, 47);
            this.errorPanel.TabIndex = 23;
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.errorLabel.Location = new System.Drawing.Point(7, 6);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(32, 13);
            this.errorLabel.TabIndex = 26;
            this.errorLabel.Text = "Error:";
            // 
            // errorTextBox
            // 
            this.errorTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.errorTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.errorTextBox.ForeColor = System.Drawing.Color.DarkRed;
            this.errorTextBox.Location = new System.Drawing.Point(45, 3);
            this.errorTextBox.Multiline = true;
            this.errorTextBox.Name = "errorTextBox";
            this.errorTextBox.ReadOnly = true;
            this.errorTextBox.Size = new System.Drawing.Size(545, 38);
            this.errorTextBox.TabIndex = 25;
            // 
            // plusMinusTreeControl
            // 
            this.plusMinusTreeControl.Expanded = true;
            this.plusMinusTreeControl.Location = new System.Drawing.Point(10, 9);
            this.plusMinusTreeControl.Margin = new System.Windows.Forms.Padding(0);
            this.plusMinusTreeControl.Name = "plusMinusTreeControl";
            this.plusMinusTreeControl.Size = new System.Drawing.Size(10, 10);
            this.plusMinusTreeControl.TabIndex = 8;
            this.plusMinusTreeControl.ToggleExpansionEvent += new DashBoard.PlusMinusTreeControl.ToggledExpansionEventHandler(this.plusMinusTreeControl_ToggleExpansionEvent);
            // 
            // transactionDetailGridControl1
            // 
            this.transactionDetailGridControl1.AllowRowMove = false;
            this.transactionDetailGridControl1.AllowSelection = true;
            this.transactionDetailGridControl1.AllowUserToAddRows = false;
            this.transactionDetailGridControl1.AllowUserToDeleteRows = false;
            this.transactionDetailGridControl1.AllowUserToOrderColumns = true;
            this.transactionDetailGridControl1.AllowUserToResizeRows = false;
            this.transactionDetailGridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.transactionDetailGridControl1.AutoFilterEnable = false;
            this.transactionDetailGridControl1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.transactionDetailGridControl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.transactionDetailGridControl1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.transactionDetailGridControl1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.transactionDetailGridControl1.Location = new System.Drawing.Point(0, 24);
            this.transactionDetailGridControl1.MultiSelect = false;
            this.transactionDetailGridControl1.Name = "transactionDetailGridControl1";
            this.transactionDetailGridControl1.RowHeadersVisible = false;
            this.transactionDetailGridControl1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.transactionDetailGridControl1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.transactionDetailGridControl1.ShowCellToolTips = false;
            this.transactionDetailGridControl1.Size = new System.Drawing.Size(594, 31);
            this.transactionDetailGridControl1.TabIndex = 10;
            this.transactionDetailGridControl1.VirtualMode = true;
            // 
            // TransactionFieldControl
            // 
            this.Controls.Add(this.simpleDetailsPanel);
            this.Controls.Add(this.ProjectValueTextBox);
            this.Controls.Add(this.plusMinusTreeControl);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.suggestedValueMinimizedTextBox);
            this.Controls.Add(this.errorPanel);
            this.Controls.Add(this.detailsPanel);
            this.Controls.Add(this.suggestedValueMinimizedLabel);
            this.Controls.Add(this.currentValueLabel);
            this.Name = "TransactionFieldControl";
            this.Size = new System.Drawing.Size(600, 141);
            this.detailsPanel.ResumeLayout(false);
            this.detailsPanel.PerformLayout();
            this.simpleDetailsPanel.ResumeLayout(false);
            this.simpleDetailsPanel.PerformLayout();
            this.errorPanel.ResumeLayout(false);
            this.errorPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.transactionDetailGridControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }  
    }
}
