using System;
using System.Xml.Serialization;

namespace ObraRo
{
	/// <summary>
	/// A time zone as Windows keeps it (TZI: biases in minutes and the daylight transition rules),
	/// stored with the settings that name it, so it survives XML and binary serialization.
	/// </summary>
	[Serializable]
	public class TimeZoneInfo : ICloneable
	{
		private string id = string.Empty;
		private string displayName = string.Empty;
		private TZI tzi;

		public TimeZoneInfo()
		{
		}

		/// <summary>
		/// A new copy of the zone the machine is set to.
		/// </summary>
		public static TimeZoneInfo CurrentTimeZone
		{
			get { return FromSystemTimeZone(System.TimeZoneInfo.Local); }
		}

		static TimeZoneInfo FromSystemTimeZone(System.TimeZoneInfo zone)
		{
			TimeZoneInfo info = new TimeZoneInfo();
			info.id = zone.Id;
			info.displayName = zone.DisplayName;
			info.tzi.Bias = -(int)zone.BaseUtcOffset.TotalMinutes;

			DateTime today = DateTime.Today;
			foreach (System.TimeZoneInfo.AdjustmentRule rule in zone.GetAdjustmentRules())
			{
				if (rule.DateStart <= today && today <= rule.DateEnd)
				{
					info.tzi.DaylightBias = -(int)rule.DaylightDelta.TotalMinutes;
					info.tzi.DaylightDate = ToSystemTime(rule.DaylightTransitionStart, today.Year);
					info.tzi.StandardDate = ToSystemTime(rule.DaylightTransitionEnd, today.Year);
				}
			}
			return info;
		}

		static SystemTime ToSystemTime(System.TimeZoneInfo.TransitionTime transition, int year)
		{
			SystemTime time = new SystemTime();
			time.wMonth = (short)transition.Month;
			time.wHour = (short)transition.TimeOfDay.Hour;
			time.wMinute = (short)transition.TimeOfDay.Minute;
			time.wSecond = (short)transition.TimeOfDay.Second;
			if (transition.IsFixedDateRule)
			{
				time.wYear = (short)year;
				time.wDay = (short)transition.Day;
			}
			else
			{
				time.wDayOfWeek = (short)transition.DayOfWeek;
				time.wDay = (short)transition.Week;
			}
			return time;
		}

		[XmlAttribute("id")]
		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		[XmlAttribute("name")]
		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		/// <summary>
		/// Minutes to add to local standard time to get UTC.
		/// </summary>
		[XmlAttribute("bias")]
		public int Bias
		{
			get { return tzi.Bias; }
			set { tzi.Bias = value; }
		}

		[XmlAttribute("sbias")]
		public int StandardBias
		{
			get { return tzi.StandardBias; }
			set { tzi.StandardBias = value; }
		}

		[XmlAttribute("dbias")]
		public int DaylightBias
		{
			get { return tzi.DaylightBias; }
			set { tzi.DaylightBias = value; }
		}

		[XmlElement("sdate")]
		public SystemTime StandardDate
		{
			get { return tzi.StandardDate; }
			set { tzi.StandardDate = value; }
		}

		[XmlElement("ddate")]
		public SystemTime DaylightDate
		{
			get { return tzi.DaylightDate; }
			set { tzi.DaylightDate = value; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			return displayName;
		}
	}
}
