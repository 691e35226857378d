/*
 * Up-down box for editing durations as text, also usable as a grid-cell editor.
 */
using System.Windows.Forms;

namespace DashBoard
{
    public partial class DurationTextField : DomainUpDown, IDataGridViewEditingControl
    {
        public DurationTextField()
        {
            InitializeComponent();
        }
    }
}
