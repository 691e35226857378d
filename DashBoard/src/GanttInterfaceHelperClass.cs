using System;
using ObraRo;
using DashBoard;
using System.Windows.Forms;

namespace DashBoard
{
	/// <summary>
	/// Static timescale helpers. The Zoom methods treat bottom, middle and top as the three header
	/// tiers, each given as a unit plus a count of that unit per division.
	/// </summary>
	public static class GanttInterfaceHelperClass
	{
		public static DateTime MinDate = new DateTime(1000,1,1);
		public static DateTime MaxDate = new DateTime(3000,12,31);

		// enums
		public enum ZOOMSELECTION
		{
			SELECTEDTASK = 0,
			ENTIREPROJECT = 1,
			SETBYPARENT = 2,
			REGULARZOOM = 3
		};

		public enum ZOOMUNIT
		{
			[System.ComponentModel.Description("Years")]
			YEAR = 0,
			[System.ComponentModel.Description("Half Years")]
			HALFYEAR = 1,
			[System.ComponentModel.Description("Quarters")]
			QUARTER = 2,
			[System.ComponentModel.Description("Months")]
			MONTH = 3,
			[System.ComponentModel.Description("Thirds of Months")]
			TRIMONTH = 4,
			[System.ComponentModel.Description("Weeks")]
			WEEK = 5,
			[System.ComponentModel.Description("Days")]
			DAY = 6,
			[System.ComponentModel.Description("Hours")]
			HOUR = 7,
			[System.ComponentModel.Description("Minutes")]
			MINUTE = 8
		}

		public enum RELATIONTYPE 
		{
			START_START = 0,
			START_FINISH = 1,
			FINISH_START = 2,
			FINISH_FINISH = 3,
			NOT_SET = 4
		};

		public enum LinkStyle 
		{
			END_START = 0,
			END_TOP = 1,
			NONE = 2
		};

		public enum Alignments 
		{
			Left = 0,
			Center = 1,
			Right = 2
		};

		public struct ZoomInfo
		{
			public ZOOMSELECTION ZoomSelection;
			public ZOOMUNIT ZoomUnit;
			public int ZoomUnitsPerDivider;

			public ZoomInfo(ZOOMSELECTION ZS, ZOOMUNIT ZU, int ZUPD)
			{
				ZoomSelection = ZS;
				ZoomUnit = ZU;
				ZoomUnitsPerDivider = ZUPD;
			}
		}

		public struct RelationShip
		{
			internal IGanttTask Successor;
			internal IGanttTask Predecessor;
			internal RELATIONTYPE RelationType;
			
			public RelationShip(IGanttTask Suc, IGanttTask Pred, RELATIONTYPE Rtype)
			{
				Successor = Suc;
				Predecessor = Pred;
				RelationType = Rtype;
			}
		}

		/// <summary>
		/// default(StartStopDate) leaves isValid false. Only the constructor sets it true, so it
		/// marks a value that was actually filled in.
		/// </summary>
		public struct StartStopDate
		{
			internal DateTime StartDate;
			internal DateTime StopDate;
			internal bool isValid;

			internal StartStopDate(DateTime startDate, DateTime stopDate)
			{
				this.StartDate = startDate;
				this.StopDate = stopDate;
				this.isValid = true;
			}
		}

		// The Minutes Table defines the accepted amount of Minutes periods you can have
		// because ZoomUnitsPerDivider counts minutes now as well, and adds to the difficulty
		// of ZoomIn()/ZoomOut().
		private static int[] MinutesTable = new int[]
			{1,5,10,15,20,30};

		// Defines the amount of hours periods available between each major line.
		private static int[] HoursTable = new int[] 
			{1,2,3,6};

		// Defines the amount of days periods available between each major line.
		private static int[] DaysTable = new int[]
			{1,2};

		// Define the amount of weeks periods available between each major line.
		private static int[] WeeksTable = new int[]
			{1,2};

