using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// The configure dialog of the suggestion management view: the columns of its task and
    /// resource tables and the plan update settings.
    /// </summary>
    public class SetupSuggestionManagementDialog : SetupMonitorDialog
    {
        public SetupSuggestionManagementDialog()
        {
            this.Name = "SetupSuggestionManagementDialog";
            this.Text = "Configure Suggestion Management";
        }
    }
}
