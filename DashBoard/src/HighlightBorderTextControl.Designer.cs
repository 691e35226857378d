namespace DashBoard
{
	public class HighlightBorderTextControl : System.Windows.Forms.TextBox
	{
		///<summary>
		///Required designer variable.
		///</summary>
		private System.ComponentModel.IContainer components = null;

		///<summary>
		///Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		///<summary>
		///Required method for Designer support - do not modify 
		///the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// HighlightBorderTextControl
			// 
			this.ResumeLayout(false);

		}
		#endregion
        public int Thickness= 2;
		public System.Drawing.Color BorderColor= Properties.Settings.Default.HighlightBorderColor;
        public HighlightBorderTextControl()
        {
            //Call this method to set styles for user painting.
        	InitializeComponent();
            this.SetStyle(
            System.Windows.Forms.ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            //Paint using the standard visual style if it's supported.
            if (System.Windows.Forms.TextBoxRenderer.IsSupported)
            {
                System.Windows.Forms.TextBoxRenderer.DrawTextBox(
                e.Graphics, this.ClientRectangle, this.Text, this.Font,
                System.Windows.Forms.VisualStyles.TextBoxState.Readonly);
            }

			System.Drawing.Rectangle r = 
				new System.Drawing.Rectangle(this.ClientRectangle.Location,
					                    new System.Drawing.Size(
				                            this.ClientRectangle.Width-2,
				                            this.ClientRectangle.Height-2));

            System.Drawing.Pen p = new System.Drawing.Pen(BorderColor);
            for(int n= 0; n<Thickness; ++n)
            {
            	System.Drawing.Point p1a = new System.Drawing.Point(r.Left, r.Top);
            	System.Drawing.Point p1b = new System.Drawing.Point(r.Left, r.Bottom);
            	System.Drawing.Point p2a = new System.Drawing.Point(r.Right, r.Top);
            	System.Drawing.Point p2b = new System.Drawing.Point(r.Right, r.Bottom);
	            e.Graphics.DrawLine(p, p1a, p1b);
	            e.Graphics.DrawLine(p, p2a, p2b);
	            e.Graphics.DrawLine(p, p1a, p2a);
	            e.Graphics.DrawLine(p, p1b, p2b);
	
	            r.Offset(1, 1);
	            r.Width-=2;
	            r.Height-=2;
	    }
	    p.Dispose();
    		
            base.OnPaint(e);
        }

    }
}
