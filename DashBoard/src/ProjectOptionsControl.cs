/*
 * Keeps a group of project-handling settings in sync with a WinForms options page built from
 * checkboxes, a date-field combo, a numeric box and a text box. InitializeComponent must run
 * first, because it creates the controls and attaches their handlers. The constructor then copies
 * each stored setting into its control and hides rows based on configuration, login and
 * basic-viewer state. After that, user edits go through the handlers, which switch dependent
 * controls on or off and call SomethingChanged. Nothing is saved until OnApplyChangesEvent copies
 * the controls back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LiveProjectClassLibrary;

namespace DashBoard
{
    /// <summary>
    /// Options page for project plan handling. The constructor loads every control from
    /// Properties.Settings.Default, OnApplyChangesEvent writes them all back, and each change
    /// handler reports the edit through SomethingChanged.
    /// </summary>
    public class ProjectOptionsControl : SetupBaseControl
    {
        /// <summary>
        /// These are the combo's only items. The stored StoreSuggestionDateField must match one of
        /// them exactly, or the combo shows no selection.
        /// </summary>
        static string[] suggestionDateFields = new string[]{"Date1", "Date2", "Date3",  "Date4",  "Date5", "Date6", "Date7", "Date8", "Date9", "Date10",
                  "Start1", "Start2", "Start3",  "Start4", "Start5", "Start6", "Start7", "Start8", "Start9", "Start10",
                  "Finish1", "Finish2", "Finish3",  "Finish4", "Finish5", "Finish6", "Finish7", "Finish8", "Finish9", "Finish10"};

        /// <summary>
        /// groupBox1 holds every other control on the page, and exportGroupBox sits inside it
        /// holding the empty-task-name pair.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox closeProjectAfterUpdateCheckbox;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label fieldLabel;
        private System.Windows.Forms.ComboBox suggestionDateFieldComboBox;
        private System.Windows.Forms.CheckBox storeSuggestionDateCheckBox;
        private System.Windows.Forms.CheckBox useLPToUpdateProjectCheckBox;
        private System.Windows.Forms.CheckBox showTitleForProjectCheckBox;
        private System.Windows.Forms.CheckBox restoreXProjectsCheckBox;
        private System.Windows.Forms.Label restoreXProjectsLabel;
        /// <summary>
        /// The designer leaves this and its label disabled, and only the restore checkbox's state
        /// turns them on.
        /// </summary>
        private System.Windows.Forms.NumericUpDown restoreXProjectsNumericUpDown;
        private System.Windows.Forms.CheckBox defaultToUserDefinedColumnsCheckBox;
        private GroupBox exportGroupBox;
        private CheckBox xmlEmptyTaskNameCheckBox;
        private TextBox emptyTaskNameTextBox;
        private CheckBox showResourcePoolOnlyAssignmentsCheckBox;
        private CheckBox autoPublishCheckBox;
        private CheckBox publishToProjectServerCheckBox;
        /// <summary>
        /// The ToolTip is constructed with this container, so disposing the container also releases
        /// the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Managed components are released only on the disposing path; the base call runs in both
        /// cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never ran, hence the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The rows sit at Y 19, 44, 67, 90, 113, 136, 159, 184 and 207, with the export group at
        /// 230. The combo, its label, the restore count and label, and the task-name box all start
        /// disabled, and the direct-update checkbox starts hidden. Layout is suspended while
        /// children are added. BeginInit and EndInit bracket the NumericUpDown setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.publishToProjectServerCheckBox = new System.Windows.Forms.CheckBox();
            this.autoPublishCheckBox = new System.Windows.Forms.CheckBox();
            this.showResourcePoolOnlyAssignmentsCheckBox = new System.Windows.Forms.CheckBox();
            this.exportGroupBox = new System.Windows.Forms.GroupBox();
            this.emptyTaskNameTextBox = new System.Windows.Forms.TextBox();
            this.xmlEmptyTaskNameCheckBox = new System.Windows.Forms.CheckBox();
            this.defaultToUserDefinedColumnsCheckBox = new System.Windows.Forms.CheckBox();
            this.restoreXProjectsLabel = new System.Windows.Forms.Label();
            this.restoreXProjectsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.restoreXProjectsCheckBox = new System.Windows.Forms.CheckBox();
            this.showTitleForProjectCheckBox = new System.Windows.Forms.CheckBox();
            this.useLPToUpdateProjectCheckBox = new System.Windows.Forms.CheckBox();
            this.fieldLabel = new System.Windows.Forms.Label();
            this.closeProjectAfterUpdateCheckbox = new System.Windows.Forms.CheckBox();
            this.suggestionDateFieldComboBox = new System.Windows.Forms.ComboBox();
            this.storeSuggestionDateCheckBox = new System.Windows.Forms.CheckBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.exportGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.restoreXProjectsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.publishToProjectServerCheckBox);
            this.groupBox1.Controls.Add(this.autoPublishCheckBox);
            this.groupBox1.Controls.Add(this.showResourcePoolOnlyAssignmentsCheckBox);
            this.groupBox1.Controls.Add(this.exportGroupBox);
            this.groupBox1.Controls.Add(this.defaultToUserDefinedColumnsCheckBox);
            this.groupBox1.Controls.Add(this.restoreXProjectsLabel);
            this.groupBox1.Controls.Add(this.restoreXProjectsNumericUpDown);
            this.groupBox1.Controls.Add(this.restoreXProjectsCheckBox);
            this.groupBox1.Controls.Add(this.showTitleForProjectCheckBox);
            this.groupBox1.Controls.Add(this.useLPToUpdateProjectCheckBox);
            this.groupBox1.Controls.Add(this.fieldLabel);
            this.groupBox1.Controls.Add(this.closeProjectAfterUpdateCheckbox);
            this.groupBox1.Controls.Add(this.suggestionDateFieldComboBox);
            this.groupBox1.Controls.Add(this.storeSuggestionDateCheckBox);
            this.groupBox1.Location = new System.Drawing.Point(0, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(367, 321);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Project Update";
            // 
            // publishToProjectServerCheckBox
            // 
            this.publishToProjectServerCheckBox.AutoSize = true;
            this.publishToProjectServerCheckBox.Location = new System.Drawing.Point(6, 184);
            this.publishToProjectServerCheckBox.Name = "publishToProjectServerCheckBox";
            this.publishToProjectServerCheckBox.Size = new System.Drawing.Size(260, 17);
            this.publishToProjectServerCheckBox.TabIndex = 11;
            this.publishToProjectServerCheckBox.Text = "Publish project plan to Project Server after update";
            this.toolTip1.SetToolTip(this.publishToProjectServerCheckBox, "If checked, then the project information will be automatically published to Proj" +
                    "ect Server after an update is made.");
            this.publishToProjectServerCheckBox.UseVisualStyleBackColor = true;
            this.publishToProjectServerCheckBox.CheckedChanged += new System.EventHandler(this.publishToProjectServerCheckBox_CheckedChanged);
            // 
            // autoPublishCheckBox
            // 
            this.autoPublishCheckBox.AutoSize = true;
            this.autoPublishCheckBox.Location = new System.Drawing.Point(6, 136);
            this.autoPublishCheckBox.Name = "autoPublishCheckBox";
            this.autoPublishCheckBox.Size = new System.Drawing.Size(179, 17);
            this.autoPublishCheckBox.TabIndex = 10;
            this.autoPublishCheckBox.Text = "Auto-publish project after update";
            this.toolTip1.SetToolTip(this.autoPublishCheckBox, "If checked, then the project file will be automatically published after an update" +
                    " is made.\r\nOtherwise you will be prompted to publish the project file after each" +
                    " update.\r\n");
            this.autoPublishCheckBox.UseVisualStyleBackColor = true;
            this.autoPublishCheckBox.CheckedChanged += new System.EventHandler(this.autoPublishCheckBox_CheckedChanged);
            // 
            // showResourcePoolOnlyAssignmentsCheckBox
            // 
            this.showResourcePoolOnlyAssignmentsCheckBox.AutoSize = true;
            this.showResourcePoolOnlyAssignmentsCheckBox.Location = new System.Drawing.Point(6, 90);
            this.showResourcePoolOnlyAssignmentsCheckBox.Name = "showResourcePoolOnlyAssignmentsCheckBox";
            this.showResourcePoolOnlyAssignmentsCheckBox.Size = new System.Drawing.Size(203, 17);
            this.showResourcePoolOnlyAssignmentsCheckBox.TabIndex = 4;
            this.showResourcePoolOnlyAssignmentsCheckBox.Text = "Show resource pool only assignments";
            this.toolTip1.SetToolTip(this.showResourcePoolOnlyAssignmentsCheckBox, "Toggle this to control whether LiveProject will show resource assignments\r\nthat ar" +
                    "e found only from the resource pool. ");
            this.showResourcePoolOnlyAssignmentsCheckBox.UseVisualStyleBackColor = true;
            this.showResourcePoolOnlyAssignmentsCheckBox.CheckedChanged += new System.EventHandler(this.showResourcePoolOnlyAssignmentsCheckBox_CheckedChanged);
            // 
            // exportGroupBox
            // 
            this.exportGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.exportGroupBox.Controls.Add(this.emptyTaskNameTextBox);
            this.exportGroupBox.Controls.Add(this.xmlEmptyTaskNameCheckBox);
            this.exportGroupBox.Location = new System.Drawing.Point(3, 230);
            this.exportGroupBox.Name = "exportGroupBox";
            this.exportGroupBox.Size = new System.Drawing.Size(358, 80);
            this.exportGroupBox.TabIndex = 9;
            this.exportGroupBox.TabStop = false;
            this.exportGroupBox.Text = "Export";
            // 
            // emptyTaskNameTextBox
            // 
            this.emptyTaskNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.emptyTaskNameTextBox.Enabled = false;
            this.emptyTaskNameTextBox.Location = new System.Drawing.Point(6, 42);
            this.emptyTaskNameTextBox.MaxLength = 100;
            this.emptyTaskNameTextBox.Name = "emptyTaskNameTextBox";
            this.emptyTaskNameTextBox.Size = new System.Drawing.Size(346, 20);
            this.emptyTaskNameTextBox.TabIndex = 1;
            this.emptyTaskNameTextBox.TextChanged += new System.EventHandler(this.emptyTaskNameTextBox_TextChanged);
            // 
            // xmlEmptyTaskNameCheckBox
            // 
            this.xmlEmptyTaskNameCheckBox.AutoSize = true;
            this.xmlEmptyTaskNameCheckBox.Location = new System.Drawing.Point(6, 19);
            this.xmlEmptyTaskNameCheckBox.Name = "xmlEmptyTaskNameCheckBox";
            this.xmlEmptyTaskNameCheckBox.Size = new System.Drawing.Size(232, 17);
            this.xmlEmptyTaskNameCheckBox.TabIndex = 0;
            this.xmlEmptyTaskNameCheckBox.Text = "Fill in empty task names when saving as xml";
            this.xmlEmptyTaskNameCheckBox.UseVisualStyleBackColor = true;
            this.xmlEmptyTaskNameCheckBox.CheckedChanged += new System.EventHandler(this.xmlEmptyTaskNameCheckBox_CheckedChanged);
            // 
            // defaultToUserDefinedColumnsCheckBox
            // 
            this.defaultToUserDefinedColumnsCheckBox.AutoSize = true;
            this.defaultToUserDefinedColumnsCheckBox.Location = new System.Drawing.Point(6, 67);
            this.defaultToUserDefinedColumnsCheckBox.Name = "defaultToUserDefinedColumnsCheckBox";
            this.defaultToUserDefinedColumnsCheckBox.Size = new System.Drawing.Size(280, 17);
            this.defaultToUserDefinedColumnsCheckBox.TabIndex = 3;
            this.defaultToUserDefinedColumnsCheckBox.Text = "Default to user defined columns when opening project";
            this.defaultToUserDefinedColumnsCheckBox.UseVisualStyleBackColor = true;
            this.defaultToUserDefinedColumnsCheckBox.CheckedChanged += new System.EventHandler(this.defaultToUserDefinedColumnsCheckBox_CheckedChanged);
            // 
            // restoreXProjectsLabel
            // 
            this.restoreXProjectsLabel.AutoSize = true;
            this.restoreXProjectsLabel.Enabled = false;
            this.restoreXProjectsLabel.Location = new System.Drawing.Point(168, 20);
            this.restoreXProjectsLabel.Name = "restoreXProjectsLabel";
            this.restoreXProjectsLabel.Size = new System.Drawing.Size(136, 13);
            this.restoreXProjectsLabel.TabIndex = 7;
            this.restoreXProjectsLabel.Text = "local projects during startup";
            // 
            // restoreXProjectsNumericUpDown
            // 
            this.restoreXProjectsNumericUpDown.Enabled = false;
            this.restoreXProjectsNumericUpDown.Location = new System.Drawing.Point(100, 18);
            this.restoreXProjectsNumericUpDown.Name = "restoreXProjectsNumericUpDown";
            this.restoreXProjectsNumericUpDown.Size = new System.Drawing.Size(53, 20);
            this.restoreXProjectsNumericUpDown.TabIndex = 1;
            this.restoreXProjectsNumericUpDown.ValueChanged += new System.EventHandler(this.restoreXProjectsNumericUpDown_ValueChanged);
            // 
            // restoreXProjectsCheckBox
            // 
            this.restoreXProjectsCheckBox.AutoSize = true;
            this.restoreXProjectsCheckBox.Location = new System.Drawing.Point(6, 19);
            this.restoreXProjectsCheckBox.Name = "restoreXProjectsCheckBox";
            this.restoreXProjectsCheckBox.Size = new System.Drawing.Size(88, 17);
            this.restoreXProjectsCheckBox.TabIndex = 0;
            this.restoreXProjectsCheckBox.Text = "Restore only ";
            this.toolTip1.SetToolTip(this.restoreXProjectsCheckBox, "If checked, then LiveProject will restore any projects that were open when\r\nLivePr" +
                    "oject was last closed. Note: this flag doesn\'t affect server projects.");
            this.restoreXProjectsCheckBox.UseVisualStyleBackColor = true;
            this.restoreXProjectsCheckBox.CheckedChanged += new System.EventHandler(this.restoreProjectsCheckBox_CheckedChanged);
            // 
            // showTitleForProjectCheckBox
            // 
            this.showTitleForProjectCheckBox.AutoSize = true;
            this.showTitleForProjectCheckBox.Location = new System.Drawing.Point(6, 44);
            this.showTitleForProjectCheckBox.Name = "showTitleForProjectCheckBox";
            this.showTitleForProjectCheckBox.Size = new System.Drawing.Size(212, 17);
            this.showTitleForProjectCheckBox.TabIndex = 2;
            this.showTitleForProjectCheckBox.Text = "Show project title in addition to filename";
            this.showTitleForProjectCheckBox.UseVisualStyleBackColor = true;
            this.showTitleForProjectCheckBox.CheckedChanged += new System.EventHandler(this.showFilenameForProjectCheckBox_CheckedChanged);
            // 
            // useLPToUpdateProjectCheckBox
            // 
            this.useLPToUpdateProjectCheckBox.AutoSize = true;
            this.useLPToUpdateProjectCheckBox.Location = new System.Drawing.Point(6, 207);
            this.useLPToUpdateProjectCheckBox.Name = "useLPToUpdateProjectCheckBox";
            this.useLPToUpdateProjectCheckBox.Size = new System.Drawing.Size(286, 17);
            this.useLPToUpdateProjectCheckBox.TabIndex = 8;
            this.useLPToUpdateProjectCheckBox.Text = "Use LiveProject to update mpx/xml project files directly.";
            this.toolTip1.SetToolTip(this.useLPToUpdateProjectCheckBox, "If checked, then LiveProject will be used to directly update\r\nmpx/xml project fil" +
                    "es. No MS Project required.");
            this.useLPToUpdateProjectCheckBox.UseVisualStyleBackColor = true;
            this.useLPToUpdateProjectCheckBox.Visible = false;
            this.useLPToUpdateProjectCheckBox.CheckedChanged += new System.EventHandler(this.useLPToUpdateProjectCheckBox_CheckedChanged);
            // 
            // fieldLabel
            // 
            this.fieldLabel.AutoSize = true;
            this.fieldLabel.Enabled = false;
            this.fieldLabel.Location = new System.Drawing.Point(332, 160);
            this.fieldLabel.Name = "fieldLabel";
            this.fieldLabel.Size = new System.Drawing.Size(29, 13);
            this.fieldLabel.TabIndex = 5;
            this.fieldLabel.Text = "field.";
            // 
            // closeProjectAfterUpdateCheckbox
            // 
            this.closeProjectAfterUpdateCheckbox.AutoSize = true;
            this.closeProjectAfterUpdateCheckbox.Location = new System.Drawing.Point(6, 113);
            this.closeProjectAfterUpdateCheckbox.Name = "closeProjectAfterUpdateCheckbox";
            this.closeProjectAfterUpdateCheckbox.Size = new System.Drawing.Size(167, 17);
            this.closeProjectAfterUpdateCheckbox.TabIndex = 5;
            this.closeProjectAfterUpdateCheckbox.Text = "Close MS Project after update";
            this.toolTip1.SetToolTip(this.closeProjectAfterUpdateCheckbox, "If checked, then MS Project will be closed after an update is made.\r\nNote: If MS P" +
                    "roject is already open when the update is started then\r\nProject will not be clo" +
                    "sed after the update.");
            this.closeProjectAfterUpdateCheckbox.UseVisualStyleBackColor = true;
            this.closeProjectAfterUpdateCheckbox.CheckedChanged += new System.EventHandler(this.CloseProjectAfterUpdate_CheckedChanged);
            // 
            // suggestionDateFieldComboBox
            // 
            this.suggestionDateFieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.suggestionDateFieldComboBox.Enabled = false;
            this.suggestionDateFieldComboBox.FormattingEnabled = true;
            this.suggestionDateFieldComboBox.Location = new System.Drawing.Point(245, 157);
            this.suggestionDateFieldComboBox.MaxDropDownItems = 10;
            this.suggestionDateFieldComboBox.Name = "suggestionDateFieldComboBox";
            this.suggestionDateFieldComboBox.Size = new System.Drawing.Size(81, 21);
            this.suggestionDateFieldComboBox.TabIndex = 7;
            this.suggestionDateFieldComboBox.SelectedIndexChanged += new System.EventHandler(this.suggestionDateFieldComboBox_SelectedIndexChanged);
            // 
            // storeSuggestionDateCheckBox
            // 
            this.storeSuggestionDateCheckBox.AutoSize = true;
            this.storeSuggestionDateCheckBox.Location = new System.Drawing.Point(6, 159);
            this.storeSuggestionDateCheckBox.Name = "storeSuggestionDateCheckBox";
            this.storeSuggestionDateCheckBox.Size = new System.Drawing.Size(233, 17);
            this.storeSuggestionDateCheckBox.TabIndex = 6;
            this.storeSuggestionDateCheckBox.Text = "Store the latest suggestion date for a task in";
            this.toolTip1.SetToolTip(this.storeSuggestionDateCheckBox, "If checked, LiveProject will store the latest suggestion date for a task\r\nin the s" +
                    "elected field.");
            this.storeSuggestionDateCheckBox.UseVisualStyleBackColor = true;
            this.storeSuggestionDateCheckBox.Click += new System.EventHandler(this.storeSuggestionDateCheckBox_Click);
            this.storeSuggestionDateCheckBox.CheckedChanged += new System.EventHandler(this.storeSuggestionDateCheckBox_CheckedChanged);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // ProjectOptionsControl
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "ProjectOptionsControl";
            this.Size = new System.Drawing.Size(370, 325);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.exportGroupBox.ResumeLayout(false);
            this.exportGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.restoreXProjectsNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The change handlers are already attached by InitializeComponent, so setting Checked
        /// below can run them.
        /// </summary>
        public ProjectOptionsControl()
        {
            // The settings assignments below dereference these control fields, so they must be
            // created first.
            InitializeComponent();

            // F1 on this page opens this topic inside the help file set as the provider's
            // HelpNamespace.
            this.helpProvider1.SetHelpKeyword((Control)this, "OptionsProject.htm");
            this.helpProvider1.SetHelpNavigator((Control)this, System.Windows.Forms.HelpNavigator.Topic);

            // Each checkbox starts unchecked. A stored true therefore raises CheckedChanged and
            // calls SomethingChanged during loading, before any user edit.
            defaultToUserDefinedColumnsCheckBox.Checked = Properties.Settings.Default.DefaultToUserDefinedColumns;
            closeProjectAfterUpdateCheckbox.Checked = Properties.Settings.Default.CloseProjectAfterUpdate;
            autoPublishCheckBox.Checked = Properties.Settings.Default.AutoPublishAfterUpdate;
            // Setting Checked raises CheckedChanged only when the value differs. When the stored
            // value is true, that handler also enables the field combo and its label.
            storeSuggestionDateCheckBox.Checked = Properties.Settings.Default.StoreSuggestionDateOnUpdate;
            // Items must be added before SelectedItem is assigned on the next line, or the stored
            // field cannot be selected.
            suggestionDateFieldComboBox.Items.AddRange(suggestionDateFields);
            // If the stored value is null or not in the list, nothing is selected, and
            // OnApplyChangesEvent later writes null back.
            suggestionDateFieldComboBox.SelectedItem = Properties.Settings.Default.StoreSuggestionDateField;
            showTitleForProjectCheckBox.Checked = Properties.Settings.Default.ShowProjectTitleInAdditionToFilename;
            // This box is never made visible here, yet its value is still loaded and saved.
            useLPToUpdateProjectCheckBox.Checked = Properties.Settings.Default.UseLPToUpdateProjectPlans;
            // When the stored value is true, this raises CheckedChanged, and that handler also
            // reports a change.
            restoreXProjectsCheckBox.Checked = Properties.Settings.Default.RestoreOnlyXProjectsDuringStartup;
            // The NumericUpDown keeps its default 0 to 100 range, so a stored count outside it
            // makes this assignment throw.
            restoreXProjectsNumericUpDown.Value = Properties.Settings.Default.RestoreXProjectsDuringStartup;
            // The CheckedChanged handler does not run when the box stays unchecked, so enablement
            // is set here for both cases.
            restoreXProjectsNumericUpDown.Enabled = restoreXProjectsCheckBox.Checked;
            restoreXProjectsLabel.Enabled = restoreXProjectsCheckBox.Checked;
            showResourcePoolOnlyAssignmentsCheckBox.Checked = Properties.Settings.Default.ShowResourcePoolOnlyAssignments;
            xmlEmptyTaskNameCheckBox.Checked = Properties.Settings.Default.XmlFillInEmptyTaskName;
            // A non-empty stored name raises TextChanged, which calls SomethingChanged.
            emptyTaskNameTextBox.Text = Properties.Settings.Default.XmlEmptyTaskName;
            publishToProjectServerCheckBox.Checked = Properties.Settings.Default.PublishProjectAfterUpdate;

            // Update and publish options appear only in the "Collaboration" configuration or when
            // logged in. Otherwise they are hidden, and the export group moves up to the close
            // checkbox's Y (113) to fill the gap.
            if (RegistryManagement.DefaultConfiguration != "Collaboration" && !AccountLogin.LoggedIn )
            {
                storeSuggestionDateCheckBox.Visible = false;
                suggestionDateFieldComboBox.Visible = false;
                fieldLabel.Visible = false;
                closeProjectAfterUpdateCheckbox.Visible = false;
                autoPublishCheckBox.Visible = false;
                publishToProjectServerCheckBox.Visible = false;
                useLPToUpdateProjectCheckBox.Visible = false;
                // X is kept, so only the vertical position changes.
                this.exportGroupBox.Location = new System.Drawing.Point(exportGroupBox.Location.X, closeProjectAfterUpdateCheckbox.Location.Y);
            }

            // Basic viewer hides the export options whatever the configuration.
            if (Properties.Settings.Default.BasicViewer)
            {
                // Hidden export values are still written back on apply.
                this.exportGroupBox.Visible = false;
            }
        }

        /// <summary>
        /// Writes every control back to the settings, including hidden ones, so hidden options keep
        /// the values loaded in the constructor.
        /// </summary>
        protected override void OnApplyChangesEvent()
        {
            // Order matters only for the restore comparison below; the other writes are
            // independent.
            Properties.Settings.Default.DefaultToUserDefinedColumns = defaultToUserDefinedColumnsCheckBox.Checked;
            Properties.Settings.Default.CloseProjectAfterUpdate = closeProjectAfterUpdateCheckbox.Checked;
            Properties.Settings.Default.AutoPublishAfterUpdate = autoPublishCheckBox.Checked;
            Properties.Settings.Default.StoreSuggestionDateOnUpdate = storeSuggestionDateCheckBox.Checked;
            // This is null when nothing is selected in the combo.
            Properties.Settings.Default.StoreSuggestionDateField = (String)suggestionDateFieldComboBox.SelectedItem;
            // Saved even though the checkbox is hidden, so it keeps whatever value was loaded.
            Properties.Settings.Default.UseLPToUpdateProjectPlans = useLPToUpdateProjectCheckBox.Checked;
            Properties.Settings.Default.ShowProjectTitleInAdditionToFilename = showTitleForProjectCheckBox.Checked;
            // Compare before the assignments below; afterwards the values would always be equal.
            // Once set, the Set flag is never cleared here.
            if ((Properties.Settings.Default.RestoreOnlyXProjectsDuringStartup != restoreXProjectsCheckBox.Checked)
                || (Properties.Settings.Default.RestoreXProjectsDuringStartup != restoreXProjectsNumericUpDown.Value))
            {
                Properties.Settings.Default.RestoreOnlyXProjectsDuringStartupSet = true;
            }

            Properties.Settings.Default.RestoreOnlyXProjectsDuringStartup = restoreXProjectsCheckBox.Checked;
            // DecimalPlaces is left at 0, so the cast loses no fraction.
            Properties.Settings.Default.RestoreXProjectsDuringStartup = (int)restoreXProjectsNumericUpDown.Value; 
            Properties.Settings.Default.ShowResourcePoolOnlyAssignments = showResourcePoolOnlyAssignmentsCheckBox.Checked;
            Properties.Settings.Default.XmlFillInEmptyTaskName = xmlEmptyTaskNameCheckBox.Checked;
            Properties.Settings.Default.XmlEmptyTaskName = emptyTaskNameTextBox.Text;
            Properties.Settings.Default.PublishProjectAfterUpdate = publishToProjectServerCheckBox.Checked;

            // Called last, after every setting has been assigned.
            base.OnApplyChangesEvent();
        }

        private void CloseProjectAfterUpdate_CheckedChanged(Object sender, EventArgs e)
        {
            // None of the handlers saves anything; they only report the edit, and saving waits for
            // OnApplyChangesEvent.
            SomethingChanged();
        }

        private void storeSuggestionDateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // While disabled, the combo keeps its selection, and that selection is still saved on
            // apply.
            suggestionDateFieldComboBox.Enabled = storeSuggestionDateCheckBox.Checked;
            fieldLabel.Enabled = storeSuggestionDateCheckBox.Checked;
            SomethingChanged();
        }

        /// <summary>
        /// Selecting the stored value, as the constructor does, is not reported as a change.
        /// </summary>
        private void suggestionDateFieldComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, with "Start3" stored, selecting "Start3" is not reported, but picking
            // "Finish1" is. Switching back to "Start3" later reports nothing more, though the
            // earlier report still stands. The string comparison is by value.
            if( Properties.Settings.Default.StoreSuggestionDateField != (String)suggestionDateFieldComboBox.SelectedItem )
            {
                SomethingChanged();
            }
        }

        /// <summary>
        /// This counts on Click, not CheckedChanged, so the constructor's programmatic Checked
        /// assignment is not counted.
        /// </summary>
        private void storeSuggestionDateCheckBox_Click(object sender, EventArgs e)
        {
            // This runs on every click, whether the box is being checked or unchecked, and does
            // not depend on whether the setting is later applied.
            ObraRo.Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.NAME_HARVESTER);
        }

        private void useLPToUpdateProjectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged(); 
        }

        private void showFilenameForProjectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        private void restoreProjectsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors the constructor's enablement lines, so the count and its label track
            // the checkbox after load.
            restoreXProjectsNumericUpDown.Enabled = restoreXProjectsCheckBox.Checked;
            restoreXProjectsLabel.Enabled = restoreXProjectsCheckBox.Checked;
            SomethingChanged();
        }

        private void restoreXProjectsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The constructor's Value assignment also raises this handler when the stored count is
            // not zero.
            SomethingChanged();
        }

        private void defaultToUserDefinedColumnsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        /// <summary>
        /// The name box is editable only while filling is on, but its text is saved either way.
        /// </summary>
        private void xmlEmptyTaskNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Turning filling off only disables the box; its text is kept and still saved.
            emptyTaskNameTextBox.Enabled = xmlEmptyTaskNameCheckBox.Checked;
            SomethingChanged();
        }

        private void emptyTaskNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // This is raised on every keystroke, so each edit calls SomethingChanged.
            SomethingChanged();
        }

        private void showResourcePoolOnlyAssignmentsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        private void autoPublishCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }

        private void publishToProjectServerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SomethingChanged();
        }
    }
}
