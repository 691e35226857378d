using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ObraRo;
using MelnoTia.LiveProject.UI;

namespace DashBoard
{
    /// <summary>
    /// Contains information about a resource from a project
    /// </summary>
    [TypeConverter(typeof(DMPResourceTypeConverter))]
    public class DMPResource : DMBase
    {
        #region String2Object

        /// <summary>
        /// converts a string to a virtual Object
        /// used for the virtual row property editor
        /// </summary>
        /// <param name="DMP"></param>
        /// <param name="original"></param>
        /// <param name="propertyName"></param>
        /// <param name="target_type"></param>
        /// <param name="OptionalSource"></param>
        /// <returns></returns>
        public static object String2DMPResourceObject(DataManagerProject DMP, string original, string propertyName, Type target_type, object OptionalSource)
        {
            // Durations are parsed with the project as context, so units such as days use that
            // project's settings. The result is a DMPDuration, which the cast requires.
            if (target_type == typeof(DMPDuration))
            {
                // The cast is a reference conversion, so d is the same object the converter
                // returned. The Work flag set below is therefore set on the value handed back to
                // the caller.
                DMPDuration d = (DMPDuration)CommonFunctions.String2Object(original, target_type, DMP);

                // Work properties must yield a duration marked as work, otherwise the same text
                // would be read and shown as elapsed duration.
                if (propertyName != null && IsWorkProperty(propertyName))
                {
                    // make sure the underlying DMPDuration object is a work duration type
                    d.Work = true;                    
                }
                // When propertyName is null or names a field that IsWorkProperty does not list,
                // such as ResourceDuration3, the duration comes back with whatever Work flag the
                // converter gave it. This method only ever sets the flag and never clears it.
                return d;
            }
            else if (target_type == typeof(DMPDateTime) || target_type == typeof(DMPResourceRate))
            {
                // Dates and rates are parsed against the project. All other types use the caller's
                // OptionalSource instead.
                return CommonFunctions.String2Object(original, target_type, DMP);
            }
            else
                return CommonFunctions.String2Object(original, target_type, OptionalSource);
        }

        /// <summary>
        /// Returns true if the propertyName is for a Work field
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        private static bool IsWorkProperty(string propertyName)
        {
            // Null or empty names are never work properties. StartsWith matches the plain baseline
            // work name as well as its numbered forms 1 to 10.
            if (false == string.IsNullOrEmpty(propertyName)
                &&
                (propertyName == "ResourceWork"
                || propertyName == "ResourceRegularWork"
                || propertyName == "ResourceActualWork"
                || propertyName == "ResourceActualOvertimeWork"
                || propertyName == "ResourceWorkVariance"
                || propertyName == "ResourceRemainingWork"
                || propertyName.StartsWith("ResourceBaselineWork")))
            {
                // Example: "ResourceBaselineWork7" and "ResourceBaselineWork" both pass the
                // StartsWith test. "resourcework" fails, because every comparison here is
                // case-sensitive.
                return true;
            }
            // Any name outside the list lands here, including the custom ResourceDuration fields.
            // String2DMPResourceObject then leaves such durations with the flag the converter
            // produced.
            return false;
        }


        #endregion

        #region DMP
        /// <summary>
        /// Assigning the project through this one property re-targets every owned date and
        /// duration. The getter adds nothing to the base value.
        /// </summary>
        public override DataManagerProject DMP
        {
            get
            {
                return base.DMP;
            }
            set
            {
                // Every owned date and duration is pointed at the new project, so formatting and
                // parsing follow that project's settings. Rates, notes and accrual are not updated
                // here.
                base.DMP = value;
                // This list has to stay in step with the field declarations. A date or duration
                // field that is left out here keeps pointing at the old project after the resource
                // is moved. The shown setters never assign null to these fields, which is why only
                // Start and Finish below need a check.
                this.AvailableFrom.DMP = value;
                this.AvailableTo.DMP = value;
                this.Date1.DMP = value;
                this.Date2.DMP = value;
                this.Date3.DMP = value;
                this.Date4.DMP = value;
                this.Date5.DMP = value;
                this.Date6.DMP = value;
                this.Date7.DMP = value;
                this.Date8.DMP = value;
                this.Date9.DMP = value;
                this.Date10.DMP = value;
                // Start and Finish stay null until the ResourceStart and ResourceFinish getters
                // compute them, so they are updated only when present.
                if (this.Start != null)
                {
                    // The field is used here rather than ResourceStart. Reading the property would
                    // run its getter, computing and caching a start from the assignments as a side
                    // effect of changing the project.
                    this.Start.DMP = value;
                }
                this.Start1.DMP = value;
                this.Start2.DMP = value;
                this.Start3.DMP = value;
                this.Start4.DMP = value;
                this.Start5.DMP = value;
                this.Start6.DMP = value;
                this.Start7.DMP = value;
                this.Start8.DMP = value;
                this.Start9.DMP = value;
                this.Start10.DMP = value;
                if (this.Finish != null)
                {
                    this.Finish.DMP = value;
                }
                this.Finish1.DMP = value;
                this.Finish2.DMP = value;
                this.Finish3.DMP = value;
                this.Finish4.DMP = value;
                this.Finish5.DMP = value;
                this.Finish6.DMP = value;
                this.Finish7.DMP = value;
                this.Finish8.DMP = value;
                this.Finish9.DMP = value;
                this.Finish10.DMP = value;
                // Work durations only get their project here, and their Work flag is left as it
                // is. That flag is set by the ResourceXxxWork setters when a value is stored.
                this.ActualOvertimeWork.DMP = value;
                this.ActualWork.DMP = value;
                this.BaselineWork.DMP = value;
                this.BaselineWork1.DMP = value;
                this.BaselineWork2.DMP = value;
                this.BaselineWork3.DMP = value;
                this.BaselineWork4.DMP = value;
                this.BaselineWork5.DMP = value;
                this.BaselineWork6.DMP = value;
                this.BaselineWork7.DMP = value;
                this.BaselineWork8.DMP = value;
                this.BaselineWork9.DMP = value;
                this.BaselineWork10.DMP = value;
                this.OvertimeWork.DMP = value;
                this.RegularWork.DMP = value;
                this.RemainingWork.DMP = value;
                this.Work.DMP = value;
                this.WorkVariance.DMP = value;
                // The custom durations Duration1 to Duration10 are re-targeted as well. No code in
                // this class sets their Work flag, so they keep the flag they were created or
                // converted with.
                this.Duration1.DMP = value;
                this.Duration2.DMP = value;
                this.Duration3.DMP = value;
                this.Duration4.DMP = value;
                this.Duration5.DMP = value;
                this.Duration6.DMP = value;
                this.Duration7.DMP = value;
                this.Duration8.DMP = value;
                this.Duration9.DMP = value;
                this.Duration10.DMP = value;
            }
        }
        #endregion

        #region Clone

        /// <summary>
        /// Clones a base resource node object
        /// All base properties will be copied over.
        /// </summary>
        /// <returns>DMBase cloned assignment</returns>
        public override DMBase Clone()
        {
            // The base clone is followed by fresh copies of each date, duration, rate, note and
            // type. Editing the clone's values then does not change this resource.
            DMPResource clone = (DMPResource)base.Clone();

            // base.Clone supplies the new DMPResource object. From here on, each reference-typed
            // field of the clone is replaced by a new instance that the type's copy constructor
            // builds from this resource's value.
            clone.AccrueAt = new DMPCostAccrual(this.AccrueAt);
            clone.ActualOvertimeWork = new DMPDuration(this.ActualOvertimeWork);
            clone.ActualWork = new DMPDuration(this.ActualWork);
            // Nothing in Clone assigns DMP on the copied dates or durations. Setting the clone's
            // DMP property afterwards re-targets all of them through the DMP setter.
            clone.AvailableFrom = new DMPDateTime(this.AvailableFrom);
            clone.AvailableTo = new DMPDateTime(this.AvailableTo);
            clone.BaselineWork = new DMPDuration(this.BaselineWork);
            clone.BaselineWork1 = new DMPDuration(this.BaselineWork1);
            clone.BaselineWork2 = new DMPDuration(this.BaselineWork2);
            clone.BaselineWork3 = new DMPDuration(this.BaselineWork3);
            clone.BaselineWork4 = new DMPDuration(this.BaselineWork4);
            clone.BaselineWork5 = new DMPDuration(this.BaselineWork5);
            clone.BaselineWork6 = new DMPDuration(this.BaselineWork6);
            clone.BaselineWork7 = new DMPDuration(this.BaselineWork7);
            clone.BaselineWork8 = new DMPDuration(this.BaselineWork8);
            clone.BaselineWork9 = new DMPDuration(this.BaselineWork9);
            clone.BaselineWork10 = new DMPDuration(this.BaselineWork10);
            // The calendar is shared by reference, not copied.
            clone.Calendar = this.Calendar;
            // String.Clone returns the same instance. Strings are immutable, so this is equivalent
            // to assignment.
            clone.Code = (string)this.Code.Clone();
            clone.Date1 = new DMPDateTime(this.Date1);
            clone.Date2 = new DMPDateTime(this.Date2);
            clone.Date3 = new DMPDateTime(this.Date3);
            clone.Date4 = new DMPDateTime(this.Date4);
            clone.Date5 = new DMPDateTime(this.Date5);
            clone.Date6 = new DMPDateTime(this.Date6);
            clone.Date7 = new DMPDateTime(this.Date7);
            clone.Date8 = new DMPDateTime(this.Date8);
            clone.Date9 = new DMPDateTime(this.Date9);
            clone.Date10 = new DMPDateTime(this.Date10);
            clone.Duration1 = new DMPDuration(this.Duration1);
            clone.Duration2 = new DMPDuration(this.Duration2);
            clone.Duration3 = new DMPDuration(this.Duration3);
            clone.Duration4 = new DMPDuration(this.Duration4);
            clone.Duration5 = new DMPDuration(this.Duration5);
            clone.Duration6 = new DMPDuration(this.Duration6);
            clone.Duration7 = new DMPDuration(this.Duration7);
            clone.Duration8 = new DMPDuration(this.Duration8);
            clone.Duration9 = new DMPDuration(this.Duration9);
            clone.Duration10 = new DMPDuration(this.Duration10);
            // The string fields start as String.Empty, and the shown setters never store null in
            // them. These .Clone() calls depend on that, because calling Clone on a null string
            // reference throws NullReferenceException.
            clone.EmailAddress = (string)this.EmailAddress.Clone();
            // Start and Finish are copied only when already computed. Otherwise the clone leaves
            // them to its own lazy getters.
            if (this.Finish != null)
            {
                clone.Finish = new DMPDateTime(this.Finish);
            }
            clone.Finish1 = new DMPDateTime(this.Finish1);
            clone.Finish2 = new DMPDateTime(this.Finish2);
            clone.Finish3 = new DMPDateTime(this.Finish3);
            clone.Finish4 = new DMPDateTime(this.Finish4);
            clone.Finish5 = new DMPDateTime(this.Finish5);
            clone.Finish6 = new DMPDateTime(this.Finish6);
            clone.Finish7 = new DMPDateTime(this.Finish7);
            clone.Finish8 = new DMPDateTime(this.Finish8);
            clone.Finish9 = new DMPDateTime(this.Finish9);
            clone.Finish10 = new DMPDateTime(this.Finish10);
            clone.Group = (string)this.Group.Clone();
            clone.Hyperlink = (string)this.Hyperlink.Clone();
            clone.HyperlinkAddress = (string)this.HyperlinkAddress.Clone();
            clone.HyperlinkSubAddress = (string)this.HyperlinkSubAddress.Clone();
            if (this.Indicators != null)
            {
                clone.Indicators = new GraphicalIndicatorsItem(clone.Indicators);
            }
            clone.Initials = (string)this.Initials.Clone();
            clone.MaterialLabel = (string)this.MaterialLabel.Clone();
            clone.Name = (string)this.Name.Clone();
            clone.Notes = new DMPTaskNote(this.Notes);
            // Rates are copied here even though the DMP setter does not touch them. A clone moved
            // to another project keeps rate objects built from this resource's rates.
            clone.OvertimeRate = new DMPResourceRate(this.OvertimeRate);
            clone.OvertimeWork = new DMPDuration(this.OvertimeWork);
            clone.ProjectFile = (string)this.ProjectFile.Clone();
            clone.ProjectName = (string)this.ProjectName.Clone();
            clone.RegularWork = new DMPDuration(this.RegularWork);
            clone.RemainingWork = new DMPDuration(this.RemainingWork);
            clone.StandardRate = new DMPResourceRate(this.StandardRate);
            if (this.Start != null)
            {
                clone.Start = new DMPDateTime(this.Start);
            }
            // The numbered starts and finishes are copied without a check, because their setters
            // refuse null. Only the computed Start and Finish stay null until their getters run.
            clone.Start1 = new DMPDateTime(this.Start1);
            clone.Start2 = new DMPDateTime(this.Start2);
            clone.Start3 = new DMPDateTime(this.Start3);
            clone.Start4 = new DMPDateTime(this.Start4);
            clone.Start5 = new DMPDateTime(this.Start5);
            clone.Start6 = new DMPDateTime(this.Start6);
            clone.Start7 = new DMPDateTime(this.Start7);
            clone.Start8 = new DMPDateTime(this.Start8);
            clone.Start9 = new DMPDateTime(this.Start9);
            clone.Start10 = new DMPDateTime(this.Start10);
            // The assignment list is cloned as a list. Whether the assignments inside are copied
            // depends on DMPAssignmentSeparatorList.Clone.
            clone.TaskResourceAssignments = (DMPAssignmentSeparatorList)this.TaskResourceAssignments.Clone();
            clone.Text1 = (string)this.Text1.Clone();
            clone.Text2 = (string)this.Text2.Clone();
            clone.Text3 = (string)this.Text3.Clone();
            clone.Text4 = (string)this.Text4.Clone();
            clone.Text5 = (string)this.Text5.Clone();
            clone.Text6 = (string)this.Text6.Clone();
            clone.Text7 = (string)this.Text7.Clone();
            clone.Text8 = (string)this.Text8.Clone();
            clone.Text9 = (string)this.Text9.Clone();
            clone.Text10 = (string)this.Text10.Clone();
            clone.Text11 = (string)this.Text11.Clone();
            clone.Text12 = (string)this.Text12.Clone();
            clone.Text13 = (string)this.Text13.Clone();
            clone.Text14 = (string)this.Text14.Clone();
            clone.Text15 = (string)this.Text15.Clone();
            clone.Text16 = (string)this.Text16.Clone();
            clone.Text17 = (string)this.Text17.Clone();
            clone.Text18 = (string)this.Text18.Clone();
            clone.Text19 = (string)this.Text19.Clone();
            clone.Text20 = (string)this.Text20.Clone();
            clone.Text21 = (string)this.Text21.Clone();
            clone.Text22 = (string)this.Text22.Clone();
            clone.Text23 = (string)this.Text23.Clone();
            clone.Text24 = (string)this.Text24.Clone();
            clone.Text25 = (string)this.Text25.Clone();
            clone.Text26 = (string)this.Text26.Clone();
            clone.Text27 = (string)this.Text27.Clone();
            clone.Text28 = (string)this.Text28.Clone();
            clone.Text29 = (string)this.Text29.Clone();
            clone.Text30 = (string)this.Text30.Clone();
            // The resource type is copied, so UpdateWork and the overallocation code read the
            // clone's type as it was at the time of cloning.
            clone.Type = new DMPResourceType(this.Type);
            clone.WindowsUserAccount = (string)this.WindowsUserAccount.Clone();
            clone.Work = new DMPDuration(this.Work);
            clone.WorkVariance = new DMPDuration(this.WorkVariance);

            // Value-typed fields are not assigned here: the costs, flags, numbers, IDs, MaxUnits,
            // PeakUnits and OverAllocated. They keep whatever base.Clone produced, and as value
            // types they cannot share state with this resource.
            return clone;
        }

        #endregion

        #region Behaviors

        #region Structure

        /// <summary>
        /// Returns the indicators for this resource
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("Indicators"), Description("Indicators for this resource."), VisibleGantt("ResourceIndicators", "Indicators")]
        public GraphicalIndicatorsItem ResourceIndicators
        {
            // The getter reads ResourceOverAllocated only while the field is null, so
            // UpdateOverallocation has to run before the first read for the overallocation icon to
            // appear. Otherwise the field must be cleared afterwards to trigger a rebuild.
            get
            {
                // Indicators are built once on first read and then reused, so they reflect
                // overallocation, notes and hyperlink at the time of that read. Setting the field
                // back to null is what makes the next read rebuild them.
                if (this.Indicators == null)
                {
                    // The new item is stored in the field before it is filled. Indicators and
                    // this.Indicators in the lines below therefore name the same object.
                    this.Indicators = new GraphicalIndicatorsItem();

                    // sep holds two line breaks and is appended ahead of the hyperlink sentence.
                    string sep = Environment.NewLine + Environment.NewLine;
                    StringBuilder sb = new StringBuilder();
                        
                    // Overallocation adds both an icon and a tooltip line asking for levelling.
                    if (this.ResourceOverAllocated)
                    {
                        // Icons are added in the order overallocated, notes, hyperlink, and that
                        // is the order in which they sit in the item's Indicators list.
                        Indicators.Indicators.Add(Properties.Resources.overallocated);
                        if (sb.Length > 0)
                        {
                            sb.Append(Environment.NewLine + Environment.NewLine);
                        }
                        sb.Append("This resource is overallocated and should be leveled.");
                    }
                    // Notes add only an icon, with no text in the description.
                    if (false == string.IsNullOrEmpty(this.ResourceNotes.Text))
                    {
                        // ResourceNotes honours a pending selected note. With selected values
                        // shown, the notes icon therefore follows the selection rather than the
                        // stored note, but only for the read that builds the item.
                        Indicators.Indicators.Add(Properties.Resources.notes);
                    }
                    if (false == string.IsNullOrEmpty(this.GetHyperlink()))
                    {
                        // A hyperlink makes the indicator clickable. The handler is attached once,
                        // because this block runs only while Indicators is null.
                        Indicators.IsLink = true;
                        Indicators.Indicators.Add(Properties.Resources.hyperlink);
                        sb.Append(sep);
                        // The link named in the description is computed by GetHyperlink at build
                        // time. The click handler calls GetHyperlink again, so the two can differ
                        // if the hyperlink fields change in between.
                        sb.Append("This resource contains a hyperlink to " + "'" +  this.GetHyperlink() + "'");
                        this.Indicators.LinkActivatedEvent += new EventHandler(Indicators_LinkActivatedEvent);
                    }

                    // The combined text becomes the indicator's tooltip description.
                    this.Indicators.Description = sb.ToString();
                }
                return this.Indicators;
            }
        }

