/*
 * Connects the plugin's DMP data model to the Microsoft Project interop objects, and wraps the
 * commands the plugin sends to the running Project application. One group of helpers maps resource
 * property names to PjField values with a caption string, converts DMP enumerations to Project
 * enums or constraint numbers, refreshes relation task IDs from unique IDs, and copies a
 * suggestion date onto a task through reflection. The command methods check the active project,
 * activate subprojects, run macros, publish, close, quit and save, all through the shared project
 * and projectApp references. Most of them catch exceptions, log them and return false instead of
 * throwing. RunMacro, PublishProjectToServer and CloseFile also put a readable message in
 * errorMessage for the caller. ActivateSubproject records each subproject it handles in
 * OpenSubProjects, so repeated calls for the same file do not activate it again.
 */
using System;
using System.Runtime.InteropServices;
using DashBoard.Properties;

using MelnoTia.LiveProject.Localization;
using ObraRo;

using Microsoft.Office.Interop.MSProject;

using LiveProjectClassLibrary;
namespace DashBoard
{
    public partial class ProjectPlugin : IProjectUpdateWriter, IMessageFilter
    {
        /// <summary>
        /// Looks up a resource property name with a C# string switch, so matching is exact and
        /// case-sensitive. On a match it writes the PjField through the ref parameter and returns a
        /// caption. For example, "ResourceMaxUnits" sets field to pjResourceMaxUnits and returns
        /// "Max Units". Callers must check the return value for null before they use field, because
        /// an unmatched name leaves field as it was passed in.
        /// </summary>
        private string TranslateToProjectResourceField(string propertyName, ref PjField field)
        {
            switch (propertyName)
            {
                case "ResourceName": field = PjField.pjResourceName; return "Name";
                case "ResourceEmailAddress": field = PjField.pjResourceEmailAddress; return "Email";
                case "ResourceNotes": field = PjField.pjResourceNotes; return "Notes";
                case "ResourceCode": field = PjField.pjResourceCode; return "Code";
                case "ResourceGroup": field = PjField.pjResourceGroup; return "Group";
                case "ResourceMaterialLabel": field = PjField.pjResourceMaterialLabel; return "Material Label";
                case "ResourceMaxUnits": field = PjField.pjResourceMaxUnits; return "Max Units";
                case "ResourceType": field = PjField.pjResourceType; return "Type";
                case "ResourceWindowsUserAccount": field = PjField.pjResourceWindowsUserAccount; return "Windows User Account";
                case "ResourceHyperlink": field = PjField.pjResourceHyperlink; return "Hyperlink";
                case "ResourceHyperlinkAddress": field = PjField.pjResourceHyperlinkAddress; return "HyperlinkAddress";
                case "ResourceHyperlinkSubAddress": field = PjField.pjResourceHyperlinkSubAddress; return "HyperlinkSubAddress";
                // In the baseline entries the returned caption puts the baseline number after
                // "Baseline", while the enum and the property name keep it at the end. For
                // example, ResourceBaselineCost1 maps to pjResourceBaselineCost1 and returns
                // "Baseline1Cost".
                case "ResourceBaselineCost": field = PjField.pjResourceBaselineCost; return "BaselineCost";
                case "ResourceBaselineWork": field = PjField.pjResourceBaselineWork; return "BaselineWork";
                case "ResourceBaselineCost1": field = PjField.pjResourceBaselineCost1; return "Baseline1Cost";
                case "ResourceBaselineWork1": field = PjField.pjResourceBaselineWork1; return "Baseline1Work";
                case "ResourceBaselineCost2": field = PjField.pjResourceBaselineCost2; return "Baseline2Cost";
                case "ResourceBaselineWork2": field = PjField.pjResourceBaselineWork2; return "Baseline2Work";
                case "ResourceBaselineCost3": field = PjField.pjResourceBaselineCost3; return "Baseline3Cost";
                case "ResourceBaselineWork3": field = PjField.pjResourceBaselineWork3; return "Baseline3Work";
                case "ResourceBaselineCost4": field = PjField.pjResourceBaselineCost4; return "Baseline4Cost";
                case "ResourceBaselineWork4": field = PjField.pjResourceBaselineWork4; return "Baseline4Work";
                case "ResourceBaselineCost5": field = PjField.pjResourceBaselineCost5; return "Baseline5Cost";
                case "ResourceBaselineWork5": field = PjField.pjResourceBaselineWork5; return "Baseline5Work";
                case "ResourceBaselineCost6": field = PjField.pjResourceBaselineCost6; return "Baseline6Cost";
                case "ResourceBaselineWork6": field = PjField.pjResourceBaselineWork6; return "Baseline6Work";
                case "ResourceBaselineCost7": field = PjField.pjResourceBaselineCost7; return "Baseline7Cost";
                case "ResourceBaselineWork7": field = PjField.pjResourceBaselineWork7; return "Baseline7Work";
                case "ResourceBaselineCost8": field = PjField.pjResourceBaselineCost8; return "Baseline8Cost";
                case "ResourceBaselineWork8": field = PjField.pjResourceBaselineWork8; return "Baseline8Work";
                case "ResourceBaselineCost9": field = PjField.pjResourceBaselineCost9; return "Baseline9Cost";
                case "ResourceBaselineWork9": field = PjField.pjResourceBaselineWork9; return "Baseline9Work";
                case "ResourceBaselineCost10": field = PjField.pjResourceBaselineCost10; return "Baseline10Cost";
                case "ResourceBaselineWork10": field = PjField.pjResourceBaselineWork10; return "Baseline10Work";
                case "ResourceAccrueAt": field = PjField.pjResourceAccrueAt; return "Accrue";
                case "ResourceCostPerUse": field = PjField.pjResourceCostPerUse; return "Cost Per Use";
                case "ResourceOvertimeRate": field = PjField.pjResourceOvertimeRate; return "Overtime Rate";
                case "ResourceStandardRate": field = PjField.pjResourceStandardRate; return "Standard Rate";
                case "ResourceCost1": field = PjField.pjResourceCost1; return "Cost1";
                case "ResourceCost2": field = PjField.pjResourceCost2; return "Cost2";
                case "ResourceCost3": field = PjField.pjResourceCost3; return "Cost3";
                case "ResourceCost4": field = PjField.pjResourceCost4; return "Cost4";
                case "ResourceCost5": field = PjField.pjResourceCost5; return "Cost5";
                case "ResourceCost6": field = PjField.pjResourceCost6; return "Cost6";
                case "ResourceCost7": field = PjField.pjResourceCost7; return "Cost7";
                case "ResourceCost8": field = PjField.pjResourceCost8; return "Cost8";
                case "ResourceCost9": field = PjField.pjResourceCost9; return "Cost9";
                case "ResourceCost10": field = PjField.pjResourceCost10; return "Cost10";
                case "ResourceDuration1": field = PjField.pjResourceDuration1; return "Duration1";
                case "ResourceDuration2": field = PjField.pjResourceDuration2; return "Duration2";
                case "ResourceDuration3": field = PjField.pjResourceDuration3; return "Duration3";
                case "ResourceDuration4": field = PjField.pjResourceDuration4; return "Duration4";
                case "ResourceDuration5": field = PjField.pjResourceDuration5; return "Duration5";
                case "ResourceDuration6": field = PjField.pjResourceDuration6; return "Duration6";
                case "ResourceDuration7": field = PjField.pjResourceDuration7; return "Duration7";
                case "ResourceDuration8": field = PjField.pjResourceDuration8; return "Duration8";
                case "ResourceDuration9": field = PjField.pjResourceDuration9; return "Duration9";
                case "ResourceDuration10": field = PjField.pjResourceDuration10; return "Duration10";
                case "ResourceFlag1": field = PjField.pjResourceFlag1; return "Flag1";
                case "ResourceFlag2": field = PjField.pjResourceFlag2; return "Flag2";
                case "ResourceFlag3": field = PjField.pjResourceFlag3; return "Flag3";
                case "ResourceFlag4": field = PjField.pjResourceFlag4; return "Flag4";
                case "ResourceFlag5": field = PjField.pjResourceFlag5; return "Flag5";
                case "ResourceFlag6": field = PjField.pjResourceFlag6; return "Flag6";
                case "ResourceFlag7": field = PjField.pjResourceFlag7; return "Flag7";
                case "ResourceFlag8": field = PjField.pjResourceFlag8; return "Flag8";
                case "ResourceFlag9": field = PjField.pjResourceFlag9; return "Flag9";
                case "ResourceFlag10": field = PjField.pjResourceFlag10; return "Flag10";
                case "ResourceFlag11": field = PjField.pjResourceFlag11; return "Flag11";
                case "ResourceFlag12": field = PjField.pjResourceFlag12; return "Flag12";
                case "ResourceFlag13": field = PjField.pjResourceFlag13; return "Flag13";
                case "ResourceFlag14": field = PjField.pjResourceFlag14; return "Flag14";
                case "ResourceFlag15": field = PjField.pjResourceFlag15; return "Flag15";
                case "ResourceFlag16": field = PjField.pjResourceFlag16; return "Flag16";
                case "ResourceFlag17": field = PjField.pjResourceFlag17; return "Flag17";
                case "ResourceFlag18": field = PjField.pjResourceFlag18; return "Flag18";
                case "ResourceFlag19": field = PjField.pjResourceFlag19; return "Flag19";
                case "ResourceFlag20": field = PjField.pjResourceFlag20; return "Flag20";
                case "ResourceStart1": field = PjField.pjResourceStart1; return "Start1";
                case "ResourceStart2": field = PjField.pjResourceStart2; return "Start2";
                case "ResourceStart3": field = PjField.pjResourceStart3; return "Start3";
                case "ResourceStart4": field = PjField.pjResourceStart4; return "Start4";
                case "ResourceStart5": field = PjField.pjResourceStart5; return "Start5";
                case "ResourceStart6": field = PjField.pjResourceStart6; return "Start6";
                case "ResourceStart7": field = PjField.pjResourceStart7; return "Start7";
                case "ResourceStart8": field = PjField.pjResourceStart8; return "Start8";
                case "ResourceStart9": field = PjField.pjResourceStart9; return "Start9";
                case "ResourceStart10": field = PjField.pjResourceStart10; return "Start10";
                case "ResourceFinish1": field = PjField.pjResourceFinish1; return "Finish1";
                case "ResourceFinish2": field = PjField.pjResourceFinish2; return "Finish2";
                case "ResourceFinish3": field = PjField.pjResourceFinish3; return "Finish3";
                case "ResourceFinish4": field = PjField.pjResourceFinish4; return "Finish4";
                case "ResourceFinish5": field = PjField.pjResourceFinish5; return "Finish5";
                case "ResourceFinish6": field = PjField.pjResourceFinish6; return "Finish6";
                case "ResourceFinish7": field = PjField.pjResourceFinish7; return "Finish7";
                case "ResourceFinish8": field = PjField.pjResourceFinish8; return "Finish8";
                case "ResourceFinish9": field = PjField.pjResourceFinish9; return "Finish9";
                case "ResourceFinish10": field = PjField.pjResourceFinish10; return "Finish10";
                case "ResourceDate1": field = PjField.pjResourceDate1; return "Date1";
                case "ResourceDate2": field = PjField.pjResourceDate2; return "Date2";
                case "ResourceDate3": field = PjField.pjResourceDate3; return "Date3";
                case "ResourceDate4": field = PjField.pjResourceDate4; return "Date4";
                case "ResourceDate5": field = PjField.pjResourceDate5; return "Date5";
                case "ResourceDate6": field = PjField.pjResourceDate6; return "Date6";
                case "ResourceDate7": field = PjField.pjResourceDate7; return "Date7";
                case "ResourceDate8": field = PjField.pjResourceDate8; return "Date8";
                case "ResourceDate9": field = PjField.pjResourceDate9; return "Date9";
                case "ResourceDate10": field = PjField.pjResourceDate10; return "Date10";
                case "ResourceText1": field = PjField.pjResourceText1; return "Text1";
                case "ResourceText2": field = PjField.pjResourceText2; return "Text2";
                case "ResourceText3": field = PjField.pjResourceText3; return "Text3";
                case "ResourceText4": field = PjField.pjResourceText4; return "Text4";
                case "ResourceText5": field = PjField.pjResourceText5; return "Text5";
                case "ResourceText6": field = PjField.pjResourceText6; return "Text6";
                case "ResourceText7": field = PjField.pjResourceText7; return "Text7";
                case "ResourceText8": field = PjField.pjResourceText8; return "Text8";
                case "ResourceText9": field = PjField.pjResourceText9; return "Text9";
                case "ResourceText10": field = PjField.pjResourceText10; return "Text10";
                case "ResourceText11": field = PjField.pjResourceText11; return "Text11";
                case "ResourceText12": field = PjField.pjResourceText12; return "Text12";
                case "ResourceText13": field = PjField.pjResourceText13; return "Text13";
                case "ResourceText14": field = PjField.pjResourceText14; return "Text14";
                case "ResourceText15": field = PjField.pjResourceText15; return "Text15";
                case "ResourceText16": field = PjField.pjResourceText16; return "Text16";
                case "ResourceText17": field = PjField.pjResourceText17; return "Text17";
                case "ResourceText18": field = PjField.pjResourceText18; return "Text18";
                case "ResourceText19": field = PjField.pjResourceText19; return "Text19";
                case "ResourceText20": field = PjField.pjResourceText20; return "Text20";
                case "ResourceText21": field = PjField.pjResourceText21; return "Text21";
                case "ResourceText22": field = PjField.pjResourceText22; return "Text22";
                case "ResourceText23": field = PjField.pjResourceText23; return "Text23";
                case "ResourceText24": field = PjField.pjResourceText24; return "Text24";
                case "ResourceText25": field = PjField.pjResourceText25; return "Text25";
                case "ResourceText26": field = PjField.pjResourceText26; return "Text26";
                case "ResourceText27": field = PjField.pjResourceText27; return "Text27";
                case "ResourceText28": field = PjField.pjResourceText28; return "Text28";
                case "ResourceText29": field = PjField.pjResourceText29; return "Text29";
                case "ResourceText30": field = PjField.pjResourceText30; return "Text30";
                case "ResourceNumber1": field = PjField.pjResourceNumber1; return "Number1";
                case "ResourceNumber2": field = PjField.pjResourceNumber2; return "Number2";
                case "ResourceNumber3": field = PjField.pjResourceNumber3; return "Number3";
                case "ResourceNumber4": field = PjField.pjResourceNumber4; return "Number4";
                case "ResourceNumber5": field = PjField.pjResourceNumber5; return "Number5";
                case "ResourceNumber6": field = PjField.pjResourceNumber6; return "Number6";
                case "ResourceNumber7": field = PjField.pjResourceNumber7; return "Number7";
                case "ResourceNumber8": field = PjField.pjResourceNumber8; return "Number8";
                case "ResourceNumber9": field = PjField.pjResourceNumber9; return "Number9";
                case "ResourceNumber10": field = PjField.pjResourceNumber10; return "Number10";
                case "ResourceNumber11": field = PjField.pjResourceNumber11; return "Number11";
                case "ResourceNumber12": field = PjField.pjResourceNumber12; return "Number12";
                case "ResourceNumber13": field = PjField.pjResourceNumber13; return "Number13";
                case "ResourceNumber14": field = PjField.pjResourceNumber14; return "Number14";
                case "ResourceNumber15": field = PjField.pjResourceNumber15; return "Number15";
                case "ResourceNumber16": field = PjField.pjResourceNumber16; return "Number16";
                case "ResourceNumber17": field = PjField.pjResourceNumber17; return "Number17";
                case "ResourceNumber18": field = PjField.pjResourceNumber18; return "Number18";
                case "ResourceNumber19": field = PjField.pjResourceNumber19; return "Number19";
                case "ResourceNumber20": field = PjField.pjResourceNumber20; return "Number20";
                // An unknown property name returns null without assigning field.
                default: return null;
            }
        }

