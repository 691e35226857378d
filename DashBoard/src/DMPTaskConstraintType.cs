using Logging = ObraRo.Logging;
using System;
using System.ComponentModel;

using DashBoard;

namespace DashBoard
{
  /// <summary>
  /// Constraint Types for Tasks as they are defined in Microsoft Project Manager versions 2003 and 2007
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(DMPTaskConstraintTypeTypeConverter))]
  public class DMPTaskConstraintType : IServerPackUnpack, IComparable
  {
    public const string AsLateAsPossible = "As late as possible";

    public const string AsSoonAsPossible = "As soon as possible";

    public const string FinishNoEarlierThan = "Finish no earlier than";

    public const string FinishNoLaterThan = "Finish no later than";

    public const string MustFinishOn = "Must finish on";

    public const string MustStartOn = "Must start on";

    public const string StartNoEarlierThan = "Start no earlier than";

    public const string StartNoLaterThan = "Start no later than";


    /// <summary>
    /// Enumerations of DMPTaskConstraintType.CONSTRAINTTYPES
    /// </summary>
    public enum CONSTRAINTTYPES
    {
      AS_LATE_AS_POSSIBLE_VALUE = 0,
      AS_SOON_AS_POSSIBLE_VALUE,
      FINISH_NO_EARLIER_THAN_VALUE,
      FINISH_NO_LATER_THAN_VALUE,
      MUST_FINISH_ON_VALUE,
      MUST_START_ON_VALUE,
      START_NO_EARLIER_THAN_VALUE,
      START_NO_LATER_THAN_VALUE
    };
	
	/// <summary>
	/// Listed in enum order, so Values[i] holds the constraint whose code is i.
	/// </summary>
	public static DMPTaskConstraintType[] Values = new DMPTaskConstraintType[] { new DMPTaskConstraintType(CONSTRAINTTYPES.AS_LATE_AS_POSSIBLE_VALUE), new DMPTaskConstraintType(CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE), new DMPTaskConstraintType(CONSTRAINTTYPES.FINISH_NO_EARLIER_THAN_VALUE), new DMPTaskConstraintType(CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE), new DMPTaskConstraintType(CONSTRAINTTYPES.MUST_FINISH_ON_VALUE), new DMPTaskConstraintType(CONSTRAINTTYPES.MUST_START_ON_VALUE), new DMPTaskConstraintType(CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE), new DMPTaskConstraintType(CONSTRAINTTYPES.START_NO_LATER_THAN_VALUE) };
	
	/// <summary>
	/// Kept in the same order as the enum, so ConstraintStrings[i] is the text for code i.
	/// </summary>
	public static string[] ConstraintStrings = new string[] { DMPTaskConstraintType.AsLateAsPossible, DMPTaskConstraintType.AsSoonAsPossible, DMPTaskConstraintType.FinishNoEarlierThan, DMPTaskConstraintType.FinishNoLaterThan, DMPTaskConstraintType.MustFinishOn, DMPTaskConstraintType.MustStartOn, DMPTaskConstraintType.StartNoEarlierThan, DMPTaskConstraintType.StartNoLaterThan };

    /// <summary>
    /// Converts a DMPTaskConstraintType.CONSTRAINTTYPE to a string
    /// </summary>
    /// <param name="TaskConstraintType"></param>
    /// <returns></returns>
    public string ConvertConstraintTypeToString(DMPTaskConstraintType.CONSTRAINTTYPES TaskConstraintType)
    {
      switch (TaskConstraintType)
      {
        case DMPTaskConstraintType.CONSTRAINTTYPES.AS_LATE_AS_POSSIBLE_VALUE:
          return DMPTaskConstraintType.AsLateAsPossible;
        case DMPTaskConstraintType.CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE:
          return DMPTaskConstraintType.AsSoonAsPossible;
        case DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_EARLIER_THAN_VALUE:
          return DMPTaskConstraintType.FinishNoEarlierThan;
        case DMPTaskConstraintType.CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE:
          return DMPTaskConstraintType.FinishNoLaterThan;
        case DMPTaskConstraintType.CONSTRAINTTYPES.MUST_FINISH_ON_VALUE:
          return DMPTaskConstraintType.MustFinishOn;
        case DMPTaskConstraintType.CONSTRAINTTYPES.MUST_START_ON_VALUE:
          return DMPTaskConstraintType.MustStartOn;
        case DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE:
          return DMPTaskConstraintType.StartNoEarlierThan;
        case DMPTaskConstraintType.CONSTRAINTTYPES.START_NO_LATER_THAN_VALUE:
          return DMPTaskConstraintType.StartNoLaterThan;
        // Reached for values outside the enum, such as one cast from an unpacked "9".
        default:
          return "Unknown Constraint Type";
      }
    }

    /// <summary>
    /// Returns a string representation of the task constraint type.
    /// </summary>
    /// <returns>String representation of constraint type</returns>
    public override string ToString()
    {
      return ConvertConstraintTypeToString(ConstraintType);
    }

    /// <summary>
    /// Returns how this object compares against the one supplied
    /// Returns 0 if they have the same constraint type
    /// Returns 1 otherwise
    /// </summary>
    public int CompareTo(DMPTaskConstraintType other)
    {
      // A null other counts as smaller than any instance.
      if (other == null) return 1;

      if (this.ConstraintType == other.ConstraintType) { return 0; }
      return 1;
    }

    /// <summary>
    /// Returns hte equality of this object versus another one
    /// </summary>
    /// <param name="obj">Object to compare against</param>
    /// <returns>True if the objects are equal</returns>
    public override Boolean Equals(object obj)
    {
      // Requires the exact runtime type, so an instance of a derived class is never equal to a
      // base instance.
      if (obj == null || typeof(DMPTaskConstraintType) != obj.GetType()) return false;

      if (this.ConstraintType == ((DMPTaskConstraintType)obj).ConstraintType) { return true; }

      return false;
    }

    /// <summary>
    /// Gets the hash code of this object
    /// </summary>
    /// <returns>Hash code of this object</returns>
    public override int GetHashCode()
    {
      return ((int)this.ConstraintType).GetHashCode();
    }

    #region IServerPackUnpack implementation
    /// <summary>
    /// Packs the selected type into a string
    /// </summary>
    /// <returns>String encapsulating this object</returns>
    public string PackString()
    {
      // Packs the enum's integer value, e.g. MUST_START_ON_VALUE becomes "5".
      return string.Format("{0}", (int)this.ConstraintType);
    }

    /// <summary>
    /// Unpacks a string into an object of type DMPTaskConstraintType
    /// </summary>
    /// <param name="source">Source string encapsulating this object</param>
    /// <param name="OptionalSource">Optional source parameter</param>
    public void UnpackString(string source, object OptionalSource)
    {
      // If parsing fails, the error is only logged and ConstraintType keeps its previous value.
      try
      {
        // The cast does not check the range, so a number such as "12" is stored as is.
        this.ConstraintType = (DMPTaskConstraintType.CONSTRAINTTYPES)int.Parse(source);
      }
      catch (Exception ex)
      {
        Logging.Log(ex);
      }
    }

    /// <summary>
    /// Returns how this object compares against the one supplied
    /// Returns -1 if object is less than parameter o
    /// Returns 0 if they are equal
    /// Returns 1 if object is greater than parameter o
    /// </summary>
    public int CompareTo(object obj)
    {
      if (obj == null) return 1;

      // Orders by display text rather than by code, e.g. "As late as possible" sorts before "As
      // soon as possible".
      if (obj is DMPTaskConstraintType)
      {
        return this.ToString().CompareTo(((DMPTaskConstraintType)obj).ToString());
      }

      // Objects of any other type compare as 0.
      return 0;
    }
    #endregion

    /// <summary>
    /// Stores the type of constraint
    /// </summary>
    CONSTRAINTTYPES CType = CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE;

    /// <summary>
    /// Gets or sets the type of constraint being used
    /// </summary>
    public CONSTRAINTTYPES ConstraintType
    {
      get
      {
        return CType;
      }
      set
      {
        CType = value;
      }
    }

    public DMPTaskConstraintType() { }

    /// <summary>
    /// Constructor that sets the constraint type to the value indicated in the string parameter
    /// </summary>
    /// <param name="s">String indicating the constraint type to set</param>
    public DMPTaskConstraintType(string s)
    {
      // Matching ignores case under the current culture. A null s throws, and text matching no
      // name leaves the default.
      if (s.Equals(DMPTaskConstraintType.AsLateAsPossible, StringComparison.CurrentCultureIgnoreCase))
      {
        CType = CONSTRAINTTYPES.AS_LATE_AS_POSSIBLE_VALUE;
      }
      else if (s.Equals(DMPTaskConstraintType.AsSoonAsPossible, StringComparison.CurrentCultureIgnoreCase))
      {
        CType = CONSTRAINTTYPES.AS_SOON_AS_POSSIBLE_VALUE;
      }
      else if (s.Equals(DMPTaskConstraintType.FinishNoEarlierThan, StringComparison.CurrentCultureIgnoreCase))
      {
        CType = CONSTRAINTTYPES.FINISH_NO_EARLIER_THAN_VALUE;
      }
      else if (s.Equals(DMPTaskConstraintType.FinishNoLaterThan, StringComparison.CurrentCultureIgnoreCase))
      {
        CType = CONSTRAINTTYPES.FINISH_NO_LATER_THAN_VALUE;
      }
      else if (s.Equals(DMPTaskConstraintType.MustFinishOn, StringComparison.CurrentCultureIgnoreCase))
      {
        CType = CONSTRAINTTYPES.MUST_FINISH_ON_VALUE;
      }
      else if (s.Equals(DMPTaskConstraintType.MustStartOn, StringComparison.CurrentCultureIgnoreCase))
      {
        CType = CONSTRAINTTYPES.MUST_START_ON_VALUE;
      }
      else if (s.Equals(DMPTaskConstraintType.StartNoEarlierThan, StringComparison.CurrentCultureIgnoreCase))
      {
        CType = CONSTRAINTTYPES.START_NO_EARLIER_THAN_VALUE;
      }
      else if (s.Equals(DMPTaskConstraintType.StartNoLaterThan, StringComparison.CurrentCultureIgnoreCase))
      {
        CType = CONSTRAINTTYPES.START_NO_LATER_THAN_VALUE;
      }
    }

    public DMPTaskConstraintType(CONSTRAINTTYPES ctype)
    {
      this.ConstraintType = ctype;
    }

    public DMPTaskConstraintType(DMPTaskConstraintType DMPConType)
    {
      // A null DMPConType throws here.
      this.ConstraintType = DMPConType.ConstraintType;
    }

  }

}
