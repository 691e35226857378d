/*
 * Lets the user pick colors for task, transaction, edit-rule and Bugzilla bars, and edit a set of
 * custom color rules. Every bar opens the one shared ColorDialogPlus; the picked color goes onto
 * the control, and its data binding carries it into Properties.Settings.Default. The checkbox
 * value and the cloned rule list stay local to the dialog until OK copies them into the settings
 * and ProjectOrganizer.CustomColorRules and then saves. Because the constructor saves the settings
 * first, a Reload on Cancel or on any other non-OK close returns every color to its value when the
 * dialog opened.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using ObraRo;
using MelnoTia.LiveProject;


namespace DashBoard
{
	/// <summary>
	/// Dialog for the LiveProject colors. Picked colors go into Properties.Settings.Default in
	/// memory at once; OK saves them to disk and Cancel reloads the saved values. Custom color
	/// rules are edited on copies and only written back on OK.
	/// </summary>
	public class CustomizeLPColorsDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Disposed in Dispose only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TBOnTime;
		private System.Windows.Forms.TextBox TBDelayed;
		private System.Windows.Forms.TextBox TBComplete;
		private System.Windows.Forms.TextBox TBUnresolved;
		private System.Windows.Forms.TextBox TBConflict;
		private System.Windows.Forms.TextBox TBAccept;
		private System.Windows.Forms.TextBox TBReject;
		private System.Windows.Forms.TextBox TBError;
		/// <summary>
		/// Shows its color as BorderColor rather than BackColor, and has no binding, so
		/// HighlightBorderColor is read and written by hand in TBHighlight_Click and
		/// resetButton_Click.
		/// </summary>
		private HighlightBorderTextControl TBHighlight;
		private System.Windows.Forms.Button resetButton;
		private System.Windows.Forms.Button okButton;
        private HighlightCornerTextControl mustEditRuleHighlightCornerTextControl;
        private HighlightCornerTextControl cannotEditRuleHighlightCornerTextControl;
        private HighlightCornerTextControl notEmptyRuleHighlightCornerTextControl;
        private HighlightCornerTextControl ifChangedRuleHighlightCornerTextControl;
        private HighlightCornerTextControl validateRuleHighlightCornerTextControl;
        private System.Windows.Forms.GroupBox lpColorsGroupBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button cancelButton;
        /// <summary>
        /// One picker shared by every bar; each click seeds it with that bar's current color, so no
        /// color carries over from the previous bar.
        /// </summary>
        private Forms.ColorDialogPlus colorDialog1;
        private GroupBox bugzillaGroupBox;
        private TextBox bugzillaLaterTextBox;
        private TextBox bugzillaNewTextBox;
        private TextBox bugzillaFixedTextBox;
        private TextBox bugzillaInvalidTextBox;
        private TextBox bugzillaWorksForMeTextBox;
        private TextBox bugzillaWontFixTextBox;
        private TextBox bugzillaDuplicateTextBox;
        private TextBox bugzillaAssignedTextBox;
        private GroupBox groupBox3;
        /// <summary>
        /// Working clones of ProjectOrganizer.CustomColorRules; customColorRulesControl1 edits this
        /// same list object, and okButton_Click copies its contents back.
        /// </summary>
        private List<CustomColorRule> rules = new List<CustomColorRule>();
        private CustomColorRulesControl customColorRulesControl1;
        private HelpProvider helpProvider1;
        private TextBox bugzillaVerifiedTextBox;
        private TextBox bugzillaClosedTextBox;
        /// <summary>
        /// Not bound; its Checked value also decides whether the on-time, delayed and complete bars
        /// are enabled.
        /// </summary>
        private CheckBox useLPColorsCheckBox;
        private TextBox bugzillaReopenedTextBox;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose, not when
			// finalizing.
			if( disposing )
			{
				// The check covers the case where no container was created.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base Form then disposes the child controls and the window handle.
			base.Dispose( disposing );
		}

        /// <summary>
        /// Each color bar's BackColor or CornerColor is bound to a setting with OnPropertyChanged.
        /// Setting the control property writes the setting at once, and a setting change updates
        /// the control. TBHighlight has no binding and is handled by hand.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.resetButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.lpColorsGroupBox = new System.Windows.Forms.GroupBox();
            this.useLPColorsCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.colorDialog1 = new DashBoard.Forms.ColorDialogPlus();
            this.bugzillaGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.bugzillaReopenedTextBox = new System.Windows.Forms.TextBox();
            this.bugzillaVerifiedTextBox = new System.Windows.Forms.TextBox();
            this.bugzillaClosedTextBox = new System.Windows.Forms.TextBox();
            this.bugzillaInvalidTextBox = new System.Windows.Forms.TextBox();
            this.bugzillaWorksForMeTextBox = new System.Windows.Forms.TextBox();
            this.bugzillaWontFixTextBox = new System.Windows.Forms.TextBox();
            this.bugzillaDuplicateTextBox = new System.Windows.Forms.TextBox();
            this.bugzillaAssignedTextBox = new System.Windows.Forms.TextBox();
            this.bugzillaLaterTextBox = new System.Windows.Forms.TextBox();
            this.bugzillaNewTextBox = new System.Windows.Forms.TextBox();
            this.bugzillaFixedTextBox = new System.Windows.Forms.TextBox();
            this.TBOnTime = new System.Windows.Forms.TextBox();
            this.TBDelayed = new System.Windows.Forms.TextBox();
            this.TBComplete = new System.Windows.Forms.TextBox();
            this.TBUnresolved = new System.Windows.Forms.TextBox();
            this.TBConflict = new System.Windows.Forms.TextBox();
            this.TBAccept = new System.Windows.Forms.TextBox();
            this.TBReject = new System.Windows.Forms.TextBox();
            this.TBError = new System.Windows.Forms.TextBox();
            this.customColorRulesControl1 = new DashBoard.CustomColorRulesControl();
            this.validateRuleHighlightCornerTextControl = new DashBoard.HighlightCornerTextControl();
            this.ifChangedRuleHighlightCornerTextControl = new DashBoard.HighlightCornerTextControl();
            this.mustEditRuleHighlightCornerTextControl = new DashBoard.HighlightCornerTextControl();
            this.notEmptyRuleHighlightCornerTextControl = new DashBoard.HighlightCornerTextControl();
            this.cannotEditRuleHighlightCornerTextControl = new DashBoard.HighlightCornerTextControl();
            this.TBHighlight = new DashBoard.HighlightBorderTextControl();
            this.lpColorsGroupBox.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.bugzillaGroupBox.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(275, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Click on bars to configure the colors used by LiveProject:";
            // 
            // resetButton
            // 
            this.resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.resetButton.Location = new System.Drawing.Point(12, 712);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(118, 23);
            this.resetButton.TabIndex = 6;
            this.resetButton.Text = "Reset to Default";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(459, 712);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // lpColorsGroupBox
            // 
            this.lpColorsGroupBox.Controls.Add(this.useLPColorsCheckBox);
            this.lpColorsGroupBox.Controls.Add(this.TBOnTime);
            this.lpColorsGroupBox.Controls.Add(this.TBDelayed);
            this.lpColorsGroupBox.Controls.Add(this.TBComplete);
            this.lpColorsGroupBox.Controls.Add(this.TBUnresolved);
            this.lpColorsGroupBox.Controls.Add(this.TBConflict);
            this.lpColorsGroupBox.Controls.Add(this.TBAccept);
            this.lpColorsGroupBox.Controls.Add(this.TBReject);
            this.lpColorsGroupBox.Controls.Add(this.TBError);
            this.lpColorsGroupBox.Controls.Add(this.TBHighlight);
            this.lpColorsGroupBox.Location = new System.Drawing.Point(12, 34);
            this.lpColorsGroupBox.Name = "lpColorsGroupBox";
            this.lpColorsGroupBox.Size = new System.Drawing.Size(322, 296);
            this.lpColorsGroupBox.TabIndex = 0;
            this.lpColorsGroupBox.TabStop = false;
            this.lpColorsGroupBox.Text = "Task / Resource Colors";
            // 
            // useLPColorsCheckBox
            // 
            this.useLPColorsCheckBox.AutoSize = true;
            this.useLPColorsCheckBox.Checked = true;
            this.useLPColorsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useLPColorsCheckBox.Location = new System.Drawing.Point(6, 21);
            this.useLPColorsCheckBox.Name = "useLPColorsCheckBox";
            this.useLPColorsCheckBox.Size = new System.Drawing.Size(163, 17);
            this.useLPColorsCheckBox.TabIndex = 10;
            this.useLPColorsCheckBox.Text = "Use LiveProject status colors";
            this.useLPColorsCheckBox.UseVisualStyleBackColor = true;
            this.useLPColorsCheckBox.CheckedChanged += new System.EventHandler(this.useLPColorsCheckBox_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.validateRuleHighlightCornerTextControl);
            this.groupBox2.Controls.Add(this.ifChangedRuleHighlightCornerTextControl);
            this.groupBox2.Controls.Add(this.mustEditRuleHighlightCornerTextControl);
            this.groupBox2.Controls.Add(this.notEmptyRuleHighlightCornerTextControl);
            this.groupBox2.Controls.Add(this.cannotEditRuleHighlightCornerTextControl);
            this.groupBox2.Location = new System.Drawing.Point(340, 34);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(275, 296);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Project Edit Rule Indicator Colors";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(540, 712);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // colorDialog1
            // 
            this.colorDialog1.AnyColor = true;
            this.colorDialog1.FullOpen = true;
            // 
            // bugzillaGroupBox
            // 
            this.bugzillaGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bugzillaGroupBox.Controls.Add(this.bugzillaReopenedTextBox);
            this.bugzillaGroupBox.Controls.Add(this.bugzillaVerifiedTextBox);
            this.bugzillaGroupBox.Controls.Add(this.bugzillaClosedTextBox);
            this.bugzillaGroupBox.Controls.Add(this.bugzillaInvalidTextBox);
            this.bugzillaGroupBox.Controls.Add(this.bugzillaWorksForMeTextBox);
            this.bugzillaGroupBox.Controls.Add(this.bugzillaWontFixTextBox);
            this.bugzillaGroupBox.Controls.Add(this.bugzillaDuplicateTextBox);
            this.bugzillaGroupBox.Controls.Add(this.bugzillaAssignedTextBox);
            this.bugzillaGroupBox.Controls.Add(this.bugzillaLaterTextBox);
            this.bugzillaGroupBox.Controls.Add(this.bugzillaNewTextBox);
            this.bugzillaGroupBox.Controls.Add(this.bugzillaFixedTextBox);
            this.bugzillaGroupBox.Location = new System.Drawing.Point(12, 336);
            this.bugzillaGroupBox.Name = "bugzillaGroupBox";
            this.bugzillaGroupBox.Size = new System.Drawing.Size(603, 177);
            this.bugzillaGroupBox.TabIndex = 2;
            this.bugzillaGroupBox.TabStop = false;
            this.bugzillaGroupBox.Text = "Bugzilla Colors";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.customColorRulesControl1);
            this.groupBox3.Location = new System.Drawing.Point(12, 519);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(603, 187);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Custom Color Rules";
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // bugzillaReopenedTextBox
            // 
            this.bugzillaReopenedTextBox.BackColor = global::DashBoard.Properties.Settings.Default.BugzillaReopenedColor;
            this.bugzillaReopenedTextBox.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "BugzillaReopenedColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.bugzillaReopenedTextBox.Location = new System.Drawing.Point(6, 97);
            this.bugzillaReopenedTextBox.Name = "bugzillaReopenedTextBox";
            this.bugzillaReopenedTextBox.ReadOnly = true;
            this.bugzillaReopenedTextBox.Size = new System.Drawing.Size(293, 20);
            this.bugzillaReopenedTextBox.TabIndex = 12;
            this.bugzillaReopenedTextBox.Text = "Bug is REOPENED";
            this.bugzillaReopenedTextBox.Click += new System.EventHandler(this.bugzillaReopenedTextBox_Click);
            // 
            // bugzillaVerifiedTextBox
            // 
            this.bugzillaVerifiedTextBox.BackColor = global::DashBoard.Properties.Settings.Default.BugzillaVerifiedColor;
            this.bugzillaVerifiedTextBox.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "BugzillaVerifiedColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.bugzillaVerifiedTextBox.Location = new System.Drawing.Point(6, 149);
            this.bugzillaVerifiedTextBox.Name = "bugzillaVerifiedTextBox";
            this.bugzillaVerifiedTextBox.ReadOnly = true;
            this.bugzillaVerifiedTextBox.Size = new System.Drawing.Size(293, 20);
            this.bugzillaVerifiedTextBox.TabIndex = 14;
            this.bugzillaVerifiedTextBox.Text = "Bug is VERIFIED";
            this.bugzillaVerifiedTextBox.Click += new System.EventHandler(this.bugzillaVerifiedTextBox_Click);
            // 
            // bugzillaClosedTextBox
            // 
            this.bugzillaClosedTextBox.BackColor = global::DashBoard.Properties.Settings.Default.BugzillaClosedColor;
            this.bugzillaClosedTextBox.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "BugzillaClosedColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.bugzillaClosedTextBox.Location = new System.Drawing.Point(6, 123);
            this.bugzillaClosedTextBox.Name = "bugzillaClosedTextBox";
            this.bugzillaClosedTextBox.ReadOnly = true;
            this.bugzillaClosedTextBox.Size = new System.Drawing.Size(293, 20);
            this.bugzillaClosedTextBox.TabIndex = 13;
            this.bugzillaClosedTextBox.Text = "Bug is CLOSED";
            this.bugzillaClosedTextBox.Click += new System.EventHandler(this.bugzillaClosedTextBox_Click);
            // 
            // bugzillaInvalidTextBox
            // 
            this.bugzillaInvalidTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bugzillaInvalidTextBox.BackColor = global::DashBoard.Properties.Settings.Default.BugzillaInvalidColor;
            this.bugzillaInvalidTextBox.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "BugzillaInvalidColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.bugzillaInvalidTextBox.Location = new System.Drawing.Point(305, 123);
            this.bugzillaInvalidTextBox.Name = "bugzillaInvalidTextBox";
            this.bugzillaInvalidTextBox.ReadOnly = true;
            this.bugzillaInvalidTextBox.Size = new System.Drawing.Size(292, 20);
            this.bugzillaInvalidTextBox.TabIndex = 19;
            this.bugzillaInvalidTextBox.Text = "Bug is RESOLVED + INVALID";
            this.bugzillaInvalidTextBox.Click += new System.EventHandler(this.bugzillaInvalidTextBox_Click);
            // 
            // bugzillaWorksForMeTextBox
            // 
            this.bugzillaWorksForMeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bugzillaWorksForMeTextBox.BackColor = global::DashBoard.Properties.Settings.Default.BugzillaWorksForMeColor;
            this.bugzillaWorksForMeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "BugzillaWorksForMeColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.bugzillaWorksForMeTextBox.Location = new System.Drawing.Point(305, 71);
            this.bugzillaWorksForMeTextBox.Name = "bugzillaWorksForMeTextBox";
            this.bugzillaWorksForMeTextBox.ReadOnly = true;
            this.bugzillaWorksForMeTextBox.Size = new System.Drawing.Size(292, 20);
            this.bugzillaWorksForMeTextBox.TabIndex = 17;
            this.bugzillaWorksForMeTextBox.Text = "Bug is RESOLVED + WORKSFORME";
            this.bugzillaWorksForMeTextBox.Click += new System.EventHandler(this.bugzillaWorksForMeTextBox_Click);
            // 
            // bugzillaWontFixTextBox
            // 
            this.bugzillaWontFixTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bugzillaWontFixTextBox.BackColor = global::DashBoard.Properties.Settings.Default.BugzillaWontFixColor;
            this.bugzillaWontFixTextBox.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "BugzillaWontFixColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.bugzillaWontFixTextBox.Location = new System.Drawing.Point(305, 45);
            this.bugzillaWontFixTextBox.Name = "bugzillaWontFixTextBox";
            this.bugzillaWontFixTextBox.ReadOnly = true;
            this.bugzillaWontFixTextBox.Size = new System.Drawing.Size(292, 20);
            this.bugzillaWontFixTextBox.TabIndex = 16;
            this.bugzillaWontFixTextBox.Text = "Bug is RESOLVED + WONTFIX";
            this.bugzillaWontFixTextBox.Click += new System.EventHandler(this.bugzillaWontFixTextBox_Click);
            // 
            // bugzillaDuplicateTextBox
            // 
            this.bugzillaDuplicateTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bugzillaDuplicateTextBox.BackColor = global::DashBoard.Properties.Settings.Default.BugzillaDuplicateColor;
            this.bugzillaDuplicateTextBox.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "BugzillaDuplicateColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.bugzillaDuplicateTextBox.Location = new System.Drawing.Point(305, 97);
            this.bugzillaDuplicateTextBox.Name = "bugzillaDuplicateTextBox";
            this.bugzillaDuplicateTextBox.ReadOnly = true;
            this.bugzillaDuplicateTextBox.Size = new System.Drawing.Size(292, 20);
            this.bugzillaDuplicateTextBox.TabIndex = 18;
            this.bugzillaDuplicateTextBox.Text = "Bug is RESOLVED + DUPLICATE";
            this.bugzillaDuplicateTextBox.Click += new System.EventHandler(this.bugzillaDuplicateTextBox_Click);
            // 
            // bugzillaAssignedTextBox
            // 
            this.bugzillaAssignedTextBox.BackColor = global::DashBoard.Properties.Settings.Default.BugzillaAssignedColor;
            this.bugzillaAssignedTextBox.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "BugzillaAssignedColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.bugzillaAssignedTextBox.Location = new System.Drawing.Point(6, 71);
            this.bugzillaAssignedTextBox.Name = "bugzillaAssignedTextBox";
            this.bugzillaAssignedTextBox.ReadOnly = true;
            this.bugzillaAssignedTextBox.Size = new System.Drawing.Size(293, 20);
            this.bugzillaAssignedTextBox.TabIndex = 11;
            this.bugzillaAssignedTextBox.Text = "Bug is ASSIGNED";
            this.bugzillaAssignedTextBox.Click += new System.EventHandler(this.bugzillaAssignedTextBox_Click);
            // 
            // bugzillaLaterTextBox
            // 
            this.bugzillaLaterTextBox.BackColor = global::DashBoard.Properties.Settings.Default.BugzillaLaterColor;
            this.bugzillaLaterTextBox.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "BugzillaLaterColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.bugzillaLaterTextBox.Location = new System.Drawing.Point(6, 19);
            this.bugzillaLaterTextBox.Name = "bugzillaLaterTextBox";
            this.bugzillaLaterTextBox.ReadOnly = true;
            this.bugzillaLaterTextBox.Size = new System.Drawing.Size(293, 20);
            this.bugzillaLaterTextBox.TabIndex = 9;
            this.bugzillaLaterTextBox.Text = "Bug is RESOLVED + LATER";
            this.bugzillaLaterTextBox.Click += new System.EventHandler(this.bugzillaLaterTextBox_Click);
            // 
            // bugzillaNewTextBox
            // 
            this.bugzillaNewTextBox.BackColor = global::DashBoard.Properties.Settings.Default.BugzillaNewColor;
            this.bugzillaNewTextBox.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "BugzillaNewColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.bugzillaNewTextBox.Location = new System.Drawing.Point(6, 45);
            this.bugzillaNewTextBox.Name = "bugzillaNewTextBox";
            this.bugzillaNewTextBox.ReadOnly = true;
            this.bugzillaNewTextBox.Size = new System.Drawing.Size(293, 20);
            this.bugzillaNewTextBox.TabIndex = 10;
            this.bugzillaNewTextBox.Text = "Bug is NEW";
            this.bugzillaNewTextBox.Click += new System.EventHandler(this.bugzillaNewTextBox_Click);
            // 
            // bugzillaFixedTextBox
            // 
            this.bugzillaFixedTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bugzillaFixedTextBox.BackColor = global::DashBoard.Properties.Settings.Default.BugzillaFixedColor;
            this.bugzillaFixedTextBox.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "BugzillaFixedColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.bugzillaFixedTextBox.Location = new System.Drawing.Point(305, 19);
            this.bugzillaFixedTextBox.Name = "bugzillaFixedTextBox";
            this.bugzillaFixedTextBox.ReadOnly = true;
            this.bugzillaFixedTextBox.Size = new System.Drawing.Size(292, 20);
            this.bugzillaFixedTextBox.TabIndex = 15;
            this.bugzillaFixedTextBox.Text = "Bug is RESOLVED + FIXED";
            this.bugzillaFixedTextBox.Click += new System.EventHandler(this.bugzillaFixedTextBox_Click);
            // 
            // TBOnTime
            // 
            this.TBOnTime.BackColor = global::DashBoard.Properties.Settings.Default.TaskOnTimeColor;
            this.TBOnTime.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "TaskOnTimeColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBOnTime.Location = new System.Drawing.Point(6, 49);
            this.TBOnTime.Name = "TBOnTime";
            this.TBOnTime.ReadOnly = true;
            this.TBOnTime.Size = new System.Drawing.Size(310, 20);
            this.TBOnTime.TabIndex = 1;
            this.TBOnTime.Text = "Task is on time / Resource has work to be done.";
            this.TBOnTime.Click += new System.EventHandler(this.TBOnTime_Click);
            // 
            // TBDelayed
            // 
            this.TBDelayed.BackColor = global::DashBoard.Properties.Settings.Default.TaskLateColor;
            this.TBDelayed.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "TaskLateColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBDelayed.Location = new System.Drawing.Point(6, 75);
            this.TBDelayed.Name = "TBDelayed";
            this.TBDelayed.ReadOnly = true;
            this.TBDelayed.Size = new System.Drawing.Size(310, 20);
            this.TBDelayed.TabIndex = 2;
            this.TBDelayed.Text = "Task is delayed / Resource is overallocated.";
            this.TBDelayed.Click += new System.EventHandler(this.TBDelayed_Click);
            // 
            // TBComplete
            // 
            this.TBComplete.BackColor = global::DashBoard.Properties.Settings.Default.TaskCompletedColor;
            this.TBComplete.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "TaskCompletedColor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBComplete.Location = new System.Drawing.Point(6, 101);
            this.TBComplete.Name = "TBComplete";
            this.TBComplete.ReadOnly = true;
            this.TBComplete.Size = new System.Drawing.Size(310, 20);
            this.TBComplete.TabIndex = 3;
            this.TBComplete.Text = "Task is complete / Resource has completed all work.";
            this.TBComplete.Click += new System.EventHandler(this.TBComplete_Click);
            // 
            // TBUnresolved
            // 
            this.TBUnresolved.BackColor = global::DashBoard.Properties.Settings.Default.ColorTransactions;
            this.TBUnresolved.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "ColorTransactions", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBUnresolved.Location = new System.Drawing.Point(6, 127);
            this.TBUnresolved.Name = "TBUnresolved";
            this.TBUnresolved.ReadOnly = true;
            this.TBUnresolved.Size = new System.Drawing.Size(310, 20);
            this.TBUnresolved.TabIndex = 4;
            this.TBUnresolved.Text = "A pending change exists";
            this.TBUnresolved.Click += new System.EventHandler(this.TBUnresolved_Click);
            // 
            // TBConflict
            // 
            this.TBConflict.BackColor = global::DashBoard.Properties.Settings.Default.ColorConflictedTransaction;
            this.TBConflict.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "ColorConflictedTransaction", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBConflict.Location = new System.Drawing.Point(6, 153);
            this.TBConflict.Name = "TBConflict";
            this.TBConflict.ReadOnly = true;
            this.TBConflict.Size = new System.Drawing.Size(310, 20);
            this.TBConflict.TabIndex = 5;
            this.TBConflict.Text = "Pending change has a conflict";
            this.TBConflict.Click += new System.EventHandler(this.TBConflict_Click);
            // 
            // TBAccept
            // 
            this.TBAccept.BackColor = global::DashBoard.Properties.Settings.Default.ColorAcceptedTransaction;
            this.TBAccept.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "ColorAcceptedTransaction", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBAccept.Location = new System.Drawing.Point(6, 179);
            this.TBAccept.Name = "TBAccept";
            this.TBAccept.ReadOnly = true;
            this.TBAccept.Size = new System.Drawing.Size(310, 20);
            this.TBAccept.TabIndex = 6;
            this.TBAccept.Text = "A change was accepted";
            this.TBAccept.Click += new System.EventHandler(this.TBAccept_Click);
            // 
            // TBReject
            // 
            this.TBReject.BackColor = global::DashBoard.Properties.Settings.Default.ColorRejectedTransaction;
            this.TBReject.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "ColorRejectedTransaction", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBReject.Location = new System.Drawing.Point(6, 205);
            this.TBReject.Name = "TBReject";
            this.TBReject.ReadOnly = true;
            this.TBReject.Size = new System.Drawing.Size(310, 20);
            this.TBReject.TabIndex = 7;
            this.TBReject.Text = "A change was rejected";
            this.TBReject.Click += new System.EventHandler(this.TBReject_Click);
            // 
            // TBError
            // 
            this.TBError.BackColor = global::DashBoard.Properties.Settings.Default.ColorErrorTransaction;
            this.TBError.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::DashBoard.Properties.Settings.Default, "ColorErrorTransaction", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.TBError.Location = new System.Drawing.Point(6, 231);
            this.TBError.Name = "TBError";
            this.TBError.ReadOnly = true;
            this.TBError.Size = new System.Drawing.Size(310, 20);
            this.TBError.TabIndex = 8;
            this.TBError.Text = "There was an error while updating Project file";
            this.TBError.Click += new System.EventHandler(this.TBError_Click);
            // 
            // customColorRulesControl1
            // 
            this.customColorRulesControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customColorRulesControl1.Location = new System.Drawing.Point(6, 19);
            this.customColorRulesControl1.Name = "customColorRulesControl1";
            this.customColorRulesControl1.Size = new System.Drawing.Size(591, 162);
            this.customColorRulesControl1.TabIndex = 0;
            // 
            // validateRuleHighlightCornerTextControl
            // 
            this.validateRuleHighlightCornerTextControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.validateRuleHighlightCornerTextControl.CornerColor = global::DashBoard.Properties.Settings.Default.RuleColorValidate;
            this.validateRuleHighlightCornerTextControl.CornerSize = 10;
            this.validateRuleHighlightCornerTextControl.DataBindings.Add(new System.Windows.Forms.Binding("CornerColor", global::DashBoard.Properties.Settings.Default, "RuleColorValidate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.validateRuleHighlightCornerTextControl.Location = new System.Drawing.Point(6, 19);
            this.validateRuleHighlightCornerTextControl.Multiline = true;
            this.validateRuleHighlightCornerTextControl.Name = "validateRuleHighlightCornerTextControl";
            this.validateRuleHighlightCornerTextControl.ReadOnly = true;
            this.validateRuleHighlightCornerTextControl.Size = new System.Drawing.Size(263, 24);
            this.validateRuleHighlightCornerTextControl.TabIndex = 1;
            this.validateRuleHighlightCornerTextControl.Text = "Rule - Validate";
            this.validateRuleHighlightCornerTextControl.Click += new System.EventHandler(this.validateRuleHighlightCornerTextControl_Click);
            // 
            // ifChangedRuleHighlightCornerTextControl
            // 
            this.ifChangedRuleHighlightCornerTextControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ifChangedRuleHighlightCornerTextControl.CornerColor = global::DashBoard.Properties.Settings.Default.RuleColorIfChanged;
            this.ifChangedRuleHighlightCornerTextControl.CornerSize = 10;
            this.ifChangedRuleHighlightCornerTextControl.DataBindings.Add(new System.Windows.Forms.Binding("CornerColor", global::DashBoard.Properties.Settings.Default, "RuleColorIfChanged", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.ifChangedRuleHighlightCornerTextControl.Location = new System.Drawing.Point(6, 109);
            this.ifChangedRuleHighlightCornerTextControl.Multiline = true;
            this.ifChangedRuleHighlightCornerTextControl.Name = "ifChangedRuleHighlightCornerTextControl";
            this.ifChangedRuleHighlightCornerTextControl.ReadOnly = true;
            this.ifChangedRuleHighlightCornerTextControl.Size = new System.Drawing.Size(263, 24);
            this.ifChangedRuleHighlightCornerTextControl.TabIndex = 4;
            this.ifChangedRuleHighlightCornerTextControl.Text = "Rule - If changed";
            this.ifChangedRuleHighlightCornerTextControl.Click += new System.EventHandler(this.ifChangedRuleHighlightCornerTextControl_Click);
            // 
            // mustEditRuleHighlightCornerTextControl
            // 
            this.mustEditRuleHighlightCornerTextControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mustEditRuleHighlightCornerTextControl.CornerColor = global::DashBoard.Properties.Settings.Default.RuleColorMustEdit;
            this.mustEditRuleHighlightCornerTextControl.CornerSize = 10;
            this.mustEditRuleHighlightCornerTextControl.DataBindings.Add(new System.Windows.Forms.Binding("CornerColor", global::DashBoard.Properties.Settings.Default, "RuleColorMustEdit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.mustEditRuleHighlightCornerTextControl.Location = new System.Drawing.Point(6, 139);
            this.mustEditRuleHighlightCornerTextControl.Multiline = true;
            this.mustEditRuleHighlightCornerTextControl.Name = "mustEditRuleHighlightCornerTextControl";
            this.mustEditRuleHighlightCornerTextControl.ReadOnly = true;
            this.mustEditRuleHighlightCornerTextControl.Size = new System.Drawing.Size(263, 24);
            this.mustEditRuleHighlightCornerTextControl.TabIndex = 5;
            this.mustEditRuleHighlightCornerTextControl.Text = "Rule - Must edit";
            this.mustEditRuleHighlightCornerTextControl.Click += new System.EventHandler(this.mustEditRuleHighlightCornerTextControl_Click);
            // 
            // notEmptyRuleHighlightCornerTextControl
            // 
            this.notEmptyRuleHighlightCornerTextControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.notEmptyRuleHighlightCornerTextControl.CornerColor = global::DashBoard.Properties.Settings.Default.RuleColorNotEmpty;
            this.notEmptyRuleHighlightCornerTextControl.CornerSize = 10;
            this.notEmptyRuleHighlightCornerTextControl.DataBindings.Add(new System.Windows.Forms.Binding("CornerColor", global::DashBoard.Properties.Settings.Default, "RuleColorNotEmpty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.notEmptyRuleHighlightCornerTextControl.Location = new System.Drawing.Point(6, 79);
            this.notEmptyRuleHighlightCornerTextControl.Multiline = true;
            this.notEmptyRuleHighlightCornerTextControl.Name = "notEmptyRuleHighlightCornerTextControl";
            this.notEmptyRuleHighlightCornerTextControl.ReadOnly = true;
            this.notEmptyRuleHighlightCornerTextControl.Size = new System.Drawing.Size(263, 24);
            this.notEmptyRuleHighlightCornerTextControl.TabIndex = 3;
            this.notEmptyRuleHighlightCornerTextControl.Text = "Rule - Not empty";
            this.notEmptyRuleHighlightCornerTextControl.Click += new System.EventHandler(this.notEmptyRuleHighlightCornerTextControl_Click);
            // 
            // cannotEditRuleHighlightCornerTextControl
            // 
            this.cannotEditRuleHighlightCornerTextControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cannotEditRuleHighlightCornerTextControl.CornerColor = global::DashBoard.Properties.Settings.Default.RuleColorCannotEdit;
            this.cannotEditRuleHighlightCornerTextControl.CornerSize = 10;
            this.cannotEditRuleHighlightCornerTextControl.DataBindings.Add(new System.Windows.Forms.Binding("CornerColor", global::DashBoard.Properties.Settings.Default, "RuleColorCannotEdit", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cannotEditRuleHighlightCornerTextControl.Location = new System.Drawing.Point(6, 49);
            this.cannotEditRuleHighlightCornerTextControl.Multiline = true;
            this.cannotEditRuleHighlightCornerTextControl.Name = "cannotEditRuleHighlightCornerTextControl";
            this.cannotEditRuleHighlightCornerTextControl.ReadOnly = true;
            this.cannotEditRuleHighlightCornerTextControl.Size = new System.Drawing.Size(263, 24);
            this.cannotEditRuleHighlightCornerTextControl.TabIndex = 2;
            this.cannotEditRuleHighlightCornerTextControl.Text = "Rule - Cannot edit";
            this.cannotEditRuleHighlightCornerTextControl.Click += new System.EventHandler(this.cannotEditRuleHighlightCornerTextControl_Click);
            // 
            // TBHighlight
            // 
            this.TBHighlight.BackColor = System.Drawing.Color.White;
            this.TBHighlight.Location = new System.Drawing.Point(6, 257);
            this.TBHighlight.Multiline = true;
            this.TBHighlight.Name = "TBHighlight";
            this.TBHighlight.ReadOnly = true;
            this.TBHighlight.Size = new System.Drawing.Size(310, 24);
            this.TBHighlight.TabIndex = 9;
            this.TBHighlight.Text = "A change was just made to this task/field.";
            this.TBHighlight.Click += new System.EventHandler(this.TBHighlight_Click);
            // 
            // CustomizeLPColorsDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(627, 747);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.bugzillaGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lpColorsGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.label2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(643, 600);
            this.Name = "CustomizeLPColorsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Customize LiveProject Colors";
            this.lpColorsGroupBox.ResumeLayout(false);
            this.lpColorsGroupBox.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.bugzillaGroupBox.ResumeLayout(false);
            this.bugzillaGroupBox.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



		public CustomizeLPColorsDialog()
		{
            // Must run first, since every later line uses the controls and the HelpProvider it
            // creates.
            InitializeComponent();
            // Catches closes that bypass both buttons, such as the title-bar close box, which
            // WinForms reports as DialogResult.Cancel.
            this.FormClosed += new FormClosedEventHandler(this.CustomizeLPColorsDialog_FormClosed);

            GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            // With the HelpProvider's HelpNamespace pointing at the help file, pressing F1 in the
            // dialog opens this topic.
            this.helpProvider1.SetHelpKeyword(this, "CustomizeLPColors.htm");
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            // Counts each time the dialog is built.
            Statistics.Increment(Statistics.STATISTICS_FIELDS.DASHBOARD_CUSTOMIZECOLORS);

            // Store and save before any edit, so the Reload on Cancel returns to the state at
            // open. Without this, unsaved changes made before the dialog opened would be lost too.
            DashboardController.Instance.StoreProjectOrganizer();
            Properties.Settings.Default.Save();


            // The checkbox is not bound. Its value only reaches the settings in okButton_Click.
            this.useLPColorsCheckBox.Checked = Properties.Settings.Default.UseLiveProjectTaskResourceColors;

            // If the list is empty, the rules control starts with no rules.
            foreach (CustomColorRule rule in ProjectOrganizer.CustomColorRules)
            {
                // Clones keep edits in the rules control out of ProjectOrganizer.CustomColorRules
                // until OK.
                this.rules.Add((CustomColorRule)rule.Clone());
            }
            // The control keeps the reference to this.rules, which is why resetButton_Click clears
            // and refills the list instead of replacing it.
            this.customColorRulesControl1.Initialize(this.rules);
		}

        /// <summary>
        /// Seeds the picker with the current color. If the picker is cancelled, nothing changes. On
        /// OK, the new BackColor flows through the binding into the setting.
        /// </summary>
        private void TextBoxChangeColor(TextBox textBox)
        {
            // Seeding the picker with the current color means that confirming without a change
            // writes back the same value.
            colorDialog1.Color = textBox.BackColor;
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Only for the bound bars: setting BackColor raises the change the
                // OnPropertyChanged binding listens for, so the matching setting changes in memory
                // right away, for example TaskLateColor for TBDelayed.
                textBox.BackColor = colorDialog1.Color;
            }

        }

        #region LiveProject colors

        /// <summary>
        /// Each bar's handler passes its own control; the control's binding, not the handler,
        /// decides which setting receives the color.
        /// </summary>
        private void TBOnTime_Click(object sender, EventArgs e)
        {
            TextBoxChangeColor(this.TBOnTime);
        }

        private void TBDelayed_Click(object sender, EventArgs e)
        {
            TextBoxChangeColor(this.TBDelayed);
        }

        private void TBComplete_Click(object sender, EventArgs e)
        {
            TextBoxChangeColor(this.TBComplete);
        }

        private void TBUnresolved_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.TBUnresolved);
        }

        private void TBConflict_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.TBConflict);
        }

        private void TBAccept_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.TBAccept);
        }

        private void TBReject_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.TBReject);
        }

        private void TBError_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.TBError);
        }

        private void TBHighlight_Click(object sender, EventArgs e)
        {
            // TBHighlight is not data-bound, so the control and HighlightBorderColor must both be
            // set here.
            colorDialog1.Color = this.TBHighlight.BorderColor;
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.TBHighlight.BorderColor = colorDialog1.Color;
                // Written straight into the setting, so Save on OK and Reload on Cancel treat it
                // like the bound colors.
                Properties.Settings.Default.HighlightBorderColor = colorDialog1.Color;
            }

        }

        #endregion

        #region rule colors

        /// <summary>
        /// Works like TextBoxChangeColor, but reads and writes CornerColor, which is the property
        /// bound to the RuleColor settings.
        /// </summary>
        private void HighlightCornerTextBoxChangeColor(HighlightCornerTextControl textBox)
        {
            colorDialog1.Color = textBox.CornerColor;
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                textBox.CornerColor = colorDialog1.Color;
            }

        }

        /// <summary>
        /// The five rule handlers each pass their own corner control; the binding on that control's
        /// CornerColor picks the RuleColor setting.
        /// </summary>
        private void validateRuleHighlightCornerTextControl_Click(object sender, EventArgs e)
        {
            this.HighlightCornerTextBoxChangeColor(this.validateRuleHighlightCornerTextControl);
        }

        private void cannotEditRuleHighlightCornerTextControl_Click(object sender, EventArgs e)
        {
            this.HighlightCornerTextBoxChangeColor(this.cannotEditRuleHighlightCornerTextControl);

        }

        private void notEmptyRuleHighlightCornerTextControl_Click(object sender, EventArgs e)
        {
            this.HighlightCornerTextBoxChangeColor(this.notEmptyRuleHighlightCornerTextControl);
        }

        private void ifChangedRuleHighlightCornerTextControl_Click(object sender, EventArgs e)
        {
            this.HighlightCornerTextBoxChangeColor(this.ifChangedRuleHighlightCornerTextControl);

        }

        private void mustEditRuleHighlightCornerTextControl_Click(object sender, EventArgs e)
        {
            this.HighlightCornerTextBoxChangeColor(this.mustEditRuleHighlightCornerTextControl);
        }
        #endregion

        #region bugzilla colors

        /// <summary>
        /// The Bugzilla bars reuse TextBoxChangeColor; each is bound to its own Bugzilla color
        /// setting.
        /// </summary>
        private void bugzillaLaterTextBox_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.bugzillaLaterTextBox);
        }

        private void bugzillaNewTextBox_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.bugzillaNewTextBox);
        }

        private void bugzillaAssignedTextBox_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.bugzillaAssignedTextBox);
        }

        private void bugzillaFixedTextBox_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.bugzillaFixedTextBox);
        }

        private void bugzillaDuplicateTextBox_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.bugzillaDuplicateTextBox);
        }

        private void bugzillaWontFixTextBox_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.bugzillaWontFixTextBox);
        }

        private void bugzillaWorksForMeTextBox_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.bugzillaWorksForMeTextBox);
        }

        private void bugzillaInvalidTextBox_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.bugzillaInvalidTextBox);
        }

        private void bugzillaClosedTextBox_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.bugzillaClosedTextBox);
        }

        private void bugzillaVerifiedTextBox_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.bugzillaVerifiedTextBox);
        }



        /// <summary>
        /// Same path as the other Bugzilla bars, bound to BugzillaReopenedColor.
        /// </summary>
        private void bugzillaReopenedTextBox_Click(object sender, EventArgs e)
        {
            this.TextBoxChangeColor(this.bugzillaReopenedTextBox);
        }
        #endregion

        /// <summary>
        /// Resets every color setting to its Default counterpart, turns the status-colors option
        /// back on, and rebuilds the working rules from the built-in defaults, all without touching
        /// disk.
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e)
        {
            // Bound bars pick these values up through their bindings. Everything here stays in
            // memory until OK saves it or Cancel reloads.
            Properties.Settings.Default.TaskOnTimeColor = Properties.Settings.Default.TaskOnTimeColorDefault;
            // The first three bars are disabled while the checkbox is off, yet their colors are
            // still reset here.
            Properties.Settings.Default.TaskLateColor = Properties.Settings.Default.TaskLateColorDefault;
            Properties.Settings.Default.TaskCompletedColor = Properties.Settings.Default.TaskCompletedColorDefault;
            Properties.Settings.Default.ColorTransactions = Properties.Settings.Default.ColorTransactionsDefault;
            Properties.Settings.Default.ColorConflictedTransaction = Properties.Settings.Default.ColorConflictedTransactionDefault;
            Properties.Settings.Default.ColorAcceptedTransaction = Properties.Settings.Default.ColorAcceptedTransactionDefault;
            Properties.Settings.Default.ColorRejectedTransaction = Properties.Settings.Default.ColorRejectedTransactionDefault;
            Properties.Settings.Default.ColorErrorTransaction = Properties.Settings.Default.ColorErrorTransactionDefault;
            // HighlightBorderColor has no binding, so setting it alone would not repaint
            // TBHighlight.
            Properties.Settings.Default.HighlightBorderColor = Properties.Settings.Default.HighlightBorderColorDefault;
            // Not bound, so the control is updated directly.
            this.TBHighlight.BorderColor = Properties.Settings.Default.HighlightBorderColor; ;

            Properties.Settings.Default.RuleColorValidate = Properties.Settings.Default.RuleColorValidateDefault;
            // Each corner control is repainted after its setting changes, so it shows the restored
            // color.
            this.validateRuleHighlightCornerTextControl.Refresh();
            Properties.Settings.Default.RuleColorCannotEdit = Properties.Settings.Default.RuleColorCannotEditDefault;
            this.cannotEditRuleHighlightCornerTextControl.Refresh();
            Properties.Settings.Default.RuleColorNotEmpty = Properties.Settings.Default.RuleColorNotEmptyDefault;
            this.notEmptyRuleHighlightCornerTextControl.Refresh();
            Properties.Settings.Default.RuleColorIfChanged = Properties.Settings.Default.RuleColorIfChangedDefault;
            this.ifChangedRuleHighlightCornerTextControl.Refresh();
            Properties.Settings.Default.RuleColorMustEdit = Properties.Settings.Default.RuleColorMustEditDefault;
            this.mustEditRuleHighlightCornerTextControl.Refresh();

            // The Bugzilla bars are bound like the task bars, so no Refresh follows these lines.
            Properties.Settings.Default.BugzillaLaterColor = Properties.Settings.Default.BugzillaLaterColorDefault;
            Properties.Settings.Default.BugzillaNewColor = Properties.Settings.Default.BugzillaNewColorDefault;
            Properties.Settings.Default.BugzillaAssignedColor = Properties.Settings.Default.BugzillaAssignedColorDefault;
            Properties.Settings.Default.BugzillaFixedColor = Properties.Settings.Default.BugzillaFixedColorDefault;
            Properties.Settings.Default.BugzillaDuplicateColor = Properties.Settings.Default.BugzillaDuplicateColorDefault;
            Properties.Settings.Default.BugzillaWontFixColor = Properties.Settings.Default.BugzillaWontFixColorDefault;
            Properties.Settings.Default.BugzillaWorksForMeColor = Properties.Settings.Default.BugzillaWorksForMeColorDefault;
            Properties.Settings.Default.BugzillaInvalidColor = Properties.Settings.Default.BugzillaInvalidColorDefault;
            Properties.Settings.Default.BugzillaClosedColor = Properties.Settings.Default.BugzillaClosedColorDefault;
            Properties.Settings.Default.BugzillaVerifiedColor = Properties.Settings.Default.BugzillaVerifiedColorDefault;
            Properties.Settings.Default.BugzillaReopenedColor = Properties.Settings.Default.BugzillaReopenedColorDefault;
            // Setting this to true also re-enables the three status bars through CheckedChanged.
            this.useLPColorsCheckBox.Checked = true;

            // The defaults are built in ProjectOrganizer.CustomColorRules, cloned into this.rules,
            // and the live rules are then put back until OK.
            List<CustomColorRule> liveRules = new List<CustomColorRule>(ProjectOrganizer.CustomColorRules);
            // Cleared first, so afterwards the list holds only what AddColorRuleDefaults puts in
            // it.
            ProjectOrganizer.CustomColorRules.Clear();
            ProjectOrganizer.AddColorRuleDefaults();
            // The list is refilled in place, so the reference the control holds stays valid.
            this.rules.Clear();
            foreach (CustomColorRule rule in ProjectOrganizer.CustomColorRules)
            {
                this.rules.Add((CustomColorRule)rule.Clone());
            }
            // The saved liveRules list holds the same rule objects as before, so the live rules
            // come back unchanged and no default reaches them before OK.
            ProjectOrganizer.CustomColorRules.Clear();
            ProjectOrganizer.CustomColorRules.AddRange(liveRules.ToArray());
            // Rebinds the control so it shows the refilled list.
            this.customColorRulesControl1.Initialize(this.rules);
                        
        }

        /// <summary>
        /// Commits the session in this order: the checkbox setting, the rule list, the stored
        /// organizer, the picker's swatches, then one Save covering all settings.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Runs before the dialog closes with DialogResult.OK, which is set on the button.
            Properties.Settings.Default.UseLiveProjectTaskResourceColors = this.useLPColorsCheckBox.Checked;

            // Cleared before AddRange, so the live list ends up holding exactly the working
            // copies, with no old rules left over.
            ProjectOrganizer.CustomColorRules.Clear();
            // The working copies become the live rules. StoreProjectOrganizer must follow so the
            // stored organizer includes them.
            ProjectOrganizer.CustomColorRules.AddRange(this.rules.ToArray());
            DashboardController.Instance.StoreProjectOrganizer();
            // Keeps the picker's custom swatches for later sessions.
            this.colorDialog1.SaveCustomColors();
            // Saves everything the bindings wrote during the session, along with the checkbox
            // value.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Discards all unsaved picks, including HighlightBorderColor, and the bindings then
        /// repaint the bars from the reloaded values.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Drops every in-memory color change since the last Save. Escape also triggers this
            // through the form's CancelButton.
            Properties.Settings.Default.Reload();
        }

        /// <summary>
        /// After Cancel this reaches Reload a second time, when nothing unsaved is left to drop;
        /// after OK, Save has already run, so nothing is reloaded.
        /// </summary>
        private void CustomizeLPColorsDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any close other than OK drops the unsaved color changes.
            if (this.DialogResult != DialogResult.OK)
            {
                // A close by the title-bar box or Alt+F4 gets DialogResult.Cancel, so it is
                // handled the same as Cancel.
                Properties.Settings.Default.Reload();
            }
        }

        /// <summary>
        /// Also runs from the constructor when the saved setting is false: the designer starts the
        /// box checked, so loading false changes the value and disables the three bars, while
        /// loading true raises no event and leaves them enabled.
        /// </summary>
        private void useLPColorsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only the on-time, delayed and complete bars depend on this option. The transaction
            // and highlight bars stay enabled.
            TBOnTime.Enabled = this.useLPColorsCheckBox.Checked;
            TBDelayed.Enabled = this.useLPColorsCheckBox.Checked;
            TBComplete.Enabled = this.useLPColorsCheckBox.Checked;
        }
	}
}
