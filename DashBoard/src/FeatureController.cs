using System.Windows.Forms;
using MelnoTia.LiveProject.UI;
using ObraRo;
using liveprojectserver = DashBoard.net.liveprojectserver;
using DashBoard.Properties;

namespace DashBoard
{
	/// <summary>
	/// There are 3 main sets of features : Bugzilla, Project, Server. This class will control them and pop up the right UI when they are restricted.
	/// </summary>
	class FeatureController
	{
		#region Feature matrix

		/// <summary>
		/// How the features are grouped.
		/// </summary>
		public enum FeatureType
		{
			BUGZILLA_FEATURE, PROJECT_FEATURE, SERVER_FEATURE, MANAGER_FEATURE, PREMIUM_FEATURE, COLLABORATION_FEATURE
		};

		/// <summary>
		/// Setup switches based on the current license.
		/// </summary>
		public static void SetupFeatureAccessSettings()
		{
			ServerDataCache cache = UserAccountServer.Cache;

			if (UserAccountServer.Cache != null)
			{
				// Account types other than the two listed leave the flags as they were.
				switch (cache.AccountType)
				{
					case liveprojectserver.ACCOUNT_TYPES.STANDARD:
						Settings.Default.BugzillaFeaturesEnabled = true;
						Settings.Default.ProjectFeaturesEnabled = true;
						Settings.Default.ServerFeaturesEnabled = true;
						//Manager features are in user accounts
						break;

					case liveprojectserver.ACCOUNT_TYPES.PROFESSIONAL:
					case liveprojectserver.ACCOUNT_TYPES.PROFESSIONAL_TRIAL:
						Settings.Default.BugzillaFeaturesEnabled = true;
						Settings.Default.ProjectFeaturesEnabled = true;
						Settings.Default.ServerFeaturesEnabled = true;
						//Manager features are in user accounts
						break;
				}
			}
			else
			{
				// ManagerFeaturesEnabled is overwritten just below in every case.
				Settings.Default.ServerFeaturesEnabled = false;
				Settings.Default.ManagerFeaturesEnabled = false;
			}

			LPSUser user = UserAccountServer.CurrentUser;
			// Manager rights come only from the current user: true when any of delete, edit or
			// invite users is granted, false with no user.
			Settings.Default.ManagerFeaturesEnabled = user!= null && (user.user_data.can_delete_users || user.user_data.can_edit_users || user.user_data.can_invite_users);

			// Bugzilla and Project end enabled whatever the account or cache state.
			Settings.Default.BugzillaFeaturesEnabled = true;
			Settings.Default.ProjectFeaturesEnabled = true;

			// Computed after the lines above so they see the final flags; with
			// ProjectFeaturesEnabled just set true, both come out true.
			Settings.Default.AlarmFeaturesEnabled = Settings.Default.ProjectFeaturesEnabled || Settings.Default.ServerFeaturesEnabled;
			Settings.Default.AlertFeaturesEnabled = Settings.Default.ProjectFeaturesEnabled || Settings.Default.ServerFeaturesEnabled;

		}

		/// <summary>
		/// Standard way to check if a feature is allowed. Will popup UI when not available.
		/// </summary>
		public static bool IsAllowed(FeatureType feature)
		{
			return IsAllowed(feature, true);
		}

