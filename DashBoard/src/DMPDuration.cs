/*
 * Holds a project duration as a TimeSpan plus flags (work, elapsed, estimated, material) and the
 * project's calendar figures. It parses text such as "1 day 2 hrs?", prints the value according to
 * project settings, and packs it to a string and back. For non-elapsed values, TimeSpan.Days
 * counts work days of minutesPerDay minutes, not 24-hour days; elapsed values hold real time.
 * ToString caches its text in descriptor: every setter clears descriptorValid, and the cache also
 * lapses when the project settings' Modified time passes the time recorded at generation. Setting
 * DMP pulls units and calendar figures from the project unless Units was set explicitly.
 */
using Logging = ObraRo.Logging;
using System;
using System.Text;


namespace DashBoard
{
	[Serializable]
	public class DMPDuration : IServerPackUnpack, System.IComparable
	{
		/// <summary>
		/// Not serialized, so it is null after deserialization until DMP is assigned; UnpackString
		/// assigns it from its optional source.
		/// </summary>
		[NonSerialized]
		private DataManagerProject dmp;

		/// <summary>
		/// For a non-elapsed value, 600 minutes at 480 minutes per day is stored as 1 day 2:00:00.
		/// </summary>
		System.TimeSpan duration = System.TimeSpan.Zero;
		/// <summary>
		/// These defaults hold until DMP or the MinutesPerDay and MinutesPerWeek setters replace
		/// them.
		/// </summary>
		int minutesPerDay = 8 * 60; // make minutes per day
		int minutesPerWeek = 5 * 8 * 60; // make minutes per week
		TimeUnit units = TimeUnit.DAYS;
		bool estimated = false;
		bool work = false;
		bool elapsed = false;
		bool material = false;
		bool descriptorValid = true;
		bool showMaterialLabel = true;
		string materialLabel = "";
		/// <summary>
		/// Cached ToString text; it is reused only while DescriptorValid holds.
		/// </summary>
		string descriptor;

		public enum TimeUnit
		{
			MINUTES = 0,
			HOURS = 1,
			DAYS = 2,
			WEEKS = 3,
			MONTHS = 4,
		}

