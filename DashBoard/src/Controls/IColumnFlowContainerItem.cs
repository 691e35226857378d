using System;

namespace DashBoard.Controls
{
    /// <summary>
    /// An item laid out by ColumnFlowContrainer. The container asks each item for its height and
    /// lays the columns out again when an item's preferred size changes.
    /// </summary>
    public interface IColumnFlowContainerItem
    {
        event EventHandler PreferredHeightChanged;
        event EventHandler PreferredWidthChanged;

        int GetPreferredHeight(int suggestedHeight);
        int GetPreferredWidth(int suggestedWidth);
    }
}
