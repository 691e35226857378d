using ObraRo;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard.Controls
{
    public class SearchToolStripTextBox : ToolStripTextBox
    {
        //Add a new event to tell that something should be searched for
        public event EventHandler SearchEvent;

        public bool Empty = true;
        public SearchToolStripTextBox()
        {
            //make the blended text that is shown until the user hits the field
            this.TextBox.Text = "Search";
            this.TextBox.ForeColor = Color.Gray;
        }
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            //when the user hits the textbox, remove the blended text and make it ready for user input
            if (this.Empty)
            {
                // Only the hint is cleared; typed text survives re-entry.
                TextBox.Clear();
                TextBox.ForeColor = Color.Black;
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            //if the user leaves the textbox empty make it display the blended text and mark it as empty
            if (TextBox.Text == string.Empty)
            {
                TextBox.Text = "Search";
                TextBox.ForeColor = Color.Gray;
                Empty = true;
            }
            else
            {
                Empty = false;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // KeyDown fires before the key changes the text, so the first character typed into a
            // cleared field leaves Empty true until the next key or OnLeave.
            if (TextBox.Text != string.Empty)
            {
                Empty = false;
            }
            //if the user hit enter, trigger the event that informs its parent that it should search
            if (e.KeyCode == Keys.Return)
            {
                // Swallowing the key press keeps Enter from reaching the text box itself once the
                // search has been requested.
                e.SuppressKeyPress = true;
                if (SearchEvent != null)
                {
                    SearchEvent(this, EventArgs.Empty);
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The guard lets repeated Dispose calls unhook only once, while base.Dispose still
            // runs every time; the finalizer's call (not disposing) leaves the hosted control alone.
            if (disposing && !IsDisposed)
            {
                SearchEvent = null;
                UnhookSystemEventUserPreferenceChangedEvent.UnhookObject(Control);
                Visible = false;
            }
            base.Dispose(disposing);
        }
    }
}
