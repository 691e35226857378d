/*
 * Holds two dashboard data types: DMPTable, a typed and named table whose columns are looked up by
 * the property names in their mappings, and DMPCostAccrual, a wrapper around one of three cost
 * accrual kinds. DMPCostAccrual maps each kind to and from a fixed display string, packs itself as
 * the integer text of the enum, and compares by kind or by display name. It is serializable and
 * tied to DMPCostAccrualTypeConverter, so a property grid can show and edit it.
 */
using System;
using System.Collections.Generic;
using Logger = ObraRo.Logging;
using System.Runtime.Serialization.Formatters.Binary;
using java.io;
using net.sf.mpxj;
using net.sf.mpxj.reader;
using ObraRo;
using System.ComponentModel;
using BasicListManagementLibrary;
using System.Windows.Forms;

namespace DashBoard
{
  /// <summary>
  /// A table is either a task table or a resource table; ID and Default are stored as given and not
  /// read here.
  /// </summary>
  public class DMPTable
  {
    // Members
    public TableType TypeOfTable;
    public string Name = string.Empty;
    public int ID;
    public bool Default;
    public List<DMPColumn> Columns = new List<DMPColumn>();

    public enum TableType { TASKTABLE, RESOURCETABLE };

    public DMPTable()
    {
    }

    public DMPTable(TableType type, string name, int id, List<DMPColumn> columns)
    {
      this.TypeOfTable = type;
      this.Name = name;
      this.ID = id;
      this.Columns = columns;
    }

    /// <summary>
    /// Returns the first column, in list order, whose mapping property or alternate property equals
    /// the given name; columns without a mapping are skipped, and null comes back when nothing
    /// matches.
    /// </summary>
    public DMPColumn GetColumn(string property)
    {
      foreach (DMPColumn c in Columns)
      {
        if (c.ColumnMapping != null)
        {
          if (c.ColumnMapping.property == property)
          {
            return c;
          }
          else if ((c.ColumnMapping.alternateProperty != null) && (c.ColumnMapping.alternateProperty == property))
          {
            return c;
          }

        }
      }
      return null;
    }

    /// <summary>Gets the columns in their original order.</summary>
    public List<string> GetColumns()
    {
      // The list keeps the order of Columns and reads each mapping's primary property only, never
      // the alternate one.
      List<string> columns = new List<string>(Columns.Count);
      foreach (DMPColumn column in Columns)
      {
        columns.Add(column.ColumnMapping.property);
      }
      return (columns);
    }


  }


  [TypeConverter(typeof(DMPCostAccrualTypeConverter))]
  [Serializable()]
  public class DMPCostAccrual : IServerPackUnpack, IComparable
  {
    // Types that can be accrued
    public enum ACCRUALTYPES { START, PRORATED, END };

    // Strings representing those types.
    public const string Start = "Start";
    public const string Prorated = "Prorated";
    public const string End = "End";

    /// <summary>
    /// One shared instance per kind, in the same order as AccrualStrings, so both arrays can be
    /// indexed alike.
    /// </summary>
    public static DMPCostAccrual[] Values = 
      {
        new DMPCostAccrual(ACCRUALTYPES.START),
        new DMPCostAccrual(ACCRUALTYPES.PRORATED),
        new DMPCostAccrual(ACCRUALTYPES.END)
      };

    public static string[] AccrualStrings = { Start, Prorated, End };

    /// <summary>Converts the Accrual type to it's string equivalent</summary>
    /// <param name="AccrualType">The accrual type</param>
    public string ConvertAccrualTypeToString(ACCRUALTYPES AccrualType)
    {
      switch (AccrualType)
      {
        case ACCRUALTYPES.START:
          return Start;
        case ACCRUALTYPES.PRORATED:
          return Prorated;
        case ACCRUALTYPES.END:
          return End;
      }
      // Reached only for values outside the enum, such as a cast from an unexpected integer in
      // UnpackString.
      return "Unknown Accrual Type";
    }

    /// <summary>Converts a string equivalent to the appropriate Enum</summary>
    /// <param name="AccrualType">The accrual type string</param>
    /// <returns>The Enum type equivalent for the string name</returns>
    public ACCRUALTYPES ConvertStringToAccrualType(string AccrualType)
    {
      switch (AccrualType)
      {
        case Start:
          return ACCRUALTYPES.START;
        case Prorated:
          return ACCRUALTYPES.PRORATED;
        case End:
          return ACCRUALTYPES.END;
      }
      // Matching is exact and case-sensitive, so "start", an empty string or null all fall through
      // to PRORATED.
      return ACCRUALTYPES.PRORATED;       // Default
    }
    /// <summary>
    /// New instances from the parameterless constructor start as PRORATED, the same fallback as the
    /// string conversion.
    /// </summary>
    private ACCRUALTYPES CAType = ACCRUALTYPES.PRORATED;

    public ACCRUALTYPES CostAccrualType
    {
      get { return CAType; }
      set { CAType = value; }
    }

    public DMPCostAccrual() { }

    public DMPCostAccrual(ACCRUALTYPES catype)
    {
      CostAccrualType = catype;
    }

    public DMPCostAccrual(string catype)
    {
      CostAccrualType = ConvertStringToAccrualType(catype);
    }

    public DMPCostAccrual(DMPCostAccrual dmpCostAccrualType)
    {
      CostAccrualType = dmpCostAccrualType.CostAccrualType;
    }

    public override string ToString()
    {
      return ConvertAccrualTypeToString(CostAccrualType);
    }

    public int CompareTo(DMPCostAccrual other)
    {
      if (other == null)
      {
        return 1;
      }

      // Only equality is told apart here: the same kind gives 0, any other kind gives 1.
      if (CostAccrualType == other.CostAccrualType)
      {
        return (0);
      }

      return (1);
    }

    public override bool Equals(object obj)
    {
      // The exact type is compared, so an instance of a derived class is never equal to a
      // DMPCostAccrual.
      if (obj == null || typeof(DMPCostAccrual) != obj.GetType())
      {
        return (false);
      }
      return (CostAccrualType == ((DMPCostAccrual)obj).CostAccrualType);
    }

    public override int GetHashCode()
    {
      return (CAType.GetHashCode());
    }

    public string PackString()
    {
      // Packs the enum's integer value, e.g. END becomes "2", which UnpackString parses back.
      string sResult = ((int)CAType).ToString();
      return (sResult);
    }

    public void UnpackString(string source, object OptionalSource)
    {
      try
      {
        // When parsing fails the exception is logged and CAType keeps whatever value it held
        // before.
        CAType = (ACCRUALTYPES)int.Parse(source);
      }
      catch (Exception e)
      {
        Logger.Log(e);
      }
    }

    #region IComparable Members

    public int CompareTo(object obj)
    {
      // The default is to be greater than so you move to the bottom of a sorted list
      if (obj == null)
      {
        return 1;
      }

      if (obj is DMPCostAccrual)
      {
        // Orders by display name, so End sorts before Prorated, which sorts before Start; any
        // other object type counts as equal.
        return (this.ToString().CompareTo(obj.ToString()));          
      }
      return (0);
    }

    #endregion
  }
}
