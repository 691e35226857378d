/*
 * Describes a selectable field that is either a reflected property on an item type or a plain name
 * with no property behind it. ToString builds its label lazily and stores what it finds in the
 * alias and name fields. Equals and GetHashCode compare the property first and fall back to the
 * name. CompareTo orders by type name first, then by that label. The CompareTo and Contains
 * methods are looked up by reflection on first use and kept.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DashBoard
{
  [Serializable]
  // A custom field instance which is either a property name of a LP remote list object or a derived custom field instance name
  // Both can have a custom field name alias
  public class CustomField : IComparable
  {
    /// <summary>
    /// Label returned by ToString when there is no alias, no name and no property, unless
    /// DefaultName has replaced it.
    /// </summary>
    private static string NoneText = "None";

    /// <summary>
    /// Marked NonSerialized, so this is null on an instance that has been deserialized, and also
    /// when the three-argument constructor was used.
    /// </summary>
    [NonSerialized]
    private CustomFieldGraphicIndicators graphics;
    public CustomFieldGraphicIndicators Graphics
    {
      get { return graphics; }
    }

    /// <summary>
    /// The label resolver that ToString calls with the property's name and a null table.
    /// </summary>
    public delegate string GetCustomFieldAliasDeleg(string property, DMPTable table);

    private string alias;
    private string name;
    private System.Type type;
    private System.Reflection.PropertyInfo property;
    private System.Reflection.MethodInfo compareMethodInfo;
    private System.Reflection.MethodInfo containsMethodInfo;
    private CustomField.GetCustomFieldAliasDeleg getCustomFieldAlias;

    public string Name
    {
      get { return name; }
      set { name = value; }
    }
    public string DefaultName
    {
      set { defaultName = value; }
    }

    public System.Type Type
    {
      get { return type; }
    }
    public System.Reflection.PropertyInfo Property
    {
      get { return property; }
    }

    public System.Reflection.MethodInfo CompareToMethodInfo
    {
      get
      {
        // A failed lookup stays null, so the reflection lookup is repeated on every read until a
        // method is found.
        if (compareMethodInfo == null)
        {
          if (property != null)
          {
            // The lookup targets the property's declared type when there is a property, and the
            // item type only when there is none.
            compareMethodInfo = property.PropertyType.GetMethod("CompareTo", new System.Type[] { typeof(object) });
          }
          else if (type != null)
          {
            compareMethodInfo = type.GetMethod("CompareTo", new System.Type[] { typeof(object) });
          }
        }
        return compareMethodInfo;
      }
    }
    /// <summary>
    /// Uses the same lazy lookup as CompareToMethodInfo, but for a Contains method that takes a
    /// single object.
    /// </summary>
    public System.Reflection.MethodInfo ContainsMethodInfo
    {
      get
      {
        if (containsMethodInfo == null)
        {
          if (property != null)
          {
            containsMethodInfo = property.PropertyType.GetMethod("Contains", new System.Type[]{typeof(object)});
          }
          else if (type != null)
          {
            containsMethodInfo = type.GetMethod("Contains", new System.Type[] { typeof(object) });
          }
        }
        return containsMethodInfo;
      }
    }
    /// <summary>
    /// Starts as an empty list, so Values is never null unless the five-argument constructor is
    /// given null.
    /// </summary>
    private List<object> values = new List<object>();
    public List<object> Values { get { return values; } }
    public GetCustomFieldAliasDeleg GetCustomFieldAlias 
    { 
      get { return getCustomFieldAlias; } 
    }

    private string defaultName = NoneText;
    private string typeName = string.Empty; 

    public CustomField(System.Type type, System.Reflection.PropertyInfo property, GetCustomFieldAliasDeleg getCustomFieldAlias)
    {
      this.type = type;
      this.property = property;
      this.getCustomFieldAlias = getCustomFieldAlias;
    }
    /// <summary>
    /// Keeps the given values list and graphics as passed, so changes the caller makes to that list
    /// show up in this field.
    /// </summary>
    public CustomField(System.Type type, System.Reflection.PropertyInfo property, GetCustomFieldAliasDeleg getCustomFieldAlias, List<object> values, CustomFieldGraphicIndicators graphics)
    {
      this.type = type;
      this.property = property;
      this.getCustomFieldAlias = getCustomFieldAlias;
      this.values = values;
      this.graphics = graphics;
    }
    /// <summary>
    /// A null source leaves every field at its default, so ToString then returns "None".
    /// </summary>
    public CustomField(CustomField copy)
    {
      if (copy != null)
      {
        this.alias = copy.alias;
        this.name = copy.name;
        // Only the list reference is copied, so the copy and its source share one values list.
        this.values = copy.values;
        this.type = copy.type;
        this.property = copy.property;
        this.compareMethodInfo = copy.compareMethodInfo;
        this.containsMethodInfo = copy.containsMethodInfo;
        this.getCustomFieldAlias = copy.getCustomFieldAlias;
        this.defaultName = copy.defaultName;
        this.graphics = copy.graphics;
      }
    }
    /// <summary>
    /// Picks the first label it can find: alias, then name, then the property's DisplayName
    /// attribute, then the property name, and finally defaultName.
    /// </summary>
    public override string ToString()
    {
      if (alias != null)
      {
        return alias;
      }
      if (name != null)
      {
        return name;
      }
      if (property != null)
      {
        object[] attributes = property.GetCustomAttributes(typeof(System.ComponentModel.DisplayNameAttribute), true);
        if (attributes != null && attributes.Length > 0)
        {
          System.ComponentModel.DisplayNameAttribute att = (System.ComponentModel.DisplayNameAttribute)attributes[0];
          // The name found here is cached, so later calls take the name branch and the resolver is
          // not asked again. For example, if the resolver returns null on the first call, the
          // DisplayName stays the label.
          this.name = att.DisplayName;
          if (this.getCustomFieldAlias != null)
          {
            this.alias = this.getCustomFieldAlias(property.Name, null);
            if (alias != null)
            {
              return alias;
            }
          }
          return name;
        }
        // A property without a DisplayName attribute sets neither field, so this branch runs again
        // on every call.
        return property.Name;
      }
      return this.defaultName;
    }
    private string TypeName
    {
      get
      {
        if (string.IsNullOrEmpty(typeName) && type != null)
        {
          // Strips every "DMP" from the type name, so a type named DMPTask shows as "Task".
          typeName = type.Name.Replace("DMP", string.Empty);
        }
        return typeName;
      }
    }
    public string ToStringWithType()
    {
      if (this.type != null)
      {
        // Gives labels such as "(Task) Start Date".
        return string.Format("({0}) {1}", TypeName, ToString());
      }
      return ToString();
    }

    /// <summary>
    /// Reads an instance property with no index arguments, and returns null instead of reading when
    /// there is no object or no property.
    /// </summary>
    public object GetValue(object obj)
    {
      if (obj == null || property == null)
      {
        return null;
      }
      return property.GetValue(obj, null);
    }
    public override bool Equals(object obj)
    {
      if (obj is CustomField)
      {

        if (property != null)
        {
          // When this field has a property, equality is reference equality of the PropertyInfo. A
          // field with a property therefore never equals a field that only has a name.
          return property == ((CustomField)obj).property;
        }
        else if (name != null)
        {
          return name == ((CustomField)obj).name;
        }
      }
      // Reached for non-CustomField arguments and for fields with neither property nor name, and
      // falls back to reference equality.
      return base.Equals(obj);
    }
    /// <summary>
    /// Hashes the same member that Equals compares, so equal fields hash alike in dictionaries and
    /// hash sets.
    /// </summary>
    public override int GetHashCode()
    {
      if (property != null)
      {
        return property.GetHashCode();
      }
      if (name != null)
      {
        return name.GetHashCode();
      }
      return base.GetHashCode();
    }
    public int CompareTo(object obj)
    {
      if (obj == null)
      {
        return 1;
      }
      if (obj is CustomField)
      {
        CustomField cf = (CustomField)obj;

        // Type names are compared only when both fields have a type. Otherwise the order comes
        // from the labels alone.
        if (type != null && cf.type != null && type.Name != cf.type.Name)
        {
          // Type comparison first
          return type.Name.CompareTo(cf.type.Name);
        }
        return this.ToString().CompareTo(cf.ToString());
      }
      // Any other kind of object sorts after this field.
      return -1;
    }
  }
}