        /// <summary>
        /// Event fired when you click the indicator for this task's link.
        /// </summary>
        private void Indicators_LinkActivatedEvent(object sender, EventArgs e)
        {
            // The link is read at click time, so later edits to the hyperlink fields are honoured
            // even though the indicator is cached.
            string url = GetHyperlink();
            // Confirmation is asked only while the ShowLaunchBrowserNote setting is on. Ticking
            // the box in the dialog turns it off for later clicks.
            if (Properties.Settings.Default.ShowLaunchBrowserNote)
            {
                // The using statement disposes the dialog when the block ends, on the OK path and
                // on the cancel path alike.
                using (MessageCheckBox dialog = new MessageCheckBox())
                {
                    dialog.Icon = ApplicationIcons.favicon;
                    dialog.MessageBoxTitle = MelnoTia.LiveProject.Localization.strings.ApplicationName;
                    // The localized question is formatted with the url, so the prompt names the
                    // exact string that is launched on OK.
                    dialog.Message = string.Format(MelnoTia.LiveProject.Localization.strings.questionWishToLaunchUrl, url);
                    DialogResult result = dialog.ShowDialog();

                    // The checkbox is read after ShowDialog returns, and the setting is changed in
                    // memory only. This method does not call Settings.Save.
                    Properties.Settings.Default.ShowLaunchBrowserNote = !dialog.IsChecked;
                

                    // The browser is launched only on OK. Cancelling still records the checkbox
                    // choice.
                    if (result == DialogResult.OK)
                    {
                        // The url is passed on exactly as it was shown in the prompt.
                        ProcessServices.LaunchProcessInSeperateThread(url);
                    }
                }
            }
            else
            {
                ProcessServices.LaunchProcessInSeperateThread(url);
            }
        }
        #endregion

        #region SetProperty(string propertyName, object value)
        /// <summary>
        /// This overload resolves the name and delegates, so every conversion and snapping rule
        /// lives in the PropertyInfo overload. A null name makes Type.GetProperty throw
        /// ArgumentNullException, and this overload has no try block to catch it.
        /// </summary>
        public override bool SetProperty(string propertyName, object value)
        {
            // The lookup is by exact public property name on the runtime type. An unknown name
            // returns false without touching any field.
            PropertyInfo property = GetType().GetProperty(propertyName);
            if (property == null)
                return false;
            // The result is whatever the PropertyInfo overload returns. That is false for
            // unparsable duration text or any exception, true for notes text, and otherwise the
            // base setter's answer.
            return SetProperty(property, value);
        }
        #endregion

        #region SetProperty(PropertyInfo pi, ojbect value)
        /// <summary>
        /// The steps run in a fixed order: null text becomes empty, valid custom dates are snapped,
        /// values of a different runtime type are converted, and the result goes to
        /// base.SetProperty. Because snapping comes first, a DateTime is snapped even for a
        /// DMPDateTime property. The base class then receives that snapped DateTime, since no
        /// conversion branch handles DateTime.
        /// </summary>
        public override bool SetProperty(PropertyInfo propertyInfo, object value)
        {
            // The try block also covers the first access to propertyInfo. A null propertyInfo
            // therefore ends as false through the catch instead of escaping as an exception.
            try
            {
                // Check for prop that really need to be strings (like comments) and can't be null
                // Empty string should be an acceptable value
                if (propertyInfo.PropertyType == typeof(string) && value == null)
                {
                    // Only string properties get this replacement. A null for a date, duration,
                    // note or rate property stays null, skips the conversion block below and
                    // reaches the base setter unchanged.
                    value = string.Empty;
                }

                // newValue carries any converted value. When no conversion applies it remains the
                // caller's object.
                object newValue = value;

                // snap dates that require a time to add
                if ((value is DateTime && DMPDateTime.IsValid((DateTime)value))
                    ||
                     (value is DMPDateTime && DMPDateTime.IsValid((DMPDateTime)value))
                    )
                {
                    // Custom start and date fields drop their time of day and take the project's
                    // default start of day.
                    if ((propertyInfo.Name == "ResourceStart1")
                        || (propertyInfo.Name == "ResourceStart2")
                        || (propertyInfo.Name == "ResourceStart3")
                        || (propertyInfo.Name == "ResourceStart4")
                        || (propertyInfo.Name == "ResourceStart5")
                        || (propertyInfo.Name == "ResourceStart6")
                        || (propertyInfo.Name == "ResourceStart7")
                        || (propertyInfo.Name == "ResourceStart8")
                        || (propertyInfo.Name == "ResourceStart9")
                        || (propertyInfo.Name == "ResourceStart10")
                        || (propertyInfo.Name == "ResourceDate1")
                        || (propertyInfo.Name == "ResourceDate2")
                        || (propertyInfo.Name == "ResourceDate3")
                        || (propertyInfo.Name == "ResourceDate4")
                        || (propertyInfo.Name == "ResourceDate5")
                        || (propertyInfo.Name == "ResourceDate6")
                        || (propertyInfo.Name == "ResourceDate7")
                        || (propertyInfo.Name == "ResourceDate8")
                        || (propertyInfo.Name == "ResourceDate9")
                        || (propertyInfo.Name == "ResourceDate10")
                        )
                    {
                        // A DateTime is a value type, so the snapped copy replaces newValue.
                        if (value is DateTime)
                        {
                            // The DateTime branch builds a new value. The DMPDateTime branch
                            // instead changes the object passed in, so the caller's instance is
                            // snapped too, and newValue, which refers to it, carries the result.
                            // Dates that fail DMPDateTime.IsValid never reach this block and keep
                            // their stored time.
                            DateTime dt = (DateTime)value;
                            // Example: 15:40 on some day becomes midnight of that day plus the
                            // project's default start of day, such as 08:00 if that is the
                            // setting. DMP must be set for this call; if it is not, the call
                            // throws and the catch turns the set into false.
                            newValue = dt.Date + DMP.GetDefaultStartOfDay();
                        }
                        else
                        {
                            ((DMPDateTime)value).Date = ((DMPDateTime)value).Date.Date + DMP.GetDefaultStartOfDay();
                        }
                    }
                    else if ((propertyInfo.Name == "ResourceFinish1")
                        || (propertyInfo.Name == "ResourceFinish2")
                        || (propertyInfo.Name == "ResourceFinish3")
                        || (propertyInfo.Name == "ResourceFinish4")
                        || (propertyInfo.Name == "ResourceFinish5")
                        || (propertyInfo.Name == "ResourceFinish6")
                        || (propertyInfo.Name == "ResourceFinish7")
                        || (propertyInfo.Name == "ResourceFinish8")
                        || (propertyInfo.Name == "ResourceFinish9")
                        || (propertyInfo.Name == "ResourceFinish10")
                        )
                    {
                        // Only the numbered finish fields are snapped to the end of the day.
                        // ResourceFinish and ResourceAvailableTo are in neither name list and keep
                        // the time they are given.
                        if (value is DateTime)
                        {
                            DateTime dt = (DateTime)value;
                            // Example: 09:15 on a day becomes that same day at the project's
                            // default end of day, such as 17:00 if that is the setting.
                            newValue = dt.Date + DMP.GetDefaultEndOfDay();
                        }
                        else
                        {
                            ((DMPDateTime)value).Date = ((DMPDateTime)value).Date.Date + DMP.GetDefaultEndOfDay();
                        }
                    }
                }

                // Conversion runs only when the runtime type differs from the property type. Null
                // values skip it and go straight to the base setter.
                if (value != null && value.GetType() != propertyInfo.PropertyType)
                {
                    // Only three target types are converted here. Any other mismatch, such as a
                    // boxed int for a double property or a DateTime for a DMPDateTime property,
                    // goes to base.SetProperty as it is.
                    if (propertyInfo.PropertyType == typeof(DMPDuration))
                    {
                        // A number is read as days and converted using the project's minutes per
                        // day. Example: 1.5 with 480 minutes per day gives a 720-minute duration.
                        if (value is double)
                        {
                            // Only a boxed double takes this path. A boxed int or decimal for a
                            // duration property is passed to the base setter unconverted.
                            newValue = DMPDuration.FromDays((double)value, DMP.GetMinutesPerDay());
                        }
                        else if (value is string)
                        {
                            // Text that does not parse as a duration rejects the whole set, and
                            // the method returns false instead of storing a default.
                            newValue = DMPDuration.FromStringNullOnInvalid((string)value, DMP);
                            if (newValue == null)
                                return false;
                        }
                    }
                    else if (propertyInfo.PropertyType == typeof(DMPTaskNote))
                    {
                        // Text for the notes becomes the added text on a copy of the current note,
                        // so the original text is kept for change comparison. This branch returns
                        // true directly and never reaches base.SetProperty.
                        if (value is string)
                        {
                            // The copy starts from ResourceNotes, which is the pending selected
                            // note while selected values are shown. The added text is then layered
                            // on that selection rather than on the stored note.
                            DMPTaskNote note = new DMPTaskNote(this.ResourceNotes);
                            note.AddedText = (string)value;
                            this.ResourceNotes = note;
                            return true;
                        }
                    }
                    else if (propertyInfo.PropertyType == typeof(bool) && value is string)
                    {
                        // Boolean fields accept the yes/no text handled by the shared converter.
                        newValue = yesNoTypeConverter.ConvertFromString((string) value);
                    }
                }
                // Every other case, including values already of the property's type, is handled by
                // the base implementation.
                return base.SetProperty(propertyInfo, newValue);
            }
            catch (Exception)
            {
                // Any exception during conversion or assignment is reported as a false result
                // instead of being propagated.
                return false;
            }
        }
        #endregion
        #endregion

