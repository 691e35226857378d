using System;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// Base of the option pages. A page reports each edit through SomethingChanged and writes its
    /// values back in OnApplyChangesEvent; the dialog hosting it calls ApplyChanges.
    /// </summary>
    public class SetupBaseControl : UserControl
    {
        private bool isChanged = false;

        /// <summary>
        /// Raised on every edit, so the hosting dialog can enable its Apply button.
        /// </summary>
        public event EventHandler ChangedEvent;

        /// <summary>
        /// True from the first edit until the page's values have been applied.
        /// </summary>
        public bool IsChanged
        {
            get { return isChanged; }
        }

        protected void SomethingChanged()
        {
            isChanged = true;
            if (ChangedEvent != null)
            {
                ChangedEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Pages write their values back here and then call the base, which marks the page applied.
        /// </summary>
        protected virtual void OnApplyChangesEvent()
        {
            isChanged = false;
        }

        public void ApplyChanges()
        {
            OnApplyChangesEvent();
        }
    }
}
