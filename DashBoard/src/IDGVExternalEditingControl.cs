namespace DashBoard
{
    /// <summary>
    /// An editing control that shows a panel of its own over the grid, beside the edited cell.
    /// The grid tells it when editing starts and ends and when the cell moves.
    /// </summary>
    public interface IDGVExternalEditingControl
    {
        void EditStarted();
        void EditEnded();
        void EditCellLocationChanged();
    }
}
