using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
	/// <summary>
	/// Button whose face is painted as a status bar through SBC. It shows either a filled share for
	/// PercentStatus or, while Animate is on, a band that steps across on every timer tick, with
	/// optional centred text on top.
	/// </summary>
	public class PercentStatusButton : System.Windows.Forms.Button
	{

		private int animateBarWidth = 20;
		private string tooltip = String.Empty;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer animateTimer;
		private System.Windows.Forms.ToolTip toolTip1;
		private int animatePercent;
		private bool animate;
		private bool showPercentText;
		private string text;
		private int percentStatus;
		private System.Drawing.Color background = System.Drawing.Color.WhiteSmoke;
		private System.Drawing.Color foreground = System.Drawing.Color.Green;

		/// <summary>
		/// SBC is sized in the constructor and again on every SizeChanged, so its zones span the
		/// button's current width.
		/// </summary>
		protected StatusBarControl SBC = new StatusBarControl();

		public PercentStatusButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			SBC.Width  = Width;
			SBC.Height = Height;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// SBC is set to null after disposal, so the control must not be painted after Dispose.
			if( disposing && components != null )
			{
				if (SBC != null)
				{
					SBC.Dispose();
					SBC = null;
				}

				if (animateTimer != null)
				{
					animateTimer.Dispose();
					animateTimer = null;
				}

				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			animateTimer = new System.Windows.Forms.Timer(components);
			toolTip1 = new System.Windows.Forms.ToolTip(components);
			SuspendLayout();
			// 
			// animateTimer
			// 
			animateTimer.Interval = 70;
			animateTimer.Tick += new System.EventHandler(animateTimer_Tick);
			SizeChanged += new System.EventHandler(PercentStatusButton_SizeChanged);
			ResumeLayout(false);

		}
		#endregion

		public int AnimateBarWidth
		{
			get	
			{
				return animateBarWidth;
			}
			set 
			{
				// Nothing is repainted here; a new width shows on the next paint.
				animateBarWidth = value;
			}
		}

		public bool Animate  
		{
			get	
			{
				return animate;
			}
			set 
			{
				// Turning this off stops the timer but keeps animatePercent, so the next run
				// resumes from the same spot. The setter does not repaint.
				animate = value;
				animateTimer.Enabled = animate ;
			}
		}

		public bool ShowPercentText  
		{
			set 
			{
				showPercentText = value;
				InvokeRefresh();
			}
		}

		/// <summary>
		/// This hides the inherited Control.Text. The value is kept only in the private field and
		/// drawn by OnPaint, and ShowPercentText takes precedence over it.
		/// </summary>
		public string Text  
		{
			set 
			{
				text = value;
				InvokeRefresh();
			}
		}

		/// <summary>
		/// Expected in 0 to 100 and not clamped. The filled width is PercentStatus * Width / 100 in
		/// integer math, so 33 on a 150-pixel button gives 49 pixels.
		/// </summary>
		public int PercentStatus
		{
			get	
			{
				return percentStatus;
			}
			set 
			{
				percentStatus = value;
				InvokeRefresh();
			}
		}

		public virtual string Tooltip
		{
			get	
			{
				return tooltip;
			}
			set 
			{
				tooltip = value;
			}
		}

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover (e);
			// 2010-03-29 We need to catch the code here because Dashboard is 
			// being closed/terminated when the child form Performance was closed.
			// At that time and when the time was not yet up to close Dashboard, the 
			// user moves the mouse to Gantt and it went to this method that we 
			// accessed a close/terminated Dashboard.
			try
			{
				Point p = PointToClient(MousePosition);
				// The tip appears 22 pixels below the pointer.
				p.Y += 22;
				toolTip1.Show(Tooltip, this, p);
			}
			catch (Exception e1)
			{
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			// 2010-03-29 We need to catch the code here because Dashboard is 
			// being closed/terminated when the child form Performance was closed.
			// At that time and when the time was not yet up to close Dashboard, the 
			// user moves the mouse to Gantt and it went to this method that we 
			// accessed a close/terminated Dashboard.
			try
			{
				toolTip1.Hide(this);
			}
			catch (Exception e1)
			{
			}
		}

		private void InvokeRefresh()
		{
			// Setters may run on a worker thread. BeginInvoke posts the repaint to the UI thread
			// and returns without waiting, so the change appears a little later.
			if (this.InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(this.Refresh));
			}
			else
			{
				Refresh();
			}
		}

		public Color BackGroundColor
		{
			set
			{ background = value; 
				InvokeRefresh();
			}
		}

		public Color ForeGroundColor
		{
			set
			{ foreground = value; 
				InvokeRefresh();
			}
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			//	Call the OnPaint method of the base class.
			base.OnPaint(pevent);

			Graphics g = pevent.Graphics;

			// remove old zones
			SBC.ClearZonesAndMarkers();

			// In animated mode PercentStatus does not shape the bar; only animatePercent positions
			// the band.
			if (!animate)
			{
				int wide = PercentStatus * Width / 100;
				SBC.AddZone(new Zone(0,wide, foreground));
				SBC.AddZone(new Zone(wide, Width, background));
			}
			else
			{
				int wide = animatePercent * Width / 100;
				SBC.AddZone(new Zone(0,wide, background));
				SBC.AddZone(new Zone(wide,animateBarWidth, foreground));
				SBC.AddZone(new Zone(wide + animateBarWidth, Width, background));
			}
			// render new zones
			SBC.Render(pevent);
			// draw a text 
			String s = null;
			// The percentage takes precedence over text. With neither set, nothing is drawn.
			if (showPercentText)
			{
				s = PercentStatus.ToString() + "%";

			}
			else
			{
				if (text != null)
				{
					s = text ;
				}
			}
			if (s != null)
			{
				// Text is centred from its measured size. For example, a 40-pixel string on a
				// 200-pixel button starts at x = 80.
				SizeF size = g.MeasureString(s, Font);
				float x = (float)((Width - size.Width) / 2) ;
				float y = (float)((Height - size.Height) / 2) ;
				g.DrawString(s, Font, Brushes.Black, x, y);
			}
		}

		private void PercentStatusButton_SizeChanged(object sender, System.EventArgs e)
		{
			SBC.Width  = this.Width;
			SBC.Height = this.Height; 
		}

		private void animateTimer_Tick(object sender, System.EventArgs e)
		{
			if (animatePercent >= 100)
			{
				animatePercent = 0;
			}
			else
			{
				// The += already updates the field, and Math.Min caps it at 100. At 70 ms per
				// tick, a sweep from 0 to 100 takes 10 ticks, about 700 ms, and the next tick
				// wraps to 0.
				animatePercent = Math.Min(100, animatePercent +=10);
			}
			// A Windows Forms Timer ticks on the UI thread, so Refresh is called directly instead
			// of through InvokeRefresh.
			Refresh();
		}

	}

}
