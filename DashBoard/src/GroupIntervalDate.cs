/*
 * Groups date values into consecutive buckets of a chosen calendar unit for the dashboard, laid
 * out forward from StartAt, or passes values through to the base class when grouping on each
 * value. Every bucket method walks the same chain: GetIntervalEnd turns a bucket start into an
 * inclusive end one minute before the next bucket begins, and GetIntervalStart and
 * GetIntervalStartAndEnd step from StartAt through that chain until the value fits. Dates before
 * StartAt form one extra bucket that ends a minute before StartAt. Store and Restore write and
 * read GroupOn and StartAt as tagged pairs after the base class fields, so the two must stay in
 * step.
 */
using System;
using System.Collections;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

using Dundas.Charting.WinControl;
using LumenWorks.Framework.IO.Csv;
using FileTransferLibrary;
using MelnoTia.LiveProject;

using net.sf.mpxj;


namespace DashBoard
{
	/// <summary>
	/// Date grouping whose bucket size comes from GroupOn times the inherited Interval.
	/// </summary>
	public class GroupIntervalDate : GroupInterval
	{
		public enum GroupOnType 
			{
			[Description("Each Value")]
			EACH_VALUE,//value must be first
			[Description("Minutes")]
			MINUTES,
			[Description("Hours")]
			HOURS,
			[Description("Days")]
			DAYS,
			[Description("Weeks")]
			WEEKS,
			[Description("Third of Months")]
			THIRD_MONTHS,
			[Description("Months")]
			MONTHS,
			[Description("Quarters")]
			QUARTERS,
			[Description("Years")]			
			YEARS,
			}
		/// <summary>
		/// EACH_VALUE makes every method hand off to the base class, and GetIntervalEnd throws for
		/// it, so each date path must test it first.
		/// </summary>
		public GroupOnType GroupOn = GroupOnType.EACH_VALUE;
		/// <summary>
		/// Anchor of the first bucket; every later bucket is found by stepping forward from here.
		/// </summary>
		public DateTime StartAt;
		/// <summary>
		/// The start and interval settings only matter when a unit is chosen, so both are disabled
		/// for EACH_VALUE.
		/// </summary>
		public override bool StartAtEnabled
		{
			get{return (GroupOn!=GroupOnType.EACH_VALUE);}
		}
		public override bool IntervalEnabled
		{
			get{return (GroupOn!=GroupOnType.EACH_VALUE);}
		}
		public GroupIntervalDate()
		{
		}
		public GroupIntervalDate(GroupIntervalDate copy)	: base(copy)
		{
			this.GroupOn = copy.GroupOn;
			this.StartAt = copy.StartAt;
		}

		/// <summary>
		/// The group setting goes out wrapped in ObraRo.EnumWrapper, and SetGroupOn expects the
		/// same wrapper back; a null argument leaves GroupOn unchanged.
		/// </summary>
		public override object GetGroupOn() {return new ObraRo.EnumWrapper<GroupOnType>(GroupOn);}
		public override System.Array GetGroupOnEnums() {return ObraRo.EnumWrapper<GroupOnType>.GetEnums().ToArray();}
		public override void SetGroupOn(object obj) 
		{
			if(obj == null) return;
			ObraRo.EnumWrapper<GroupOnType> wrap = (ObraRo.EnumWrapper<GroupOnType>)obj;
			GroupOn = wrap.obj;
		}
		public override bool InInterval(IComparable start, IComparable value)
		{
			if(GroupOn == GroupOnType.EACH_VALUE) return base.InInterval(start, value);
			
			DateTime s = (DateTime)start;
			DateTime d;
			if(value is DMPDateTime)
				d = ((DMPDateTime)value).Date;
			else if(value is DateTime)
				d = (DateTime)value;
			else
				return base.InInterval(start, value);
			// The end from GetIntervalEnd is inclusive, so a value lies in the interval only while
			// it is at or before that end. start is cast directly, so it must be a DateTime
			// whenever GroupOn is not EACH_VALUE.
			return GetIntervalEnd(s)>=d;
		}

		/// <summary>
		/// Labels a date with its bucket as "start - end" in DateTime's default format; null gives
		/// NoValueString and a value that is not a date gives its own ToString.
		/// </summary>
		public override string GetIntervalDescriptor(IComparable value)
		{
			if(GroupOn == GroupOnType.EACH_VALUE) return base.GetIntervalDescriptor(value);
			if (value == null) return NoValueString;
			DateTime date;
			if(value is DMPDateTime)
				date = ((DMPDateTime)value).Date;
			else if(value is DateTime)
				date = (DateTime)value;
			else
				return value.ToString();
			DateTime start, end;
			GetIntervalStartAndEnd(date, out start, out end);
			return start.ToString()+" - "+end.ToString();
		}

