/*
 * Holds the project-level summary of a schedule: descriptive text, scheduled, baseline and actual
 * dates, durations, work and costs, plus the working-time settings used when minutes are turned
 * back into durations. Most string setters ignore null, so those fields keep their empty-string
 * start, while remaining duration, work and cost are computed on every read from the planned and
 * actual pairs. For mail templates the object answers to the "P:" prefix and lets the base class
 * build the property list and the columns that values are read through, once for all instances.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DashBoard
{
    /// <summary>
    /// The component model uses the converter named here whenever it needs to convert a project
    /// instance, for example for display in a property grid.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(DMPProjectTypeConverter))]
    public class DMPProject : DMBase, IMailTemplateObject
    {
        #region Constructors

        public DMPProject()
        {
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Text fields start empty, and most setters below drop null, so these stay non-null;
        /// CalendarName is the exception because its setter stores any value.
        /// </summary>
        string FilePath = String.Empty;
        string Title = String.Empty;
        string Manager = String.Empty;
        string Subject = String.Empty;
        string Author = String.Empty;
        string Company = String.Empty;
        string Category = String.Empty;
        string Keywords = String.Empty;
        string Comments = String.Empty;
        string CalendarName = String.Empty;
        string HyperlinkBase = String.Empty;
        string CurrencySymbol = String.Empty;
        string CurrencyCode = String.Empty;

        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so every date reads as that minimum until a
        /// caller assigns it.
        /// </summary>
        DateTime StartDate = new DateTime();
        DateTime BaselineStartDate = new DateTime();
        DateTime ActualStartDate = new DateTime();
        DateTime FinishDate = new DateTime();
        DateTime BaselineFinishDate = new DateTime();
        DateTime ActualFinishDate = new DateTime();
        DateTime CurrentDate = new DateTime();

        /// <summary>
        /// Each duration and work value starts as a fresh DMPDuration, and the setters drop null,
        /// so the remaining-value getters can read TotalMinutes without checking for null.
        /// </summary>
        DMPDuration ActualDuration = new DMPDuration();
        DMPDuration Duration = new DMPDuration();
        DMPDuration BaselineDuration = new DMPDuration();

        DMPDuration ActualWork = new DMPDuration();
        DMPDuration Work = new DMPDuration();
        DMPDuration BaselineWork = new DMPDuration();

        double ActualCost = 0;
        double Cost = 0;
        double BaselineCost = 0;
        double PercentComplete = 0;

        /// <summary>
        /// Working-time defaults: 8*60 = 480 minutes per day and 5*8*60 = 2400 minutes per week,
        /// which is five eight-hour days. MinsPerDay is the value that the remaining-duration and
        /// remaining-work getters pass on.
        /// </summary>
        int MinsPerDay = 8 * 60;
        int MinsPerWeek = 5 * 8 * 60;
        int DaysPerMonth = 20;
        int CurrencyDigits = 2;
        /// <summary>
        /// Two-slot format string that is only stored here; string.Format with "{0}{1}" would join
        /// its two arguments with nothing between them.
        /// </summary>
        string CurrencyFormat = "{0}{1}";

        /// <summary>
        /// Default display units are hours for work and days for duration.
        /// </summary>
        DMPDuration.TimeUnit WorkTimeUnits = DMPDuration.TimeUnit.HOURS;
        DMPDuration.TimeUnit DurationTimeUnits = DMPDuration.TimeUnit.DAYS;

        /// <summary>
        /// Starts null and changes only through ProjectCalendar; nothing in this class resolves it
        /// from CalendarName.
        /// </summary>
        DMPCalendar PCalendar = null;

        #endregion

        #region Properties

        public DMPDuration.TimeUnit ProjectWorkTimeUnits
        {
            get { return WorkTimeUnits; }
            set { WorkTimeUnits = value; }
        }

        public DMPDuration.TimeUnit ProjectDurationTimeUnits
        {
            get { return DurationTimeUnits; }
            set { DurationTimeUnits = value; }
        }

        public string ProjectTitle
        {
            get { return Title; }
            // Null is ignored instead of stored, so the title keeps its previous value and
            // ToString never returns null.
            set
            {
                if (value != null)
                {
                    Title = value;
                }
            }
        }


        public string ProjectFilePath
        {
            get { return FilePath; }
            set
            {
                if (value != null)
                {
                    FilePath = value;
                }
            }
        }

        public string ProjectManager
        {
            get { return Manager; }
            set
            {
                if (value != null)
                {
                    Manager = value;
                }
            }
        }

        public string ProjectSubject
        {
            get { return Subject; }
            set
            {
                if (value != null)
                {
                    Subject = value;
                }
            }
        }

        public string ProjectAuthor
        {
            get { return Author; }
            set
            {
                if (value != null)
                {
                    Author = value;
                }
            }
        }

        public string ProjectCompany
        {
            get { return Company; }
            set
            {
                if (value != null)
                {
                    Company = value;
                }
            }
        }

        public string ProjectCategory
        {
            get { return Category; }
            set
            {
                if (value != null)
                {
                    Category = value;
                }
            }
        }

        public string ProjectKeywords
        {
            get { return Keywords; }
            set
            {
                if (value != null)
                {
                    Keywords = value;
                }
            }
        }

        public string ProjectComments
        {
            get { return Comments; }
            set
            {
                if (value != null)
                {
                    Comments = value;
                }
            }
        }

        public string ProjectHyperlinkBase
        {
            get { return HyperlinkBase; }
            // Unlike the neighbouring setters, null clears the field to an empty string instead of
            // keeping the old value.
            set
            {
                if (value != null)
                {
                    HyperlinkBase = value;
                }
                else
                {
                    HyperlinkBase = String.Empty;
                }
            }
        }

        public string ProjectCurrencySymbol
        {
            get { return CurrencySymbol; }
            // Null falls back to the currency symbol of the current culture at the moment of the
            // call; a later change of culture does not update the stored symbol.
            set
            {
                if (value != null)
                {
                    CurrencySymbol = value;
                }
                else
                {
                    CurrencySymbol = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
                }
            }
        }

        public string ProjectCurrencyFormat
        {
            get { return CurrencyFormat; }
            set
            {
                if (value != null)
                {
                    CurrencyFormat = value;
                }
            }
        }

        public string ProjectCurrencyCode
        {
            get { return CurrencyCode; }
            set
            {
                if (value != null)
                {
                    CurrencyCode = value;
                }
            }
        }

        public int ProjectCurrencyDigits
        {
            get { return CurrencyDigits; }
            set { CurrencyDigits = value; }
        }

        public DateTime ProjectStartDate
        {
            get { return StartDate; }
            set { StartDate = value; }
        }

        public DateTime ProjectActualStartDate
        {
            get { return ActualStartDate; }
            set { ActualStartDate = value; }
        }

        public DateTime ProjectBaselineStartDate
        {
            get { return BaselineStartDate; }
            set { BaselineStartDate = value; }
        }


        public DateTime ProjectFinishDate
        {
            get { return FinishDate; }
            set { FinishDate = value; }
        }

        public DateTime ProjectActualFinishDate
        {
            get { return ActualFinishDate; }
            set { ActualFinishDate = value; }
        }

        public DateTime ProjectBaselineFinishDate
        {
            get { return BaselineFinishDate; }
            set { BaselineFinishDate = value; }
        }

        public DateTime ProjectCurrentDate
        {
            get { return CurrentDate; }
            set { CurrentDate = value; }
        }

        public DMPDuration ProjectActualDuration
        {
            get { return ActualDuration; }
            set { if (value != null) { ActualDuration = value; } }
        }

        public DMPDuration ProjectBaselineDuration
        {
            get { return BaselineDuration; }
            set { if (value != null) { BaselineDuration = value; } }
        }

        public DMPDuration ProjectRemainingDuration
        {
            // Computed on each read as planned minus actual minutes, rebuilt with MinsPerDay. For
            // example, Duration 2400 min and ActualDuration 900 min give 1500 min, passed on with
            // 480 minutes per day. If actual exceeds planned, the difference passed on is
            // negative.
            get
            {
                return DMPDuration.FromTotalMinutes(Duration.TotalMinutes - ActualDuration.TotalMinutes, MinsPerDay);
            }
        }

        public DMPDuration ProjectDuration
        {
            get { return Duration; }
            set { if (value != null) { Duration = value; } }
        }

        public DMPDuration ProjectActualWork
        {
            get { return ActualWork; }
            set { if (value != null) { ActualWork = value; } }
        }

        public DMPDuration ProjectBaselineWork
        {
            get { return BaselineWork; }
            set { if (value != null) { BaselineWork = value; } }
        }

        public DMPDuration ProjectRemainingWork
        {
            // Same derivation as the remaining duration, but taken from Work and ActualWork; it
            // also uses MinsPerDay and ignores WorkTimeUnits.
            get
            {
                return DMPDuration.FromTotalMinutes(Work.TotalMinutes - ActualWork.TotalMinutes, MinsPerDay);
            }
        }

        public DMPDuration ProjectWork
        {
            get { return Work; }
            set { if (value != null) { Work = value; } }
        }


        public double ProjectActualCost
        {
            get { return ActualCost; }
            set { ActualCost = value; }
        }

        public double ProjectBaselineCost
        {
            get { return BaselineCost; }
            set { BaselineCost = value; }
        }

        public double ProjectRemainingCost
        {
            // A plain difference with no clamping: Cost 1000 and ActualCost 1200 give -200.
            get { return Cost - ActualCost; }
        }

        public double ProjectCost
        {
            get { return Cost; }
            set { Cost = value; }
        }

        public double ProjectPercentComplete
        {
            get { return PercentComplete; }
            set { PercentComplete = value; }
        }

        public int ProjectMinsPerDay
        {
            get { return MinsPerDay; }
            set { MinsPerDay = value; }
        }

        public int ProjectMinsPerWeek
        {
            get { return MinsPerWeek; }
            set { MinsPerWeek = value; }
        }

        public int ProjectDaysPerMonth
        {
            get { return DaysPerMonth; }
            set { DaysPerMonth = value; }
        }

        public string ProjectCalendarName
        {
            get { return CalendarName; }
            // This setter stores null as given, so unlike the other string getters this one can
            // return null.
            set { CalendarName = value; }
        }

        public DMPCalendar ProjectCalendar
        {
            get { return PCalendar; }
            set { PCalendar = value; }
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// Shows the title, which the setter keeps non-null, so an untitled project shows as an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }

        #endregion
        #region IMailTemplateObject Members

        /// <summary>
        /// Static, so every DMPProject shares these. The prefix marks project fields in mail
        /// templates, and the column set chooses which columns the base class turns into template
        /// properties.
        /// </summary>
        static string mailTemplatePrefix = "P:";
        static DGVColumnsHelper.DefaultColumnSets columnSet = DGVColumnsHelper.DefaultColumnSets.ALL_PROJECT_PROJECT_COLUMNS;

        /// <summary>
        /// Lazily filled caches shared by all instances; both stay null until GetProperties runs
        /// for the first time.
        /// </summary>
        static List<DGVColumnsHelper.ColumnHelper> MailTemplateColumns = null;
        static List<string> MailTemplateProperties = null;

        public override string GetPropertyPrefix()
        {
            return mailTemplatePrefix;
        }

        /// <summary>
        /// The first call fills both caches through the base class; every later call returns the
        /// same list object.
        /// </summary>
        public override List<string> GetProperties()
        {
            if (MailTemplateProperties == null)
            {
                base.GetMailTemplateProperties(columnSet, mailTemplatePrefix, out MailTemplateProperties, out MailTemplateColumns);
            }
            return MailTemplateProperties;
        }

        public override string GetValue(string property)
        {
            // The cached columns are passed as they stand, so before GetProperties has run once on
            // any instance this call hands null to the base lookup.
            return base.GetMailTemplateValue(property, mailTemplatePrefix, MailTemplateColumns);
        }

        /// <summary>
        /// Project-level values have no time-phased form here: every call returns null, whatever
        /// range is given.
        /// </summary>
        public override string GetTimephasedValue(string property, DateTime from, DateTime to)
        {
            return null;
        }

        public override DGVColumnsHelper.ColumnHelper GetColumn(string property)
        {
            // Same lookup path as GetValue, with the same need for GetProperties to have filled
            // the column cache first.
            return base.GetMailTemplateColumn(property, mailTemplatePrefix, MailTemplateColumns);
        }
        #endregion
    }
}