        /// <summary>
        /// Writes the most recent suggestion-sent time of the DMP task into a Task property whose
        /// name comes from settings. The value is written only when the StoreSuggestionDateOnUpdate
        /// setting is on, the named property exists, and the field is blank or holds an older date.
        /// </summary>
        void UpdateLastSuggestionDate(DMPTask dmpTask, Task task)
        {
            if (Settings.Default.StoreSuggestionDateOnUpdate)
            {
                //Find the field first - Add Try/Catch to avoid user config error, better to just ignore.
                try
                {
                    // The property is found by reflection on the interop Task type using the
                    // configured name. A name that matches no public property gives null, and the
                    // task is left untouched.
                    System.Reflection.PropertyInfo pi = typeof(Task).GetProperty(Settings.Default.StoreSuggestionDateField);
                    if (pi != null)
                    {
                        // This is the date that may be written. It is compared with the field's
                        // current value below.
                        DateTime storeDate = dmpTask.GetLatestSuggestionSentTime();
                        // A string value is treated as a blank field and is always overwritten.
                        // Any other value is cast to DateTime and replaced only when storeDate is
                        // strictly later. For example, a stored date one day older than storeDate
                        // is overwritten, while an equal or newer date is kept.
                        object currentDate = pi.GetValue(task, null);

                        //Overwrite the Field if it is blank, or only if the date is more recent.
                        if (currentDate is string || storeDate > (DateTime)currentDate)
                        {
                            // The DateTime is written back through the same PropertyInfo, so the
                            // configured field must accept a date value.
                            pi.SetValue(task, storeDate, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and swallowed, so the surrounding update carries on.
                    // This covers a bad configured name, a value that cannot be cast to DateTime,
                    // or a write the field rejects.
                    Logging.Log(ex);
                }
            }
        }

        /// <summary>
        /// Updates TaskID on each local relation in the list from the task's current row ID in the
        /// project. It looks each task up by OriginalUniqueTaskID, because a task's ID follows its
        /// position in the plan while its UniqueID stays fixed.
        /// </summary>
        void RefreshIds(DMPRelationSeparatorList list)
        {
            // One variable is reused for every relation and reassigned on each lookup.
            Task relTask = null;
            // Each relation has its own try/catch, so one failing lookup does not stop the rest of
            // the list.
            foreach (DMPRelation rel in list)
            {
                try
                {
                    // Both a null and an empty SubprojectPath count as a local task. Relations
                    // that point into a subproject are skipped, because project.Tasks is searched
                    // only for local tasks.
                    if (rel.SubprojectPath == null || rel.SubprojectPath == string.Empty)
                    {
                        //Update the ID for local Tasks
                        relTask = project.Tasks.UniqueID[rel.OriginalUniqueTaskID];
                        // If no task is found, the relation keeps the TaskID it already had.
                        if (relTask != null)
                        {
                            // Only TaskID is changed; OriginalUniqueTaskID stays as the lookup key
                            // for later refreshes.
                            rel.TaskID = relTask.ID;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The relation itself is logged next to the exception, so the failing entry
                    // can be identified.
                    Logging.Log(ex);
                    Logging.Log(rel);
                }
            }
        }

        #region Conversion functions
        /// <summary>
        /// Function to TASKTYPE to a value that is read and translated to PJTaskFixedType
        /// </summary>
        /// <param name="taskType"></param>
        /// <returns></returns>
        static PjTaskFixedType ConvertTASKTYPEToPjTaskFixedType(DMPTaskType taskType)
        {
            // An unrecognised task type falls back to pjFixedUnits.
            switch (taskType.TaskType)
            {
                case DMPTaskType.TASKTYPE.FIXED_DURATION_VALUE: return PjTaskFixedType.pjFixedDuration;
                case DMPTaskType.TASKTYPE.FIXED_UNITS_VALUE: return PjTaskFixedType.pjFixedUnits;
                case DMPTaskType.TASKTYPE.FIXED_WORK_VALUE: return PjTaskFixedType.pjFixedWork;
                default: return PjTaskFixedType.pjFixedUnits;
            }
        }

        /// <summary>
        /// Maps the DMP resource type onto Project's resource types. Any value outside COST, WORK
        /// and MATERIAL falls back to pjResourceTypeWork.
        /// </summary>
        static PjResourceTypes ConvertResourceTypeToPjResourceType(DMPResourceType resourceType)
        {
            switch (resourceType.ResourceType)
            {
                case DMPResourceType.RESOURCETYPE.COST: return PjResourceTypes.pjResourceTypeCost;
                case DMPResourceType.RESOURCETYPE.WORK: return PjResourceTypes.pjResourceTypeWork;
                case DMPResourceType.RESOURCETYPE.MATERIAL: return PjResourceTypes.pjResourceTypeMaterial;
                default: return PjResourceTypes.pjResourceTypeWork;
            }
        }

        /// <summary>
        /// Converts each DMP work contour to the Project contour of the same shape. CONTOURED maps
        /// to pjContour, and any other value falls back to pjFlat.
        /// </summary>
        static PjWorkContourType ConvertWorkContourToPjWorkContourType(DMPWorkContour workContour)
        {
            switch (workContour.WorkContour)
            {
                case DMPWorkContour.WORKCONTOUR.FLAT: return PjWorkContourType.pjFlat;
                case DMPWorkContour.WORKCONTOUR.BACKLOADED: return PjWorkContourType.pjBackLoaded;
                case DMPWorkContour.WORKCONTOUR.FRONTLOADED: return PjWorkContourType.pjFrontLoaded;
                case DMPWorkContour.WORKCONTOUR.EARLYPEAK: return PjWorkContourType.pjEarlyPeak;
                case DMPWorkContour.WORKCONTOUR.LATEPEAK: return PjWorkContourType.pjLatePeak;
                case DMPWorkContour.WORKCONTOUR.DOUBLEPEAK: return PjWorkContourType.pjDoublePeak;
                case DMPWorkContour.WORKCONTOUR.BELL: return PjWorkContourType.pjBell;
                case DMPWorkContour.WORKCONTOUR.TURTLE: return PjWorkContourType.pjTurtle;
                case DMPWorkContour.WORKCONTOUR.CONTOURED: return PjWorkContourType.pjContour;
                default: return PjWorkContourType.pjFlat;
            }
        }

        /// <summary>
        /// Public so code outside this class can convert accrual types. Any value other than START,
        /// PRORATED or END gives pjProrated.
        /// </summary>
        public static PjAccrueAt ConvertAccrualTypeToPjAccrueAt(DMPCostAccrual accrualType)
        {
            switch (accrualType.CostAccrualType)
            {
                case DMPCostAccrual.ACCRUALTYPES.START: return PjAccrueAt.pjStart;
                case DMPCostAccrual.ACCRUALTYPES.PRORATED: return PjAccrueAt.pjProrated;
                case DMPCostAccrual.ACCRUALTYPES.END: return PjAccrueAt.pjEnd;
                default: return PjAccrueAt.pjProrated;
            }
        }

        /// <summary>
        /// Returns Project's constraint code as a plain int rather than an enum value. The numbers
        /// follow Project's PjConstraint order, from 0 for as soon as possible up to 7 for finish
        /// no later than. For example, MUST_START_ON_VALUE gives 2 and START_NO_LATER_THAN_VALUE
        /// gives 5.
        /// </summary>
        int ConvertCONSTRAINTTYPESToNumber(DMPTaskConstraintType.CONSTRAINTTYPES constraintType)
        {
            switch (constraintType)
            {
                case DMPTaskConstraintType.CONSTRAINTTYPES.AS_LATE_AS_POSSIBLE_VALUE: return 1;
                case DMPTaskConstraintType.CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE: return 0;
                case DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_EARLIER_THAN_VALUE: return 6;
                case DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE: return 7;
                case DMPTaskConstraintType.CONSTRAINTTYPES.MUST_FINISH_ON_VALUE: return 3;
                case DMPTaskConstraintType.CONSTRAINTTYPES.MUST_START_ON_VALUE: return 2;
                case DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE: return 4;
                case DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_LATER_THAN_VALUE: return 5;
                // An unknown constraint type gives 0, which is the same code as
                // as-soon-as-possible.
                default: return 0;
            }
        }
        #endregion Conversion functions
        /// <summary>
        /// Reports whether the plugin's project is still the one Project shows as active. It
        /// returns false when either reference is missing, the user has switched projects, or the
        /// COM call fails.
        /// </summary>
        private bool PingProject()
        {
            if (project == null || projectApp == null)
                return false;

            try
            {
                // ActiveProject is read through COM. If the application has gone away, this read
                // throws and is handled below.
                return (project == projectApp.ActiveProject);
            }
            catch (Exception)
            {
                // Any COM or other failure is treated the same as "not active".
                return false;
            }
        }

        /// <summary>
        /// Activates the subproject whose file name matches SPPath
        /// </summary>
        /// <param name="SPPath"></param>
        /// <returns></returns>
        Subproject ActivateSubproject(string SPPath)
        {
            // spRet stays null unless a matching subproject that has not been handled before is
            // found.
            Subproject spRet = null;

            // Without a project or an application there is nothing to search, so null is returned.
            if (project == null || projectApp == null)
                return null;

            // COM collections are 1-based, so the loop runs from 1 to Count inclusive.
            for (int i = 1; i <= project.Subprojects.Count; i++)
            {
                // SPPath is compared with == (ordinal, case-sensitive) against the
                // IOServices.GetFileName result for the subproject's source FullName. The caller
                // must therefore pass the same form of the name.
                if (IOServices.GetFileName(((_IProjectDoc)project.Subprojects[i].SourceProject).FullName) == SPPath)
                {
                    // A subproject already in OpenSubProjects is not activated again. spRet is
                    // then still null, so the method returns null for that match.
                    if (!OpenSubProjects.Contains(project.Subprojects[i]))
                    {
                        try
                        {
                            // spRet is assigned before Activate, so the catch below still has the
                            // subproject to record.
                            spRet = project.Subprojects[i];
                            spRet.SourceProject.Activate();
                            // Recording the subproject means later calls with the same SPPath skip
                            // activation.
                            OpenSubProjects.Add(spRet);
                        }
                        catch (Exception)
                        {
                            // A failed activation is recorded too, so it is not retried on later
                            // calls. The subproject is still returned to the caller.
                            OpenSubProjects.Add(spRet);
                        }
                    }
                    // The first subproject whose file name matches ends the search.
                    return spRet;
                }
            }
            // No matching file name gives null.
            return spRet;
        }

        /// <summary>
        /// Generic Project Macro Runner
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool RunMacro(object[] args)
        {
            // With no application, the method returns false without setting errorMessage.
            if (projectApp != null)
            {
                try
                {
                    // Calls the application's Run method by late binding, passing args unchanged
                    // as its arguments. For Project's Application.Run, the first argument is the
                    // macro name.
                    projectApp.GetType().InvokeMember("Run", System.Reflection.BindingFlags.InvokeMethod, null, projectApp, args);
                    // true means only that Run returned without throwing, whatever the macro did.
                    return true;
                }
                catch (Exception ex)
                {
                    // The session details are logged before the exception, so the log shows which
                    // project the failure came from.
                    Logging.Log(GetLongLogInfo());
                    Logging.Log(ex);
                    // errorMessage holds the exception text for the caller to show after false is
                    // returned.
                    errorMessage = "There was an error while running macro." + System.Environment.NewLine + System.Environment.NewLine + "Error: " + ex.Message;
                }
            }
            // Reached when the application is null or Run threw.
            return false;
        }

        /// <summary>
        /// Publishes the project plan if the project has a server path or URL
        /// </summary>
        /// <returns></returns>
        public bool PublishProjectToServer()
        {
            // A null application gives false with no errorMessage set.
            if (projectApp != null)
            {
                try
                {
                    // Publishing is attempted only when the project has a ServerPath or a
                    // ServerURL. A purely local file skips it.
                    if(!string.IsNullOrEmpty(project.ServerPath) || !string.IsNullOrEmpty(project.ServerURL))
                    {
                        projectApp.PublishProjectPlan(false, true);
                    }
                    // true is returned both after publishing and when there was nothing to
                    // publish.
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception, whether from reading the server properties or from
                    // PublishProjectPlan, is logged and turned into errorMessage and a false
                    // result.
                    Logging.Log(GetLongLogInfo());
                    Logging.Log(ex);
                    errorMessage = "There was an error while publishing project to server." + System.Environment.NewLine + System.Environment.NewLine + "Error: " + ex.Message;
                }
            }
            return false;
        }

        /// <summary>
        /// This methop will close the current project
        /// allowSave determines if the changes are saved or not
        /// if allowSave = false, then no save, just close
        /// </summary>
        /// <param name="allowSave"></param>
        /// <returns></returns>
        public bool CloseFile(bool allowSave)
        {
            // Without an application the close cannot happen. The message is set and logged here
            // so the caller sees a failure reason.
            if (projectApp == null)
            {
                errorMessage = "Problem occurred updating project file.";
                Logging.Log("CloseFile: " + GetLongLogInfo() + ": " + errorMessage);
                return false;
            }

            bool ret = false;
            try
            {
                // allowSave picks the save behaviour: pjSave writes changes before closing, and
                // pjDoNotSave discards them. The two calls also pass different values for
                // FileClose's second argument.
                if (allowSave == true)
                {
                    projectApp.FileClose(PjSaveType.pjSave, false);
                }
                else
                {
                    projectApp.FileClose(PjSaveType.pjDoNotSave, true);
                }

                // Set only after FileClose returns without an error.
                ret = true;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Only COMException is caught here, so other exception types reach the caller.
                Logging.Log(GetLongLogInfo());
                Logging.Log(ex);
                // The message text comes from GetComSpecificErrorMessage rather than ex.Message.
                errorMessage = "There was an error while saving and closing the Project file."
                    + System.Environment.NewLine + System.Environment.NewLine + "Error: " + GetComSpecificErrorMessage(ex);
            }

            return ret;
        }

        /// <summary>
        /// This method will quit the project application without saving,
        /// unless it was already running with a project open and forceClose is false
        /// </summary>
        /// <param name="forceClose"></param>
        /// <returns></returns>
        public bool QuitProject(bool forceClose)
        {

            // Remains false if the application is null or Quit throws.
            bool ret = false;
            if (projectApp != null)
            {
                try
                {
                    // Unless forceClose is set, Project is quit only when SomeProjectAlreadyOpen
                    // and MSProjectAlreadyActive are both false. An instance the user already had
                    // running is left open.
                    if (forceClose || (!SomeProjectAlreadyOpen && !MSProjectAlreadyActive))
                    {
                        // UserQuit is cleared before Quit, so anything that reads it during or
                        // after the quit sees false.
                        UserQuit = false;
                        // Changes are always discarded here; saving has to happen before this
                        // call.
                        projectApp.Quit(PjSaveType.pjDoNotSave);
                    }

                    // true is also returned when the quit was skipped because Project was already
                    // open.
                    ret = true;
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    //Will happen if the user cancels quitting 
                    Logging.Log(GetLongLogInfo());
                    // After logging, ret stays false, so the caller learns the application is
                    // still running.
                    Logging.Log(ex);
                }
            }
            return ret;
        }

        /// <summary>
        /// Overload for the SaveFile function so that both SaveFile(filename) and SaveFile() work.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool SaveFile(string filename)
        {
            // Delegates to the parameterless SaveFile and returns its result.
            return SaveFile();
        }
    }
}
