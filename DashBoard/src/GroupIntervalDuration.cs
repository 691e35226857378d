/*
 * Groups duration values into fixed-width buckets for a dashboard grouping, measured in the unit
 * chosen by GroupOn, or hands each value to the base class when EACH_VALUE is chosen. StartAt and
 * Interval from the base are converted by GetTimeSpan into TimeSpans. The bucket holding a value
 * is found by stepping forward from StartAt one Interval at a time, and values below StartAt get a
 * leading range that ends at StartAt. Store and Restore write and read the base fields followed by
 * tagged GroupOn data, so both must keep the same order.
 */
using System;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using ObraRo;

namespace DashBoard
{
    public class GroupIntervalDuration : GroupInterval
    {
		// enums
		public enum GroupOnType
		{
			[Description("Each Value")]
			EACH_VALUE,
			[Description("Minutes")]
			MINUTES,
			[Description("Hours")]
			HOURS,
			[Description("Days")]
			DAYS,
			[Description("Weeks")]
			WEEKS,
			[Description("Months")]
			MONTHS
		}

		/// <summary>
		/// Selects the unit for StartAt and Interval; EACH_VALUE turns bucketing off, which is why
		/// StartAtEnabled and IntervalEnabled report false for it.
		/// </summary>
		public GroupOnType GroupOn;

		public override bool StartAtEnabled
		{
			get { return GroupOn != GroupOnType.EACH_VALUE; }
		}
		public override bool IntervalEnabled
		{
			get { return GroupOn != GroupOnType.EACH_VALUE; }
		}

		public GroupIntervalDuration()
		{
			// A new grouping counts in days.
			GroupOn = GroupOnType.DAYS;
		}


		public GroupIntervalDuration(GroupIntervalDuration copy)
			: base(copy)
		{
			GroupOn = copy.GroupOn;
		}


		public override object GetGroupOn()
		{
			// Wrapped so the caller gets the enum together with its Description text; SetGroupOn
			// expects the same wrapper type back.
			return new EnumWrapper<GroupOnType>(GroupOn);
		}


		public override Array GetGroupOnEnums()
		{
			return EnumWrapper<GroupOnType>.GetEnums().ToArray();
		}


		public override void SetGroupOn(object obj)
		{
			if (obj == null)
				return;

			// A non-null obj that is not an EnumWrapper of GroupOnType throws InvalidCastException
			// here.
			GroupOn = ((EnumWrapper<GroupOnType>)obj).obj;
		}


		public override bool InInterval(IComparable start, IComparable value)
		{
			// A missing value is treated as a zero duration, so it falls into the first range.
			if (value == null)
				value = TimeSpan.Zero;

			if (GroupOn == GroupOnType.EACH_VALUE)
				return base.InInterval(start, value);

            TimeSpan startTS = (TimeSpan)start;
            TimeSpan duration;
            if (value is DMPDuration)
                duration = ((DMPDuration)value).Duration;
            else if (value is TimeSpan)
                duration = (TimeSpan)value;
            else
                return base.InInterval(start, value);

            TimeSpan endTS = GetIntervalEnd(startTS);
			// Only the upper bound is compared: a value belongs to the bucket at start when it is
			// below start plus one Interval. With DAYS and Interval 2, start 3 days gives end 5
			// days, so 4.5 days is inside and 5 days is not.
			return endTS > duration;
		}


		public override string GetIntervalDescriptor(IComparable value)
		{
			if (value == null)
				value = TimeSpan.Zero;

			if (GroupOn == GroupOnType.EACH_VALUE)
				return base.GetIntervalDescriptor(value);

			TimeSpan duration;
			if (value is DMPDuration)
				duration = ((DMPDuration)value).Duration;
			else if (value is TimeSpan)
				duration = (TimeSpan)value;
			else
				return value.ToString();

			TimeSpan start, end;
			GetIntervalStartAndEnd(duration, out start, out end);
			// With DAYS, StartAt 1 and Interval 2, a value of 4.5 days walks 1–3, then 3–5, and
			// yields "3 days < 5 days"; a null value becomes zero and yields "0 days < 1 days".
			return GetTimeSpanDescriptor(start) + " < " + GetTimeSpanDescriptor(end);
		}


