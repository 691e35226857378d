using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Microsoft.Win32;

namespace MileMex
{
    /// <summary>
    /// Status strip with a status text, a marquee progress bar, an optional Cancel link, and a
    /// right-aligned label that cycles through clickable messages.
    /// </summary>
    public class StatusStripPlusControl : StatusStrip, IStatusProvider
    {
        private string defaultStatusText = "Ready";
        private ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
        private ToolStripProgressBar statusProgressBar = new ToolStripProgressBar();
        private ToolStripStatusLabel cancelLabel = new ToolStripStatusLabel();
        private ToolStripStatusLabel rotateLabel = new ToolStripStatusLabel();
        private int rotateTextIndex = 0;
        private bool showWaitCursor = false;
        private bool showCancel = false;        

        public StatusStripPlusControl()
        {
            Initialize();
        }

        public StatusStripPlusControl(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            
            Initialize();
        }

        /// <summary>
        /// Read only on the next SetStatus call. Cancel is shown only while the progress bar is
        /// shown as well.
        /// </summary>
        public bool ShowCancel
        {
            set { showCancel = value; }
        }

        public event EventHandler CancelClicked;
        private void cancelLabel_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
            {
                CancelClicked(sender, e);
            }
        }

        public event EventHandler RotateLabelClicked;

        private void Initialize()
        {
            InitializeComponent();
            
            // Add the status label
            Items.Add(statusLabel);
            statusLabel.AutoSize = true;

            // Add the progress bar
            statusProgressBar.Style = ProgressBarStyle.Marquee;
            statusProgressBar.Visible = false;
            Items.Add(statusProgressBar);

            // Add the cancel button
            cancelLabel.Visible = false;
            cancelLabel.Text = "Cancel";
            cancelLabel.Click += new EventHandler(cancelLabel_Click);
            cancelLabel.IsLink = true;
            cancelLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            cancelLabel.MouseEnter += new EventHandler(cancelLabel_MouseEnter);
            cancelLabel.MouseLeave += new EventHandler(cancelLabel_MouseLeave);
            Items.Add(cancelLabel);

            // Add the rotate label
            rotateLabel.Font = new Font(rotateLabel.Font, FontStyle.Bold);
            rotateLabel.AutoToolTip = false;
            rotateLabel.Alignment = ToolStripItemAlignment.Right;
            rotateLabel.Click += new EventHandler(rotateLabel_Click);
            rotateLabel.MouseEnter += new System.EventHandler(rotateLabel_MouseEnter);
            rotateLabel.MouseLeave += new EventHandler(rotateLabel_MouseLeave);
            Items.Add(rotateLabel);
        }

        private void cancelLabel_MouseEnter(object sender, EventArgs e)
        {
            // Clears the wait cursor on the parent form (or on the strip if there is no parent),
            // so the hand cursor is visible over the link.
            if (Parent == null)
            {
                UseWaitCursor = false;
            }
            else if (!Parent.IsDisposed)
            {
                Parent.UseWaitCursor = false;
            }
            Cursor = Cursors.Hand;
        }

