/*
 * Reorders the properties an expandable object shows in a PropertyGrid by numeric rank, then by
 * name. GetProperties reads each property's PropertyOrderAttribute, wraps the name and rank in a
 * PropertyOrderCompare, sorts those, and has the collection sort itself by the resulting name
 * list. Unmarked properties rank 0, so they mix by name with explicit 0 ranks and follow negative
 * ones.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace ObraRo
{
  public class PropertySorter : ExpandableObjectConverter
  {
    public override PropertyDescriptorCollection GetProperties(
        ITypeDescriptorContext context, object value, System.Attribute[] attributes)
    {
      // Get the master list of available properties
      PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(value, attributes);

      // Sort the master list of available properties on the order specified by the attribute.
      // If the property doesn't have a specified attribute, we give it a value of 0.
      // Properties with equal order are sorted alphabetically by name.
      ArrayList orderedProperties = new ArrayList();
      foreach (PropertyDescriptor propertyDescriptor in propertyDescriptorCollection)
      {
        Attribute attribute = propertyDescriptor.Attributes[typeof(PropertyOrderAttribute)];

        if (attribute != null)
        {
          // If the specific property has an attribute on it,
          // cast it to the proper type and add it to the list
          // to be sorted.
          PropertyOrderAttribute poa = (PropertyOrderAttribute)attribute;
          orderedProperties.Add(new PropertyOrderCompare(propertyDescriptor.Name, poa.Order));
        }
        else
        {
          // If the attribute is null, give the property an order of 0
          orderedProperties.Add(new PropertyOrderCompare(propertyDescriptor.Name, 0));
        }
      }

      // Sort the property names
      orderedProperties.Sort();

      // New list to hold the order of the property names
      ArrayList orderedNames = new ArrayList();
      // Example: A ranked 2, B unranked and C ranked 1 come out as B, C, A.
      foreach (PropertyOrderCompare item in orderedProperties)
      {
        orderedNames.Add(item.PropertyName);
      }

      // Pass in the ordered list for the PropertyDescriptorCollection to sort by
      return propertyDescriptorCollection.Sort((string[])orderedNames.ToArray(typeof(string)));
    }

  }

  /// <summary>
  /// Specifies the order that the properties should be shown.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public class PropertyOrderAttribute : System.Attribute
  {
    private int propertyOrder;

    public PropertyOrderAttribute(int order)
    {
      propertyOrder = order;
    }

    public int Order
    {
      get
      {
        return propertyOrder;
      }
    }
  }

  /// <summary>
  /// Class to assist with comparison of two properties with
  /// PropertyOrderAttributes on them.
  /// </summary>
  class PropertyOrderCompare : IComparable
  {
    private int propertyOrder;
    private string propertyName;

    public string PropertyName
    {
      get { return propertyName; }
    }

    public PropertyOrderCompare(string propertyName, int propertyOrder)
    {
      this.propertyOrder = propertyOrder;
      this.propertyName = propertyName;
    }

    public int CompareTo(object obj)
    {
      // A null argument sorts first, so this instance compares greater; any object of another type
      // throws InvalidCastException on the next line.
      if (obj == null) return 1;

      PropertyOrderCompare other = (PropertyOrderCompare)obj;

      // Comparing with < and > rather than subtracting avoids overflow: int.MaxValue minus -1
      // would wrap negative and invert the order.
      if (other.propertyOrder > propertyOrder)
        return -1;

      if (other.propertyOrder < propertyOrder)
        return 1;

      // Equal ranks fall back to culture-sensitive name comparison, which keeps the result
      // deterministic even though ArrayList.Sort isn't stable.
      return string.Compare(propertyName, other.propertyName);
    }
  }
}
