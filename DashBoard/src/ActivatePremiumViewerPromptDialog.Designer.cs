namespace DashBoard
{
    partial class ActivatePremiumViewerPromptDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivatePremiumViewerPromptDialog));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.activatePremiumButton = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.trialLinkLabel = new System.Windows.Forms.LinkLabel();
            this.buyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.exitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // activatePremiumButton
            // 
            this.activatePremiumButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.activatePremiumButton.Location = new System.Drawing.Point(177, 126);
            this.activatePremiumButton.Name = "activatePremiumButton";
            this.activatePremiumButton.Size = new System.Drawing.Size(175, 23);
            this.activatePremiumButton.TabIndex = 0;
            this.activatePremiumButton.Text = "Activate Premium Viewer";
            this.toolTip1.SetToolTip(this.activatePremiumButton, "Activate your LiveProject Premium Viewer using your license code.\r\n\r\nIf you don't have a license code yet, you can purchase one from our\r\nwebsite by clicking on 'I want to upgrade now'.");
            this.activatePremiumButton.UseVisualStyleBackColor = true;
            this.activatePremiumButton.Click += new System.EventHandler(this.activatePremiumButton_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(242, 10);
            this.linkLabel1.Location = new System.Drawing.Point(12, 18);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(491, 67);
            this.linkLabel1.TabIndex = 5;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = resources.GetString("linkLabel1.Text");
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // trialLinkLabel
            // 
            this.trialLinkLabel.AutoSize = true;
            this.trialLinkLabel.Location = new System.Drawing.Point(12, 101);
            this.trialLinkLabel.Name = "trialLinkLabel";
            this.trialLinkLabel.Size = new System.Drawing.Size(189, 13);
            this.trialLinkLabel.TabIndex = 7;
            this.trialLinkLabel.TabStop = true;
            this.trialLinkLabel.Text = "Request a Premium Viewer trial license";
            this.trialLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.trialLinkLabel_LinkClicked);
            // 
            // buyLinkLabel
            // 
            this.buyLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buyLinkLabel.AutoSize = true;
            this.buyLinkLabel.Location = new System.Drawing.Point(405, 101);
            this.buyLinkLabel.Name = "buyLinkLabel";
            this.buyLinkLabel.Size = new System.Drawing.Size(99, 13);
            this.buyLinkLabel.TabIndex = 8;
            this.buyLinkLabel.TabStop = true;
            this.buyLinkLabel.Text = "Purchase license(s)";
            this.buyLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.buyLinkLabel_LinkClicked);
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.exitButton.Location = new System.Drawing.Point(358, 126);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(146, 23);
            this.exitButton.TabIndex = 9;
            this.exitButton.Text = "Use Free Viewer";
            this.exitButton.UseVisualStyleBackColor = true;
            // 
            // ActivatePremiumViewerPromptDialog
            // 
            this.AcceptButton = this.activatePremiumButton;
            this.CancelButton = this.exitButton;
            this.ClientSize = new System.Drawing.Size(516, 161);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.buyLinkLabel);
            this.Controls.Add(this.trialLinkLabel);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.activatePremiumButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivatePremiumViewerPromptDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LiveProject Premium Viewer by MelnoTia";
            this.toolTip1.SetToolTip(this, "Activate your LiveProject Premium Viewer using your license code.\r\n\r\nIf you don't have a license code yet, you can purchase one from our\r\nwebsite at www.melnotia.example.");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button activatePremiumButton;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel trialLinkLabel;
        private System.Windows.Forms.LinkLabel buyLinkLabel;
        private System.Windows.Forms.Button exitButton;
    }
}
