namespace DashBoard.Controls.Dashboards
{
    /// <summary>
    /// What a project dashboard shows: a project and, where the viewer has one, the task and the
    /// resource selected in it.
    /// </summary>
    public interface IProjectDashboardSource
    {
        DataManagerProject DMP { get; }
        DMPTask SelectedTask { get; }
        DMPResource SelectedResource { get; }
    }
}
