/*
 * Draws a bitmap as the whole face of the form using per-pixel alpha. CreateParams marks the
 * window as layered, which UpdateLayeredWindow in ShowBitmap needs, and ShowBitmap places the
 * bitmap at the form's current screen position. The GDI handles each call creates are freed in its
 * finally block, and any exception is logged and reported as false.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using MelnoTia.Windows.PInvokes;
using System.Drawing;
using ObraRo;


namespace DashBoard
{
	public class LayeredWindowForm : Form
	{
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams param = base.CreateParams;
				// Without this extended style, UpdateLayeredWindow cannot draw the window.
				param.ExStyle |= Win32.WS_EX_LAYERED;    // turn on WS_EX_LAYERED
				return param;
			}
		}

		#region "  IMPLEMENTED PUBLIC FUNCTIONS "
		public bool ShowBitmap(Bitmap bitmap, byte opacity)
		{
			bool bSuccess = true;//success from apropriate calls until otherwise thrown
			IntPtr screenDc = IntPtr.Zero;
			IntPtr hBitmap = IntPtr.Zero;
			IntPtr memDc = IntPtr.Zero;
			IntPtr oldBitmap = IntPtr.Zero;

			try
			{
				screenDc = Win32.GetDC(IntPtr.Zero);
				memDc = Win32.CreateCompatibleDC(screenDc);
				// Color.FromArgb(0) is transparent black, which is passed as the background colour
				// for the GDI bitmap.
				hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
				oldBitmap = Win32.SelectObject(memDc, hBitmap);

				Win32.SIZE size = new Win32.SIZE(bitmap.Width, bitmap.Height);
				Win32.POINT pointSource = new Win32.POINT(0, 0);
				Win32.POINT topPos = new Win32.POINT(Left, Top);
				Win32.BLENDFUNCTION blend = new Win32.BLENDFUNCTION();
				blend.BlendOp = Win32.AC_SRC_OVER;
				blend.BlendFlags = 0;
				// opacity scales the whole image, from 0 (invisible) to 255 (each pixel's own
				// alpha unchanged), while AC_SRC_ALPHA applies each pixel's alpha.
				blend.SourceConstantAlpha = opacity;
				blend.AlphaFormat = Win32.AC_SRC_ALPHA;

				Win32.UpdateLayeredWindow(Handle, screenDc, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, Win32.ULW_ALPHA);
			}
			catch(Exception ex)
			{
				Logging.Log(ex);
				bSuccess = false;
			}
			finally
			{
				try
				{
					if (screenDc != IntPtr.Zero)
						Win32.ReleaseDC(IntPtr.Zero, screenDc);

					if (hBitmap != IntPtr.Zero)
					{
						// The old bitmap is selected back first because a bitmap still selected
						// into a DC should not be deleted.
						Win32.SelectObject(memDc, oldBitmap);
						Win32.DeleteObject(hBitmap);
					}

					Win32.DeleteDC(memDc);
				}
				catch (Exception ex)
				{
					Logging.Log(ex);
				}

			}
			return bSuccess;
		}

		#endregion "  IMPLEMENTED PUBLIC FUNCTIONS  "


		//designer initialisation
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayeredWindowForm));
			this.SuspendLayout();
			// 
			// LayeredWindowForm
			// 
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Icon = ApplicationIcons.favicon;
			this.Name = "LayeredWindowForm";
			this.ResumeLayout(false);

			ObraRo.GraphicsServices.FixScaling(this);
		}
	}
}
