/*
 * A settings page that loads the startup, login, tip and close-behaviour options into checkboxes
 * and radio buttons, then writes them back when changes are applied. The constructor reads
 * Properties.Settings.Default and the Windows startup registration. Each control's change handler
 * calls the base SomethingChanged. OnApplyChangesEvent copies every control back into the
 * settings, adds or removes the startup registration, then calls the base. Two buttons open modal
 * dialogs: the tips window and the getting-started wizard.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LiveProjectClassLibrary;

namespace DashBoard
{
  ///<summary>
  ///Options for startup
  ///</summary>
  public class GettingStartedOptionsControl : SetupBaseControl
  {
    /// <summary>
    /// Owns toolTip1, which InitializeComponent creates with this container, so disposing it in
    /// Dispose also disposes the tooltip.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private GroupBox groupBox1;
    private CheckBox startupCheckBox;
    private CheckBox autoLoginCheckBox;
    private HelpProvider helpProvider1;
    private CheckBox ShowTipsCheckbox;
    private Button GettingStartedWizardButton;
    private Button ShowTipsButton;
    private System.Windows.Forms.CheckBox loginDuringStartupCheckBox;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.GroupBox exitOrMinimizeGroupBox;
    private System.Windows.Forms.RadioButton exitRadioButton;
    private System.Windows.Forms.RadioButton promptRadioButton;
    private System.Windows.Forms.RadioButton minimizeRadioButton;

    /// <summary>
    /// Loads the saved options into the controls. The handlers are already wired by
    /// InitializeComponent, so each Checked assignment below can raise CheckedChanged and call
    /// SomethingChanged.
    /// </summary>
    public GettingStartedOptionsControl()
    {
      // Must run first, since it creates every control the lines below assign to.
      InitializeComponent();
      //help
      helpProvider1.SetHelpKeyword(this, "OptionStartup.htm");
      helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

      // Reads the live startup registration rather than a stored setting, so the box matches the
      // system even if it was changed elsewhere.
      startupCheckBox.Checked = StartupManagement.IsAStartupApplication();
      autoLoginCheckBox.Checked = Properties.Settings.Default.AutoLogin;
      loginDuringStartupCheckBox.Checked = Properties.Settings.Default.LoginOnStartup;
      // The designer starts this box checked, so loading false changes it and raises
      // CheckedChanged.
      ShowTipsCheckbox.Checked = Properties.Settings.Default.ShowTipOfTheDay;

      // Setting one radio button to true clears the others in the group. If several of these
      // settings are true, the last one assigned stays checked.
      promptRadioButton.Checked = Properties.Settings.Default.ShowFormMinimizedNote;
      exitRadioButton.Checked = Properties.Settings.Default.ExitLiveProjectOnClose;
      // If all three settings are false, each assignment unchecks its button, the designer default
      // on promptRadioButton included, so none stays checked.
      minimizeRadioButton.Checked = Properties.Settings.Default.MinimizeLiveProjectOnClose;


      // The login options are only hidden, not cleared. They keep their loaded values, so applying
      // writes them back unchanged.
      if (!AccountLogin.LoggedIn)
      {
        // The tips and startup options stay visible without a login.
        this.autoLoginCheckBox.Visible = false;
        this.loginDuringStartupCheckBox.Visible = false;
        this.GettingStartedWizardButton.Visible = false;
      }
    }
    /// <summary>
    /// Copies the controls back into the settings and syncs the startup registration.
    /// </summary>
    protected override void OnApplyChangesEvent()
    {
      // AutoLoginSet is raised only when the user actually changed the value, not on every apply.
      if (Properties.Settings.Default.AutoLogin != autoLoginCheckBox.Checked)
      {
        Properties.Settings.Default.AutoLogin = autoLoginCheckBox.Checked;
        Properties.Settings.Default.AutoLoginSet = true;
      }
      // Unlike AutoLogin, this value is written on every apply, whether or not it changed.
      Properties.Settings.Default.LoginOnStartup = loginDuringStartupCheckBox.Checked;

      Properties.Settings.Default.ShowTipOfTheDay = ShowTipsCheckbox.Checked;

      // Compares against the real startup registration, not the value loaded earlier. Add or
      // Remove runs only when the two differ.
      bool wasChecked = StartupManagement.IsAStartupApplication();
      if (startupCheckBox.Checked && !wasChecked)
      {
        StartupManagement.AddAsStartupApplication();
      }
      else if (!startupCheckBox.Checked)
      {
        // When the box is unchecked and the app is not registered, nothing is called.
        if (wasChecked)
        {
          StartupManagement.RemoveAsStartupApplication();
        }
      }
      // Written in full every time, so exactly the checked option ends up true.
      Properties.Settings.Default.ShowFormMinimizedNote = promptRadioButton.Checked;
      Properties.Settings.Default.MinimizeLiveProjectOnClose = minimizeRadioButton.Checked;
      Properties.Settings.Default.ExitLiveProjectOnClose = exitRadioButton.Checked;

      // Runs after all settings and the registration are updated, so base handling sees the new
      // values.
      base.OnApplyChangesEvent();
    }
    private void showGettingStartedCheckbox_CheckedChanged(object sender, System.EventArgs e)
    {
      SomethingChanged();
    }
    private void startupCheckbox_CheckedChanged(object sender, EventArgs e)
    {
      SomethingChanged();
    }

    private void autoLoginCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      SomethingChanged();
    }

    private void ShowTipsCheckbox_CheckedChanged(object sender, System.EventArgs e)
    {
      SomethingChanged();
    }

    /// <summary>
    /// Wired to ShowTipsButton.
    /// </summary>
    private void button1_Click(object sender, System.EventArgs e)
    {
      MessageCenter mc = new MessageCenter();
      // Modal, with this control as owner, so the call blocks until the tips window closes.
      mc.ShowDialog(this);
    }

    /// <summary>
    /// Wired to GettingStartedWizardButton.
    /// </summary>
    private void FirstButton_Click(object sender, System.EventArgs e)
    {
      WizardGettingStartedDialog gettingStartedWizard = new WizardGettingStartedDialog();
      // Centers on the screen rather than on the owning window.
      gettingStartedWizard.StartPosition = FormStartPosition.CenterScreen;
      gettingStartedWizard.ShowDialog(this);
    }

    private void promptRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
      SomethingChanged();
    }

    private void exitRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
      SomethingChanged();
    }

    private void minimizeRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
      SomethingChanged();
    }

    /// <summary>
    /// Uses Click rather than CheckedChanged, so the constructor's load does not set
    /// LoginOnStartupSet.
    /// </summary>
    private void loginDuringStartupCheckBox_Click(object sender, EventArgs e)
    {
      // Written at click time, not in OnApplyChangesEvent, so it is set as soon as the user
      // touches the box.
      Properties.Settings.Default.LoginOnStartupSet = true;
      SomethingChanged();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Controls added to Controls are disposed by the base call below; only the container's
      // components need this step.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.loginDuringStartupCheckBox = new System.Windows.Forms.CheckBox();
      this.GettingStartedWizardButton = new System.Windows.Forms.Button();
      this.ShowTipsButton = new System.Windows.Forms.Button();
      this.ShowTipsCheckbox = new System.Windows.Forms.CheckBox();
      this.autoLoginCheckBox = new System.Windows.Forms.CheckBox();
      this.startupCheckBox = new System.Windows.Forms.CheckBox();
      this.helpProvider1 = new System.Windows.Forms.HelpProvider();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.exitRadioButton = new System.Windows.Forms.RadioButton();
      this.minimizeRadioButton = new System.Windows.Forms.RadioButton();
      this.promptRadioButton = new System.Windows.Forms.RadioButton();
      this.exitOrMinimizeGroupBox = new System.Windows.Forms.GroupBox();
      this.groupBox1.SuspendLayout();
      this.exitOrMinimizeGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
              | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.loginDuringStartupCheckBox);
      this.groupBox1.Controls.Add(this.GettingStartedWizardButton);
      this.groupBox1.Controls.Add(this.ShowTipsButton);
      this.groupBox1.Controls.Add(this.ShowTipsCheckbox);
      this.groupBox1.Controls.Add(this.autoLoginCheckBox);
      this.groupBox1.Controls.Add(this.startupCheckBox);
      this.groupBox1.Location = new System.Drawing.Point(0, 1);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(376, 150);
      this.groupBox1.TabIndex = 3;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Getting Started";
      // 
      // loginDuringStartupCheckBox
      // 
      this.loginDuringStartupCheckBox.AutoSize = true;
      this.loginDuringStartupCheckBox.Location = new System.Drawing.Point(7, 65);
      this.loginDuringStartupCheckBox.Name = "loginDuringStartupCheckBox";
      this.loginDuringStartupCheckBox.Size = new System.Drawing.Size(160, 17);
      this.loginDuringStartupCheckBox.TabIndex = 6;
      this.loginDuringStartupCheckBox.Text = "Show login prompt at startup";
      this.toolTip1.SetToolTip(this.loginDuringStartupCheckBox, "If this option is checked, then the login dialog will be shown during LiveProject" +
              " startup. ");
      this.loginDuringStartupCheckBox.UseVisualStyleBackColor = true;
      this.loginDuringStartupCheckBox.Click += new System.EventHandler(this.loginDuringStartupCheckBox_Click);
      // 
      // GettingStartedWizardButton
      // 
      this.GettingStartedWizardButton.Location = new System.Drawing.Point(147, 111);
      this.GettingStartedWizardButton.Name = "GettingStartedWizardButton";
      this.GettingStartedWizardButton.Size = new System.Drawing.Size(143, 23);
      this.GettingStartedWizardButton.TabIndex = 5;
      this.GettingStartedWizardButton.Text = "Getting Started Wizard";
      this.GettingStartedWizardButton.UseVisualStyleBackColor = true;
      this.GettingStartedWizardButton.Click += new System.EventHandler(this.FirstButton_Click);
      // 
      // ShowTipsButton
      // 
      this.ShowTipsButton.Location = new System.Drawing.Point(24, 111);
      this.ShowTipsButton.Name = "ShowTipsButton";
      this.ShowTipsButton.Size = new System.Drawing.Size(117, 23);
      this.ShowTipsButton.TabIndex = 4;
      this.ShowTipsButton.Text = "Show Tips";
      this.ShowTipsButton.UseVisualStyleBackColor = true;
      this.ShowTipsButton.Click += new System.EventHandler(this.button1_Click);
      // 
      // ShowTipsCheckbox
      // 
      this.ShowTipsCheckbox.AutoSize = true;
      this.ShowTipsCheckbox.Checked = true;
      this.ShowTipsCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ShowTipsCheckbox.Location = new System.Drawing.Point(6, 42);
      this.ShowTipsCheckbox.Name = "ShowTipsCheckbox";
      this.ShowTipsCheckbox.Size = new System.Drawing.Size(119, 17);
      this.ShowTipsCheckbox.TabIndex = 3;
      this.ShowTipsCheckbox.Text = "Show tips at startup";
      this.toolTip1.SetToolTip(this.ShowTipsCheckbox, "If this is checked, LiveProject will show tips during startup.");
      this.ShowTipsCheckbox.UseVisualStyleBackColor = true;
      this.ShowTipsCheckbox.CheckedChanged += new System.EventHandler(this.ShowTipsCheckbox_CheckedChanged);
      // 
      // autoLoginCheckBox
      // 
      this.autoLoginCheckBox.AutoSize = true;
      this.autoLoginCheckBox.Location = new System.Drawing.Point(7, 88);
      this.autoLoginCheckBox.Name = "autoLoginCheckBox";
      this.autoLoginCheckBox.Size = new System.Drawing.Size(120, 17);
      this.autoLoginCheckBox.TabIndex = 2;
      this.autoLoginCheckBox.Text = "Auto-login at startup";
      this.toolTip1.SetToolTip(this.autoLoginCheckBox, "If this option is checked then LiveProject will attempt to auto-login\r\nusing your" +
              " previous valid email and password.");
      this.autoLoginCheckBox.UseVisualStyleBackColor = true;
      this.autoLoginCheckBox.CheckedChanged += new System.EventHandler(this.autoLoginCheckBox_CheckedChanged);
      // 
      // startupCheckBox
      // 
      this.startupCheckBox.AutoSize = true;
      this.startupCheckBox.Location = new System.Drawing.Point(7, 19);
      this.startupCheckBox.Name = "startupCheckBox";
      this.startupCheckBox.Size = new System.Drawing.Size(198, 17);
      this.startupCheckBox.TabIndex = 1;
      this.startupCheckBox.Text = "Start LiveProject at Windows startup";
      this.toolTip1.SetToolTip(this.startupCheckBox, "If this option is checked then LiveProject will be started during Windows startup" +
              ".");
      this.startupCheckBox.UseVisualStyleBackColor = true;
      this.startupCheckBox.CheckedChanged += new System.EventHandler(this.startupCheckbox_CheckedChanged);
      // 
      // helpProvider1
      // 
      this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
      // 
      // exitRadioButton
      // 
      this.exitRadioButton.AutoSize = true;
      this.exitRadioButton.Location = new System.Drawing.Point(106, 19);
      this.exitRadioButton.Name = "exitRadioButton";
      this.exitRadioButton.Size = new System.Drawing.Size(98, 17);
      this.exitRadioButton.TabIndex = 7;
      this.exitRadioButton.Text = "Exit LiveProject";
      this.toolTip1.SetToolTip(this.exitRadioButton, "If checked, then when the main LiveProject window is closed\r\nfrom the X LiveProje" +
              "ct will exit.");
      this.exitRadioButton.UseVisualStyleBackColor = true;
      this.exitRadioButton.CheckedChanged += new System.EventHandler(this.exitRadioButton_CheckedChanged);
      // 
      // minimizeRadioButton
      // 
      this.minimizeRadioButton.AutoSize = true;
      this.minimizeRadioButton.Location = new System.Drawing.Point(229, 19);
      this.minimizeRadioButton.Name = "minimizeRadioButton";
      this.minimizeRadioButton.Size = new System.Drawing.Size(121, 17);
      this.minimizeRadioButton.TabIndex = 8;
      this.minimizeRadioButton.Text = "Minimize LiveProject";
      this.toolTip1.SetToolTip(this.minimizeRadioButton, "If checked, then when the main LiveProject window is closed\r\nfrom the X LiveProje" +
              "ct will minimize to the system tray.");
      this.minimizeRadioButton.UseVisualStyleBackColor = true;
      this.minimizeRadioButton.CheckedChanged += new System.EventHandler(this.minimizeRadioButton_CheckedChanged);
      // 
      // promptRadioButton
      // 
      this.promptRadioButton.AutoSize = true;
      this.promptRadioButton.Checked = true;
      this.promptRadioButton.Location = new System.Drawing.Point(12, 19);
      this.promptRadioButton.Name = "promptRadioButton";
      this.promptRadioButton.Size = new System.Drawing.Size(58, 17);
      this.promptRadioButton.TabIndex = 9;
      this.promptRadioButton.TabStop = true;
      this.promptRadioButton.Text = "Prompt";
      this.toolTip1.SetToolTip(this.promptRadioButton, "If checked, then when the main LiveProject window is closed\r\nfrom the X user will" +
              " be prompted to either exit LiveProject or just\r\nminimize LiveProject to system" +
              " tray.");
      this.promptRadioButton.UseVisualStyleBackColor = true;
      this.promptRadioButton.CheckedChanged += new System.EventHandler(this.promptRadioButton_CheckedChanged);
      // 
      // exitOrMinimizeGroupBox
      // 
      this.exitOrMinimizeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
              | System.Windows.Forms.AnchorStyles.Right)));
      this.exitOrMinimizeGroupBox.Controls.Add(this.promptRadioButton);
      this.exitOrMinimizeGroupBox.Controls.Add(this.minimizeRadioButton);
      this.exitOrMinimizeGroupBox.Controls.Add(this.exitRadioButton);
      this.exitOrMinimizeGroupBox.Location = new System.Drawing.Point(3, 157);
      this.exitOrMinimizeGroupBox.Name = "exitOrMinimizeGroupBox";
      this.exitOrMinimizeGroupBox.Size = new System.Drawing.Size(373, 46);
      this.exitOrMinimizeGroupBox.TabIndex = 8;
      this.exitOrMinimizeGroupBox.TabStop = false;
      this.exitOrMinimizeGroupBox.Text = "When closing main window";
      // 
      // GettingStartedOptionsControl
      // 
      this.Controls.Add(this.exitOrMinimizeGroupBox);
      this.Controls.Add(this.groupBox1);
      this.Name = "GettingStartedOptionsControl";
      this.Size = new System.Drawing.Size(379, 212);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.exitOrMinimizeGroupBox.ResumeLayout(false);
      this.exitOrMinimizeGroupBox.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
