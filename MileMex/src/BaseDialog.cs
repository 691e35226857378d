/*
 * Provides a Form base that applies GraphicsServices scaling and the configured icon, and can show
 * itself modally on a separate thread as a wait dialog. ShowWaitDialog starts that thread.
 * CloseWaitDialog may be called from any thread: it closes through BeginInvoke once the handle
 * exists. Otherwise it sets a flag, guarded by stopLock, that OnLoad reads, so a close requested
 * before the window appears still takes effect.
 */
using System;
using System.Windows.Forms;
using ObraRo;
using System.ComponentModel;
using System.Drawing;
using System.Threading;

namespace MileMex
{
    public class BaseDialog : Form
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseDialog));
            this.SuspendLayout();
            // 
            // BaseDialog
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BaseDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BaseDialog";
            this.ResumeLayout(false);
        }

        public BaseDialog()
        {
            InitializeComponent();
            GraphicsServices.FixScaling(this);
            Icon = ConfigurationSettings.Icon;
        }

        delegate DialogResult Start();
        public void ShowWaitDialog()
        {
            // ShowDialog runs its message loop on this new thread, so the dialog's handle belongs
            // to that thread.
            Thread t = new Thread(start);
            t.Start();
        }

        private void start()
        {
            if(IsDisposed)
                return;

            ShowDialog(Owner);
        }

        delegate void Stop();
        private void close()
        {
            this.Close();
            base.Dispose();
        }

        private bool stopRequested = false;
        private readonly object stopLock = new object();
        public void CloseWaitDialog()
        {
            if (IsDisposed)
                return;

            lock (stopLock)
            {
            if (IsHandleCreated)
            {
                if (InvokeRequired)
                {
                    // BeginInvoke queues close on the dialog's own thread and returns without
                    // waiting.
                    BeginInvoke(new Stop(close));
                }
                else
                {
                    close();
                }
            }
            else
            {
                // With no handle yet, the close is deferred until OnLoad.
                stopRequested = true;
            }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            bool stop;
            lock (stopLock)
            {
                // The flag is read under the same lock CloseWaitDialog holds while choosing
                // between closing and deferring.
                stop = stopRequested;
            }
            if (stop)
            {
                this.Close();
            }
        }
    }
}
