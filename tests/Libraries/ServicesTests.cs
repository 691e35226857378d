/*
 * Covers static helpers used on data from outside the program: date parsing and a comparison that
 * tolerates small differences, loading downloaded XML that contains a stray control character, and
 * display names for enum values.
 */
using System;
using System.IO;
using System.Xml;
using ObraRo;
using Xunit;

namespace Tests.Libraries
{
    public class ServicesTests
    {
        [Fact]
        public void BugzillaDateStringsParseAndCompareWithTolerance()
        {
            // As the Bugzilla grid sorts its date columns: full dates with a zone, and "day time".
            DateTime date;
            Assert.True(DateTimeServices.ParseDateTime("2008-03-05 14:22 PST", out date));
            Assert.Equal(new DateTime(2008, 3, 5, 14, 22, 0), date);

            // A weekday with a time resolves to that weekday within the past seven days, today
            // included, so the resulting date depends on when the test runs.
            Assert.True(DateTimeServices.ParseDateTime("Mon 09:15", out date));
            Assert.Equal(DayOfWeek.Monday, date.DayOfWeek);
            Assert.InRange((DateTime.Today - date.Date).TotalDays, 0, 6);
            Assert.Equal(new TimeSpan(9, 15, 0), date.TimeOfDay);

            // Differences under a second compare equal: 900 ms gives 0, while a full second makes
            // the earlier value compare as -1.
            Assert.Equal(0, DateTimeServices.CompareDateTime(date, date.AddMilliseconds(900)));
            Assert.Equal(-1, DateTimeServices.CompareDateTime(date, date.AddSeconds(1)));
        }

        [Fact]
        public void XmlWithAStrayControlCharacterIsRepairedOnLoad()
        {
            // As the update check and the Bugzilla loader read downloaded XML.
            string file = IOServices.GetTempFileName();
            File.WriteAllText(file, "<bug><short_desc>Crash\u0001on save</short_desc></bug>");
            XmlDocument doc = new XmlDocument();

            Assert.Null(XmlServices.LoadXMLDoc(file, true, ref doc));
            Assert.Equal("Crash on save", doc.DocumentElement.InnerText);
            IOServices.DeleteFileSafe(file);
        }

        [Fact]
        public void EnumWrapperShowsDescriptionsAndParsesThemBack()
        {
            // GetEnums lists the values in declaration order, and ToString on each item shows its
            // description rather than the member name.
            var enums = EnumWrapper<Statistics.STATISTICS_FIELDS>.GetEnums();
            Assert.Equal("User ID", enums[0].ToString());
            Assert.Equal(Statistics.STATISTICS_FIELDS.FREE_START, EnumWrapper<Statistics.STATISTICS_FIELDS>.ParseFromString("Free Start").obj);
        }
    }
}