        #region Changeable Properties
        /// <summary>
        /// The name is keyed in the change list as "ResourceName", the first entry of
        /// EditableProperties. ToString reads the Name field and ignores pending selections, while
        /// GetName and ResourceNameBranch read this property and do honour them.
        /// </summary>
        [DisplayName("Resource Name")]
        [ProjectField(true, true)]
        public string ResourceName
        {
            get 
            {
                // This is the pattern used by every changeable property. While selected values are
                // shown and changes are pending, the chosen pending value wins over the stored
                // one. A null selection falls back to the stored field.
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    // The literal key must equal the property name. With any other text, pending
                    // values for this field would never be found, and the stored name would always
                    // be shown.
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceName");
                    if (selected != null)
                    {
                        // A pending value that is not a string makes this cast throw
                        // InvalidCastException. The change list is expected to hold strings under
                        // this key, as for the Text and hyperlink properties.
                        return (string)selected;
                    }
                }
                return this.Name;
            }
            set
            {
                // Null is ignored rather than stored, so the name is never null through this
                // setter. The other string properties follow the same rule.
                if (value != null)
                {
                    this.Name = value;
                }
            }
        }

        /// <summary>
        /// Notes are kept as a DMPTaskNote that holds original and added text. SetProperty turns
        /// incoming text into added text on a copy of the note. The change descriptors report
        /// OriginalText and AddedText for this property instead of the note object.
        /// </summary>
        [DisplayName("Notes")]
        [ProjectField(true, true)]
        public DMPTaskNote ResourceNotes
        {
            get
            {
                // A selected note is returned as is. It must be a DMPTaskNote or the cast throws.
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNotes");
                    if (selected != null)
                    {
                        return (DMPTaskNote)selected;
                    }
                }
                return this.Notes;
            }
            set
            {
                // Null notes are refused, so ResourceNotes.Text can be read without a null check
                // through the shown setters.
                if (value != null)
                {
                    this.Notes = value;
                }
            }
        }

        /// <summary>
        /// String representation of the Notes
        /// </summary>
        [ProjectField(false,false)]
        [Description("Notes for this resource"), DisplayName("Notes")]
        public string ResourceNotesString
        {
            // Reads through ResourceNotes, so a selected pending note is shown when selected
            // values are on.
            get{return this.ResourceNotes.Text;}
        }

        /// <summary>
        /// Returns true if the resource has notes
        /// </summary>
        public bool HasNotes
        {
            // True for any non-empty note text, including text made only of spaces.
            get { return false == string.IsNullOrEmpty(this.ResourceNotesString); }
        }
        
        /// <summary>
        /// The address is stored as plain text with no format check. The setter accepts any
        /// non-null string, including the empty string.
        /// </summary>
        [DisplayName("Email Address")]
        [ProjectField(true, true)]
        public string ResourceEmailAddress
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceEmailAddress");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.EmailAddress;                
            }
            set
            {
                if (value != null)
                {
                    this.EmailAddress = value;                    
                }
            }
        }

        #endregion

        #region Read Only Properties
        
        /// <summary>
        /// Indicates if this is a row for an assignment
        /// </summary>
        [DisplayName("Assignment"), Description("This row is an assignment.")]
        [ProjectField(true, false)]
        public bool ResourceAssignment 
        {
            // A resource row is never an assignment row. Grids that share columns with assignment
            // rows read false here.
            get { return false; }
        }

        /// <summary>
        /// Displays the delay for this assignment
        /// </summary>
        [DisplayName("Assignment Delay"), Description("Delay for this assignment.")]
        [ProjectField(true, true)]
        public DMPDuration ResourceAssignmentDelay
        {
            // Resource rows have no assignment delay. The setter discards values so shared grid
            // columns can write without effect.
            get { return null; }
            set
            {
                // NOT IMPLEMENTED - we don't support setting this.
            }
        }
        /// <summary>
        /// displays the number of units for this assignment
        /// </summary>
        [DisplayName("Assignment Units"), Description("Units of this assignment.")]
        [ProjectField(true, false)]
        public double ResourceAssignmentUnits
        {
            // Resource rows report zero assignment units. Writes are discarded for the same
            // reason.
            get { return 0.0; }
            set
            {
                // NOT IMPLEMENTED - we don't support setting this.
            }
        }
        #endregion

        #region Identification
        /// <summary>
        /// The stored unique ID is used in three places: GetUniqueID for resources that are not
        /// new, the UniqueTaskID slot of change descriptors, and the predecessor match in
        /// GetRecommendedIndex. It starts at 0.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("Unique ID")]
        public int ResourceUniqueID
        { 
            // Unlike GetUniqueID, this returns the stored ID even for new resources.
            get {return this.UniqueID;}
            // Any int is accepted with no range check.
            set {this.UniqueID = value;}
        }
        /// <summary>
        /// This property carries no attributes, unlike its neighbours. GetOriginalUniqueID returns
        /// its value.
        /// </summary>
        public int ResourceOriginalUniqueID
        {
            get { return this.OriginalUniqueID; }
            set { this.OriginalUniqueID = value; }
        }
        /// <summary>
        /// MapFromTaskProperty maps TaskID to this property. "ResourceID" is also the name that
        /// selects the default task-ID ordering in GetSortedTaskResourceAssignments.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("ID")]
        public int ResourceID { get { return this.ID; } set { this.ID = value; } }
        [ProjectField(false, false)]
        [DisplayName("Subproject Unique ID")]
        public int ResourceSubprojectUniqueID
        {
            get { return this.SubprojectUniqueID; }
            set { this.SubprojectUniqueID = value; }
        }

        #endregion

        #region Misc properties
        /// <summary>
        /// Read-only name used where a task name column maps to resources (see
        /// MapFromTaskProperty). It follows the selected value when one is shown.
        /// </summary>
        [ProjectField(false, false)]
        public string ResourceNameBranch { get { return this.ResourceName; } }

        /// <summary>
        /// AvailableFrom has no pending-value lookup and is not in EditableProperties, so reads
        /// always return the stored date.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("Available From")]
        public DMPDateTime ResourceAvailableFrom
        {
            get
            {
                return AvailableFrom;
            }
            set
            {
                // Null is ignored. A new value is pointed at this resource's project, which
                // changes the caller's object.
                if(value != null)
                {
                    this.AvailableFrom = value;
                    // DMP is read at the moment of the set. A later change of the resource's
                    // project re-targets this date through the DMP setter.
                    this.AvailableFrom.DMP = DMP;
                }
            }
        }
        [DisplayName("Available To")]
        [ProjectField(true, false)]
        public DMPDateTime ResourceAvailableTo
        {
            get
            {
                return AvailableTo;
            }
            set
            {
                if (value != null)
                {
                    // Same rule as AvailableFrom: null is ignored and the value is attached to
                    // this project.
                    this.AvailableTo = value;
                    this.AvailableTo.DMP = DMP;
                }
            }
        }

        /// <summary>
        /// Accrual is an editable field keyed as "ResourceAccrueAt". The DMP setter leaves it
        /// alone, and Clone builds a new one with the DMPCostAccrual copy constructor.
        /// </summary>
        [DisplayName("Accrue At")]
        [ProjectField(true, true)]
        public DMPCostAccrual ResourceAccrueAt
        {
            get
            {
                // The selected value must be a DMPCostAccrual or the cast throws.
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceAccrueAt");
                    if (selected != null)
                    {
                        return (DMPCostAccrual)selected;
                    }
                }
                return AccrueAt;
            }
            set
            {
                if(value != null)
                {
                    this.AccrueAt = value;
                }
            }
        }
        /// <summary>
        /// Actual cost is listed in CostFields but not in EditableProperties, and it has no
        /// pending-value lookup. The timephased "ResourceActualCost" value is computed by
        /// GetActualCost over a range and does not read this total.
        /// </summary>
        [DisplayName("Actual Cost")]
        [ProjectField(true, false)]
        public double ResourceActualCost
        {
            get
            {
                return this.ActualCost;
            }
            set
            {
                this.ActualCost = value;
            }
        }

        /// <summary>
        /// A plain stored total listed in CostFields, with no checks and no pending lookup.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("Actual Overtime Cost")]
        public double ResourceActualOvertimeCost
        {
            get
            {
                return this.ActualOvertimeCost;
            }
            set
            {
                this.ActualOvertimeCost = value;
            }
        }

        /// <summary>
        /// Actual overtime work has no pending lookup. IsWorkProperty lists
        /// "ResourceActualOvertimeWork", so String2DMPResourceObject flags text converted for it as
        /// work.
        /// </summary>
        [DisplayName("Actual Overtime Work")]
        [ProjectField(true, false)]
        public DMPDuration ResourceActualOvertimeWork
        {
            get
            {
                return this.ActualOvertimeWork;
            }
            set
            {
                if (value != null)
                {
                    this.ActualOvertimeWork = value;
                    // Values stored in work fields are marked as work and attached to this
                    // project. This changes the object passed in, not a copy. Null is ignored. The
                    // same holds for every work duration setter below.
                    this.ActualOvertimeWork.Work = true;
                    this.ActualOvertimeWork.DMP = DMP;
                }
            }
        }

        /// <summary>
        /// UpdateWork writes the summed actual minutes through this setter. GetCompletedWork and
        /// ResourcePercentWorkComplete read the field directly, and a zero value makes both return
        /// 0.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("Actual Work")]
        public DMPDuration ResourceActualWork
        {
            get
            {
                return this.ActualWork;
            }
            set
            {
                if (value != null)
                {
                    this.ActualWork = value;
                    this.ActualWork.Work = true;
                    this.ActualWork.DMP = DMP;
                }
            }
        }
        /// <summary>
        /// The unnumbered baseline cost has a pending lookup keyed "ResourceBaselineCost" and is
        /// listed in CostFields. Of the baseline costs, only the numbered ones appear in
        /// EditableProperties.
        /// </summary>
        [DisplayName("Baseline Cost")]
        [ProjectField(true, true)]
        public double ResourceBaselineCost
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineCost");
                    if (selected != null)
                    {
                        // Pending values for numeric fields must be boxed doubles. A boxed int or
                        // a string in the change list would make this unboxing cast throw
                        // InvalidCastException. The same holds for every double and int property
                        // with a pending value.
                        return (double)selected;
                    }
                }
                return this.BaselineCost;
            }
            set
            {
                this.BaselineCost = value;
            }
        }
        /// <summary>
        /// IsWorkProperty matches this name as well, so String2DMPResourceObject flags text
        /// converted for it as work.
        /// </summary>
        [DisplayName("Baseline Work")]
        [ProjectField(true, true)]
        public DMPDuration ResourceBaselineWork
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineWork");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.BaselineWork;
            }
            set
            {
                if (value != null)
                {
                    // Baseline work is always stored as a work duration, whatever flag the
                    // incoming value had.
                    this.BaselineWork = value;
                    this.BaselineWork.Work = true;
                    this.BaselineWork.DMP = DMP;
                }
            }
        }
        /// <summary>
        /// The Baseline1 to Baseline10 cost and work pairs follow the pattern of the unnumbered
        /// pair, each keyed in the change list by its own property name. All twenty names are in
        /// EditableProperties, and the ten costs are also in CostFields.
        /// </summary>
        [DisplayName("Baseline1 Cost")]
        [ProjectField(true, true)]
        public double ResourceBaselineCost1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineCost1");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.BaselineCost1;
            }
            set
            {
                this.BaselineCost1 = value;
            }
        }
        /// <summary>
        /// IsWorkProperty's StartsWith test matches the numbered baseline works. Text converted for
        /// any of them by String2DMPResourceObject is therefore flagged as work.
        /// </summary>
        [DisplayName("Baseline1 Work")]
        [ProjectField(true, true)]
        public DMPDuration ResourceBaselineWork1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineWork1");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.BaselineWork1;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork1 = value;
                    this.BaselineWork1.Work = true;
                    this.BaselineWork1.DMP = DMP;
                }
            }
        }
        [DisplayName("Baseline2 Cost")]
        [ProjectField(true, true)]
        public double ResourceBaselineCost2
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineCost2");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.BaselineCost2;
            }
            set
            {
                this.BaselineCost2 = value;
            }
        }
        [DisplayName("Baseline2 Work")]
        [ProjectField(true, true)]
        public DMPDuration ResourceBaselineWork2
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineWork2");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.BaselineWork2;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork2 = value;
                    this.BaselineWork2.Work = true;
                    this.BaselineWork2.DMP = DMP;
                }
            }
        }
        [DisplayName("Baseline3 Cost")]
        [ProjectField(true, true)]
        public double ResourceBaselineCost3
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineCost3");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.BaselineCost3;
            }
            set
            {
                this.BaselineCost3 = value;
            }
        }
        [DisplayName("Baseline3 Work")]
        [ProjectField(true, true)]
        public DMPDuration ResourceBaselineWork3
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineWork3");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.BaselineWork3;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork3 = value;
                    this.BaselineWork3.Work = true;
                    this.BaselineWork3.DMP = DMP;
                }
            }
        }
        [DisplayName("Baseline4 Cost")]
        [ProjectField(true, true)]
        public double ResourceBaselineCost4
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineCost4");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.BaselineCost4;
            }
            set
            {
                this.BaselineCost4 = value;
            }
        }
        [DisplayName("Baseline4 Work")]
        [ProjectField(true, true)]
        public DMPDuration ResourceBaselineWork4
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineWork4");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.BaselineWork4;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork4 = value;
                    this.BaselineWork4.Work = true;
                    this.BaselineWork4.DMP = DMP;
                }
            }
        }
        [DisplayName("Baseline5 Cost")]
        [ProjectField(true, true)]
        public double ResourceBaselineCost5
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineCost5");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.BaselineCost5;
            }
            set
            {
                this.BaselineCost5 = value;
            }
        }
        [DisplayName("Baseline5 Work")]
        [ProjectField(true, true)]
        public DMPDuration ResourceBaselineWork5
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineWork5");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.BaselineWork5;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork5 = value;
                    this.BaselineWork5.Work = true;
                    this.BaselineWork5.DMP = DMP;
                }
            }
        }
        [DisplayName("Baseline6 Cost")]
        [ProjectField(true, true)]
        public double ResourceBaselineCost6
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineCost6");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.BaselineCost6;
            }
            set
            {
                this.BaselineCost6 = value;
            }
        }
        [DisplayName("Baseline6 Work")]
        [ProjectField(true, true)]
        public DMPDuration ResourceBaselineWork6
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineWork6");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.BaselineWork6;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork6 = value;
                    this.BaselineWork6.Work = true;
                    this.BaselineWork6.DMP = DMP;
                }
            }
        }
        [DisplayName("Baseline7 Cost")]
        [ProjectField(true, true)]
        public double ResourceBaselineCost7
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineCost7");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.BaselineCost7;
            }
            set
            {
                this.BaselineCost7 = value;
            }
        }
        [DisplayName("Baseline7 Work")]
        [ProjectField(true, true)]
        public DMPDuration ResourceBaselineWork7
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineWork7");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.BaselineWork7;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork7 = value;
                    this.BaselineWork7.Work = true;
                    this.BaselineWork7.DMP = DMP;
                }
            }
        }
        [DisplayName("Baseline8 Cost")]
        [ProjectField(true, true)]
        public double ResourceBaselineCost8
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineCost8");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.BaselineCost8;
            }
            set
            {
                this.BaselineCost8 = value;
            }
        }
        [DisplayName("Baseline8 Work")]
        [ProjectField(true, true)]
        public DMPDuration ResourceBaselineWork8
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineWork8");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.BaselineWork8;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork8 = value;
                    this.BaselineWork8.Work = true;
                    this.BaselineWork8.DMP = DMP;
                }
            }
        }
        [DisplayName("Baseline9 Cost")]
        [ProjectField(true, true)]
        public double ResourceBaselineCost9
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineCost9");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.BaselineCost9;
            }
            set
            {
                this.BaselineCost9 = value;
            }
        }
        [DisplayName("Baseline9 Work")]
        [ProjectField(true, true)]
        public DMPDuration ResourceBaselineWork9
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineWork9");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.BaselineWork9;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork9 = value;
                    this.BaselineWork9.Work = true;
                    this.BaselineWork9.DMP = DMP;
                }
            }
        }
        [DisplayName("Baseline10 Cost")]
        [ProjectField(true, true)]
        public double ResourceBaselineCost10
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineCost10");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.BaselineCost10;
            }
            set
            {
                this.BaselineCost10 = value;
            }
        }
        [DisplayName("Baseline10 Work")]
        [ProjectField(true, true)]
        public DMPDuration ResourceBaselineWork10
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceBaselineWork10");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.BaselineWork10;
            }
            set
            {
                if (value != null)
                {
                    this.BaselineWork10 = value;
                    this.BaselineWork10.Work = true;
                    this.BaselineWork10.DMP = DMP;
                }
            }
        }
        /// <summary>
        /// Code is editable and keyed as "ResourceCode". Clone copies it with String.Clone.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Code")]
        public string ResourceCode
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCode");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                // Without a pending selection, the stored code is returned, which is an empty
                // string by default.
                return this.Code;
            }
            set
            {
                if (value != null)
                {
                    this.Code = value;
                }
            }
        }
        /// <summary>
        /// This is the stored total cost, listed in CostFields. The timephased "ResourceCost" value
        /// is computed by GetCost over a range and does not read this field.
        /// </summary>
        [DisplayName("Cost")]
        [ProjectField(true, false)]
        public double ResourceCost
        {
            get
            {
                return this.Cost;
            }
            set
            {
                this.Cost = value;
            }
        }
        /// <summary>
        /// Cost per use is both editable and in CostFields. GetCost in this class sums cost from
        /// assignments and does not read this field.
        /// </summary>
        [DisplayName("Cost Per Use")]
        [ProjectField(true, true)]
        public double ResourceCostPerUse
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCostPerUse");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.CostPerUse;
            }
            set
            {
                this.CostPerUse = value;
            }
        }

        [ProjectField(true, false)]
        [DisplayName("Cost Variance")]
        public double ResourceCostVariance
        {
            get
            {
                return this.CostVariance;
            }
            set
            {
                this.CostVariance = value;
            }
        }

        /// <summary>
        /// Group is free text. The cost and work sums in this class decide grouping through
        /// IsGroupHeader and GroupedItems, not through this text.
        /// </summary>
        [DisplayName("Group")]
        [ProjectField(true, true)]
        public string ResourceGroup
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceGroup");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Group;
            }
            set
            {
                if(value != null)
                {
                    this.Group = value;
                }
            }
        }
        /// <summary>
        /// GetHyperlink falls back to this plain text when ResourceHyperlinkHref is empty. It is
        /// therefore the link opened only when neither an address nor a subaddress is stored.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Hyperlink")]
        public string ResourceHyperlink
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceHyperlink");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Hyperlink;
            }
            set
            {
                if (value != null)
                {
                    this.Hyperlink = value;
                }
            }
        }
        /// <summary>
        /// The address forms the first part of ResourceHyperlinkHref. This getter shows a pending
        /// selection, but the href reads the stored field.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Hyperlink Address")]
        public string ResourceHyperlinkAddress
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceHyperlinkAddress");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.HyperlinkAddress;
            }
            set
            {
                if (value != null)
                {
                    this.HyperlinkAddress = value;
                }
            }
        }
        /// <summary>
        /// A non-empty subaddress makes ResourceHyperlinkHref append '#' and this text, even when
        /// the address is empty. An empty address with subaddress S gives "#S".
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Hyperlink SubAddress")]
        public string ResourceHyperlinkSubAddress
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceHyperlinkSubAddress");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.HyperlinkSubAddress;
            }
            set
            {
                if (value != null)
                {
                    this.HyperlinkSubAddress = value;
                }
            }
        }
        /// <summary>
        /// Href reads the stored fields, not the pending-aware properties. With selected values
        /// shown, the link text can therefore differ from what the address properties display.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("Hyperlink Href")]
        public string ResourceHyperlinkHref
        {
            get
            {
                // With a subaddress, the result is the address, then '#', then the subaddress. An
                // address A with subaddress S gives "A#S". Without a subaddress it is the address
                // alone, which may be empty.
                if (this.HyperlinkSubAddress != null && this.HyperlinkSubAddress.Length > 0)
                {
                    return this.HyperlinkAddress + "#" + this.HyperlinkSubAddress;
                }
                else
                {
                    return this.HyperlinkAddress;
                }
            }
        }
        /// <summary>
        /// Initials have no pending-value lookup and are not in EditableProperties. The setter
        /// stores any non-null string.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("Initials")]
        public string ResourceInitials
        {
            get
            {
                return this.Initials;
            }
            set
            {
                if (value != null)
                {
                    this.Initials = value;
                }
            }
        }

        /// <summary>
        /// The material label is free text keyed "ResourceMaterialLabel". The work methods in this
        /// class decide material through each assignment's IsMaterial, not through this label.
        /// </summary>
        [DisplayName("Material Label")]
        [ProjectField(true, true)]
        public string ResourceMaterialLabel
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceMaterialLabel");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.MaterialLabel;
            }
            set
            {
                if (value != null)
                {
                    this.MaterialLabel = value;
                }
            }
        }
        /// <summary>
        /// Max units are a percentage, with the field defaulting to 100. UpdateOverallocation,
        /// GetOverallocation and GetRemainingAvailability read the MaxUnits field directly, so a
        /// pending value shown by this getter does not change their results.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Max Units")]
        public double ResourceMaxUnits
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceMaxUnits");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.MaxUnits;
            }
            set
            {
                // No range check is made. With 0, GetOverallocation computes zero availability, so
                // any positive planned work counts as excess and its units value becomes positive
                // infinity. GetRemainingAvailability then returns zero.
                this.MaxUnits = value;
            }
        }
        [ProjectField(true, false)]
        [DisplayName("Overtime Cost")]
        public double ResourceOvertimeCost
        {
            get
            {
                return this.OvertimeCost;
            }
            set
            {
                this.OvertimeCost = value;
            }
        }

        /// <summary>
        /// The overtime rate is editable and keyed "ResourceOvertimeRate". The DMP setter does not
        /// re-target it, and its default is a new DMPResourceRate.
        /// </summary>
        [DisplayName("Overtime Rate")]
        [ProjectField(true, true)]
        public DMPResourceRate ResourceOvertimeRate
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceOvertimeRate");
                    if (selected != null)
                    {
                        return (DMPResourceRate)selected;
                    }
                }
                return this.OvertimeRate;
            }
            set
            {
                if (value != null)
                {
                    this.OvertimeRate = value;
                }
            }
        }

        /// <summary>
        /// The setter flags stored values as work. IsWorkProperty does not list this name.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("Overtime Work")]
        public DMPDuration ResourceOvertimeWork
        {
            get
            {
                return this.OvertimeWork;
            }
            set
            {
                if (value != null)
                {
                    this.OvertimeWork = value;
                    this.OvertimeWork.Work = true;
                    this.OvertimeWork.DMP = DMP;
                }
            }
        }

        /// <summary>
        /// UpdateOverallocation overwrites this value once its guard passes. A value stored through
        /// this setter lasts until then.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("Peak Units")]
        public double ResourcePeakUnits
        {
            get
            {
                return this.PeakUnits;
            }
            set
            {
                this.PeakUnits = value;
            }
        }

        /// <summary>
        /// This reads the Work and ActualWork fields and ignores pending selections. Actual work
        /// above total work gives more than 100: 1500 of 1200 minutes gives 125.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("% Work Complete")]
        public double ResourcePercentWorkComplete
        {
            get 
            {
                // With no total work the percentage is 0 instead of a division by zero.
                if (this.Work.TotalMinutes > 0)
                {
                    // Example: 300 actual minutes of 1200 total gives 25. Math.Round uses banker's
                    // rounding by default, so 12.5 gives 12.
                    return Math.Round(((double)this.ActualWork.TotalMinutes / (double)this.Work.TotalMinutes) * 100);
                }
                else
                {
                    return 0;
                }
            }
        }

        [DisplayName("Regular Work")]
        [ProjectField(true, false)]
        public DMPDuration ResourceRegularWork
        {
            get
            {
                return this.RegularWork;
            }
            set
            {
                if (value != null)
                {
                    this.RegularWork = value;
                    this.RegularWork.Work = true;
                    this.RegularWork.DMP = DMP;
                }
            }
        }

        [DisplayName("Remaining Cost")]
        [ProjectField(true, false)]
        public double ResourceRemainingCost
        {
            get
            {
                return this.RemainingCost;
            }
            set
            {
                this.RemainingCost = value;
            }
        }

        [ProjectField(true, false)]
        [DisplayName("Remaining Overtime Cost")]
        public double ResourceRemainingOvertimeCost
        {
            get
            {
                return this.RemainingOvertimeCost;
            }
            set
            {
                this.RemainingOvertimeCost = value;
            }
        }

        /// <summary>
        /// UpdateWork stores total minus actual here. GetResourceColor reads this property and
        /// picks the on-time colour when it is above zero.
        /// </summary>
        [DisplayName("Remaining Work")]
        [ProjectField(true, false)]
        public DMPDuration ResourceRemainingWork
        {
            get
            {
                return this.RemainingWork;
            }
            set
            {
                if (value != null)
                {
                    this.RemainingWork = value;
                    this.RemainingWork.Work = true;
                    this.RemainingWork.DMP = DMP;
                }
            }
        }
        /// <summary>
        /// The standard rate is editable and keyed "ResourceStandardRate". Like the overtime rate,
        /// the DMP setter does not re-target it.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Standard Rate")]
        public DMPResourceRate ResourceStandardRate
        {
            get
            {                
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceStandardRate");
                    if (selected != null)
                    {
                        return (DMPResourceRate)selected;
                    }
                }
                return this.StandardRate;
                
            }
            set
            {
                if (value != null)
                {
                    this.StandardRate = value;
                }
            }
        }

        /// <summary>
        /// UpdateWork, UpdateOverallocation and GetOverallocation all read this property. With
        /// selected values shown, a pending type therefore changes which resources they treat as
        /// work resources.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Type")]
        public DMPResourceType ResourceType
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceType");
                    if (selected != null)
                    {
                        return (DMPResourceType)selected;
                    }
                }
                return this.Type;
            }
            // Null is ignored, so the resource type used by the work and overallocation checks is
            // never null through this setter.
            set
            {
                if (value != null)
                {
                    this.Type = value;
                }
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Windows User Account")]
        public string ResourceWindowsUserAccount
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceWindowsUserAccount");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.WindowsUserAccount;
            }
            set
            {
                if (value != null)
                {
                    this.WindowsUserAccount = value;
                }
            }
        }
    
        /// <summary>
        /// GetPlannedWork reads the Work field and returns 0 at once when it is zero. A resource
        /// with no stored total work therefore reports no planned work, even if its assignments
        /// carry some.
        /// </summary>
        [DisplayName("Work")]
        [ProjectField(true, false)]
        public DMPDuration ResourceWork
        {
            get
            {
                return this.Work;
            }
            set
            {
                if (value != null)
                {
                    this.Work = value;
                    this.Work.Work = true;
                    this.Work.DMP = DMP;
                }
            }
        }

        [ProjectField(true, false)]
        [DisplayName("Work Variance")]
        public DMPDuration ResourceWorkVariance
        {
            get
            {
                return this.WorkVariance;
            }
            set
            {
                if (value != null)
                {
                    this.WorkVariance = value;
                    this.WorkVariance.Work = true;
                    this.WorkVariance.DMP = DMP;
                }
            }
        }
        #endregion

        #region Not Mapped but Important
        /// <summary>
        /// UpdateOverallocation resets the flag to false and sets it true when the peak exceeds
        /// MaxUnits. The indicators and GetResourceColor read it through this property.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("OverAllocated")]
        public bool ResourceOverAllocated
        {
            get{return this.OverAllocated;}
            set{this.OverAllocated = value;}
        }

        /// <summary>
        /// GetActiveCalendar tries this calendar first. Clone gives the copy the same instance.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("Base Calendar")]
        public DMPCalendar ResourceCalendar
        {
            get{return this.Calendar;}
            // Null is accepted here, unlike most setters. It makes GetActiveCalendar fall back to
            // grouped items or the project calendar.
            set{ this.Calendar = value; }
        }

        /// <summary>
        /// This ID is not in EditableProperties, but it does have a pending lookup.
        /// GetRecommendedIndex reads it, so a pending predecessor decides the index while selected
        /// values are shown. A value of 0 means no predecessor there.
        /// </summary>
        [ProjectField(false, true)]
        public int ResourcePreResourceUniqueID
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourcePreResourceUniqueID");
                    if (selected != null)
                    {
                        // A pending value must be a boxed int. A boxed long or double would make
                        // this unboxing cast throw InvalidCastException.
                        return (int)selected;
                    }
                }
                return this.PreResourceUniqueID;
            }
            set
            {
                this.PreResourceUniqueID = value;
            }
        }
        #endregion

        #region Not from project file
        [ProjectField(false, false)]
        public string ResourceProjectFile
        {
            get { return this.ProjectFile; }
            set 
            {
                if (value != null)
                {
                    this.ProjectFile = value;
                }
            }
        }

        /// <summary>
        /// This wraps the ServerResourceID field, which GetResourceID returns.
        /// </summary>
        [ProjectField(false, false)]
        public int ResourceResourceID
        {
            get { return this.ServerResourceID; }
            set { this.ServerResourceID = value; }
        }
        /// <summary>
        /// MapFromTaskProperty maps TaskProjectName to this property.
        /// </summary>
        [ProjectField(true, false)]
        [DisplayName("Project Name")]
        public string ResourceProjectName
        {
            get { return this.ProjectName; }
            set
            {
                if (value != null)
                {
                    this.ProjectName = value;
                }
            }
        }
        /// <summary>
        /// The start is derived from the assignments on first read. IsDuringResource,
        /// GetCompletedWork and GetOverallocation rely on this getter having filled the cached
        /// field.
        /// </summary>
        [DisplayName("Start")]
        [Description("Start of this resource.")]
        [ProjectField(true, false)]
        public DMPDateTime ResourceStart
        {
            get
            {
                // Start is computed once from the earliest valid assignment start and cached.
                // Setting ResourceStart to null forces it to be computed again on the next read.
                if (this.Start == null)
                {
                    // Min starts at the largest DateTime, so the first valid assignment start
                    // found compares lower.
                    DateTime Min = DateTime.MaxValue;

                    List<DMPAssignment> assignments = this.TaskResourceAssignments;
                    foreach (DMPAssignment item in assignments)
                    {
                        // Invalid assignment starts are skipped. DateTime.MaxValue serves as "none
                        // found yet".
                        if (item.AssignmentStart.isValid && item.AssignmentStart.CompareTo(Min) < 0)
                        {
                            // Only the DateTime value is kept. The cached start is therefore a new
                            // object and not one of the assignments' DMPDateTime instances.
                            Min = item.AssignmentStart.Date;
                        }
                    }
                    if (Min < DateTime.MaxValue)
                    {
                        // Example: if one assignment starts at 09:00 on a day and another at 13:00
                        // two days earlier, the earlier one becomes the start.
                        this.Start = new DMPDateTime(Min, this.DMP);
                    }
                    else
                    {
                        // With no valid assignment start, the result is an empty DMPDateTime
                        // attached to the project, never null.
                        this.Start = new DMPDateTime();
                        this.Start.DMP = this.DMP;
                    }
                }
                return this.Start;
            }
            set
            {
                // Unlike the numbered start setters, this one attaches no project and accepts
                // null. A non-null value stays cached until it is cleared.
                this.Start = value;
            }
        }
        [DisplayName("Finish")]
        [Description("Finish of this resource.")]
        [ProjectField(true, false)]
        public DMPDateTime ResourceFinish
        {
            get
            {
                // Finish is computed once from the latest valid assignment finish and cached.
                // Setting ResourceFinish to null forces it to be computed again.
                if (this.Finish == null)
                {
                    // Max starts at the smallest DateTime, so the first valid finish found
                    // compares later.
                    DateTime Max = DateTime.MinValue;

                    List<DMPAssignment> assignments = this.TaskResourceAssignments;
                    foreach (DMPAssignment item in assignments)
                    {
                        if (item.AssignmentFinish.isValid && item.AssignmentFinish.CompareTo(Max) > 0)
                        {
                            // As with the start, only the DateTime value is taken from the
                            // assignment.
                            Max = item.AssignmentFinish.Date;
                        }
                    }
                    // DateTime.MinValue serves as "none found yet". If it survives the loop, an
                    // empty DMPDateTime attached to the project is stored instead.
                    if (Max > DateTime.MinValue)
                    {
                        this.Finish = new DMPDateTime(Max, this.DMP);
                    }
                    else
                    {
                        this.Finish = new DMPDateTime();
                        this.Finish.DMP = this.DMP;
                    }
                }
                return this.Finish;
            }
            set
            {
                // Null is accepted and means "compute again on the next read".
                this.Finish = value;
            }
        }

        /// <summary>
        /// Text1 to Text30 share one shape: a string field that starts empty, a pending lookup
        /// keyed by the property's own name, and a setter that ignores null. All thirty names are
        /// listed in EditableProperties.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Text1")]
        public string ResourceText1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText1");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text1;
            }
            set
            {
                if (value != null)
                {
                    this.Text1 = value;
                }
            }
        }
        [ProjectField(true, true)]
        [DisplayName("Text2")]
        public string ResourceText2
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText2");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text2;
            }
            set
            {
                if (value != null)
                {
                    this.Text2 = value;
                }
            }

        }

        [DisplayName("Text3")]
        [ProjectField(true, true)]
        public string ResourceText3
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText3");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text3;
            }
            set
            {
                if (value != null)
                {
                    this.Text3 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text4")]
        public string ResourceText4
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText4");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text4;
            }
            set
            {
                if (value != null)
                {
                    this.Text4 = value;
                }
            }

        }

        [DisplayName("Text5")]
        [ProjectField(true, true)]
        public string ResourceText5
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText5");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text5;
            }
            set
            {
                if (value != null)
                {
                    this.Text5 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text6")]
        public string ResourceText6
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText6");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text6;
            }
            set
            {
                if (value != null)
                {
                    this.Text6 = value;
                }
            }

        }
        [DisplayName("Text7")]
        [ProjectField(true, true)]
        public string ResourceText7
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText7");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text7;
            }
            set
            {
                if (value != null)
                {
                    this.Text7 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text8")]
        public string ResourceText8
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText8");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text8;
            }
            set
            {
                if (value != null)
                {
                    this.Text8 = value;
                }
            }

        }

        [DisplayName("Text9")]
        [ProjectField(true, true)]
        public string ResourceText9
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText9");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text9;
            }
            set
            {
                if (value != null)
                {
                    this.Text9 = value;
                }
            }

        }

        [DisplayName("Text10")]
        [ProjectField(true, true)]
        public string ResourceText10
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText10");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text10;
            }
            set
            {
                if (value != null)
                {
                    this.Text10 = value;
                }
            }

        }


        [ProjectField(true, true)]
        [DisplayName("Text11")]
        public string ResourceText11
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText11");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text11;
            }
            set
            {
                if (value != null)
                {
                    this.Text11 = value;
                }
            }

        }

        [DisplayName("Text12")]
        [ProjectField(true, true)]
        public string ResourceText12
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText12");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text12;
            }
            set
            {
                if (value != null)
                {
                    this.Text12 = value;
                }
            }

        }

        [DisplayName("Text13")]
        [ProjectField(true, true)]
        public string ResourceText13
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText13");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text13;
            }
            set
            {
                if (value != null)
                {
                    this.Text13 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text14")]
        public string ResourceText14
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText14");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text14;
            }
            set
            {
                if (value != null)
                {
                    this.Text14 = value;
                }
            }

        }
        [DisplayName("Text15")]
        [ProjectField(true, true)]
        public string ResourceText15
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText15");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text15;
            }
            set
            {
                if (value != null)
                {
                    this.Text15 = value;
                }
            }

        }

        [DisplayName("Text16")]
        [ProjectField(true, true)]
        public string ResourceText16
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText16");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text16;
            }
            set
            {
                if (value != null)
                {
                    this.Text16 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text17")]
        public string ResourceText17
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText17");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text17;
            }
            set
            {
                if (value != null)
                {
                    this.Text17 = value;
                }
            }

        }

        [DisplayName("Text18")]
        [ProjectField(true, true)]
        public string ResourceText18
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText18");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text18;
            }
            set
            {
                if (value != null)
                {
                    this.Text18 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text19")]
        public string ResourceText19
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText19");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text19;
            }
            set
            {
                if (value != null)
                {
                    this.Text19 = value;
                }
            }

        }

        [DisplayName("Text20")]
        [ProjectField(true, true)]
        public string ResourceText20
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText20");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text20;
            }
            set
            {
                if (value != null)
                {
                    this.Text20 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text21")]
        public string ResourceText21
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText21");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text21;
            }
            set
            {
                if (value != null)
                {
                    this.Text21 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text22")]
        public string ResourceText22
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText22");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text22;
            }
            set
            {
                if (value != null)
                {
                    this.Text22 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text23")]
        public string ResourceText23
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText23");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text23;
            }
            set
            {
                if (value != null)
                {
                    this.Text23 = value;
                }
            }

        }


        [DisplayName("Text24")]
        [ProjectField(true, true)]
        public string ResourceText24
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText24");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text24;
            }
            set
            {
                if (value != null)
                {
                    this.Text24 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text25")]
        public string ResourceText25
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText25");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text25;
            }
            set
            {
                if (value != null)
                {
                    this.Text25 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text26")]
        public string ResourceText26
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText26");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text26;
            }
            set
            {
                if (value != null)
                {
                    this.Text26 = value;
                }
            }

        }

        [DisplayName("Text27")]
        [ProjectField(true, true)]
        public string ResourceText27
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText27");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text27;
            }
            set
            {
                if (value != null)
                {
                    this.Text27 = value;
                }
            }

        }

        [DisplayName("Text28")]
        [ProjectField(true, true)]
        public string ResourceText28
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText28");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text28;
            }
            set
            {
                if (value != null)
                {
                    this.Text28 = value;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Text29")]
        public string ResourceText29
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText29");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text29;
            }
            set
            {
                if (value != null)
                {
                    this.Text29 = value;
                }
            }

        }

        [DisplayName("Text30")]
        [ProjectField(true, true)]
        public string ResourceText30
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceText30");
                    if (selected != null)
                    {
                        return (string)selected;
                    }
                }
                return this.Text30;
            }
            set
            {
                if (value != null)
                {
                    this.Text30 = value;
                }
            }

        }

        /// <summary>
        /// Flag1 to Flag20 are plain bools that start as false. The setters have no null guard
        /// because a bool cannot be null. SetProperty turns yes/no text into a bool through the
        /// shared converter before storing it.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Flag1")]
        public bool ResourceFlag1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag1");
                    if (selected != null)
                    {
                        // Pending flag values must be boxed bools, or this unboxing cast throws.
                        return (bool)selected;
                    }
                }
                return this.Flag1;
            }
            set
            {
                this.Flag1 = value;
            }
        }
        [DisplayName("Flag2")]
        [ProjectField(true, true)]
        public bool ResourceFlag2
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag2");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag2;
            }
            set
            {
                this.Flag2 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag3")]
        public bool ResourceFlag3
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag3");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag3;
            }
            set
            {
                this.Flag3 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag4")]
        public bool ResourceFlag4
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag4");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag4;
            }
            set
            {
                this.Flag4 = value;
            }
        }
        [DisplayName("Flag5")]
        [ProjectField(true, true)]
        public bool ResourceFlag5
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag5");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag5;
            }
            set
            {
                this.Flag5 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag6")]
        public bool ResourceFlag6
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag6");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag6;
            }
            set
            {
                this.Flag6 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag7")]
        public bool ResourceFlag7
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag7");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag7;
            }
            set
            {
                this.Flag7 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag8")]
        public bool ResourceFlag8
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag8");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag8;
            }
            set
            {
                this.Flag8 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag9")]
        public bool ResourceFlag9
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag9");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag9;
            }
            set
            {
                this.Flag9 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag10")]
        public bool ResourceFlag10
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag10");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag10;
            }
            set
            {
                this.Flag10 = value;
            }
        }
        [DisplayName("Flag11")]
        [ProjectField(true, true)]
        public bool ResourceFlag11
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag11");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag11;
            }
            set
            {
                this.Flag11 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag12")]
        public bool ResourceFlag12
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag12");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag12;
            }
            set
            {
                this.Flag12 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag13")]
        public bool ResourceFlag13
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag13");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag13;
            }
            set
            {
                this.Flag13 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag14")]
        public bool ResourceFlag14
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag14");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag14;
            }
            set
            {
                this.Flag14 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag15")]
        public bool ResourceFlag15
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag15");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag15;
            }
            set
            {
                this.Flag15 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag16")]
        public bool ResourceFlag16
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag16");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag16;
            }
            set
            {
                this.Flag16 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag17")]
        public bool ResourceFlag17
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag17");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag17;
            }
            set
            {
                this.Flag17 = value;
            }
        }
        [DisplayName("Flag18")]
        [ProjectField(true, true)]
        public bool ResourceFlag18
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag18");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag18;
            }
            set
            {
                this.Flag18 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag19")]
        public bool ResourceFlag19
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag19");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag19;
            }
            set
            {
                this.Flag19 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Flag20")]
        public bool ResourceFlag20
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFlag20");
                    if (selected != null)
                    {
                        return (bool)selected;
                    }
                }
                return this.Flag20;
            }
            set
            {
                this.Flag20 = value;
            }
        }

        /// <summary>
        /// Duration1 to Duration10 start as new DMPDuration objects and are editable. SetProperty
        /// converts numbers to them as days and parses text for them, and the DMP setter re-targets
        /// them.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Duration1"), Description("Duration1 of this resource.")]
        public DMPDuration ResourceDuration1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDuration1");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.Duration1;
            }
            set
            {
                // Custom durations keep the work flag they arrive with. Only the project is
                // attached here.
                if (value != null)
                {
                    this.Duration1 = value;
                    this.Duration1.DMP = DMP;
                }
            }

        }
        [DisplayName("Duration2"), Description("Duration2 of this resource.")]
        [ProjectField(true, true)]
        public DMPDuration ResourceDuration2
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDuration2");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.Duration2;
            }
            set
            {
                if (value != null)
                {
                    this.Duration2 = value;
                    this.Duration2.DMP = DMP;
                }
            }

        }
        [DisplayName("Duration3"), Description("Duration3 of this resource.")]
        [ProjectField(true, true)]
        public DMPDuration ResourceDuration3
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDuration3");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.Duration3;
            }
            set
            {
                if (value != null)
                {
                    this.Duration3 = value;
                    this.Duration3.DMP = DMP;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Duration4"), Description("Duration4 of this resource.")]
        public DMPDuration ResourceDuration4
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDuration4");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.Duration4;
            }
            set
            {
                if (value != null)
                {
                    this.Duration4 = value;
                    this.Duration4.DMP = DMP;
                }
            }

        }
        [DisplayName("Duration5"), Description("Duration5 of this resource.")]
        [ProjectField(true, true)]
        public DMPDuration ResourceDuration5
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDuration5");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.Duration5;
            }
            set
            {
                if (value != null)
                {
                    this.Duration5 = value;
                    this.Duration5.DMP = DMP;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Duration6"), Description("Duration6 of this resource.")]
        public DMPDuration ResourceDuration6
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDuration6");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.Duration6;
            }
            set
            {
                if (value != null)
                {
                    this.Duration6 = value;
                    this.Duration6.DMP = DMP;
                }
            }

        }
        [DisplayName("Duration7"), Description("Duration7 of this resource.")]
        [ProjectField(true, true)]
        public DMPDuration ResourceDuration7
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDuration7");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.Duration7;
            }
            set
            {
                if (value != null)
                {
                    this.Duration7 = value;
                    this.Duration7.DMP = DMP;
                }
            }

        }

        [DisplayName("Duration8"), Description("Duration8 of this resource.")]
        [ProjectField(true, true)]
        public DMPDuration ResourceDuration8
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDuration8");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.Duration8;
            }
            set
            {
                if (value != null)
                {
                    this.Duration8 = value;
                    this.Duration8.DMP = DMP;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Duration9"), Description("Duration9 of this resource.")]
        public DMPDuration ResourceDuration9
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDuration9");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.Duration9;
            }
            set
            {
                if (value != null)
                {
                    this.Duration9 = value;
                    this.Duration9.DMP = DMP;
                }
            }

        }
        [DisplayName("Duration10"), Description("Duration10 of this resource.")]
        [ProjectField(true, true)]
        public DMPDuration ResourceDuration10
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDuration10");
                    if (selected != null)
                    {
                        return (DMPDuration)selected;
                    }
                }
                return this.Duration10;
            }
            set
            {
                if (value != null)
                {
                    this.Duration10 = value;
                    this.Duration10.DMP = DMP;
                }
            }

        }

        /// <summary>
        /// Date1 to Date10 start as DMPDateTime.InvalidDate. SetProperty snaps valid values to the
        /// project's default start of day, and dates that fail DMPDateTime.IsValid are stored
        /// without snapping.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Date1"), Description("Date1 of this resource.")]
        public DMPDateTime ResourceDate1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDate1");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Date1;
            }
            set
            {
                // Snapping to the start of day happens in SetProperty, not in this setter. Direct
                // assignment stores the time exactly as given. The same holds for the custom start
                // and finish fields.
                if (value != null)
                {
                    this.Date1 = value;
                    this.Date1.DMP = DMP;
                }
            }

        }
        [DisplayName("Date2"), Description("Date2 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceDate2
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDate2");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Date2;
            }
            set
            {
                if (value != null)
                {
                    this.Date2 = value;
                    this.Date2.DMP = DMP;
                }
            }

        }

        [DisplayName("Date3"), Description("Date3 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceDate3
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDate3");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Date3;
            }
            set
            {
                if (value != null)
                {
                    this.Date3 = value;
                    this.Date3.DMP = DMP;
                }
            }

        }
        [ProjectField(true, true)]
        [DisplayName("Date4"), Description("Date4 of this resource.")]
        public DMPDateTime ResourceDate4
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDate4");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Date4;
            }
            set
            {
                if (value != null)
                {
                    this.Date4 = value;
                    this.Date4.DMP = DMP;
                }
            }

        }
        [DisplayName("Date5"), Description("Date5 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceDate5
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDate5");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Date5;
            }
            set
            {
                if (value != null)
                {
                    this.Date5 = value;
                    this.Date5.DMP = DMP;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Date6"), Description("Date6 of this resource.")]
        public DMPDateTime ResourceDate6
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDate6");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Date6;
            }
            set
            {
                if (value != null)
                {
                    this.Date6 = value;
                    this.Date6.DMP = DMP;
                }
            }

        }
        [DisplayName("Date7"), Description("Date7 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceDate7
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDate7");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Date7;
            }
            set
            {
                if (value != null)
                {
                    this.Date7 = value;
                    this.Date7.DMP = DMP;
                }
            }

        }

        [DisplayName("Date8"), Description("Date8 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceDate8
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDate8");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Date8;
            }
            set
            {
                if (value != null)
                {
                    this.Date8 = value;
                    this.Date8.DMP = DMP;
                }
            }

        }

        [DisplayName("Date9"), Description("Date9 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceDate9
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDate9");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Date9;
            }
            set
            {
                if (value != null)
                {
                    this.Date9 = value;
                    this.Date9.DMP = DMP;
                }
            }

        }
        [DisplayName("Date10"), Description("Date10 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceDate10
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceDate10");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Date10;
            }
            set
            {
                if (value != null)
                {
                    this.Date10 = value;
                    this.Date10.DMP = DMP;
                }
            }

        }
        /// <summary>
        /// SetProperty snaps Start1 to Start10 to the start of the day, as it does the Date fields.
        /// They have no link to the computed ResourceStart.
        /// </summary>
        [DisplayName("Start1"), Description("Start1 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceStart1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceStart1");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Start1;
            }
            set
            {
                if (value != null)
                {
                    this.Start1 = value;
                    this.Start1.DMP = DMP;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Start2"), Description("Start2 of this resource.")]
        public DMPDateTime ResourceStart2
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceStart2");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Start2;
            }
            set
            {
                if (value != null)
                {
                    this.Start2 = value;
                    this.Start2.DMP = DMP;
                }
            }

        }
        [DisplayName("Start3"), Description("Start3 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceStart3
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceStart3");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Start3;
            }
            set
            {
                if (value != null)
                {
                    this.Start3 = value;
                    this.Start3.DMP = DMP;
                }
            }

        }
        [DisplayName("Start4"), Description("Start4 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceStart4
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceStart4");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Start4;
            }
            set
            {
                if (value != null)
                {
                    this.Start4 = value;
                    this.Start4.DMP = DMP;
                }
            }

        }
        [DisplayName("Start5"), Description("Start5 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceStart5
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceStart5");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Start5;
            }
            set
            {
                if (value != null)
                {
                    this.Start5 = value;
                    this.Start5.DMP = DMP;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Start6"), Description("Start6 of this resource.")]
        public DMPDateTime ResourceStart6
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceStart6");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Start6;
            }
            set
            {
                if (value != null)
                {
                    this.Start6 = value;
                    this.Start6.DMP = DMP;
                }
            }

        }
        [DisplayName("Start7"), Description("Start7 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceStart7
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceStart7");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Start7;
            }
            set
            {
                if (value != null)
                {
                    this.Start7 = value;
                    this.Start7.DMP = DMP;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Start8"), Description("Start8 of this resource.")]
        public DMPDateTime ResourceStart8
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceStart8");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Start8;
            }
            set
            {
                if (value != null)
                {
                    this.Start8 = value;
                    this.Start8.DMP = DMP;
                }
            }

        }
        [DisplayName("Start9"), Description("Start9 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceStart9
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceStart9");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Start9;
            }
            set
            {
                if (value != null)
                {
                    this.Start9 = value;
                    this.Start9.DMP = DMP;
                }
            }

        }
        [DisplayName("Start10"), Description("Start10 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceStart10
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceStart10");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Start10;
            }
            set
            {
                if (value != null)
                {
                    this.Start10 = value;
                    this.Start10.DMP = DMP;
                }
            }

        }

        /// <summary>
        /// SetProperty snaps Finish1 to Finish10 to the project's default end of day.
        /// ResourceFinish is a separate value derived from the assignments.
        /// </summary>
        [DisplayName("Finish1"), Description("Finish1 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceFinish1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFinish1");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Finish1;
            }
            set
            {
                if (value != null)
                {
                    this.Finish1 = value;
                    this.Finish1.DMP = DMP;
                }
            }

        }

        [DisplayName("Finish2"), Description("Finish2 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceFinish2
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFinish2");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Finish2;
            }
            set
            {
                if (value != null)
                {
                    this.Finish2 = value;
                    this.Finish2.DMP = DMP;
                }
            }

        }
        [DisplayName("Finish3"), Description("Finish3 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceFinish3
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFinish3");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Finish3;
            }
            set
            {
                if (value != null)
                {
                    this.Finish3 = value;
                    this.Finish3.DMP = DMP;
                }
            }

        }
        [ProjectField(true, true)]
        [DisplayName("Finish4"), Description("Finish4 of this resource.")]
        public DMPDateTime ResourceFinish4
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFinish4");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Finish4;
            }
            set
            {
                if (value != null)
                {
                    this.Finish4 = value;
                    this.Finish4.DMP = DMP;
                }
            }

        }
        [DisplayName("Finish5"), Description("Finish5 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceFinish5
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFinish5");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Finish5;
            }
            set
            {
                if (value != null)
                {
                    this.Finish5 = value;
                    this.Finish5.DMP = DMP;
                }
            }

        }

        [ProjectField(true, true)]
        [DisplayName("Finish6"), Description("Finish6 of this resource.")]
        public DMPDateTime ResourceFinish6
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFinish6");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Finish6;
            }
            set
            {
                if (value != null)
                {
                    this.Finish6 = value;
                    this.Finish6.DMP = DMP;
                }
            }

        }
        [DisplayName("Finish7"), Description("Finish7 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceFinish7
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFinish7");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Finish7;
            }
            set
            {
                if (value != null)
                {
                    this.Finish7 = value;
                    this.Finish7.DMP = DMP;
                }
            }

        }

        [DisplayName("Finish8"), Description("Finish8 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceFinish8
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFinish8");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Finish8;
            }
            set
            {
                if (value != null)
                {
                    this.Finish8 = value;
                    this.Finish8.DMP = DMP;
                }
            }

        }
        [ProjectField(true, true)]
        [DisplayName("Finish9"), Description("Finish9 of this resource.")]
        public DMPDateTime ResourceFinish9
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFinish9");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Finish9;
            }
            set
            {
                if (value != null)
                {
                    this.Finish9 = value;
                    this.Finish9.DMP = DMP;
                }
            }

        }
        [DisplayName("Finish10"), Description("Finish10 of this resource.")]
        [ProjectField(true, true)]
        public DMPDateTime ResourceFinish10
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceFinish10");
                    if (selected != null)
                    {
                        return (DMPDateTime)selected;
                    }
                }
                return this.Finish10;
            }
            set
            {
                if (value != null)
                {
                    this.Finish10 = value;
                    this.Finish10.DMP = DMP;
                }
            }

        }
        /// <summary>
        /// Custom cost values are plain doubles. Pending values must be boxed doubles like every
        /// other numeric field.
        /// </summary>
        [ProjectField(true, true)]
        [DisplayName("Cost1"), Description("Cost1 of the resource")]
        public double ResourceCost1
        {
            // Cost1 to Cost10 appear both in EditableProperties and in CostFields.
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCost1");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Cost1;
            }
            set
            {
                this.Cost1 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Cost2"), Description("Cost2 of the resource")]
        public double ResourceCost2
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCost2");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Cost2;
            }
            set
            {
                this.Cost2 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Cost3"), Description("Cost3 of the resource")]
        public double ResourceCost3
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCost3");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Cost3;
            }
            set
            {
                this.Cost3 = value;
            }
        }

        [DisplayName("Cost4"), Description("Cost4 of the resource")]
        [ProjectField(true, true)]
        public double ResourceCost4
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCost4");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Cost4;
            }
            set
            {
                this.Cost4 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Cost5"), Description("Cost5 of the resource")]
        public double ResourceCost5
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCost5");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Cost5;
            }
            set
            {
                this.Cost5 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Cost6"), Description("Cost6 of the resource")]
        public double ResourceCost6
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCost6");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Cost6;
            }
            set
            {
                this.Cost6 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Cost7"), Description("Cost7 of the resource")]
        public double ResourceCost7
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCost7");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Cost7;
            }
            set
            {
                this.Cost7 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Cost8"), Description("Cost8 of the resource")]
        public double ResourceCost8
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCost8");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Cost8;
            }
            set
            {
                this.Cost8 = value;
            }
        }

        [DisplayName("Cost9"), Description("Cost9 of the resource")]
        [ProjectField(true, true)]
        public double ResourceCost9
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCost9");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Cost9;
            }
            set
            {
                this.Cost9 = value;
            }
        }
        [ProjectField(true, true)]
        [DisplayName("Cost10"), Description("Cost10 of the resource")]
        public double ResourceCost10
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceCost10");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Cost10;
            }
            set
            {
                this.Cost10 = value;
            }
        }

        /// <summary>
        /// Number1 to Number20 are doubles that start at 0, are editable and are not in CostFields.
        /// SetProperty stores a double for them without any conversion.
        /// </summary>
        [DisplayName("Number1"), Description("Number1 of the resource")]
        [ProjectField(true, true)]
        public double ResourceNumber1
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber1");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number1;
            }
            set
            {
                this.Number1 = value;
            }
        }
        [ProjectField(true, true)]
        [DisplayName("Number2"), Description("Number2 of the resource")]
        public double ResourceNumber2
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber2");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number2;
            }
            set
            {
                this.Number2 = value;
            }
        }

        [DisplayName("Number3"), Description("Number3 of the resource")]
        [ProjectField(true, true)]
        public double ResourceNumber3
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber3");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number3;
            }
            set
            {
                this.Number3 = value;
            }
        }
        [ProjectField(true, true)]
        [DisplayName("Number4"), Description("Number4 of the resource")]
        public double ResourceNumber4
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber4");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number4;
            }
            set
            {
                this.Number4 = value;
            }
        }

        [DisplayName("Number5"), Description("Number5 of the resource")]
        [ProjectField(true, true)]
        public double ResourceNumber5
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber5");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number5;
            }
            set
            {
                this.Number5 = value;
            }
        }
        [ProjectField(true, true)]
        [DisplayName("Number6"), Description("Number6 of the resource")]
        public double ResourceNumber6
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber6");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number6;
            }
            set
            {
                this.Number6 = value;
            }
        }

        [DisplayName("Number7"), Description("Number7 of the resource")]
        [ProjectField(true, true)]
        public double ResourceNumber7
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber7");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number7;
            }
            set
            {
                this.Number7 = value;
            }
        }
        [ProjectField(true, true)]
        [DisplayName("Number8"), Description("Number8 of the resource")]
        public double ResourceNumber8
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber8");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number8;
            }
            set
            {
                this.Number8 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Number9"), Description("Number9 of the resource")]
        public double ResourceNumber9
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber9");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number9;
            }
            set
            {
                this.Number9 = value;
            }
        }
        [ProjectField(true, true)]
        [DisplayName("Number10"), Description("Number10 of the resource")]
        public double ResourceNumber10
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber10");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number10;
            }
            set
            {
                this.Number10 = value;
            }
        }

        [DisplayName("Number11"), Description("Number11 of the resource")]
        [ProjectField(true, true)]
        public double ResourceNumber11
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber11");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number11;
            }
            set
            {
                this.Number11 = value;
            }
        }
        [ProjectField(true, true)]
        [DisplayName("Number12"), Description("Number12 of the resource")]
        public double ResourceNumber12
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber12");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number12;
            }
            set
            {
                this.Number12 = value;
            }
        }

        [DisplayName("Number13"), Description("Number13 of the resource")]
        [ProjectField(true, true)]
        public double ResourceNumber13
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber13");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number13;
            }
            set
            {
                this.Number13 = value;
            }
        }
        [DisplayName("Number14"), Description("Number14 of the resource")]
        [ProjectField(true, true)]
        public double ResourceNumber14
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber14");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number14;
            }
            set
            {
                this.Number14 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Number15"), Description("Number15 of the resource")]
        public double ResourceNumber15
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber15");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number15;
            }
            set
            {
                this.Number15 = value;
            }
        }
        [DisplayName("Number16"), Description("Number16 of the resource")]
        [ProjectField(true, true)]
        public double ResourceNumber16
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber16");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number16;
            }
            set
            {
                this.Number16 = value;
            }
        }

        [ProjectField(true, true)]
        [DisplayName("Number17"), Description("Number17 of the resource")]
        public double ResourceNumber17
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber17");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number17;
            }
            set
            {
                this.Number17 = value;
            }
        }
        [ProjectField(true, true)]
        [DisplayName("Number18"), Description("Number18 of the resource")]
        public double ResourceNumber18
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber18");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number18;
            }
            set
            {
                this.Number18 = value;
            }
        }

        [DisplayName("Number19"), Description("Number19 of the resource")]
        [ProjectField(true, true)]
        public double ResourceNumber19
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber19");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number19;
            }
            set
            {
                this.Number19 = value;
            }
        }
        [ProjectField(true, true)]
        [DisplayName("Number20"), Description("Number20 of the resource")]
        public double ResourceNumber20
        {
            get
            {
                if (this.ShowSelectedValues && this.HasChanges)
                {
                    object selected = ChangeListDescriptor.GetSelected(changes, "ResourceNumber20");
                    if (selected != null)
                    {
                        return (double)selected;
                    }
                }
                return this.Number20;
            }
            set
            {
                this.Number20 = value;
            }
        }
