using System.Windows.Forms;

namespace DashBoard.Controls
{
    /// <summary>
    /// The data dragged when an item is moved between the columns of a ColumnFlowContrainer.
    /// </summary>
    public class DragDropControlWrapper
    {
        private Control control;

        public DragDropControlWrapper(Control control)
        {
            this.control = control;
        }

        public Control Control
        {
            get { return control; }
        }
    }
}
