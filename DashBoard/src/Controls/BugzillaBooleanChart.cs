/*
 * A designer-built user control holding one auto-sized label. The designer layout method creates
 * the label, places it and sets the control's size, and the constructor runs that method.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard.Controls
{
    public class BugzillaBooleanChart : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private Label label1;

        /// <summary>
        /// Disposes designer-held components only on explicit disposal, then lets the base class
        /// release its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(251, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // BugzillaBooleanChart
            // 
            this.Controls.Add(this.label1);
            this.Name = "BugzillaBooleanChart";
            this.Size = new System.Drawing.Size(418, 121);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public BugzillaBooleanChart()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }
    }
}
