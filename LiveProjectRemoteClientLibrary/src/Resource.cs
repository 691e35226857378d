/*
 * Carries one resource's data between programs as plain public fields, with no behaviour of its
 * own. The Serializable mark lets the runtime's serializers write it together with the Rate and
 * Assignment objects it refers to, and every type it refers to must be serializable as well. A
 * field that is never set keeps its default: null, false, zero or DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace LiveProjectRemoteClientLibrary
{
	/// <summary>
	/// A resource as handed to another program, with its rates and task assignments.
	/// </summary>
	[Serializable]
	public class Resource
	{
		public string Name, Code, EmailAddress, Group, Hyperlink, HyperlinkAddress, HyperlinkSubAddress, Initials,
			MaterialLabel, Notes, NotesRTF, ProjectName, WindowsUserAccount;
		public int ID, UniqueID;
		public bool OverAllocated;
		public double ActualCost, ActualOvertimeCost, BaselineCost, Cost, CostPerUse, CostVariance, MaxUnits,
			OvertimeCost, PeakUnits, RemainingCost, RemainingOvertimeCost;
		public TimeSpan ActualWork, ActualOvertimeWork, BaselineWork, OvertimeWork, RegularWork, RemainingWork, Work,
			WorkVariance;
		public DateTime AvailableFrom, AvailableTo;
		/// <summary>
		/// Typed as Enum, so any enum value is stored boxed. A reader must cast it back to the
		/// concrete enum type, and deserializing needs that type to be available.
		/// </summary>
		public Enum AccrueAt, ResourceType;

		public Rate StandardRate, OvertimeRate;
		/// <summary>
		/// Null until assigned, because no list is created here.
		/// </summary>
		public List<Assignment> TaskAssignments;

		// Custom fields
		public double Cost1, Cost2, Cost3, Cost4, Cost5, Cost6, Cost7, Cost8, Cost9, Cost10;
		/// <summary>
		/// There are twenty text, flag and number fields but only ten of each other kind. An unset
		/// date stays at DateTime.MinValue rather than null.
		/// </summary>
		public string Text1, Text2, Text3, Text4, Text5, Text6, Text7, Text8, Text9, Text10,
			Text11, Text12, Text13, Text14, Text15, Text16, Text17, Text18, Text19, Text20;
		public bool Flag1, Flag2, Flag3, Flag4, Flag5, Flag6, Flag7, Flag8, Flag9, Flag10,
			Flag11, Flag12, Flag13, Flag14, Flag15, Flag16, Flag17, Flag18, Flag19, Flag20;
		public TimeSpan Duration1, Duration2, Duration3, Duration4, Duration5, Duration6, Duration7, Duration8,
			Duration9, Duration10;
		public DateTime Date1, Date2, Date3, Date4, Date5, Date6, Date7, Date8, Date9, Date10;
		public double Number1, Number2, Number3, Number4, Number5, Number6, Number7, Number8, Number9, Number10,
			Number11, Number12, Number13, Number14, Number15, Number16, Number17, Number18, Number19, Number20;
		public DateTime Start1, Start2, Start3, Start4, Start5, Start6, Start7, Start8, Start9, Start10;
		public DateTime Finish1, Finish2, Finish3, Finish4, Finish5, Finish6, Finish7, Finish8, Finish9, Finish10;
	}
}
