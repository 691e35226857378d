namespace DashBoard
{
    /// <summary>
    /// A row object of the project tables that the user may edit or move within the table.
    /// </summary>
    public interface IDataGridViewMoveRow
    {
        bool isEditable { get; }
    }
}
