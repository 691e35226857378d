using System;
using System.Collections;
using System.Collections.Generic;

namespace DashBoard.Controls.Dashboards
{
    /// <summary>
    /// What a dashboard asks of each control it shows: reload from the dashboard's sources, a
    /// title, and its settings stored into and restored from the dashboard's list.
    /// </summary>
    public interface IDashboardControl
    {
        event EventHandler TitleChanged;

        string GetTitle();
        void Reload(List<IProjectDashboardSource> sources);
        void Store(ArrayList AL);
        int Restore(ArrayList AL, int index);
    }
}
