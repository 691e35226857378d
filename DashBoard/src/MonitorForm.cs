/*
 * A window that hosts one MonitorContainer docked to fill it, takes its title from the monitor's
 * name, and shows itself when the monitor reports ready if StartupVisible is set. A user close is
 * cancelled and turned into a minimize, and a minimized form hides itself. The Resize and
 * LocationChanged handlers track the normal-state size, the location and the maximized flag.
 * StoreMonitorForm writes this state to an ArrayList as tagged values ending in ENDLIST, and
 * RestoreMonitorForm reads them back from a given index. The SCREEN entry is written first so that
 * the stored location is clamped against the screen it was on.
 */
using System;
using System.Reflection;
using System.Drawing;
using ExplorerControlLibrary;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using LumenWorks.Framework.IO.Csv;
using Microsoft.Win32;
using MelnoTia.LiveProject.UI;
using NGenerics.DataStructures;
using System.Security.Cryptography;
using ObraRo;
using NGenerics;
using LiveProjectClassLibrary;
using MelnoTia.LiveProject.Localization;
using System.IO.IsolatedStorage;
using ExceptionHandler;
using System.Linq;
using DashBoard;


namespace DashBoard
{
    public class MonitorForm : Form
    {
        private const int TopMargin = 0;
        private const int LeftMargin = 0;
        private const int BottomMargin = 0;
        private const int RightMargin = 0;
        private StickyWindows.StickyWindowsController stickyWindow;

        /// <summary>
        /// Stays (0,0) until a restore or AddMonitor fills it. AddMonitor only applies the
        /// monitor's initial size while it is still empty.
        /// </summary>
        private Size PreferredFormSize = new Size(0, 0);
        private Size MinimumFormSize;
        /// <summary>
        /// A zero width or height means that dimension has no cap in MonitorForm_Resize.
        /// </summary>
        private Size MaximumFormSize;
        /// <summary>
        /// The last known maximized state. ShowMonitor applies it, and it is stored and restored.
        /// </summary>
        private bool Maximized = false;

        private MonitorContainer monitor;

        /// <summary>
        /// Set from the VISIBLE entry on restore. It decides whether AddMonitor and MonitorReady
        /// show the form.
        /// </summary>
        public bool StartupVisible;
        /// <summary>
        /// The last size seen while the form was neither minimized nor maximized. This is what gets
        /// stored.
        /// </summary>
        private int width, height;
        /// <summary>
        /// The last position seen in the Normal state. It is also used to pick the screen when
        /// storing.
        /// </summary>
        private Point location;
        private IContainer components;
        private HelpProvider helpProvider1;

        /// <summary>
        /// Tags for the stored list. ENDLIST, at 1000, ends a form's entries.
        /// </summary>
        private enum StoreEnumerations { VISIBLE, LOCATIONX, LOCATIONY, WIDTH, HEIGHT, TOPMOST, OPACITY, MINIMUMFORMSIZE, MAXIMUMFORMSIZE, PREFERREDFORMSIZE, SCREEN, MAXIMIZED, ENDLIST = 1000 };


        public MonitorForm()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            GraphicsServices.FixScaling(this);

            this.Icon = ApplicationIcons.favicon;

            stickyWindow = new StickyWindows.StickyWindowsController(this);

        }

        public MonitorForm(MonitorContainer monitor)
            : this()
        {

            // Reading Handle creates the window handle now. BeginInvoke in ShowMonitor needs one
            // even before the form is first shown.
            IntPtr dummy = this.Handle;

            this.SetStyle(ControlStyles.ResizeRedraw, true); // stops metalines during redraw, requires full redraw of canvas on resize etc.

            if (monitor != null)
                AddMonitor(monitor);
            GraphicsServices.FixScaling(this);
            Initialize();
        }

