using System.Drawing;

namespace DashBoard
{
    /// <summary>
    /// A control that can draw itself onto a page at its own Location and Size.
    /// </summary>
    public interface IPrintable
    {
        void Print(Graphics g);
    }
}
