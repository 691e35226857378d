/*
 * A WinForms user control that edits one ProjectTaskAlarm: which tasks and resources it covers,
 * which filter and trigger conditions apply, and which alerts fire (highlight, sound, note).
 * Assigning the Alarm property pushes the alarm into the controls through LoadAlarm. Reading Alarm
 * or calling SaveAsNewAlarm pulls the controls back into the alarm through SaveAlarm. The public
 * Resources and Tasks lists and the fields passed to Initialize supply the choices, so they must
 * be ready before an alarm is assigned. Checkbox handlers switch dependent controls on and off,
 * the collapse handlers resize the layout, and on load the sound drop-down is filled from the
 * current user's registry sound scheme.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MelnoTia.Windows.PInvokes;
using DashBoard.Forms;
using Microsoft.Win32;
using System.Data.SqlClient;
using ObraRo;

namespace DashBoard
{
	/// <summary>
	/// The single alarm field is the object being edited; the Alarm getter, SaveAsNewAlarm and
	/// colorPanel_Click all write into it.
	/// </summary>
	public class ProjectTaskAlarmControl : UserControl
	{
		#region Public Properties

		/// <summary>
		/// Reading this property has a side effect. It first copies the current state of every
		/// control into the alarm object, so each read overwrites the alarm with what is on screen.
		/// </summary>
		public ProjectTaskAlarm Alarm
		{
			get
			{
				SaveAlarm();
				return alarm;
			}
			set
			{
				// Set Resources and Tasks before assigning an alarm. LoadAlarm rebuilds both
				// checked lists from them, and saved selections with no matching entry are not
				// checked.
				alarm = value;
				LoadAlarm();
			}
		}
		/// <summary>
		/// Reads the text box directly, so it shows unsaved edits without the side effect of the
		/// Alarm getter.
		/// </summary>
		public string AlarmName
		{
			get { return alarmNameTextBox.Text; }
		}

		#endregion

		#region Public Eventhandlers

		/// <summary>
		/// If the name was not edited, the copy is renamed "New Alarm" so it does not share the old
		/// name. The current screen state goes into a fresh alarm, which replaces the one this
		/// control holds.
		/// </summary>
		public ProjectTaskAlarm SaveAsNewAlarm()
		{
			if( alarm.AlarmName == alarmNameTextBox.Text )
				alarmNameTextBox.Text = "New Alarm";
			// The fresh alarm is filled entirely from the screen by SaveAlarm, so tasks, alerts
			// and conditions carry over to the copy.
			alarm = new ProjectTaskAlarm();
			SaveAlarm();
			alarmNameTextBox.Text = alarm.AlarmName;
			// Pending messages are processed before the name box is focused and its text selected
			// for editing.
			Application.DoEvents();
			alarmNameTextBox.Focus();
			alarmNameTextBox.SelectAll();
			return alarm;
		}
		#endregion
		
		#region Private Attributes

		private System.ComponentModel.IContainer components;
		private GroupBox tasksGroupBox;
		private CheckBox newTasksCheckBox;
		private CheckedListBox taskCheckedListBox;
		private GroupBox conditionsGroupBox;
		private CheckedListBox resourcesCheckedListBox;
		private CheckBox anyResourceCheckBox;
		private CheckBox anyTaskCheckBox;
		private CheckBox predecessorsCheckBox;
		private CheckBox successorsCheckBox;
		private CollapsibleGroupBox alertsGroupBox;
		private TextBox resourcesTextBox;
		private Label label2;
		private Label label1;
		private TextBox alarmNameTextBox;
		private Label label3;
		private CheckBox childTasksCheckBox;
		private CheckBox parentTaskCheckBox;
		private CheckBox highlightCheckBox;
		private ColorDialogPlus colorDialog;
		private Label label4;
		private Panel colorPanel;
		private CheckBox playSoundCheckBox;
		private Button soundButton;
		private CheckBox showNoteCheckBox;
		private OpenFileDialog openFileDialog;
		private ComboBox soundsComboBox;
		private TextBox soundTextBox;
		private Label colorLabel;
		private HelpProvider helpProvider1;
		private AlarmConditionsControl alarmConditionsControl;
		private AlarmConditionsControl applyAlarmConditionsControl;
		private SplitContainer splitContainer1;
		private CollapsibleGroupBox applyConditionsGroupBox;
		private RadioButton fullRowRadioButton;
		private RadioButton cellsOnlyRadioButton;
		private CheckBox keepNoteCheckBox;
		/// <summary>
		/// Maps each sound event name (the drop-down entries) to its file path; it stays null until
		/// PopulateDropDown runs on Load.
		/// </summary>
		private PropertyCollection userSounds;


		/// <summary>
		/// Names offered in resourcesCheckedListBox; only LoadAlarm reads it, so a change shows
		/// only at the next alarm assignment.
		/// </summary>
		public List<string> Resources = new List<string>();
		/// <summary>
		/// Order matters: LoadAlarm fills the task list box from this list and reuses its indices
		/// to check saved tasks.
		/// </summary>
		public List<DMPTask> Tasks = new List<DMPTask>();

		/// <summary>
		/// Starts as a blank alarm so the Alarm getter and SaveAsNewAlarm work before any alarm is
		/// assigned.
		/// </summary>
		private ProjectTaskAlarm alarm = new ProjectTaskAlarm();
		/// <summary>
		/// Custom fields offered to both condition controls; Initialize replaces it.
		/// </summary>
		private List<CustomField> fields = new List<CustomField>();
		
		#endregion

		#region Constructors and Initialization
		
		public ProjectTaskAlarmControl()
		{
			InitializeComponent();

			helpProvider1.SetHelpKeyword( this, "ProjectTaskAlarm.htm" );
			helpProvider1.SetHelpNavigator( this, HelpNavigator.Topic );

			// The task filter control and the trigger control are set up with opposite
			// ShowExplanationLabel and OnlyWhenChanged flags.
			applyAlarmConditionsControl.ShowExplanationLabel = false;
			applyAlarmConditionsControl.OnlyWhenChanged = false;
			// An empty filter means the alarm covers every selected task.
			applyAlarmConditionsControl.NoConditionsText = "No conditions. Alarm will apply to all selected tasks.";
			alarmConditionsControl.ShowExplanationLabel = true;
			alarmConditionsControl.OnlyWhenChanged = true;
		}

		/// <summary>
		/// Fields come only from the first project. With a null or empty list, the earlier fields
		/// are kept, which start as an empty list.
		/// </summary>
		public void Initialize( List<DataManagerProject> DMPs )
		{
			if( DMPs != null && DMPs.Count > 0 )
				fields = ProjectTaskAlarm.GetFields( DMPs[ 0 ] );
			// Both condition controls receive the same field list, so filters and triggers choose
			// from the same fields.
			applyAlarmConditionsControl.Initialize( fields );
			alarmConditionsControl.Initialize( fields );
		}

		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.alarmNameTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.colorDialog = new DashBoard.Forms.ColorDialogPlus();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.conditionsGroupBox = new System.Windows.Forms.GroupBox();
			this.alarmConditionsControl = new DashBoard.AlarmConditionsControl();
			this.tasksGroupBox = new System.Windows.Forms.GroupBox();
			this.applyConditionsGroupBox = new DashBoard.CollapsibleGroupBox();
			this.applyAlarmConditionsControl = new DashBoard.AlarmConditionsControl();
			this.label4 = new System.Windows.Forms.Label();
			this.resourcesTextBox = new System.Windows.Forms.TextBox();
			this.childTasksCheckBox = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.parentTaskCheckBox = new System.Windows.Forms.CheckBox();
			this.anyResourceCheckBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.resourcesCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.successorsCheckBox = new System.Windows.Forms.CheckBox();
			this.predecessorsCheckBox = new System.Windows.Forms.CheckBox();
			this.anyTaskCheckBox = new System.Windows.Forms.CheckBox();
			this.taskCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.newTasksCheckBox = new System.Windows.Forms.CheckBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.alertsGroupBox = new DashBoard.CollapsibleGroupBox();
			this.keepNoteCheckBox = new System.Windows.Forms.CheckBox();
			this.fullRowRadioButton = new System.Windows.Forms.RadioButton();
			this.cellsOnlyRadioButton = new System.Windows.Forms.RadioButton();
			this.colorLabel = new System.Windows.Forms.Label();
			this.soundTextBox = new System.Windows.Forms.TextBox();
			this.soundsComboBox = new System.Windows.Forms.ComboBox();
			this.showNoteCheckBox = new System.Windows.Forms.CheckBox();
			this.soundButton = new System.Windows.Forms.Button();
			this.playSoundCheckBox = new System.Windows.Forms.CheckBox();
			this.colorPanel = new System.Windows.Forms.Panel();
			this.highlightCheckBox = new System.Windows.Forms.CheckBox();
			this.conditionsGroupBox.SuspendLayout();
			this.tasksGroupBox.SuspendLayout();
			this.applyConditionsGroupBox.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.alertsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// alarmNameTextBox
			// 
			this.alarmNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.alarmNameTextBox.Location = new System.Drawing.Point( 3, 24 );
			this.alarmNameTextBox.MaxLength = 100;
			this.alarmNameTextBox.Name = "alarmNameTextBox";
			this.alarmNameTextBox.Size = new System.Drawing.Size( 497, 20 );
			this.alarmNameTextBox.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point( 3, 8 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 65, 13 );
			this.label3.TabIndex = 54;
			this.label3.Text = "Alarm name:";
			// 
			// colorDialog
			// 
			this.colorDialog.AnyColor = true;
			this.colorDialog.FullOpen = true;
			this.colorDialog.SolidColorOnly = true;
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "Wave files (*.wav)|*.wav|All files (*.*)|*.*";
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
			// 
			// conditionsGroupBox
			// 
			this.conditionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.conditionsGroupBox.Controls.Add( this.alarmConditionsControl );
			this.conditionsGroupBox.Location = new System.Drawing.Point( 0, 3 );
			this.conditionsGroupBox.Name = "conditionsGroupBox";
			this.conditionsGroupBox.Size = new System.Drawing.Size( 746, 92 );
			this.conditionsGroupBox.TabIndex = 4;
			this.conditionsGroupBox.TabStop = false;
			this.conditionsGroupBox.Text = "Alarm condition(s)";
			// 
			// alarmConditionsControl
			// 
			this.alarmConditionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.alarmConditionsControl.Location = new System.Drawing.Point( 3, 16 );
			this.alarmConditionsControl.Name = "alarmConditionsControl";
			this.alarmConditionsControl.Size = new System.Drawing.Size( 740, 73 );
			this.alarmConditionsControl.TabIndex = 0;
			// 
			// tasksGroupBox
			// 
			this.tasksGroupBox.Controls.Add( this.applyConditionsGroupBox );
			this.tasksGroupBox.Controls.Add( this.label4 );
			this.tasksGroupBox.Controls.Add( this.resourcesTextBox );
			this.tasksGroupBox.Controls.Add( this.childTasksCheckBox );
			this.tasksGroupBox.Controls.Add( this.label2 );
			this.tasksGroupBox.Controls.Add( this.parentTaskCheckBox );
			this.tasksGroupBox.Controls.Add( this.anyResourceCheckBox );
			this.tasksGroupBox.Controls.Add( this.label1 );
			this.tasksGroupBox.Controls.Add( this.resourcesCheckedListBox );
			this.tasksGroupBox.Controls.Add( this.successorsCheckBox );
			this.tasksGroupBox.Controls.Add( this.predecessorsCheckBox );
			this.tasksGroupBox.Controls.Add( this.anyTaskCheckBox );
			this.tasksGroupBox.Controls.Add( this.taskCheckedListBox );
			this.tasksGroupBox.Controls.Add( this.newTasksCheckBox );
			this.tasksGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tasksGroupBox.Location = new System.Drawing.Point( 0, 0 );
			this.tasksGroupBox.MinimumSize = new System.Drawing.Size( 600, 200 );
			this.tasksGroupBox.Name = "tasksGroupBox";
			this.tasksGroupBox.Size = new System.Drawing.Size( 746, 271 );
			this.tasksGroupBox.TabIndex = 3;
			this.tasksGroupBox.TabStop = false;
			this.tasksGroupBox.Text = "Apply alarm to";
			// 
			// applyConditionsGroupBox
			// 
			this.applyConditionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.applyConditionsGroupBox.Controls.Add( this.applyAlarmConditionsControl );
			this.applyConditionsGroupBox.FullHeight = 91;
			this.applyConditionsGroupBox.FullWidth = 743;
			this.applyConditionsGroupBox.IsCollapsed = false;
			this.applyConditionsGroupBox.Location = new System.Drawing.Point( 3, 177 );
			this.applyConditionsGroupBox.Name = "applyConditionsGroupBox";
			this.applyConditionsGroupBox.Size = new System.Drawing.Size( 743, 91 );
			this.applyConditionsGroupBox.TabIndex = 61;
			this.applyConditionsGroupBox.TabStop = false;
			this.applyConditionsGroupBox.Text = "Only include tasks with the following conditions";
			this.applyConditionsGroupBox.CollapseEvent += new DashBoard.CollapsibleGroupBox.CollapseEventHandler( this.applyConditionsGroupBox_CollapseEvent );
			// 
			// applyAlarmConditionsControl
			// 
			this.applyAlarmConditionsControl.AutoScroll = true;
			this.applyAlarmConditionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.applyAlarmConditionsControl.Location = new System.Drawing.Point( 3, 16 );
			this.applyAlarmConditionsControl.Name = "applyAlarmConditionsControl";
			this.applyAlarmConditionsControl.Size = new System.Drawing.Size( 737, 72 );
			this.applyAlarmConditionsControl.TabIndex = 0;
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point( 387, 20 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 73, 13 );
			this.label4.TabIndex = 60;
			this.label4.Text = "If assigned to:";
			// 
			// resourcesTextBox
			// 
			this.resourcesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.resourcesTextBox.Location = new System.Drawing.Point( 390, 157 );
			this.resourcesTextBox.Name = "resourcesTextBox";
			this.resourcesTextBox.Size = new System.Drawing.Size( 352, 20 );
			this.resourcesTextBox.TabIndex = 9;
			// 
			// childTasksCheckBox
			// 
			this.childTasksCheckBox.AutoSize = true;
			this.childTasksCheckBox.Location = new System.Drawing.Point( 92, 157 );
			this.childTasksCheckBox.Name = "childTasksCheckBox";
			this.childTasksCheckBox.Size = new System.Drawing.Size( 77, 17 );
			this.childTasksCheckBox.TabIndex = 4;
			this.childTasksCheckBox.Text = "Child tasks";
			this.childTasksCheckBox.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 387, 141 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 177, 13 );
			this.label2.TabIndex = 59;
			this.label2.Text = "Or type the resource name(s) below:";
			// 
			// parentTaskCheckBox
			// 
			this.parentTaskCheckBox.AutoSize = true;
			this.parentTaskCheckBox.Location = new System.Drawing.Point( 6, 157 );
			this.parentTaskCheckBox.Name = "parentTaskCheckBox";
			this.parentTaskCheckBox.Size = new System.Drawing.Size( 80, 17 );
			this.parentTaskCheckBox.TabIndex = 3;
			this.parentTaskCheckBox.Text = "Parent task";
			this.parentTaskCheckBox.UseVisualStyleBackColor = true;
			// 
			// anyResourceCheckBox
			// 
			this.anyResourceCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.anyResourceCheckBox.AutoSize = true;
			this.anyResourceCheckBox.Location = new System.Drawing.Point( 466, 19 );
			this.anyResourceCheckBox.Name = "anyResourceCheckBox";
			this.anyResourceCheckBox.Size = new System.Drawing.Size( 88, 17 );
			this.anyResourceCheckBox.TabIndex = 7;
			this.anyResourceCheckBox.Text = "Any resource";
			this.anyResourceCheckBox.UseVisualStyleBackColor = true;
			this.anyResourceCheckBox.CheckedChanged += new System.EventHandler( this.anyResourceCheckBox_CheckedChanged );
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 6, 141 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 123, 13 );
			this.label1.TabIndex = 5;
			this.label1.Text = "Include selected tasks\'s:";
			// 
			// resourcesCheckedListBox
			// 
			this.resourcesCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.resourcesCheckedListBox.CheckOnClick = true;
			this.resourcesCheckedListBox.FormattingEnabled = true;
			this.resourcesCheckedListBox.HorizontalScrollbar = true;
			this.resourcesCheckedListBox.IntegralHeight = false;
			this.resourcesCheckedListBox.Location = new System.Drawing.Point( 390, 42 );
			this.resourcesCheckedListBox.Name = "resourcesCheckedListBox";
			this.resourcesCheckedListBox.Size = new System.Drawing.Size( 352, 96 );
			this.resourcesCheckedListBox.TabIndex = 8;
			// 
			// successorsCheckBox
			// 
			this.successorsCheckBox.AutoSize = true;
			this.successorsCheckBox.Location = new System.Drawing.Point( 271, 157 );
			this.successorsCheckBox.Name = "successorsCheckBox";
			this.successorsCheckBox.Size = new System.Drawing.Size( 81, 17 );
			this.successorsCheckBox.TabIndex = 6;
			this.successorsCheckBox.Text = "Successors";
			this.successorsCheckBox.UseVisualStyleBackColor = true;
			// 
			// predecessorsCheckBox
			// 
			this.predecessorsCheckBox.AutoSize = true;
			this.predecessorsCheckBox.Location = new System.Drawing.Point( 175, 157 );
			this.predecessorsCheckBox.Name = "predecessorsCheckBox";
			this.predecessorsCheckBox.Size = new System.Drawing.Size( 90, 17 );
			this.predecessorsCheckBox.TabIndex = 5;
			this.predecessorsCheckBox.Text = "Predecessors";
			this.predecessorsCheckBox.UseVisualStyleBackColor = true;
			// 
			// anyTaskCheckBox
			// 
			this.anyTaskCheckBox.AutoSize = true;
			this.anyTaskCheckBox.Location = new System.Drawing.Point( 6, 19 );
			this.anyTaskCheckBox.Name = "anyTaskCheckBox";
			this.anyTaskCheckBox.Size = new System.Drawing.Size( 65, 17 );
			this.anyTaskCheckBox.TabIndex = 0;
			this.anyTaskCheckBox.Text = "All tasks";
			this.anyTaskCheckBox.UseVisualStyleBackColor = true;
			this.anyTaskCheckBox.CheckedChanged += new System.EventHandler( this.anyTaskCheckBox_CheckedChanged );
			// 
			// taskCheckedListBox
			// 
			this.taskCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.taskCheckedListBox.CheckOnClick = true;
			this.taskCheckedListBox.FormattingEnabled = true;
			this.taskCheckedListBox.HorizontalScrollbar = true;
			this.taskCheckedListBox.IntegralHeight = false;
			this.taskCheckedListBox.Location = new System.Drawing.Point( 6, 42 );
			this.taskCheckedListBox.Name = "taskCheckedListBox";
			this.taskCheckedListBox.Size = new System.Drawing.Size( 378, 96 );
			this.taskCheckedListBox.TabIndex = 2;
			// 
			// newTasksCheckBox
			// 
			this.newTasksCheckBox.AutoSize = true;
			this.newTasksCheckBox.Location = new System.Drawing.Point( 81, 19 );
			this.newTasksCheckBox.Name = "newTasksCheckBox";
			this.newTasksCheckBox.Size = new System.Drawing.Size( 76, 17 );
			this.newTasksCheckBox.TabIndex = 1;
			this.newTasksCheckBox.Text = "New tasks";
			this.newTasksCheckBox.UseVisualStyleBackColor = true;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point( 3, 50 );
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.AutoScroll = true;
			this.splitContainer1.Panel1.Controls.Add( this.tasksGroupBox );
			this.splitContainer1.Panel1MinSize = 235;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add( this.conditionsGroupBox );
			this.splitContainer1.Panel2.Controls.Add( this.alertsGroupBox );
			this.splitContainer1.Size = new System.Drawing.Size( 746, 483 );
			this.splitContainer1.SplitterDistance = 271;
			this.splitContainer1.TabIndex = 64;
			// 
			// alertsGroupBox
			// 
			this.alertsGroupBox.Controls.Add( this.keepNoteCheckBox );
			this.alertsGroupBox.Controls.Add( this.fullRowRadioButton );
			this.alertsGroupBox.Controls.Add( this.cellsOnlyRadioButton );
			this.alertsGroupBox.Controls.Add( this.colorLabel );
			this.alertsGroupBox.Controls.Add( this.soundTextBox );
			this.alertsGroupBox.Controls.Add( this.soundsComboBox );
			this.alertsGroupBox.Controls.Add( this.showNoteCheckBox );
			this.alertsGroupBox.Controls.Add( this.soundButton );
			this.alertsGroupBox.Controls.Add( this.playSoundCheckBox );
			this.alertsGroupBox.Controls.Add( this.colorPanel );
			this.alertsGroupBox.Controls.Add( this.highlightCheckBox );
			this.alertsGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.alertsGroupBox.FullHeight = 107;
			this.alertsGroupBox.FullWidth = 746;
			this.alertsGroupBox.IsCollapsed = false;
			this.alertsGroupBox.Location = new System.Drawing.Point( 0, 101 );
			this.alertsGroupBox.Name = "alertsGroupBox";
			this.alertsGroupBox.Size = new System.Drawing.Size( 746, 107 );
			this.alertsGroupBox.TabIndex = 5;
			this.alertsGroupBox.TabStop = false;
			this.alertsGroupBox.Text = "Alert(s)";
			this.alertsGroupBox.CollapseEvent += new DashBoard.CollapsibleGroupBox.CollapseEventHandler( this.alertsGroupBox_CollapseEvent );
			// 
			// keepNoteCheckBox
			// 
			this.keepNoteCheckBox.AutoSize = true;
			this.keepNoteCheckBox.Location = new System.Drawing.Point( 99, 77 );
			this.keepNoteCheckBox.Name = "keepNoteCheckBox";
			this.keepNoteCheckBox.Size = new System.Drawing.Size( 133, 17 );
			this.keepNoteCheckBox.TabIndex = 14;
			this.keepNoteCheckBox.Text = "Show note until closed";
			this.keepNoteCheckBox.UseVisualStyleBackColor = true;
			// 
			// fullRowRadioButton
			// 
			this.fullRowRadioButton.AutoSize = true;
			this.fullRowRadioButton.Enabled = false;
			this.fullRowRadioButton.Location = new System.Drawing.Point( 216, 19 );
			this.fullRowRadioButton.Name = "fullRowRadioButton";
			this.fullRowRadioButton.Size = new System.Drawing.Size( 61, 17 );
			this.fullRowRadioButton.TabIndex = 13;
			this.fullRowRadioButton.TabStop = true;
			this.fullRowRadioButton.Text = "Full row";
			this.fullRowRadioButton.UseVisualStyleBackColor = true;
			// 
			// cellsOnlyRadioButton
			// 
			this.cellsOnlyRadioButton.AutoSize = true;
			this.cellsOnlyRadioButton.Enabled = false;
			this.cellsOnlyRadioButton.Location = new System.Drawing.Point( 99, 19 );
			this.cellsOnlyRadioButton.Name = "cellsOnlyRadioButton";
			this.cellsOnlyRadioButton.Size = new System.Drawing.Size( 111, 17 );
			this.cellsOnlyRadioButton.TabIndex = 12;
			this.cellsOnlyRadioButton.TabStop = true;
			this.cellsOnlyRadioButton.Text = "Affected cells only";
			this.cellsOnlyRadioButton.UseVisualStyleBackColor = true;
			// 
			// colorLabel
			// 
			this.colorLabel.AutoSize = true;
			this.colorLabel.Location = new System.Drawing.Point( 297, 20 );
			this.colorLabel.Name = "colorLabel";
			this.colorLabel.Size = new System.Drawing.Size( 34, 13 );
			this.colorLabel.TabIndex = 11;
			this.colorLabel.Text = "Color:";
			// 
			// soundTextBox
			// 
			this.soundTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.soundTextBox.Enabled = false;
			this.soundTextBox.Location = new System.Drawing.Point( 99, 48 );
			this.soundTextBox.Name = "soundTextBox";
			this.soundTextBox.Size = new System.Drawing.Size( 361, 20 );
			this.soundTextBox.TabIndex = 10;
			// 
			// soundsComboBox
			// 
			this.soundsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.soundsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.soundsComboBox.Enabled = false;
			this.soundsComboBox.FormattingEnabled = true;
			this.soundsComboBox.Location = new System.Drawing.Point( 466, 48 );
			this.soundsComboBox.Name = "soundsComboBox";
			this.soundsComboBox.Size = new System.Drawing.Size( 180, 21 );
			this.soundsComboBox.TabIndex = 9;
			this.soundsComboBox.SelectedIndexChanged += new System.EventHandler( this.soundsComboBox_SelectedIndexChanged );
			// 
			// showNoteCheckBox
			// 
			this.showNoteCheckBox.AutoSize = true;
			this.showNoteCheckBox.Location = new System.Drawing.Point( 6, 77 );
			this.showNoteCheckBox.Name = "showNoteCheckBox";
			this.showNoteCheckBox.Size = new System.Drawing.Size( 77, 17 );
			this.showNoteCheckBox.TabIndex = 7;
			this.showNoteCheckBox.Text = "Show note";
			this.showNoteCheckBox.UseVisualStyleBackColor = true;
			// 
			// soundButton
			// 
			this.soundButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.soundButton.Enabled = false;
			this.soundButton.Location = new System.Drawing.Point( 652, 47 );
			this.soundButton.Name = "soundButton";
			this.soundButton.Size = new System.Drawing.Size( 90, 23 );
			this.soundButton.TabIndex = 6;
			this.soundButton.Text = "Browse";
			this.soundButton.UseVisualStyleBackColor = true;
			this.soundButton.Click += new System.EventHandler( this.soundButton_Click );
			// 
			// playSoundCheckBox
			// 
			this.playSoundCheckBox.AutoSize = true;
			this.playSoundCheckBox.Location = new System.Drawing.Point( 6, 48 );
			this.playSoundCheckBox.Name = "playSoundCheckBox";
			this.playSoundCheckBox.Size = new System.Drawing.Size( 87, 17 );
			this.playSoundCheckBox.TabIndex = 4;
			this.playSoundCheckBox.Text = "Play a sound";
			this.playSoundCheckBox.UseVisualStyleBackColor = true;
			this.playSoundCheckBox.CheckedChanged += new System.EventHandler( this.playSoundCheckBox_CheckedChanged );
			// 
			// colorPanel
			// 
			this.colorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.colorPanel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.colorPanel.Enabled = false;
			this.colorPanel.Location = new System.Drawing.Point( 337, 15 );
			this.colorPanel.Name = "colorPanel";
			this.colorPanel.Size = new System.Drawing.Size( 21, 21 );
			this.colorPanel.TabIndex = 3;
			this.colorPanel.Click += new System.EventHandler( this.colorPanel_Click );
			// 
			// highlightCheckBox
			// 
			this.highlightCheckBox.AutoSize = true;
			this.highlightCheckBox.Location = new System.Drawing.Point( 6, 19 );
			this.highlightCheckBox.Name = "highlightCheckBox";
			this.highlightCheckBox.Size = new System.Drawing.Size( 67, 17 );
			this.highlightCheckBox.TabIndex = 0;
			this.highlightCheckBox.Text = "Highlight";
			this.highlightCheckBox.UseVisualStyleBackColor = true;
			this.highlightCheckBox.CheckedChanged += new System.EventHandler( this.highlightCheckBox_CheckedChanged );
			// 
			// ProjectTaskAlarmControl
			// 
			this.Controls.Add( this.splitContainer1 );
			this.Controls.Add( this.alarmNameTextBox );
			this.Controls.Add( this.label3 );
			this.Name = "ProjectTaskAlarmControl";
			this.Size = new System.Drawing.Size( 752, 536 );
			this.Load += new System.EventHandler( this.ProjectTaskAlarmControl_Load );
			this.conditionsGroupBox.ResumeLayout( false );
			this.tasksGroupBox.ResumeLayout( false );
			this.tasksGroupBox.PerformLayout();
			this.applyConditionsGroupBox.ResumeLayout( false );
			this.splitContainer1.Panel1.ResumeLayout( false );
			this.splitContainer1.Panel2.ResumeLayout( false );
			this.splitContainer1.ResumeLayout( false );
			this.alertsGroupBox.ResumeLayout( false );
			this.alertsGroupBox.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		#region Private Data Members

		/// <summary>
		/// Disabled boxes keep their state, and SaveAlarm still stores NewTask, Predecessors,
		/// Successors, ParentTask and ChildTasks from them; only the task list is ignored, because
		/// TaskUniqueIDs is saved as null.
		/// </summary>
		void anyTaskCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			bool IsChecked = anyTaskCheckBox.Checked;
			newTasksCheckBox.Enabled = !IsChecked;
			parentTaskCheckBox.Enabled = !IsChecked;
			childTasksCheckBox.Enabled = !IsChecked;
			predecessorsCheckBox.Enabled = !IsChecked;
			successorsCheckBox.Enabled = !IsChecked;
			taskCheckedListBox.Enabled = !IsChecked;
		}

		/// <summary>
		/// While this is checked, SaveAlarm ignores both the checked resources and the typed names
		/// and stores Resources as null.
		/// </summary>
		void anyResourceCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			bool IsChecked =  anyResourceCheckBox.Checked;
			resourcesCheckedListBox.Enabled = !IsChecked;
			resourcesTextBox.Enabled = !IsChecked;
		}

		/// <summary>
		/// Filling the sound list waits until Load, when the control is first shown, not
		/// construction.
		/// </summary>
		void ProjectTaskAlarmControl_Load( object sender, EventArgs e )
		{
			PopulateDropDown();
		}

		/// <summary>
		/// The colour swatch, its label and the cells-or-row choice are usable only while
		/// highlighting is on.
		/// </summary>
		void highlightCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			colorPanel.Enabled = highlightCheckBox.Checked;
			cellsOnlyRadioButton.Enabled = highlightCheckBox.Checked;
			fullRowRadioButton.Enabled = highlightCheckBox.Checked;
			colorLabel.Enabled = highlightCheckBox.Checked;
		}

		/// <summary>
		/// The dialog opens on the alarm's current colour. On OK the colour goes into both the
		/// alarm and the panel; on cancel neither changes.
		/// </summary>
		void colorPanel_Click( object sender, EventArgs e )
		{
			colorDialog.Color = alarm.HighlightColor;
			if( colorDialog.ShowDialog( this ) == DialogResult.OK )
			{
				alarm.HighlightColor = colorDialog.Color;
				colorPanel.BackColor = alarm.HighlightColor;
				colorDialog.SaveCustomColors();
			}
		}

		/// <summary>
		/// The path box, the preset list and Browse are usable only while a sound is chosen.
		/// </summary>
		void playSoundCheckBox_CheckedChanged( object sender, EventArgs e )
		{
			soundTextBox.Enabled = playSoundCheckBox.Checked;
			soundsComboBox.Enabled = playSoundCheckBox.Checked;
			soundButton.Enabled = playSoundCheckBox.Checked;
		}

		void soundsComboBox_SelectedIndexChanged( object sender, EventArgs e )
		{
			// SelectedItem is always one of the keys, since the combo box is filled only from
			// userSounds.Keys.
			soundTextBox.Text = userSounds[ soundsComboBox.SelectedItem ].ToString();
		}

		/// <summary>
		/// A chosen file replaces whatever path was typed or picked from the list; cancelling
		/// leaves the text as it was.
		/// </summary>
		void soundButton_Click( object sender, EventArgs e )
		{
			if( openFileDialog.ShowDialog( this ) == DialogResult.OK )
				soundTextBox.Text = openFileDialog.FileName;
		}

		private void PopulateDropDown()
		{
			userSounds = GetUserDefinedSounds();
			// If no sounds are found, the drop-down stays empty.
			if( userSounds.Keys.Count == 0 )
			{
				soundsComboBox.Enabled = false;
				return;
			}
			// Entries appear in the collection's key order, which for a Hashtable-based collection
			// is not sorted.
			foreach( string s in userSounds.Keys )
				soundsComboBox.Items.Add( s );
		}

		/// <summary>
		/// This reads each event under the current user's default sound scheme. The default value
		/// of its ".Current" subkey holds the file, and only non-empty values are kept. If any
		/// error occurs, it is logged and whatever was gathered so far is returned, possibly
		/// nothing.
		/// </summary>
		private PropertyCollection GetUserDefinedSounds()
		{
			// The path is relative to HKEY_CURRENT_USER.
			string sUserDefinedSoundsRoot = @"AppEvents\Schemes\Apps\.Default";

			PropertyCollection pc = new PropertyCollection();

			RegistryKey HKey_CU = Registry.CurrentUser;
			RegistryKey k = null;
			RegistryKey k2 = null;

			try
			{
				// The key is opened read-only. If it is missing, k is null, GetSubKeyNames throws,
				// and the catch below returns an empty collection.
				k = HKey_CU.OpenSubKey( sUserDefinedSoundsRoot, false );

				string[] sSubKeys = k.GetSubKeyNames();
				foreach( string s in sSubKeys )
				{
					k2 = k.OpenSubKey( s + @"\.Current", false );
					if( k2 != null )
					{
						
						// GetValue(null) reads the key's unnamed default value, which holds the
						// sound file path.
						if( k2.GetValue(null) != null && k2.GetValue( null ).ToString().Length > 0 )
							pc.Add( s, k2.GetValue( null ).ToString() );
						k2.Close();
					}
				}
			}
			catch( System.Exception x )
			{
				Logging.Log( x );
			}
			finally
			{
				if( k != null )
					k.Close();
				if( HKey_CU != null )
					HKey_CU.Close();
			}
			return pc;
		}

		void alertsGroupBox_CollapseEvent( object sender )
		{
			// The conditions box takes over the height the alerts box gives up when collapsed, and
			// gives it back when the alerts box opens.
			if( alertsGroupBox.IsCollapsed )
				conditionsGroupBox.Height +=
					alertsGroupBox.FullHeight - alertsGroupBox.CollapsedHeight;
			else
				conditionsGroupBox.Height -=
					alertsGroupBox.FullHeight - alertsGroupBox.CollapsedHeight;
		}

		/// <summary>
		/// The order keeps SplitterDistance at or above Panel1MinSize at every step, starting from
		/// 271 and 235. Collapsing lowers the minimum first, and expanding raises the distance
		/// first.
		/// </summary>
		void applyConditionsGroupBox_CollapseEvent( object sender )
		{
			if( applyConditionsGroupBox.IsCollapsed )
			{
				// The splitter is locked while the filter box is collapsed, so the user cannot
				// drag the top panel open again.
				splitContainer1.IsSplitterFixed = true;
				// Without Bottom, shrinking the panel does not also shrink the box as the splitter
				// moves up.
				applyConditionsGroupBox.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
				splitContainer1.Panel1MinSize -=
					applyConditionsGroupBox.FullHeight -
					applyConditionsGroupBox.CollapsedHeight;
				splitContainer1.SplitterDistance -=
					applyConditionsGroupBox.FullHeight -
					applyConditionsGroupBox.CollapsedHeight;
			}
			else
			{
				splitContainer1.IsSplitterFixed = false;
				// Bottom is left off while the panel grows so the box keeps its height, then it is
				// added back so the box follows the bottom edge again.
				applyConditionsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				splitContainer1.SplitterDistance +=
					applyConditionsGroupBox.FullHeight -
					applyConditionsGroupBox.CollapsedHeight;
				splitContainer1.Panel1MinSize += 
					applyConditionsGroupBox.FullHeight -
					applyConditionsGroupBox.CollapsedHeight;
				applyConditionsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			}
		}

		#endregion

		/// <summary>
		/// Overwrites every alarm setting from the controls, including the conditions. It runs on
		/// every read of Alarm and in SaveAsNewAlarm.
		/// </summary>
		private void SaveAlarm()
		{
			alarm.AlarmName = alarmNameTextBox.Text;

			// save resources
			alarm.Resources = null;
			alarm.AnyResource = anyResourceCheckBox.Checked;
			if( !anyResourceCheckBox.Checked )
			{
				alarm.Resources = new List<string>();
				// Checked resources come first, then typed names. A name that is both checked and
				// typed is added twice.
				foreach( int index in resourcesCheckedListBox.CheckedIndices )
					alarm.Resources.Add( resourcesCheckedListBox.Items[ index ].ToString() );
				// For example, "Ann; Bob ,, Carl" gives "Ann", "Bob" and "Carl". Empty pieces are
				// dropped, and pieces that are only spaces become empty after Trim and are
				// skipped.
				string[] resources = resourcesTextBox.Text.Split( separators, StringSplitOptions.RemoveEmptyEntries );
				foreach( string res in resources )
				{
					string resource = res.Trim();
					if( resource != string.Empty )
						alarm.Resources.Add( resource );
				}
			}

			// save tasks
			alarm.NewTask = newTasksCheckBox.Checked;
			alarm.TaskUniqueIDs = null;
			alarm.AnyTask = anyTaskCheckBox.Checked;
			// ProjectIdentifier ends up as the file name of the last checked task that has a DMP.
			// It stays null if no such task exists or all tasks are chosen.
			alarm.ProjectIdentifier = null;
			if( !anyTaskCheckBox.Checked )
			{
				alarm.TaskUniqueIDs = new List<int>();
				// Task IDs are stored in the list box's checked order.
				foreach( int index in taskCheckedListBox.CheckedIndices )
				{
					DMPTask T = (DMPTask)taskCheckedListBox.Items[ index ];
					if( T.DMP != null )
						alarm.ProjectIdentifier = T.DMP.FileName;
					alarm.TaskUniqueIDs.Add( T.TaskUniqueID );
				}
			}

			alarm.Predecessors = predecessorsCheckBox.Checked;
			alarm.Successors = successorsCheckBox.Checked;
			alarm.ParentTask = parentTaskCheckBox.Checked;
			alarm.ChildTasks = childTasksCheckBox.Checked;

			// save alert
			alarm.Alert = AlarmBase<DMPTask>.AlertType.NONE;
			// Flags are combined with OR from NONE, so no flag from the earlier alarm state
			// survives.
			if( highlightCheckBox.Checked )
				alarm.Alert |= AlarmBase<DMPTask>.AlertType.HIGHLIGHT;
			alarm.FullRowHighlight = fullRowRadioButton.Checked;
			// The colour is always taken from the panel, even with highlighting off.
			// colorPanel_Click must therefore keep the panel's BackColor in step with the chosen
			// colour.
			alarm.HighlightColor = colorPanel.BackColor;
			// SoundFile is written only when sound is on; otherwise it keeps the alarm's previous
			// value.
			if( playSoundCheckBox.Checked )
			{
				alarm.Alert |= AlarmBase<DMPTask>.AlertType.SOUND;
				alarm.SoundFile = soundTextBox.Text;
			}
			if( showNoteCheckBox.Checked )
				alarm.Alert |= AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE;
			// The keep-until-closed flag is set independently of Show note, so it can be saved
			// without it.
			if( keepNoteCheckBox.Checked )
				alarm.Alert |= AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE_SEMIPERMANENT;

			// save conditions
			alarm.AndConditions.Clear();
			// Both pairs of condition lists are emptied first so nothing from an earlier save
			// remains. The filter control fills the ApplyTo lists and the trigger control fills
			// the others.
			alarm.OrConditions.Clear();
			alarm.ApplyToAndConditions.Clear();
			alarm.ApplyToOrConditions.Clear();
			applyAlarmConditionsControl.GetConditions( alarm.ApplyToAndConditions, alarm.ApplyToOrConditions );
			alarmConditionsControl.GetConditions( alarm.AndConditions, alarm.OrConditions );
		}

		/// <summary>
		/// Rebuilds every control from alarm and, for long names, also shortens alarm.AlarmName in
		/// the alarm object itself.
		/// </summary>
		private void LoadAlarm()
		{
			// Names are cut to 100 characters to match the MaxLength of the name text box.
			if( alarm.AlarmName.Length > 100 )
				alarm.AlarmName = alarm.AlarmName.Substring( 0, 100 );
			alarmNameTextBox.Text = alarm.AlarmName;
			// A null Resources list means "any resource". SaveAlarm stores null whenever that box
			// is ticked, and TaskUniqueIDs follows the same rule for "all tasks".
			anyResourceCheckBox.Checked = alarm.Resources == null;
			// Clearing Items also drops every old check mark; ClearSelected then removes only the
			// highlight selection, not checks.
			resourcesCheckedListBox.Items.Clear();
			resourcesCheckedListBox.Items.AddRange( Resources.ToArray() );
			resourcesCheckedListBox.ClearSelected();
			resourcesTextBox.Text = string.Empty;

			// resources
			if( alarm.Resources != null )
			{
				// Names that are not in the resource list go into the free-text box, separated by
				// commas, so SaveAlarm can split them back out.
				foreach( string resourceName in alarm.Resources )  // resources assigned to one (or more) tasks
				{
					int resourceIndex = resourcesCheckedListBox.Items.IndexOf( resourceName );
					if( resourceIndex >= 0 )
						resourcesCheckedListBox.SetItemChecked( resourceIndex, true );
					else if( resourcesTextBox.Text.Length > 0 )
						resourcesTextBox.Text += ", " + resourceName;
					else
						resourcesTextBox.Text += resourceName;
				}
			}

			// tasks
			newTasksCheckBox.Checked = alarm.NewTask;
			// Setting these boxes raises their CheckedChanged handlers, which enable or disable
			// the dependent controls to match.
			anyTaskCheckBox.Checked = alarm.AnyTask;
			taskCheckedListBox.Items.Clear();
			// The task list is rebuilt from Tasks on every load, so tasks checked before are
			// unchecked unless the alarm lists them.
			taskCheckedListBox.Items.AddRange( Tasks.ToArray() );
			taskCheckedListBox.ClearSelected();
			if( alarm.TaskUniqueIDs != null )
			{
				foreach( int uniqueID in alarm.TaskUniqueIDs )
				{
					// The index found in Tasks can be used directly in the list box because the
					// box was just filled from Tasks in the same order. IDs that are not found are
					// skipped.
					int TaskIndex = Tasks.FindIndex( delegate( DMPTask T ) { return T.TaskUniqueID == uniqueID; } );
					if( TaskIndex >= 0 && TaskIndex < taskCheckedListBox.Items.Count )
						taskCheckedListBox.SetItemChecked( TaskIndex, true );
				}
			}
			predecessorsCheckBox.Checked = alarm.Predecessors;
			successorsCheckBox.Checked = alarm.Successors;
			parentTaskCheckBox.Checked = alarm.ParentTask;
			childTasksCheckBox.Checked = alarm.ChildTasks;

			// alerts
			highlightCheckBox.Checked = ( alarm.Alert & AlarmBase<DMPTask>.AlertType.HIGHLIGHT ) == AlarmBase<DMPTask>.AlertType.HIGHLIGHT;
			// Exactly one radio button is set, so after a load the choice between full row and
			// cells only is never blank.
			fullRowRadioButton.Checked = alarm.FullRowHighlight;
			cellsOnlyRadioButton.Checked = !alarm.FullRowHighlight;
			colorPanel.BackColor = alarm.HighlightColor;
			playSoundCheckBox.Checked = ( alarm.Alert & AlarmBase<DMPTask>.AlertType.SOUND ) == AlarmBase<DMPTask>.AlertType.SOUND;
			// The path is shown even when the sound flag is off, so turning sound back on restores
			// it.
			soundTextBox.Text = alarm.SoundFile;
			showNoteCheckBox.Checked = ( alarm.Alert & AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE ) == AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE;
			keepNoteCheckBox.Checked = ( alarm.Alert & AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE_SEMIPERMANENT ) == AlarmBase<DMPTask>.AlertType.OUTLOOK_LIKE_SEMIPERMANENT;

			applyAlarmConditionsControl.AddConditions(
				alarm.ApplyToAndConditions, alarm.ApplyToOrConditions );
			alarmConditionsControl.AddConditions(
				alarm.AndConditions, alarm.OrConditions );
		}
		/// <summary>
		/// These separators are used to split the typed resource names.
		/// </summary>
		static char[] separators = new char[] { ',', ';' };
	}
}
