/*
 * Setup page that shows project settings and interactive review options on two tabs, with the page
 * tied to its topic in the bundled help file.
 */
using System.Windows.Forms;

using ObraRo;

namespace DashBoard
{
	public partial class ProjectUpdateSetupControl : SetupBaseControl
	{
		public ProjectUpdateSetupControl()
		{
            InitializeComponent();
            
            // *******************HELP*******************
            this.helpProvider1.SetHelpKeyword(this, "ProjectUpdateSettings.htm");//help file
            this.helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            // *******************HELP*******************
        }
	}
}
