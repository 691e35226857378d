/*
 * Builds a new LiveProjectRemoteClientLibrary.Resource from a DMPResource through the standard
 * TypeConverter mechanism. ConvertTo copies plain values directly and unwraps wrapper properties
 * through their Duration, Date, RTF, CostAccrualType and ResourceType members. It hands the
 * overtime and standard rates and the task assignments to the converters that TypeDescriptor
 * returns for DMPResourceRate and DMPAssignment, but only when those converters report that they
 * can produce Rate and Assignment. Any other source or destination type goes to the base
 * TypeConverter.
 */
using System;
using System.Collections.Generic;

namespace DashBoard
{
    /// <summary>
    /// This class is a type converter that allows for conversion of a
    /// "DMPResource" object into a LiveProjectRemoteClientLibrary.Resource
    /// object, including its rates and task assignments.
    /// </summary>
    public class DMPResourceTypeConverter : System.ComponentModel.TypeConverter
    {
        /// <summary>
        /// Adds no source types of its own, so whether a value can be turned into a DMPResource is
        /// left entirely to the base converter.
        /// </summary>
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context,
        Type sourceType)
        {
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// The test is exact type equality, so a type derived from Resource is not accepted here
        /// and falls through to the base answer.
        /// </summary>
        public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context,
        Type destinationType)
        {
            // This check must stay in step with the one in ConvertTo, or callers that ask first
            // would be told a conversion exists that ConvertTo then rejects.
            if (destinationType == typeof(LiveProjectRemoteClientLibrary.Resource))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Only base behaviour is available, so converting into a DMPResource is not supported
        /// beyond what TypeConverter itself offers.
        /// </summary>
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context,
        System.Globalization.CultureInfo culture, object value)
        {
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context,
        System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(LiveProjectRemoteClientLibrary.Resource))
            {
                // Precondition: value must be a DMPResource; any other type throws
                // InvalidCastException here, and a null value fails on the first property read
                // below.
                DMPResource dmpResource = (DMPResource)value;

                // A fresh Resource is created on every call and the source object is only read, so
                // repeated conversions give independent results.
                LiveProjectRemoteClientLibrary.Resource resource = new LiveProjectRemoteClientLibrary.Resource();

                resource.Name = dmpResource.ResourceName;
                resource.ID = dmpResource.ResourceID;
                resource.UniqueID = dmpResource.ResourceUniqueID;
                resource.OverAllocated = dmpResource.ResourceOverAllocated;

                // Cost figures are copied one to one with no recalculation, so variance and
                // remaining values stay exactly as the DMPResource holds them.
                resource.ActualCost = dmpResource.ResourceActualCost;
                resource.ActualOvertimeCost = dmpResource.ResourceActualOvertimeCost;
                resource.BaselineCost = dmpResource.ResourceBaselineCost;
                resource.Cost = dmpResource.ResourceCost;
                resource.CostPerUse = dmpResource.ResourceCostPerUse;
                resource.CostVariance = dmpResource.ResourceCostVariance;

                resource.MaxUnits = dmpResource.ResourceMaxUnits;
                resource.OvertimeCost = dmpResource.ResourceOvertimeCost;
                resource.PeakUnits = dmpResource.ResourcePeakUnits;
                resource.RemainingCost = dmpResource.ResourceRemainingCost;
                resource.RemainingOvertimeCost = dmpResource.ResourceRemainingOvertimeCost;

                resource.Code = dmpResource.ResourceCode;
                resource.EmailAddress = dmpResource.ResourceEmailAddress;
                resource.Group = dmpResource.ResourceGroup;
                resource.Hyperlink = dmpResource.ResourceHyperlink;
                resource.HyperlinkAddress = dmpResource.ResourceHyperlinkAddress;
                resource.HyperlinkSubAddress = dmpResource.ResourceHyperlinkSubAddress;
                resource.Initials = dmpResource.ResourceInitials;
                resource.MaterialLabel = dmpResource.ResourceMaterialLabel;
                // Notes are carried in two forms: plain text from ResourceNotesString and rich
                // text from the RTF member of the ResourceNotes wrapper, which therefore must not
                // be null.
                resource.Notes = dmpResource.ResourceNotesString;
                resource.NotesRTF = dmpResource.ResourceNotes.RTF;
                resource.ProjectName = dmpResource.ResourceProjectName;
                resource.WindowsUserAccount = dmpResource.ResourceWindowsUserAccount;

                // From here on, most source properties are wrapper objects, and only their inner
                // value (cost accrual type, duration or date) is copied across, not the wrapper
                // itself.
                resource.AccrueAt = dmpResource.ResourceAccrueAt.CostAccrualType;
                resource.ActualWork = dmpResource.ResourceActualWork.Duration;
                resource.ActualOvertimeWork = dmpResource.ResourceActualOvertimeWork.Duration;
                resource.BaselineWork = dmpResource.ResourceBaselineWork.Duration;
                resource.OvertimeWork = dmpResource.ResourceOvertimeWork.Duration;
                resource.RegularWork = dmpResource.ResourceRegularWork.Duration;
                resource.RemainingWork = dmpResource.ResourceRemainingWork.Duration;
                resource.Work = dmpResource.ResourceWork.Duration;
                resource.WorkVariance = dmpResource.ResourceWorkVariance.Duration;

                resource.AvailableFrom = dmpResource.ResourceAvailableFrom.Date;
                resource.AvailableTo = dmpResource.ResourceAvailableTo.Date;
                // Looks up whatever converter is registered for DMPResourceRate; both rates below
                // depend on it returning Rate, otherwise OvertimeRate and StandardRate are left
                // unassigned by this method.
                System.ComponentModel.TypeConverter convert = System.ComponentModel.TypeDescriptor.GetConverter(typeof(DashBoard.DMPResourceRate));
                if (convert != null &&
                    convert.CanConvertTo(typeof(LiveProjectRemoteClientLibrary.Rate)))
                {
                    // The two-argument ConvertTo overload supplies a null context and the current
                    // culture; the cast assumes the rate converter returns a Rate instance.
                    resource.OvertimeRate = (LiveProjectRemoteClientLibrary.Rate)convert.ConvertTo(dmpResource.ResourceOvertimeRate, typeof(LiveProjectRemoteClientLibrary.Rate));
                }

                if (convert != null &&
                    convert.CanConvertTo(typeof(LiveProjectRemoteClientLibrary.Rate)))
                {
                    resource.StandardRate = (LiveProjectRemoteClientLibrary.Rate)convert.ConvertTo(dmpResource.ResourceStandardRate, typeof(LiveProjectRemoteClientLibrary.Rate));
                }

                // The list is created before the converter check, so TaskAssignments is an empty
                // list rather than null when no usable assignment converter is found or the
                // resource has no assignments.
                resource.TaskAssignments = new List<LiveProjectRemoteClientLibrary.Assignment>();
                // The same variable is reused for the assignment converter; the rate assignments
                // above are already complete, so replacing it here affects nothing earlier.
                convert = System.ComponentModel.TypeDescriptor.GetConverter(typeof(DashBoard.DMPAssignment));
                if (convert != null &&
                    convert.CanConvertTo(typeof(LiveProjectRemoteClientLibrary.Assignment)))
                {
                    // Each element is cast to DMPAssignment by the foreach, and assignments are
                    // added in the order the source collection yields them.
                    foreach (DMPAssignment dmpAssignment in dmpResource.TaskResourceAssignments)
                    {
                        resource.TaskAssignments.Add(
                            (LiveProjectRemoteClientLibrary.Assignment)convert.ConvertTo(dmpAssignment, typeof(LiveProjectRemoteClientLibrary.Assignment)));
                    }
                }

                // The resource type is also stored in a wrapper, so only its inner ResourceType
                // value is copied.
                resource.ResourceType = dmpResource.ResourceType.ResourceType;

                // The numbered custom fields are copied in matching pairs: ten costs, twenty
                // texts, twenty flags, ten durations, ten dates, twenty numbers, ten starts and
                // ten finishes. A field added to either side must be added here as well, or it
                // will silently keep its default.
                resource.Cost1 = dmpResource.ResourceCost1;
                resource.Cost2 = dmpResource.ResourceCost2;
                resource.Cost3 = dmpResource.ResourceCost3;
                resource.Cost4 = dmpResource.ResourceCost4;
                resource.Cost5 = dmpResource.ResourceCost5;
                resource.Cost6 = dmpResource.ResourceCost6;
                resource.Cost7 = dmpResource.ResourceCost7;
                resource.Cost8 = dmpResource.ResourceCost8;
                resource.Cost9 = dmpResource.ResourceCost9;
                resource.Cost10 = dmpResource.ResourceCost10;

                resource.Text1 = dmpResource.ResourceText1;
                resource.Text2 = dmpResource.ResourceText2;
                resource.Text3 = dmpResource.ResourceText3;
                resource.Text4 = dmpResource.ResourceText4;
                resource.Text5 = dmpResource.ResourceText5;
                resource.Text6 = dmpResource.ResourceText6;
                resource.Text7 = dmpResource.ResourceText7;
                resource.Text8 = dmpResource.ResourceText8;
                resource.Text9 = dmpResource.ResourceText9;
                resource.Text10 = dmpResource.ResourceText10;
                resource.Text11 = dmpResource.ResourceText11;
                resource.Text12 = dmpResource.ResourceText12;
                resource.Text13 = dmpResource.ResourceText13;
                resource.Text14 = dmpResource.ResourceText14;
                resource.Text15 = dmpResource.ResourceText15;
                resource.Text16 = dmpResource.ResourceText16;
                resource.Text17 = dmpResource.ResourceText17;
                resource.Text18 = dmpResource.ResourceText18;
                resource.Text19 = dmpResource.ResourceText19;
                resource.Text20 = dmpResource.ResourceText20;

                resource.Flag1 = dmpResource.ResourceFlag1;
                resource.Flag2 = dmpResource.ResourceFlag2;
                resource.Flag3 = dmpResource.ResourceFlag3;
                resource.Flag4 = dmpResource.ResourceFlag4;
                resource.Flag5 = dmpResource.ResourceFlag5;
                resource.Flag6 = dmpResource.ResourceFlag6;
                resource.Flag7 = dmpResource.ResourceFlag7;
                resource.Flag8 = dmpResource.ResourceFlag8;
                resource.Flag9 = dmpResource.ResourceFlag9;
                resource.Flag10 = dmpResource.ResourceFlag10;
                resource.Flag11 = dmpResource.ResourceFlag11;
                resource.Flag12 = dmpResource.ResourceFlag12;
                resource.Flag13 = dmpResource.ResourceFlag13;
                resource.Flag14 = dmpResource.ResourceFlag14;
                resource.Flag15 = dmpResource.ResourceFlag15;
                resource.Flag16 = dmpResource.ResourceFlag16;
                resource.Flag17 = dmpResource.ResourceFlag17;
                resource.Flag18 = dmpResource.ResourceFlag18;
                resource.Flag19 = dmpResource.ResourceFlag19;
                resource.Flag20 = dmpResource.ResourceFlag20;

                // Custom durations, like the work values above, take the Duration member of each
                // wrapper, so every wrapper must be non-null.
                resource.Duration1 = dmpResource.ResourceDuration1.Duration;
                resource.Duration2 = dmpResource.ResourceDuration2.Duration;
                resource.Duration3 = dmpResource.ResourceDuration3.Duration;
                resource.Duration4 = dmpResource.ResourceDuration4.Duration;
                resource.Duration5 = dmpResource.ResourceDuration5.Duration;
                resource.Duration6 = dmpResource.ResourceDuration6.Duration;
                resource.Duration7 = dmpResource.ResourceDuration7.Duration;
                resource.Duration8 = dmpResource.ResourceDuration8.Duration;
                resource.Duration9 = dmpResource.ResourceDuration9.Duration;
                resource.Duration10 = dmpResource.ResourceDuration10.Duration;

                // Custom dates, starts and finishes each take the Date member of their wrapper, in
                // the same way as AvailableFrom and AvailableTo.
                resource.Date1 = dmpResource.ResourceDate1.Date;
                resource.Date2 = dmpResource.ResourceDate2.Date;
                resource.Date3 = dmpResource.ResourceDate3.Date;
                resource.Date4 = dmpResource.ResourceDate4.Date;
                resource.Date5 = dmpResource.ResourceDate5.Date;
                resource.Date6 = dmpResource.ResourceDate6.Date;
                resource.Date7 = dmpResource.ResourceDate7.Date;
                resource.Date8 = dmpResource.ResourceDate8.Date;
                resource.Date9 = dmpResource.ResourceDate9.Date;
                resource.Date10 = dmpResource.ResourceDate10.Date;

                resource.Number1 = dmpResource.ResourceNumber1;
                resource.Number2 = dmpResource.ResourceNumber2;
                resource.Number3 = dmpResource.ResourceNumber3;
                resource.Number4 = dmpResource.ResourceNumber4;
                resource.Number5 = dmpResource.ResourceNumber5;
                resource.Number6 = dmpResource.ResourceNumber6;
                resource.Number7 = dmpResource.ResourceNumber7;
                resource.Number8 = dmpResource.ResourceNumber8;
                resource.Number9 = dmpResource.ResourceNumber9;
                resource.Number10 = dmpResource.ResourceNumber10;
                resource.Number11 = dmpResource.ResourceNumber11;
                resource.Number12 = dmpResource.ResourceNumber12;
                resource.Number13 = dmpResource.ResourceNumber13;
                resource.Number14 = dmpResource.ResourceNumber14;
                resource.Number15 = dmpResource.ResourceNumber15;
                resource.Number16 = dmpResource.ResourceNumber16;
                resource.Number17 = dmpResource.ResourceNumber17;
                resource.Number18 = dmpResource.ResourceNumber18;
                resource.Number19 = dmpResource.ResourceNumber19;
                resource.Number20 = dmpResource.ResourceNumber20;

                resource.Start1 = dmpResource.ResourceStart1.Date;
                resource.Start2 = dmpResource.ResourceStart2.Date;
                resource.Start3 = dmpResource.ResourceStart3.Date;
                resource.Start4 = dmpResource.ResourceStart4.Date;
                resource.Start5 = dmpResource.ResourceStart5.Date;
                resource.Start6 = dmpResource.ResourceStart6.Date;
                resource.Start7 = dmpResource.ResourceStart7.Date;
                resource.Start8 = dmpResource.ResourceStart8.Date;
                resource.Start9 = dmpResource.ResourceStart9.Date;
                resource.Start10 = dmpResource.ResourceStart10.Date;

                resource.Finish1 = dmpResource.ResourceFinish1.Date;
                resource.Finish2 = dmpResource.ResourceFinish2.Date;
                resource.Finish3 = dmpResource.ResourceFinish3.Date;
                resource.Finish4 = dmpResource.ResourceFinish4.Date;
                resource.Finish5 = dmpResource.ResourceFinish5.Date;
                resource.Finish6 = dmpResource.ResourceFinish6.Date;
                resource.Finish7 = dmpResource.ResourceFinish7.Date;
                resource.Finish8 = dmpResource.ResourceFinish8.Date;
                resource.Finish9 = dmpResource.ResourceFinish9.Date;
                resource.Finish10 = dmpResource.ResourceFinish10.Date;

                // Only the fully populated Resource leaves this branch; no partial object is
                // returned if a property read throws part way through.
                return resource;
            }

            // The base converter turns a value into a string with ToString and throws
            // NotSupportedException for any other destination it cannot handle.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Returning false tells designers and property grids that this type offers no fixed
            // list of standard values to choose from.
            return false;
        }
    }
}