#endregion
        #region Fields
        //Double
        private double MaxUnits = 100;

        //Int
        private int ID = new int();
        /// <summary>
        /// new int() evaluates to 0, so every ID starts at 0 until a setter assigns it.
        /// </summary>
        private int UniqueID = new int();
        private int OriginalUniqueID = new int();
        private int SubprojectUniqueID = new int();

        //String
        private string Code = String.Empty;
        private string EmailAddress = String.Empty;
        private string Group = String.Empty;
        private string Hyperlink = String.Empty;
        private string HyperlinkAddress = String.Empty;
        private string HyperlinkSubAddress = String.Empty;
        private string Initials = String.Empty;
        private string MaterialLabel = String.Empty;
        private string Name = String.Empty;
        private DMPTaskNote Notes = new DMPTaskNote();
        private string ProjectFile = String.Empty;
        private string ProjectName = String.Empty;
        private string WindowsUserAccount = String.Empty;

        //Cost
        private DMPCostAccrual AccrueAt = new DMPCostAccrual();

        //Int
        private int PreResourceUniqueID = new int();
        /// <summary>
        /// ServerResourceID backs ResourceResourceID and is what GetResourceID returns.
        /// </summary>
        private int ServerResourceID = new int();

        //General
        private bool OverAllocated = new bool();
        /// <summary>
        /// new double() is 0.0, so costs start at zero.
        /// </summary>
        private double ActualCost = new double();
        private double ActualOvertimeCost = new double();
        private DMPDuration ActualOvertimeWork = new DMPDuration();
        private DMPDuration ActualWork = new DMPDuration();
        private DMPDateTime AvailableFrom = new DMPDateTime();
        private DMPDateTime AvailableTo = new DMPDateTime();
        private double BaselineCost = new double();
        private double BaselineCost1 = new double();
        private double BaselineCost2 = new double();
        private double BaselineCost3 = new double();
        private double BaselineCost4 = new double();
        private double BaselineCost5 = new double();
        private double BaselineCost6 = new double();
        private double BaselineCost7 = new double();
        private double BaselineCost8 = new double();
        private double BaselineCost9 = new double();
        private double BaselineCost10 = new double();
        /// <summary>
        /// IsFromResourcePool is a public field, not a property. The Type.GetProperty lookups in
        /// SetProperty and ValidateValue therefore do not find it.
        /// </summary>
        public bool IsFromResourcePool = false;
        private DMPDuration BaselineWork = new DMPDuration();
        private DMPDuration BaselineWork1 = new DMPDuration();
        private DMPDuration BaselineWork2 = new DMPDuration();
        private DMPDuration BaselineWork3 = new DMPDuration();
        private DMPDuration BaselineWork4 = new DMPDuration();
        private DMPDuration BaselineWork5 = new DMPDuration();
        private DMPDuration BaselineWork6 = new DMPDuration();
        private DMPDuration BaselineWork7 = new DMPDuration();
        private DMPDuration BaselineWork8 = new DMPDuration();
        private DMPDuration BaselineWork9 = new DMPDuration();
        private DMPDuration BaselineWork10 = new DMPDuration();
        private double Cost = new double();
        private double CostPerUse = new double();
        private double CostVariance = new double();
        private double OvertimeCost = new double();
        private DMPDuration OvertimeWork = new DMPDuration();
        /// <summary>
        /// Both rate fields start as new DMPResourceRate objects, so the rate getters do not return
        /// null while the null-refusing setters are the only writers.
        /// </summary>
        private DMPResourceRate OvertimeRate = new DMPResourceRate();
        private double PeakUnits = new double();
        private DMPDuration RegularWork = new DMPDuration();
        private double RemainingCost = new double();
        private double RemainingOvertimeCost = new double();
        private DMPDuration RemainingWork = new DMPDuration();
        private DMPResourceRate StandardRate = new DMPResourceRate();
        /// <summary>
        /// Null means the indicators have not been built yet. ResourceIndicators creates them on
        /// first read.
        /// </summary>
        private GraphicalIndicatorsItem Indicators = null;
        /// <summary>
        /// Null means not yet computed from the assignments. The ResourceStart and ResourceFinish
        /// getters fill these fields.
        /// </summary>
        private DMPDateTime Start = null;
        private DMPDateTime Finish = null;
        /// <summary>
        /// Type starts as a new DMPResourceType. Whether its kind is WORK decides whether
        /// UpdateWork and the overallocation code do anything.
        /// </summary>
        private DMPResourceType Type = new DMPResourceType();
        /// <summary>
        /// Work starts as a zero duration, so GetPlannedWork returns 0 until a total is stored, for
        /// example by UpdateWork.
        /// </summary>
        private DMPDuration Work = new DMPDuration();
        private DMPDuration WorkVariance = new DMPDuration();
        /// <summary>
        /// Null means no own calendar. GetActiveCalendar then looks at grouped items and the
        /// project.
        /// </summary>
        private DMPCalendar Calendar = null;
        /// <summary>
        /// The thirty text fields start empty, consistent with the setters never storing null.
        /// </summary>
        private string Text1 = string.Empty;

        private string Text2 = string.Empty;

        private string Text3 = string.Empty;

        private string Text4 = string.Empty;

        private string Text5 = string.Empty;

        private string Text6 = string.Empty;

        private string Text7 = string.Empty;

        private string Text8 = string.Empty;

        private string Text9 = string.Empty;

        private string Text10 = string.Empty;

        private string Text11 = string.Empty;

        private string Text12 = string.Empty;

        private string Text13 = string.Empty;

        private string Text14 = string.Empty;

        private string Text15 = string.Empty;

        private string Text16 = string.Empty;

        private string Text17 = string.Empty;

        private string Text18 = string.Empty;

        private string Text19 = string.Empty;

        private string Text20 = string.Empty;

        private string Text21 = string.Empty;

        private string Text22 = string.Empty;

        private string Text23 = string.Empty;

        private string Text24 = string.Empty;

        private string Text25 = string.Empty;

        private string Text26 = string.Empty;

        private string Text27 = string.Empty;

        private string Text28 = string.Empty;

        private string Text29 = string.Empty;

        private string Text30 = string.Empty;

        // Resource Duration fields
        private DMPDuration Duration1 = new DMPDuration();
        /// <summary>
        /// The custom durations start as new DMPDuration objects rather than null.
        /// </summary>
        private DMPDuration Duration2 = new DMPDuration();
        private DMPDuration Duration3 = new DMPDuration();
        private DMPDuration Duration4 = new DMPDuration();
        private DMPDuration Duration5 = new DMPDuration();
        private DMPDuration Duration6 = new DMPDuration();
        private DMPDuration Duration7 = new DMPDuration();
        private DMPDuration Duration8 = new DMPDuration();
        private DMPDuration Duration9 = new DMPDuration();
        private DMPDuration Duration10 = new DMPDuration();

        /// <summary>
        /// Custom dates start as the invalid date, so date snapping and validity checks treat them
        /// as unset.
        /// </summary>
        private DMPDateTime Date1 = DMPDateTime.InvalidDate;
        private DMPDateTime Date2 = DMPDateTime.InvalidDate;
        private DMPDateTime Date3 = DMPDateTime.InvalidDate;
        private DMPDateTime Date4 = DMPDateTime.InvalidDate;
        private DMPDateTime Date5 = DMPDateTime.InvalidDate;
        private DMPDateTime Date6 = DMPDateTime.InvalidDate;
        private DMPDateTime Date7 = DMPDateTime.InvalidDate;
        private DMPDateTime Date8 = DMPDateTime.InvalidDate;
        private DMPDateTime Date9 = DMPDateTime.InvalidDate;
        private DMPDateTime Date10 = DMPDateTime.InvalidDate;
        private DMPDateTime Start1 = DMPDateTime.InvalidDate;
        private DMPDateTime Start2 = DMPDateTime.InvalidDate;
        private DMPDateTime Start3 = DMPDateTime.InvalidDate;
        private DMPDateTime Start4 = DMPDateTime.InvalidDate;
        private DMPDateTime Start5 = DMPDateTime.InvalidDate;
        private DMPDateTime Start6 = DMPDateTime.InvalidDate;
        private DMPDateTime Start7 = DMPDateTime.InvalidDate;
        private DMPDateTime Start8 = DMPDateTime.InvalidDate;
        private DMPDateTime Start9 = DMPDateTime.InvalidDate;
        private DMPDateTime Start10 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish1 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish2 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish3 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish4 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish5 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish6 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish7 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish8 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish9 = DMPDateTime.InvalidDate;
        private DMPDateTime Finish10 = DMPDateTime.InvalidDate;

        // Resource Cost fields 
        private double Cost1 = new double();
        private double Cost2 = new double();
        private double Cost3 = new double();
        private double Cost4 = new double();
        private double Cost5 = new double();
        private double Cost6 = new double();
        private double Cost7 = new double();
        private double Cost8 = new double();
        private double Cost9 = new double();
        private double Cost10 = new double();

        // Resource BOOLEAN Fields (Flags)
        private bool Flag1 = new bool();
        private bool Flag2 = new bool();
        private bool Flag3 = new bool();
        private bool Flag4 = new bool();
        private bool Flag5 = new bool();
        private bool Flag6 = new bool();
        private bool Flag7 = new bool();
        private bool Flag8 = new bool();
        private bool Flag9 = new bool();
        private bool Flag10 = new bool();
        private bool Flag11 = new bool();
        private bool Flag12 = new bool();
        private bool Flag13 = new bool();
        private bool Flag14 = new bool();
        private bool Flag15 = new bool();
        private bool Flag16 = new bool();
        private bool Flag17 = new bool();
        private bool Flag18 = new bool();
        private bool Flag19 = new bool();
        private bool Flag20 = new bool();

        // Resource Number fields
        private double Number1 = new double();
        private double Number2 = new double();
        private double Number3 = new double();
        private double Number4 = new double();
        private double Number5 = new double();
        private double Number6 = new double();
        private double Number7 = new double();
        private double Number8 = new double();
        private double Number9 = new double();
        private double Number10 = new double();
        private double Number11 = new double();
        private double Number12 = new double();
        private double Number13 = new double();
        private double Number14 = new double();
        private double Number15 = new double();
        private double Number16 = new double();
        private double Number17 = new double();
        private double Number18 = new double();
        private double Number19 = new double();
        private double Number20 = new double();
        /// <summary>
        /// Names must match the property names exactly, because they are compared as strings.
        /// </summary>
        public static string[] EditableProperties = new string[] {
                "ResourceName",
                "ResourceAccrueAt",
                "ResourceBaselineCost1",
                "ResourceBaselineCost2",
                "ResourceBaselineCost3",
                "ResourceBaselineCost4",
                "ResourceBaselineCost5",
                "ResourceBaselineCost6",
                "ResourceBaselineCost7",
                "ResourceBaselineCost8",
                "ResourceBaselineCost9",
                "ResourceBaselineCost10",
                "ResourceBaselineWork1",
                "ResourceBaselineWork2",
                "ResourceBaselineWork3",
                "ResourceBaselineWork4",
                "ResourceBaselineWork5",
                "ResourceBaselineWork6",
                "ResourceBaselineWork7",
                "ResourceBaselineWork8",
                "ResourceBaselineWork9",
                "ResourceBaselineWork10",
                "ResourceCode",
                "ResourceCostPerUse",
                "ResourceGroup",
                "ResourceHyperlink",
                "ResourceHyperlinkAddress",
                "ResourceHyperlinkSubAddress",
                "ResourceMaterialLabel",
                "ResourceMaxUnits",
                "ResourceOvertimeRate",
                "ResourceStandardRate",
                "ResourceType",
                "ResourceWindowsUserAccount",
                "ResourceNotes",
                "ResourceEmailAddress",
                "ResourceText1",
                "ResourceText2",
                "ResourceText3",
                "ResourceText4",
                "ResourceText5",
                "ResourceText6",
                "ResourceText7",
                "ResourceText8",
                "ResourceText9",
                "ResourceText10",
                "ResourceText11",
                "ResourceText12",
                "ResourceText13",
                "ResourceText14",
                "ResourceText15",
                "ResourceText16",
                "ResourceText17",
                "ResourceText18",
                "ResourceText19",
                "ResourceText20",
                "ResourceText21",
                "ResourceText22",
                "ResourceText23",
                "ResourceText24",
                "ResourceText25",
                "ResourceText26",
                "ResourceText27",
                "ResourceText28",
                "ResourceText29",
                "ResourceText30",
                "ResourceCost1",
                "ResourceCost2",
                "ResourceCost3",
                "ResourceCost4",
                "ResourceCost5",
                "ResourceCost6",
                "ResourceCost7",
                "ResourceCost8",
                "ResourceCost9",
                "ResourceCost10",
                "ResourceDate1",
                "ResourceDate2",
                "ResourceDate3",
                "ResourceDate4",
                "ResourceDate5",
                "ResourceDate6",
                "ResourceDate7",
                "ResourceDate8",
                "ResourceDate9",
                "ResourceDate10",
                "ResourceDuration1",
                "ResourceDuration2",
                "ResourceDuration3",
                "ResourceDuration4",
                "ResourceDuration5",
                "ResourceDuration6",
                "ResourceDuration7",
                "ResourceDuration8",
                "ResourceDuration9",
                "ResourceDuration10",
                "ResourceFinish1",
                "ResourceFinish2",
                "ResourceFinish3",
                "ResourceFinish4",
                "ResourceFinish5",
                "ResourceFinish6",
                "ResourceFinish7",
                "ResourceFinish8",
                "ResourceFinish9",
                "ResourceFinish10",
                "ResourceStart1",
                "ResourceStart2",
                "ResourceStart3",
                "ResourceStart4",
                "ResourceStart5",
                "ResourceStart6",
                "ResourceStart7",
                "ResourceStart8",
                "ResourceStart9",
                "ResourceStart10",
                "ResourceNumber1",
                "ResourceNumber2",
                "ResourceNumber3",
                "ResourceNumber4",
                "ResourceNumber5",
                "ResourceNumber6",
                "ResourceNumber7",
                "ResourceNumber8",
                "ResourceNumber9",
                "ResourceNumber10",
                "ResourceNumber11",
                "ResourceNumber12",
                "ResourceNumber13",
                "ResourceNumber14",
                "ResourceNumber15",
                "ResourceNumber16",
                "ResourceNumber17",
                "ResourceNumber18",
                "ResourceNumber19",
                "ResourceNumber20",
                "ResourceFlag1",
                "ResourceFlag2",
                "ResourceFlag3",
                "ResourceFlag4",
                "ResourceFlag5",
                "ResourceFlag6",
                "ResourceFlag7",
                "ResourceFlag8",
                "ResourceFlag9",
                "ResourceFlag10",
                "ResourceFlag11",
                "ResourceFlag12",
                "ResourceFlag13",
                "ResourceFlag14",
                "ResourceFlag15",
                "ResourceFlag16",
                "ResourceFlag17",
                "ResourceFlag18",
                "ResourceFlag19",
                "ResourceFlag20"};


        /// <summary>
        /// List of editable properties
        /// </summary>
        public static List<string> EditablePropertiesList = new List<string>(EditableProperties);
        /// <summary>
        /// Names of the cost properties. They must match the property names exactly.
        /// </summary>
        public static string[] CostFields = new string[] {
            "ResourceActualCost",
            "ResourceActualOvertimeCost",
            "ResourceBaselineCost",
            "ResourceBaselineCost1",
            "ResourceBaselineCost2",
            "ResourceBaselineCost3",
            "ResourceBaselineCost4",
            "ResourceBaselineCost5",
            "ResourceBaselineCost6",
            "ResourceBaselineCost7",
            "ResourceBaselineCost8",
            "ResourceBaselineCost9",
            "ResourceBaselineCost10",
            "ResourceCost",
            "ResourceCost1",
            "ResourceCost2",
            "ResourceCost3",
            "ResourceCost4",
            "ResourceCost5",
            "ResourceCost6",
            "ResourceCost7",
            "ResourceCost8",
            "ResourceCost9",
            "ResourceCost10",
            "ResourceCostVariance",
            "ResourceCostPerUse",
            "ResourceOvertimeCost",
            "ResourceRemainingCost",
            "ResourceRemainingOvertimeCost"};


        /// <summary>
        /// List containing a string of all Cost fields in a ResourceTable
        /// </summary>
        public static List<string> CostFieldList = new List<string>(CostFields);
        /// <summary>
        /// Owned list of this resource's assignments. The resource's start, finish, work and cost
        /// all come from it.
        /// </summary>
        private DMPAssignmentSeparatorList taskResourceAssignments = new DMPAssignmentSeparatorList();
        #endregion

        #region Public Variables
        /// <summary>
        /// True when any pending change belongs to one of this resource's assignments. Each
        /// assignment decides through IsAssignmentChange whether a given change is its own.
        /// </summary>
        public bool HasAssignmentChanges
        {
            get
            {
                // Only pending changes can belong to assignments, so the nested loops run only
                // when changes exist. The cost is assignments times changes.
                if (this.HasChanges)
                {
                    // The list is fetched through GetPropertyValue with the property name as text.
                    // The name must match the TaskResourceAssignments property, and the result
                    // must be a DMPAssignmentSeparatorList for this cast to succeed.
                    foreach (DMPAssignment assignment in (DMPAssignmentSeparatorList)this.GetPropertyValue("TaskResourceAssignments", true))
                    {
                        foreach (ChangeListDescriptor change in this.changes)
                        {
                            if (assignment.IsAssignmentChange(change))
                            {
                                // The first match ends both loops.
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// One shared converter serves all resources for yes/no text.
        /// </summary>
        private static ObraRo.YesNoTypeConverter yesNoTypeConverter = new ObraRo.YesNoTypeConverter();
        #endregion

        #region Encode/Decode
        public override System.Xml.XmlElement EncodeXML()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool DecodeXML(System.Xml.XmlElement elem)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region Misc Public Overrides
        public override string ToString()
        {
            // Returns the stored name, not a pending selected value.
            return this.Name;
        }

        /// <summary>
        /// Equality depends on GetUniqueID. A resource therefore changes identity once it stops
        /// being new, because its transaction-based ID is replaced by the stored unique ID.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Two resources are equal when they belong to the same project and share GetUniqueID.
            // New resources therefore compare by transaction ID.
            if (obj != null && obj is DMPResource)
            {
                DMPResource res = (DMPResource)obj;
                // res.DMP == this.DMP compares references, unless DataManagerProject defines its
                // own == operator.
                return (res.DMP == this.DMP && res.GetUniqueID() == this.GetUniqueID());
            }
            // Anything that is not a DMPResource, null included, is compared by base.Equals.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region Get Implementations

        #region GetUniqueID
        public override int GetUniqueID()
        {
            // If this resource is new, the UID is the Transaction ID
            // For existing resources, the UID is represented by this.ResourceUniqueID
            if (this.isNew)
            {
                // A new resource has no stored unique ID yet, so its transaction ID is negated to
                // give an identifier. Example: transaction 7 gives -7.
                return -(int)this.TransactionID;
            }
            else
            {
                return this.ResourceUniqueID;
            }
        }

        #endregion

        #region GetMailTemplateProperties / Value / Column
        /// <summary>
        /// The prefix is passed to the shared template helpers and returned by GetPropertyPrefix.
        /// </summary>
        private static string mailTemplatePrefix = "R:";
        /// <summary>
        /// The template property list is built from this column set on first use.
        /// </summary>
        private static DGVColumnsHelper.DefaultColumnSets columnSet = DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_RESOURCE_COLUMNS;
        /// <summary>
        /// The column and property lists are static caches shared by every resource and filled
        /// together on the first GetProperties call. No lock guards the fill.
        /// </summary>
        private static List<DGVColumnsHelper.ColumnHelper> MailTemplateColumns = null;
        private static List<string> MailTemplateProperties = null;
        private static bool MailTemplateIncludePrefix = true;

        public override string GetPropertyPrefix()
        {
            return mailTemplatePrefix;
        }

        public override List<string> GetProperties()
        {
            // The property list and columns are built once and kept in static fields shared by
            // every resource.
            if (MailTemplateProperties == null)
            {
                // GetMailTemplateProperties fills both caches in one call through its out
                // parameters.
                GetMailTemplateProperties(DMPResource.columnSet, mailTemplatePrefix, out MailTemplateProperties, out MailTemplateColumns);
            }
            return MailTemplateProperties;
        }

        public override String GetValue(String property)
        {
            // GetValue needs MailTemplateColumns, so the shared cache is filled first.
            if (MailTemplateProperties == null)
            {
                GetProperties();
            }
            return GetMailTemplateValue(property, mailTemplatePrefix, MailTemplateColumns);
        }

        public override string GetTimephasedValue(string property, DateTime from, DateTime to)
        {
            // Each case formats one value over the range from "from" to "to". Unknown properties
            // and ranges where no work is found give an empty string.
            switch (property)
            {

                case "ResourceCost":
                    // Cost is always formatted, so a range with nothing assigned shows a zero cost
                    // rather than blank.
                    return GetCostString(this.GetCost(from, to));
                // Actual cost uses the same span test as GetCost and is formatted even when it is
                // zero.
                case "ResourceActualCost":
                    return GetCostString(this.GetActualCost(from, to));
                // This case uses the three-argument GetPlannedWork, which counts completed work as
                // well.
                case "ResourceWork":
                    // A null duration means no work was found, which is shown as blank and kept
                    // apart from a real zero.
                    DMPDuration work = GetPlannedWork(from, to, false);
                    if (work != null)
                        return work.ToString();
                    // When no work was found, break leads to the empty string at the end of the
                    // method.
                    break;
                case "ResourceActualWork":
                    DMPDuration actualWork = GetCompletedWork(from, to, false);
                    if (actualWork != null)
                        return actualWork.ToString();
                    break;
                // Cumulative work comes from GetCumulativeWork, which skips material assignments
                // of a normal resource.
                case "ResourceCumulativeWork":
                    DMPDuration cumulativeWork = GetCumulativeWork(from, to);
                    if (cumulativeWork != null)
                        return cumulativeWork.ToString();
                    break;
                case "ResourceOverallocation":
                    // Overallocation here counts completed work too. A null result shows blank for
                    // ranges that are not overallocated.
                    DMPDuration over = GetOverallocation(from, to, true);
                    if (over != null)
                        return over.ToString();
                    break;
                // Remaining availability is null only when no calendar is found. Otherwise a value
                // is printed, zero included.
                case "ResourceRemainingAvailability":
                    DMPDuration remAvail = GetRemainingAvailability(from, to);
                    if (remAvail != null)
                        return remAvail.ToString();

                    break;
            }
            return string.Empty;
        }

        public override DGVColumnsHelper.ColumnHelper GetColumn(string property)
        {
            // Unlike GetValue, this does not fill the caches first. A call made before
            // GetProperties or GetValue hands null columns to the helper.
            return GetMailTemplateColumn(property, mailTemplatePrefix, MailTemplateColumns);
        }
        #endregion

        #region GetColor
        /// <summary>
        /// The row colour is exactly the resource colour.
        /// </summary>
        public override Color GetColor()
        {
            return GetResourceColor();
        }

        public Color GetResourceColor()
        {
            // New resources always use the transaction colours, with the error colour when their
            // changes have errors, whatever the status settings.
            if (this.isNew)
            {
                if (this.HasErrorInChanges())
                {
                    return DashBoard.Properties.Settings.Default.ColorErrorTransaction;
                }
                else
                {
                    return DashBoard.Properties.Settings.Default.ColorTransactions;
                }
            }
            try
            {
                // Status colours apply only when that setting is on. Overallocated wins over
                // remaining work, and no remaining work counts as completed.
                if (DashBoard.Properties.Settings.Default.UseLiveProjectTaskResourceColors)
                {
                    if (this.ResourceOverAllocated)
                    {
                        return DashBoard.Properties.Settings.Default.TaskLateColor;
                    }
                    else if (this.ResourceRemainingWork.TotalMinutes > 0)
                    {
                        return DashBoard.Properties.Settings.Default.TaskOnTimeColor;
                    }
                    else
                    {
                        return DashBoard.Properties.Settings.Default.TaskCompletedColor;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while reading status are logged and give the default white background.
                Logging.Log(ex);
            }
            // White is also returned when the status-colour setting is off.
            return Color.White;
        }
        #endregion

        #region GetPropertyChangeDescriptors
        /// <summary>
        /// Gets the collection of properties that have changes.
        /// </summary>
        /// <param name="IncludeNonProjectProperties">Pass true to include ChangeObject in the collection.</param>
        /// <param name="checkChanges">Compare snapshot to active ChangeList if true, compare snapshot to project value if false.</param>
        /// <param name="checkCancelled">Add the canceled state as a property to be handled if the item is cancelled.</param>
        /// <returns></returns>
        public override List<PropertyChangeDescriptor> GetPropertyChangeDescriptors(bool IncludeNonProjectProperties, bool checkChanges, bool checkCancelled)
        {
            // The local list shadows the field "changes". Inside this method, "changes" is the
            // descriptor list and "this.changes" is the pending change list.
            List<PropertyChangeDescriptor> changes = base.GetPropertyChangeDescriptors(IncludeNonProjectProperties, checkChanges, checkCancelled);
            for (int i = 0; i < changes.Count; i++)
            {
                // The element is read, edited and stored back. If PropertyChangeDescriptor is a
                // value type, only that write-back keeps the edits.
                PropertyChangeDescriptor pcd = changes[i];
                // The descriptor's task ID slot carries this resource's stored unique ID.
                pcd.UniqueTaskID = this.UniqueID;

                if (pcd.Property.Equals("ResourceNotes"))
                {
                    // Notes are compared by their original and added parts rather than by the
                    // whole note object.
                    pcd.Before = this.ResourceNotes.OriginalText;
                    pcd.After = this.ResourceNotes.AddedText;
                }
                changes[i] = pcd;
            }

            if (checkChanges)
            {
                // The notes suggestions are consulted only when checkChanges asks for a comparison
                // against the change list.
                ChangeListDescriptor resNotes = ChangeListDescriptor.GetChange(this.changes, "ResourceNotes");
                if (resNotes != null && resNotes.SuggestedList != null)
                {
                    List<object> suggested = resNotes.SuggestedList;
                    // When the current note already matches one of the suggested notes, its
                    // descriptor is dropped, because that change is already represented.
                    if (suggested.Exists(delegate(object obj)
                                {
                                    // Suggested entries are cast to DMPTaskNote, so an entry of
                                    // any other type would throw here.
                                    DMPTaskNote note = (DMPTaskNote)obj;
                                    return note.OriginalText == this.ResourceNotes.OriginalText
                                        && note.AddedText == this.ResourceNotes.AddedText;
                                }))
                    {
                        PropertyChangeDescriptor remove = changes.Find(delegate(PropertyChangeDescriptor PCD) { return PCD.Property.Equals("ResourceNotes"); });
                        // Find returns null if there is no notes descriptor, and List.Remove(null)
                        // then returns false without throwing.
                        changes.Remove(remove);
                    }
                }
            }

            return changes;
        }

        /// <summary>
        /// Gets the PropertyChangeDescriptor for this object
        /// </summary>
        /// <param name="property">Property object</param>
        /// <returns>Null if the values are the same or the conversion to string fails, otherwise a PropertyChangeDescriptor for this item.</returns>
        public override PropertyChangeDescriptor GetPropertyChangeDescriptor(PropertyInfo property)
        {
            PropertyChangeDescriptor pcd = base.GetPropertyChangeDescriptor(property);
            // The descriptor is stamped with the stored UniqueID. That is 0 for a resource whose
            // ID was never set, not the negative ID GetUniqueID gives new resources.
            pcd.UniqueTaskID = this.UniqueID;

            // Notes show their original and added text as before and after, the same as in the
            // list version above.
            if (pcd.Property.Equals("ResourceNotes"))
            {
                pcd.Before = this.ResourceNotes.OriginalText;
                pcd.After = this.ResourceNotes.AddedText;
            }
            return pcd;
        }
        #endregion
        #endregion

        #region Validation

        #region ValidateValue
        protected override bool ValidateChange(string propertyName, object currentValue, object snapshotValue)
        {
            // Every change is accepted for resources, so validation never blocks a value here.
            return true;
        }

        #endregion

        /// <summary>
        /// Returns an assignment for this resource corresponding to the passed resourceName
        /// If none exists, returns null
        /// </summary>
        /// <param name="resourceName">assignment name to check in</param>
        /// <returns>null if no assignment matches</returns>
        public DMPAssignment GetAssignment(string resourceName)
        {
            // A null name returns null without searching.
            if (resourceName == null)
            {
                return null;
            }
            // The first assignment whose ResourceName matches exactly, case included, is returned.
            // List.Find gives null when none matches.
            return this.TaskResourceAssignments.Find(delegate(DMPAssignment assignment)
            {
                return assignment.ResourceName == resourceName;
            });
        }
        #endregion

        #region Work Methods
        /// <summary>
        /// Example: with a span from 08:00 to 17:00 on one day, a range from 17:00 to 18:00 is
        /// outside and a range from 16:59 to 18:00 is inside. The range-based cost and work sums in
        /// this class begin with this test.
        /// </summary>
        public bool IsDuringResource(DateTime start, DateTime finish)
        {
            // Overlap is strict at both ends, so a range that only touches the resource span at an
            // endpoint does not count. Reading ResourceStart and ResourceFinish here computes and
            // caches them if needed.
            return (finish.CompareTo(ResourceStart.Date) > 0 && start.CompareTo(ResourceFinish.Date) < 0);
        }
        public DMPTimephasedAssignment GetTimephasedCompletedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            // The short form limits results to ranges that overlap the resource span.
            return this.GetTimephasedCompletedWork(start, finish, showSuggested, true);
        }
        public DMPTimephasedAssignment GetTimephasedCompletedWork(DateTime start, DateTime finish, bool showSuggested, bool onlyDuringAssignment)
        {
            // When onlyDuringAssignment is set, ranges outside the resource span return null
            // instead of an empty bucket.
            if (onlyDuringAssignment && false == this.IsDuringResource(start, finish))
                return null;
            bool foundWork = false;
            // A range with no completed work still yields a bucket, holding zero work.
            double actualWork = GetCompletedWork(start, finish, false, ref foundWork);

            DMPTimephasedAssignment assignment = new DMPTimephasedAssignment(this.DMP);
            // Start and Finish are built from the raw range, not clamped to the resource span, and
            // are then attached to the project.
            assignment.Start = new DMPDateTime(start);
            assignment.Start.DMP = this.DMP;
            assignment.Finish = new DMPDateTime(finish);
            assignment.Finish.DMP = this.DMP;

            // One bucket covering the whole range, holding the completed work of that range as
            // work time.
            assignment.TotalWork = DMPDuration.WorkFromTotalMinutes(this.DMP, actualWork);
            return assignment;
        }
        public DMPTimephasedAssignment GetTimephasedPlannedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            return this.GetTimephasedPlannedWork(start, finish, showSuggested, true);
        }
        public DMPTimephasedAssignment GetTimephasedPlannedWork(DateTime start, DateTime finish, bool showSuggested, bool onlyDuringAssignment)
        {
            if (onlyDuringAssignment && false == this.IsDuringResource(start, finish))
                return null;
            bool foundWork = false;
            double work = GetPlannedWork(start, finish, false, ref foundWork);

            DMPTimephasedAssignment assignment = new DMPTimephasedAssignment(this.DMP);
            assignment.Start = new DMPDateTime(start);
            assignment.Start.DMP = this.DMP;
            assignment.Finish = new DMPDateTime(finish);
            assignment.Finish.DMP = this.DMP;
            // One bucket covering the whole range, holding the planned work of that range.
            // Completed work is included, per the four-argument GetPlannedWork.
            assignment.TotalWork = DMPDuration.WorkFromTotalMinutes(this.DMP, work);
            return assignment;
        }

        /// <summary>
        /// Replacing the list leaves the cached Start, Finish and Indicators as they are. Clearing
        /// ResourceStart and ResourceFinish makes those two follow the new list.
        /// </summary>
        public DMPAssignmentSeparatorList TaskResourceAssignments
        {
            get { return this.taskResourceAssignments; }
            set { this.taskResourceAssignments = value; }
        }   

        /// <summary>
        /// Sorts this resource's assignments by the given propertyName and SortDirection
        /// </summary>
        /// <param name="propertyName">e.g. TA:Task UniqueID (the resource's unique id)</param>
        /// <param name="sortDirection">ListSortDirection.Ascending or ListSortDirection.Descending </param>
        /// <returns></returns>
        public DMPAssignmentSeparatorList GetSortedTaskResourceAssignments(string propertyName, ListSortDirection sortDirection)
        {
            // Sorting is done on this resource's own list and the same instance is returned, so
            // the resource's assignment order changes too.
            DMPAssignmentSeparatorList sortedAssignments = this.TaskResourceAssignments;
            {
                // The default order is by task ID. Assignments without a task sort before those
                // with one in ascending order.
                if (propertyName == null || propertyName.Equals("ResourceID"))
                {
                    // Example: tasks with IDs 5 and 2 plus an assignment with no task sort
                    // ascending as no task, 2, 5. Descending gives 5, 2, no task, because the
                    // whole comparison is negated.
                    sortedAssignments.Sort(delegate(DMPAssignment A1, DMPAssignment A2)
                    {

                        int comparison = 0;
                        if (A1.Task == null)
                        {
                            if (A2.Task == null)
                                return 0;
                            else
                                comparison = -1;
                        }
                        else if (A2.Task == null)
                            comparison = 1;
                        if (comparison == 0)
                        {
                            // Both tasks are non-null here. A null on one side was settled above,
                            // and two nulls already returned 0.
                            comparison = A1.Task.TaskID.CompareTo(A2.Task.TaskID);
                        }
                        if (sortDirection == ListSortDirection.Ascending)
                        {
                            return comparison;
                        }
                        else
                        {
                            return -comparison;
                        }
                    });
                    return sortedAssignments;
                }
                else
                {
                    // Task property names are mapped to assignment properties first. If no such
                    // property exists, the list is returned in its current order.
                    PropertyInfo property = typeof(DMPAssignment).GetProperty(DMPAssignment.MapFromTaskProperty(propertyName));
                    // The name is mapped by DMPAssignment.MapFromTaskProperty, not by this class's
                    // MapFromTaskProperty, and the property is then looked up on DMPAssignment.
                    if (property != null)
                    {
                        sortedAssignments.Sort(delegate(DMPAssignment A1, DMPAssignment A2)
                        {
                            int comparison = 0;
                            // Both values are read by reflection on every comparison, so sorting n
                            // assignments performs on the order of n log n reflective reads.
                            object A1property = property.GetValue(A1, null);
                            object A2property = property.GetValue(A2, null);

                            // Null values sort first in ascending order. Values that do not
                            // implement IComparable are treated as equal.
                            if (A1property != null && A2property != null)
                            {
                                // Only the left value is tested for IComparable. If its CompareTo
                                // throws, for instance on mismatched types, List.Sort reports the
                                // failure as InvalidOperationException.
                                if (A1property is IComparable)
                                    comparison = ((IComparable)A1property).CompareTo(A2property);
                                else
                                    comparison = 0;
                            }
                            else if (A1property == null && A2property == null)
                            {
                                comparison = 0;
                            }
                            else
                                if (A1property == null) comparison = -1; else comparison = 1;
                            // Equal values fall back to the tasks' IDs when both tasks exist.
                            // List.Sort is not stable, so other ties may come out in any order.
                            if (comparison == 0)
                            {
                                if(A1.Task != null && A2.Task != null)
                                {
                                    int a1 = A1.Task.TaskID;
                                    if (A1.Task.isNew)
                                    {
                                        a1 = A1.Task.NewSuggestedID;
                                    }
                                    int a2 = A2.Task.TaskID;
                                    if (A2.Task.isNew)
                                    {
                                        a2 = A2.Task.NewSuggestedID;
                                    }
                                    comparison = a1.CompareTo(a2);
                                    if (comparison == 0)
                                    {
                                        if (A2.Task.isNew || A2.Task.isNew)
                                        {
                                            comparison = -A2.Task.isNew.CompareTo(A2.Task.isNew);
                                        }
                                    }
                                    comparison = A1.Task.TaskID.CompareTo(A2.Task.TaskID);
                                }
                            }
                            if (sortDirection == ListSortDirection.Ascending)
                            {
                                return comparison;
                            }
                            else
                            {
                                return -comparison;
                            }
                        });
                    }
                }
            }
            return sortedAssignments;
        }
        /// <summary>
        /// The group header's own span must overlap the range, or nothing beneath it is visited.
        /// Each nested resource applies the IsDuringResource test again to its own span.
        /// </summary>
        public double GetCost(DateTime start, DateTime finish)
        {
            // Ranges outside the resource span cost nothing.
            if (false == this.IsDuringResource(start, finish))
                return 0;

            double cost = 0;
            // A group header sums its grouped resources recursively and their assignments. A
            // normal resource sums its own assignments. Material assignments are included in cost.
            if (this.IsGroupHeader)
            {
                foreach (DMBase item in this.GroupedItems)
                {
                    if (item is DMPResource)
                    {
                        DMPResource res = (DMPResource)item;
                        cost += res.GetCost(start, finish);
                    }
                    else if (item is DMPAssignment)
                    {
                        DMPAssignment assignment = (DMPAssignment)item;
                        cost += assignment.GetCost(start, finish);
                    }
                }
            }
            else
            {
                // Each assignment applies its own range logic, and the resource adds the results
                // without further clamping.
                foreach (DMPAssignment assignment in this.TaskResourceAssignments)
                {
                    cost += assignment.GetCost(start, finish);
                }
            }
            return cost;
        }
        public double GetActualCost(DateTime start, DateTime finish)
        {
            // Same structure as GetCost, summing actual cost instead.
            if (false == this.IsDuringResource(start, finish))
                return 0;

            double cost = 0;
            if (this.IsGroupHeader)
            {
                foreach (DMBase item in this.GroupedItems)
                {
                    if (item is DMPResource)
                    {
                        DMPResource res = (DMPResource)item;
                        cost += res.GetActualCost(start, finish);
                    }
                    else if (item is DMPAssignment)
                    {
                        DMPAssignment assignment = (DMPAssignment)item;
                        cost += assignment.GetActualCost(start, finish);
                    }
                }
            }
            else
            {
                foreach (DMPAssignment assignment in this.TaskResourceAssignments)
                {
                    cost += assignment.GetActualCost(start, finish);
                }
            }
            return cost;
        }
        /// <summary>
        /// Wraps the minute total as a work duration attached to the project. For example, 750
        /// minutes found gives a 750-minute work duration.
        /// </summary>
        public DMPDuration GetCumulativeWork(DateTime start, DateTime finish)
        {
            bool foundWork = false;
            double cw = this.GetCumulativeWork(start, finish, ref foundWork);
            // Null means no work was found in the range, so callers can show blank rather than
            // zero.
            if (foundWork)
            {
                DMPDuration dur = DMPDuration.FromTotalMinutes(this.DMP, cw);
                dur.Work = true;
                dur.DMP = this.DMP;
                return dur;
            }
            else
                return null;
        }
        public double GetCumulativeWork(DateTime start, DateTime finish, ref bool foundWork)
        {
            // Ranges outside the resource span contribute nothing. foundWork is left as the caller
            // set it.
            if (false == this.IsDuringResource(start, finish))
                return 0;

            double work = 0;
            if (this.IsGroupHeader)
            {
                foreach (DMBase item in this.GroupedItems)
                {
                    if (item is DMPResource)
                    {
                        DMPResource res = (DMPResource)item;
                        // Nested resources share the caller's foundWork through ref, so work found
                        // anywhere in the group marks it as found.
                        work += res.GetCumulativeWork(start, finish, ref foundWork);
                    }
                    else if (item is DMPAssignment)
                    {
                        DMPAssignment assignment = (DMPAssignment)item;
                        // Group headers sum the planned work of grouped assignments. Completed
                        // work is excluded here, because includeCompleted is false in this
                        // overload.
                        work += assignment.GetPlannedWork(start, finish, false, ref foundWork);
                    }
                }
            }
            else
            {
                foreach (DMPAssignment assignment in this.TaskResourceAssignments)
                {
                    if (assignment.IsMaterial)
                        // must continue - we don't want to add material to cumulative work
                        continue;

                    work += assignment.GetPlannedWork(start, finish, false, ref foundWork);
                }
            }
            return work;
        }

        /// <summary>
        /// Returns planned work, completed work included, as a work duration, or null when nothing
        /// was found.
        /// </summary>
        public DMPDuration GetPlannedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            bool foundWork = false;
            double pw = this.GetPlannedWork(start, finish, showSuggested, ref foundWork);
            // Null means no work was found, which callers show as blank.
            if (foundWork)
            {
                DMPDuration dur = DMPDuration.FromTotalMinutes(this.DMP, pw);
                dur.Work = true;
                dur.DMP = this.DMP;
                return dur;
            }
            else
                return null;
        }

        /// <summary>
        /// This form passes includeCompleted as true and discards foundWork, so a 0 result can mean
        /// either zero work or no work found.
        /// </summary>
        public double GetPlannedWork(DateTime start, DateTime finish)
        {
            bool foundWork = false;
            return this.GetPlannedWork(start, finish, false, ref foundWork);
        }

        /// <summary>
        /// Callers that do not choose includeCompleted get it fixed to true here.
        /// </summary>
        public double GetPlannedWork(DateTime start, DateTime finish, bool showSuggested, ref bool foundWork)
        {
            return this.GetPlannedWork(start, finish, showSuggested, true, ref foundWork);
        }

        /// <summary>
        /// includeCompleted is a value parameter. Forcing it below changes only this call's copy,
        /// never the caller's variable.
        /// </summary>
        public double GetPlannedWork(DateTime start, DateTime finish, bool showSuggested, bool includeCompleted, ref bool foundWork)
        {
            // Outside the span, or with no total work, the result is 0 without visiting any
            // assignments. This also applies to a group header through its own Work value.
            if (false == this.IsDuringResource(start, finish) || this.Work.Duration == TimeSpan.Zero)
                return 0;

            double work = 0;
            // Without a project there is nothing to compute from, so the result stays 0.
            if (this.DMP != null)
            {
                if (this.IsGroupHeader)
                {
                    foreach (DMBase item in this.GroupedItems)
                    {
                        if (item is DMPResource)
                        {
                            DMPResource res = (DMPResource)item;
                            // The grouped resource's found flag is not passed through. The work >
                            // 0 check at the end covers it.
                            work += res.GetPlannedWork(start, finish);
                        }
                        else if (item is DMPAssignment)
                        {
                            DMPAssignment assignment = (DMPAssignment)item;
                            // Grouped assignments receive includeCompleted as passed in, without
                            // the forcing applied to a normal resource's own list.
                            work += assignment.GetPlannedWork(start, finish, false, includeCompleted, ref foundWork);
                        }
                    }
                }
                else if (this.TaskResourceAssignments.Count > 0)
                {
                    // If any unfinished assignment overlaps the range, includeCompleted is forced
                    // on for all assignments below, so completed assignments count alongside it.
                    // The caller's value holds only when every overlapping assignment is complete.
                    foreach (DMPAssignment assignment in this.TaskResourceAssignments)
                    {
                        if (!assignment.IsCompleted() && assignment.IsDuringAssignment(start, finish))
                        {
                            includeCompleted = true;
                            // One unfinished overlapping assignment is enough, so the scan stops
                            // at the first one.
                            break;
                        }
                    }
                    foreach (DMPAssignment assignment in this.TaskResourceAssignments)
                    {
                        if (assignment.IsMaterial)
                            // must continue - we don't want to add material to planned work
                            continue;

                        // The pass that decides includeCompleted also looks at material
                        // assignments. Only this summing pass skips them.
                        work += assignment.GetPlannedWork(start, finish, false, includeCompleted, ref foundWork);
                    }
                }
            }

            // Any positive total marks work as found, including totals from grouped resources.
            if (work > 0)
                foundWork = true;
            return work;
        }

        /// <summary>
        /// Recomputes the Work, ActualWork and RemainingWork totals from the assignments' own work
        /// values.
        /// </summary>
        public void UpdateWork()
        {
            try
            {
                // Only work resources with assignments are recalculated. Others keep their
                // imported totals.
                if (this.ResourceType.ResourceType != DMPResourceType.RESOURCETYPE.WORK
                    || this.TaskResourceAssignments.Count == 0)
                    return;
                double totalWork = 0;
                double totalActual = 0;
                foreach (DMPAssignment assignment in this.TaskResourceAssignments)
                {
                    // Material assignments are included here, so every assignment's work and
                    // actual work are added.
                    totalWork += assignment.AssignmentWork.TotalMinutes;
                    totalActual += assignment.AssignmentActualWork.TotalMinutes;
                }
                // The setters mark each value as work and attach the project.
                this.ResourceWork = DMPDuration.FromTotalMinutes(DMP, totalWork);
                this.ResourceActualWork = DMPDuration.FromTotalMinutes(DMP, totalActual);
                // Remaining work is total minus actual and is not clamped. Example: 2400 and 900
                // minutes give 1500, and actual above total gives a negative value.
                this.ResourceRemainingWork = DMPDuration.FromTotalMinutes(DMP, totalWork - totalActual);
            }
            catch (Exception exc)
            {
                // Failures are logged. Totals already assigned before the failure stay set.
                Logging.Log(exc);
            }
            return;
        }
        /// <summary>
        /// Updates the peak units and overallocation for this resource
        /// </summary>
        public void UpdateOverallocation()
        {
            try
            {
                // Both cached bounds are cleared first so that the guard below reads ResourceStart
                // and ResourceFinish through their getters, which rebuild them from the current
                // assignments. Without this, a span cached before the assignments changed would
                // set the range of days scanned.
                this.ResourceStart = null;
                this.ResourceFinish = null;
                // Only work resources with some total work and a valid computed span are measured.
                // Returning here leaves PeakUnits and OverAllocated holding whatever they had
                // before, because they are reset only after this check.
                if (this.ResourceType.ResourceType != DMPResourceType.RESOURCETYPE.WORK
                    || this.ResourceWork.Duration == TimeSpan.Zero
                    || this.ResourceStart.isValid == false
                    || this.ResourceFinish.isValid == false)
                    return;

                // Reset before the scan so the result is the maximum over this pass alone, not
                // over this pass and earlier ones.
                this.PeakUnits = 0;
                this.OverAllocated = false;

                // A day here is 24 elapsed hours, not a working day taken from the calendar, so
                // non-working days are scanned like any other.
                TimeSpan dayDuration = System.TimeSpan.FromDays(1);

                // The scan walks whole days starting at midnight of the resource's first day.
                // finish is always start plus one day, so each pass covers the half-open range
                // from start to finish.
                DateTime start = this.ResourceStart.Date.Date;
                DateTime finish = start + dayDuration;
                // resource start/finish has time attached, setting the finish to midnight of the day
                // before will not allow that one day to be counted towards peak units
                // on the resource's first day

                {
                    // Removals made during the scan go to this working list, Remaining, so the
                    // resource's TaskResourceAssignments keeps every assignment.
                    DMPAssignmentSeparatorList Remaining = new DMPAssignmentSeparatorList(this.TaskResourceAssignments);

                    // A single list is reused for every day and cleared at the top of each pass.
                    List<DMPTimephasedAssignment> dayList = new List<DMPTimephasedAssignment>();
                    // The test is "start at or before the resource finish", so the day that holds
                    // the finish time is still scanned. Example: a span from 09:00 on day one to
                    // 17:00 on day three gives three passes.
                    while (start <= this.ResourceFinish.Date)
                    {
                        dayList.Clear();
                        // The loop runs backward so that RemoveAt(i) only shifts entries that have
                        // already been visited.
                        for (int i = Remaining.Count - 1; i >= 0; i--)
                        {
                            // Remaining was copied from TaskResourceAssignments once, before the
                            // day loop. Removals made on earlier days therefore carry over to
                            // later days.
                            DMPAssignment assnLeveled = Remaining[i];

                            // Assignments that do not overlap the current day add nothing to it.
                            // They are still checked for removal below.
                            if (assnLeveled.IsDuringAssignment(start, finish))
                            {
                                // An assignment adds several planned slices to the same day when
                                // more than one of its slices overlaps it.
                                foreach (DMPTimephasedAssignment tpa in assnLeveled.TimephasedPlanned)
                                {
                                    // The overlap test is strict at both ends. A slice that ends
                                    // exactly at this day's midnight start, or starts exactly at
                                    // its end, is not counted for this day.
                                    if (tpa.Start.CompareTo(finish) < 0 && tpa.Finish.CompareTo(start) > 0)
                                    {
                                        // dayList gathers slices from every assignment checked so
                                        // far this day, not only from the current one.
                                        dayList.Add(tpa);
                                    }
                                }
                                // Completed slices are added only after dayList already holds at
                                // least one slice for this day.
                                if (dayList.Count > 0)
                                {
                                    // Completed slices use the same strict overlap test as planned
                                    // slices.
                                    foreach (DMPTimephasedAssignment tpa in assnLeveled.TimephasedCompleted)
                                    {
                                        if (tpa.Start.CompareTo(finish) < 0 && tpa.Finish.CompareTo(start) > 0)
                                        {
                                            dayList.Add(tpa);
                                        }
                                    }
                                }
                            }

                            // An assignment that finishes before the end of the current day cannot
                            // reach any later day. It is dropped here, after it has been
                            // considered for today.
                            if (assnLeveled.AssignmentFinish.Date < finish)
                            {
                                Remaining.RemoveAt(i);
                            }

                        }
                        // Holds the highest concurrent units found for this day. It is compared
                        // against PeakUnits after the slices are examined.
                        double unitValue = 0;
                        // With a single slice there is nothing to add together. When the whole
                        // assignment lies inside this one day, the assignment's own units are
                        // taken; otherwise the slice's units are used.
                        if (dayList.Count == 1)
                        {
                            DMPTimephasedAssignment tpa = dayList[0];
                            // tpa.Assignment may be null, and then the slice's own units are used.
                            if (tpa.Assignment != null && tpa.Assignment.AssignmentStart.CompareTo(start) >= 0
                                && tpa.Assignment.AssignmentFinish.CompareTo(finish) <= 0)
                            {
                                // Example: an assignment from 10:00 to 15:00 inside the day at 50
                                // units gives 50, taken from the assignment rather than from its
                                // slice.
                                unitValue = tpa.Assignment.AssignmentUnits;
                            }
                            else
                            {
                                // This branch is taken for an assignment that starts before this
                                // day or ends after it, and for a slice with no assignment.
                                unitValue = tpa.Units;
                            }
                        }
                        else
                        {
                            // With several slices, each slice's units are added to the units of
                            // every other slice running at that slice's start instant, and the
                            // largest sum is kept. Example: slices of 50, 75 and 40 units, where
                            // the 75 and the 40 are both running when the 50 starts, give 165. If
                            // the 40 starts later, the sum for the 50 is 125 and the 40's own sum
                            // is checked separately.
                            for (int j = 0; j < dayList.Count; j++)
                            {
                                // With an empty dayList this loop does not run, so the day
                                // contributes 0 and PeakUnits is unchanged.
                                DMPTimephasedAssignment tpa = dayList[j];

                                // max starts at the measured slice's own units and grows by the
                                // units of each other slice running at that slice's start.
                                double max = tpa.Units;
                                // The slice being measured is taken out of the copy so that its
                                // units are not counted twice. List.Remove drops only the first
                                // matching entry.
                                List<DMPTimephasedAssignment> dayListExcludingThisDay = new List<DMPTimephasedAssignment>(dayList);
                                // The copy is rebuilt for each slice, so the work per day grows
                                // with the square of the slice count.
                                dayListExcludingThisDay.Remove(tpa);
                                foreach (DMPTimephasedAssignment tpaOther in dayListExcludingThisDay)
                                {
                                    // Concurrency is tested only at the start of the measured
                                    // slice. Overlaps that begin later are measured when their own
                                    // slice's turn comes.
                                    if (tpaOther.IsDuringTPAssignment(tpa.Start.Date))
                                        max += tpaOther.Units;
                                }
                                if (max > unitValue)
                                    unitValue = max;
                            }
                        }
                        // PeakUnits ends up as the highest daily value across the whole span.
                        if (this.PeakUnits < unitValue)
                            this.PeakUnits = unitValue;
                        // Moves on to the next day. finish stays exactly one day ahead of start.
                        start = finish;
                        finish += dayDuration;
                    }
                }
                // PeakUnits and MaxUnits use the same percent scale, and only a strictly greater
                // peak counts. Example: a peak of 150 against MaxUnits 100 sets the flag; a peak
                // of exactly 100 does not.
                if (this.PeakUnits > this.MaxUnits)
                    this.OverAllocated = true;
            }
            catch (Exception exc)
            {
                // Exceptions are logged and not rethrown. PeakUnits may then hold the maximum of
                // the days processed before the failure.
                Logging.Log(exc);
            }
        }

        /// <summary>
        /// Returns true if the given time range constitutes an overallocation for this resource
        /// </summary>
        /// <param name="start"></param>
        /// <param name="finish"></param>
        /// <returns></returns>
        public bool IsOverallocated(DateTime start, DateTime finish)
        {
            // This passes includeCompleted as false. GetPlannedWork still turns it on when any
            // unfinished assignment overlaps the range.
            return (this.GetOverallocation(start, finish, false) != null);
        }

        /// <summary>
        /// Returns a DMPDuration for work overallocation, as a result of planned work / Max units
        /// NULL if the value is not overallocated.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="finish"></param>
        /// <returns></returns>
        public DMPDuration GetOverallocation(DateTime start, DateTime finish, bool includeCompleted)
        {
            // This overload discards the load percentage that the ref form writes to units.
            double units = 0;
            return this.GetOverallocation(start, finish, includeCompleted, ref units);
        }

        /// <summary>
        /// Returns a DMPDuration for work overallocation, as a result of planned work / Max units
        /// NULL if the value is not overallocated.
        /// A value is only overallocated if availability (hours) is less than work hours
        /// Also, overallocation is only calculated for work items.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="finish"></param>
        /// <returns></returns>
        public DMPDuration GetOverallocation(DateTime start, DateTime finish, bool includeCompleted, ref double units)
        {
            // Material and other non-work resources are never reported as overallocated. The null
            // result means "not overallocated", the same as when there is no excess.
            if (this.ResourceType.ResourceType != DMPResourceType.RESOURCETYPE.WORK)
            {
                return null;
            }
            bool foundWork = false;
            // planned is in minutes. This call also reads ResourceStart and ResourceFinish through
            // IsDuringResource, which fills the cached Start and Finish fields used for clamping
            // below.
            double planned = this.GetPlannedWork(start, finish, false, includeCompleted, ref foundWork);
            // If no work is found in the range, the result is null, meaning not overallocated.
            if (foundWork)
            {
                // GetActiveCalendar falls back through grouped items to the project calendar. Only
                // when all of these are missing is overallocation left uncalculated.
                DMPCalendar cal = this.GetActiveCalendar();
                if (cal != null)
                {
                    // The range is clamped to the resource's own span, so calendar time before the
                    // resource starts or after it finishes does not add availability.
                    if (start < this.Start.Date)
                    {
                        start = this.Start.Date;
                    }
                    if (finish > this.Finish.Date)
                    {
                        finish = this.Finish.Date;
                    }
                    // Availability is calendar work in the same minutes as planned work, scaled by
                    // MaxUnits as a percent. Example: five working days of 480 minutes give 2400
                    // minutes; with MaxUnits 50 that is 1200 minutes available.
                    double availableWork = cal.GetWork(start, finish) * (this.MaxUnits / 100);
                    // Only work strictly above availability counts. Planned work equal to
                    // availability returns null.
                    if (planned > availableWork)
                    {
                        // units is the load as a percent of availability. Example: 1800 planned
                        // minutes against 1200 available gives 150.
                        units = (planned / availableWork) * 100;
                        // The returned duration is the excess only. In the example above it is 600
                        // minutes, flagged as work so it formats as work time.
                        DMPDuration dur = DMPDuration.FromTotalMinutes(this.DMP, planned - availableWork);
                        dur.Work = true;
                        dur.DMP = this.DMP;
                        return dur;
                    }
                }
            }
            // units is left unchanged whenever null is returned.
            return null;
        }

        /// <summary>
        /// Returns a DMPDuration (for this resource) for the difference between availability and planned work.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="finish"></param>
        /// <returns></returns>
        public DMPDuration GetRemainingAvailability(DateTime start, DateTime finish)
        {
            // get the work from the calendar
            DMPCalendar cal = this.GetActiveCalendar();
            // Without any calendar there is no availability to compare against, so the result is
            // null rather than zero.
            if (cal != null)
            {
                // CALENDAR work
                double calendarWork = cal.GetWork(start, finish) * (this.MaxUnits / 100);

                // subtract out the planned work
                bool foundWork = false;
                // Planned work includes completed work for the range, because this overload passes
                // includeCompleted as true.
                double planned = this.GetPlannedWork(start, finish, false, ref foundWork);

                // The result is clamped at zero, so an overallocated range shows no remaining
                // availability rather than a negative value. Example: 2400 available and 3000
                // planned gives 0.
                DMPDuration dur = DMPDuration.FromTotalMinutes(this.DMP, Math.Max(0, calendarWork - planned));
                // Unlike GetOverallocation, the range is not clamped to the resource span here, so
                // calendar time outside the span counts as available.
                dur.Work = true;
                dur.DMP = this.DMP;
                return dur;
            }
            return null;
        }

        /// <summary>
        /// Returns completed work as a work duration, or null when no work was found in the range.
        /// </summary>
        public DMPDuration GetCompletedWork(DateTime start, DateTime finish, bool showSuggested)
        {
            bool foundWork = false;
            double cw = this.GetCompletedWork(start, finish, showSuggested, ref foundWork);
            if (foundWork)
            {
                DMPDuration dur = DMPDuration.FromTotalMinutes(this.DMP, cw);
                dur.Work = true;
                dur.DMP = this.DMP;
                return dur;
            }
            else
                return null;
        }

        /// <summary>
        /// foundWork is discarded, so a 0 result can mean either zero work or no work found.
        /// </summary>
        public double GetCompletedWork(DateTime start, DateTime finish)
        {
            bool foundWork = false;
            return this.GetCompletedWork(start, finish, false, ref foundWork);
        }

        public double GetCompletedWork(DateTime start, DateTime finish, bool showSuggested, ref bool foundWork)
        {
            // Zero outside the span or when the resource has no actual work.
            if (false == this.IsDuringResource(start, finish) || this.ActualWork.Duration == TimeSpan.Zero)
                return 0;

            // When the whole resource span lies inside the range, the stored total actual work is
            // returned directly without walking assignments. Example: a resource with 900 actual
            // minutes queried over a wider range gives 900.
            if (this.Start.CompareTo(start) >= 0 &&
                this.Finish.CompareTo(finish) <= 0)
            {
                // The shortcut reads this.Start and this.Finish without a null check.
                // IsDuringResource above has already filled them through their getters.
                foundWork = true;
                return this.ActualWork.TotalMinutes;
            }

            double work = 0;

            if (this.DMP != null)
            {
                if (this.IsGroupHeader)
                {
                    foreach (DMBase item in this.GroupedItems)
                    {
                        if (item is DMPResource)
                        {
                            DMPResource res = (DMPResource)item;
                            // The grouped resource's found flag is not passed through. The work >
                            // 0 check at the end covers it.
                            work += res.GetCompletedWork(start, finish);
                        }
                        else if (item is DMPAssignment)
                        {
                            DMPAssignment assignment = (DMPAssignment)item;
                            work += assignment.GetCompletedWork(start, finish, false, ref foundWork);
                        }
                    }
                }
                else if (this.TaskResourceAssignments.Count > 0)
                {
                    foreach (DMPAssignment assignment in this.TaskResourceAssignments)
                    {
                        if (assignment.IsMaterial)
                            // must continue - we don't want to add material to completed work
                            continue;

                        work += assignment.GetCompletedWork(start, finish, false, ref foundWork);
                    }
                }

            }

            // Any positive total marks work as found, including totals from grouped resources.
            if (work > 0)
                foundWork = true;
            return work;
        }
        #endregion

        /// <summary>
        /// Returns the resources active calendar
        /// </summary>
        /// <returns></returns>
        public DMPCalendar GetActiveCalendar()
        {
            DMPCalendar cal = this.Calendar;
            // For a group header without its own calendar, the first calendar found among the
            // grouped items, in their order, is used.
            if (cal == null && this.IsGroupHeader == true)
            {
                foreach (DMBase item in this.GroupedItems)
                {
                    if (item is DMPResource)
                    {
                        DMPResource res = (DMPResource)item;
                        // Nested group resources search their own groups in turn, so the first
                        // calendar found depth-first is the one used.
                        cal = res.GetActiveCalendar();
                    }
                    else if (item is DMPAssignment)
                    {
                        DMPAssignment assignment = (DMPAssignment)item;
                        // For an assignment, the item's Calendar is taken as it is, with no
                        // further fallback at that level.
                        cal = assignment.Calendar;
                    }
                    if (cal != null)
                    {
                        break;
                    }
                }
            }
            // The final fallback is the project's calendar 1. The result is null only when nothing
            // else applies and there is no project.
            if (cal == null && this.DMP != null)
            {
                cal = this.DMP.GetCalendar(1);
            }
            return cal;
        }

        #region Validations
        public bool ValidateValue(string propertyName, object value, bool showErrorMessage)
        {
            // Only checks that the property exists. The value and showErrorMessage do not affect
            // the result.
            PropertyInfo property = this.GetType().GetProperty(propertyName);
            if (property == null)
                return false;

            return true;
        }
        #endregion

        #region Get name / uid
        /// <summary>
        /// Returns the Resource's name for display.
        /// </summary>
        /// <returns>name or empty string</returns>
        public override string GetName()
        {
            // GetName goes through ResourceName, so it shows a pending selected name while
            // selected values are shown.
            return this.ResourceName;
        }

        public override int GetResourceID()
        {
            return this.ResourceResourceID;
        }
        public override int GetOriginalUniqueID()
        {
            return this.ResourceOriginalUniqueID;
        }
        #endregion

        #region Hyperlink
        /// <summary>
        /// Returns the complete hyperlink string (address plus optional '#' followed by the subaddress)
        /// Returns an empty string if the hyperlink and related information is unavailable
        /// </summary>
        /// <returns></returns>
        public string GetHyperlink()
        {
            // The address-based link is preferred. The plain hyperlink text is used only when
            // there is no address or subaddress.
            if (false == string.IsNullOrEmpty(this.ResourceHyperlinkHref))
                return ResourceHyperlinkHref;
            else
                return this.ResourceHyperlink;
        }

        #endregion

        #region Recommended Index

        public int GetRecommendedIndex(List<DMPResource> resources)
        {
            int resCount = resources.Count;
            int toTaskUID = -1; // last task
            // With a predecessor ID set, the index is just after that resource in the same
            // project. Example: a match at index 3 gives 4. No match gives -1 + 1 = 0.
            if (this.ResourcePreResourceUniqueID != 0)
            {
                // The predecessor is matched on the stored UniqueID field and on == of the
                // project. A new resource's negative GetUniqueID plays no part in this match.
                toTaskUID = resources.FindIndex(delegate(DMPResource R) { return R.UniqueID == this.ResourcePreResourceUniqueID && R.DMP == this.DMP; });
                resCount = toTaskUID + 1;
            }
            // Without a predecessor, the index is the list count, which means append at the end.
            // Example: 12 resources give 12.
            return resCount;
        }

        #endregion

        #region MapFromTaskProperty
        /// <summary>
        /// Maps a task property to a resource property
        /// </summary>
        /// <param name="taskPropertyName"></param>
        /// <returns>the resource property name, or the passed name if there is no mapping</returns>
        public static string MapFromTaskProperty(string taskPropertyName)
        {
            // Task column names are translated so that resource rows can fill task-oriented
            // columns.
            string resource = taskPropertyName;
            // Names without a mapping pass through unchanged, so resource property names can also
            // be given directly.
            switch (taskPropertyName)
            {
                // Each case maps one task name, and the match is exact and case-sensitive.
                case "TaskActualWork": resource = "ResourceActualWork"; break;
                case "TaskWork": resource = "ResourceWork"; break;
                case "TaskRemainingWork": resource = "ResourceRemainingWork"; break;
                case "TaskWorkContour": resource = "ResourceWorkContour"; break;
                case "TaskStart": resource = "ResourceStart"; break;
                case "TaskFinish": resource = "ResourceFinish"; break;
                // Task name columns show the read-only branch name, which follows the selected
                // value.
                case "TaskName": resource = "ResourceNameBranch"; break;
                case "TaskActualCost": resource = "ResourceActualCost"; break;
                case "TaskCost": resource = "ResourceCost"; break;
                // The task's assignments column shows the resource name on resource rows.
                case "TaskResourceAssignments": resource = "ResourceName"; break;
                case "TaskAssignment": resource = "ResourceAssignment"; break;
                case "TaskAssignmentDelay": resource = "ResourceAssignmentDelay"; break;
                case "TaskAssignmentUnits": resource = "ResourceAssignmentUnits"; break;
                case "TaskIndicators": resource = "ResourceIndicators"; break;
                case "TaskID": resource = "ResourceID"; break;
                case "TaskUniqueID": resource = "ResourceUniqueID"; break;
                case "TaskProjectName": resource = "ResourceProjectName"; break;
            }
            return resource;
        }
        #endregion
    }
}