        private void cancelLabel_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
            // Restores whatever wait-cursor state the last SetStatus asked for.
            if (Parent == null)
            {
                UseWaitCursor = showWaitCursor;
            }
            else if (!Parent.IsDisposed)
            {
                Parent.UseWaitCursor = showWaitCursor;
            }
        }

        private void rotateLabel_MouseEnter(object sender, System.EventArgs e)
        {
            // Do not set the UseWaitCursor here else the wait cursor will be removed on the the
            // splash window
            Cursor = Cursors.Hand;
        }

        private void rotateLabel_MouseLeave(object sender, EventArgs e)
        {
            // Do not set the UseWaitCursor here else the wait cursor will be removed on the the
            // splash window
            Cursor = Cursors.Default;
        }

        private void rotateLabel_Click(object sender, EventArgs e)
        {
            // With no RotateLabelClicked subscriber, a click does nothing at all, including
            // opening the link. NotifyParent only decides whether the event is raised.
            if (RotateLabelClicked != null && texts != null && rotateTextIndex < texts.Count)
            {
                if (texts[rotateTextIndex].NotifyParent)
                {
                    RotateLabelClicked(this, e);
                }

                // Source tag used when the registry key is missing or cannot be read. Otherwise
                // "o_" is prefixed to the OriginalSource value.
                string o = "c_LP_unknown";
                try
                {
                    RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey(@"Software\MelnoTia", false);
                    if (softwareKey != null)
                    {
                        o = "o_" + ((string)softwareKey.GetValue("OriginalSource", "unknown"));
                    }
                }
                catch (Exception ex) { KCLLogging.Log(ex); }

                // An entry with an empty Link opens nothing.
                if (!texts[rotateTextIndex].Link.Equals(string.Empty))
                {
                    // The query string is appended with "?", so Link is expected to have no query
                    // string of its own.
                    string resultLink = texts[rotateTextIndex].Link + "?" + "LiveProject&utm_medium=rotator&utm_campaign=promo" + "&utm_source=LP_" + o;
                    ObraRo.ProcessServices.LaunchProcessInSeperateThread(resultLink);
                }
            }
        }

        /// <summary>
        /// One rotating message: its label text, its tooltip, the target link, and whether a click
        /// raises RotateLabelClicked.
        /// </summary>
        public struct ADDEFINITION
        {
            public string Text;
            public string Tooltip;
            public string Link;
            public bool NotifyParent;

            public ADDEFINITION(string text, string tooltip, string link, bool notifyparent)
            {
                Text = text;
                Tooltip = tooltip;
                Link = link;
                NotifyParent = notifyparent;
            }
        }

        private List<ADDEFINITION> texts = new List<ADDEFINITION>();
        private delegate void RotateTextsDeleg(List<ADDEFINITION> texts, int timeout);
        /// <summary>
        /// Any thread may call this. The timeout is in seconds, so 5 gives a 5000 ms interval. A
        /// timeout of 0 or less makes the Interval setter throw; that is logged and nothing
        /// rotates.
        /// </summary>
        public void RotateTexts(List<ADDEFINITION> texts, int timeout)
        {
            if (InvokeRequired)
            {
                RotateTextsDeleg rotateTextsDeleg = new RotateTextsDeleg(RotateTexts);
                object[] o = { texts, timeout };
                BeginInvoke(rotateTextsDeleg, o);
                return;
            }

            if (IsDisposed)
                return;

            try
            {
                // Keeps the caller's list itself, so later changes to that list show up, and
                // StopRotateTexts empties it.
                this.texts = texts;
                rotateTextIndex = 0;
                rotateTimer.Interval = (timeout * 1000);
                rotateTimer.Enabled = true;
                ShowRotateText();
            }
            catch (Exception ex)
            {
                KCLLogging.Log(ex);
            }
        }

        public void StopRotateTexts()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { StopRotateTexts(); });
                return;
            }

            if (IsDisposed)
                return;

            try
            {
                // This clears the list passed to RotateTexts, not a copy of it.
                texts.Clear();
                rotateTimer.Enabled = false;
                ShowRotateText();
            }
            catch (Exception ex)
            {
                KCLLogging.Log(ex);
            }
        }

        private void ShowRotateText()
        {
            if (IsDisposed)
                return;
            
            try
            {
                if (texts == null || texts.Count == 0)
                {
                    rotateLabel.Text = string.Empty;
                    rotateLabel.ToolTipText = string.Empty;
                    return;
                }
                // Wraps back to the first entry after the last one. It also covers a list that
                // shrank while rotating.
                if (rotateTextIndex >= texts.Count)
                    rotateTextIndex = 0;
                rotateLabel.Text = texts[rotateTextIndex].Text;
                rotateLabel.ToolTipText = texts[rotateTextIndex].Tooltip;
                Refresh();
            }
            catch (Exception ex)
            {
                KCLLogging.Log(ex);
            }
        }

        private void rotateTimer_Tick(object sender, EventArgs e)
        {
            // A Windows Forms timer, so this runs on the UI thread. The index only ever grows here
            // and is wrapped in ShowRotateText.
            rotateTextIndex++;
            ShowRotateText();
        }

        private delegate void UpdateStatusStrip(string statusText, string statusText2, bool showProgressBar, bool showWaitCursor);

        public void SetStatus(string statusText, string statusText2, bool showProgressBar, bool showWaitCursor)
        {
            // This function can be called at any time, on any thread.

            // Under Mono InvokeRequired stays true once the strip's window is gone (its form
            // closed); as on Windows, such a call then falls through to the disposed check below.
            if (InvokeRequired && IsHandleCreated)
            {
                // We are not on the UI thread, so we need to make this call via BeginInvoke and then return.
                object[] o = { statusText, statusText2, showProgressBar, showWaitCursor };
                // BeginInvoke does not wait, so the strip may not be updated yet when this
                // returns. Queued calls are applied in order.
                UpdateStatusStrip updateStatusStrip = SetStatus;
                BeginInvoke(updateStatusStrip, o);
                return;
            }

            // At this point we are on the UI thread and can perform the desired work.
            if (IsDisposed)
                return;

            try
            {
                // A null or empty text falls back to "Ready" and resets the strip's own cursor.
                if (statusText == null || statusText == string.Empty)
                {
                    statusText = defaultStatusText;
                    Cursor = Cursors.Default;
                }

                // If we have not been disposed then show/hide the progress bar.
                if (statusProgressBar != null && !statusProgressBar.IsDisposed)
                {
                    statusProgressBar.Visible = showProgressBar;
                }

                // The Cancel link is tied to the progress bar, so it is hidden whenever the
                // progress bar is hidden.
                cancelLabel.Visible = showCancel && showProgressBar;

                // Appended with no separator: "Saving" plus " 3/10" shows "Saving 3/10".
                if (statusText2 != null)
                    statusText += statusText2;

                // If we have not been disposed then set the status text.
                if (statusLabel != null && !statusLabel.IsDisposed)
                {
                    statusLabel.Text = statusText;
                }

                // Play with the cursors.
                if (Parent == null)
                {
                    UseWaitCursor = showWaitCursor;
                }
                else if (!Parent.IsDisposed)
                {
                    Parent.UseWaitCursor = showWaitCursor;
                }

                // Store the cursor status, since we don't know at any point in time what mouse event is
                // happening or has happened most recently.
                this.showWaitCursor = showWaitCursor;

                // Force the control to repaint itself
                Refresh();
            }
            catch (Exception ex)
            {
                KCLLogging.Log(ex);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer rotateTimer;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                if (rotateTimer != null)
                {
                    rotateTimer.Dispose();
                    rotateTimer = null;
                }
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
            this.components = new System.ComponentModel.Container();
            this.rotateTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();

            this.rotateTimer.Tick += new System.EventHandler(this.rotateTimer_Tick);

            this.ResumeLayout(false);
        }

        #endregion


        #endregion
    }
}
