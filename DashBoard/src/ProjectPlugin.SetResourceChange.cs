/*
 * Applies one changed property from a DMPResource to the matching field of a Microsoft Project
 * interop Resource, choosing the target field by the change descriptor's PropertyName. A
 * successful write, a skipped property and an unknown property are all added to the shared
 * ProjectUpdateResults. A ProjectWriteException marks the resource's changes as errors and records
 * a failure. A COMException first checks with PingProject whether Project still answers: if it
 * does not, the method stores a message in the errorMessage field and returns false; otherwise it
 * builds an error reason, marks only this property as failed and returns true. A message box is
 * shown for recorded failures only while UpdaterDialog is non-null.
 */
using System;
using Logging = ObraRo.Logging;
using DashBoard.net.liveprojectserver;

namespace DashBoard
{
	/// <summary>
	/// Project specific support for LiveProject.
	/// </summary>
	/// <see cref="ProjectPlugin"/>
	public partial class ProjectPlugin
	{
		/// <summary>
		/// Copies the single value named by CLD.PropertyName from dmpResource onto resource,
		/// through COM, and accumulates the outcome in results. Returns false only when a COM error
		/// occurs and PingProject then reports that Project no longer answers; in that case
		/// errorMessage holds the reason and nothing is added to results. In every other path,
		/// including recorded failures, it returns true, so callers must inspect
		/// results.ThereWasAtLeastOneError rather than the return value to detect per-property
		/// errors.
		/// </summary>
		private bool SetResourceChange(Microsoft.Office.Interop.MSProject.Resource resource, DMPResource dmpResource, ChangeListDescriptor CLD, ref ProjectUpdateResults results)
		{
			// Kept outside the try so the COMException handler can pass the same name to the
			// column translation when it builds a readable error.
			string properyName = CLD.PropertyName;
			try
			{
				// The match is on exact, case-sensitive property names; a name with different
				// spelling or casing falls through to the default branch instead of being written.
				switch (CLD.PropertyName)
				{
					case "ResourceName": resource.Name = dmpResource.ResourceName; break;
					case "ResourceEmailAddress": resource.EMailAddress = dmpResource.ResourceEmailAddress; break;
					case "ResourceNotes": resource.Notes = dmpResource.ResourceNotesString; break;
					case "ResourceCode": resource.Code = dmpResource.ResourceCode; break;
					case "ResourceGroup": resource.Group = dmpResource.ResourceGroup; break;
					case "ResourceMaterialLabel": resource.MaterialLabel = dmpResource.ResourceMaterialLabel; break;
					// For any resource type other than MATERIAL the DMP value is divided by 100
					// before it is written, so 150 becomes 1.5; for a material resource the same
					// 150 is written unchanged.
					case "ResourceMaxUnits": resource.MaxUnits = (dmpResource.ResourceType.ResourceType != DMPResourceType.RESOURCETYPE.MATERIAL) ? dmpResource.ResourceMaxUnits / 100d : dmpResource.ResourceMaxUnits; break;

					// The DMP resource type is turned into the interop resource type by
					// ConvertResourceTypeToPjResourceType rather than assigned directly.
					case "ResourceType": resource.Type = ConvertResourceTypeToPjResourceType(dmpResource.ResourceType); break;
					case "ResourceWindowsUserAccount": resource.WindowsUserAccount = dmpResource.ResourceWindowsUserAccount; break;
					case "ResourceHyperlink": resource.Hyperlink = dmpResource.ResourceHyperlink; break;
					case "ResourceHyperlinkAddress": resource.HyperlinkAddress = dmpResource.ResourceHyperlinkAddress; break;
					case "ResourceHyperlinkSubAddress": resource.HyperlinkSubAddress = dmpResource.ResourceHyperlinkSubAddress; break;
					case "ResourceBaselineCost": resource.BaselineCost = dmpResource.ResourceBaselineCost; break;
					// Baseline work is written as whole minutes: TotalMinutes is cast to int,
					// which drops the fraction, so 90.9 minutes becomes 90. The same conversion is
					// used for Baseline1Work through Baseline10Work below.
					case "ResourceBaselineWork": resource.BaselineWork = (int)dmpResource.ResourceBaselineWork.TotalMinutes; break;
					case "ResourceBaselineCost1": resource.Baseline1Cost = dmpResource.ResourceBaselineCost1; break;
					case "ResourceBaselineWork1": resource.Baseline1Work = (int)dmpResource.ResourceBaselineWork1.TotalMinutes; break;
					case "ResourceBaselineCost2": resource.Baseline2Cost = dmpResource.ResourceBaselineCost2; break;
					case "ResourceBaselineWork2": resource.Baseline2Work = (int)dmpResource.ResourceBaselineWork2.TotalMinutes; break;
					case "ResourceBaselineCost3": resource.Baseline3Cost = dmpResource.ResourceBaselineCost3; break;
					case "ResourceBaselineWork3": resource.Baseline3Work = (int)dmpResource.ResourceBaselineWork3.TotalMinutes; break;
					case "ResourceBaselineCost4": resource.Baseline4Cost = dmpResource.ResourceBaselineCost4; break;
					case "ResourceBaselineWork4": resource.Baseline4Work = (int)dmpResource.ResourceBaselineWork4.TotalMinutes; break;
					case "ResourceBaselineCost5": resource.Baseline5Cost = dmpResource.ResourceBaselineCost5; break;
					case "ResourceBaselineWork5": resource.Baseline5Work = (int)dmpResource.ResourceBaselineWork5.TotalMinutes; break;
					case "ResourceBaselineCost6": resource.Baseline6Cost = dmpResource.ResourceBaselineCost6; break;
					case "ResourceBaselineWork6": resource.Baseline6Work = (int)dmpResource.ResourceBaselineWork6.TotalMinutes; break;
					case "ResourceBaselineCost7": resource.Baseline7Cost = dmpResource.ResourceBaselineCost7; break;
					case "ResourceBaselineWork7": resource.Baseline7Work = (int)dmpResource.ResourceBaselineWork7.TotalMinutes; break;
					case "ResourceBaselineCost8": resource.Baseline8Cost = dmpResource.ResourceBaselineCost8; break;
					case "ResourceBaselineWork8": resource.Baseline8Work = (int)dmpResource.ResourceBaselineWork8.TotalMinutes; break;
					case "ResourceBaselineCost9": resource.Baseline9Cost = dmpResource.ResourceBaselineCost9; break;
					case "ResourceBaselineWork9": resource.Baseline9Work = (int)dmpResource.ResourceBaselineWork9.TotalMinutes; break;
					case "ResourceBaselineCost10": resource.Baseline10Cost = dmpResource.ResourceBaselineCost10; break;
					case "ResourceBaselineWork10": resource.Baseline10Work = (int)dmpResource.ResourceBaselineWork10.TotalMinutes; break;

					// The accrual setting is passed through ConvertAccrualTypeToPjAccrueAt rather
					// than assigned directly.
					case "ResourceAccrueAt": resource.AccrueAt = ConvertAccrualTypeToPjAccrueAt(dmpResource.ResourceAccrueAt); break;
					case "ResourceCostPerUse": resource.CostPerUse = dmpResource.ResourceCostPerUse; break;

					// Both rates are handed over as the text produced by ToString, not as numbers.
					case "ResourceOvertimeRate": resource.OvertimeRate = dmpResource.ResourceOvertimeRate.ToString(); break;
					case "ResourceStandardRate": resource.StandardRate = dmpResource.ResourceStandardRate.ToString(); break;

					case "ResourceCost1": resource.Cost1 = dmpResource.ResourceCost1; break;
					case "ResourceCost2": resource.Cost2 = dmpResource.ResourceCost2; break;
					case "ResourceCost3": resource.Cost3 = dmpResource.ResourceCost3; break;
					case "ResourceCost4": resource.Cost4 = dmpResource.ResourceCost4; break;
					case "ResourceCost5": resource.Cost5 = dmpResource.ResourceCost5; break;
					case "ResourceCost6": resource.Cost6 = dmpResource.ResourceCost6; break;
					case "ResourceCost7": resource.Cost7 = dmpResource.ResourceCost7; break;
					case "ResourceCost8": resource.Cost8 = dmpResource.ResourceCost8; break;
					case "ResourceCost9": resource.Cost9 = dmpResource.ResourceCost9; break;
					case "ResourceCost10": resource.Cost10 = dmpResource.ResourceCost10; break;

					// An elapsed duration is written in its string form; any other duration is
					// written as whole minutes, truncated, so 2.75 minutes becomes 2. Duration2
					// through Duration10 follow the same rule.
					case "ResourceDuration1": if (dmpResource.ResourceDuration1.Elapsed) resource.Duration1 = dmpResource.ResourceDuration1.ToString(); else resource.Duration1 = (int)dmpResource.ResourceDuration1.TotalMinutes; break;
					case "ResourceDuration2": if (dmpResource.ResourceDuration2.Elapsed) resource.Duration2 = dmpResource.ResourceDuration2.ToString(); else resource.Duration2 = (int)dmpResource.ResourceDuration2.TotalMinutes; break;
					case "ResourceDuration3": if (dmpResource.ResourceDuration3.Elapsed) resource.Duration3 = dmpResource.ResourceDuration3.ToString(); else resource.Duration3 = (int)dmpResource.ResourceDuration3.TotalMinutes; break;
					case "ResourceDuration4": if (dmpResource.ResourceDuration4.Elapsed) resource.Duration4 = dmpResource.ResourceDuration4.ToString(); else resource.Duration4 = (int)dmpResource.ResourceDuration4.TotalMinutes; break;
					case "ResourceDuration5": if (dmpResource.ResourceDuration5.Elapsed) resource.Duration5 = dmpResource.ResourceDuration5.ToString(); else resource.Duration5 = (int)dmpResource.ResourceDuration5.TotalMinutes; break;
					case "ResourceDuration6": if (dmpResource.ResourceDuration6.Elapsed) resource.Duration6 = dmpResource.ResourceDuration6.ToString(); else resource.Duration6 = (int)dmpResource.ResourceDuration6.TotalMinutes; break;
					case "ResourceDuration7": if (dmpResource.ResourceDuration7.Elapsed) resource.Duration7 = dmpResource.ResourceDuration7.ToString(); else resource.Duration7 = (int)dmpResource.ResourceDuration7.TotalMinutes; break;
					case "ResourceDuration8": if (dmpResource.ResourceDuration8.Elapsed) resource.Duration8 = dmpResource.ResourceDuration8.ToString(); else resource.Duration8 = (int)dmpResource.ResourceDuration8.TotalMinutes; break;
					case "ResourceDuration9": if (dmpResource.ResourceDuration9.Elapsed) resource.Duration9 = dmpResource.ResourceDuration9.ToString(); else resource.Duration9 = (int)dmpResource.ResourceDuration9.TotalMinutes; break;
					case "ResourceDuration10": if (dmpResource.ResourceDuration10.Elapsed) resource.Duration10 = dmpResource.ResourceDuration10.ToString(); else resource.Duration10 = (int)dmpResource.ResourceDuration10.TotalMinutes; break;

					// Flags, like the text, number and cost fields, are copied across without
					// conversion.
					case "ResourceFlag1": resource.Flag1 = dmpResource.ResourceFlag1; break;
					case "ResourceFlag2": resource.Flag2 = dmpResource.ResourceFlag2; break;
					case "ResourceFlag3": resource.Flag3 = dmpResource.ResourceFlag3; break;
					case "ResourceFlag4": resource.Flag4 = dmpResource.ResourceFlag4; break;
					case "ResourceFlag5": resource.Flag5 = dmpResource.ResourceFlag5; break;
					case "ResourceFlag6": resource.Flag6 = dmpResource.ResourceFlag6; break;
					case "ResourceFlag7": resource.Flag7 = dmpResource.ResourceFlag7; break;
					case "ResourceFlag8": resource.Flag8 = dmpResource.ResourceFlag8; break;
					case "ResourceFlag9": resource.Flag9 = dmpResource.ResourceFlag9; break;
					case "ResourceFlag10": resource.Flag10 = dmpResource.ResourceFlag10; break;
					case "ResourceFlag11": resource.Flag11 = dmpResource.ResourceFlag11; break;
					case "ResourceFlag12": resource.Flag12 = dmpResource.ResourceFlag12; break;
					case "ResourceFlag13": resource.Flag13 = dmpResource.ResourceFlag13; break;
					case "ResourceFlag14": resource.Flag14 = dmpResource.ResourceFlag14; break;
					case "ResourceFlag15": resource.Flag15 = dmpResource.ResourceFlag15; break;
					case "ResourceFlag16": resource.Flag16 = dmpResource.ResourceFlag16; break;
					case "ResourceFlag17": resource.Flag17 = dmpResource.ResourceFlag17; break;
					case "ResourceFlag18": resource.Flag18 = dmpResource.ResourceFlag18; break;
					case "ResourceFlag19": resource.Flag19 = dmpResource.ResourceFlag19; break;
					case "ResourceFlag20": resource.Flag20 = dmpResource.ResourceFlag20; break;

					// When the DMP date is not valid the text "NA" is written in place of a date;
					// a valid one is written through its Date member. The Start, Finish and Date
					// groups below all follow this pattern.
					case "ResourceStart1": if (dmpResource.ResourceStart1.isValid) resource.Start1 = dmpResource.ResourceStart1.Date; else resource.Start1 = "NA"; break;
					case "ResourceStart2": if (dmpResource.ResourceStart2.isValid) resource.Start2 = dmpResource.ResourceStart2.Date; else resource.Start2 = "NA"; break;
					case "ResourceStart3": if (dmpResource.ResourceStart3.isValid) resource.Start3 = dmpResource.ResourceStart3.Date; else resource.Start3 = "NA"; break;
					case "ResourceStart4": if (dmpResource.ResourceStart4.isValid) resource.Start4 = dmpResource.ResourceStart4.Date; else resource.Start4 = "NA"; break;
					case "ResourceStart5": if (dmpResource.ResourceStart5.isValid) resource.Start5 = dmpResource.ResourceStart5.Date; else resource.Start5 = "NA"; break;
					case "ResourceStart6": if (dmpResource.ResourceStart6.isValid) resource.Start6 = dmpResource.ResourceStart6.Date; else resource.Start6 = "NA"; break;
					case "ResourceStart7": if (dmpResource.ResourceStart7.isValid) resource.Start7 = dmpResource.ResourceStart7.Date; else resource.Start7 = "NA"; break;
					case "ResourceStart8": if (dmpResource.ResourceStart8.isValid) resource.Start8 = dmpResource.ResourceStart8.Date; else resource.Start8 = "NA"; break;
					case "ResourceStart9": if (dmpResource.ResourceStart9.isValid) resource.Start9 = dmpResource.ResourceStart9.Date; else resource.Start9 = "NA"; break;
					case "ResourceStart10": if (dmpResource.ResourceStart10.isValid) resource.Start10 = dmpResource.ResourceStart10.Date; else resource.Start10 = "NA"; break;

					// Same valid-or-"NA" rule as the start fields, applied to Finish1 through
					// Finish10.
					case "ResourceFinish1": if (dmpResource.ResourceFinish1.isValid) resource.Finish1 = dmpResource.ResourceFinish1.Date; else resource.Finish1 = "NA"; break;
					case "ResourceFinish2": if (dmpResource.ResourceFinish2.isValid) resource.Finish2 = dmpResource.ResourceFinish2.Date; else resource.Finish2 = "NA"; break;
					case "ResourceFinish3": if (dmpResource.ResourceFinish3.isValid) resource.Finish3 = dmpResource.ResourceFinish3.Date; else resource.Finish3 = "NA"; break;
					case "ResourceFinish4": if (dmpResource.ResourceFinish4.isValid) resource.Finish4 = dmpResource.ResourceFinish4.Date; else resource.Finish4 = "NA"; break;
					case "ResourceFinish5": if (dmpResource.ResourceFinish5.isValid) resource.Finish5 = dmpResource.ResourceFinish5.Date; else resource.Finish5 = "NA"; break;
					case "ResourceFinish6": if (dmpResource.ResourceFinish6.isValid) resource.Finish6 = dmpResource.ResourceFinish6.Date; else resource.Finish6 = "NA"; break;
					case "ResourceFinish7": if (dmpResource.ResourceFinish7.isValid) resource.Finish7 = dmpResource.ResourceFinish7.Date; else resource.Finish7 = "NA"; break;
					case "ResourceFinish8": if (dmpResource.ResourceFinish8.isValid) resource.Finish8 = dmpResource.ResourceFinish8.Date; else resource.Finish8 = "NA"; break;
					case "ResourceFinish9": if (dmpResource.ResourceFinish9.isValid) resource.Finish9 = dmpResource.ResourceFinish9.Date; else resource.Finish9 = "NA"; break;
					case "ResourceFinish10": if (dmpResource.ResourceFinish10.isValid) resource.Finish10 = dmpResource.ResourceFinish10.Date; else resource.Finish10 = "NA"; break;

					// Same valid-or-"NA" rule, applied to Date1 through Date10.
					case "ResourceDate1": if (dmpResource.ResourceDate1.isValid) resource.Date1 = dmpResource.ResourceDate1.Date; else resource.Date1 = "NA"; break;
					case "ResourceDate2": if (dmpResource.ResourceDate2.isValid) resource.Date2 = dmpResource.ResourceDate2.Date; else resource.Date2 = "NA"; break;
					case "ResourceDate3": if (dmpResource.ResourceDate3.isValid) resource.Date3 = dmpResource.ResourceDate3.Date; else resource.Date3 = "NA"; break;
					case "ResourceDate4": if (dmpResource.ResourceDate4.isValid) resource.Date4 = dmpResource.ResourceDate4.Date; else resource.Date4 = "NA"; break;
					case "ResourceDate5": if (dmpResource.ResourceDate5.isValid) resource.Date5 = dmpResource.ResourceDate5.Date; else resource.Date5 = "NA"; break;
					case "ResourceDate6": if (dmpResource.ResourceDate6.isValid) resource.Date6 = dmpResource.ResourceDate6.Date; else resource.Date6 = "NA"; break;
					case "ResourceDate7": if (dmpResource.ResourceDate7.isValid) resource.Date7 = dmpResource.ResourceDate7.Date; else resource.Date7 = "NA"; break;
					case "ResourceDate8": if (dmpResource.ResourceDate8.isValid) resource.Date8 = dmpResource.ResourceDate8.Date; else resource.Date8 = "NA"; break;
					case "ResourceDate9": if (dmpResource.ResourceDate9.isValid) resource.Date9 = dmpResource.ResourceDate9.Date; else resource.Date9 = "NA"; break;
					case "ResourceDate10": if (dmpResource.ResourceDate10.isValid) resource.Date10 = dmpResource.ResourceDate10.Date; else resource.Date10 = "NA"; break;

					// Text1 through Text30 are assigned directly from the matching DMP text
					// fields.
					case "ResourceText1": resource.Text1 = dmpResource.ResourceText1; break;
					case "ResourceText2": resource.Text2 = dmpResource.ResourceText2; break;
					case "ResourceText3": resource.Text3 = dmpResource.ResourceText3; break;
					case "ResourceText4": resource.Text4 = dmpResource.ResourceText4; break;
					case "ResourceText5": resource.Text5 = dmpResource.ResourceText5; break;
					case "ResourceText6": resource.Text6 = dmpResource.ResourceText6; break;
					case "ResourceText7": resource.Text7 = dmpResource.ResourceText7; break;
					case "ResourceText8": resource.Text8 = dmpResource.ResourceText8; break;
					case "ResourceText9": resource.Text9 = dmpResource.ResourceText9; break;
					case "ResourceText10": resource.Text10 = dmpResource.ResourceText10; break;
					case "ResourceText11": resource.Text11 = dmpResource.ResourceText11; break;
					case "ResourceText12": resource.Text12 = dmpResource.ResourceText12; break;
					case "ResourceText13": resource.Text13 = dmpResource.ResourceText13; break;
					case "ResourceText14": resource.Text14 = dmpResource.ResourceText14; break;
					case "ResourceText15": resource.Text15 = dmpResource.ResourceText15; break;
					case "ResourceText16": resource.Text16 = dmpResource.ResourceText16; break;
					case "ResourceText17": resource.Text17 = dmpResource.ResourceText17; break;
					case "ResourceText18": resource.Text18 = dmpResource.ResourceText18; break;
					case "ResourceText19": resource.Text19 = dmpResource.ResourceText19; break;
					case "ResourceText20": resource.Text20 = dmpResource.ResourceText20; break;
					case "ResourceText21": resource.Text21 = dmpResource.ResourceText21; break;
					case "ResourceText22": resource.Text22 = dmpResource.ResourceText22; break;
					case "ResourceText23": resource.Text23 = dmpResource.ResourceText23; break;
					case "ResourceText24": resource.Text24 = dmpResource.ResourceText24; break;
					case "ResourceText25": resource.Text25 = dmpResource.ResourceText25; break;
					case "ResourceText26": resource.Text26 = dmpResource.ResourceText26; break;
					case "ResourceText27": resource.Text27 = dmpResource.ResourceText27; break;
					case "ResourceText28": resource.Text28 = dmpResource.ResourceText28; break;
					case "ResourceText29": resource.Text29 = dmpResource.ResourceText29; break;
					case "ResourceText30": resource.Text30 = dmpResource.ResourceText30; break;

					// Number1 through Number20 are assigned directly from the matching DMP number
					// fields.
					case "ResourceNumber1": resource.Number1 = dmpResource.ResourceNumber1; break;
					case "ResourceNumber2": resource.Number2 = dmpResource.ResourceNumber2; break;
					case "ResourceNumber3": resource.Number3 = dmpResource.ResourceNumber3; break;
					case "ResourceNumber4": resource.Number4 = dmpResource.ResourceNumber4; break;
					case "ResourceNumber5": resource.Number5 = dmpResource.ResourceNumber5; break;
					case "ResourceNumber6": resource.Number6 = dmpResource.ResourceNumber6; break;
					case "ResourceNumber7": resource.Number7 = dmpResource.ResourceNumber7; break;
					case "ResourceNumber8": resource.Number8 = dmpResource.ResourceNumber8; break;
					case "ResourceNumber9": resource.Number9 = dmpResource.ResourceNumber9; break;
					case "ResourceNumber10": resource.Number10 = dmpResource.ResourceNumber10; break;
					case "ResourceNumber11": resource.Number11 = dmpResource.ResourceNumber11; break;
					case "ResourceNumber12": resource.Number12 = dmpResource.ResourceNumber12; break;
					case "ResourceNumber13": resource.Number13 = dmpResource.ResourceNumber13; break;
					case "ResourceNumber14": resource.Number14 = dmpResource.ResourceNumber14; break;
					case "ResourceNumber15": resource.Number15 = dmpResource.ResourceNumber15; break;
					case "ResourceNumber16": resource.Number16 = dmpResource.ResourceNumber16; break;
					case "ResourceNumber17": resource.Number17 = dmpResource.ResourceNumber17; break;
					case "ResourceNumber18": resource.Number18 = dmpResource.ResourceNumber18; break;
					case "ResourceNumber19": resource.Number19 = dmpResource.ResourceNumber19; break;
					case "ResourceNumber20": resource.Number20 = dmpResource.ResourceNumber20; break;

					// This property is recognised but nothing is written to Project; it still
					// reaches results.add below and is not logged as unknown.
					case "ResourcePreResourceUniqueID": break;
					// An unrecognised name is only logged; control still falls through to
					// results.add, so it is recorded like a successful change.
					default:
						Logging.Log("An unknown property was attempted to be written to the project file: " + CLD.PropertyName);
						break;
				}
				// Reached only when the matching assignment, if any, did not throw; an exception
				// skips this call, so a failed property is never also recorded as a success.
				results.add(dmpResource, CLD.PropertyName);
			}
			catch (ProjectWriteException e)
			{
				// Handles a ProjectWriteException thrown from any assignment above; the exception
				// message becomes the failure reason shown and logged.
				ProjectUpdateResults.SetOfFailures failure = new ProjectUpdateResults.SetOfFailures();
				failure.ErrorReason = e.Message;
				// FinalizeChanges is called without a property name, unlike the COMException
				// handler which calls FinalizeThisProperty, so here the error status is applied
				// through the resource as a whole.
				failure.Failures = dmpResource.FinalizeChanges(TD_STATUS.ERROR, failure.ErrorReason);
				// Context from GetLongLogInfo, the reason and the full exception are logged as
				// three separate entries.
				Logging.Log(GetLongLogInfo());
				Logging.Log(failure.ErrorReason);
				Logging.Log(e);
				// The failure is added and the error flag raised; the method still returns true
				// after this handler.
				results.Failures.Add(failure);
				results.ThereWasAtLeastOneError = true;
				// The user is told only while the updater dialog exists; without it the failure is
				// recorded and logged silently.
				if (UpdaterDialog != null)
				{
					MelnoTia.LiveProject.UI.MessageBoxPlus.Show(string.Format("Failed to edit resource '{0}':{1}{1}{2}", dmpResource.ResourceName, System.Environment.NewLine, failure.ErrorReason), "LiveProject",
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			catch (System.Runtime.InteropServices.COMException ex)
			{
				// A COM error may mean Project itself stopped responding, so that is checked
				// before treating it as a problem with this one property.
				if (!PingProject())
				{
					// The message is stored in the errorMessage field for later use and no failure
					// entry is added, nor is ThereWasAtLeastOneError set.
					errorMessage = "Updating resource " + dmpResource.ResourceName + " failed." + System.Environment.NewLine +
						"Project is no longer responding." + System.Environment.NewLine + System.Environment.NewLine +
						"Error: " + GetComSpecificErrorMessage(ex);
					// The only false result; it signals that Project is unreachable rather than
					// that this property was rejected.
					return (false);
				}
				// Material resources reject different properties than work resources, so the type
				// decides which explanation is chosen below.
				bool ismaterial = (dmpResource.ResourceType.ResourceType == DMPResourceType.RESOURCETYPE.MATERIAL) ? true : false;

				// Placeholders 0 to 4 are filled in the next call with the resource name, unique
				// ID, material flag, property name and the descriptor's selected value, with the
				// GetLongLogInfo text appended after them.
				string log = @"COMException:" + System.Environment.NewLine + "Resource: {0}" + System.Environment.NewLine + "Unique ID: {1}" + System.Environment.NewLine + "Material: {2}" + System.Environment.NewLine + "Property: {3}" + System.Environment.NewLine + "Value: {4}" + System.Environment.NewLine +
							GetLongLogInfo();
				// Name and UniqueID are read from the interop resource again here, after the
				// failed write.
				Logging.Log(string.Format(log, resource.Name, resource.UniqueID, ismaterial, CLD.PropertyName, CLD.SelectedValue.ToString()));
				Logging.Log(ex);

				ProjectUpdateResults.SetOfFailures failure = new ProjectUpdateResults.SetOfFailures();

				// Translates the internal property name into the grid's display column name; when
				// no helper is found the raw name is used, so "ResourceMaxUnits" would then appear
				// as is.
				DGVColumnsHelper.ColumnHelper ch = DGVColumnsHelper.TranslateColumnToDisplay(properyName);
				string columnName = ch != null ? ch.ColDisplayName : properyName;
				// For a material resource, a failed write of MaxUnits or WindowsUserAccount gets
				// the Error#4 text telling the user the field cannot be changed on such resources;
				// any other property gets the generic Error#6 text with the COM message and
				// attempted value.
				if (ismaterial)
				{
					switch (CLD.PropertyName)
					{
						case "ResourceMaxUnits":
						case "ResourceWindowsUserAccount":
							failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a material resource."
								+ System.Environment.NewLine + "It is not possible to change the {1} on such resources." + System.Environment.NewLine + "Recommend to reject this change.", dmpResource.ResourceUniqueID, columnName);
							break;
						default:
							failure.ErrorReason = string.Format("Error#6: Resource with Unique ID = {0}, could not set {1}={2} - "
								+ System.Environment.NewLine + ex.Message + System.Environment.NewLine + "Recommend to try a manual update, and reject this change.", dmpResource.ResourceUniqueID, columnName, CLD.SelectedValue.ToString());
							break;
					}
				}
				else
				{
					// For a non-material resource only MaterialLabel gets the Error#4 text; every
					// other property gets Error#6 with the COM message and the attempted value.
					switch (CLD.PropertyName)
					{
						case "ResourceMaterialLabel":
							failure.ErrorReason = string.Format("Error#4: Task with Unique ID = {0} is a non-material resource."
							+ System.Environment.NewLine + "It is not possible to change the {1} on such resources." + System.Environment.NewLine + "Recommend to reject this change.", dmpResource.ResourceUniqueID, columnName);
							break;
						default:
							failure.ErrorReason = string.Format("Error#6: Resource with Unique ID = {0}, could not set {1}={2} - "
							+ System.Environment.NewLine + ex.Message + System.Environment.NewLine + "Recommend to try a manual update, and reject this change.", dmpResource.ResourceUniqueID, columnName, CLD.SelectedValue.ToString());
							break;
					}
				}
				// Unlike the ProjectWriteException handler, only this property is marked with the
				// error status, passing its name to FinalizeThisProperty.
				failure.Failures = dmpResource.FinalizeThisProperty(CLD.PropertyName, TD_STATUS.ERROR, failure.ErrorReason);
				// The failure is recorded and the error flag raised, so callers can see the
				// problem even though true is returned.
				results.Failures.Add(failure);
				results.ThereWasAtLeastOneError = true;
				// As in the other handler, the message box appears only while the updater dialog
				// exists.
				if (UpdaterDialog != null)
				{
					MelnoTia.LiveProject.UI.MessageBoxPlus.Show(string.Format("Failed to edit resource '{0}':{1}{1}{2}", dmpResource.ResourceName, System.Environment.NewLine, failure.ErrorReason), "LiveProject",
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			// Returned after a successful write, a skipped or unknown property, and after either
			// handler has recorded a failure.
			return (true);
		}
	}
}