        /// <summary>
        /// Called from the constructor and again after a restore. It sets the help topic and, once
        /// a monitor is attached, the title.
        /// </summary>
        public void Initialize()
        {
            helpProvider1.SetHelpKeyword(this, "MonitorOverview.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

            if (monitor != null)
                Text = monitor.MonitorName;
        }

        private void MonitorChanged(MonitorContainer MC)
        {
            Text = MC.MonitorName;
        }

        /// <summary>
        /// Raised by the monitor. The form is shown only if the stored state said it was visible.
        /// </summary>
        private void MonitorReady(MonitorContainer MC)
        {
            if (StartupVisible)
            {
                Text = MC.MonitorName;
                ShowMonitor();
            }
        }

        /// <summary>
        /// Calls from other threads are posted to the UI thread and return at once. A form that is
        /// already disposed is left alone.
        /// </summary>
        public void ShowMonitor()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(this.ShowMonitor));
                return;
            }

            if (IsDisposed)
                return;

            Visible = true;
            if (Maximized)
                WindowState = FormWindowState.Maximized;
            else
                WindowState = FormWindowState.Normal;

            Activate();
        }

        /// <summary>
        /// The event subscriptions made here are removed again in Dispose.
        /// </summary>
        public void AddMonitor(MonitorContainer monitor)
        {
            this.monitor = monitor;
            monitor.OwnerMonitorForm = this;
            monitor.MonitorChangedEvent += new MonitorContainer.MonitorEventHandler(this.MonitorChanged);
            monitor.MonitorReadyEvent += new MonitorContainer.MonitorEventHandler(this.MonitorReady);

            MinimumFormSize = monitor.GetMinimumSize();
            if (MinimumFormSize.Height != 0)
                MinimumFormSize.Height = MinimumFormSize.Height;
            if (MinimumFormSize.Width != 0)
                MinimumFormSize.Width = MinimumFormSize.Width;

            MaximumFormSize = monitor.GetMaximumSize();
            if (MaximumFormSize.Height != 0)
                MaximumFormSize.Height = MaximumFormSize.Height;
            if (MaximumFormSize.Width != 0)
                MaximumFormSize.Width = MaximumFormSize.Width;

            // A preferred size restored earlier takes priority over the monitor's initial size.
            if (PreferredFormSize.IsEmpty)
            {
                PreferredFormSize = monitor.GetInitialSize();
                PreferredFormSize.Height = PreferredFormSize.Height;
                PreferredFormSize.Width = PreferredFormSize.Width;
                this.ClientSize = new Size(PreferredFormSize.Width, PreferredFormSize.Height);

            }
            Controls.Add(monitor);
            monitor.Dock = DockStyle.Fill;
            // If the monitor is already ready, the form is shown now. Otherwise MonitorReady shows
            // it when the monitor reports ready.
            if (monitor.IsMonitorReady && StartupVisible)
                base.Show();
            Refresh();
        }

        /// <summary>
        /// User, owner, MDI and unknown close reasons are cancelled and become a minimize, and the
        /// Resize handler then hides the form. Other reasons, such as WindowsShutDown or
        /// ApplicationExitCall, let the form close.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.FormOwnerClosing
                || e.CloseReason == CloseReason.MdiFormClosing || e.CloseReason == CloseReason.None)
            {
                e.Cancel = true;
                if (Properties.Settings.Default.ShowFormMinimizedNote)
                {
                    using (MelnoTia.LiveProject.UI.MessageCheckBox f = new MelnoTia.LiveProject.UI.MessageCheckBox())
                    {
                        f.Icon = ApplicationIcons.favicon;
                        f.MessageBoxTitle = MelnoTia.LiveProject.Localization.strings.ApplicationName;
                        f.Message = MelnoTia.LiveProject.Localization.strings.messageViewerWillBeMinimized;

                        // If the note is not confirmed with OK, the close is still cancelled but
                        // the form is not minimized.
                        DialogResult dr = f.ShowDialog(this);
                        if (dr == DialogResult.OK)
                        {
                            bool note = f.IsChecked;
                            // Ticking the box turns the note off, so later closes minimize without
                            // asking.
                            Properties.Settings.Default.ShowFormMinimizedNote = !note;
                            WindowState = FormWindowState.Minimized;

                        }
                    }
                }
                else
                    WindowState = FormWindowState.Minimized;

            }
        }


        public void RedrawComponents()
        {
            Invalidate();
        }

        /// <summary>
        /// True while the form is being shown, when Mono may still hold the window as minimized.
        /// </summary>
        private bool showing;

        /// <summary>
        /// The flag is true only for the duration of the base call, so Resize events raised while
        /// the form is being shown do not hide it again.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            showing = value;
            base.SetVisibleCore(value);
            showing = false;
        }

        private void MonitorForm_Resize(object sender, EventArgs e)
        {
            // A minimized form is hidden, unless it is being shown. The early return keeps the
            // Maximized flag unchanged.
            if (WindowState == FormWindowState.Minimized)
            {
                if (!showing)
                    Hide();
                return;
            }
            if (WindowState == FormWindowState.Maximized)
            {
                Maximized = true;
                return;
            }
            // While hidden, the Maximized flag is kept. During a restore, MAXIMIZED is read before
            // WIDTH and HEIGHT, so setting Width on the hidden form does not clear a restored
            // true.
            if (Visible)
                Maximized = false;

            if (MaximumFormSize.Width != 0)
                Width = Math.Min(Width, MaximumFormSize.Width);
            if (MaximumFormSize.Height != 0)
                Height = Math.Min(Height, MaximumFormSize.Height + 25);

            width = Width;
            height = Height;
        }

        private void MonitorForm_LocationChanged(object sender, EventArgs e)
        {
            // Positions while minimized or maximized are ignored, so the stored location is the
            // normal-window position.
            if (WindowState == FormWindowState.Normal)
                location = this.Location;

        }

        /// <summary>
        /// Builds a setup control seeded with the current TopMost and Opacity. HandleOptionOK
        /// applies that control's values back to the form.
        /// </summary>
        internal MonitorFormSetupControl GetOptionTab()
        {
            MonitorFormSetupControl FormTP;

            FormTP = new MonitorFormSetupControl();
            FormTP.Initialize(TopMost, Opacity);
            return FormTP;

        }

        internal void HandleOptionOK(MonitorFormSetupControl FormTP)
        {
            TopMost = FormTP.GetAlwaysOnTop();
            Opacity = FormTP.GetOpacity();
            this.Refresh();

        }

        /// <summary>
        /// Unsubscribing with fresh delegates works because removal matches on target and method.
        /// This runs whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (monitor != null)
            {
                monitor.MonitorChangedEvent -= new MonitorContainer.MonitorEventHandler(this.MonitorChanged);
                monitor.MonitorReadyEvent -= new MonitorContainer.MonitorEventHandler(this.MonitorReady);
                monitor = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            //
            // helpProvider
            //
            this.helpProvider1.HelpNamespace = ".//Resources//DashboardHelpfile.chm";
            // 
            // MonitorForm
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(393, 120);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(350, 128);
            this.Name = "MonitorForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Liveproject";
            this.SizeChanged += new System.EventHandler(this.MonitorForm_Resize);
            this.Resize += new System.EventHandler(this.MonitorForm_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.LocationChanged += new System.EventHandler(this.MonitorForm_LocationChanged);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The layout is the type name, then SCREEN with a primary flag and a display name, then
        /// tag and value pairs. The three size tags each carry a width and a height, and ENDLIST
        /// closes the list.
        /// </summary>
        public void StoreMonitorForm(ArrayList AL)
        {
            AL.Add(GetType().ToString());
            AL.Add(StoreEnumerations.SCREEN);
            AL.Add(Screen.FromPoint(location).Primary);
            char[] splitchar = { '\0', '\\' };
            // The device name is split on NUL and backslash, and the first piece containing
            // DISPLAY is kept. For example, \\.\DISPLAY2 splits into "." and "DISPLAY2", and
            // DISPLAY2 is stored.
            string[] screenname = Screen.FromPoint(location).DeviceName.Split(splitchar, StringSplitOptions.RemoveEmptyEntries);
            bool found = false;
            for (int i = 0; i < screenname.Length; i++)
            {
                if (screenname[i].Contains("DISPLAY"))
                {
                    AL.Add(screenname[i]);
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                AL.Add("INVALIDDISPLAYNAME");
            }
            AL.Add(StoreEnumerations.VISIBLE);
            AL.Add(Visible);

            AL.Add(StoreEnumerations.MAXIMIZED);
            AL.Add(Maximized);

            AL.Add(StoreEnumerations.LOCATIONX);
            AL.Add(location.X);
            AL.Add(StoreEnumerations.LOCATIONY);
            AL.Add(location.Y);
            AL.Add(StoreEnumerations.WIDTH);
            AL.Add(width);
            AL.Add(StoreEnumerations.HEIGHT);
            AL.Add(height);
            AL.Add(StoreEnumerations.MAXIMUMFORMSIZE);
            AL.Add(MaximumFormSize.Width);
            AL.Add(MaximumFormSize.Height);
            AL.Add(StoreEnumerations.MINIMUMFORMSIZE);
            AL.Add(MinimumFormSize.Width);
            AL.Add(MinimumFormSize.Height);
            AL.Add(StoreEnumerations.PREFERREDFORMSIZE);
            AL.Add(PreferredFormSize.Width);
            AL.Add(PreferredFormSize.Height);

            AL.Add(StoreEnumerations.TOPMOST);
            AL.Add(TopMost);

            AL.Add(StoreEnumerations.OPACITY);
            AL.Add(Opacity);
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Returns index unchanged, consuming nothing, when the entry there is not this form's type
        /// name. Otherwise it reads tags until ENDLIST and returns the index just past it. Each
        /// value must be boxed as the type it was stored with, or the cast throws.
        /// </summary>
        public int RestoreMonitorForm(ArrayList AL, int index)
        {
            int i = index;
            Point loc = new Point();
            Screen screen = Screen.PrimaryScreen;

            if (AL[i++].ToString() != GetType().ToString())
                return index;

            bool endList = false;
            while (!endList)
            {
                StoreEnumerations type = (StoreEnumerations)AL[i++];
                switch (type)
                {
                    case StoreEnumerations.VISIBLE:
                        StartupVisible = (bool)AL[i++];
                        break;
                    case StoreEnumerations.MAXIMIZED:
                        Maximized = (bool)AL[i++];
                        break;
                    case StoreEnumerations.LOCATIONX:
                        // Clamped to the chosen screen's working area. With Left at 0 and Right at
                        // 1920, a stored 2500 becomes 1919 and -40 becomes 0.
                        loc.X = Math.Max(screen.WorkingArea.Left, Math.Min(screen.WorkingArea.Right - 1, (int)AL[i++]));
                        break;
                    case StoreEnumerations.LOCATIONY:
                        loc.Y = Math.Max(screen.WorkingArea.Top, Math.Min(screen.WorkingArea.Bottom - 1, (int)AL[i++]));
                        break;
                    case StoreEnumerations.SCREEN:
                        {
                            bool primary = (bool)AL[i++];
                            string screenname = (string)AL[i++];
                            // A primary flag keeps Screen.PrimaryScreen. Otherwise any screen with
                            // a device name piece containing the stored name is chosen. The inner
                            // break stops only that screen's pieces, so if several screens match,
                            // the last one in AllScreens wins.
                            if (!primary)
                            {
                                char[] splitchar = { '\0', '\\' };
                                foreach (var s in Screen.AllScreens)
                                {
                                    foreach (var butt in s.DeviceName.Split(splitchar, StringSplitOptions.RemoveEmptyEntries))
                                    {
                                        if (butt.Contains(screenname))
                                        {
                                            screen = s;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case StoreEnumerations.WIDTH:
                        Width = (int)AL[i++];
                        break;
                    case StoreEnumerations.HEIGHT:
                        Height = (int)AL[i++];
                        break;
                    case StoreEnumerations.MAXIMUMFORMSIZE:
                        MaximumFormSize = new Size((int)AL[i++], (int)AL[i++]);
                        break;
                    case StoreEnumerations.MINIMUMFORMSIZE:
                        MinimumFormSize = new Size((int)AL[i++], (int)AL[i++]);
                        break;
                    case StoreEnumerations.PREFERREDFORMSIZE:
                        PreferredFormSize = new Size((int)AL[i++], (int)AL[i++]);
                        break;
                    case StoreEnumerations.TOPMOST:
                        TopMost = (bool)AL[i++];
                        break;
                    case StoreEnumerations.OPACITY:
                        Opacity = (double)AL[i++];
                        break;
                    case StoreEnumerations.ENDLIST:
                        endList = true;
                        break;
                }
            }
            // The location is applied only after the loop, when both coordinates have been
            // clamped. A coordinate with no entry stays 0.
            this.Location = loc;
            Initialize();
            return i;
        }

    }
}