		// Define the amount of trimonth periods available between major lines.
		private static int[] TriMonthsTable = new int[]
			{1};

		// Define the amount of months periods available between each major line.
		private static int[] MonthsTable = new int[]
			{1,2};

		// Defines the amount of quarters between each major line.
		private static int[] QuartersTable = new int[]
			{1,2};

		/// <summary>
		/// Like the tables above, this must stay in ascending order with no duplicates. ZoomOut
		/// takes the first entry larger than the current count and ZoomIn the last smaller one.
		/// HalfYearsTable is read by ZoomIn's step from years to half years and ZoomOut's back.
		/// </summary>
		private static int[] HalfYearsTable = new int[]
			{1};

		// The AddToPeriod() function adds the Increment amount to the SourceDate.
		// It returns the new date.
		public static System.DateTime AddToPeriod(ZOOMUNIT Zoom, System.DateTime SourceDate, int Increments)
		{
			// Increments may be negative to step backwards. Zero returns SourceDate untouched, so
			// a TRIMONTH date is not snapped to day 1, 11 or 21 in that case.
			if(Increments == 0)
				return SourceDate;
	
			DateTime NextDate = SourceDate;
			// Month-based units use AddMonths, which clamps to the last day of the month: Jan 31
			// plus one QUARTER gives Apr 30. A unit outside these cases leaves the date unchanged.
			// Results outside the DateTime range throw from the Add call.
			switch(Zoom)
			{
				case ZOOMUNIT.YEAR:
					NextDate = NextDate.AddYears(Increments);
					break;
				case ZOOMUNIT.HALFYEAR:
					NextDate = NextDate.AddMonths(6 * Increments);
					break;
				case ZOOMUNIT.QUARTER:
					NextDate = NextDate.AddMonths(3 * Increments);
					break;
				case ZOOMUNIT.MONTH:
					NextDate = NextDate.AddMonths(Increments);
					break;
                case ZOOMUNIT.TRIMONTH:
                    NextDate = IncrementTrimonth(NextDate, Increments);
                    break;
				case ZOOMUNIT.WEEK:
					NextDate = NextDate.AddDays(7 * Increments);
					break;
				case ZOOMUNIT.DAY:
					NextDate = NextDate.AddDays(Increments);
					break;
				case ZOOMUNIT.HOUR:
					NextDate = NextDate.AddHours(Increments);
					break;
				case ZOOMUNIT.MINUTE:
					NextDate = NextDate.AddMinutes(Increments);
					break;
			}
			if(NextDate < GanttInterfaceHelperClass.MinDate && NextDate > GanttInterfaceHelperClass.MaxDate)
				throw new System.ArgumentOutOfRangeException("NextDate", NextDate, "Nextdate out of bounds for Gantt Chart");

			return NextDate;
		}

        /// <summary>
        /// Steps in thirds of a month starting on days 1, 11 and 21, three to a month; the last
        /// third runs from day 21 to month end. Increments may be negative, and zero only snaps the
        /// date onto a third.
        /// </summary>
        public static DateTime IncrementTrimonth(DateTime OriginalTime, int Increments)
        {
            DateTime Result = OriginalTime;
            // A day off the grid moves to the start of its third: 15 becomes 11 and 29 becomes 21.
            // A day ending in 0 moves forward one instead, so 10 becomes 11 and 20 becomes 21.
            if (OriginalTime.Day != 1 && OriginalTime.Day != 11 && OriginalTime.Day != 21)
            {
                // get it to a valid starting point
                int AdjustDays = -(OriginalTime.Day%10) + 1;
                // Days 30 and 31 would land on 31, which starts no third, so they go back to 21.
                if ((OriginalTime.Day + AdjustDays) == 31)
                {
                    AdjustDays = 21 - OriginalTime.Day;
                }
                Result = OriginalTime.AddDays(AdjustDays);
            }
            if (Increments > 0)
            {
                // Every three increments make one month, and the remainder adds 10 days per third.
                // From day 21 with 2 increments, days = 41, which passes 30, so the month advances
                // and the day becomes 11.
                int days = 10*(Increments % 3);
                days += Result.Day;
                Result = Result.AddMonths(Increments/3);
                if (days >= 30)
                {
                    Result = Result.AddMonths(1);
                    days -= 30;
                }
                // The date is rebuilt from year, month and day here and in the other branch, so
                // the time of day is always dropped.
                Result = new DateTime(Result.Year, Result.Month, days);
            }
            else
            {
                // C# remainder and division keep the sign, so -4 increments give -10 days and -1
                // month. From day 1 with -1 increment, days = -9, so it goes back one month to day
                // 21.
                int days = 10 * (Increments % 3);
                days += Result.Day;
                Result = Result.AddMonths(Increments / 3);
                if (days <= 0)
                {
                    Result = Result.AddMonths(-1);
                    days += 30;
                }
                Result = new DateTime(Result.Year, Result.Month, days);
            }
            return Result;
        }

