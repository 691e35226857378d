using System;

namespace MileMex
{
    /// <summary>
    /// Something that shows the progress of long work: a status text, a progress bar, a wait
    /// cursor and a Cancel link. StatusStripPlusControl is the one in the program.
    /// </summary>
    public interface IStatusProvider
    {
        void SetStatus(string statusText, string statusText2, bool showProgressBar, bool showWaitCursor);

        bool ShowCancel { set; }

        event EventHandler CancelClicked;
    }
}