		/// <summary>
		/// Pass false if UI should not pop up when the feature is disabled.
		/// </summary>
		public static bool IsAllowed(FeatureType feature, bool showUI)
		{
			// Premium is checked before the cache, so it passes even when logged out.
			if (feature == FeatureType.PREMIUM_FEATURE && LicenseController.IsPremium())
			{
				return true;
			}

			ServerDataCache cache = UserAccountServer.Cache;
			if (cache != null)
			{
				// Unlisted account types skip this switch and fall to the manager check and the
				// default rules below.
				switch (cache.AccountType)
				{
					case liveprojectserver.ACCOUNT_TYPES.STANDARD:
						if (feature == FeatureType.PROJECT_FEATURE || feature == FeatureType.SERVER_FEATURE)
							return true;
						else if (feature == FeatureType.COLLABORATION_FEATURE)
						{
							// Collaboration needs license_type 2 on the current user; otherwise a
							// Standard account falls through and gets the subscribe dialog.
							if(UserAccountServer.CurrentUser!=null && UserAccountServer.CurrentUser.user_data.license_type == 2)
								return true;
						}
						break;
						
					case liveprojectserver.ACCOUNT_TYPES.PROFESSIONAL:
					case liveprojectserver.ACCOUNT_TYPES.PROFESSIONAL_TRIAL:

						// Professional accounts refused collaboration get a plain message instead
						// of the subscribe dialog and never reach the code below.
						if (feature == FeatureType.COLLABORATION_FEATURE)
						{
							if (UserAccountServer.CurrentUser != null && UserAccountServer.CurrentUser.user_data.license_type == 2)
							{
								return true;
							}

							if (showUI)
							{
								MessageBoxPlus.Show("Collaboration features are disabled for this user account.", "LiveProject", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							return false;
						}
						else if (feature != FeatureType.MANAGER_FEATURE || Settings.Default.ManagerFeaturesEnabled)
						{
							return true;
						}
						break;
				}

				// Reached by Standard and unlisted account types; Professional managers already
				// returned above.
				if (feature == FeatureType.MANAGER_FEATURE)
				{
					//If professional or standard user are a manager they will make it past the switch statement above
					if (Settings.Default.ManagerFeaturesEnabled)
					{
						return true;
					}
				}
			}

			// With no cache only Bugzilla and Project pass; everything else is refused.
			switch (feature)
			{
				case FeatureType.BUGZILLA_FEATURE:
				case FeatureType.PROJECT_FEATURE:
					return true;

				default:
					if(showUI)
					{
						PleaseSubscribeDialog.SubscribeType subscribeType = PleaseSubscribeDialog.SubscribeType.UPGRADE;
						// Logged-out users are offered login or subscribe rather than an upgrade.
						if (!AccountLogin.LoggedIn)
						{
							subscribeType = PleaseSubscribeDialog.SubscribeType.LOGIN_OR_SUBSCRIBE;
						}

						using (PleaseSubscribeDialog psDialog = new PleaseSubscribeDialog(subscribeType, feature))
						{
							psDialog.ShowDialog();
						}
					}
					// The dialog outcome is ignored; the call is refused either way.
					return false;
			}
		}

		#endregion

		#region Project features
		/// <summary>
		/// Adds a project (or projects) to be monitored.
		/// This method loads the projects on a background thread and reports back the progress/result then adds the monitors to the main UI.
		/// </summary>
		/// <param name="filenames"></param>
		public static bool AddProjectMonitor(System.Collections.Generic.List<string> filenames)
		{
			if (!IsAllowed(FeatureType.PROJECT_FEATURE))
			{
				return false;
			}
			System.Collections.Generic.List<MonitorControlBase> monitorControlList = MonitorControlProjectBase.Setup(filenames);
			// A null list adds and saves nothing and reports false.
			if (monitorControlList != null)
			{
				DashboardOrganiserForm.Instance.AddMonitors(monitorControlList);

				DashboardController.SaveMonitors();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Retrieves one or more projects from the server.
		/// </summary>
		public static bool AddProjectMonitorFromServer()
		{
			// Server is checked first, so when it is refused the Project check and its dialog
			// never run.
			if (!IsAllowed(FeatureType.SERVER_FEATURE))
			{
				return false;
			}

			if (!IsAllowed(FeatureType.PROJECT_FEATURE))
			{
				return false;
			}

			// Stays false for Cancel or an empty selection.
			bool allOk = false;
			using (ServerBrowseDialog serverDialog = new ServerBrowseDialog())
			{
				serverDialog.SupportedExtensions = IOServices.GetProjectExtensions();
				serverDialog.MultiSelect = true;
				DialogResult res = serverDialog.ShowDialog();
				if (res == DialogResult.OK && serverDialog.ServerUrls != null && serverDialog.ServerUrls.Count > 0)
				{
					Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROJECT_MONITORS_ADDED_FROM_SERVER);

					System.Collections.Generic.List<string> localFilesAndFolders = new System.Collections.Generic.List<string>();
					foreach (ServerURL s in serverDialog.ServerUrls)
					{
						// Server descriptors go in the same list as local paths.
						localFilesAndFolders.Add(s.ServerUrlDescriptor);
					}
					allOk = (FeatureController.AddProjectMonitor(localFilesAndFolders));
				}
				else if (res == DialogResult.Ignore)
				{
					allOk = true;
					Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROJECT_MONITORS_ADDED_FROM_LOCAL);
				}
			}
			return allOk;
		}


		/// <summary>
		/// Opens a local MSProject file or files.
		/// </summary>
		public static bool AddProjectMonitorFromLocalFile()
		{
			if (!IsAllowed(FeatureType.PROJECT_FEATURE))
			{
				return false;
			}

			using (OpenFileDialog fd = new OpenFileDialog())
			{
				// The first entry also accepts .lpsec variants of each project extension.
				fd.Filter = "MS Project files (*.mpp;*.mpt;*.mpx;*.xml;)|" +
					"*.mpp;*.mpt;*.mpx;*.xml;*.mpp.lpsec;*.mpt.lpsec;*.mpx.lpsec;*.xml.lpsec;" + "|" +
					"All files|*.*";

				fd.DefaultExt = "mpp";

				//Basic viewer can only open one file
				fd.Multiselect = !Settings.Default.BasicViewer;

				if (fd.ShowDialog() == DialogResult.OK)
				{
					// Counted before loading, so a failed load is still counted.
					Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.PROJECT_MONITORS_ADDED_FROM_LOCAL);
					return FeatureController.AddProjectMonitor(new System.Collections.Generic.List<string>(fd.FileNames));
				}
			}
			return false;
		}

		/// <summary>
		/// Uses a webaddress to open a project file from a local web site.
		/// </summary>
		public static bool AddProjectMonitorFromWeb()
		{
			if (!IsAllowed(FeatureType.PROJECT_FEATURE))
			{
				return false;
			}

			using (WebBrowseDialog fd = new WebBrowseDialog())
			{
				if (fd.ShowDialog() == DialogResult.OK)
				{
					return FeatureController.AddProjectMonitor(new System.Collections.Generic.List<string>() { fd.Address });
				}
			}
			return false;
		}
		#endregion

		#region Bugzilla features
		/// <summary>
		/// Adds a bugzilla monitor.
		/// </summary>
		public static void AddBugzillaMonitor()
		{
			if (!IsAllowed(FeatureType.BUGZILLA_FEATURE))
			{
				return;
			}

			System.Collections.Generic.List<MonitorControlBase> monitorControlList = MonitorControlBugzilla.Setup();
			if (monitorControlList != null)
			{
				DashboardOrganiserForm.Instance.AddMonitors(monitorControlList);

				DashboardController.SaveMonitors();
			}

			// Counted even when Setup returns null.
			Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.BUGZILLA_MONITORS_ADDED);
		}

