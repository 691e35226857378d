using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObraRo;
using System.Drawing.Printing;


namespace DashBoard
{
	public partial class ProjectUpdateSetupControl : SetupBaseControl
	{
		private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        public TabPage projectSettingsTabPage;
        private HelpProvider helpProvider1;
        private ProjectOptionsControl projectOptionsControl1;
        public TabPage interactiveReviewTabPage;
        private InteractiveReviewOptionsControl interactiveReviewOptionsControl1;


        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.projectSettingsTabPage = new System.Windows.Forms.TabPage();
            this.projectOptionsControl1 = new DashBoard.ProjectOptionsControl();
            this.interactiveReviewTabPage = new System.Windows.Forms.TabPage();
            this.interactiveReviewOptionsControl1 = new DashBoard.InteractiveReviewOptionsControl();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabControl1.SuspendLayout();
            this.projectSettingsTabPage.SuspendLayout();
            this.interactiveReviewTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.projectSettingsTabPage);
            this.tabControl1.Controls.Add(this.interactiveReviewTabPage);
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(399, 342);
            this.tabControl1.TabIndex = 0;
            // 
            // projectSettingsTabPage
            // 
            this.projectSettingsTabPage.Controls.Add(this.projectOptionsControl1);
            this.projectSettingsTabPage.Location = new System.Drawing.Point(4, 22);
            this.projectSettingsTabPage.Name = "projectSettingsTabPage";
            this.projectSettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.projectSettingsTabPage.Size = new System.Drawing.Size(391, 316);
            this.projectSettingsTabPage.TabIndex = 0;
            this.projectSettingsTabPage.Text = "Settings";
            this.projectSettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // projectOptionsControl1
            // 
            this.projectOptionsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectOptionsControl1.Location = new System.Drawing.Point(3, 3);
            this.projectOptionsControl1.Name = "projectOptionsControl1";
            this.projectOptionsControl1.Size = new System.Drawing.Size(385, 310);
            this.projectOptionsControl1.TabIndex = 0;
            // 
            // interactiveReviewTabPage
            // 
            this.interactiveReviewTabPage.Controls.Add(this.interactiveReviewOptionsControl1);
            this.interactiveReviewTabPage.Location = new System.Drawing.Point(4, 22);
            this.interactiveReviewTabPage.Name = "interactiveReviewTabPage";
            this.interactiveReviewTabPage.Size = new System.Drawing.Size(391, 316);
            this.interactiveReviewTabPage.TabIndex = 1;
            this.interactiveReviewTabPage.Text = "Interactive Review";
            this.interactiveReviewTabPage.UseVisualStyleBackColor = true;
            // 
            // interactiveReviewOptionsControl1
            // 
            this.interactiveReviewOptionsControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.interactiveReviewOptionsControl1.Location = new System.Drawing.Point(3, 3);
            this.interactiveReviewOptionsControl1.Name = "interactiveReviewOptionsControl1";
            this.interactiveReviewOptionsControl1.Size = new System.Drawing.Size(385, 310);
            this.interactiveReviewOptionsControl1.TabIndex = 0;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // ProjectUpdateSetupControl
            // 
            this.Controls.Add(this.tabControl1);
            this.Name = "ProjectUpdateSetupControl";
            this.Size = new System.Drawing.Size(403, 346);
            this.tabControl1.ResumeLayout(false);
            this.projectSettingsTabPage.ResumeLayout(false);
            this.interactiveReviewTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        } // end of InitializeComponent()

    }  // end of ProjectUpdateSetupControl
} // end of namespace
