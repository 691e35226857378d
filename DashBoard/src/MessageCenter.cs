/*
 * Steps through a fixed array of tips in a dialog, counting each button press in Statistics. The
 * tip index wraps around in both directions. The startup check box is loaded from
 * Settings.Default.ShowTipOfTheDay and written back only in the OK handler. The two shortcut
 * buttons close the dialog before opening the server explorer or user management, and they do not
 * save the check box.
 */
using System;
using System.Windows.Forms;
using DashBoard.Properties;
using MelnoTia.LiveProject.Localization;
using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Tips on using LiveProject, one at a time, with shortcuts to the server explorer and to
    /// inviting users.
    /// </summary>
    public class MessageCenter : Form
    {
        private static readonly string[] tips = new string[]
        {
            "Open a project plan from File > Open, or drag a Microsoft Project file (.mpp, .xml, .mpx) onto LiveProject.",
            "Double-click a task to see its details, notes and history.",
            "Press F3 in a project viewer to search its tasks and resources.",
            "Use Project > Alarms to be told when tasks start, finish or change.",
            "Drag a viewer's tab out of the main window to watch a project in a window of its own.",
            "Log in to LiveProject Server to share your plans and receive change suggestions from your team.",
            "Tools > Options sets how LiveProject starts, checks for updates and opens your project files."
        };

        private Label tipLabel;
        private CheckBox showTipsCheckBox;
        private Button exploreButton;
        private Button usersButton;
        private Button previousButton;
        private Button nextButton;
        private Button okButton;

        /// <summary>
        /// Index of the shown tip; after ShowTip it is always within the array.
        /// </summary>
        private int tip = 0;

        public MessageCenter()
        {
            InitializeComponent();
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;
            this.Text = strings.ApplicationName + " - Tips";
            this.showTipsCheckBox.Checked = Settings.Default.ShowTipOfTheDay;
            ShowTip(0);
        }

        private void ShowTip(int index)
        {
            // Adding the length first keeps the result non-negative. With 7 tips, Prev from 0
            // gives (-1+7)%7=6, and Next from 6 gives (7+7)%7=0.
            tip = (index + tips.Length) % tips.Length;
            this.tipLabel.Text = tips[tip];
        }

        private void previousButton_Click(object sender, EventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.MSGCEN_PREV);
            ShowTip(tip - 1);
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.MSGCEN_NEXT);
            ShowTip(tip + 1);
        }

        private void exploreButton_Click(object sender, EventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.MSGCENGS_EX);
            this.Close();
            FeatureController.ExploreServer();
        }

        private void usersButton_Click(object sender, EventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.MSGCENGS_USER);
            this.Close();
            FeatureController.ManageUsers();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Statistics.Increment(Statistics.STATISTICS_FIELDS.MSGCEN_OK);
            // The setting is saved only here. Closing by the title bar's close box leaves it
            // unchanged.
            Settings.Default.ShowTipOfTheDay = this.showTipsCheckBox.Checked;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tipLabel = new System.Windows.Forms.Label();
            this.showTipsCheckBox = new System.Windows.Forms.CheckBox();
            this.exploreButton = new System.Windows.Forms.Button();
            this.usersButton = new System.Windows.Forms.Button();
            this.previousButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tipLabel
            // 
            this.tipLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tipLabel.Location = new System.Drawing.Point(12, 12);
            this.tipLabel.Name = "tipLabel";
            this.tipLabel.Padding = new System.Windows.Forms.Padding(6);
            this.tipLabel.Size = new System.Drawing.Size(380, 90);
            this.tipLabel.TabIndex = 0;
            // 
            // showTipsCheckBox
            // 
            this.showTipsCheckBox.AutoSize = true;
            this.showTipsCheckBox.Location = new System.Drawing.Point(12, 112);
            this.showTipsCheckBox.Name = "showTipsCheckBox";
            this.showTipsCheckBox.Size = new System.Drawing.Size(140, 17);
            this.showTipsCheckBox.TabIndex = 1;
            this.showTipsCheckBox.Text = "Show tips at startup";
            this.showTipsCheckBox.UseVisualStyleBackColor = true;
            // 
            // exploreButton
            // 
            this.exploreButton.Location = new System.Drawing.Point(12, 138);
            this.exploreButton.Name = "exploreButton";
            this.exploreButton.Size = new System.Drawing.Size(95, 23);
            this.exploreButton.TabIndex = 2;
            this.exploreButton.Text = "Explore server";
            this.exploreButton.UseVisualStyleBackColor = true;
            this.exploreButton.Click += new System.EventHandler(this.exploreButton_Click);
            // 
            // usersButton
            // 
            this.usersButton.Location = new System.Drawing.Point(113, 138);
            this.usersButton.Name = "usersButton";
            this.usersButton.Size = new System.Drawing.Size(75, 23);
            this.usersButton.TabIndex = 3;
            this.usersButton.Text = "Add users";
            this.usersButton.UseVisualStyleBackColor = true;
            this.usersButton.Click += new System.EventHandler(this.usersButton_Click);
            // 
            // previousButton
            // 
            this.previousButton.Location = new System.Drawing.Point(194, 138);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new System.Drawing.Size(62, 23);
            this.previousButton.TabIndex = 4;
            this.previousButton.Text = "< Prev";
            this.previousButton.UseVisualStyleBackColor = true;
            this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(262, 138);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(62, 23);
            this.nextButton.TabIndex = 5;
            this.nextButton.Text = "Next >";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(330, 138);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(62, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // MessageCenter
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(404, 173);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.previousButton);
            this.Controls.Add(this.usersButton);
            this.Controls.Add(this.exploreButton);
            this.Controls.Add(this.showTipsCheckBox);
            this.Controls.Add(this.tipLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageCenter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