		#endregion

		#region Server features

		/// <summary>
		/// Open the server browse UI
		/// </summary>
		public static void ExploreServer()
		{
			if (!IsAllowed(FeatureType.SERVER_FEATURE))
			{
				return;
			}

			Statistics.Increment(ObraRo.Statistics.STATISTICS_FIELDS.SERVER_EXPLORED);
			DashboardOrganiserForm.Instance.ActivateExplorer();
		}

		public static void ManageProjectChanges()
		{
			if (!IsAllowed(FeatureType.SERVER_FEATURE))
			{
				return;
			}

			if (!IsAllowed(FeatureType.PROJECT_FEATURE))
			{
				return;
			}

			DashboardOrganiserForm.Instance.ActiveProjectChangeManagement();
		}

		public static void ManageUsers()
		{
			if (!IsAllowed(FeatureType.SERVER_FEATURE))
			{
				return;
			}

			// Both server and manager rights are required; each refusal may show its own UI.
			if (!IsAllowed(FeatureType.MANAGER_FEATURE))
			{
				return;
			}

			DashboardOrganiserForm.Instance.ActivateUserManagement();
		}

		#endregion

		#region Misc UI

		public static void About()
		{
			using (AboutLiveProjectDialog d = new AboutLiveProjectDialog())
			{
				d.ShowDialog();
			}
		}
		#endregion

	}
}
