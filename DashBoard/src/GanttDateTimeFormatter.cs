/*
 * Turns dates into Gantt time-scale labels. It looks up a named pattern for a zoom unit and fills
 * it from a fixed set of derived values. FormatInfos is the catalogue: each entry pairs a display
 * name and a zoom unit with a composite format string, whose placeholder numbers index the
 * argument list DateFormat builds, plus a sample string used to size the label. The lookup helpers
 * find entries by exact name and unit and fall back to a per-unit long-tier default. DateFormat
 * formats the date alone for entries flagged Standard; otherwise it computes half-year, quarter,
 * month, third-of-month, week and offset counts relative to a start and end date, using the
 * private helpers and the culture and week settings held in static fields. ValidateTimeScaleTiers
 * separately checks, and can repair, that three stacked tiers run from longest to shortest span.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;

namespace DashBoard
{
	public static class GanttDateTimeFormatter
	{
        /// <summary>
        /// Shared instance returned both by GetFormatInfo for the name "Overflow Indicator" and by
        /// DefaultCalendarDayTopLeftFormat, so a caller that changes its public fields changes it
        /// for every holder. Its FormatString and MaxLengthString are null, and it is not part of
        /// FormatInfos, so GetZoomFormats never lists it.
        /// </summary>
        public static FormatInfo OverflowIndicatorFormat = new FormatInfo(
            "Overflow Indicator",
            null,
            GanttInterfaceHelperClass.ZOOMUNIT.DAY,
            false,
            null);

        internal static FormatInfo [] FormatInfos = new FormatInfo [] {

			#region Year
			/*0*/	new FormatInfo ("2002, 2003, ...", "{0:yyyy}", GanttInterfaceHelperClass.ZOOMUNIT.YEAR, true, "5555"),
			/*1*/	new FormatInfo ("'02, '03, ...", "{0:\"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.YEAR, true, "'55"),
			/*2*/	new FormatInfo ("02, 03, ...", "{0:yy}", GanttInterfaceHelperClass.ZOOMUNIT.YEAR, true, "55"),
			/*3*/	new FormatInfo ("Year 1, Year 2 ... (From Start)", "Year {29}", GanttInterfaceHelperClass.ZOOMUNIT.YEAR, false, "Year -555"),
			/*4*/	new FormatInfo ("Y1, Y2, Y3, ... (From Start)", "Y{29}", GanttInterfaceHelperClass.ZOOMUNIT.YEAR, false, "Y-555"),
			/*5*/	new FormatInfo ("1, 2, 3, 4, ...(From Start)", "{29}", GanttInterfaceHelperClass.ZOOMUNIT.YEAR, false, "-555"),
			/*6*/	new FormatInfo ("Year 2, Year 1 ... (From End)", "Year {30}", GanttInterfaceHelperClass.ZOOMUNIT.YEAR, false, "Year -555"),
			/*7*/	new FormatInfo ("Y3, Y2, Y1, ... (From End)", "Y{30}", GanttInterfaceHelperClass.ZOOMUNIT.YEAR, false, "Y-555"),
			/*8*/	new FormatInfo ("4, 3, 2, 1, ... (From End)", "{30}", GanttInterfaceHelperClass.ZOOMUNIT.YEAR, false, "-555"),
			/*9*/	new FormatInfo ("None", string.Empty, GanttInterfaceHelperClass.ZOOMUNIT.YEAR, true, string.Empty),
			#endregion

			#region HalfYear		
			/* 10*/	new FormatInfo ("1st Half, 2nd Half, ...", "{31} Half", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "2nd Half"),
			/* 11*/	new FormatInfo ("Half 1, 2002, Half 2, 2002, ...", "Half {1}, {0:yyyy}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "Half 2, 5555"),
			/* 12*/	new FormatInfo ("Half 1, Half2, ...", "Half {1}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "Half 2"),
			/* 13*/	new FormatInfo ("H1 '02, H2 '02, ...", "H{1}, {0:\"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "H2 '55"),
			/* 14*/	new FormatInfo ("H1, H2, ...", "H{1}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "H2"),
			/* 15*/	new FormatInfo ("1, 2, ...", "{1}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "2"),
			/* 16*/	new FormatInfo ("1H02, 2H02, ...", "{1}H{0:yy}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "2H55"),
			/* 17*/	new FormatInfo ("Half 1, Half 2, Half 3, ... (From Start)", "Half {3}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "Half -555"),
			/* 18*/	new FormatInfo ("H1, H2, H3, ... (From Start)", "H{3}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "H-555"),
			/* 19*/	new FormatInfo ("1, 2, 3, ... (From Start)", "{3}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "-555"),
			/* 20*/	new FormatInfo ("Half 3, Half 2, Half 1, ... (From End)", "Half {4}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "Half -555"),
			/* 21*/	new FormatInfo ("H3, H2, H1, ... (From End)", "H{4}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "H-555"),
			/* 22*/	new FormatInfo ("3, 2, 1, ... (From End)", "{4}", GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, false, "-555"),
			/* 23*/	new FormatInfo ("None", string.Empty, GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR, true, string.Empty),
			#endregion

			#region Quarter
			/* 24*/	new FormatInfo ("1st Quarter", "{32} Quarter", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "4th Quarter"),
			/* 25*/	new FormatInfo ("Qtr 1, 2002", "Qtr {5}, {0:yyyy}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "Qtr 4, 5555"),
			/* 26*/	new FormatInfo ("Qtr 1, Qtr 2, ...", "Qtr {5}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "Qtr 4"),
			/* 27*/	new FormatInfo ("Q1 '02, Q2 '02, ...", "Q{5}, {0:\"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "Q4 '55"),
			/* 28*/	new FormatInfo ("Q1, Q2, ...", "Q{5}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "Q4"),
			/* 29*/	new FormatInfo ("1, 2, ...", "{5}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "4"),
			/* 30*/	new FormatInfo ("1Q02, 2Q02, ...", "{5}Q{0:yy}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "4Q5555"),
			/* 31*/	new FormatInfo ("Quarter 1, Quarter 2, ...(From Start)", "Quarter {6}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "Quarter -5555"),
			/* 32*/	new FormatInfo ("Q1, Q2, Q3, Q4, ... (From Start)", "Q{6}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "-Q5555"),
			/* 33*/	new FormatInfo ("1, 2, 3, 4, ... (From Start)", "{6}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "-5555"),
			/* 34*/	new FormatInfo ("Quarter 2 Quarter 1, ... (From End)", "Quarter {7}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "Quarter -5555"),
			/* 35*/	new FormatInfo ("Q4, Q3, Q2, Q1, ... (From End)", "Q{7}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "Q-5555"),
			/* 36*/	new FormatInfo ("4, 3, 2, 1, (From End)", "{7}", GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, false, "-5555"),
			/* 37*/	new FormatInfo ("None", string.Empty, GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, true, string.Empty),
			#endregion

			#region Month			
			/* 38*/	new FormatInfo ("January 2002", "{0:MMMM yyyy}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, true, "September 5555"),
			/* 39*/	new FormatInfo ("Jan '02", "{0:MMM \"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, true, "Jan '55"),
			/* 40*/	new FormatInfo ("January", "{0:MMMM}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, true, "September"),
			/* 41*/	new FormatInfo ("Jan, Feb, ...", "{0:MMM}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, true, "Dec"),
			/* 42*/	new FormatInfo ("J, F, ...", "{10}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, false, "D"),
			/* 43*/	new FormatInfo ("1, 2, ...", "{8}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, false, "12"),
			/* 44*/	new FormatInfo ("1 '02", "{8} {0:\"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, false, "12 '55"),
			/* 45*/	new FormatInfo ("1/02", "{8}{0:\"/\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, false, "12/55"),
			/* 46*/	new FormatInfo ("Month 1, Month 2, ... (From Start)", "Month {11}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, false, "Month -5555"),
			/* 47*/	new FormatInfo ("M1, M2, M3, ... (From Start)", "M{11}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, false, "M-5555"),
			/* 48*/	new FormatInfo ("1, 2, 3, 4, ... (From Start)", "{11}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, false, "-5555"),
			/* 49*/	new FormatInfo ("Month 2 Month 1, ... (From End)", "Month {12}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, false, "Month -5555"),
			/* 50*/	new FormatInfo ("M3, M2, M1, ... (From End)", "M{12}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, false, "M-5555"),
			/* 51*/	new FormatInfo ("4, 3, 2, 1, ... (From End)", "{12}", GanttInterfaceHelperClass.ZOOMUNIT.MONTH, false, "-5555"),
			/* 52*/	new FormatInfo ("None", string.Empty, GanttInterfaceHelperClass.ZOOMUNIT.MONTH, true, string.Empty),
			#endregion

			#region TriMonth
			/* 53*/	new FormatInfo ("1, 11, 21, ...", "{14}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "21"),
			/* 54*/	new FormatInfo ("B, M, E, ...", "{33}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "M"),
			/* 55*/	new FormatInfo ("Beginning, Middle, End, ...", "{13}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "Beginning"),
			/* 56*/	new FormatInfo ("1/1, 1/11, 1/21, ...", "{8}/{14}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "12/21"),
			/* 57*/	new FormatInfo ("1/B, 1/M, 1/E, ...", "{8}/{33}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "12/M"),
			/* 58*/	new FormatInfo ("January Beginning, January Middle, ...", "{0:MMMM} {13}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "September Beginning"),
			/* 59*/	new FormatInfo ("Jan 1, Jan 11, Jan 21, ...", "{0:MMM} {14}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "Dec 21"),
			/* 60*/	new FormatInfo ("Jan B, Jan M, Jan E, ...", "{0:MMM} {33}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "Dec M"),
			/* 61*/	new FormatInfo ("January 1, January 11, January 21, ...", "{0:MMMM} {14}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "September 21"),
			/* 62*/	new FormatInfo ("1/1/02, 1/11/02, 1/21/02, ...", "{8}/{14}/{0:yy}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "12/21/55"),
			/* 63*/	new FormatInfo ("1/B/02, 1/M/02, 1/E/02, ...", "{8}/{33}/{0:yy}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "12/M/55"),
			/* 64*/	new FormatInfo ("Jan 1/02, Jan 11/02, Jan 21/02, ...", "{0:MMM} {14}/{0:yy}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "Dec 21/55"),
			/* 65*/	new FormatInfo ("Jan B/02, Jan M/02, Jan E/02, ...", "{0:MMM} {33}/{0:yy}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "Dec M/55"),
			/* 66*/	new FormatInfo ("January 1, 2002, January 11, 2002, ...", "{0:MMMM} {14}, {0:yyyy}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "September 21, 5555"),
			/* 67*/	new FormatInfo ("January Beginning 2002, ...", "{0:MMMM} {13} {0:yyyy}", GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, false, "September Beginning 5555"),
			/* 68*/	new FormatInfo ("None", string.Empty, GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, true, string.Empty),
			#endregion

			#region Week
			/* 69*/	new FormatInfo ("January 27, 2007", "{36:MMMM %d, yyyy}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "September 30, 5555"),
			/* 70*/	new FormatInfo ("January 27, '02", "{36:MMMM %d, \"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "September 30, '55"),
			/* 71*/	new FormatInfo ("January 27", "{36:MMMM %d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "September 30"),
			/* 72*/	new FormatInfo ("Jan 27, '02", "{36:MMM %d, \"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Dec 30, '55"),
			/* 73*/	new FormatInfo ("Jan 27, Feb 3, ...", "{36:MMM %d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Dec 30"),
			/* 74*/	new FormatInfo ("J 27, F 3, ...", "{37} {36:%d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "D 30"),
			/* 75*/	new FormatInfo ("1/27/02, 2/3/02, ...", "{36:%M/%d/yy}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "12/30/55"),
			/* 76*/	new FormatInfo ("1/27, 2/3, ...", "{36:%M/%d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "12/30"),
			/* 77*/	new FormatInfo ("27, 3, ...", "{36:%d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "30"),
			/* 78*/	new FormatInfo ("Sun 27", "{36:ddd %d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Wed 30"),
			/* 79*/	new FormatInfo ("Sun 1/27/02", "{36:ddd %M/%d/yy}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Wed 12/30/55"),
			/* 80*/	new FormatInfo ("Sun January 27, '02", "{36:ddd MMMM %d, \"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Wed September 30, '55"),
			/* 81*/	new FormatInfo ("Sun Jan 27, '02", "{36:ddd MMM %d, \"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Wed Dec 30, '55"),
			/* 82*/	new FormatInfo ("Sun January 27", "{36:ddd MMMM %d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Wed September 30"),
			/* 83*/	new FormatInfo ("Su Jan 27", "{38} {36:MMM %d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "We Dec 30"),
			/* 84*/	new FormatInfo ("S Jan 27", "{39} {36:MMM %d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "W Dec 30"),
			/* 85*/	new FormatInfo ("Sun J 27", "{36:ddd} {37} {36:%d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Wed D 30"),
			/* 86*/	new FormatInfo ("Su J 27", "{38} {37} {36:%d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "We D 30"),
			/* 87*/	new FormatInfo ("S J 27", "{39} {37} {36:%d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "W D 30"),
			/* 88*/	new FormatInfo ("Sun 1/27", "{36:ddd %M/%d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Wed 12/30"),
			/* 89*/	new FormatInfo ("Su 1/27", "{38} {36:%M/%d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "We 12/30"),
			/* 90*/	new FormatInfo ("S 1/27", "{39} {36:%M/%d}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "W 12/30"),
			/* 91*/	new FormatInfo ("Week 1, ..., Week 52, Week 1", "Week {15}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Week 52"),
			/* 92*/	new FormatInfo ("1, 2, ...52, 1, 2", "{15}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "52"),
			/* 93*/	new FormatInfo ("Sun 1, ..., Sun 52, Sun 1,...", "{0:ddd} {15}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Wed 52"),
			/* 94*/	new FormatInfo ("1 1, ..., 7 1, 1 2, ..., 7 52", "{22} {15}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "7 52"),
			/* 95*/	new FormatInfo ("Week 1, Week 2, ... (From Start)", "Week {16}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Week -5555"),
			/* 96*/	new FormatInfo ("W1, W2, ... (From start)", "W{16}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "W-5555"),
			/* 97*/	new FormatInfo ("1, 2, 3, 4, ... (From start)", "{16}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "-5555"),
			/* 98*/	new FormatInfo ("Week 2, Week 1, ... (From end)", "Week {17}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "Week -5555"),
			/* 99*/	new FormatInfo ("W4, W3, W2, W1, ... (From end)", "W{17}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "W-5555"),
			/*100*/	new FormatInfo ("4, 3, 2, 1, ... (From end)", "{17}", GanttInterfaceHelperClass.ZOOMUNIT.WEEK, false, "-5555"),
			/*101*/	new FormatInfo ("None", string.Empty, GanttInterfaceHelperClass.ZOOMUNIT.WEEK, true, string.Empty),
			#endregion

			#region Day
			/*102*/	new FormatInfo ("Mon Jan 28, '02", "{0:ddd MMM %d, \"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, "Wed Dec 30, '55"),
			/*103*/	new FormatInfo ("Mon January 28", "{0:ddd MMMM %d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, "Wed September 30"),
			/*104*/	new FormatInfo ("Mon Jan 28", "{0:ddd MMM %d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, "Wed Dec 30"),
			/*105*/	new FormatInfo ("Mon J 28", "{0:ddd} {10} {0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "Wed D 30"),
			/*106*/	new FormatInfo ("Mo J 28", "{34} {10} {0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "We D 30"),
			/*107*/	new FormatInfo ("M J 28", "{35} {10} {0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "W D 30"),
			/*108*/	new FormatInfo ("Mon 1/28", "{0:ddd} {8}/{0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "Wed 12/30"),
			/*109*/	new FormatInfo ("Mo 1/28", "{34} {8}/{0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "We 12/30"),
			/*110*/	new FormatInfo ("M 1/28", "{35} {8}/{0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "W 12/30"),
			/*111*/	new FormatInfo ("Mon 28", "{0:ddd} {0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "Wed 30"),
			/*112*/	new FormatInfo ("Mo 28", "{34} {0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "We 30"),
			/*113*/	new FormatInfo ("M 28", "{35} {0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "W 30"),
			/*114*/	new FormatInfo ("M28", "{35}{0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "W30"),
			/*115*/	new FormatInfo ("Jan 28, '02", "{0:MMM %d, \"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, "Dec 30, '55"),
			/*116*/	new FormatInfo ("Jan 28, Jan 29, ... ", "{0:MMM %d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, "Dec 30"),
			/*117*/	new FormatInfo ("J28, J29, ... ", "{10}{0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "D30"),
			/*118*/	new FormatInfo ("Sunday, Monday, ...", "{0:dddd}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, "Wednesday"),
			/*119*/	new FormatInfo ("Sun, Mon, Tue, ...", "{0:ddd}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, "Wed"),
			/*120*/	new FormatInfo ("Su, Mo, Tu, ...", "{34}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "We"),
			/*121*/	new FormatInfo ("S, M, T, ...", "{35}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "W"),
			/*122*/	new FormatInfo ("1/28/02, 1/29/02, ... ", "{0:M\"/\"%d\"/\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, "12/30/55"),
			/*123*/	new FormatInfo ("Mon 1/28/02, Tue 1/29/02, ... ", "{0:ddd M\"/\"%d\"/\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, "Wed 12/30/55"),
			/*124*/	new FormatInfo ("1/28, 1/29, ... ", "{0:M\"/\"%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, "12/30"),
			/*125*/	new FormatInfo ("1, 2, ...", "{0:%d}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, "30"),
			/*126*/	new FormatInfo ("128 2002 (Day of Year)", "{21} {0:yyyy}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "356 5555"),
			/*127*/	new FormatInfo ("128 '02 (Day of Year)", "{21} {0:\"'\"yy}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "356 '55"),
			/*128*/	new FormatInfo ("128 (Day of Year)", "{21}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "356"),
			/*129*/	new FormatInfo ("Day 1, Day 2, ...  (From Start)", "Day {23}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "Day -55555"),
			/*130*/	new FormatInfo ("D1, D2, D3, ...  (From start)", "D{23}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "D-55555"),
			/*131*/	new FormatInfo ("1, 2, 3, 4, ...  (From start)", "{23}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "-55555"),
			/*132*/	new FormatInfo ("Day 2, Day 1, ...  (From end)", "Day {24}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "Day -55555"),
			/*133*/	new FormatInfo ("D3, D2, D1, ...  (From end)", "D{24}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "D-55555"),
			/*134*/	new FormatInfo ("4, 3, 2, 1, ...  (From start)", "{24}", GanttInterfaceHelperClass.ZOOMUNIT.DAY, false, "-55555"),
			/*135*/	new FormatInfo ("None", string.Empty, GanttInterfaceHelperClass.ZOOMUNIT.DAY, true, string.Empty),
			#endregion

			#region Hour
			/*136*/	new FormatInfo ("Mon Jan 28, 11 AM", "{0:ddd MMM %d, %h tt}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, true, "Wed Dec 30, 12 AM"),
			/*137*/	new FormatInfo ("Jan 28, 11 AM", "{0:MMM %d, %h tt}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, true, "Dec 30, 12 AM"),
			/*138*/	new FormatInfo ("1/28, 11 AM", "{8}/{0:%d, %h tt}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, false, "12/30, 12 AM"),
			/*139*/	new FormatInfo ("11:00 AM, 12:00 PM, ... ", "{0:hh:mm tt}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, true, "12:00 AM"),
			/*140*/	new FormatInfo ("11 AM, 12 PM, ... ", "{0:%h tt}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, true, "12 AM"),
			/*141*/	new FormatInfo ("11, 12, ... ", "{0:%h}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, true, "12"),
			/*142*/	new FormatInfo ("Hour 1, Hour 2, ...  (From Start)", "Hour {25}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, false, "Hour -555555"),
			/*143*/	new FormatInfo ("H1, H2, H3, ...  (From start)", "H{25}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, false, "H-555555"),
			/*144*/	new FormatInfo ("1, 2, 3, 4, ...  (From start)", "{25}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, false, "-555555"),
			/*145*/	new FormatInfo ("Hour 2, Hour 1, ...  (From end)", "Hour {26}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, false, "Hour -555555"),
			/*146*/	new FormatInfo ("H3, H2, H1, ...  (From end)", "H{26}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, false, "H-555555"),
			/*147*/	new FormatInfo ("4, 3, 2, 1, ...  (From start)", "{26}", GanttInterfaceHelperClass.ZOOMUNIT.HOUR, false, "-555555"),
			/*148*/	new FormatInfo ("None", string.Empty, GanttInterfaceHelperClass.ZOOMUNIT.HOUR, true, string.Empty),
			#endregion

			#region Minute
			/*149*/	new FormatInfo ("1:45 PM, 1:46 PM, ... ", "{0:hh:mm tt}", GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, true, "12:55 AM"),
			/*150*/ new FormatInfo ("45, 46, 47, ... ", "{0:mm}", GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, true, "55"),
			/*151*/	new FormatInfo ("Minute 1, Minute 2, ...  (From Start)", "Minute {27}", GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, false, "Minute -5555555"),
			/*152*/	new FormatInfo ("M1, M2, M3, ...  (From start)", "M{27}", GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, false, "M-5555555"),
			/*153*/	new FormatInfo ("1, 2, 3, 4, ...  (From start)", "{27}", GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, false, "-5555555"),
			/*154*/	new FormatInfo ("Minute 2, Minute 1, ...  (From end)", "Minute {28}", GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, false, "Minute -5555555"),
			/*155*/	new FormatInfo ("M3, M2, M1, ...  (From end)", "M{28}", GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, false, "M-555555"),
			/*156*/	new FormatInfo ("4, 3, 2, 1, ...  (From start)", "{28}", GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, false, "-5555555"),
			/*157*/	new FormatInfo ("None", string.Empty, GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, true, string.Empty)
			#endregion

			};

		/// <summary>
		/// Compares the nominal spans of the top, middle and bottom tiers (unit times count) and
		/// returns true when top ≥ middle ≥ bottom. With AdjustIfNeeded, it first rewrites the top
		/// tier until it is no shorter than the middle, then the bottom tier until it is no longer
		/// than the middle; the middle tier is never changed. Changes to the ref arguments reach
		/// the caller even if the final check fails, and without AdjustIfNeeded an unordered set
		/// simply returns false.
		/// </summary>
		public static bool ValidateTimeScaleTiers (ref GanttInterfaceHelperClass.ZOOMUNIT TopUnit, ref int TopCount, ref GanttInterfaceHelperClass.ZOOMUNIT MiddleUnit, ref int MiddleCount, ref GanttInterfaceHelperClass.ZOOMUNIT BottomUnit, ref int BottomCount, bool AdjustIfNeeded)
		{
			// Spans come from the fixed day counts in GetTimeScaleTimeSpan, so 4 weeks (28 days)
			// compares as shorter than 1 month (30 days).
			TimeSpan TopTimeSpan = GetTimeScaleTimeSpan (TopUnit, TopCount);
			TimeSpan MiddleTimeSpan = GetTimeScaleTimeSpan (MiddleUnit, MiddleCount);
			TimeSpan BottomTimeSpan = GetTimeScaleTimeSpan (BottomUnit, BottomCount);
			// Equal spans count as ordered, so tiers with the same unit and count pass.
			if (TopTimeSpan >= MiddleTimeSpan  &&  MiddleTimeSpan >= BottomTimeSpan)
				return true;
			
			if (AdjustIfNeeded)
			{
                // Each pass recomputes TopTimeSpan from the new unit and count; the loop ends once
                // the top is at least as long as the middle.
                while (TopTimeSpan < MiddleTimeSpan)
				{
                    if(MiddleUnit != GanttInterfaceHelperClass.ZOOMUNIT.YEAR)
                    {
                        // Moves the top tier to the unit whose enum value is one before the
                        // middle's and keeps the top's own count. If that span is still shorter
                        // than the middle, the top takes the middle's count.
                        TopUnit = (GanttInterfaceHelperClass.ZOOMUNIT)(MiddleUnit - 1);
                        if (GetTimeScaleTimeSpan (TopUnit,TopCount) < MiddleTimeSpan) 
                            TopCount = MiddleCount;
                    }
                    else
                    {
                        // When the middle is already YEAR, the top becomes YEAR with the middle's
                        // count plus one, with no increment once the count is 50 or more. Example:
                        // middle 2 years (730 days), top 1 year (365): the top becomes 3 years
                        // (1095 days) and the loop ends. At a middle count of 50 or more the top
                        // copies it unchanged, and the equal spans also end the loop.
                        TopUnit = MiddleUnit;
                        TopCount = MiddleCount;
                        if (TopCount < 50)
                            TopCount++;
                    }

                    TopTimeSpan = GetTimeScaleTimeSpan(TopUnit, TopCount);
				}
                // Mirror of the top loop for the bottom tier: MiddleUnit and MiddleCount stay
                // fixed, and only BottomUnit and BottomCount change.
                while (MiddleTimeSpan < BottomTimeSpan)
				{
                    if(MiddleUnit != GanttInterfaceHelperClass.ZOOMUNIT.MINUTE)
                    {
                        // Moves the bottom tier to the unit whose enum value is one after the
                        // middle's and keeps the bottom's count. If that span still exceeds the
                        // middle, the bottom takes the middle's count.
                        BottomUnit = (GanttInterfaceHelperClass.ZOOMUNIT)(MiddleUnit + 1);
                        if (GetTimeScaleTimeSpan (BottomUnit,BottomCount) > MiddleTimeSpan) 
                            BottomCount = MiddleCount;
                    }
                    else
                    {
                        // At MINUTE the bottom copies the middle's count less one, but never below
                        // 1. Example: middle 5 minutes, bottom 10 minutes: the bottom becomes 4
                        // minutes and the loop ends. With a middle count of 1 the bottom gets 1,
                        // and the equal spans end the loop.
                        BottomUnit = MiddleUnit;
                        BottomCount = MiddleCount;
                        if(BottomCount>1)
                            BottomCount--;
                    }

                    BottomTimeSpan = GetTimeScaleTimeSpan(BottomUnit, BottomCount);
				}
			}
            // Rechecks after any adjustment. This is also reached when AdjustIfNeeded is false, in
            // which case nothing was changed and the result is false.
            if (TopTimeSpan >= MiddleTimeSpan && MiddleTimeSpan >= BottomTimeSpan)
                return true;

            return false;
		}

		/// <summary>
		/// Converts a unit and count to a nominal span using fixed lengths: 365, 182, 91, 30, 10, 7
		/// and 1 days, then one hour and one minute. Leap years and real month lengths play no
		/// part. Example: QUARTER with count 3 gives 273 days. Any unit outside the switch gives
		/// TimeSpan.Zero.
		/// </summary>
		private static TimeSpan GetTimeScaleTimeSpan (GanttInterfaceHelperClass.ZOOMUNIT Unit, int Count)
		{
			switch (Unit)
			{				
				case GanttInterfaceHelperClass.ZOOMUNIT.YEAR: 			return TimeSpan.FromDays  (365 * Count);
				case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR: 		return TimeSpan.FromDays  (182 * Count);
				case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER: 		return TimeSpan.FromDays  ( 91 * Count);
				case GanttInterfaceHelperClass.ZOOMUNIT.MONTH: 			return TimeSpan.FromDays  ( 30 * Count);
				case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH: 		return TimeSpan.FromDays  ( 10 * Count);
				case GanttInterfaceHelperClass.ZOOMUNIT.WEEK: 			return TimeSpan.FromDays  (  7 * Count);
				case GanttInterfaceHelperClass.ZOOMUNIT.DAY: 			return TimeSpan.FromDays  (  1 * Count);
				case GanttInterfaceHelperClass.ZOOMUNIT.HOUR: 			return TimeSpan.FromHours (  1 * Count);
				case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE: 		return TimeSpan.FromMinutes (1 * Count);				
				default: return TimeSpan.Zero;
			}
		}

		/// <summary>
		/// The calendar defaults are found by exact user string and unit. If a table entry is
		/// renamed, GetFormatInfo finds no match and returns the unit's long-tier default instead.
		/// </summary>
		public static FormatInfo DefaultCalendarMonthFormat ()
		{
			return GanttDateTimeFormatter.GetFormatInfo ("January 2002", GanttInterfaceHelperClass.ZOOMUNIT.MONTH);
		}

		/// <summary>
		/// The WEEK "None" entry has an empty pattern and Standard true, so DateFormat produces an
		/// empty week label.
		/// </summary>
		public static FormatInfo DefaultCalendarWeekFormat ()
		{
			return GanttDateTimeFormatter.GetFormatInfo ("None", GanttInterfaceHelperClass.ZOOMUNIT.WEEK);
		}

		public static FormatInfo DefaultCalendarDayFormat ()
		{
			return GanttDateTimeFormatter.GetFormatInfo ("Sunday, Monday, ...", GanttInterfaceHelperClass.ZOOMUNIT.DAY);
		}

		/// <summary>
		/// Returns the shared overflow instance itself, not a copy.
		/// </summary>
		public static FormatInfo DefaultCalendarDayTopLeftFormat ()
		{
			return OverflowIndicatorFormat;
		}

		/// <summary>
		/// Day of the month without a leading zero, for example "7".
		/// </summary>
		public static FormatInfo DefaultCalendarDayTopRightFormat ()
		{
			return GanttDateTimeFormatter.GetFormatInfo ("1, 2, ...", GanttInterfaceHelperClass.ZOOMUNIT.DAY);
		}

		/// <summary>
		/// Both bottom corners default to the DAY "None" entry, which yields an empty label.
		/// </summary>
		public static FormatInfo DefaultCalendarDayBottomLeftFormat ()
		{
			return GanttDateTimeFormatter.GetFormatInfo ("None", GanttInterfaceHelperClass.ZOOMUNIT.DAY);
		}

		public static FormatInfo DefaultCalendarDayBottomRightFormat ()
		{
			return GanttDateTimeFormatter.GetFormatInfo ("None", GanttInterfaceHelperClass.ZOOMUNIT.DAY);
		}

		/// <summary>
		/// Same as calling the two-argument overload with includeNone true, so the unit's "None"
		/// entry is included.
		/// </summary>
		internal static List<GanttDateTimeFormatter.FormatInfo> GetZoomFormats (GanttInterfaceHelperClass.ZOOMUNIT Zoom)
		{
			return GetZoomFormats (Zoom, true);
		}

		/// <summary>
		/// Builds a new list on each call, in table order, of the entries whose Apply2Zoom equals
		/// Zoom. The list holds the shared table objects themselves. With includeNone false,
		/// entries named exactly "None" are left out. A unit with no entries gives an empty list.
		/// </summary>
		internal static List<GanttDateTimeFormatter.FormatInfo> GetZoomFormats (GanttInterfaceHelperClass.ZOOMUNIT Zoom, bool includeNone)
		{
			List<GanttDateTimeFormatter.FormatInfo> Formats = new List<GanttDateTimeFormatter.FormatInfo> ();		
			foreach (FormatInfo fi in FormatInfos)
			{
				if (fi.Apply2Zoom == Zoom)
				{
					if (includeNone  ||  fi.UserString != "None")
						Formats.Add (fi);
				}
			}
			return Formats;
		}

		/// <summary>
		/// Fixed choice list for calendar day titles, ordered from no title through one letter, two
		/// letters and the abbreviation to the full day name. Each entry is taken from the DAY
		/// section by its exact user string.
		/// </summary>
		internal static List<GanttDateTimeFormatter.FormatInfo> GetCalendaryDayTitleFormats ()
		{
			return new List<GanttDateTimeFormatter.FormatInfo> (
				new GanttDateTimeFormatter.FormatInfo [] {
					GanttDateTimeFormatter.GetFormatInfo ("None", GanttInterfaceHelperClass.ZOOMUNIT.DAY),
					GanttDateTimeFormatter.GetFormatInfo ("S, M, T, ...", GanttInterfaceHelperClass.ZOOMUNIT.DAY),
					GanttDateTimeFormatter.GetFormatInfo ("Su, Mo, Tu, ...", GanttInterfaceHelperClass.ZOOMUNIT.DAY),
					GanttDateTimeFormatter.GetFormatInfo ("Sun, Mon, Tue, ...", GanttInterfaceHelperClass.ZOOMUNIT.DAY),
					GanttDateTimeFormatter.GetFormatInfo ("Sunday, Monday, ...", GanttInterfaceHelperClass.ZOOMUNIT.DAY)});			
		}

		/// <summary>
		/// Chooses the table name preferred for a unit in the requested tier and resolves it
		/// through GetFormatInfo. Every name in the three switches exists in FormatInfos under its
		/// unit, so the lookup returns an exact entry. Example: MONTH with MIDDLE_FORMAT picks
		/// "January", the full month name alone.
		/// </summary>
		internal static FormatInfo GetDefaultZoomFormat (GanttInterfaceHelperClass.ZOOMUNIT Zoom, FORMAT_TIERS tier)
		{
			string Temp = String.Empty;
			switch (tier)
			{
				case FORMAT_TIERS.SHORT_FORMAT:
				{
					switch (Zoom)	
					{
						case GanttInterfaceHelperClass.ZOOMUNIT.YEAR:	Temp = "2002, 2003, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR:	Temp = "H1, H2, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER:	Temp = "Qtr 1, Qtr 2, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.MONTH:	Temp = "Jan, Feb, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH:	Temp = "B, M, E, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.WEEK:	Temp = "1/27, 2/3, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.DAY:	Temp = "S, M, T, ..."; break;
						// The HOUR and MINUTE names end in a space, exactly as in the table.
						// String equality is ordinal, so that space is part of the match.
						case GanttInterfaceHelperClass.ZOOMUNIT.HOUR:	Temp = "11, 12, ... "; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE:	Temp = "45, 46, 47, ... "; break;
					}
					break;
				}
				case FORMAT_TIERS.MIDDLE_FORMAT:
				{
					switch (Zoom)	
					{
						case GanttInterfaceHelperClass.ZOOMUNIT.YEAR:	Temp = "2002, 2003, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR:	Temp = "1st Half, 2nd Half, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER:	Temp = "1st Quarter"; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.MONTH:	Temp = "January"; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH:	Temp = "January 1, January 11, January 21, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.WEEK:	Temp = "Jan 27, '02"; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.DAY:	Temp = "Mon Jan 28"; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.HOUR:	Temp = "11:00 AM, 12:00 PM, ... "; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE:	Temp = "1:45 PM, 1:46 PM, ... "; break;
					}
					break;
				}
				case FORMAT_TIERS.LONG_FORMAT:
				{
					switch (Zoom)	
					{
						case GanttInterfaceHelperClass.ZOOMUNIT.YEAR:	Temp = "2002, 2003, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.HALFYEAR:	Temp = "1st Half, 2nd Half, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.QUARTER:	Temp = "Qtr 1, 2002"; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.MONTH:	Temp = "January 2002"; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH:	Temp = "Beginning, Middle, End, ..."; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.WEEK:	Temp = "January 27, '02"; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.DAY:	Temp = "Mon Jan 28"; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.HOUR:	Temp = "11, 12, ... "; break;
						case GanttInterfaceHelperClass.ZOOMUNIT.MINUTE:	Temp = "45, 46, 47, ... "; break;
					}
					break;
				}
			}

			// try the matching return the exact match
			FormatInfo ret = GetFormatInfo (Temp, Zoom);
			if (ret != null)
				return ret;

            //preference fail, just return the default
			ret = GanttDateTimeFormatter.FormatInfos [0];
			foreach (FormatInfo fi in FormatInfos)
			{
				if (fi.Apply2Zoom == Zoom)
				{
					ret = fi;
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Linear search for the entry with both the given unit and an exactly equal user string.
		/// The same name appears under several units ("None", "1, 2, ..."), so the unit is what
		/// tells them apart. An unmatched name goes to the overflow check and then to the unit's
		/// LONG_FORMAT default, so for a unit covered by GetDefaultZoomFormat the result is a real
		/// entry.
		/// </summary>
		internal static FormatInfo GetFormatInfo (string userString, GanttInterfaceHelperClass.ZOOMUNIT unit)
		{
			for (int i = 0; i < FormatInfos.Length; i++)				
			{
				if (GanttDateTimeFormatter.FormatInfos [i].Apply2Zoom == unit  &&  GanttDateTimeFormatter.FormatInfos [i].UserString == userString)
					return GanttDateTimeFormatter.FormatInfos [i];
			}
			
            // Checked only after the table search; the overflow entry is returned whatever unit
            // was passed.
            if (userString == "Overflow Indicator")
                return OverflowIndicatorFormat;

			return GanttDateTimeFormatter.GetDefaultZoomFormat (unit, FORMAT_TIERS.LONG_FORMAT);
		}

		/// <summary>
		/// A null FI gives an empty string. For Standard entries the date is the only argument. For
		/// all other entries every derived value below is computed, whether or not the pattern uses
		/// it, and passed in a fixed order. The position of each argument is its placeholder
		/// number, so inserting or reordering arguments changes the meaning of every FormatInfos
		/// pattern that refers to later indices. string.Format is called without a provider, so
		/// month and day names follow the culture current at call time.
		/// </summary>
		internal static string DateFormat (DateTime DateToFormat, DateTime StartDate, DateTime EndDate, FormatInfo FI)
		{
			if (FI == null)
				return string.Empty;

			if (FI.Standard)
				return string.Format (FI.FormatString, DateToFormat);

			// Raw tick differences: HowLongSince is negative when the date is before StartDate,
			// and HowLongTill is negative when it is after EndDate. The counts below keep that
			// sign.
			TimeSpan HowLongSince = new TimeSpan (DateToFormat.Ticks - StartDate.Ticks);
			TimeSpan HowLongTill = new TimeSpan (EndDate.Ticks - DateToFormat.Ticks);

			// Calendar-year counts, inclusive: a start in 2020 and a date in 2022 give Years 3,
			// and a date in 2020 with an end in 2022 give YearsBackFromEnd 3.
			int Years = YearsFromStart (DateToFormat, StartDate);
			int YearsBackFromEnd = YearsFromEnd (DateToFormat, EndDate);
			
			int TheHalfYear = HalfYear (DateToFormat);
			int HalfYearsFromStart = GanttDateTimeFormatter.HalfYearsFromStart (DateToFormat, StartDate);
			int HalfYearsFromEnd = GanttDateTimeFormatter.HalfYearsFromEnd (DateToFormat, EndDate);
			string HalfYearToStr = HalfYearToString (DateToFormat);

			string TheQuarterToStr = QuartersToString (DateToFormat);
			int TheQuarter = Quarters (DateToFormat);
			int QuartersFromStart = GanttDateTimeFormatter.QuartersFromStart (DateToFormat, StartDate);
			int QuartersFromEnd = GanttDateTimeFormatter.QuartersFromEnd (DateToFormat, EndDate);

			// Month number 1–12 and the culture's short month name; the name's first two and first
			// one characters become {9} and {10}.
			int TheMonthNum = Months (DateToFormat);
			string TheMonth = MonthsToString (DateToFormat);
			int MonthsFromStart = GanttDateTimeFormatter.MonthsFromStart (DateToFormat, StartDate);
			int MonthsFromEnd = GanttDateTimeFormatter.MonthsFromEnd (DateToFormat, EndDate);

			// The date's third of the month as a word and as its first day number; {13}, {14} and
			// {33} come from these.
			string TheThirdOfMonth = ThirdsOfMonthsToString (DateToFormat);
			int TheThird = ThirdsOfMonths (DateToFormat);
			
			// NumberOfWeeks is the culture's week-of-year number. WeekDay is the date moved back
			// to the first day of its week, and arguments 36 to 39 describe that day, not
			// DateToFormat.
			int NumberOfWeeks = Weeks (DateToFormat);
			DateTime WeekDay = WeekDate (DateToFormat);
			string WeeksMonthStr = MonthsToString (WeekDay);
			
			// Counts weeks from the start, numbered from 1, and feeds the "Week {16}" patterns.
			// Example: 14 days after the start gives floor(2) + 1 = 3, and the start day itself
			// gives 1. The +1 is skipped when the date is 7 or more days before the start: 10 days
			// before gives floor(-1.43) = -2, while 3 days before gives -1 + 1 = 0.
			int DaysFromStart = (int) Math.Floor (HowLongSince.Days / 7.0);
			if (HowLongSince > TimeSpan.FromDays (-7))
				DaysFromStart++;

			// Weeks remaining until the end, rounded up and then increased by 1. Example: 16 days
			// before the end gives ceiling(2.29) = 3, then 4; a date equal to EndDate gives 1.
			int DaysFromEnd = (int) Math.Ceiling (HowLongTill.Days / 7.0);			
			if (HowLongTill > TimeSpan.FromDays (-7))
				DaysFromEnd++;


			// DayAbbr follows the culture through the ddd format. WeekDayStr is the DayOfWeek enum
			// name (Sunday, Monday, ...) in English whatever the culture, and arguments 34 and 35
			// are cut from it.
			string DayAbbr = string.Format("{0:ddd}", DateToFormat);
			int DayOfYear = DateToFormat.DayOfYear;
			int DayOfWeekNumber = (int) DateToFormat.DayOfWeek;
			string WeekDayStr = DateToFormat.DayOfWeek.ToString ();
			
			// Fractional day offsets counted from 1: a date 2.5 days after the start gives 3.5,
			// which the {23} patterns print as is. The end-side value also adds 1, so EndDate
			// itself gives 1.
			double DaysFromStartWOTime = HowLongSince.TotalDays + 1;
			double DaysFromEndWOTime = HowLongTill.TotalDays + 1;
			
			// Whole hours since the start, numbered from 1, so the start hour itself is hour 1.
			double HoursFromStart = Math.Floor (HowLongSince.TotalHours) + 1;
			// Unlike the start-side count, this hour count is neither floored nor offset by 1: 90
			// minutes before the end gives 1.5, and EndDate itself gives 0.
			double HoursFromEnd = HowLongTill.TotalHours;
			
			// Minute counterpart of HoursFromStart: 90 seconds after the start gives floor(1.5) +
			// 1 = 2. MinutesFromEnd is the raw fractional remainder with no offset.
			double MinutesFromStart = Math.Floor (HowLongSince.TotalMinutes) + 1;
			double MinutesFromEnd= HowLongTill.TotalMinutes;			
			
			// Each argument's position must match the placeholder number used for it in
			// FormatInfos. The Math.Min guards keep each Substring within the source string when a
			// name is shorter than the one or two characters requested.
			return string.Format (FI.FormatString,
				DateToFormat,					
				
				/* 1*/	TheHalfYear,
				/* 2*/	HalfYearToStr,
				/* 3*/	HalfYearsFromStart,
				/* 4*/	HalfYearsFromEnd,
				
				/* 5*/	TheQuarter,
				/* 6*/	QuartersFromStart,
				/* 7*/	QuartersFromEnd,
				
				/* 8*/	TheMonthNum,
				/* 9*/	TheMonth.Substring (0, Math.Min(2, TheMonth.Length)),
				/*10*/	TheMonth.Substring (0, Math.Min(1, TheMonth.Length)),
				/*11*/	MonthsFromStart,
				/*12*/	MonthsFromEnd,
				
				/*13*/	TheThirdOfMonth,
				/*14*/	TheThird,
				/*15*/	NumberOfWeeks,
				
				/*16*/	DaysFromStart,
				/*17*/	DaysFromEnd,
				
				/*18*/	DayAbbr,
				/*19*/	DayAbbr.Substring (0, Math.Min (2, DayAbbr.Length)),
				/*20*/	DayAbbr.Substring (0, Math.Min (1, DayAbbr.Length)),
				/*21*/	DayOfYear,
				/*22*/	DayOfWeekNumber,
				
				/*23*/	DaysFromStartWOTime,
				/*24*/	DaysFromEndWOTime,
				
				/*25*/	HoursFromStart,
				/*26*/	HoursFromEnd,
				
				/*27*/	MinutesFromStart,
				/*28*/	MinutesFromEnd,
				
				/*29*/	Years,
				/*30*/	YearsBackFromEnd,
				
				/*31*/	HalfYearToStr,
				/*32*/	TheQuarterToStr,
				/*33*/	TheThirdOfMonth.Substring (0, Math.Min (1, TheThirdOfMonth.Length)),
				
				/*34*/	WeekDayStr.Substring (0, Math.Min (2, WeekDayStr.Length)),
				/*35*/	WeekDayStr.Substring (0, Math.Min( 1, WeekDayStr.Length)),
				
				/*36*/	WeekDay,
				/*37*/	WeeksMonthStr.Substring (0, Math.Min(1, WeeksMonthStr.Length)),
				/*38*/	WeekDay.DayOfWeek.ToString().Substring(0, Math.Min (2, WeekDay.DayOfWeek.ToString ().Length)),
				/*39*/	WeekDay.DayOfWeek.ToString().Substring(0, Math.Min(1, WeekDay.DayOfWeek.ToString().Length)));
		}
		
#region Globalization Info
		/// <summary>
		/// Captured once when the class is first initialized, so later changes to CurrentCulture do
		/// not reach Weeks, which reads its calendar and first day of week from this object.
		/// </summary>
		static CultureInfo cult = CultureInfo.CurrentCulture;
		/// <summary>
		/// Starting value for the day WeekDate moves back to; the FirstDayOfWeek setter replaces it
		/// for all callers.
		/// </summary>
		static DayOfWeek firstDayOfWeek = cult.DateTimeFormat.FirstDayOfWeek;
		/// <summary>
		/// Write-only. It changes WeekDate and therefore the {36} to {39} week labels, but not the
		/// week numbers from Weeks, which read the culture's own first day.
		/// </summary>
		public static DayOfWeek FirstDayOfWeek {set {firstDayOfWeek = value;}}
		static CalendarWeekRule weekRule = cult.DateTimeFormat.CalendarWeekRule;
		public static CalendarWeekRule WeekRule {set {weekRule = value;}}

		/// <summary>
		/// HalfYear reads only its Month (7), so months 1–6 form the first half and months 7–12 the
		/// second; the year part has no effect.
		/// </summary>
		static DateTime MidPointYear = new DateTime (DateTime.Today.Year, 7, 1);
		/// <summary>
		/// Month and day are ignored, so 31 December 2021 counted from a start on 1 January 2021 is
		/// year 1, and 1 January 2022 is year 2.
		/// </summary>
		private static int YearsFromStart (DateTime date, DateTime start)
		{
			return (date.Year - start.Year) + 1;		
		}

		/// <summary>
		/// Same inclusive rule counted back from the end; a date in a later year than EndDate gives
		/// 0 or less.
		/// </summary>
		private static int YearsFromEnd (DateTime date, DateTime end)
		{
			return (end.Year - date.Year) + 1;
		}

		private static int HalfYear (DateTime date)
		{
			if (date.Month < MidPointYear.Month)
				return 1;
			return 2;				
		}

		/// <summary>
		/// Returns "1st" or "2nd" for the {31} patterns.
		/// </summary>
		private static string HalfYearToString (DateTime date)
		{
			if (HalfYear (date) == 1)
				return FIRST;
			return SECOND;
		}

		/// <summary>
		/// Counts half-years inclusively from the start's half. Example: start September 2020 (half
		/// 2), date March 2022 (half 1): 1 + 2×2 + (1 − 2) = 4.
		/// </summary>
		private static int HalfYearsFromStart (DateTime date, DateTime start)
		{
			int HYd = HalfYear (date);
			int HYs = HalfYear (start);
			return 1 + ((date.Year - start.Year) * 2) + (HYd - HYs);
		}

		/// <summary>
		/// Counts back inclusively from the end's half. Example: end March 2022 (half 1), date
		/// September 2020 (half 2): 1 + 2×2 + (1 − 2) = 4.
		/// </summary>
		private static int HalfYearsFromEnd (DateTime date, DateTime end)
		{
			int HYd = HalfYear (date);
			int HYe = HalfYear (end);
			return 1 + ((end.Year - date.Year) * 2) + (HYe - HYd);		
		}

		/// <summary>
		/// Quarters reads only the Month of Q1End, Q2End and Q3End, so quarters split after March,
		/// June and September. The year taken from today does not affect any result.
		/// </summary>
		static DateTime Q1Start =	new DateTime (DateTime.Today.Year,	1,		1	);	static DateTime Q1End =	new DateTime (DateTime.Today.Year,	3,		31	);
		static DateTime Q2Start =	new DateTime (DateTime.Today.Year,	4,		1	);	static DateTime Q2End =	new DateTime (DateTime.Today.Year,	6,		30	);
		static DateTime Q3Start =	new DateTime (DateTime.Today.Year,	7,		1	);	static DateTime Q3End =	new DateTime (DateTime.Today.Year,	9,		30	);		
		static DateTime Q4Start =	new DateTime (DateTime.Today.Year,	10,		1	);	static DateTime Q4End =	new DateTime (DateTime.Today.Year,	12,		31	);
		/// <summary>
		/// Quarter 1 to 4 from the month: months 1–3, 4–6, 7–9, then all later months as 4.
		/// </summary>
		private static int Quarters (DateTime date)
		{
			if (date.Month <= Q1End.Month)
				return 1;
			if (date.Month <= Q2End.Month)
				return 2;
			if (date.Month <= Q3End.Month)
				return 3;			
			return 4;
		}

		/// <summary>
		/// Ordinal text for the {32} patterns; for example, May gives "2nd".
		/// </summary>
		private static string QuartersToString (DateTime date)
		{
			if (Quarters(date) == 1)
				return FIRST;
			if (Quarters(date) == 2)
				return SECOND;
			if (Quarters(date) == 3)
				return THIRD;
			return FOURTH;
		}

		/// <summary>
		/// Qd holds the start's quarter and Qs the date's, so the difference is the date's quarter
		/// minus the start's. Example: start November 2021 (Q4), date February 2022 (Q1): 1 + 4 +
		/// (1 − 4) = 2.
		/// </summary>
		private static int QuartersFromStart (DateTime date, DateTime start)
		{
			int Qd = Quarters (start);
			int Qs = Quarters (date);
			return 1 + ((date.Year - start.Year) * 4) + (Qs - Qd);
		}

		/// <summary>
		/// Qd holds the end's quarter and Qe the date's. Example: end February 2022 (Q1), date
		/// November 2021 (Q4): 1 + 4 + (1 − 4) = 2.
		/// </summary>
		private static int QuartersFromEnd (DateTime date, DateTime end)
		{
			int Qd = Quarters (end);
			int Qe = Quarters (date);
			return 1 + ((end.Year - date.Year) * 4) + (Qd - Qe);
		}

		private static int Months (DateTime date)
		{
			return date.Month;
		}

		/// <summary>
		/// Culture-dependent short month name. DateFormat cuts its first one or two characters for
		/// the month-letter arguments, both for the date and for its week's first day.
		/// </summary>
		private static string MonthsToString (DateTime date)
		{
			return string.Format ("{0:MMM}", date);
		}

		/// <summary>
		/// Md holds the start's month and Ms the date's. Example: start November 2021, date
		/// February 2022: 1 + 12 + (2 − 11) = 4, that is, November 1, December 2, January 3,
		/// February 4.
		/// </summary>
		private static int MonthsFromStart (DateTime date, DateTime start)
		{
			int Md = Months (start);
			int Ms = Months (date);
			return 1 + ((date.Year - start.Year) * 12) + (Ms - Md);
		}

		/// <summary>
		/// Md holds the end's month and Me the date's. Example: end February 2022, date November
		/// 2021: 1 + 12 + (2 − 11) = 4.
		/// </summary>
		private static int MonthsFromEnd (DateTime date, DateTime end)
		{
			int Md = Months (end);
			int Me = Months (date);
			return 1 + ((end.Year - date.Year) * 12) + (Md - Me);
		}

		/// <summary>
		/// Returns the first day number of the date's third of the month (1, 11 or 21), so days 21
		/// to 31 all belong to the last third. The {14} patterns print this value.
		/// </summary>
		private static int ThirdsOfMonths (DateTime date)
		{
			if (date.Day < 11)
				return 1;
			else if (date.Day < 21)
				return 11;
			else
				return 21;
		}

		/// <summary>
		/// Same split as ThirdsOfMonths, given as words; argument 33 takes the first letter of the
		/// word (B, M or E).
		/// </summary>
		private static string ThirdsOfMonthsToString (DateTime date)
		{
			if (date.Day < 11)
				return BEGINNING;
			else if (date.Day < 21)
				return MIDDLE;
			else
				return END;
		}

		/// <summary>
		/// Fixed English words, not taken from the culture.
		/// </summary>
		private static string BEGINNING = "Beginning";
		private static string MIDDLE = "Middle";
		private static string END = "End";

		/// <summary>
		/// Gets the week number for the date three days later, so a date that starts a week is
		/// numbered by that week's fourth day. Uses CalendarWeekRule.FirstFourDayWeek and the
		/// culture's first day of the week, not the weekRule and firstDayOfWeek fields.
		/// </summary>
		private static int Weeks (DateTime date)
		{
			DateTime dt = date.AddDays (3);
			return cult.Calendar.GetWeekOfYear (dt, CalendarWeekRule.FirstFourDayWeek, cult.DateTimeFormat.FirstDayOfWeek);
		}

		/// <summary>
		/// Ordinal texts shared by HalfYearToString and QuartersToString; fixed English, not taken
		/// from the culture.
		/// </summary>
		static string FIRST = "1st";
		static string SECOND = "2nd";
		static string THIRD = "3rd";
		static string FOURTH = "4th";
		/// <summary>
		/// Moves a date back to the most recent firstDayOfWeek, or leaves it unchanged if it
		/// already falls on that day.
		/// </summary>
		private static DateTime WeekDate (DateTime date)
		{
			// x = firstDayOfWeek − the date's weekday. A positive value would move forward, so 7
			// is subtracted, which keeps the offset between 0 and −6 days. Example: weeks starting
			// Monday and a Wednesday date give 1 − 3 = −2, the Monday two days earlier; a Sunday
			// date gives 1 − 0 = 1, which becomes −6, the previous Monday.
			int x = -(int)(date.DayOfWeek);
			x += (int)(firstDayOfWeek);
			if (x > 0) x -= 7;
			// Adding whole days keeps the time of day of the input.
			DateTime ret = date + TimeSpan.FromDays ((double)x);			
			return ret;
		}
#endregion        

#region Format Info
		/// <summary>
		/// One label pattern. UserString names it in choice lists and lookups, FormatString is the
		/// composite pattern, Standard selects the date-only path in DateFormat, Apply2Zoom ties it
		/// to a unit, and MaxLengthString is the widest sample used for sizing.
		/// </summary>
		public class FormatInfo
		{	
			private string userString;			public string UserString {get {return userString;} set {userString = value;}}

			public string MaxLengthString;
			public string FormatString;
			public bool	Standard;
			public GanttInterfaceHelperClass.ZOOMUNIT Apply2Zoom;

			/// <summary>
			/// Copies all five fields into a new object that Equals the source.
			/// </summary>
			public FormatInfo (FormatInfo copy)
			{
				this.UserString = copy.UserString;
				this.MaxLengthString = copy.MaxLengthString;
				this.FormatString = copy.FormatString;
				this.Standard = copy.Standard;
				this.Apply2Zoom = copy.Apply2Zoom;
			}

			public FormatInfo (string US, string FS, GanttInterfaceHelperClass.ZOOMUNIT A2Zoom, bool usesStandardFormatting, string maxLengthString)
			{
				this.userString = US;
				this.FormatString = FS;
				this.Apply2Zoom = A2Zoom;
				this.Standard = usesStandardFormatting;
				this.MaxLengthString = maxLengthString;
			}

			/// <summary>
			/// Leaves the strings null, Standard false and Apply2Zoom at the enum's default value.
			/// </summary>
			public FormatInfo ()
			{
			}

			/// <summary>
			/// Measures the sample string with the given font and adds 20%: a sample 50 units wide
			/// gives 60. It measures MaxLengthString, not an actual formatted label.
			/// </summary>
			public float MaxWidth (Graphics g, Font font)
			{
				return g.MeasureString (MaxLengthString, font).Width * 1.2f;
			}

			/// <summary>
			/// Two FormatInfo objects are equal when UserString, Apply2Zoom and FormatString all
			/// match; Standard and MaxLengthString are not compared. Any object that is not a
			/// FormatInfo falls back to object.Equals, which compares references.
			/// </summary>
			public override bool Equals (object obj)
			{
				// check on our fields
				if (obj is FormatInfo)
				{
					FormatInfo fi = (FormatInfo)obj;
					return ((UserString == fi.UserString)  &&  Apply2Zoom == fi.Apply2Zoom  &&  FormatString == fi.FormatString);
				}
				// else, just base the compare
				return base.Equals (obj);
			}

			public override int GetHashCode ()
			{
				return base.GetHashCode ();
			}
		}
#endregion

		/// <summary>
		/// Three label lengths; GetDefaultZoomFormat maps each tier, combined with a unit, to a
		/// preferred table entry.
		/// </summary>
		public enum FORMAT_TIERS 
		{ 
			LONG_FORMAT, MIDDLE_FORMAT, SHORT_FORMAT
		}

	}
}
