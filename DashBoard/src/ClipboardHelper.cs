/*
 * Copies data to the Windows clipboard when Ctrl+C is pressed on a registered control. Register
 * stores the owner, a delegate that builds a DataObject and an error-message flag, then subscribes
 * to the owner's KeyDown. On Ctrl+C the handler calls the delegate on the UI thread and stores its
 * result and the flag in static fields. It then starts a separate STA thread running
 * CopyToClipboard, which reads those statics and places the object on the clipboard. The statics
 * are shared by all instances, so the most recent Ctrl+C decides what the thread copies.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using MelnoTia.LiveProject.UI;
using ObraRo;

namespace DashBoard
{
    public class ClipboardHelper : System.ComponentModel.Component
    {
        /// <summary>
        /// Signature of the callback that assembles the data; it runs on the UI thread inside the
        /// KeyDown handler.
        /// </summary>
        public delegate DataObject GetClipboardDataDeleg();

        /// <summary>
        /// Static handoff to the copy thread: owner_KeyDown sets it just before starting the
        /// thread, and CopyToClipboard reads it.
        /// </summary>
        private static DataObject ClipboardData = null;
        /// <summary>
        /// Static copy of showErrorMessages for the static thread method, which cannot read
        /// instance fields.
        /// </summary>
        static bool ShowErrorMessage = true;

        private Control owner;
        private GetClipboardDataDeleg getClipboardData;
        private System.ComponentModel.IContainer components;
        private bool showErrorMessages = true;

        public ClipboardHelper()
            : base()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
        }

        public ClipboardHelper(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <param name="owner">The control to register with, it will receive keyboard events</param>
        /// <param name="getClipboardData">The delegate function that will assemble the data for copying to the clipboard</param>
        public void Register(Control owner, GetClipboardDataDeleg getClipboardData, bool showErrorMessages)
        {
            this.owner = owner;
            this.getClipboardData = getClipboardData;
            this.showErrorMessages = showErrorMessages;
            // Copying happens only for key presses delivered to this control.
            owner.KeyDown += new KeyEventHandler(owner_KeyDown);
        }

        void owner_KeyDown(object sender, KeyEventArgs e)
        {
            // Only C and the Control flag are tested; Shift and Alt are not checked, so
            // Ctrl+Shift+C also copies.
            if (e.KeyCode == Keys.C && e.Control)
                try
                {
                    // With no delegate the key is left unhandled, so other handlers still see it.
                    if (getClipboardData == null) return;
                    e.Handled = true;
                    ShowErrorMessage = showErrorMessages;
                    // The delegate runs here, so it can read controls directly; only the clipboard
                    // write moves to the other thread.
                    ClipboardData = getClipboardData();
                    // A new thread is started for each copy, and the handler returns without
                    // waiting for it.
                    Thread thread = new Thread(CopyToClipboard);
                    thread.Name = "CopyToClipboard";
                    thread.SetApartmentState(ApartmentState.STA);  // needed for windows clipboard routine
                    thread.Start();
                }
                catch (Exception ex)
                {
                    Logging.Log(ex);
                    if (showErrorMessages)
                        MessageBoxPlus.Show(ex.Message, "Copy failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
        }

        static void CopyToClipboard()
        {
            try
            {
                // A null result from the delegate copies nothing; with copy set to true the data
                // stays after exit, with 10 retries at 100 ms if the clipboard is busy.
                if (ClipboardData != null)
                    Clipboard.SetDataObject(ClipboardData, true, 10, 100);
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
                if (ShowErrorMessage)
                    MessageBox.Show(ex.Message, "Copy failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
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
            this.components = new System.ComponentModel.Container();
        }

    }
}
