using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
   partial class TransactionOrphanManagementDialog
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
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionOrphanManagementDialog));
           this.ExplanationTextbox = new System.Windows.Forms.TextBox();
           this.DoneButton = new System.Windows.Forms.Button();
           this.RejectSelectedButton = new System.Windows.Forms.Button();
           this.RejectAllButton = new System.Windows.Forms.Button();
           this.quickDataGridViewControl1 = new QuickDataGridViewControl();
           this.helpProvider1 = new System.Windows.Forms.HelpProvider();
           ((System.ComponentModel.ISupportInitialize)(this.quickDataGridViewControl1)).BeginInit();
           this.SuspendLayout();
           // 
           // ExplanationTextbox
           // 
           this.ExplanationTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
           this.ExplanationTextbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
           this.ExplanationTextbox.Location = new System.Drawing.Point(13, 13);
           this.ExplanationTextbox.Multiline = true;
           this.ExplanationTextbox.Name = "ExplanationTextbox";
           this.ExplanationTextbox.ReadOnly = true;
           this.ExplanationTextbox.Size = new System.Drawing.Size(597, 91);
           this.ExplanationTextbox.TabIndex = 0;
           this.ExplanationTextbox.Text = resources.GetString("ExplanationTextbox.Text");
           // 
           // DoneButton
           // 
           this.DoneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
           this.DoneButton.DialogResult = System.Windows.Forms.DialogResult.OK;
           this.DoneButton.Location = new System.Drawing.Point(508, 270);
           this.DoneButton.Name = "DoneButton";
           this.DoneButton.Size = new System.Drawing.Size(102, 23);
           this.DoneButton.TabIndex = 2;
           this.DoneButton.Text = "Done";
           this.DoneButton.UseVisualStyleBackColor = true;
           // 
           // RejectSelectedButton
           // 
           this.RejectSelectedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
           this.RejectSelectedButton.Location = new System.Drawing.Point(400, 270);
           this.RejectSelectedButton.Name = "RejectSelectedButton";
           this.RejectSelectedButton.Size = new System.Drawing.Size(102, 23);
           this.RejectSelectedButton.TabIndex = 3;
           this.RejectSelectedButton.Text = "Reject Selected";
           this.RejectSelectedButton.UseVisualStyleBackColor = true;
           this.RejectSelectedButton.Click += new System.EventHandler(this.RejectSelectedButton_Click);
           // 
           // RejectAllButton
           // 
           this.RejectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
           this.RejectAllButton.Location = new System.Drawing.Point(292, 270);
           this.RejectAllButton.Name = "RejectAllButton";
           this.RejectAllButton.Size = new System.Drawing.Size(102, 23);
           this.RejectAllButton.TabIndex = 4;
           this.RejectAllButton.Text = "Reject All";
           this.RejectAllButton.UseVisualStyleBackColor = true;
           this.RejectAllButton.Click += new System.EventHandler(this.RejectAllButton_Click);
           // 
           // quickDataGridViewControl1
           // 
           this.quickDataGridViewControl1.AllowRowMove = false;
           this.quickDataGridViewControl1.AllowUserToAddRows = false;
           this.quickDataGridViewControl1.AllowUserToDeleteRows = false;
           this.quickDataGridViewControl1.AllowUserToOrderColumns = true;
           this.quickDataGridViewControl1.AllowUserToResizeRows = false;
           this.quickDataGridViewControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
           this.quickDataGridViewControl1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
           this.quickDataGridViewControl1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
           this.quickDataGridViewControl1.Location = new System.Drawing.Point(13, 111);
           this.quickDataGridViewControl1.MultiSelect = false;
           this.quickDataGridViewControl1.Name = "quickDataGridViewControl1";
           this.quickDataGridViewControl1.RowHeadersVisible = false;
           this.quickDataGridViewControl1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
           this.quickDataGridViewControl1.ShowCellToolTips = false;
           this.quickDataGridViewControl1.Size = new System.Drawing.Size(597, 153);
           this.quickDataGridViewControl1.TabIndex = 1;
           // 
           // helpProvider1
           // 
           this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
           // 
           // TransactionOrphanManagementDialog
           // 
           this.ClientSize = new System.Drawing.Size(622, 305);
           this.Controls.Add(this.RejectAllButton);
           this.Controls.Add(this.RejectSelectedButton);
           this.Controls.Add(this.DoneButton);
           this.Controls.Add(this.quickDataGridViewControl1);
           this.Controls.Add(this.ExplanationTextbox);
           this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
           this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
           this.MinimumSize = new System.Drawing.Size(622, 227);
           this.Name = "TransactionOrphanManagementDialog";
           this.Text = "Orphaned Suggestions";
           ((System.ComponentModel.ISupportInitialize)(this.quickDataGridViewControl1)).EndInit();
           this.ResumeLayout(false);
           this.PerformLayout();

       }

       #endregion

       private System.Windows.Forms.TextBox ExplanationTextbox;
       private QuickDataGridViewControl quickDataGridViewControl1;
       private System.Windows.Forms.Button DoneButton;
       private System.Windows.Forms.Button RejectSelectedButton;
       private System.Windows.Forms.Button RejectAllButton;
        private System.Windows.Forms.HelpProvider helpProvider1;
   }
}
