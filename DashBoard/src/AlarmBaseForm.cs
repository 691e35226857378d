using System;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Base of the alarm forms: a form that is never shown, run on a thread of its own so that
    /// alarms from any thread reach it through BeginInvoke, and told of every data manager that
    /// is opened or closed so it can follow the data its alarms watch.
    /// </summary>
    public class AlarmBaseForm : Form
    {
        /// <summary>
        /// Whether the alarm forms get a thread and message loop of their own. Mono's Windows
        /// Forms runs one message loop safely (a second one takes the paint messages of the other
        /// thread's windows), so there they live on the thread that creates them, the program's.
        /// </summary>
        protected static readonly bool OwnThread = Type.GetType("Mono.Runtime") == null;

        protected AlarmBaseForm()
        {
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            DataManagerBase.DataManagerAddedEvent += DataManagerAddedEvent;
            DataManagerBase.DataManagerRemovedEvent += DataManagerRemovedEvent;
        }

        protected virtual void DataManagerAddedEvent(DataManagerBase DM)
        {
        }

        protected virtual void DataManagerRemovedEvent(DataManagerBase DM)
        {
        }

        /// <summary>
        /// Application.Run shows the form; it gets its window handle but stays hidden.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            base.SetVisibleCore(false);
        }
    }
}
