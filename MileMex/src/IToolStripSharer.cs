using System.Windows.Forms;

namespace MileMex
{
    /// <summary>
    /// A control that puts its own tool strip items on its host's menu strip and tool strip while
    /// it is shown, and takes them back when it is hidden.
    /// </summary>
    public interface IToolStripSharer
    {
        void AddToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip);

        void RemoveToolStripItems(ToolStrip menuStrip, ToolStrip toolStrip);
    }
}
