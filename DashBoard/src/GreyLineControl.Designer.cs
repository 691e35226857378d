namespace DashBoard
{
    partial class GreyLineControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            // 
            // GreyLineControl
            // 
            this.Name = "GreyLineControl";
            this.Size = new System.Drawing.Size(150, 10);
            this.ResumeLayout(false);
        }
    }
}
