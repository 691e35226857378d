/*
 * User control that, when constructed, stacks three calendar header strips at 13-pixel steps from
 * the top.
 */
using System.Windows.Forms;
using MelnoTia.LiveProject.Localization;

namespace DashBoard.Controls
{
    public partial class PercentAllocatedControl : UserControl
    {
        #region Constructor
        public PercentAllocatedControl()
        {
            InitializeComponent();
        }
        #endregion
    }
}
