using System;
using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// An export dialog (Excel, CSV, PowerPoint) that ExportDataManager fills with the viewer's
    /// columns and data, and that raises DoExport when the user starts the export.
    /// </summary>
    public interface IExportData
    {
        List<string> ViewerTaskColumns { set; }
        List<string> ViewerResourceColumns { set; }
        List<string> ViewerTaskUsageColumns { set; }
        List<string> ViewerResourceUsageColumns { set; }
        List<string> ViewerProjectColumns { set; }
        List<string> ViewerChangeHistoryColumns { set; }
        List<CustomColorRule> ViewerColorRules { set; }
        bool ViewerInheritsDefaultColors { set; }
        List<DataManagerBase> DMBs { get; set; }

        event EventHandler DoExport;

        bool StartNewExportSession();
        void AddExportDataSource(List<IMailTemplateObject> objects, ExportDataManager.LISTTYPES SourceType, bool ExpandObjects);
        void PerformExport();
    }
}
