namespace DashBoard
{
    /// <summary>
    /// A task alarm in use by a viewer; the plans of the viewer gather the triggering tasks in it.
    /// </summary>
    public class ProjectTaskAlarmInstance : AlarmInstance<DMPTask>
    {
        public ProjectTaskAlarm Alarm;
        public MonitorControlProjectBase Monitor;
    }
}