		public static DMPDuration FromStringNullOnInvalid(
			string durationString, DataManagerProject DMP)
		{
			return FromStringNullOnInvalid(durationString, DMP, false, "");
		}
		/// <summary>
		/// Returns null on null input, an unknown unit, a "?" token that is not last, a trailing
		/// bare number, a work unit after an elapsed unit, or any exception. Trace at 480 minutes
		/// per day: "1 day 2 hrs?" gives 480 + 120 = 600 minutes, marks it estimated, and sets
		/// units to HOURS.
		/// </summary>
		public static DMPDuration FromStringNullOnInvalid(
			string durationString, DataManagerProject DMP, bool material, string materialLabel)
		{
			if (durationString == null)
			{
				return null;
			}

			double totalMinutes = 0; // keep track of minutes specified as we go
			bool estimated = false;
			
			// set DMP configuration settings-dependent variables
			bool elapsed = false;
			// Fallback calendar when no project is given: 480 minutes per day, 2400 per week, 20
			// days per month.
			int minutesPerDay = 8 * 60;
			int minutesPerWeek = 5 * minutesPerDay;
			int daysPerMonth = 20;
			if (DMP != null)
			{
				minutesPerDay = DMP.GetMinutesPerDay();
				minutesPerWeek = DMP.GetMinutesPerWeek();
				daysPerMonth = DMP.GetDaysPerMonth();
			}

			// first parse string manually and calculate minutes

			DashBoard.DMPDuration.TimeUnit units = TimeUnit.DAYS;
			try
			{
				// allow end label to be omitted (force to be material label)
				if (durationString.EndsWith(materialLabel))
				{
					durationString = durationString.Substring(
						0, durationString.Length - materialLabel.Length);
				}

				// A null separator array makes Split break on whitespace, and empty entries are
				// dropped.
				string[] parts = durationString.Trim().Split((string[])null, StringSplitOptions.RemoveEmptyEntries);
				if(parts.Length > 0)
				{
					int index = 0;						
					// Days are used only when the whole string is one bare number, such as "3",
					// which means 3 days. In "3 d 4", the trailing "4" returns null.
					string curUnit = "d"; // start out defaulting to days
					string curValue = "";
					// Once a "-" token is seen, this stays set for the rest of the string, so
					// every later number is negated too.
					bool thisOneIsNegative = false;
					while (index < parts.Length)
					{ // go through array of "X unit" and calculate minutes
						string curPart = parts[index ++];
						int numStop = 0;
						// Digits, '-', '.' and ',' make up the number, so "3.5h" splits into the
						// value "3.5" and the unit "h".
						while (numStop < curPart.Length && 
							(Char.IsDigit(curPart,numStop)
							|| curPart[numStop] == '-'
							|| curPart[numStop] == '.'
							|| curPart[numStop] == ','))
						{ // find part of the string that is the number
							numStop ++;
						}
						curValue = curPart.Substring(0, numStop);
						// A lone "?" is accepted only as the final token.
						if (curPart == "?")
						{
							estimated = true;
							if (index == parts.Length)
							{
								break;
							}
							// shouldn't happen, would be error
							return null; 
						}
						else if (curPart == "-")
						{
							thisOneIsNegative = true;
							continue;
						}
						else
						{
							// better be a number
							double curNumber = double.Parse(curValue);
							if(thisOneIsNegative)
							{
								curNumber = 0 - curNumber;
							}

							// find unit
							if (material)
							{
								curUnit = "hr";
							}
							else if (numStop < curPart.Length)
							{ // use the rest of this string as unit
								curUnit = curPart.Substring(numStop);
							}
							else if (parts.Length > index)
							{ // use the next string as unit
								curUnit = parts[index ++];
							}
							else if (index > 1)
							{ // we should have found a unit
								return null;
							}

							// A bare "?" unit means estimated days, and a unit like "hrs?" keeps
							// "hrs" and marks the value estimated.
							if (curUnit == "?")
							{ // set to days and remove
								curUnit = "d";
								estimated = true;
							}
							else if (curUnit.EndsWith("?"))
							{ // remove the estimate flag
								curUnit = curUnit.Substring(0, curUnit.Length - 1);
								estimated = true;
							}

							// Plain units use the project calendar; the "e" units use 24-hour
							// days, 7-day weeks and 30-day months. A plain unit after an elapsed
							// one returns null, but an elapsed unit after a plain one is accepted.
							switch (curUnit)
							{
								case "days":
									goto case "d";
								case "day":
									goto case "d";
								case "dys":
									goto case "d";
								case "dy":
									goto case "d";
								case "d":
									// For example, "2 d" at 480 minutes per day adds 960 minutes.
									totalMinutes += curNumber * minutesPerDay;
									if (elapsed)
									{
										return null; // error
									}
									units = TimeUnit.DAYS;
									break;
								case "weeks":
									goto case "wks";
								case "week":
									goto case "wk";
								case "wks":
									goto case "wk";
								case "wk":
									goto case "w";
								case "w":
									totalMinutes += curNumber * minutesPerWeek;
									if (elapsed)
									{
										return null; // error
									}
									units = TimeUnit.WEEKS;
									break;
								case "months":
									goto case "mons";
								case "month":
									goto case "mon";
								case "mons":
									goto case "mon";
								case "mon":
									goto case "mo";
								case "mo":
									totalMinutes += 
										curNumber * minutesPerDay * daysPerMonth;
									if (elapsed)
									{
										return null; // error
									}
									units = TimeUnit.MONTHS;
									break;
								case "hours":
									goto case "hrs";
								case "hour":
									goto case "hr";
								case "hrs":
									goto case "hr";
								case "hr":
									goto case "h";
								case "h":
									totalMinutes += curNumber * 60;
									if (elapsed)
									{
										return null; // error
									}
									units = TimeUnit.HOURS;
									break;
								case "minutes":
									goto case "mins";
								case "minute":
									goto case "min";
								case "mins":
									goto case "min";
								case "min":
									totalMinutes += curNumber;
									if (elapsed)
									{
										return null; // error
									}
									units = TimeUnit.MINUTES;
									break;
								case "em":
									goto case "emin";
								case "emin":
									goto case "emins";
								case "emins":
									goto case "eminute";
								case "eminute":
									goto case "eminutes";
								case "eminutes":
									totalMinutes += curNumber;
									elapsed = true;
									units = TimeUnit.MINUTES;
									break;
								case "eh":
									goto case "ehr";
								case "ehr":
									goto case "ehrs";
								case "ehrs":
									goto case "ehour";
								case "ehour":
									goto case "ehours";
								case "ehours":
									totalMinutes += curNumber * 60;
									elapsed = true;
									units = TimeUnit.HOURS;
									break;
								case "ed":
									goto case "edy";
								case "edy":
									goto case "edys";
								case "edys":
									goto case "eday";
								case "eday":
									goto case "edays";
								case "edays":
									// Elapsed days are full 24-hour days: "1 ed" adds 1440
									// minutes.
									totalMinutes += curNumber * 24 * 60;
									elapsed = true;
									units = TimeUnit.DAYS;
									break;
								case "ew":
									goto case "ewk";
								case "ewk":
									goto case "ewks";
								case "ewks":
									goto case "eweek";
								case "eweek":
									goto case "eweeks";
								case "eweeks":
									totalMinutes += curNumber * 7 * 24 * 60;
									elapsed = true;
									units = TimeUnit.WEEKS;
									break;
								case "emo":
									goto case "emon";
								case "emon":
									goto case "emonth";
								case "emonth":
									goto case "emonths";
								case "emonths":
									totalMinutes += curNumber * 30 * 24 * 60;
									elapsed = true;
									units = TimeUnit.MONTHS;
									break;
								default:
									return null; // error condition
							}
						}
					}					
				}

				// now create the DMPDuration
				DMPDuration result =
					DMPDuration.FromTotalMinutes(
					totalMinutes, minutesPerDay, elapsed);
				// Units is assigned after DMP, so the parsed unit replaces the project default
				// that the DMP setter picks and is marked as explicitly set. An empty string
				// yields zero days.
				result.DMP = DMP;
				result.Units = units;
				result.Estimated = estimated;
				result.MaterialLabel = materialLabel;
				result.Material = material;

				return result;
			}
			catch (Exception)
			{ // we had some kind of error, so just set the duration to nothing
				return null;
			}
		}
		public bool AllowUserScheduledDurations
		{
			get
			{
				// False whenever no project is attached.
				if (DMP != null && DMP.AllowUserScheduledDurations)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Never returns null: unparsable text gives a zero duration with the default settings
		/// (DAYS, 480 minutes per day).
		/// </summary>
		public static DMPDuration FromString(string s, DataManagerProject DMP)
		{
			DMPDuration parsed = DMPDuration.FromStringNullOnInvalid(
				s, DMP);
			if (parsed == null)
			{
				parsed = new DMPDuration();
			}
			return parsed;
		}
		public static DMPDuration FromDays(double days, int minutesPerDay)
		{
			double minutes = days * minutesPerDay;
			return DMPDuration.FromTotalMinutes(minutes, minutesPerDay);
		}
		public static DMPDuration FromHours(double hours, int minutesPerDay)
		{
			double minutes = hours * 60;
			return DMPDuration.FromTotalMinutes(minutes, minutesPerDay);
		}
		public static DMPDuration FromTotalMinutes(
			double totalMinutes, int minutesPerDay)
		{
			return DMPDuration.FromTotalMinutes(totalMinutes, minutesPerDay, false);
		}
		public static DMPDuration FromTotalMinutes(
			DataManagerProject DMP, double totalMinutes)
		{
			// The DMP must not be null here, because its minutes per day are read before the
			// result is built.
			DMPDuration tFromTotalMins = DMPDuration.FromTotalMinutes(
				totalMinutes, DMP.GetMinutesPerDay(), false);
			tFromTotalMins.DMP = DMP;
			return tFromTotalMins;
		}
		/// <summary>
		/// Elapsed minutes become real time. Otherwise the total is split with the work calendar:
		/// 600 minutes at 480 per day gives 1 day plus 120 minutes, that is 2 hrs. When
		/// minutesPerDay is 0, no days are split off.
		/// </summary>
		public static DMPDuration FromTotalMinutes(double totalMinutes,
			int minutesPerDay, bool elapsed)
		{
            DMPDuration tDMPDuration = null;
			if (elapsed)
			{
				tDMPDuration = new DMPDuration(
					System.TimeSpan.FromMinutes(totalMinutes));
			}
			else
			{
				double friendlyMinutes =  totalMinutes;
				int friendlyDays = 0;
				if (minutesPerDay != 0)
				{
					friendlyMinutes = totalMinutes % minutesPerDay;
					friendlyDays = (int)(totalMinutes / minutesPerDay);
				}	
				int hours = (int)(friendlyMinutes / 60);
				int minutes = (int)(friendlyMinutes % 60);
				// The fraction of a minute becomes truncated seconds: 90.5 minutes gives 1 hr 30
				// mins 30 secs.
				int seconds = (int)((friendlyMinutes % 1) * 60);
				tDMPDuration = new DMPDuration(
					new System.TimeSpan(
					friendlyDays, hours, minutes, seconds));
			}
			tDMPDuration.MinutesPerDay = minutesPerDay;
			tDMPDuration.Elapsed = elapsed;
			return tDMPDuration;
		}
		/// <summary>
		/// Work is set before DMP, so the DMP setter sees the work flag and takes the project's
		/// work time units.
		/// </summary>
		public static DMPDuration WorkFromTotalMinutes(
			DataManagerProject DMP, double totalMinutes)
		{
			DMPDuration tFromTotalMins = DMPDuration.FromTotalMinutes(
				totalMinutes, DMP.GetMinutesPerDay(), false);
			tFromTotalMins.Work = true;
			tFromTotalMins.DMP = DMP;
			return tFromTotalMins;
		}
		public static DMPDuration MaterialWorkFromTotalMinutes(
			DataManagerProject DMP, double totalMinutes, string materialLabel,
			bool showMaterialLabel)
		{
            // Flags are written to the fields directly, skipping the setters. The DMP assignment
            // afterwards then loads work units because work is already true.
            DMPDuration tFromTotalMins = DMPDuration.FromTotalMinutes(totalMinutes, DMP.GetMinutesPerDay(), false);
			tFromTotalMins.work = true;
			tFromTotalMins.material = true;
			tFromTotalMins.materialLabel = materialLabel;
			tFromTotalMins.showMaterialLabel = showMaterialLabel;
			tFromTotalMins.DMP = DMP;
			return tFromTotalMins;
		}
		/// <summary>
		/// Re-expresses the calendar total in 24-hour days. For example, 1 work day and 2 hrs at
		/// 480 per day is 600 minutes, which gives 0 days 10 hrs. The fraction of a minute is
		/// truncated, and the seconds and milliseconds come from the stored TimeSpan.
		/// </summary>
		public System.TimeSpan GetWorkHours()
		{
			double tTotalMins = CalculateTotalMinutes();
			int days = (int)(tTotalMins / (60 * 24));
			tTotalMins -= days * (60 * 24);
			int hours = (int)(tTotalMins / 60);
			tTotalMins -= hours * 60;
			return new System.TimeSpan(days, hours, (int)tTotalMins,
				this.duration.Seconds, this.duration.Milliseconds);
		}

		#region Properties
		public DataManagerProject DMP
		{
			get
			{
				return dmp;
			}
			// The project units are applied only if Units was never set explicitly; minutes per
			// day and per week are always refreshed.
			set
			{
				dmp = value;
				if (dmp != null)
				{					
					if (!unitsSet && dmp.GetProject() != null)
					{
						DMPProject proj = dmp.GetProject();
						if (Work)
						{
							units = proj.ProjectWorkTimeUnits;
						}
						else
						{
							units = proj.ProjectDurationTimeUnits;
						}
					}					
					minutesPerDay = dmp.GetMinutesPerDay();
					minutesPerWeek = dmp.GetMinutesPerWeek();
				}
				
				descriptorValid = false;
			}
		}
		/// <summary>
		/// Free text that, when non-empty, overrides the numeric value in ToString, PackString and
		/// comparisons.
		/// </summary>
		string userScheduledDuration;
		public string UserScheduledDuration
		{
			get { return userScheduledDuration; }
			set { userScheduledDuration = value; }
		}
		public TimeUnit Units
		{
			get
			{
				return units;
			}
			set
			{
				units = value;
				// Marks the units as explicit, so later DMP, Material or ShowMaterialLabel
				// assignments no longer replace them.
				unitsSet = true;
				descriptorValid = false;
			}
		}
		public bool Estimated
		{
			get
			{
				return estimated;
			}
			set
			{
				estimated = value;
				descriptorValid = false;
			}
		}
		public bool Work
		{
			get
			{
				return work;
			}
			// Unlike the DMP setter, this reloads units from the project whether or not Units was
			// set explicitly.
			set
			{
				work = value;
				if (dmp != null && dmp.GetProject() != null)
				{
					DMPProject proj = dmp.GetProject();
					if (Work)
					{
						units = proj.ProjectWorkTimeUnits;
					}
					else
					{
						units = proj.ProjectDurationTimeUnits;
					}
				}
				descriptorValid = false;
			}
		}
		public bool Elapsed
		{
			get
			{
				return elapsed;
			}
			set
			{
				elapsed = value;
				descriptorValid = false;
			}
		}
		public bool Material
		{
			get
			{
				return material;
			}
			set
			{
				// A material value takes the project's work time units unless Units was set
				// explicitly.
				material = value;
				if (!unitsSet && dmp != null && dmp.GetProject() != null)
				{
					DMPProject proj = dmp.GetProject();
					units = proj.ProjectWorkTimeUnits;
				}
				descriptorValid = false;
			}
		}
		public bool ShowMaterialLabel
		{
			get
			{
				return showMaterialLabel;
			}
			set
			{
				showMaterialLabel = value;
				if (!unitsSet && dmp != null && dmp.GetProject() != null)
				{
					DMPProject proj = dmp.GetProject();
					units = proj.ProjectWorkTimeUnits;
				}
				descriptorValid = false;
			}
		}
		public string MaterialLabel
		{
			get
			{
				return materialLabel;
			}
			set
			{
				materialLabel = value;
				descriptorValid = false;
			}
		}
		public System.TimeSpan Duration
		{
			get
			{
				return duration;
			}
			set
			{
				duration = value;
				descriptorValid = false;
			}
		}
		public int MinutesPerDay
		{
			get
			{
				return minutesPerDay;
			}
			set
			{
				minutesPerDay = value;
				descriptorValid = false;
			}
		}
		public int MinutesPerWeek
		{
			get
			{
				return minutesPerWeek;
			}
			set
			{
				minutesPerWeek = value;
				descriptorValid = false;
			}
		}
		/// <summary>
		/// Reads the project value, or 20 without one. The parser reads DMP.GetDaysPerMonth
		/// instead.
		/// </summary>
		public int DaysPerMonth
		{
			get
			{
				if (DMP != null && DMP.GetProject() != null)
				{
					DMPProject proj = DMP.GetProject();
					return proj.ProjectDaysPerMonth;
				}
				return 20;
			}
		}
		public double TotalMinutes
		{
			get
			{
				return this.CalculateTotalMinutes();
			}
		}
		public double TotalHours
		{
			get
			{
				return TotalMinutes / 60;
			}
		}
		/// <summary>
		/// Elapsed values divide by 1440 minutes; work values divide by the work-day length.
		/// </summary>
		public double TotalDays
		{
			get
			{
				if (elapsed == true)
				{
					return ((double)TotalMinutes / (60 * 24));
				}
				return ((double)TotalMinutes / MinutesPerDay);
			}
		}
		#endregion
		
		// Used to check whether any of the project-dependent settings that matter
		//  to this class have changed.
		private DateTime settingsModified = DateTime.MinValue;

		/// <summary>
		/// Leaves a zero duration, days units and the 480/2400 minute defaults.
		/// </summary>
		public DMPDuration()
		{
		}
		/// <summary>
		/// Units and unitsSet are not copied: with a project, the DMP setter picks the project
		/// units; without one, they stay days. DMP is assigned last, so the setter already sees the
		/// copied work flag.
		/// </summary>
		public DMPDuration(DMPDuration other)
		{
			if (other != null)
			{
				this.duration = other.duration;
				this.minutesPerDay = other.minutesPerDay;
				this.minutesPerWeek = other.minutesPerWeek;
				this.estimated = other.estimated;
				this.elapsed = other.elapsed;
				this.materialLabel = other.materialLabel;
				this.material = other.material;
				this.showMaterialLabel = other.showMaterialLabel;
				this.work = other.work;
				this.DMP = other.DMP;
				this.userScheduledDuration = other.userScheduledDuration;
			}
		}

		/// <summary>
		/// Reads text like "2 days 3 hrs", where each label takes the token before it, and pads it
		/// into "2.03:00:00" for TimeSpan.Parse. A parse failure is logged and the duration stays
		/// zero.
		/// </summary>
		public DMPDuration(string s)
		{
			string[] parts = s.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			string days = "0";
			string hours = "00";
			string minutes = "00";
			string seconds = "00";
            
			for (int i = 1; i < parts.GetLength(0); i++)
			{
				switch (parts[i])
				{
					case "days":
						days = parts[i - 1];
						break;
					case "hrs":
						hours = parts[i - 1];
						if (hours.Length == 1)
						{
							hours = "0" + hours;
						}
						break;
					case "mins":
						minutes = parts[i - 1];
						if (minutes.Length == 1)
						{
							minutes = "0" + minutes;
						}
						break;
					case "secs":
						seconds = parts[i - 1];
						if (seconds.Length == 1)
						{
							seconds = "0" + seconds;
						}
						break;
				}
			}
			try
			{
				this.duration = System.TimeSpan.Parse(
					days + "." + hours + ":" + minutes + ":" + seconds);
			}
			catch (Exception e)
			{
				Logging.Log(e);
			}
		}
		public DMPDuration(System.TimeSpan timeSpan)
		{
			this.duration = timeSpan;
		}
		/// <summary>
		/// Both bounds are strict, so a margin of 0 always returns false.
		/// </summary>
		public bool IsEqual(DMPDuration other, int margin)
		{
			return ((other != null) && (TotalMinutes > other.TotalMinutes - margin)
				&& (TotalMinutes < other.TotalMinutes + margin));
		}
		/// <summary>
		/// Null sorts first, and user-scheduled text sorts after any numeric value. Two text values
		/// compare by their ToString text; two numeric ones compare by total minutes.
		/// </summary>
		public int CompareTo(DMPDuration other)
		{
			if (other == null)
			{
				return 1;
			}
			else if (this.userScheduledDuration != null 
				&& this.userScheduledDuration.Length > 0)
			{
				if (other.userScheduledDuration == null
					|| other.userScheduledDuration.Length == 0)
				{
					return 1;
				}
				return this.ToString().CompareTo(other.ToString());
			}
			else if (other.userScheduledDuration != null 
				&& other.userScheduledDuration.Length > 0)
			{
				return -1;
			}
			return this.TotalMinutes.CompareTo(other.TotalMinutes);
		}

		#region prettyprinting
		/**
		* unfortunately, the pretty printing heuristics really need to
		* know the settings from the DMP
		* (otherwise durations will print as "0.0 hrs" if project[settings] 
		* has showDurationInDays set and the duration is not zero)
		*/
		private string GenerateToString()
		{
			// User-scheduled text is returned as is, without the estimate mark.
			if (this.UserScheduledDuration != null 
				&& this.UserScheduledDuration.Length > 0)
			{
				return this.UserScheduledDuration;
			}
			bool t_zero = (this.duration.Ticks==0);
			StringBuilder builder = new StringBuilder();
			// Rounding before formatting makes, for example, 59.999 minutes print as "60 mins".
			double t_totalMinutes = Math.Round(this.TotalMinutes, 1);
			double t_totalHours = Math.Round(this.TotalHours, 2);
			double t_totalDays = Math.Round(this.TotalDays, 2);
			// Material shows hours with up to two decimals plus an optional label. A zero material
			// value prints as empty text, with no "?" mark.
			if (material)
			{
				if (t_zero)
				{
					descriptor = "";
					return "";
				}
				else 
				{
					builder.Append(t_totalHours.ToString("0.##"));
					if(ShowMaterialLabel && !string.IsNullOrEmpty(MaterialLabel))
					{
						builder.Append(" " + MaterialLabel);
					}
				}								
			}
			else
			{
                ProjectSettings t_projSettings = (DMP != null) ? DMP.ProjectSettings : null;
				// Without settings, work values print in hours and all others in days. The plural
				// test on hours uses the unrounded value.
				if (t_projSettings == null)
				{ // should never happen, but code like this is more robust...					
					if (this.Work)
					{
						builder.Append(t_totalHours.ToString("0.##"));
						builder.Append(elapsed?" ehr":" hr");
						if (this.TotalHours != 1)
						{
							builder.Append("s");
						}
					}
					else
					{
						builder.Append(t_totalDays.ToString("0.##"));
						builder.Append(elapsed?" eday":" day");
						if (t_totalDays != 1)
						{
							builder.Append("s");
						}
					}
				}
				else if (t_projSettings.UseProjectDefaultDurationFormat)
				{
					// Zero values return the fixed strings below early, without the "e" prefix or
					// "?", and without recording the settings time.
					switch (this.Units)
					{
						case DMPDuration.TimeUnit.DAYS:
							if (t_zero) { return zeroDays; }
							builder.Append(t_totalDays.ToString("0.###"));
							builder.Append(elapsed?" eday":" day");
							if (t_totalDays != 1)
							{
								builder.Append("s");
							}
							break;
						case DMPDuration.TimeUnit.HOURS:
							if (t_zero) { return zeroHours; }
							builder.Append(t_totalHours.ToString("0.##"));
							builder.Append(elapsed?" ehr":" hr");
							if (t_totalHours != 1)
							{
								builder.Append("s");
							}
							break;
						case DMPDuration.TimeUnit.MINUTES:
							if (t_zero) { return zeroMinutes; }
							builder.Append(t_totalMinutes.ToString("0"));
							builder.Append(elapsed?" emin":" min");
							if (t_totalMinutes != 1)
							{
								builder.Append("s");
							}
							break;
						case DMPDuration.TimeUnit.WEEKS:
							if (t_zero) { return zeroWeeks; }
							// Weeks come from days over 5, or over 7 when elapsed, not from
							// minutesPerWeek: 10 work days print as "2 wks".
							double weeks = Math.Round(this.TotalDays / ((elapsed==true?7.0:5)), 3);
							builder.Append(weeks.ToString("0.###"));
							builder.Append(elapsed?" ewk":" wk");
							if (weeks != 1)
							{
								builder.Append("s");
							}
							break;
						case DMPDuration.TimeUnit.MONTHS:
							if (t_zero) { return zeroMonths; }
							// For example, 40 work days over 20 days per month print as "2 mons";
							// elapsed values use 30 days.
							double months = Math.Round(t_totalDays / ((elapsed==true?30.0:this.DaysPerMonth)) , 3);
							builder.Append(months.ToString("0.###"));
							builder.Append(elapsed?" emon":" mon");
							if (months != 1)
							{
								builder.Append("s");
							}
							break;
					}
				}
				else if (t_projSettings.UseDaysOnlyDurationFormat)
				{
					if (t_zero) { return zeroDays; }
					builder.Append(t_totalDays.ToString("0.###"));
					builder.Append(elapsed?" eday":" day");
					if (t_totalDays != 1)
					{
						builder.Append("s");
					}
				}
				else if (t_projSettings.UseHoursOnlyDurationFormat)
				{
					if (t_zero) { return zeroHours; }
					builder.Append(t_totalHours.ToString("0.##"));
					builder.Append(elapsed?" ehr":" hr");
					if (t_totalHours != 1)
					{
						builder.Append("s");
					}
				}
				else // use the default format
				{
					// Lists each non-zero TimeSpan part, so 600 minutes at 480 per day prints as
					// "1 day 2 hrs".
					if (!t_zero) {
						if (this.duration.Days != 0)
						{
							builder.Append(this.duration.Days);
							builder.Append(elapsed?" eday":" day");
							if (this.duration.Days != 1)
							{
								builder.Append("s");
							}
						}
						if (this.duration.Hours != 0)
						{
							if (builder.Length > 0)
							{
								builder.Append(" ");
							}
							builder.Append(this.duration.Hours);
							builder.Append(elapsed?" ehr":" hr");
							if (this.duration.Hours != 1)
							{
								builder.Append("s");
							}
						}
						if (this.duration.Minutes != 0)
						{
							if (builder.Length > 0)
							{
								builder.Append(" ");
							}
							builder.Append(this.duration.Minutes);
							builder.Append(elapsed?" emin":" min");
							if (this.duration.Minutes != 1)
							{
								builder.Append("s");
							}
						}
						if (this.duration.Seconds != 0)
						{
							if (builder.Length > 0)
							{
								builder.Append(" ");
							}
							builder.Append(this.duration.Seconds);
							builder.Append(elapsed?" esec":" sec");
							if (this.duration.Seconds != 1)
							{
								builder.Append("s");
							}
						}
					} else {
						builder.Append(this.Work ? zeroHours : zeroDays);
					}
				}

				// Records the settings time this text was built against, for DescriptorValid.
				settingsModified = (t_projSettings != null) ? 
				                   t_projSettings.Modified : DateTime.MinValue;
			}
			if (this.Estimated)
			{
				builder.Append("?");
			}
			return builder.ToString();
		}
		static private String zeroDays    = "0 days";
		static private String zeroHours   = "0 hrs";
		static private String zeroWeeks   = "0 wks";
		static private String zeroMinutes = "0 mins";
		static private String zeroMonths  = "0 mons";

		bool unitsSet = false;
		/// <summary>
		/// The cache is valid only when a descriptor exists, no setter has run since, a project
		/// with settings is attached, and those settings have not changed since generation. Without
		/// a DMP, the text is rebuilt on every call.
		/// </summary>
		private bool DescriptorValid { get {
            ProjectSettings t_projSettings = (DMP != null) ? DMP.ProjectSettings : null;
            if (descriptorValid && descriptor != null)
            {
                if (t_projSettings == null)
                {
                    return false;
                }
                return (t_projSettings.Modified <= settingsModified);
            }
            else
            {
                return false;
            }
        } }
		public override string ToString()
		{
			if (DescriptorValid)
			{
				return descriptor;
			}
			else
			{
				descriptor = GenerateToString();
				descriptorValid = true;
				return descriptor;
			}			
		}
		#endregion

		/// <summary>
		/// Elapsed values use real minutes. Otherwise days count as work days: 1 day 2:00:30 at 480
		/// per day gives 480 + 120 + 0.5 = 600.5. Milliseconds are ignored.
		/// </summary>
		private double CalculateTotalMinutes()
		{
			if (elapsed)
			{
				return this.duration.TotalMinutes;
			}
			double totalMinutes = this.duration.Days * this.minutesPerDay;
			totalMinutes += this.duration.Hours * 60;
			totalMinutes += this.duration.Minutes;
			totalMinutes += this.duration.Seconds / 60.0;
			return totalMinutes;
		}
		public override bool Equals(object obj)
		{
			if (obj != null)
			{
				// Only exactly DMPDuration is compared field by field; units, estimated, work and
				// material are not compared. Any other type, including a subclass, is compared by
				// ToString text.
				if (obj.GetType().Equals(typeof(DMPDuration)))
				{
					DMPDuration dmpd = obj as DMPDuration;
					return this.duration == dmpd.duration && elapsed == dmpd.elapsed
						&& this.minutesPerDay == dmpd.minutesPerDay
						&& this.minutesPerWeek == dmpd.minutesPerWeek
						&& this.userScheduledDuration == dmpd.userScheduledDuration;
				}
				else
				{
					return this.ToString().Equals(obj.ToString());
				}
			}
			
			return false;
		}
		public	override int GetHashCode()
		{
			// Uses only the duration, which every field-by-field match shares.
			return this.duration.GetHashCode();	
		}

		#region Serialization
		/// <summary>
		/// Writes unpadded "d.h:m:s", so 1 day 2 hrs becomes "1.2:0:0", with " elapsed" appended
		/// for elapsed values. User text is written unchanged.
		/// </summary>
		public string PackString()
		{
			if (this.UserScheduledDuration == null || this.UserScheduledDuration.Length == 0)
			{
				string tempstring = this.duration.Days + "."
					+ this.duration.Hours + ":" + this.duration.Minutes
					+    ":" + this.duration.Seconds ;
				if (elapsed)
				{
					tempstring += " elapsed";
				}
				return tempstring;
			}
			else
			{
				return this.UserScheduledDuration;
			}
		}
		/// <summary>
		/// DMP is assigned first, so the setter loads the calendar before parsing. Any text that
		/// TimeSpan.Parse rejects is kept as UserScheduledDuration, which lets user text round-trip
		/// through PackString.
		/// </summary>
		public void UnpackString(string source, object OptionalSource)
		{
			try
			{
				if (OptionalSource != null && OptionalSource is DataManagerProject)
				{
					this.DMP = (DataManagerProject)OptionalSource;
				}
				if (source.EndsWith(" elapsed"))
				{ // this is kind of ugly, but should work as long as people 
					// don't mess with the durations file, perhaps
					this.elapsed = true;
					source = source.Substring(0, source.Length - " elapsed".Length);
				}
				else
				{
					elapsed = false;
				}
				this.duration = System.TimeSpan.Parse(source);
			}
			catch
			{
				this.UserScheduledDuration = source;
			}
		}
		#endregion

		#region IComparable Members

		/// <summary>
		/// A DMPDuration is ordered as in the typed CompareTo. Any other object is parsed from its
		/// ToString with this project's settings, and unparsable text then counts as zero minutes.
		/// </summary>
		public int CompareTo(object obj) 
		{
			if (obj == null)
			{ // check for null
				return 1;
			}
			else if (obj is DMPDuration)
			{ // is a DMPDuration already
                DMPDuration t_duration = (DMPDuration)obj;
				if (this.userScheduledDuration != null 
					&& this.userScheduledDuration.Length > 0)
				{
					if (t_duration.userScheduledDuration == null 
						|| t_duration.userScheduledDuration.Length == 0)
					{
						return 1;
					}
					return this.ToString().CompareTo(t_duration.ToString());
				}
				else if (t_duration.userScheduledDuration != null 
					&& t_duration.userScheduledDuration.Length > 0)
				{
					return -1;
				}
				return this.TotalMinutes.CompareTo(((DMPDuration)obj).TotalMinutes);
			}
			else
			{ // we need to convert it into one
				// try converting the string to a DMPDuration
				DMPDuration duration = DMPDuration.FromString(obj.ToString(), DMP);
				if (duration == null)
				{ // doesn't stack up
					return 1;
				}
				return this.TotalMinutes.CompareTo(duration.TotalMinutes);
			}
		}
		#endregion
	}
}
