// Stand-in for net.sf.mpxj.ProjectHeader of the MPXJ plan-file library, written from the
// program's calls: the project's summary information, calendar settings (minutes per day and
// week, days per month) and currency settings.
using Integer = java.lang.Integer;
using Number = java.lang.Number;
using Date = java.util.Date;

namespace net.sf.mpxj
{
    public sealed class ProjectHeader
    {
        private readonly ProjectFile parentFile;
        /// <summary>
        /// MPXJ's ProjectHeader also carries date, time and number-format settings such as the
        /// decimal separator and date order, which this stub has no fields for.
        /// </summary>
        private string projectTitle, subject, author, company, manager, category, keywords, comments, hyperlinkBase, calendarName;
        private string currencySymbol = "$", currencyCode;
        private Date startDate, finishDate, currentDate, statusDate, actualStart, actualFinish, baselineStart, baselineFinish, creationDate;
        private Duration duration, work, actualDuration, actualWork, baselineDuration, baselineWork;
        private Number cost, actualCost, baselineCost, percentageComplete, daysPerMonth;
        /// <summary>
        /// These start as null here, while MPXJ's ProjectHeader sets 480 minutes per day, 2400 per
        /// week and two currency digits when it is built, so code that turns durations into minutes
        /// or formats costs from this stub meets null unless a reader has set them.
        /// </summary>
        private Integer minutesPerDay, minutesPerWeek, currencyDigits;
        private CurrencySymbolPosition symbolPosition = CurrencySymbolPosition.BEFORE;
        private TimeUnit defaultWorkUnits = TimeUnit.HOURS, defaultDurationUnits = TimeUnit.DAYS;

        internal ProjectHeader(ProjectFile file) { parentFile = file; }

        public ProjectFile getParentFile() { return parentFile; }
        public string getProjectTitle() { return projectTitle; }
        public void setProjectTitle(string value) { projectTitle = value; }
        public string getSubject() { return subject; }
        public void setSubject(string value) { subject = value; }
        public string getAuthor() { return author; }
        public void setAuthor(string value) { author = value; }
        public string getCompany() { return company; }
        public void setCompany(string value) { company = value; }
        public string getManager() { return manager; }
        public void setManager(string value) { manager = value; }
        public string getCategory() { return category; }
        public void setCategory(string value) { category = value; }
        public string getKeywords() { return keywords; }
        public void setKeywords(string value) { keywords = value; }
        public string getComments() { return comments; }
        public void setComments(string value) { comments = value; }
        public string getHyperlinkBase() { return hyperlinkBase; }
        public void setHyperlinkBase(string value) { hyperlinkBase = value; }
        public string getCalendarName() { return calendarName; }
        public void setCalendarName(string value) { calendarName = value; }

        public Date getStartDate() { return startDate; }
        public void setStartDate(Date value) { startDate = value; }
        public Date getFinishDate() { return finishDate; }
        public void setFinishDate(Date value) { finishDate = value; }
        public Date getCurrentDate() { return currentDate; }
        public void setCurrentDate(Date value) { currentDate = value; }
        public Date getStatusDate() { return statusDate; }
        public void setStatusDate(Date value) { statusDate = value; }
        public Date getCreationDate() { return creationDate; }
        public void setCreationDate(Date value) { creationDate = value; }
        public Date getActualStart() { return actualStart; }
        public void setActualStart(Date value) { actualStart = value; }
        public Date getActualFinish() { return actualFinish; }
        public void setActualFinish(Date value) { actualFinish = value; }
        public Date getBaselineStart() { return baselineStart; }
        public void setBaselineStart(Date value) { baselineStart = value; }
        public Date getBaselineFinish() { return baselineFinish; }
        public void setBaselineFinish(Date value) { baselineFinish = value; }

        public Duration getDuration() { return duration; }
        public void setDuration(Duration value) { duration = value; }
        public Duration getWork() { return work; }
        public void setWork(Duration value) { work = value; }
        public Duration getActualDuration() { return actualDuration; }
        public void setActualDuration(Duration value) { actualDuration = value; }
        public Duration getActualWork() { return actualWork; }
        public void setActualWork(Duration value) { actualWork = value; }
        public Duration getBaselineDuration() { return baselineDuration; }
        public void setBaselineDuration(Duration value) { baselineDuration = value; }
        public Duration getBaselineWork() { return baselineWork; }
        public void setBaselineWork(Duration value) { baselineWork = value; }
        public Number getCost() { return cost; }
        public void setCost(Number value) { cost = value; }
        public Number getActualCost() { return actualCost; }
        public void setActualCost(Number value) { actualCost = value; }
        public Number getBaselineCost() { return baselineCost; }
        public void setBaselineCost(Number value) { baselineCost = value; }
        public Number getPercentageComplete() { return percentageComplete; }
        public void setPercentageComplete(Number value) { percentageComplete = value; }

        public Integer getMinutesPerDay() { return minutesPerDay; }
        public void setMinutesPerDay(Integer value) { minutesPerDay = value; }
        public Integer getMinutesPerWeek() { return minutesPerWeek; }
        public void setMinutesPerWeek(Integer value) { minutesPerWeek = value; }
        public Number getDaysPerMonth() { return daysPerMonth; }
        public void setDaysPerMonth(Number value) { daysPerMonth = value; }
        public TimeUnit getDefaultWorkUnits() { return defaultWorkUnits; }
        public void setDefaultWorkUnits(TimeUnit value) { defaultWorkUnits = value; }
        public TimeUnit getDefaultDurationUnits() { return defaultDurationUnits; }
        public void setDefaultDurationUnits(TimeUnit value) { defaultDurationUnits = value; }

        public string getCurrencySymbol() { return currencySymbol; }
        public void setCurrencySymbol(string value) { currencySymbol = value; }
        public Integer getCurrencyDigits() { return currencyDigits; }
        public void setCurrencyDigits(Integer value) { currencyDigits = value; }
        public string getCurrencyCode() { return currencyCode; }
        public void setCurrencyCode(string value) { currencyCode = value; }
        public CurrencySymbolPosition getSymbolPosition() { return symbolPosition; }
        public void setSymbolPosition(CurrencySymbolPosition value) { symbolPosition = value; }
    }
}