        public override IComparable GetIntervalStart(IComparable value)
		{
			if (value == null)
				value = TimeSpan.Zero;

			if (GroupOn == GroupOnType.EACH_VALUE)
                return value;


            TimeSpan duration;
            if (value is DMPDuration)
                duration = ((DMPDuration)value).Duration;
            else if (value is TimeSpan)
                duration = (TimeSpan) value;
            else
                return GetTimeSpan(StartAt);

            // Values before StartAt are their own start, matching the leading range built by
            // GetIntervalStartAndEnd.
            if (duration < GetTimeSpan(StartAt))
			    return duration;

			TimeSpan start = GetTimeSpan(StartAt);
			TimeSpan end = GetIntervalEnd(start);

			// Steps one Interval at a time until the value lies below end, so the number of passes
			// grows with how far the value lies past StartAt.
			while (duration >= end)
			{
				start = end;
				end = GetIntervalEnd(start);
			}

			return start;
		}

		/// <summary>
		/// Same walk as GetIntervalStart, but it also returns the exclusive end that the descriptor
		/// prints.
		/// </summary>
		private void GetIntervalStartAndEnd(TimeSpan duration, out TimeSpan start, out TimeSpan end)
		{
			if (duration < GetTimeSpan(StartAt))
			{
				start = duration;
				end = GetTimeSpan(StartAt);
				return;
			}

			start = GetTimeSpan(StartAt);
			end = GetIntervalEnd(start);

			while (duration >= end)
			{
				start = end;
				end = GetIntervalEnd(start);
			}
		}

        /// <summary>
        /// Converts a count in the GroupOn unit into a TimeSpan; EACH_VALUE has no unit and throws,
        /// so callers return before reaching this for it.
        /// </summary>
        private TimeSpan GetTimeSpan(double value)
        {
            switch (GroupOn)
            {
                case GroupOnType.MINUTES:
                    return TimeSpan.FromMinutes(value);
                case GroupOnType.HOURS:
                    return TimeSpan.FromHours(value);
                case GroupOnType.DAYS:
                    return TimeSpan.FromDays(value);
                case GroupOnType.WEEKS:
                    return TimeSpan.FromDays(value * 5);
                case GroupOnType.MONTHS:
                    return TimeSpan.FromDays(value * 30);
                default:
                    throw new Exception("Missing GroupOnType: " + GroupOn.ToString());
            }
        }

        /// <summary>
        /// Turns a TimeSpan back into a count in the GroupOn unit for display; the N0 format rounds
        /// to whole units and adds group separators.
        /// </summary>
        private string GetTimeSpanDescriptor(TimeSpan duration)
        {
            switch (GroupOn)
            {
                case GroupOnType.MINUTES:
                    return duration.TotalMinutes.ToString("N0") + " mins";
                case GroupOnType.HOURS:
                    return duration.TotalHours.ToString("N0") + " hrs";
                case GroupOnType.DAYS:
                    return duration.TotalDays.ToString("N0") + " days";
                case GroupOnType.WEEKS:
                    double wkcount = duration.TotalDays / 5;
                    return wkcount.ToString("N0") + " wks";
                case GroupOnType.MONTHS:
                    double moncount = duration.TotalDays / 30;
                    return moncount.ToString("N0") + " mons";
                default:
                    throw new Exception("Missing GroupOnType: " + GroupOn.ToString());
            }
        }


        private TimeSpan GetIntervalEnd(TimeSpan start)
		{
			return start + GetTimeSpan(Interval);
		}



		//******************** FILE I/O ********************

		private enum StoreEnumerations
		{
			GROUPON,

			ENDLIST = 1000
		}


		public override void Store(ArrayList AL)
		{
			// Type name goes first so Restore can reject data written for another class.
			AL.Add(GetType().ToString());

			base.Store(AL);

			AL.Add(StoreEnumerations.GROUPON);
			AL.Add(GroupOn);

			// Ends the tagged list; Restore reads tag and value pairs until it meets this marker.
			AL.Add(StoreEnumerations.ENDLIST);
		}


		public override int Restore(ArrayList AL, int index)
		{
			// get base class & primitive variables
			int i = index;
			// On a type name mismatch the starting index is returned, so the caller sees that
			// nothing was read.
			if (AL[i++].ToString() != GetType().ToString())
				return index;

			i = base.Restore(AL, i);

			while (true)
			{
				switch ((StoreEnumerations)AL[i++])
				{
					case StoreEnumerations.GROUPON:
						// Store wrote the boxed enum itself, so it is cast straight back.
						GroupOn = (GroupOnType)AL[i++];
						break;
					case StoreEnumerations.ENDLIST:
						return i;

					default:
						break;
				}
			}
		}
    }
}
