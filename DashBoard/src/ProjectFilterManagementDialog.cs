/*
 * Manages a list of ProjectFilter objects on top of a generic list-management dialog. Each add,
 * copy, edit and delete override bumps a statistics counter, runs ProjectFilter.Edit with the
 * shared Resources list, and reports results back to basicListManagementControl1. On close, the
 * project organizer and settings are saved.
 */
using ObraRo;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace DashBoard
{
	/// <summary>
	/// This control is a generic way to manage a list of these kinds of objects.
	/// </summary>
	public class ProjectFilterManagementDialog : BasicListManagementLibrary.BasicListManagementDialog
	{
		System.ComponentModel.Container components = new System.ComponentModel.Container();
		/// <summary>
		/// This is a list of object types that need to be included in any object that is to be edited
		/// in the dialog.
		/// </summary>
		public List<string> Resources = new List<string>();



		/// <summary>
		/// Typical usage is:
		///  BasicListManagementDialog d=new BasicListManagementDialog(AL, typeof(MapFilter));
		/// </summary>
		public ProjectFilterManagementDialog(ArrayList AL) : base(AL, Type.GetType("DashBoard.ProjectFilter"), "Project filters", "filter")
		{
			// This must run before the trial suffix is appended, because InitializeComponent
			// replaces Text and would wipe the suffix.
			InitializeComponent();
			helpProvider1.SetHelpKeyword(this, "ProjectFilter.htm");
			helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);

			if (LicenseController.IsPremiumViewerTrial())
			{
				Text += " (Premium Viewer and above only)";
			}

		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// Saving is skipped when no organiser form instance exists.
			if (DashboardOrganiserForm.Instance != null)
			{
				DashboardController.Instance.StoreProjectOrganizer();
				DashboardController.SaveSettings();
			}
		}

		public override void UpdateObjectEventHandler(Object O)
		{
			Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROJECT_FILTER_EDITED);
			ProjectFilter pf = (ProjectFilter)O;
			// Edit returns null when nothing is kept. It may also return a different object than
			// the one passed in; that new object is then added as a created entry.
			ProjectFilter n = pf.Edit(Resources, false);
			if (n!=null)
			{
				if (n != O)
					basicListManagementControl1.AddCreated(n);
				basicListManagementControl1.UpdatedObject();
			}
		}

		public override void CopyObjectEventHandler(Object O)
		{
			Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROJECT_FILTER_CREATED);
			if (O is ProjectFilter)
			{
				
				// The copy is edited in creation mode and added to the list only when Edit returns
				// non-null.
				ProjectFilter f = (ProjectFilter)((ProjectFilter)O).Copy();
				if (null != f.Edit(Resources, true))
				{
					basicListManagementControl1.AddCreated(f);
				}
			}
			else base.CopyObjectEventHandler(O);
		}

		public override void AddObjectEventHandler()
		{
			Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROJECT_FILTER_CREATED);
			ProjectFilter n = new ProjectFilter();
			// A fresh filter stays out of the list when Edit returns null.
			n = n.Edit(Resources, true);
			if (null != n) 
				basicListManagementControl1.AddCreated(n);
		}

		public override void DeleteObjectEvent(Object O)
		{
			Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROJECT_FILTER_DELETED);
			base.DeleteObjectEvent(O);
		}

		/// <summary>
		/// Disposes the container only on explicit disposal, not finalization.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.Text = "Project filters management";
		}
	}
}