		// The ZoomOut() function is used to adjust the value of ZoomUnit and ZoomUnitToDivider.
		// It will give the gantt the next level of Zoom out from the current level each time it
		// is called, until it hits a maximum zoom.
		public static bool ZoomOut(ref ZOOMUNIT bottomUnits, ref int countBottom, ref ZOOMUNIT middleUnits, ref int countMiddle, ref ZOOMUNIT topUnits, ref int countTop)
		{
			// Any exception is logged and turned into false. The ref arguments keep whatever was
			// assigned before the failure. At YEAR there is no coarser step, and repeated calls
			// still return true.
			try
			{
				bool DoneCounter = false;
			
				// Hours and Minutes.
				switch(bottomUnits)
				{
					case ZOOMUNIT.MINUTE:
						// Increment countUnitsToDivider by the next element in the MinutesTable.
						for(int index = 0; index < GanttInterfaceHelperClass.MinutesTable.Length; index ++)
						{
							// Takes the first table entry larger than the count, so a count not in
							// the table, such as 7 minutes, moves up to 10.
							if(countBottom < GanttInterfaceHelperClass.MinutesTable[index])
							{
								countBottom = GanttInterfaceHelperClass.MinutesTable[index];
								DoneCounter = true;
								break;
							}
						}

						// We might now have to jump to a new major unit of time, it there are no more MINUTE
						// increments available to us.
						if(!DoneCounter)
						{
							// Past 30 minutes the bottom tier becomes single hours under a 6-hour
							// middle tier.
							bottomUnits = ZOOMUNIT.HOUR;
							countBottom = 1;
							middleUnits = ZOOMUNIT.HOUR;
							countMiddle = 6;
						}
						else
						{
							middleUnits = ZOOMUNIT.HOUR;
							countMiddle = 1;
						}
						// The top tier is one day whether or not the minute count advanced.
						topUnits = ZOOMUNIT.DAY;
						countTop = 1;
						break;
					case ZOOMUNIT.HOUR:
						// Increment countUnitsToDivider by the next element in the HoursTable.
						for(int index = 0; index < GanttInterfaceHelperClass.HoursTable.Length; index ++)
						{
							if(countBottom < GanttInterfaceHelperClass.HoursTable[index])
							{
								countBottom = GanttInterfaceHelperClass.HoursTable[index];
								DoneCounter = true;
								break;
							}
						}

						// We might now have to jump to a new major unit of time, it there are no more HOUR
						// increments available to us.
						if(!DoneCounter)
						{
							bottomUnits = ZOOMUNIT.DAY;
							countBottom = 1;
							middleUnits = ZOOMUNIT.WEEK;
							countMiddle = 1;
							topUnits = ZOOMUNIT.MONTH;
							countTop = 1;
						}
						else
						{
							middleUnits = ZOOMUNIT.DAY;
							countMiddle = 1;
							topUnits = ZOOMUNIT.WEEK;
							countTop = 1;
						}
						break;
					// Days and weeks.
					case ZOOMUNIT.DAY:
						// Increment countUnitsToDivider by the next element in the DaysTable.
						for(int index = 0; index < GanttInterfaceHelperClass.DaysTable.Length; index ++)
						{
							if(countBottom < GanttInterfaceHelperClass.DaysTable[index])
							{
								countBottom = GanttInterfaceHelperClass.DaysTable[index];
								DoneCounter = true;
								break;
							}
						}

						// We might now have to jump to a new major unit of time, it there are no more DAY
						// increments available to us.
						if(!DoneCounter)
						{
							bottomUnits = ZOOMUNIT.WEEK;
							countBottom = 1;
							middleUnits = ZOOMUNIT.MONTH;
							countMiddle = 1;
							topUnits = ZOOMUNIT.QUARTER;
							countTop = 1;
						}
						else
						{
							middleUnits = ZOOMUNIT.WEEK;
							countMiddle = 1;
							topUnits = ZOOMUNIT.MONTH;
							countTop = 1;
						}
						break;
					case ZOOMUNIT.WEEK:
						// Increment countUnitsToDivider by the next element in the WeeksTable.
						for(int index = 0; index < GanttInterfaceHelperClass.WeeksTable.Length; index ++)
						{
							if(countBottom < GanttInterfaceHelperClass.WeeksTable[index])
							{
								countBottom = GanttInterfaceHelperClass.WeeksTable[index];
								DoneCounter = true;
								break;
							}
						}

						// We might now have to jump to a new major unit of time, it there are no more WEEK
						// increments available to us.
						if(!DoneCounter)
						{
							bottomUnits = ZOOMUNIT.MONTH;
							countBottom = 1;
							middleUnits = ZOOMUNIT.QUARTER;
							countMiddle = 1;
							topUnits = ZOOMUNIT.YEAR;
							countTop = 1;
						}
						else
						{
							middleUnits = ZOOMUNIT.MONTH;
							countMiddle = 1;
							topUnits = ZOOMUNIT.QUARTER;
							countTop = 1;
						}
						break;
					// Months and Quarters
					case ZOOMUNIT.TRIMONTH:
						// Increment countUnitsToDivider by the next element in the TriMonthsTable.
						for(int index = 0; index < GanttInterfaceHelperClass.TriMonthsTable.Length; index ++)
						{
							if(countBottom < GanttInterfaceHelperClass.TriMonthsTable[index])
							{
								countBottom = GanttInterfaceHelperClass.TriMonthsTable[index];
								DoneCounter = true;
								break;
							}
						}

						// We might now have to jump to a new major unit of time, it there are no more TRIMONTH
						// increments available to us.
						if(!DoneCounter)
						{
							// Leaving TRIMONTH gives the same layout that leaving WEEK gives. No
							// zoom step in either direction ever enters TRIMONTH.
							bottomUnits = ZOOMUNIT.MONTH;
							countBottom = 1;
							middleUnits = ZOOMUNIT.QUARTER;
							countMiddle = 1;
							topUnits = ZOOMUNIT.YEAR;
							countTop = 1;
						}
						else
						{
							middleUnits = ZOOMUNIT.MONTH;
							countMiddle = 1;
							topUnits = ZOOMUNIT.QUARTER;
							countTop = 1;
						}
						break;
					case ZOOMUNIT.MONTH:
						// Increment countUnitsToDivider by the next element in the MonthsTable.
						for(int index = 0; index < GanttInterfaceHelperClass.MonthsTable.Length; index ++)
						{
							if(countBottom < GanttInterfaceHelperClass.MonthsTable[index])
							{
								countBottom = GanttInterfaceHelperClass.MonthsTable[index];
								DoneCounter = true;
								break;
							}
						}

						// We might now have to jump to a new major unit of time, it there are no more MONTH
						// increments available to us.
						if(!DoneCounter)
						{
							bottomUnits = ZOOMUNIT.QUARTER;
							countBottom = 1;
							middleUnits = ZOOMUNIT.HALFYEAR;
							countMiddle = 1;
							topUnits = ZOOMUNIT.YEAR;
							countTop = 1;
						}
						else
						{
							middleUnits = ZOOMUNIT.QUARTER;
							countMiddle = 1;
							topUnits = ZOOMUNIT.HALFYEAR;
							countTop = 1;
						}
						break;
					case ZOOMUNIT.QUARTER:
						// Increment countUnitsToDivider by the next element in the QuartersTable.
						for(int index = 0; index < GanttInterfaceHelperClass.QuartersTable.Length; index ++)
						{
							if(countBottom < GanttInterfaceHelperClass.QuartersTable[index])
							{
								countBottom = GanttInterfaceHelperClass.QuartersTable[index];
								DoneCounter = true;
								break;
							}
						}

						// We might now have to jump to a new major unit of time, it there are no more QUARTER
						// increments available to us.
						if(!DoneCounter)
						{
							bottomUnits = ZOOMUNIT.HALFYEAR;
							countBottom = 1;
							middleUnits = ZOOMUNIT.YEAR;
							countMiddle = 1;
							topUnits = ZOOMUNIT.YEAR;
							countTop = 2;
						}
						else
						{
							middleUnits = ZOOMUNIT.HALFYEAR;
							countMiddle = 1;
							topUnits = ZOOMUNIT.YEAR;
							countTop = 1;
						}
						break;
					case ZOOMUNIT.HALFYEAR:
						// HalfYearsTable holds no count above 1, so the bottom tier becomes YEAR.
						if (countBottom >= HalfYearsTable[HalfYearsTable.Length - 1])
						{
							bottomUnits = ZOOMUNIT.YEAR;
							countBottom = 1;
						}
						middleUnits = ZOOMUNIT.YEAR;
						countMiddle = 1;
						topUnits = ZOOMUNIT.YEAR;
						countTop = 1;
						break;
					// Years is the largest we can zoom.
					case ZOOMUNIT.YEAR:
						// Coarsest level: the count is forced back to 1 rather than grown.
						countBottom = 1;
						middleUnits = ZOOMUNIT.YEAR;
						countMiddle = 1;
						topUnits = ZOOMUNIT.YEAR;
						countTop = 1;
						break;
				}

				// double check so when zooming the major ticks don't execute first
				DateTime Bottom =  AddToPeriod(bottomUnits, System.DateTime.Today, countBottom);
				// Spans are measured from today, so month-based spans vary with the current date.
				DateTime Middle = AddToPeriod(middleUnits, System.DateTime.Today, countMiddle);
				// When a bottom division is longer than a middle one, the middle count is doubled
				// once and CheckUnits may promote it; for example DAY 4 doubled to 8 becomes WEEK
				// 1. The top tier is then checked the same way against the new middle span.
				if (Bottom > Middle)
				{
					countMiddle = countMiddle*2;
					CheckUnits(ref middleUnits, ref countMiddle);
					DateTime LBottom = AddToPeriod(middleUnits, System.DateTime.Today, countMiddle);
					DateTime Top = AddToPeriod(topUnits, System.DateTime.Today, countTop);
					if (LBottom > Top)
					{
						countTop = countTop*2;
						CheckUnits(ref topUnits, ref countTop);
					}
				}

			}
			catch(Exception e)
			{
				Logging.Log(e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// This reverses ZoomOut. The bottom count drops to the next smaller table entry, or the
		/// unit moves one step finer using the largest entry of that finer table. No span check
		/// between tiers follows. Any exception is logged and false is returned.
		/// </summary>
		public static bool ZoomIn(ref ZOOMUNIT bottomUnits, ref int countBottom, ref ZOOMUNIT middleUnits, ref int countMiddle, ref ZOOMUNIT topUnits, ref int countTop)
		{
			bool DoneDecrement = false;

			// Zoom In is the opposite to ZoomOut, so it is very similar but all logic must be 
			// reversed.
			try
			{
				switch(bottomUnits)
				{
					case ZOOMUNIT.MINUTE:
						// Decrement countUnitToDivider by the next element in the MinutesTable.
						for(int index = GanttInterfaceHelperClass.MinutesTable.Length - 1; index >= 0; index --)
						{
							// Takes the last table entry smaller than the count, so 12 minutes
							// goes to 10.
							if(countBottom > GanttInterfaceHelperClass.MinutesTable[index])
							{
								countBottom = GanttInterfaceHelperClass.MinutesTable[index];
								DoneDecrement = true;
								break;
							}
						}
						// MINUTE is the finest level, so a count of 1 stays at 1.
						if(!DoneDecrement)
						{
							bottomUnits = ZOOMUNIT.MINUTE;
							countBottom = 1;
						}

						middleUnits = ZOOMUNIT.HOUR;
						countMiddle = 1;
						topUnits = ZOOMUNIT.DAY;
						countTop = 1;
						break;

					case ZOOMUNIT.HOUR:
						// Decrement countUnitToDivider by the next element in the HoursTable.
						for(int index = GanttInterfaceHelperClass.HoursTable.Length - 1; index >= 0; index --)
						{
							if(countBottom > GanttInterfaceHelperClass.HoursTable[index])
							{
								countBottom = GanttInterfaceHelperClass.HoursTable[index];
								DoneDecrement = true;
								break;
							}
						}

						// If the HoursTable did not have any more elements, change the UnitsToDivider
						// to MINUTE, and the countUnitsToDivider to the largest element in the
						// MinutesTable, and then set the next level of gantt units to the hours.
						if(!DoneDecrement)
						{
							bottomUnits = ZOOMUNIT.MINUTE;
							countBottom = GanttInterfaceHelperClass.MinutesTable[GanttInterfaceHelperClass.MinutesTable.Length - 1];
							middleUnits = ZOOMUNIT.HOUR;
							countMiddle = 1;
							topUnits = ZOOMUNIT.DAY;
							countTop = 1;
						}
						else
						{
							middleUnits = ZOOMUNIT.DAY;
							countMiddle = 1;
							topUnits = ZOOMUNIT.WEEK;
							countTop = 1;
						}
						break;

					case ZOOMUNIT.DAY:
						// Decrement countUnitToDivider by the next element in the DaysTable.
						for(int index = GanttInterfaceHelperClass.DaysTable.Length - 1; index >= 0; index --)
						{
							if(countBottom > GanttInterfaceHelperClass.DaysTable[index])
							{
								countBottom = GanttInterfaceHelperClass.DaysTable[index];
								DoneDecrement = true;
								break;
							}
						}

						// If the DaysTable did not have any more elements, change the UnitsToDivider
						// to HOUR, and the countUnitsToDivider to the largest element in the
						// HoursTable, and then set the next level of gantt units to the days.
						if(!DoneDecrement)
						{
							bottomUnits = ZOOMUNIT.HOUR;
							countBottom =  GanttInterfaceHelperClass.HoursTable[HoursTable.Length - 1];
							middleUnits = ZOOMUNIT.DAY;
							countMiddle = 1;
							topUnits = ZOOMUNIT.WEEK;
							countTop = 1;
						}
						else
						{
							middleUnits = ZOOMUNIT.WEEK;
							countMiddle = 1;
							topUnits = ZOOMUNIT.MONTH;
							countTop = 1;
						}
						break;

					case ZOOMUNIT.WEEK:
						// Decrement countUnitToDivider by the next element in the WeeksTable.
						for(int index = GanttInterfaceHelperClass.WeeksTable.Length - 1; index >= 0; index --)
						{
							if(countBottom > GanttInterfaceHelperClass.WeeksTable[index])
							{
								countBottom = GanttInterfaceHelperClass.WeeksTable[index];
								DoneDecrement = true;
								break;
							}
						}

						// If the WeeksTable did not have any more elements, change the UnitsToDivider
						// to DAY, and the countUnitsToDivider to the largest element in the
						// DaysTable, and then set the next level of gantt units to the weeks.
						if(!DoneDecrement)
						{
							bottomUnits = ZOOMUNIT.DAY;
							countBottom =  GanttInterfaceHelperClass.DaysTable[DaysTable.Length - 1];
							middleUnits = ZOOMUNIT.WEEK;
							countMiddle = 1;
							topUnits = ZOOMUNIT.MONTH;
							countTop = 1;
						}
						else
						{
							middleUnits = ZOOMUNIT.MONTH;
							countMiddle = 1;
							topUnits = ZOOMUNIT.QUARTER;
							countTop = 1;
						}
						break;

					case ZOOMUNIT.TRIMONTH:
						// Decrement countUnitToDivider by the next element in the TriMonthsTable.
						for(int index = TriMonthsTable.Length - 1; index >= 0; index --)
						{
							if(countBottom > TriMonthsTable[index])
							{
								countBottom = TriMonthsTable[index];
								DoneDecrement = true;
								break;
							}
						}

						// If the TriMonthsTable did not have any more elements, change the UnitsToDivider
						// to WEEK, and the countUnitsToDivider to the largest element in the
						// WeeksTable, and then set the next level of gantt units to the months.
						if(!DoneDecrement)
						{
							bottomUnits = ZOOMUNIT.WEEK;
							countBottom =  GanttInterfaceHelperClass.WeeksTable[WeeksTable.Length - 1];
						}
						middleUnits = ZOOMUNIT.MONTH;
						countMiddle = 1;
						topUnits = ZOOMUNIT.QUARTER;
						countTop = 1;
						break;
					case ZOOMUNIT.MONTH:
						// Decrement countUnitToDivider by the next element in the MonthsTable.
						for(int index = GanttInterfaceHelperClass.MonthsTable.Length - 1; index >= 0; index --)
						{
							if(countBottom > GanttInterfaceHelperClass.MonthsTable[index])
							{
								countBottom = GanttInterfaceHelperClass.MonthsTable[index];
								DoneDecrement = true;
								break;
							}
						}

						// If the MonthsTable did not have any more elements, change the UnitsToDivider
						// to WEEK, and the countUnitsToDivider to the largest element in the
						// WeeksTable, and then set the next level of gantt units to the months.
						if(!DoneDecrement)
						{
							// MONTH steps down to 2 WEEKs, passing over TRIMONTH.
							bottomUnits =ZOOMUNIT.WEEK;
							countBottom = GanttInterfaceHelperClass.WeeksTable[WeeksTable.Length - 1];
							middleUnits = ZOOMUNIT.MONTH;
							countMiddle = 1;
							topUnits = ZOOMUNIT.QUARTER;
							countTop = 1;
						}
						else
						{
							middleUnits = ZOOMUNIT.QUARTER;
							countMiddle = 1;
							topUnits = ZOOMUNIT.YEAR;
							countTop = 1;
						}
						break;
					case ZOOMUNIT.QUARTER:
						// Decrement countUnitToDivider by the next element in the QuartersTable.
						for(int index = GanttInterfaceHelperClass.QuartersTable.Length - 1; index >= 0; index --)
						{
							if(countBottom > GanttInterfaceHelperClass.QuartersTable[index])
							{
								countBottom = GanttInterfaceHelperClass.QuartersTable[index];
								DoneDecrement = true;
								break;
							}
						}

						// If the QuartersTable did not have any more elements, change the UnitsToDivider
						// to MONTH, and the countUnitsToDivider to the largest element in the
						// MonthsTable, and then set the next level of gantt units to the quarters.
						if(!DoneDecrement)
						{
							bottomUnits = ZOOMUNIT.MONTH;
							countBottom =  GanttInterfaceHelperClass.MonthsTable[MonthsTable.Length - 1];
							middleUnits = ZOOMUNIT.QUARTER;
							countMiddle = 1;
							topUnits = ZOOMUNIT.YEAR;
							countTop = 1;
						}
						else
						{
							middleUnits = ZOOMUNIT.HALFYEAR;
							countMiddle = 1;
							topUnits = ZOOMUNIT.YEAR;
							countTop = 1;
						}
						break;
					case ZOOMUNIT.HALFYEAR:
						if(countBottom <= 1)
						{
							bottomUnits = ZOOMUNIT.QUARTER;
							countBottom = QuartersTable[QuartersTable.Length - 1];
							middleUnits = ZOOMUNIT.HALFYEAR;
							countMiddle = 1;
							topUnits = ZOOMUNIT.YEAR;
							countTop = 1;
						}
						else
						{
							// Integer halving turns 3 half years into 1. The top count is halved
							// too, but never below 1.
							countBottom = countBottom / 2;
							middleUnits = ZOOMUNIT.YEAR;
							countMiddle = 1;
							topUnits = ZOOMUNIT.YEAR;
							countTop = Math.Max(countTop/2, 1);
						}
						break;
					case ZOOMUNIT.YEAR:
						if(countBottom <= 1)
						{
							bottomUnits = ZOOMUNIT.HALFYEAR;
							countBottom = HalfYearsTable[HalfYearsTable.Length - 1];
						}
						else
						{
							// Integer halving: 5 years becomes 2.
							countBottom = countBottom / 2;
						}
						middleUnits = ZOOMUNIT.YEAR;
						countMiddle = 1;
						topUnits = ZOOMUNIT.YEAR;
						countTop = Math.Max(countTop/2, 1);
						break;
				}
			}
			catch(Exception e)
			{
				Logging.Log(e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Replaces a count above its limit with one of the next coarser unit. The count always
		/// restarts at 1, so 90 MINUTE becomes 1 HOUR, a shorter span. WEEK and MONTH share the
		/// limit 4, and TRIMONTH goes to MONTH, not QUARTER. Returns true only when a replacement
		/// happened.
		/// </summary>
		private static bool CheckUnits(ref ZOOMUNIT units, ref int count)
		{
			bool retval = false;

			// Every unit below half years needs checking.
			switch(units)
			{
				case ZOOMUNIT.MINUTE:
					if(count > 60)
					{
						units = ZOOMUNIT.HOUR;
						count = 1;
						retval = true;
					}
					break;
				case ZOOMUNIT.HOUR:
					if(count > 24)
					{
						units = ZOOMUNIT.DAY;
						count = 1;
						retval = true;
					}
					break;
				case ZOOMUNIT.DAY:
					if(count > 7)
					{
						units = ZOOMUNIT.WEEK;
						count = 1;
						retval = true;
					}
					break;
				case ZOOMUNIT.WEEK:
					if(count > 4)
					{
						units = ZOOMUNIT.MONTH;
						count = 1;
						retval = true;
					}
					break;
				case ZOOMUNIT.TRIMONTH:
					if(count > 3)
					{
						units = ZOOMUNIT.MONTH;
						count = 1;
						retval = true;
					}
					break;
				case ZOOMUNIT.MONTH:
					if(count > 4)
					{
						units = ZOOMUNIT.QUARTER;
						count = 1;
						retval = true;
					}
					break;
				case ZOOMUNIT.QUARTER:
					if(count > 2)
					{
						units = ZOOMUNIT.HALFYEAR;
						count = 1;
						retval = true;
					}
					break;
				case ZOOMUNIT.YEAR:
				case ZOOMUNIT.HALFYEAR:
					// Unnecessary to check years.
					break;
			}
			return retval;
		}

	}
}
