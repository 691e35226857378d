/*
 * Converts a project file already read through MPXJ (the `mpx` object) into the DMP model: the
 * table and column layout, the project header, subprojects, resources, and the links between
 * calendars. Each loader rebuilds one shared field (`tableData` is merged into, while
 * `projectData`, `subProjectData` and `resourceData` are replaced). Each loader first checks
 * `userCancelledLoading` and throws to abort the load. The loaders that check `Disposed` return
 * null once this manager has been disposed. Order matters: `GetResourceData` takes its currency
 * symbol and digits from the project added by `GetProjectData`, and `ResolveCalendars` needs both
 * the project and the calendar data in place. `Cleanup` detaches this manager's event handlers
 * from the sub managers before the base cleanup runs.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using net.sf.mpxj;
using net.sf.mpxj.reader;
using net.sf.mpxj.utility;

using ObraRo;
using MelnoTia.LiveProject.Localization;

namespace DashBoard
{
	partial class DataManagerMPXJ : DataManagerProject
	{
		#region Private Methods - Calendar, ColumnData, ProjectData
		/// <summary>
		/// Merges the MPXJ table definitions into `tableData`. Each table is looked up by name in
		/// the resource list or the task list, and is created and registered if it is not found.
		/// Its ID is then refreshed and its columns are rebuilt from the file. A table that loads
		/// with no columns keeps the columns it already had, and is removed only if it has none.
		/// </summary>
		private void GetColumnData()
		{
			// The cancel check sits outside the try, so its exception reaches the caller instead
			// of being logged and swallowed by the catch blocks below.
			if (userCancelledLoading)
				throw new System.Exception("User cancelled loading.");

			java.util.List mpxTables = null;
			global::net.sf.mpxj.Table mpxTable = null;
			java.util.List mpxColumns = null;
			global::net.sf.mpxj.Column mpxColumn = null;

			DMPTable dmpTable = null;
			DMPColumn dmpColumn = null;

			try
			{
				// The try wraps the whole loop, so an exception on one table stops processing of
				// every later table. Tables handled before it stay merged.
				mpxTables = mpx.getTables();

				for (int iTable = 0; iTable < mpxTables.size(); iTable++)
				{
					mpxTable = (global::net.sf.mpxj.Table)mpxTables.get(iTable);

					// The resource flag decides which list the name is searched in, so a task
					// table and a resource table with the same name are kept apart.
					if (mpxTable.getResourceFlag())
					{
						dmpTable = tableData.GetResourceTable(mpxTable.getName());
					}
					else
					{
						dmpTable = tableData.GetTaskTable(mpxTable.getName());
					}

					// Create table if it doesn't exist in tableData already
					if (dmpTable == null)
					{
						dmpTable = new DMPTable();
						dmpTable.Name = mpxTable.getName();

						if (mpxTable.getResourceFlag())
						{
							dmpTable.TypeOfTable = DMPTable.TableType.RESOURCETABLE;
							tableData.ResourceTables.Add(dmpTable);
						}
						else
						{
							dmpTable.TypeOfTable = DMPTable.TableType.TASKTABLE;
							tableData.TaskTables.Add(dmpTable);
						}
					}

					// The ID is overwritten on every load, including for tables that already
					// existed in `tableData`.
					dmpTable.ID = mpxTable.getID();
					mpxColumns = mpxTable.getColumns();

					if (mpxColumns.size() == 0)
					{
						// If this table has no columns in its loaded form (even the default ones), 
						// remove it if it doesn't have any columns contained in it already (e.g., custom columns)
						if (dmpTable.Columns.Count == 0)
						{
							// A table created just above in this same pass, with no columns in the
							// file, is added and then removed again here.
							tableData.RemoveTable(dmpTable);
						}
					}
					else
					{
						// Since it has some columns in it, clear the columns contained in it and repopulate
						dmpTable.Columns.Clear();

						// Columns are appended in file order, which becomes the display order of
						// the rebuilt table.
						for (int iColumn = 0; iColumn < mpxColumns.size(); iColumn++)
						{
							mpxColumn = (global::net.sf.mpxj.Column)mpxColumns.get(iColumn);
							DMPColumnMapping columnMapping = null;

							// For a table that already existed, `TypeOfTable` is its stored value,
							// not the flag read from the file. The field type is then cast to the
							// matching MPXJ field class; if the cast fails, the outer catch ends
							// the whole pass.
							switch (dmpTable.TypeOfTable)
							{
								case DMPTable.TableType.TASKTABLE:
									columnMapping = GetTaskField((global::net.sf.mpxj.TaskField)mpxColumn.getFieldType());
									break;
								case DMPTable.TableType.RESOURCETABLE:
									columnMapping = GetResourceField((global::net.sf.mpxj.ResourceField)mpxColumn.getFieldType());
									break;
							}

							// Columns whose field type yields no mapping are left out of the
							// table.
							if (columnMapping != null)
							{
								dmpColumn = new DMPColumn();
								dmpColumn.ColumnMapping = columnMapping;
								dmpColumn.Title = mpxColumn.getTitle();

								// A column is added only if no column already in the table maps to
								// the same task field or resource field, so the first occurrence
								// wins along with its title. Example: if the file lists one task
								// field twice, titled "A" and then "B", only the column titled "A"
								// is kept.
								if (!dmpTable.Columns.Exists(
									delegate(DMPColumn col)
									{
										// The null tests stop two mappings from matching only
										// because both lack the same kind of field. Without them,
										// two task-only mappings would compare equal through their
										// null resource fields, and every task column after the
										// first would be rejected.
										return (col.ColumnMapping.taskField != null && col.ColumnMapping.taskField == columnMapping.taskField)
											|| (col.ColumnMapping.resourceField != null && col.ColumnMapping.resourceField == columnMapping.resourceField);
									}))
								{
									dmpTable.Columns.Add(dmpColumn);
								}
							}
						}
					}
				}
			}
			catch (java.lang.Exception e)
			{
				// MPXJ runs on Java, so Java exceptions need their own catch. Either kind is
				// logged, and the method returns normally with `tableData` partly updated.
				Logging.Log(e);
			}
			catch (System.Exception e)
			{
				Logging.Log(e);
			}
		}

		/// <summary>
		/// Links the project to its calendar by name, and links each calendar to its base calendar
		/// by unique ID, both through `calendarData`. The cleaning loop runs to completion before
		/// any linking. So when a calendar's exceptions are merged, every calendar it could be
		/// linked to has already been cleaned.
		/// </summary>
		private void ResolveCalendars()
		{
			// If no project has been added yet, only the project calendar link is skipped. The
			// calendars themselves are still cleaned and linked.
			DMPProject proj = projectData.GetProject();

			if (proj != null)
			{
				proj.ProjectCalendar = calendarData.GetCalendar(proj.ProjectCalendarName);
			}

			foreach (DMPCalendar cal in ProjectCalendars)
			{
				cal.CleanInternalData();
			}

			foreach (DMPCalendar cal in ProjectCalendars)
			{
				// Whatever `GetCalendar` returns for this ID is stored as it is, and
				// `MergeExceptions` runs right after the base calendar is set.
				cal.BaseCalendar = calendarData.GetCalendar(cal.BaseCalendarUniqueID);
				cal.MergeExceptions();
			}
		}

		/// <summary>
		/// Always replaces `projectData` with a fresh set that holds exactly one project. If the
		/// header is missing, an empty `DMPProject` is still added. If copying throws partway, the
		/// fields set before the failure keep their values, the rest keep their defaults, and the
		/// project is still added.
		/// </summary>
		protected override DMPProjectData GetProjectData()
		{
			if (userCancelledLoading)
				throw new System.Exception("User cancelled loading.");
			if (this.Disposed) return null;

			projectData = new DMPProjectData();
			DMPProject projectDMP = new DMPProject();
			global::net.sf.mpxj.ProjectHeader mpx_projectHeader = mpx.getProjectHeader();

			if (mpx_projectHeader != null)
			{
				try
				{
					// The parent file can be absent, so the file path is read only when it exists.
					if (mpx_projectHeader.getParentFile() != null)
						projectDMP.ProjectFilePath = mpx_projectHeader.getParentFile().getProjectFilePath();
					projectDMP.ProjectTitle = mpx_projectHeader.getProjectTitle();
					projectDMP.ProjectManager = mpx_projectHeader.getManager();
					projectDMP.ProjectSubject = mpx_projectHeader.getSubject();
					projectDMP.ProjectAuthor = mpx_projectHeader.getAuthor();
					projectDMP.ProjectCompany = mpx_projectHeader.getCompany();
					projectDMP.ProjectCategory = mpx_projectHeader.getCategory();
					projectDMP.ProjectKeywords = mpx_projectHeader.getKeywords();
					projectDMP.ProjectComments = mpx_projectHeader.getComments();
					projectDMP.ProjectStartDate = MPXJUtilities.ConvertDateToDateTime(mpx_projectHeader.getStartDate());
					// If the converted start is `DateTime.MinValue` or `DateTime.MaxValue`,
					// today's date is used instead, so the project always has a usable start. The
					// baseline and actual dates below get no such fallback.
					if ((projectDMP.ProjectStartDate == DateTime.MinValue) ||
						(projectDMP.ProjectStartDate == DateTime.MaxValue))
					{
						projectDMP.ProjectStartDate = DateTime.Today;
					}
					projectDMP.ProjectBaselineStartDate = MPXJUtilities.ConvertDateToDateTime(mpx_projectHeader.getBaselineStart());
					projectDMP.ProjectActualStartDate = MPXJUtilities.ConvertDateToDateTime(mpx_projectHeader.getActualStart());
					projectDMP.ProjectFinishDate = MPXJUtilities.ConvertDateToDateTime(mpx_projectHeader.getFinishDate());
					// The finish date uses the same fallback to today, which can leave start and
					// finish equal when both are unset.
					if ((projectDMP.ProjectFinishDate == DateTime.MinValue) ||
						(projectDMP.ProjectFinishDate == DateTime.MaxValue))
					{
						projectDMP.ProjectFinishDate = DateTime.Today;
					}
					projectDMP.ProjectActualFinishDate = MPXJUtilities.ConvertDateToDateTime(mpx_projectHeader.getActualFinish());
					projectDMP.ProjectBaselineFinishDate = MPXJUtilities.ConvertDateToDateTime(mpx_projectHeader.getBaselineFinish());
					projectDMP.ProjectCurrentDate = MPXJUtilities.ConvertDateToDateTime(mpx_projectHeader.getCurrentDate());
					// Project-level durations use the one-argument `ConvertMPXDuration`. Resource
					// durations use the overload that also takes the minutes-per-day,
					// minutes-per-week and days-per-month values.
					projectDMP.ProjectDuration = ConvertMPXDuration(mpx_projectHeader.getDuration());
					projectDMP.ProjectActualDuration = ConvertMPXDuration(mpx_projectHeader.getActualDuration());
					projectDMP.ProjectBaselineDuration = ConvertMPXDuration(mpx_projectHeader.getBaselineDuration());
					projectDMP.ProjectWork = ConvertMPXDuration(mpx_projectHeader.getWork());
					projectDMP.ProjectActualWork = ConvertMPXDuration(mpx_projectHeader.getActualWork());
					projectDMP.ProjectBaselineWork = ConvertMPXDuration(mpx_projectHeader.getBaselineWork());
					projectDMP.ProjectCost = NumberUtility.getDouble(mpx_projectHeader.getCost());
					projectDMP.ProjectActualCost = NumberUtility.getDouble(mpx_projectHeader.getActualCost());
					projectDMP.ProjectBaselineCost = NumberUtility.getDouble(mpx_projectHeader.getBaselineCost());
					// The MPXJ header returns boxed Java numbers. Each value is copied only when
					// it is present; otherwise the `DMPProject` default stays.
					if (mpx_projectHeader.getPercentageComplete() != null)
						projectDMP.ProjectPercentComplete = mpx_projectHeader.getPercentageComplete().doubleValue();
					if (mpx_projectHeader.getMinutesPerDay() != null)
						projectDMP.ProjectMinsPerDay = mpx_projectHeader.getMinutesPerDay().intValue();
					if (mpx_projectHeader.getMinutesPerWeek() != null)
						projectDMP.ProjectMinsPerWeek = mpx_projectHeader.getMinutesPerWeek().intValue();
					if (mpx_projectHeader.getDaysPerMonth() != null)
						projectDMP.ProjectDaysPerMonth = mpx_projectHeader.getDaysPerMonth().intValue();
					projectDMP.ProjectCalendarName = mpx_projectHeader.getCalendarName();
					projectDMP.ProjectHyperlinkBase = mpx_projectHeader.getHyperlinkBase();
					projectDMP.ProjectCurrencySymbol = mpx_projectHeader.getCurrencySymbol();
					if (mpx_projectHeader.getCurrencyDigits() != null)
						projectDMP.ProjectCurrencyDigits = mpx_projectHeader.getCurrencyDigits().intValue();
					projectDMP.ProjectCurrencyCode = mpx_projectHeader.getCurrencyCode();

					#region Get the CurrencySymbolPosition string representation
					// The format takes the symbol as `{0}` and the amount as `{1}`. Example with
					// symbol "$" and amount "12.50": BEFORE gives "$12.50", BEFORE_WITH_SPACE
					// gives "$ 12.50", AFTER gives "12.50$", AFTER_WITH_SPACE gives "12.50 $". Any
					// other position, or none, leaves `ProjectCurrencyFormat` unchanged.
					CurrencySymbolPosition position = mpx_projectHeader.getSymbolPosition();
					if (position == CurrencySymbolPosition.BEFORE)
					{
						projectDMP.ProjectCurrencyFormat = "{0}{1}";
					}
					else if (position == CurrencySymbolPosition.BEFORE_WITH_SPACE)
					{
						projectDMP.ProjectCurrencyFormat = "{0} {1}";
					}
					else if (position == CurrencySymbolPosition.AFTER)
					{
						projectDMP.ProjectCurrencyFormat = "{1}{0}";
					}
					else if (position == CurrencySymbolPosition.AFTER_WITH_SPACE)
					{
						projectDMP.ProjectCurrencyFormat = "{1} {0}";
					}
					#endregion

					// The default time units are converted only when the header sets them, so
					// `ConvertTimeUnits` never receives a missing value from here.
					if (mpx_projectHeader.getDefaultWorkUnits() != null)
						projectDMP.ProjectWorkTimeUnits = ConvertTimeUnits(mpx_projectHeader.getDefaultWorkUnits());
					if (mpx_projectHeader.getDefaultDurationUnits() != null)
						projectDMP.ProjectDurationTimeUnits = ConvertTimeUnits(mpx_projectHeader.getDefaultDurationUnits());
				}
				catch (System.Exception e)
				{
					Logging.Log(e);
				}
			}
			// Added outside the try, so a project entry exists even when the header is missing or
			// copying failed.
			projectData.AddProject(projectDMP);

			return projectData;
		}

		/// <summary>
		/// Rebuilds `subProjectData` from the `subProjects` collection. It marks the entry that is
		/// the same object as MPXJ's resource subproject as the resource pool. It also sets
		/// `ProjectContainsResourcePool` and, when a pool exists, loads it through
		/// `GetResourcePoolSubProject`.
		/// </summary>
		protected DMPSubProjectData GetSubProjectData()
		{
			if (userCancelledLoading)
				throw new System.Exception("User cancelled loading.");
			if (this.Disposed) return null;

			subProjectData = new DMPSubProjectData();
			SubProject resourceSubProjectPool = mpx.getResourceSubProject();

			#region Initialize DMP and get data for each subproject inside mpx DMP, and get whether the DMP contains a resource pool
			if (subProjects != null)
			{
				DMPSubProject subProjectDMP;

				// Each subproject has its own try, so a Java exception skips only that entry. .NET
				// exceptions are not caught here and reach the caller.
				foreach (SubProject subProject in subProjects)
				{
					try
					{
						subProjectDMP = new DMPSubProject();

						// This is a reference comparison, so only the exact object MPXJ reports as
						// the resource subproject is flagged.
						if (resourceSubProjectPool == subProject) subProjectDMP.SubProjectResourcePool = true;
						subProjectDMP.SubProjectDOSFileName = subProject.getDosFileName();
						subProjectDMP.SubProjectDOSFullPath = subProject.getDosFullPath();
						subProjectDMP.SubProjectFileName = subProject.getFileName();
						subProjectDMP.SubProjectFullPath = subProject.getFullPath();
						subProjectDMP.SubProjectTaskUniqueID = NumberUtility.getInt(subProject.getTaskUniqueID());
						subProjectDMP.SubProjectUniqueIDOffset = NumberUtility.getInt(subProject.getUniqueIDOffset());
						subProjectDMP.SubProjectExternalTaskUniqueIDs = ConvertUniqueIDList(subProject.getAllExternalTaskUniqueIDs());

						subProjectData.AddSubProject(subProjectDMP);
					}
					catch (java.lang.Exception e)
					{
						Logging.Log(e);
					}
				}
			}

			// The pool is loaded even when `subProjects` is null. The flag is set in both
			// branches, so a value left over from an earlier load is always overwritten.
			if (resourceSubProjectPool != null)
			{
				ProjectContainsResourcePool = true;
				GetResourcePoolSubProject(resourceSubProjectPool);
			}
			else
			{
				ProjectContainsResourcePool = false;
			}
			#endregion

			return subProjectData;
		}

		/// <summary>
		/// Replaces `resourceData` and maps each MPXJ resource into a `DMPResource`. Values shared
		/// by all resources (currency, time settings, server resource ID, file name and path) are
		/// worked out once before the loop. Resources whose ID is 0 are skipped. A resource that
		/// throws is logged and left out; if it already had a name, it is also recorded in
		/// `badResources`. If `resources` is null, an empty set is returned.
		/// </summary>
		protected override DMPResourceData GetResourceData()
		{
			if (userCancelledLoading)
				throw new System.Exception("User cancelled loading.");
			if (this.Disposed) return null;

			resourceData = new DMPResourceData();

			if (resources != null)
			{
				RichTextBox notesRTFParser;

				#region Initialize RTF Box to deserialize resource notes fields
				// One `RichTextBox` is created and reused for every resource's notes. If it cannot
				// be created, notes are not read for any resource.
				try
				{
					notesRTFParser = new RichTextBox();
				}
				catch (System.Exception e)
				{
					Logging.Log(e);
					notesRTFParser = null;
				}
				#endregion

				#region Get project-wide data
				string currSymbol;
				string currFormat;
				// The project's own symbol and digits are used when the loaded project has a
				// symbol. Example: with 2 digits the format is "F2", so 12.5 prints as "12.50".
				// Otherwise the current culture's symbol is used with plain "F", which takes the
				// culture's default number of decimal digits.
				if ((this.GetProject() != null) &&
					(!string.IsNullOrEmpty(this.GetProject().ProjectCurrencySymbol)))
				{
					currSymbol = this.GetProject().ProjectCurrencySymbol;
					currFormat = "F" + this.GetProject().ProjectCurrencyDigits;
				}
				else
				{
					currSymbol = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
					currFormat = "F";
				}
				// Defaults are 480 minutes per day and 20 days per month. The week defaults to
				// five times the day value, computed after the header's day value is read.
				// Example: a header with 450 minutes per day and no week value gives 2250 minutes
				// per week.
				int projectMinsPerDay = 480;
				if ((mpx.getProjectHeader() != null) &&
					(mpx.getProjectHeader().getMinutesPerDay() != null))
					projectMinsPerDay = mpx.getProjectHeader().getMinutesPerDay().intValue();
				int projectMinsPerWeek = projectMinsPerDay * 5;
				if ((mpx.getProjectHeader() != null) &&
					mpx.getProjectHeader().getMinutesPerWeek() != null)
					projectMinsPerWeek = mpx.getProjectHeader().getMinutesPerWeek().intValue();
				int projectDaysPerMonth = 20;
				if ((mpx.getProjectHeader() != null) &&
					(mpx.getProjectHeader().getDaysPerMonth() != null))
					projectDaysPerMonth = mpx.getProjectHeader().getDaysPerMonth().intValue();
				// A single server resource ID is fetched once and given to every resource in this
				// load.
				int resourceHandle = GetServerResourceID();
				// Both values come from the same project file path. Each resource's project name
				// is this file name without its extension.
				string fileName = IOServices.GetFileName(mpx.getProjectFilePath());
				string projectDir = IOServices.MakeValidPath(mpx.getProjectFilePath());
				#endregion

				#region Setup each resource in dmp
				DMPResource resourceDMP;
				string resNotes;

				foreach (global::net.sf.mpxj.Resource resource in resources)
				{
					// The resource object is created before the try, so the catch block can read
					// whatever name was set before a failure.
					resourceDMP = new DMPResource();
					resourceDMP.DMP = this;

					try
					{
						// Skip all "Blank" resources (left in by Excel in cell import, 
						// where the resource ID is set to "0")
						if (NumberUtility.getInt(resource.getID()) == 0) continue;

						resourceDMP.ResourceUniqueID =
							NumberUtility.getInt(resource.getUniqueID());
						// The original unique ID starts equal to the unique ID read from the file.
						resourceDMP.ResourceOriginalUniqueID = resourceDMP.ResourceUniqueID;
						resourceDMP.ResourceSubprojectUniqueID =
							NumberUtility.getInt(resource.getSubprojectResourceUniqueID());
						resourceDMP.ResourceID =
							NumberUtility.getInt(resource.getID());
						resourceDMP.ResourceResourceID = resourceHandle;
						resourceDMP.ResourceName = resource.getName();

						#region Notes
						if (notesRTFParser != null)
						{
							try
							{
								resNotes = resource.getNotes();

								// When `checkForRTFNotes` is set, the notes pass through the
								// `RichTextBox`, which stores its rewritten RTF and the extracted
								// plain text. When it is clear, the raw notes go into both fields.
								// A failure here is logged on its own and does not reject the
								// resource.
								if (checkForRTFNotes)
								{
									notesRTFParser.Rtf = resNotes;
									resourceDMP.ResourceNotes.RTF = notesRTFParser.Rtf;
									resourceDMP.ResourceNotes.Text = notesRTFParser.Text;
								}
								else
								{
									resourceDMP.ResourceNotes.RTF = resNotes;
									resourceDMP.ResourceNotes.Text = resNotes;
								}
							}
							catch (System.Exception e)
							{
								Logging.Log(e);
							}
						}
						#endregion

						resourceDMP.ResourceEmailAddress = resource.getEmailAddress();
						// The assignment entry is registered before the remaining fields are read.
						// If a later step throws, the entry stays even though the resource is
						// never added to `resourceData`.
						resourceTaskAssignments.Add(resourceDMP, resource.getTaskAssignments());
						resourceDMP.ResourceProjectFile = projectDir;
						resourceDMP.ResourceProjectName = IOServices.GetFileNameWithoutExtension(fileName);
						resourceDMP.ResourceAccrueAt = ConvertAccrueTypeToDMPCostAccrual(resource.getAccrueAt());
						// Each converted date is wrapped in a `DMPDateTime` that is bound to this
						// manager.
						resourceDMP.ResourceAvailableFrom = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getAvailableFrom()), this);
						resourceDMP.ResourceAvailableTo = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getAvailableTo()), this);
						resourceDMP.ResourceCode = resource.getCode();
						resourceDMP.ResourceCost = NumberUtility.getDouble(resource.getCost());
						resourceDMP.ResourceCostPerUse = NumberUtility.getDouble(resource.getCostPerUse());
						resourceDMP.ResourceCostVariance = NumberUtility.getDouble(resource.getCostVariance());
						resourceDMP.ResourceGroup = resource.getGroup();
						resourceDMP.ResourceHyperlink = resource.getHyperlink();
						resourceDMP.ResourceHyperlinkAddress = resource.getHyperlinkAddress();
						resourceDMP.ResourceHyperlinkSubAddress = resource.getHyperlinkSubAddress();
						resourceDMP.ResourceInitials = resource.getInitials();
						resourceDMP.ResourceMaterialLabel = resource.getMaterialLabel();
						// Rates are turned into DMP rates using the symbol and number format
						// chosen before the loop.
						resourceDMP.ResourceOvertimeRate = ConvertResourceRateToDMPResourceRate(resource.getOvertimeRate(),
							currSymbol, currFormat);
						resourceDMP.ResourceStandardRate = ConvertResourceRateToDMPResourceRate(resource.getStandardRate(),
							currSymbol, currFormat);
						resourceDMP.ResourceType = new DMPResourceType(ConvertResourceTypeToRESOURCETYPE(resource.getType()));
						resourceDMP.ResourceWindowsUserAccount = resource.getNtAccount();

						#region Resource work
						// Work values pass the project header and the per-day, per-week and
						// per-month values worked out above, so each unit converts with the
						// project's own time settings.
						resourceDMP.ResourceWork = ConvertMPXDuration(resource.getWork(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						resourceDMP.ResourceWorkVariance = ConvertMPXDuration(resource.getWorkVariance(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						resourceDMP.ResourceBaselineCost = NumberUtility.getDouble(resource.getBaselineCost());
						resourceDMP.ResourceBaselineWork = ConvertMPXDuration(resource.getBaselineWork(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);

						string start;
						// Baselines 1 to 10 are set by name. For example, i = 3 sets
						// "ResourceBaselineCost3" and "ResourceBaselineWork3", so this loop relies
						// on `DMPResource` accepting names built exactly this way.
						for (int i = 1; i <= 10; i++)
						{
							start = i.ToString();
							resourceDMP.SetProperty("ResourceBaselineCost" + start, NumberUtility.getDouble(resource.getBaselineCost(i)));
							resourceDMP.SetProperty("ResourceBaselineWork" + start,
								ConvertMPXDuration(resource.getBaselineWork(i),
								mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth));
						}

						resourceDMP.ResourceMaxUnits = NumberUtility.getDouble(resource.getMaxUnits());

						// Actual, remaining, peak, regular, overtime and over-allocation values
						// are read only when total work is above zero. For a resource with zero
						// work, `ResourceActualCost` keeps its default even if the file holds a
						// value.
						if (resourceDMP.ResourceWork.Duration > TimeSpan.Zero)
						{
							resourceDMP.ResourceOverAllocated = resource.getOverAllocated();
							resourceDMP.ResourceActualCost = NumberUtility.getDouble(resource.getActualCost());
							resourceDMP.ResourceActualWork = ConvertMPXDuration(resource.getActualWork(),
								mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
							resourceDMP.ResourcePeakUnits = NumberUtility.getDouble(resource.getPeakUnits());
							resourceDMP.ResourceRegularWork = ConvertMPXDuration(resource.getRegularWork(),
								mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
							resourceDMP.ResourceRemainingCost = NumberUtility.getDouble(resource.getRemainingCost());
							resourceDMP.ResourceRemainingWork = ConvertMPXDuration(resource.getRemainingWork(),
								mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
							resourceDMP.ResourceOvertimeWork = ConvertMPXDuration(resource.getOvertimeWork(),
								mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);

							// Overtime costs and actual overtime work are read only when overtime
							// work is above zero. Otherwise they keep their defaults.
							if (resourceDMP.ResourceOvertimeWork.Duration > TimeSpan.Zero)
							{
								resourceDMP.ResourceActualOvertimeCost = NumberUtility.getDouble(resource.getActualOvertimeCost());
								resourceDMP.ResourceActualOvertimeWork = ConvertMPXDuration(resource.getActualOvertimeWork(),
									mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
								resourceDMP.ResourceOvertimeCost = NumberUtility.getDouble(resource.getOvertimeCost());
								resourceDMP.ResourceRemainingOvertimeCost = NumberUtility.getDouble(resource.getRemainingOvertimeCost());
							}
						}
						#endregion

						#region Resource extended cost fields
						resourceDMP.ResourceCost1 = NumberUtility.getDouble(resource.getCost1());
						resourceDMP.ResourceCost2 = NumberUtility.getDouble(resource.getCost2());
						resourceDMP.ResourceCost3 = NumberUtility.getDouble(resource.getCost3());
						resourceDMP.ResourceCost4 = NumberUtility.getDouble(resource.getCost4());
						resourceDMP.ResourceCost5 = NumberUtility.getDouble(resource.getCost5());
						resourceDMP.ResourceCost6 = NumberUtility.getDouble(resource.getCost6());
						resourceDMP.ResourceCost7 = NumberUtility.getDouble(resource.getCost7());
						resourceDMP.ResourceCost8 = NumberUtility.getDouble(resource.getCost8());
						resourceDMP.ResourceCost9 = NumberUtility.getDouble(resource.getCost9());
						resourceDMP.ResourceCost10 = NumberUtility.getDouble(resource.getCost10());
						#endregion

						#region Resource extended text fields
						resourceDMP.ResourceText1 = resource.getText1();
						resourceDMP.ResourceText2 = resource.getText2();
						resourceDMP.ResourceText3 = resource.getText3();
						resourceDMP.ResourceText4 = resource.getText4();
						resourceDMP.ResourceText5 = resource.getText5();
						resourceDMP.ResourceText6 = resource.getText6();
						resourceDMP.ResourceText7 = resource.getText7();
						resourceDMP.ResourceText8 = resource.getText8();
						resourceDMP.ResourceText9 = resource.getText9();
						resourceDMP.ResourceText10 = resource.getText10();
						resourceDMP.ResourceText11 = resource.getText11();
						resourceDMP.ResourceText12 = resource.getText12();
						resourceDMP.ResourceText13 = resource.getText13();
						resourceDMP.ResourceText14 = resource.getText14();
						resourceDMP.ResourceText15 = resource.getText15();
						resourceDMP.ResourceText16 = resource.getText16();
						resourceDMP.ResourceText17 = resource.getText17();
						resourceDMP.ResourceText18 = resource.getText18();
						resourceDMP.ResourceText19 = resource.getText19();
						resourceDMP.ResourceText20 = resource.getText20();
						resourceDMP.ResourceText21 = resource.getText21();
						resourceDMP.ResourceText22 = resource.getText22();
						resourceDMP.ResourceText23 = resource.getText23();
						resourceDMP.ResourceText24 = resource.getText24();
						resourceDMP.ResourceText25 = resource.getText25();
						resourceDMP.ResourceText26 = resource.getText26();
						resourceDMP.ResourceText27 = resource.getText27();
						resourceDMP.ResourceText28 = resource.getText28();
						resourceDMP.ResourceText29 = resource.getText29();
						resourceDMP.ResourceText30 = resource.getText30();
						#endregion

						#region Resource extended date fields
						resourceDMP.ResourceDate1 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getDate1()), this);
						resourceDMP.ResourceDate2 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getDate2()), this);
						resourceDMP.ResourceDate3 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getDate3()), this);
						resourceDMP.ResourceDate4 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getDate4()), this);
						resourceDMP.ResourceDate5 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getDate5()), this);
						resourceDMP.ResourceDate6 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getDate6()), this);
						resourceDMP.ResourceDate7 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getDate7()), this);
						resourceDMP.ResourceDate8 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getDate8()), this);
						resourceDMP.ResourceDate9 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getDate9()), this);
						resourceDMP.ResourceDate10 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getDate10()), this);
						#endregion

						#region Resource extended duration fields
						resourceDMP.ResourceDuration1 = ConvertMPXDuration(resource.getDuration1(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						resourceDMP.ResourceDuration2 = ConvertMPXDuration(resource.getDuration2(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						resourceDMP.ResourceDuration3 = ConvertMPXDuration(resource.getDuration3(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						resourceDMP.ResourceDuration4 = ConvertMPXDuration(resource.getDuration4(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						resourceDMP.ResourceDuration5 = ConvertMPXDuration(resource.getDuration5(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						resourceDMP.ResourceDuration6 = ConvertMPXDuration(resource.getDuration6(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						resourceDMP.ResourceDuration7 = ConvertMPXDuration(resource.getDuration7(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						resourceDMP.ResourceDuration8 = ConvertMPXDuration(resource.getDuration8(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						resourceDMP.ResourceDuration9 = ConvertMPXDuration(resource.getDuration9(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						resourceDMP.ResourceDuration10 = ConvertMPXDuration(resource.getDuration10(),
							mpx.getProjectHeader(), projectMinsPerDay, projectMinsPerWeek, projectDaysPerMonth);
						#endregion

						#region Resource extended flag fields
						resourceDMP.ResourceFlag1 = resource.getFlag1();
						resourceDMP.ResourceFlag2 = resource.getFlag2();
						resourceDMP.ResourceFlag3 = resource.getFlag3();
						resourceDMP.ResourceFlag4 = resource.getFlag4();
						resourceDMP.ResourceFlag5 = resource.getFlag5();
						resourceDMP.ResourceFlag6 = resource.getFlag6();
						resourceDMP.ResourceFlag7 = resource.getFlag7();
						resourceDMP.ResourceFlag8 = resource.getFlag8();
						resourceDMP.ResourceFlag9 = resource.getFlag9();
						resourceDMP.ResourceFlag10 = resource.getFlag10();
						resourceDMP.ResourceFlag11 = resource.getFlag11();
						resourceDMP.ResourceFlag12 = resource.getFlag12();
						resourceDMP.ResourceFlag13 = resource.getFlag13();
						resourceDMP.ResourceFlag14 = resource.getFlag14();
						resourceDMP.ResourceFlag15 = resource.getFlag15();
						resourceDMP.ResourceFlag16 = resource.getFlag16();
						resourceDMP.ResourceFlag17 = resource.getFlag17();
						resourceDMP.ResourceFlag18 = resource.getFlag18();
						resourceDMP.ResourceFlag19 = resource.getFlag19();
						resourceDMP.ResourceFlag20 = resource.getFlag20();
						#endregion

						#region Resource extended number fields
						resourceDMP.ResourceNumber1 = NumberUtility.getDouble(resource.getNumber1());
						resourceDMP.ResourceNumber2 = NumberUtility.getDouble(resource.getNumber2());
						resourceDMP.ResourceNumber3 = NumberUtility.getDouble(resource.getNumber3());
						resourceDMP.ResourceNumber4 = NumberUtility.getDouble(resource.getNumber4());
						resourceDMP.ResourceNumber5 = NumberUtility.getDouble(resource.getNumber5());
						resourceDMP.ResourceNumber6 = NumberUtility.getDouble(resource.getNumber6());
						resourceDMP.ResourceNumber7 = NumberUtility.getDouble(resource.getNumber7());
						resourceDMP.ResourceNumber8 = NumberUtility.getDouble(resource.getNumber8());
						resourceDMP.ResourceNumber9 = NumberUtility.getDouble(resource.getNumber9());
						resourceDMP.ResourceNumber10 = NumberUtility.getDouble(resource.getNumber10());
						resourceDMP.ResourceNumber11 = NumberUtility.getDouble(resource.getNumber11());
						resourceDMP.ResourceNumber12 = NumberUtility.getDouble(resource.getNumber12());
						resourceDMP.ResourceNumber13 = NumberUtility.getDouble(resource.getNumber13());
						resourceDMP.ResourceNumber14 = NumberUtility.getDouble(resource.getNumber14());
						resourceDMP.ResourceNumber15 = NumberUtility.getDouble(resource.getNumber15());
						resourceDMP.ResourceNumber16 = NumberUtility.getDouble(resource.getNumber16());
						resourceDMP.ResourceNumber17 = NumberUtility.getDouble(resource.getNumber17());
						resourceDMP.ResourceNumber18 = NumberUtility.getDouble(resource.getNumber18());
						resourceDMP.ResourceNumber19 = NumberUtility.getDouble(resource.getNumber19());
						resourceDMP.ResourceNumber20 = NumberUtility.getDouble(resource.getNumber20());
						#endregion

						#region Resource extended start fields
						resourceDMP.ResourceStart1 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getStart1()), this);
						resourceDMP.ResourceStart2 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getStart2()), this);
						resourceDMP.ResourceStart3 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getStart3()), this);
						resourceDMP.ResourceStart4 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getStart4()), this);
						resourceDMP.ResourceStart5 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getStart5()), this);
						resourceDMP.ResourceStart6 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getStart6()), this);
						resourceDMP.ResourceStart7 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getStart7()), this);
						resourceDMP.ResourceStart8 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getStart8()), this);
						resourceDMP.ResourceStart9 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getStart9()), this);
						resourceDMP.ResourceStart10 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getStart10()), this);
						#endregion

						#region Resource extended finish fields
						resourceDMP.ResourceFinish1 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getFinish1()), this);
						resourceDMP.ResourceFinish2 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getFinish2()), this);
						resourceDMP.ResourceFinish3 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getFinish3()), this);
						resourceDMP.ResourceFinish4 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getFinish4()), this);
						resourceDMP.ResourceFinish5 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getFinish5()), this);
						resourceDMP.ResourceFinish6 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getFinish6()), this);
						resourceDMP.ResourceFinish7 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getFinish7()), this);
						resourceDMP.ResourceFinish8 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getFinish8()), this);
						resourceDMP.ResourceFinish9 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getFinish9()), this);
						resourceDMP.ResourceFinish10 = new DMPDateTime(MPXJUtilities.ConvertDateToDateTime(resource.getFinish10()), this);
						#endregion

						// If `resourceData` has been cleared while the loop was running, the
						// method returns immediately without adding this or any later resource.
						if (resourceData == null)
							return resourceData;

						resourceData.AddResource(resourceDMP);
						// The calendar is read only after the resource was added, so resources
						// that failed earlier never have their calendar read.
						ReadCalendar(resource.getResourceCalendar());
					}
					catch (System.Exception e)
					{
						Logging.Log(e);
						// Only resources that already have a name are recorded as bad. A failure
						// before the name was assigned, for example while reading the unique ID,
						// drops the resource without a record.
						if (!string.IsNullOrEmpty(resourceDMP.ResourceName))
						{
							badResources.Add(resourceDMP);
						}
					}
				}

				// The shared notes parser is disposed after all resources are done. Any failure
				// while disposing it is only logged.
				if (notesRTFParser != null)
				{
					try
					{
						notesRTFParser.Dispose();
						notesRTFParser = null;
					}
					catch (System.Exception e)
					{
						Logging.Log(e);
					}
				}
				#endregion
			}

			return resourceData;
		}

		/// <summary>
		/// Searches `tasks` front to back and returns the first task whose unique ID matches. It
		/// returns null when this manager is disposed, when no tasks are loaded, or when no task
		/// matches.
		/// </summary>
		public Task GetTaskWithUniqueID(int uniqueid)
		{
			if (this.Disposed) return null;
			if (tasks == null) return null;
			else
				return tasks.Find(delegate(Task T)
				{
					return NumberUtility.getInt(T.getUniqueID()) == uniqueid;
				});
		}
		#endregion

		/// <summary>
		/// Removes this manager's data-modified and password handlers from each sub manager before
		/// the base cleanup, so the sub managers no longer call back into it. Nothing runs if this
		/// manager is already disposed.
		/// </summary>
		protected override void Cleanup()
		{
			if (this.Disposed) return;

			if (subProjectDMPs != null)
			{
				foreach (DataManagerProject dmp in subProjectDMPs)
				{
					dmp.DMDataModifiedEvent -= subDMP_DMDataModifiedEvent;
					dmp.PasswordNeededEvent -= subDMP_PasswordNeededEvent;
				}
			}

			base.Cleanup();
		}
	}
}
