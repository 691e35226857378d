using System;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// The small box a click on the project status bar opens: the project and what lies under
    /// the pointer. It closes when it loses focus, or when the pointer leaves the viewer while
    /// it is not over the box.
    /// </summary>
    public class ProjectStatusDetailsPopupForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        public TextBox textBox1;

        public ProjectStatusDetailsPopupForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes the box unless the pointer is over it.
        /// </summary>
        public void SuggestClose()
        {
            if (!IsDisposed && !Bounds.Contains(Cursor.Position))
                Close();
        }

        /// <summary>
        /// A box that closed itself already is left alone.
        /// </summary>
        public new void Close()
        {
            if (!IsDisposed)
                base.Close();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Close();
        }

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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Info;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.TabIndex = 0;
            // 
            // ProjectStatusDetailsPopupForm
            // 
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(260, 90);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProjectStatusDetailsPopupForm";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Project Overview";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
