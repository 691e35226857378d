/*
 * Shows the splash bitmap as a layered window and redraws it whenever the startup step changes.
 * DrawSplash copies the resource bitmap, draws the title, version and Status2 onto the copy, and
 * passes it to ShowBitmap at full opacity. OnLoad does the first draw, so a status set before the
 * window has a handle is only stored and appears then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// The splash screen shown while the controller starts up: the splash bitmap with the version
    /// and the current startup step (Status2) drawn on it.
    /// </summary>
    public class SplashForm : LayeredWindowForm
    {
        private string status2 = string.Empty;

        public SplashForm()
        {
            Bitmap splash = DashBoard.Properties.Resources.splash;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = splash.Size;
            this.Text = "LiveProject";
            this.Icon = ApplicationIcons.favicon;
        }

        /// <summary>
        /// The startup step shown at the bottom of the splash screen. May be set from any thread.
        /// </summary>
        public string Status2
        {
            get { return status2; }
            set
            {
                // Null is stored as empty so DrawString always gets a string.
                status2 = value == null ? string.Empty : value;
                // Marshalling to the UI thread needs a window handle.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    if (this.InvokeRequired)
                    {
                        // BeginInvoke does not wait, so the setting thread keeps going; DrawSplash
                        // reads status2 when it runs and so draws the latest value.
                        this.BeginInvoke(new MethodInvoker(this.DrawSplash));
                    }
                    else
                    {
                        this.DrawSplash();
                    }
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.DrawSplash();
        }

        private void DrawSplash()
        {
            // Each draw starts from a fresh copy of the resource, so text from an earlier step is
            // not left underneath.
            using (Bitmap bitmap = new Bitmap(DashBoard.Properties.Resources.splash))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    using (Font titleFont = new Font("Arial", 20F, FontStyle.Bold))
                    using (Font textFont = new Font("Arial", 8.25F))
                    {
                        g.DrawString("LiveProject", titleFont, Brushes.Black, 16, 16);
                        g.DrawString("Version " + CommonFunctions.AssemblyVersion, textFont, Brushes.Black, 18, 52);
                        // Sits 24 pixels above the bitmap's bottom edge.
                        g.DrawString(status2, textFont, Brushes.Black, 18, bitmap.Height - 24);
                    }
                }
                this.ShowBitmap(bitmap, 255);
            }
        }
    }
}
