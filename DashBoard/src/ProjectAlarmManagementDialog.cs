/*
 * Dialog for managing a list of ProjectTaskAlarm entries through the shared list-management base.
 * Add, copy and update each open the alarm's own Edit call with the DMPs list and only register a
 * result with the list control when Edit returns an object. Each user action increments a matching
 * Statistics counter. When the form closes, organiser alarms and dashboard settings are saved if
 * an organiser form instance exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ObraRo;
using BasicListManagementLibrary;

namespace DashBoard
{
  /// <summary>
  /// Summary description for ProjectAlarmManagementDialog.
  /// </summary>
  public class ProjectAlarmManagementDialog : BasicListManagementDialog
  {
    #region IDisposable Implementation

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing&&(components!=null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Passed to each Edit call and never assigned in this class, so it holds whatever the owner
    /// sets before the dialog is used.
    /// </summary>
    public List<DataManagerProject> DMPs;

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.Text = "Project alarms management";
    }
    #endregion

    //===============================================================
    public ProjectAlarmManagementDialog(ArrayList AL): base(AL, typeof(ProjectTaskAlarm), "Project alarms", "alarm")
    {
      InitializeComponent();

      helpProvider1.SetHelpKeyword(this, "ProjectTaskAlarm.htm");
      helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

      // The title is extended only for the premium viewer trial; nothing else in the dialog
      // changes for it.
      if (LicenseController.IsPremiumViewerTrial())
      {
        Text += " (Premium Viewer and above only)";
      }
    }

    //===============================================================
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // The base handler runs before saving, and saving happens only while
      // DashboardOrganiserForm.Instance is not null.
      base.OnFormClosing(e);

      if (null != DashboardOrganiserForm.Instance)
      {
        // Store Project Organiser Alarms
        DashboardController.Instance.StoreProjectOrganizer();
        DashboardController.SaveSettings();
      }
    }

    //===============================================================
    public override void UpdateObjectEventHandler(object O)
    {
      Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.EDIT_PROJECT_ALARM_ENTRY);
      // The false argument marks an existing alarm, unlike the true passed for new and copied
      // alarms.
      ProjectTaskAlarm PTA = ((ProjectTaskAlarm)O).Edit(DMPs,false);
      if (null != PTA)
      {
        // When Edit returns a different object from the one passed in, that object is added as a
        // new entry; in both cases the control is told an update happened.
        if (PTA != O)
        {
          basicListManagementControl1.AddCreated(PTA);
        }
        basicListManagementControl1.UpdatedObject();
      }
    }

    //===============================================================
    public override void DeleteObjectEvent(object O)
    {
      Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.DELETE_PROJECT_ALARM_ENTRY);
      base.DeleteObjectEvent(O);
    }

    //===============================================================
    public override void AddObjectEventHandler()
    {
      Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.ADD_PROJECT_ALARM_ENTRY);
      ProjectTaskAlarm PTA = new ProjectTaskAlarm();
      if (null != PTA.Edit(DMPs,true))
      {
        basicListManagementControl1.AddCreated(PTA);
      }
    }

    //===============================================================
    public override void CopyObjectEventHandler(object O)
    {
      // Copying is counted as an add, since it ends up creating a new alarm.
      Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.ADD_PROJECT_ALARM_ENTRY);
      if (O is ProjectTaskAlarm)
      { 
        ProjectTaskAlarm PTA = (ProjectTaskAlarm)((ProjectTaskAlarm)O).Copy();
        // The copy is added only if Edit returns an object; otherwise it is dropped without ever
        // entering the list.
        if (null != PTA.Edit(DMPs,true))
        {
          basicListManagementControl1.AddCreated(PTA);
        }
      }
      else
      {
        // Objects that are not alarms fall back to the base class copy behaviour.
        base.CopyObjectEventHandler(O);
      }
    }

  }
}
