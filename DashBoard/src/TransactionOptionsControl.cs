/*
 * Lets the user choose which outstanding suggestions are highlighted and for how long, and holds
 * that choice in a ProjectTransactionHelper. Initialize copies that object's values into the
 * widgets, turning stored minutes into day and hour spinners. User edits run handlers that keep
 * dependent widgets in step and then call SomethingChanged. When changes are applied,
 * UpdateSettings copies every widget back into Settings as minutes and TransactionOptionsChanged
 * is raised. The default and factory buttons change Settings through its own methods and then call
 * Initialize, which redraws the widgets from it.
 */
using ObraRo;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
  public class TransactionOptionsControl : SetupBaseControl
  {
    /// <summary>
    /// Carries no data of its own: by the time it is raised, UpdateSettings has already written the
    /// choices into Settings, so listeners read them from there.
    /// </summary>
    public event EventHandler TransactionOptionsChanged;

    /// <summary>
    /// Starts as a fresh helper and is replaced by whatever object is passed to Initialize, so
    /// UpdateSettings writes into the object handed in last.
    /// </summary>
    public ProjectTransactionHelper Settings = new ProjectTransactionHelper();

    #region Event Handlers

    /// <summary>
    /// Method <c>OnApplyChangesEvent</c> sets the selection criteria on the <c>Settings</c> object held in this
    /// control and alerts the parent control that changes have been made.
    /// See also: <ctype>ProjectTransactionHelper</ctype>
    /// </summary>
    protected override void OnApplyChangesEvent()
    {
      // Settings is refreshed before listeners are told, so they read the values now shown.
      UpdateSettings();
      // The event is null when nothing has subscribed, so raising it without this check would
      // throw.
      if (TransactionOptionsChanged != null)
      {
        TransactionOptionsChanged(this, new EventArgs());
      }
      base.OnApplyChangesEvent();
    }

    /// <summary>
    /// Reads every widget whether or not it is enabled, so with "Do not highlight" chosen the
    /// disabled detail options are still stored as they stand.
    /// </summary>
    private void UpdateSettings()
    {
      // Any state other than All or My is saved as NONE.
      if (HighlightAllRadioButton.Checked)
      {
        Settings.ShowTransactions = ProjectTransactionHelper.SHOWTRANSACTIONS.ALL;
      }
      else if (HighlightMyRadioButton.Checked)
      {
        Settings.ShowTransactions = ProjectTransactionHelper.SHOWTRANSACTIONS.MINE;
      }
      else
      {
        Settings.ShowTransactions = ProjectTransactionHelper.SHOWTRANSACTIONS.NONE;
      }

      Settings.ShowErrorChanges = ErrorsCheckbox.Checked;
      Settings.ShowOrphanChanges = OrphansCheckbox.Checked;
      Settings.ShowAcceptedChanges = showAcceptedChangesCheckBox.Checked;
      Settings.ShowRejectedChanges = showRejectedChangesCheckBox.Checked;
      Settings.ShowChangedChanges = showEditedChangesCheckBox.Checked;
      // Spinner values are stored as minutes (1440 per day, 60 per hour). Accepted and rejected
      // ages are whole days, 1 to 30, so 1440 to 43200 minutes.
      Settings.MaxShowAcceptedChangeAge = showAcceptedDaysNumericUpDown.Value * 1440;
      // Same days-to-minutes rule as the accepted age, for example 7 days gives 10080 minutes.
      Settings.MaxShowRejectedChangeAge = showRejectedDaysNumericUpDown.Value * 1440;
      // Edited age combines both spinners. For example, 2 days 5 hours gives 5*60 + 2*1440 = 3180
      // minutes. Both at zero gives 0, but the spinner handlers uncheck the edited box when that
      // happens.
      Settings.MaxShowChangedChangeAge = showEditedHoursNumericUpDown.Value * 60 + showEditedDaysNumericUpDown1.Value * 1440;
      // The two value radio buttons share a group, so false here means "Show current" is the one
      // checked.
      Settings.ShowSuggestedValue = showSuggestedValuesRadioButton.Checked;
    }

    /// <summary>
    /// Method <c>Highlight_CheckedChanged</c> handles "auto-enabling" widgets that are dependent upon the "Enabled" state of other widgets. It then alerts the parent control that the state of the child widgets has changed.
    /// This method is used as an event handler subscribed in <c>InitalizeComponent</c>
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Highlight_CheckedChanged(object sender, EventArgs e)
    {
      // Also wired to the "Show suggested" radio button, so switching value mode re-runs the
      // enabling as well. Switching between two radio buttons raises CheckedChanged on both, so
      // SomethingChanged can run twice for one click.
      UpdateCheckboxes();

      SomethingChanged();
    }

    /// <summary>
    /// Method <c>UpdateCheckBoxes</c> enables/disables a widget based upon the "Enabled" state of another widget.
    /// </summary>
    private void UpdateCheckboxes()
    {
      // Only "Do not highlight" disables the detail options. Disabling the group box also disables
      // its two radio buttons.
      bool enable = !HighlightNoneRadioButton.Checked;

      ErrorsCheckbox.Enabled = enable;
      OrphansCheckbox.Enabled = enable;
      showAcceptedChangesCheckBox.Enabled = enable;
      showAcceptedDaysNumericUpDown.Enabled = enable;
      showAcceptedDaysLabel.Enabled = enable;
      showRejectedChangesCheckBox.Enabled = enable;
      showRejectedDaysNumericUpDown.Enabled = enable;
      showRejectedDaysLabel.Enabled = enable;
      showEditedChangesCheckBox.Enabled = enable;
      showEditedHoursNumericUpDown.Enabled = enable;
      showEditedDaysNumericUpDown1.Enabled = enable;
      showEditedHoursLabel.Enabled = enable;
      showEditedDaysLabel.Enabled = enable;
      suggestionValuesGroupBox.Enabled = enable;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Loads the controls from the given settings and keeps that object as Settings. Setting each
    /// Checked or Value runs the change handlers wired in InitializeComponent, as if the user had
    /// edited it.
    /// </summary>
    internal void Initialize(ProjectTransactionHelper settings)
    {
      // Each assignment below that changes a radio button fires Highlight_CheckedChanged, so the
      // enabled state and SomethingChanged follow as if the user had clicked.
      switch (settings.ShowTransactions)
      {
        case ProjectTransactionHelper.SHOWTRANSACTIONS.ALL:
          HighlightAllRadioButton.Checked = true;
          break;
        case ProjectTransactionHelper.SHOWTRANSACTIONS.MINE:
          HighlightMyRadioButton.Checked = true;
          break;
        case ProjectTransactionHelper.SHOWTRANSACTIONS.NONE:
          HighlightNoneRadioButton.Checked = true;
          break;
        // An unrecognised mode falls back to highlighting all suggestions.
        default:
          HighlightAllRadioButton.Checked = true;
          break;
      }
      Settings = settings;

      ErrorsCheckbox.Checked = settings.ShowErrorChanges;
      OrphansCheckbox.Checked = settings.ShowOrphanChanges;
      showAcceptedChangesCheckBox.Checked = settings.ShowAcceptedChanges;
      showRejectedChangesCheckBox.Checked = settings.ShowRejectedChanges;
      // If both edited spinners are zero at this moment, checking the box fires its handler, which
      // refills hours from the default. The spinner reload below then overwrites that value.
      showEditedChangesCheckBox.Checked = settings.ShowChangedChanges;

      // This runs before the edited spinners are reloaded below, so it tests the values they held
      // before this call. Reloading them fires showEditedChangesNumericUpDown_ValueChanged, which
      // unchecks the box again if both end at zero.
      if (showEditedDaysNumericUpDown1.Value == 0 && showEditedHoursNumericUpDown.Value == 0)
      {
        showEditedChangesCheckBox.Checked = false;
      }
      // The accepted and rejected spinners accept 1 to 30 days. A stored age below 1440 or above
      // 30 days makes this assignment throw.
      showAcceptedDaysNumericUpDown.Value = settings.MaxShowAcceptedChangeAge / 1440;
      showRejectedDaysNumericUpDown.Value = settings.MaxShowRejectedChangeAge / 1440;
      // The int cast drops part days. For example, 3180 minutes gives 2 days and (3180 - 2880) /
      // 60 = 5 hours. The remainder is under 1440 minutes, so hours stays within the spinner's
      // maximum of 23. Assigning a value outside a spinner's Minimum..Maximum throws
      // ArgumentOutOfRangeException.
      showEditedDaysNumericUpDown1.Value = (int)(settings.MaxShowChangedChangeAge / 1440);
      // Math.Max keeps hours at zero for a small negative age. For example, -100 minutes gives 0
      // days, and -100 / 60 truncates to -1, which becomes 0.
      showEditedHoursNumericUpDown.Value = Math.Max(0, (int)((settings.MaxShowChangedChangeAge - showEditedDaysNumericUpDown1.Value * 1440) / 60));
      // The spinner reload may have cleared the box on passing through zero, so it is checked
      // again here. For example, a stored 0 minutes with ShowChangedChanges true leaves the box
      // unchecked.
      if (settings.ShowChangedChanges && (showEditedDaysNumericUpDown1.Value != 0 || showEditedHoursNumericUpDown.Value != 0))
      {
        showEditedChangesCheckBox.Checked = true;
      }
      // Checking "Show suggested" also runs Highlight_CheckedChanged through its wiring, while
      // "Show current" only reaches SomethingChanged.
      if (settings.ShowSuggestedValue)
      {
        showSuggestedValuesRadioButton.Checked = true;
      }
      else
      {
        showCurrentValuesRadioButton.Checked = true;
      }
      // Called directly because setting an already-checked radio button raises no CheckedChanged.
      // Without this call the enabled state could disagree with the loaded mode.
      UpdateCheckboxes();
    }


    #endregion

    #region Event Handlers

    /// <summary>
    /// Shared forwarders, so every plain checkbox and spinner reports its change through the same
    /// SomethingChanged path.
    /// </summary>
    private void OnCheckedChanged(object sender, EventArgs e)
    {
      SomethingChanged();
    }
    private void OnValueChanged(object sender, EventArgs e)
    {
      SomethingChanged();
    }
    #endregion

    /// <summary>
    /// Method <c>SetDefaultButton_Click</c> makes the current query the default query to be used in Live
    /// Project in the future. It then uses the default setting to initialize itself.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SetDefaultButton_Click(object sender, EventArgs e)
    {
      // Takes the on-screen choices first, so the saved default is what the user sees rather than
      // the last applied selection.
      UpdateSettings();
      // Initialize then redraws from the same object, so the widgets match exactly what was saved
      // as the default.
      Settings.SetAsDefault();
      Initialize(Settings);
    }

    /// <summary>
    /// Method <c>UseDefaultButton_Click</c> uses the default query and initializes itself with the default values.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void UseDefaultButton_Click(object sender, EventArgs e)
    {
      // Settings replaces its own values, and Initialize then reloads every widget from it. A
      // stored age outside a spinner's range throws during that reload.
      Settings.UseDefault();
      Initialize(Settings);
    }

    /// <summary>
    /// <c>resetSelectionButton_Click</c> uses the factory query and initializes itself with the factory values.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void resetSelectionButton_Click(object sender, EventArgs e)
    {
      // Same reload path as UseDefaultButton_Click, starting from the factory values.
      Settings.UseFactory();
      Initialize(Settings);
    }

    private void showEditedChangesCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // If the box is checked while both spinners are zero, hours is refilled from the default. A
      // checked box therefore never stands for a zero age. The default, divided by 60, must not
      // exceed the spinner's 23-hour maximum.
      if (showEditedChangesCheckBox.Checked == true && showEditedDaysNumericUpDown1.Value == 0 && showEditedHoursNumericUpDown.Value == 0)
      {
        showEditedHoursNumericUpDown.Value = ProjectTransactionHelper.MaxShowChangedChangeAgeDefault / 60;
      }
      // A refill above also changes the hours spinner, which raises its own ValueChanged, so
      // SomethingChanged can run twice here.
      OnCheckedChanged(sender, e);
    }

    /// <summary>
    /// Wired to both the edited days and the edited hours spinner, so the zero test sees the
    /// combined age whichever one moved.
    /// </summary>
    private void showEditedChangesNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      // A zero total age means nothing edited would be outlined, so the box is cleared. Clearing
      // it does not refill the spinners, because that handler only acts when the box is checked.
      if (showEditedDaysNumericUpDown1.Value == 0 && showEditedHoursNumericUpDown.Value == 0)
      {
        showEditedChangesCheckBox.Checked = false;
      }
      OnValueChanged(sender, e);
    }

    /// <summary>
    /// <c>showSuggestedValuesRadioButton_Click</c> records that the user chose to show suggested values.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void showSuggestedValuesRadioButton_Click(object sender, EventArgs e)
    {
      // Click is raised by user input, not by setting Checked in code, so Initialize does not
      // count here.
      Statistics.Increment(Statistics.STATISTICS_FIELDS.DASHBOARD_SUGGESTION_TABSHOW_SUGGESTED);
    }

    /// <summary>
    /// Counts only user clicks on "Show current". Initialize setting Checked in code raises no
    /// Click.
    /// </summary>
    private void showCurrentValuesRadioButton_Click(object sender, EventArgs e)
    {
      Statistics.Increment(Statistics.STATISTICS_FIELDS.DASHBOARD_SUGGESTION_TABSHOW_CURRENT);
    }

    #region Designer
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Runs only on an explicit Dispose, not from a finalizer. The container owns toolTip1,
      // because the ToolTip was created with it.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Auto generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton HighlightNoneRadioButton;
    private System.Windows.Forms.RadioButton HighlightAllRadioButton;
    private System.Windows.Forms.RadioButton HighlightMyRadioButton;
    private System.Windows.Forms.TabControl tabControl1;
    public System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.CheckBox OrphansCheckbox;
    private System.Windows.Forms.CheckBox ErrorsCheckbox;
    /// <summary>
    /// Given its help file in InitializeComponent and its keyword and topic in the constructor.
    /// </summary>
    private System.Windows.Forms.HelpProvider helpProvider1;
    private System.Windows.Forms.CheckBox showEditedChangesCheckBox;
    private System.Windows.Forms.CheckBox showRejectedChangesCheckBox;
    private System.Windows.Forms.CheckBox showAcceptedChangesCheckBox;
    private System.Windows.Forms.NumericUpDown showAcceptedDaysNumericUpDown;
    private System.Windows.Forms.Label showAcceptedDaysLabel;
    private System.Windows.Forms.Label showEditedHoursLabel;
    /// <summary>
    /// The hours half of the edited age, from 0 to 23, starting at 8.
    /// </summary>
    private System.Windows.Forms.NumericUpDown showEditedHoursNumericUpDown;
    private System.Windows.Forms.Label showRejectedDaysLabel;
    private System.Windows.Forms.NumericUpDown showRejectedDaysNumericUpDown;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Button UseDefaultButton;
    private System.Windows.Forms.Button SetDefaultButton;
    private System.Windows.Forms.Button resetSelectionButton;
    /// <summary>
    /// The days half of the edited age. It ranges from 0 to 30, unlike the accepted and rejected
    /// spinners, which start at 1, so the edited total can reach zero.
    /// </summary>
    private System.Windows.Forms.NumericUpDown showEditedDaysNumericUpDown1;
    private System.Windows.Forms.Label showEditedDaysLabel;
    private System.Windows.Forms.GroupBox suggestionValuesGroupBox;
    private System.Windows.Forms.RadioButton showSuggestedValuesRadioButton;
    private System.Windows.Forms.RadioButton showCurrentValuesRadioButton;

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.showEditedDaysLabel = new System.Windows.Forms.Label();
      this.showEditedDaysNumericUpDown1 = new System.Windows.Forms.NumericUpDown();
      this.showEditedHoursLabel = new System.Windows.Forms.Label();
      this.showEditedHoursNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.showRejectedDaysLabel = new System.Windows.Forms.Label();
      this.showRejectedDaysNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.showAcceptedDaysLabel = new System.Windows.Forms.Label();
      this.showAcceptedDaysNumericUpDown = new System.Windows.Forms.NumericUpDown();
      this.showEditedChangesCheckBox = new System.Windows.Forms.CheckBox();
      this.showRejectedChangesCheckBox = new System.Windows.Forms.CheckBox();
      this.showAcceptedChangesCheckBox = new System.Windows.Forms.CheckBox();
      this.OrphansCheckbox = new System.Windows.Forms.CheckBox();
      this.HighlightNoneRadioButton = new System.Windows.Forms.RadioButton();
      this.ErrorsCheckbox = new System.Windows.Forms.CheckBox();
      this.HighlightAllRadioButton = new System.Windows.Forms.RadioButton();
      this.HighlightMyRadioButton = new System.Windows.Forms.RadioButton();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.suggestionValuesGroupBox = new System.Windows.Forms.GroupBox();
      this.showSuggestedValuesRadioButton = new System.Windows.Forms.RadioButton();
      this.showCurrentValuesRadioButton = new System.Windows.Forms.RadioButton();
      this.UseDefaultButton = new System.Windows.Forms.Button();
      this.SetDefaultButton = new System.Windows.Forms.Button();
      this.resetSelectionButton = new System.Windows.Forms.Button();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.helpProvider1 = new System.Windows.Forms.HelpProvider();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.showEditedDaysNumericUpDown1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.showEditedHoursNumericUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.showRejectedDaysNumericUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.showAcceptedDaysNumericUpDown)).BeginInit();
      this.tabPage1.SuspendLayout();
      this.suggestionValuesGroupBox.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.showEditedDaysLabel);
      this.groupBox1.Controls.Add(this.showEditedDaysNumericUpDown1);
      this.groupBox1.Controls.Add(this.showEditedHoursLabel);
      this.groupBox1.Controls.Add(this.showEditedHoursNumericUpDown);
      this.groupBox1.Controls.Add(this.showRejectedDaysLabel);
      this.groupBox1.Controls.Add(this.showRejectedDaysNumericUpDown);
      this.groupBox1.Controls.Add(this.showAcceptedDaysLabel);
      this.groupBox1.Controls.Add(this.showAcceptedDaysNumericUpDown);
      this.groupBox1.Controls.Add(this.showEditedChangesCheckBox);
      this.groupBox1.Controls.Add(this.showRejectedChangesCheckBox);
      this.groupBox1.Controls.Add(this.showAcceptedChangesCheckBox);
      this.groupBox1.Controls.Add(this.OrphansCheckbox);
      this.groupBox1.Controls.Add(this.HighlightNoneRadioButton);
      this.groupBox1.Controls.Add(this.ErrorsCheckbox);
      this.groupBox1.Controls.Add(this.HighlightAllRadioButton);
      this.groupBox1.Controls.Add(this.HighlightMyRadioButton);
      this.groupBox1.Location = new System.Drawing.Point(3, 6);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(393, 185);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Show outstanding suggestions";
      // 
      // showEditedDaysLabel
      // 
      this.showEditedDaysLabel.AutoSize = true;
      this.showEditedDaysLabel.Location = new System.Drawing.Point(243, 156);
      this.showEditedDaysLabel.Name = "showEditedDaysLabel";
      this.showEditedDaysLabel.Size = new System.Drawing.Size(29, 13);
      this.showEditedDaysLabel.TabIndex = 15;
      this.showEditedDaysLabel.Text = "days";
      // 
      // showEditedDaysNumericUpDown1
      // 
      this.showEditedDaysNumericUpDown1.Location = new System.Drawing.Point(188, 154);
      this.showEditedDaysNumericUpDown1.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
      this.showEditedDaysNumericUpDown1.Name = "showEditedDaysNumericUpDown1";
      this.showEditedDaysNumericUpDown1.Size = new System.Drawing.Size(46, 20);
      this.showEditedDaysNumericUpDown1.TabIndex = 14;
      this.toolTip1.SetToolTip(this.showEditedDaysNumericUpDown1, "Edited changes will be highlighted on the viewer for x days or until\r\nthey are cl" +
        "eared.");
      this.showEditedDaysNumericUpDown1.ValueChanged += new System.EventHandler(this.showEditedChangesNumericUpDown_ValueChanged);
      // 
      // showEditedHoursLabel
      // 
      this.showEditedHoursLabel.AutoSize = true;
      this.showEditedHoursLabel.Location = new System.Drawing.Point(327, 156);
      this.showEditedHoursLabel.Name = "showEditedHoursLabel";
      this.showEditedHoursLabel.Size = new System.Drawing.Size(36, 13);
      this.showEditedHoursLabel.TabIndex = 13;
      this.showEditedHoursLabel.Text = "hours.";
      this.toolTip1.SetToolTip(this.showEditedHoursLabel, "Edited changes will be highlighted on the viewer for x days or until\r\nthey are cl" +
        "eared.");
      // 
      // showEditedHoursNumericUpDown
      // 
      this.showEditedHoursNumericUpDown.Location = new System.Drawing.Point(278, 154);
      this.showEditedHoursNumericUpDown.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
      this.showEditedHoursNumericUpDown.Name = "showEditedHoursNumericUpDown";
      this.showEditedHoursNumericUpDown.Size = new System.Drawing.Size(43, 20);
      this.showEditedHoursNumericUpDown.TabIndex = 10;
      this.toolTip1.SetToolTip(this.showEditedHoursNumericUpDown, "Edited changes will be highlighted on the viewer for x days or until\r\nthey are cl" +
        "eared.");
      this.showEditedHoursNumericUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
      this.showEditedHoursNumericUpDown.ValueChanged += new System.EventHandler(this.showEditedChangesNumericUpDown_ValueChanged);
      // 
      // showRejectedDaysLabel
      // 
      this.showRejectedDaysLabel.AutoSize = true;
      this.showRejectedDaysLabel.Location = new System.Drawing.Point(243, 129);
      this.showRejectedDaysLabel.Name = "showRejectedDaysLabel";
      this.showRejectedDaysLabel.Size = new System.Drawing.Size(110, 13);
      this.showRejectedDaysLabel.TabIndex = 11;
      this.showRejectedDaysLabel.Text = "days (or until cleared).";
      this.toolTip1.SetToolTip(this.showRejectedDaysLabel, "Rejected changes will be shown on the viewer for x days or until\r\nthey are cleare" +
        "d.");
      // 
      // showRejectedDaysNumericUpDown
      // 
      this.showRejectedDaysNumericUpDown.Location = new System.Drawing.Point(188, 127);
      this.showRejectedDaysNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
      this.showRejectedDaysNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.showRejectedDaysNumericUpDown.Name = "showRejectedDaysNumericUpDown";
      this.showRejectedDaysNumericUpDown.Size = new System.Drawing.Size(46, 20);
      this.showRejectedDaysNumericUpDown.TabIndex = 8;
      this.toolTip1.SetToolTip(this.showRejectedDaysNumericUpDown, "Rejected changes will be shown on the viewer for x days or until\r\nthey are cleare" +
        "d.");
      this.showRejectedDaysNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.showRejectedDaysNumericUpDown.ValueChanged += new System.EventHandler(this.OnValueChanged);
      // 
      // showAcceptedDaysLabel
      // 
      this.showAcceptedDaysLabel.AutoSize = true;
      this.showAcceptedDaysLabel.Location = new System.Drawing.Point(243, 103);
      this.showAcceptedDaysLabel.Name = "showAcceptedDaysLabel";
      this.showAcceptedDaysLabel.Size = new System.Drawing.Size(110, 13);
      this.showAcceptedDaysLabel.TabIndex = 9;
      this.showAcceptedDaysLabel.Text = "days (or until cleared).";
      this.toolTip1.SetToolTip(this.showAcceptedDaysLabel, "Accepted changes will be shown on the viewer for x days or until\r\nthey are cleare" +
        "d.");
      // 
      // showAcceptedDaysNumericUpDown
      // 
      this.showAcceptedDaysNumericUpDown.Location = new System.Drawing.Point(188, 101);
      this.showAcceptedDaysNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
      this.showAcceptedDaysNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.showAcceptedDaysNumericUpDown.Name = "showAcceptedDaysNumericUpDown";
      this.showAcceptedDaysNumericUpDown.Size = new System.Drawing.Size(46, 20);
      this.showAcceptedDaysNumericUpDown.TabIndex = 6;
      this.toolTip1.SetToolTip(this.showAcceptedDaysNumericUpDown, "Accepted changes will be shown on the viewer for x days or until\r\nthey are cleare" +
        "d.");
      this.showAcceptedDaysNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.showAcceptedDaysNumericUpDown.ValueChanged += new System.EventHandler(this.OnValueChanged);
      // 
      // showEditedChangesCheckBox
      // 
      this.showEditedChangesCheckBox.AutoSize = true;
      this.showEditedChangesCheckBox.Checked = true;
      this.showEditedChangesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.showEditedChangesCheckBox.Location = new System.Drawing.Point(7, 155);
      this.showEditedChangesCheckBox.Name = "showEditedChangesCheckBox";
      this.showEditedChangesCheckBox.Size = new System.Drawing.Size(166, 17);
      this.showEditedChangesCheckBox.TabIndex = 9;
      this.showEditedChangesCheckBox.Text = "Outline recent suggestions for";
      this.toolTip1.SetToolTip(this.showEditedChangesCheckBox, "Recent changes will be outlined on the viewer for x days");
      this.showEditedChangesCheckBox.UseVisualStyleBackColor = true;
      this.showEditedChangesCheckBox.CheckedChanged += new System.EventHandler(this.showEditedChangesCheckBox_CheckedChanged);
      // 
      // showRejectedChangesCheckBox
      // 
      this.showRejectedChangesCheckBox.AutoSize = true;
      this.showRejectedChangesCheckBox.Checked = true;
      this.showRejectedChangesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.showRejectedChangesCheckBox.Location = new System.Drawing.Point(7, 128);
      this.showRejectedChangesCheckBox.Name = "showRejectedChangesCheckBox";
      this.showRejectedChangesCheckBox.Size = new System.Drawing.Size(168, 17);
      this.showRejectedChangesCheckBox.TabIndex = 7;
      this.showRejectedChangesCheckBox.Text = "Show rejected suggestions for";
      this.toolTip1.SetToolTip(this.showRejectedChangesCheckBox, "Rejected changes will be shown on the viewer for x days or until\r\nthey are cleare" +
        "d.");
      this.showRejectedChangesCheckBox.UseVisualStyleBackColor = true;
      this.showRejectedChangesCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // showAcceptedChangesCheckBox
      // 
      this.showAcceptedChangesCheckBox.AutoSize = true;
      this.showAcceptedChangesCheckBox.Checked = true;
      this.showAcceptedChangesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.showAcceptedChangesCheckBox.Location = new System.Drawing.Point(7, 102);
      this.showAcceptedChangesCheckBox.Name = "showAcceptedChangesCheckBox";
      this.showAcceptedChangesCheckBox.Size = new System.Drawing.Size(175, 17);
      this.showAcceptedChangesCheckBox.TabIndex = 5;
      this.showAcceptedChangesCheckBox.Text = "Show accepted suggestions for";
      this.toolTip1.SetToolTip(this.showAcceptedChangesCheckBox, "Accepted changes will be shown on the viewer for x days or until\r\nthey are cleare" +
        "d.");
      this.showAcceptedChangesCheckBox.UseVisualStyleBackColor = true;
      this.showAcceptedChangesCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // OrphansCheckbox
      // 
      this.OrphansCheckbox.AutoSize = true;
      this.OrphansCheckbox.Location = new System.Drawing.Point(181, 45);
      this.OrphansCheckbox.Name = "OrphansCheckbox";
      this.OrphansCheckbox.Size = new System.Drawing.Size(104, 17);
      this.OrphansCheckbox.TabIndex = 4;
      this.OrphansCheckbox.Text = "Include Orphans";
      this.OrphansCheckbox.UseVisualStyleBackColor = true;
      this.OrphansCheckbox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // HighlightNoneRadioButton
      // 
      this.HighlightNoneRadioButton.AutoSize = true;
      this.HighlightNoneRadioButton.Location = new System.Drawing.Point(7, 68);
      this.HighlightNoneRadioButton.Name = "HighlightNoneRadioButton";
      this.HighlightNoneRadioButton.Size = new System.Drawing.Size(158, 17);
      this.HighlightNoneRadioButton.TabIndex = 2;
      this.HighlightNoneRadioButton.Text = "Do not highlight suggestions";
      this.HighlightNoneRadioButton.UseVisualStyleBackColor = true;
      this.HighlightNoneRadioButton.CheckedChanged += new System.EventHandler(this.Highlight_CheckedChanged);
      // 
      // ErrorsCheckbox
      // 
      this.ErrorsCheckbox.AutoSize = true;
      this.ErrorsCheckbox.Checked = true;
      this.ErrorsCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ErrorsCheckbox.Location = new System.Drawing.Point(181, 20);
      this.ErrorsCheckbox.Name = "ErrorsCheckbox";
      this.ErrorsCheckbox.Size = new System.Drawing.Size(91, 17);
      this.ErrorsCheckbox.TabIndex = 3;
      this.ErrorsCheckbox.Text = "Include Errors";
      this.ErrorsCheckbox.UseVisualStyleBackColor = true;
      this.ErrorsCheckbox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // HighlightAllRadioButton
      // 
      this.HighlightAllRadioButton.AutoSize = true;
      this.HighlightAllRadioButton.Checked = true;
      this.HighlightAllRadioButton.Location = new System.Drawing.Point(7, 19);
      this.HighlightAllRadioButton.Name = "HighlightAllRadioButton";
      this.HighlightAllRadioButton.Size = new System.Drawing.Size(138, 17);
      this.HighlightAllRadioButton.TabIndex = 0;
      this.HighlightAllRadioButton.TabStop = true;
      this.HighlightAllRadioButton.Text = "Highlight all suggestions";
      this.HighlightAllRadioButton.UseVisualStyleBackColor = true;
      this.HighlightAllRadioButton.CheckedChanged += new System.EventHandler(this.Highlight_CheckedChanged);
      // 
      // HighlightMyRadioButton
      // 
      this.HighlightMyRadioButton.AutoSize = true;
      this.HighlightMyRadioButton.Location = new System.Drawing.Point(7, 44);
      this.HighlightMyRadioButton.Name = "HighlightMyRadioButton";
      this.HighlightMyRadioButton.Size = new System.Drawing.Size(141, 17);
      this.HighlightMyRadioButton.TabIndex = 1;
      this.HighlightMyRadioButton.Text = "Highlight my suggestions";
      this.HighlightMyRadioButton.UseVisualStyleBackColor = true;
      this.HighlightMyRadioButton.CheckedChanged += new System.EventHandler(this.Highlight_CheckedChanged);
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.suggestionValuesGroupBox);
      this.tabPage1.Controls.Add(this.UseDefaultButton);
      this.tabPage1.Controls.Add(this.SetDefaultButton);
      this.tabPage1.Controls.Add(this.resetSelectionButton);
      this.tabPage1.Controls.Add(this.groupBox1);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(402, 330);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Suggestions";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // suggestionValuesGroupBox
      // 
      this.suggestionValuesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.suggestionValuesGroupBox.Controls.Add(this.showSuggestedValuesRadioButton);
      this.suggestionValuesGroupBox.Controls.Add(this.showCurrentValuesRadioButton);
      this.suggestionValuesGroupBox.Location = new System.Drawing.Point(3, 197);
      this.suggestionValuesGroupBox.Name = "suggestionValuesGroupBox";
      this.suggestionValuesGroupBox.Size = new System.Drawing.Size(393, 69);
      this.suggestionValuesGroupBox.TabIndex = 20;
      this.suggestionValuesGroupBox.TabStop = false;
      this.suggestionValuesGroupBox.Text = "Suggestion values";
      // 
      // showSuggestedValuesRadioButton
      // 
      this.showSuggestedValuesRadioButton.AutoSize = true;
      this.showSuggestedValuesRadioButton.Location = new System.Drawing.Point(6, 42);
      this.showSuggestedValuesRadioButton.Name = "showSuggestedValuesRadioButton";
      this.showSuggestedValuesRadioButton.Size = new System.Drawing.Size(104, 17);
      this.showSuggestedValuesRadioButton.TabIndex = 4;
      this.showSuggestedValuesRadioButton.Text = "Show suggested";
      this.toolTip1.SetToolTip(this.showSuggestedValuesRadioButton, "Show the suggested value (if any) instead of the current value in Project.");
      this.showSuggestedValuesRadioButton.UseVisualStyleBackColor = true;
      this.showSuggestedValuesRadioButton.Click += new System.EventHandler(this.showSuggestedValuesRadioButton_Click);
      this.showSuggestedValuesRadioButton.CheckedChanged += new System.EventHandler(this.Highlight_CheckedChanged);
      // 
      // showCurrentValuesRadioButton
      // 
      this.showCurrentValuesRadioButton.AutoSize = true;
      this.showCurrentValuesRadioButton.Checked = true;
      this.showCurrentValuesRadioButton.Location = new System.Drawing.Point(6, 19);
      this.showCurrentValuesRadioButton.Name = "showCurrentValuesRadioButton";
      this.showCurrentValuesRadioButton.Size = new System.Drawing.Size(88, 17);
      this.showCurrentValuesRadioButton.TabIndex = 3;
      this.showCurrentValuesRadioButton.TabStop = true;
      this.showCurrentValuesRadioButton.Text = "Show current";
      this.toolTip1.SetToolTip(this.showCurrentValuesRadioButton, "Show the current value in the Project instead of the suggested value (if any).");
      this.showCurrentValuesRadioButton.UseVisualStyleBackColor = true;
      this.showCurrentValuesRadioButton.Click += new System.EventHandler(this.showCurrentValuesRadioButton_Click);
      this.showCurrentValuesRadioButton.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
      // 
      // UseDefaultButton
      // 
      this.UseDefaultButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.UseDefaultButton.Location = new System.Drawing.Point(6, 301);
      this.UseDefaultButton.Name = "UseDefaultButton";
      this.UseDefaultButton.Size = new System.Drawing.Size(139, 23);
      this.UseDefaultButton.TabIndex = 24;
      this.UseDefaultButton.Text = "Use Default Selection";
      this.UseDefaultButton.UseVisualStyleBackColor = true;
      this.UseDefaultButton.Click += new System.EventHandler(this.UseDefaultButton_Click);
      // 
      // SetDefaultButton
      // 
      this.SetDefaultButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.SetDefaultButton.Location = new System.Drawing.Point(6, 272);
      this.SetDefaultButton.Name = "SetDefaultButton";
      this.SetDefaultButton.Size = new System.Drawing.Size(139, 23);
      this.SetDefaultButton.TabIndex = 23;
      this.SetDefaultButton.Text = "Set Default Selection";
      this.SetDefaultButton.UseVisualStyleBackColor = true;
      this.SetDefaultButton.Click += new System.EventHandler(this.SetDefaultButton_Click);
      // 
      // resetSelectionButton
      // 
      this.resetSelectionButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.resetSelectionButton.Location = new System.Drawing.Point(151, 301);
      this.resetSelectionButton.Name = "resetSelectionButton";
      this.resetSelectionButton.Size = new System.Drawing.Size(139, 23);
      this.resetSelectionButton.TabIndex = 22;
      this.resetSelectionButton.Text = "Use Factory Selection";
      this.resetSelectionButton.Click += new System.EventHandler(this.resetSelectionButton_Click);
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Location = new System.Drawing.Point(3, 3);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(410, 356);
      this.tabControl1.TabIndex = 1;
      // 
      // helpProvider1
      // 
      this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
      // 
      // TransactionOptionsControl
      // 
      this.Controls.Add(this.tabControl1);
      this.Name = "TransactionOptionsControl";
      this.Size = new System.Drawing.Size(418, 362);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.showEditedDaysNumericUpDown1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.showEditedHoursNumericUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.showRejectedDaysNumericUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.showAcceptedDaysNumericUpDown)).EndInit();
      this.tabPage1.ResumeLayout(false);
      this.suggestionValuesGroupBox.ResumeLayout(false);
      this.suggestionValuesGroupBox.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    #endregion

    public TransactionOptionsControl()
    {
      InitializeComponent();
      // Points F1 help for this control at a topic page inside the help file set in
      // InitializeComponent.
      helpProvider1.SetHelpKeyword(this, "OptionChanges.htm");
      helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

      // The designer checks this button before wiring its handler, so this assignment changes
      // nothing and raises no CheckedChanged. The detail widgets keep their designed enabled state
      // until Initialize runs.
      this.HighlightAllRadioButton.Checked = true;
    }
  }
}
