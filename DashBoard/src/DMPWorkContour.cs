/*
 * Holds one of nine work-contour shapes, which can be turned into a display name or a packed
 * integer string and back. Two switch methods map between the enum and the name constants. Packing
 * writes the enum's integer value, and unpacking parses it back. Equality and hashing depend only
 * on the enum value, while sorting through IComparable orders by display name.
 */
using Logging = ObraRo.Logging;
namespace DashBoard
{
	using System;


	[Serializable()]
	public class DMPWorkContour : IServerPackUnpack, IComparable
	{
		public enum WORKCONTOUR
		{
			FLAT,
			BACKLOADED,
			FRONTLOADED,
			DOUBLEPEAK,
			EARLYPEAK,
			LATEPEAK,
			BELL,
			TURTLE,
			CONTOURED
		}

		private WORKCONTOUR workContour;
		// Work contour names
		public const string Flat = "Flat";
		public const string BackLoaded = "Back Loaded";
		public const string FrontLoaded = "Front Loaded";
		public const string DoublePeak = "Double Peak";
		public const string EarlyPeak = "Early Peak";
		public const string LatePeak = "Late Peak";
		public const string Bell = "Bell";
		public const string Turtle = "Turtle";
		public const string Contoured = "Contoured";
		/// <summary>
		/// Values and WorkContourStrings list the contours in enum order, so index i of one array
		/// matches index i of the other.
		/// </summary>
		public static DMPWorkContour[] Values = new DMPWorkContour[]{
			new DMPWorkContour(WORKCONTOUR.FLAT),
																		new DMPWorkContour(WORKCONTOUR.BACKLOADED),
																		new DMPWorkContour(WORKCONTOUR.FRONTLOADED),
																		new DMPWorkContour(WORKCONTOUR.DOUBLEPEAK),
																		new DMPWorkContour(WORKCONTOUR.EARLYPEAK),
																		new DMPWorkContour(WORKCONTOUR.LATEPEAK),
																		new DMPWorkContour(WORKCONTOUR.BELL),
																		new DMPWorkContour(WORKCONTOUR.TURTLE),
																		new DMPWorkContour(WORKCONTOUR.CONTOURED)
																	};
		// Public array of work contour names
		public static string[] WorkContourStrings= new string[]{
																	   Flat,
																	   BackLoaded,
																	   FrontLoaded,
																	   DoublePeak,
																	   EarlyPeak,
																	   LatePeak,
																	   Bell,
																	   Turtle,
																	   Contoured
																   };

		#region Constructors
		/// <summary>
		/// Leaves WorkContour at FLAT, the enum's zero value.
		/// </summary>
		public DMPWorkContour()
		{}

		/// <summary>
		/// A name that matches no constant becomes FLAT. This includes a null name or one with
		/// different case or spacing.
		/// </summary>
		public DMPWorkContour(string workContour)
		{
			WorkContour = ConvertStringToWorkContour(workContour);
		}
		
		public DMPWorkContour(WORKCONTOUR workContour)
		{
			WorkContour = workContour;
		}

		/// <summary>
		/// The argument must be non-null, because its WorkContour is read directly.
		/// </summary>
		public DMPWorkContour(DMPWorkContour workContour)
		{
			WorkContour = workContour.WorkContour;
		}
		#endregion

		#region Conversion Methods
		private string ConvertWorkContourToString(WORKCONTOUR WorkContour)
		{
			switch (WorkContour)
			{
				case WORKCONTOUR.FLAT:
					return Flat;
				case WORKCONTOUR.BACKLOADED:
					return BackLoaded;
				case WORKCONTOUR.FRONTLOADED:
					return FrontLoaded;
				case WORKCONTOUR.DOUBLEPEAK:
					return DoublePeak;
				case WORKCONTOUR.EARLYPEAK:
					return EarlyPeak;
				case WORKCONTOUR.LATEPEAK:
					return LatePeak;
				case WORKCONTOUR.BELL:
					return Bell;
				case WORKCONTOUR.TURTLE:
					return Turtle;
				case WORKCONTOUR.CONTOURED:
					return Contoured;
				default:
					// Reached only when an integer outside the nine defined members has been cast
					// into the enum, for example by UnpackString("12").
					return "Unknown Resource Type";
			}
		}

		private WORKCONTOUR ConvertStringToWorkContour(string WorkContour)
		{
			switch (WorkContour)
			{
				case Flat:
					return WORKCONTOUR.FLAT;
				case BackLoaded:
					return WORKCONTOUR.BACKLOADED;
				case FrontLoaded:
					return WORKCONTOUR.FRONTLOADED;
				case DoublePeak:
					return WORKCONTOUR.DOUBLEPEAK;
				case EarlyPeak:
					return WORKCONTOUR.EARLYPEAK;
				case LatePeak:
					return WORKCONTOUR.LATEPEAK;
				case Bell:
					return WORKCONTOUR.BELL;
				case Turtle:
					return WORKCONTOUR.TURTLE;
				case Contoured:
					return WORKCONTOUR.CONTOURED;
				default:
					// Because of this fallback, an unrecognised name such as "flat " becomes FLAT
					// and later prints as "Flat".
					return WORKCONTOUR.FLAT;
			}
		}
		#endregion

		#region Properties
		public WORKCONTOUR WorkContour
		{
			get
			{
				return workContour;
			}
			set
			{
				workContour = value;
			}
		}
		#endregion
   
		#region Methods
		/// <summary>
		/// Returns 0 only when the contours match. Every other case, including null, returns 1, so
		/// the result signals equality rather than order.
		/// </summary>
		public int CompareTo(DMPWorkContour other)
		{
			if (other == null)
			{
				return 1;
			}
			else if(other != null && WorkContour == other.WorkContour)
			{
				return 0;
			}
			else
			{
				return 1;
			}        
		}

		public override string ToString()
		{
			return ConvertWorkContourToString(WorkContour);
		}

		public override bool Equals(object obj)
		{
			// If parameter is null, return false.
			if (obj == null || typeof(DMPWorkContour) != obj.GetType())
			{
				return false;
			}
			// Return true if the fields match:
			if (WorkContour == ((DMPWorkContour)obj).WorkContour)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public override int GetHashCode()
		{
			return WorkContour.GetHashCode();
		}
		#endregion

		#region IServerPackUnpack Members

		/// <summary>
		/// Writes the enum's integer value; for example, LATEPEAK packs as "5".
		/// </summary>
		public string PackString()
		{
			return ((int)WorkContour).ToString();
		}

		/// <summary>
		/// OptionalSource is not read. Input that is null, non-numeric or out of int range is
		/// logged and leaves WorkContour unchanged. Numbers outside 0 to 8 are stored as undefined
		/// enum values.
		/// </summary>
		public void UnpackString(string source, object OptionalSource)
		{
			try
			{
				WorkContour = (WORKCONTOUR)(int.Parse(source));
			}
			catch (System.Exception ex)
			{
				Logging.Log(ex);
			}
		}

		#endregion

		#region IComparable Members

		/// <summary>
		/// Orders by display name, so "Bell" sorts before "Flat" even though FLAT comes first in
		/// the enum. Any object that is not a DMPWorkContour compares as 0.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
			{
				return 1;
			}
			else if(obj is DMPWorkContour)
			{
				return ToString().CompareTo(obj.ToString());
			}
			else
			{
				return 0;
			}
		}

		#endregion
	}
}