		/// <summary>
		/// Finds a bucket start by walking buckets from StartAt. For example, with DAYS, an
		/// Interval of 1, StartAt at midnight on the 1st, and AddToPeriod adding one day, the ends
		/// are 23:59 on the 1st and on the 2nd, so 10:00 on the 3rd yields midnight on the 3rd. A
		/// date before StartAt is returned as is, matching the lower bucket of
		/// GetIntervalStartAndEnd.
		/// </summary>
		public override IComparable GetIntervalStart(IComparable value)
		{
			if(value == null) return StartAt;
			if(GroupOn == GroupOnType.EACH_VALUE) return value;
			DateTime date;
			if(value is DMPDateTime)
				date = ((DMPDateTime)value).Date;
			else if(value is DateTime)
				date = (DateTime)value;
			else
				return StartAt;
			if(date<StartAt) return date;
			DateTime d = StartAt;
			DateTime e = GetIntervalEnd(d);
			while(date>e)
			{
				// Each next bucket starts one minute after the inclusive end, undoing the minute
				// GetIntervalEnd took off.
				d = e+TimeSpan.FromMinutes(1);
				e = GetIntervalEnd(d);
			}
			return d;
		}

		/// <summary>
		/// Same walk as GetIntervalStart, but it also reports the inclusive end for the descriptor.
		/// </summary>
		private void GetIntervalStartAndEnd(DateTime date, out DateTime start, out DateTime end)
		{
			if(date<StartAt)
			{
				start = date;
				// All dates before StartAt share one bucket that closes a minute before StartAt,
				// however early the date is.
				end=StartAt-TimeSpan.FromMinutes(1);
				return;
			}
			start = StartAt;
			end = GetIntervalEnd(start);
			while(date>end)
			{
				start = end+TimeSpan.FromMinutes(1);
				end = GetIntervalEnd(start);
			}
		}
		/// <summary>
		/// Adds Interval units of the chosen size to start through AddToPeriod, then takes off one
		/// minute so the end is inclusive. Interval is truncated to int here.
		/// </summary>
		private DateTime GetIntervalEnd(DateTime start)
		{
			DateTime end;
			switch(GroupOn)
			{
				case GroupOnType.MINUTES:
					end = GanttInterfaceHelperClass.AddToPeriod(GanttInterfaceHelperClass.ZOOMUNIT.MINUTE, start, (int)this.Interval);
					break;
				case GroupOnType.HOURS:
					end = GanttInterfaceHelperClass.AddToPeriod(GanttInterfaceHelperClass.ZOOMUNIT.HOUR, start, (int)this.Interval);
					break;
				case GroupOnType.DAYS:
					end = GanttInterfaceHelperClass.AddToPeriod(GanttInterfaceHelperClass.ZOOMUNIT.DAY, start, (int)this.Interval);
					break;
				case GroupOnType.WEEKS:
					end = GanttInterfaceHelperClass.AddToPeriod(GanttInterfaceHelperClass.ZOOMUNIT.WEEK, start, (int)this.Interval);
					break;
				case GroupOnType.THIRD_MONTHS:
					end = GanttInterfaceHelperClass.AddToPeriod(GanttInterfaceHelperClass.ZOOMUNIT.TRIMONTH, start, (int)this.Interval);
					break;
				case GroupOnType.MONTHS:
					end = GanttInterfaceHelperClass.AddToPeriod(GanttInterfaceHelperClass.ZOOMUNIT.MONTH, start, (int)this.Interval);
					break;
				case GroupOnType.QUARTERS:
					end = GanttInterfaceHelperClass.AddToPeriod(GanttInterfaceHelperClass.ZOOMUNIT.QUARTER, start, (int)this.Interval);
					break;
				case GroupOnType.YEARS:
					end = GanttInterfaceHelperClass.AddToPeriod(GanttInterfaceHelperClass.ZOOMUNIT.YEAR, start, (int)this.Interval);
					break;
				default:
					// Reached for EACH_VALUE, which has no unit; the callers filter it out before
					// calling.
					throw new System.Exception("Missing GroupOnType: "+GroupOn.ToString());
			}
			return end-TimeSpan.FromMinutes(1);
		}
		/// <summary>
		/// Tags written ahead of each stored value; ENDLIST closes this class's block in the list.
		/// </summary>
		private enum StoreEnumerations
			{
			GROUPON,
			STARTAT,
			ENDLIST = 1000
		}
		/// <summary>
		/// Writes the type name, then the base class fields, then tagged GroupOn and StartAt, then
		/// ENDLIST; Restore reads them back in this layout.
		/// </summary>
		override public void Store(ArrayList AL)
		{
			AL.Add(GetType().ToString());
			base.Store(AL);
			AL.Add(StoreEnumerations.GROUPON);
			AL.Add(GroupOn);
			AL.Add(StoreEnumerations.STARTAT);
			AL.Add(StartAt);
			AL.Add(StoreEnumerations.ENDLIST);
		}
		override public int Restore(ArrayList AL, int index)
		{
			int i = index;
			// When the type name does not match, the original index is returned and nothing counts
			// as read.
			if(AL[i++].ToString()!=GetType().ToString())
				return index;
			i=base.Restore(AL, i);
			while(true)
			{
				// Reads tag after tag until ENDLIST, so stored pairs may come in any order.
				switch((int)AL[i++])
				{
					case (int)StoreEnumerations.GROUPON:
						GroupOn = (GroupOnType)AL[i++];
						break;
					case (int)StoreEnumerations.STARTAT:
						StartAt = (DateTime)AL[i++];
						break;
					//need to add additional cases here if we add more fields to this class
					//need to go here for previous module store/restore to work
					case (int)StoreEnumerations.ENDLIST:
						return i;
				};
			}
		}

	}//class

}//namespace
