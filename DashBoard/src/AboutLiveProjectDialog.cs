using System;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Help > About: product, version, licence in force, copyright and company, read from the
    /// assembly attributes.
    /// </summary>
    public class AboutLiveProjectDialog : Form
    {
        private PictureBox logoPictureBox;
        private Label labelProductName;
        private Label labelVersion;
        private Label labelLicense;
        private Label labelCopyright;
        private Label labelCompanyName;
        private TextBox textBoxDescription;
        private Button okButton;

        public AboutLiveProjectDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent, once the controls it acts on exist.
            ObraRo.GraphicsServices.FixScaling(this);
            this.Icon = ApplicationIcons.favicon;

            this.Text = String.Format("About {0}", CommonFunctions.AssemblyTitle);
            this.labelProductName.Text = CommonFunctions.AssemblyProduct;
            this.labelVersion.Text = String.Format("Version {0}", CommonFunctions.AssemblyVersion);
            this.labelLicense.Text = LicenseController.GetLicenseTypeString(true);
            this.labelCopyright.Text = CommonFunctions.AssemblyCopyright;
            this.labelCompanyName.Text = CommonFunctions.AssemblyCompany;
            this.textBoxDescription.Text = CommonFunctions.AssemblyDescription;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Places the logo on the left and the text labels stacked on the right. The OK button is
        /// both AcceptButton and CancelButton and returns DialogResult.Cancel, so Enter, Esc or a
        /// click all just close the box.
        /// </summary>
        private void InitializeComponent()
        {
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelLicense = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelCompanyName = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Image = global::DashBoard.Properties.Resources.aboutbox_suggestion;
            this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(120, 180);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoPictureBox.TabIndex = 0;
            this.logoPictureBox.TabStop = false;
            // 
            // labelProductName
            // 
            this.labelProductName.Location = new System.Drawing.Point(144, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(270, 17);
            this.labelProductName.TabIndex = 1;
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(144, 35);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(270, 17);
            this.labelVersion.TabIndex = 2;
            // 
            // labelLicense
            // 
            this.labelLicense.Location = new System.Drawing.Point(144, 58);
            this.labelLicense.Name = "labelLicense";
            this.labelLicense.Size = new System.Drawing.Size(270, 17);
            this.labelLicense.TabIndex = 3;
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(144, 81);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(270, 17);
            this.labelCopyright.TabIndex = 4;
            // 
            // labelCompanyName
            // 
            this.labelCompanyName.Location = new System.Drawing.Point(144, 104);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Size = new System.Drawing.Size(270, 17);
            this.labelCompanyName.TabIndex = 5;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(144, 127);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(270, 65);
            this.textBoxDescription.TabIndex = 6;
            this.textBoxDescription.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(339, 202);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "OK";
            // 
            // AboutLiveProjectDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(426, 237);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelCompanyName);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelLicense);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.logoPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutLiveProjectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
