/*
 * Models a cost rate: an amount per time unit or per percent, an elapsed flag, and a currency
 * symbol and format. FromStringNullOnInvalid parses text such as "$100.00/day" or "$ 50 / ewk".
 * ToString writes the compact form, and PackString/UnpackString round-trip through these two.
 * GetCost converts a minute count into the rate's unit using the project's calendar figures, or
 * fixed defaults, and multiplies by Amount. CompareTo and Equals compare rates by their cost over
 * 480 minutes without a project.
 */
using Logging = ObraRo.Logging;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace DashBoard
{
    [TypeConverter(typeof(DMPResourceRateTypeConverter))]
    [Serializable]
    public class DMPResourceRate : IComparable, IServerPackUnpack
	{
		public enum RATEUNIT
		{
			HOURS,
			DAYS,
			MINUTES,
			MONTHS,
			WEEKS,
            YEARS,
            /// <summary>
            /// PERCENT has no time span, so GetCost treats it as zero duration.
            /// </summary>
            PERCENT
		}
        // members
		
		public string CurrencySymbol = "$";
		/// <summary>
		/// With the invariant culture, "F" writes two decimals, so 100 becomes "100.00".
		/// </summary>
		public string CurrencyFormat = "F";
		/// <summary>
		/// Only the "e"-prefixed units set this flag, and ToString writes it back as "e" before the
		/// unit; GetCost does not read it.
		/// </summary>
		public bool Elapsed = false;
        public double Amount = 0;

		private RATEUNIT RUnit = RATEUNIT.HOURS;	// the unit for "amount", 
							// typically $/hr

        public RATEUNIT RateUnit
        {
            get { return RUnit; }
            set { RUnit = value; }
        }

        // Constructors
        public DMPResourceRate() { }
		public DMPResourceRate(RATEUNIT runit)
		{
			RateUnit = runit;
		}
        /// <summary>
        /// Copies only Elapsed, Amount and RateUnit; CurrencySymbol and CurrencyFormat keep their
        /// defaults.
        /// </summary>
        public DMPResourceRate(DMPResourceRate rate)
        {
            Elapsed = rate.Elapsed;
            Amount = rate.Amount;
            RateUnit = rate.RateUnit;
        }

        //
        // Overrides
        //
        public override bool Equals(object obj)
        {
            // Equality is by cost through CompareTo, so $8/hr equals $64/day, since both cost 64
            // over 480 minutes.
            return obj != null && this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

		//
		// Static methods
		//

        // return null if invalid rate string
        public static DMPResourceRate FromStringNullOnInvalid(string rateString, DataManagerProject DMP)
        {
            // Null gives null, but an empty or blank string splits into no parts and returns a
            // default rate of 0 per hour.
            if (rateString == null) return null;

            // Only this symbol is stripped; text with another symbol in front leaves no number to
            // parse.
            string currencySymbol = "$";
            if (DMP != null && DMP.GetProject() != null)
            {
                currencySymbol = DMP.GetProject().ProjectCurrencySymbol;
            }

            DMPResourceRate GetRate = new DMPResourceRate();
            try
            {
                // A null separator array splits on whitespace, so "$ 50 / wk" gives the four parts
                // "$", "50", "/" and "wk".
                string[] bits = rateString.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                //$100.00/day
                if (bits.Length > 0)
                {
                    int i = 0;
                    string unit = "hr";
                    string number = String.Empty;
                    string s1 = bits[i++];
                    // A standalone symbol moves on to the next part, while a leading one is cut
                    // off, so "$100.00/day" leaves "100.00/day".
                    if (s1 == currencySymbol)
                    {
                        s1 = bits[i++];
                    }
                    else if (s1.StartsWith(currencySymbol))
                    {
                        s1 = s1.Substring(currencySymbol.Length);
                    }
                    int j = 0;
                    // Scans digits, minus signs and dots; for "100.00/day" it stops at j = 6.
                    for (; j < s1.Length && (Char.IsDigit(s1, j) || s1[j] == '-' || s1[j] == '.'); j++) { };

                    number = s1.Substring(0, j);
                    // An empty or malformed number such as "" or "1.2.3" throws here, and the
                    // catch then returns null.
                    GetRate.Amount = double.Parse(number, System.Globalization.CultureInfo.InvariantCulture);
                    // The unit comes from the rest of the same part, else from the next part, else
                    // stays "hr", so "75" alone means 75 per hour.
                    if (j < s1.Length)
                    {
                        unit = s1.Substring(j);
                    }
                    else if (bits.Length > i)
                    {
                        unit = bits[i++];
                    }
                    // A lone "/" takes the unit from the following part; "50 /" with nothing after
                    // it is invalid.
                    if (unit == "/")
                    {
                        if (bits.Length > i)
                        {
                            unit = bits[i++];
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else if (unit.StartsWith("/"))
                    {
                        unit = unit.Substring(1);
                    }
                    // Unit names match exactly and are case-sensitive. An "e" prefix marks elapsed
                    // time. Years use "yr", and an unknown unit returns null.
                    switch (unit)
                    {
                        case "days":
                        case "day":
                        case "dys":
                        case "dy":
                        case "d":
                            GetRate.RateUnit = RATEUNIT.DAYS;
                            break;
                        case "weeks":
                        case "week":
                        case "wks":
                        case "wk":
                        case "w":
                            GetRate.RateUnit = RATEUNIT.WEEKS;
                            break;
                        case "months":
                        case "month":
                        case "mons":
                        case "mon":
                        case "mo":
                            GetRate.RateUnit = RATEUNIT.MONTHS;
                            break;
                        case "hours":
                        case "hour":
                        case "hrs":
                        case "hr":
                        case "h":
                            GetRate.RateUnit = RATEUNIT.HOURS;
                            break;
                        // Minutes have no one-letter alias: "m" hits the default and yields null,
                        // while "em" means elapsed minutes.
                        case "minutes":
                        case "minute":
                        case "mins":
                        case "min":
                            GetRate.RateUnit = RATEUNIT.MINUTES;
                            break;

                        case "em":
                        case "emin":
                        case "emins":
                        case "eminute":
                        case "eminutes":
                            GetRate.RateUnit = RATEUNIT.MINUTES;
                            GetRate.Elapsed = true;
                            break;
                        case "eh":
                        case "ehr":
                        case "ehrs":
                        case "ehour":
                        case "ehours":
                            GetRate.RateUnit = RATEUNIT.HOURS;
                            GetRate.Elapsed = true;
                            break;
                        case "ed":
                        case "edy":
                        case "edys":
                        case "eday":
                        case "edays":
                            GetRate.RateUnit = RATEUNIT.DAYS;
                            GetRate.Elapsed = true;
                            break;
                        case "ew":
                        case "ewk":
                        case "ewks":
                        case "eweek":
                        case "eweeks":
                            GetRate.RateUnit = RATEUNIT.WEEKS;
                            GetRate.Elapsed = true;
                            break;

                        case "emo":
                        case "emon":
                        case "emonth":
                        case "emonths":
                            GetRate.RateUnit = RATEUNIT.MONTHS;
                            GetRate.Elapsed = true;
                            break;
                        case "yr":
                            GetRate.RateUnit = RATEUNIT.YEARS;
                            break;
                        case "eyr":
                            GetRate.RateUnit = RATEUNIT.YEARS;
                            GetRate.Elapsed = true;
                            break;
                        case "%":
                            GetRate.RateUnit = RATEUNIT.PERCENT;
                            break;
                        default:
                            return null;
                    }


                    return GetRate;
                }
                // This is reached only when the string had no non-blank parts.
                return GetRate;
            }
            catch (Exception)
            {
            }
            // Any exception while parsing ends here, for example a lone currency symbol with no
            // part after it.
            return null;
        }
		//
		public static double GetCost(DataManagerProject DMP, DMPResourceRate rate, double minutes)
		{
			if (rate == null) return 0;

            // These defaults apply when no project is given, as in CompareTo: a 480-minute day, a
            // 20-day month and a 2400-minute week.
            int MinutesPerDay = 8 * 60;
            int DaysPerMonth = 20;
            int MinutesPerWeek = 40 * 60;
            if (DMP != null)
            {
                MinutesPerDay = DMP.GetMinutesPerDay();
                DaysPerMonth = DMP.GetDaysPerMonth();
                MinutesPerWeek = DMP.GetMinutesPerWeek();
            }

			double durationInUnits = 0;
			switch (rate.RateUnit)
			{
				case RATEUNIT.DAYS:
                    // For example, $64/day over 960 minutes is 960 / 480 = 2 days, for a cost of
                    // 128.
                    durationInUnits = minutes / (double)MinutesPerDay;
					break;
				case RATEUNIT.HOURS:
                    durationInUnits = minutes / 60;
					break;
				case RATEUNIT.MINUTES:
                    durationInUnits = minutes;
					break;
				case RATEUNIT.MONTHS:
                    // A month is DaysPerMonth working days, which with the defaults is 20 × 480 =
                    // 9600 minutes.
                    durationInUnits = minutes / (double)(DaysPerMonth * MinutesPerDay);
					break;
				case RATEUNIT.WEEKS:
                    durationInUnits = minutes / (double)MinutesPerWeek;
					break;
				case RATEUNIT.YEARS:
                    // A year is 52 working weeks, which with the defaults is 124800 minutes.
                    durationInUnits = minutes / (double)(MinutesPerWeek * 52);
					break;
			}
			// PERCENT has no case above, so durationInUnits stays 0 and its cost is 0.
			return rate.Amount * durationInUnits;
		}



        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Any rate sorts after null, and an object that is not a rate compares as equal.
            if (null == obj) return 1;

            if (obj is DMPResourceRate)
            {
                DMPResourceRate right = (DMPResourceRate)obj;

                // Assume 8 hours/day
                return GetCost(null, this, 480).CompareTo(GetCost(null, right, 480));
            }

            return 0;
        }

        #endregion

        public override string ToString()
        {
            // For example, Amount 100 with DAYS and Elapsed gives "$100.00/eday", which
            // FromStringNullOnInvalid reads back.
            string sResult = this.CurrencySymbol + this.Amount.ToString(this.CurrencyFormat, System.Globalization.CultureInfo.InvariantCulture) + "/";
            if (this.Elapsed)
                sResult += "e";

            switch (this.RateUnit)
            {
                case RATEUNIT.HOURS:
                    sResult += "hr";
                    break;
                case RATEUNIT.MINUTES:
                    sResult += "min";
                    break;
                case RATEUNIT.MONTHS:
                    sResult += "mon";
                    break;
                case RATEUNIT.WEEKS:
                    sResult += "wk";
                    break;
                case RATEUNIT.YEARS:
                    sResult += "yr";
                    break;
                case RATEUNIT.PERCENT:
                    sResult += "%";
                    break;
                case RATEUNIT.DAYS:
                    sResult += "day";
                    break;
                default:
                    // An undefined enum value is written as hours.
                    sResult += "hr";
                    break;
            }

            return sResult;
        }

        #region IServerPackUnpack Members

        public string PackString()
        {
            // Packing reuses ToString, so UnpackString must parse that same form.
            return ToString();
        }

        public void UnpackString(string source, object OptionalSource)
        {
            try
            {
  
                DataManagerProject DMP = null;
                // Only a DataManagerProject is used as the project; any other optional source is
                // ignored, and parsing falls back to "$".
                if (OptionalSource != null && OptionalSource is DataManagerProject)
                    DMP = (DataManagerProject)OptionalSource;


                // On invalid text jnk is null, the next line throws, and the catch logs it,
                // leaving this rate unchanged. CurrencySymbol is never taken from the parsed
                // value.
                DMPResourceRate jnk = FromStringNullOnInvalid(source, DMP);
                Amount = jnk.Amount;
                Elapsed = jnk.Elapsed;
                RateUnit = jnk.RateUnit;
            }
            catch (Exception ex)
            {
                Logging.Log(ex);
            }
        }

        #endregion

    }

}
