/*
 * Lets the user export dashboard lists through one of several dialog-based exporters.
 * PerformExport creates the chosen exporter form and copies the viewer column lists and color
 * settings into it. It stores the three mail data sources in fields and shows the form modally.
 * While the form is open, its DoExport event runs the handler, which reads those stored sources
 * and adds them to the export. After the dialog closes, the sources are cleared and the form is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Logging = ObraRo.Logging;

using MelnoTia.LiveProject.UI;

namespace DashBoard
{
  /// <summary>
  /// Manages the exporting of dashboard data
  /// </summary>
  public class ExportDataManager
  {

    /// <summary>
    /// Lists of selected columns to export
    /// </summary>
    public List<string> ViewerTaskColumns;
    /// <summary>
    /// These lists and color settings must be set before PerformExport, which hands the same
    /// references to the exporter.
    /// </summary>
    public List<string> ViewerResourceColumns;
    public List<string> ViewerTaskUsageColumns;
    public List<string> ViewerResourceUsageColumns;
    public List<string> ViewerProjectColumns;
    public List<string> ViewerChangeHistoryColumns;

    public List<CustomColorRule> ViewerColorRules;
    public bool ViewerInheritsDefaultColors;

    /// <summary>
    /// Various options for exporting
    /// </summary>
    public enum EXPORTTYPES { POWERPOINT = 0, CSV, EXCEL }

    /// <summary>
    /// The names offered to the user, in the order they were added in the constructor.
    /// </summary>
    private List<string> ExportDataInterfaces = new List<string>();
    private IExportData ExportObject;

    public ExportDataManager()
    {
      // Construct a list of exporting interfaces to use
      ExportDataInterfaces.Add(Export2PowerPoint.ExportName);
      ExportDataInterfaces.Add("CSV file");
    }

    /// <summary>
    /// Gets the names of the available exporting interfaces
    /// </summary>
    /// <returns></returns>
    public List<string> GetExportOptions()
    {
      // Returns the stored list itself, so callers that change it also change the options this
      // manager offers.
      return ExportDataInterfaces;
    }

    /// <summary>
    /// The data source for exporting
    /// </summary>
    private List<IMailTemplateObject> TaskSourceForMail;
    /// <summary>
    /// These fields hold the sources only while the export dialog is open, so that the DoExport
    /// handler can reach them.
    /// </summary>
    private List<IMailTemplateObject> ResourceSourceForMail;
    private List<IMailTemplateObject> ProjectSourceForMail;


    /// <summary>
    /// Shows the export dialog for the given export type
    /// </summary>
    /// <param name="exportType">The interface and file type for exporting</param>
    /// <param name="TaskSourceForMail">Task data source</param>
    /// <param name="ResourceSourceForMail">Resoure data source</param>
    /// <param name="ProjectSourceForMail">Project data source</param>
    /// <param name="DMBs">The data managers to export from</param>
    public void PerformExport(EXPORTTYPES exportType, List<IMailTemplateObject> TaskSourceForMail, List<IMailTemplateObject> ResourceSourceForMail, List<IMailTemplateObject> ProjectSourceForMail, List<DataManagerBase> DMBs)
    {
      this.TaskSourceForMail = TaskSourceForMail;
      this.ResourceSourceForMail = ResourceSourceForMail;
      this.ProjectSourceForMail = ProjectSourceForMail;

      switch (exportType)
      {
         case EXPORTTYPES.POWERPOINT:
          ExportObject = new Export2PowerPoint();
          break;
        case EXPORTTYPES.CSV:
          ExportObject = new Export2CSV();
          break;
        case EXPORTTYPES.EXCEL:
          ExportObject = new Export2Excel();
          break;
        default:
          // An unrecognized type returns before any dialog is shown.
          return;
      }
       ExportObject.ViewerTaskColumns = ViewerTaskColumns;
       ExportObject.ViewerResourceColumns = ViewerResourceColumns;
       ExportObject.ViewerTaskUsageColumns = ViewerTaskUsageColumns;
       ExportObject.ViewerResourceUsageColumns = ViewerResourceUsageColumns;
       ExportObject.ViewerProjectColumns = ViewerProjectColumns;
       ExportObject.ViewerChangeHistoryColumns = ViewerChangeHistoryColumns;
       ExportObject.ViewerColorRules = ViewerColorRules;
       ExportObject.ViewerInheritsDefaultColors = ViewerInheritsDefaultColors;
       ExportObject.DMBs = DMBs;
       // The handler must be attached before ShowDialog, because the export runs only when the
       // dialog raises DoExport.
       ExportObject.DoExport += new EventHandler(ExportObject_DoExport);

       ((Form)ExportObject).ShowDialog();

      this.TaskSourceForMail = null;
      this.ResourceSourceForMail = null;
      this.ProjectSourceForMail = null;
      ((Form)ExportObject).Dispose();
      ExportObject = null;

    }
    
    /// <summary>
    /// Tells the exporter which kind of list each source holds. The values run from 0 for TASKS to
    /// 5 for RESOURCE_TIMEPHASED_DATA.
    /// </summary>
    public enum LISTTYPES
    {
      TASKS = 0,
      RESOURCES,
      PROJECT,
      CHANGEHISTORY,
      TASK_TIMEPHASED_DATA,
      RESOURCE_TIMEPHASED_DATA
    }
    private void ExportObject_DoExport(object sender, EventArgs e)
    {
      try
      {
        // If the exporter declines to start a session, no sources are added and nothing is
        // exported.
        if (!ExportObject.StartNewExportSession())
        {
          return;
        }

        ExportObject.AddExportDataSource(TaskSourceForMail, LISTTYPES.TASKS, true);
        ExportObject.AddExportDataSource(ResourceSourceForMail, LISTTYPES.RESOURCES, true);
        // The task source supplies three lists: tasks, task time-phased data and change history.
        // The resource source supplies two.
        ExportObject.AddExportDataSource(TaskSourceForMail, LISTTYPES.TASK_TIMEPHASED_DATA, true);
        ExportObject.AddExportDataSource(ResourceSourceForMail, LISTTYPES.RESOURCE_TIMEPHASED_DATA, true);
        ExportObject.AddExportDataSource(ProjectSourceForMail, LISTTYPES.PROJECT, false);
        ExportObject.AddExportDataSource(TaskSourceForMail, LISTTYPES.CHANGEHISTORY, false);
         ExportObject.PerformExport();
      }
      catch (Exception ex)
      {
        // Any failure while adding sources or exporting is logged and shown to the user, and the
        // dialog stays open.
        Logging.Log(ex);
        MessageBoxes.GenericException("Error occurred during exporting. Please report this to support@helpdesk.example.", ex.Message);
      }
    }




  }
}
