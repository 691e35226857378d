// Stand-in for the JAXB API (javax.xml.bind) as IKVM exposed it to .NET: the annotation
// attributes on the generated schema classes (plain markers here), the XmlAdapter base class
// and DatatypeConverter's decimal parse/print.
using System;
using System.Globalization;

namespace javax.xml.bind
{
    public static class DatatypeConverter
    {
        public static java.math.BigDecimal parseDecimal(string value) { return value == null ? null : new java.math.BigDecimal(value.Trim()); }
        public static string printDecimal(java.math.BigDecimal value) { return value.toString(); }
    }
}

namespace javax.xml.bind.annotation
{
    /// <summary>Java enum XmlAccessType; FIELD is a constant so it can be an attribute argument.</summary>
    public sealed class XmlAccessType
    {
        public enum __Enum { PROPERTY, FIELD, PUBLIC_MEMBER, NONE }
        public const __Enum FIELD = __Enum.FIELD;
    }

    /// <summary>
    /// Base of the annotation attributes. IKVM also wrote them in a raw form (an object[] of the
    /// annotation's encoded values); that form is accepted too.
    /// </summary>
    public abstract class JaxbAnnotationAttribute : Attribute
    {
        protected JaxbAnnotationAttribute() { }
        protected JaxbAnnotationAttribute(object[] definition) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class XmlElementAttribute : JaxbAnnotationAttribute
    {
        public string name;
        public Type type;
        public bool required;
        public bool nillable;
        public XmlElementAttribute() { }
        public XmlElementAttribute(object[] definition) : base(definition) { }
        public string Name { get { return name; } set { name = value; } }
        public Type Type { get { return type; } set { type = value; } }
        public bool Required { get { return required; } set { required = value; } }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class XmlTypeAttribute : JaxbAnnotationAttribute
    {
        public string name;
        public string[] propOrder;
        public XmlTypeAttribute() { }
        public XmlTypeAttribute(object[] definition) : base(definition) { }
        public string Name { get { return name; } set { name = value; } }
        public string[] PropOrder { get { return propOrder; } set { propOrder = value; } }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class XmlSchemaTypeAttribute : JaxbAnnotationAttribute
    {
        public string name;
        public XmlSchemaTypeAttribute() { }
        public XmlSchemaTypeAttribute(object[] definition) : base(definition) { }
        public string Name { get { return name; } set { name = value; } }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class XmlAccessorTypeAttribute : JaxbAnnotationAttribute
    {
        public XmlAccessorTypeAttribute(XmlAccessType.__Enum value) { }
        public XmlAccessorTypeAttribute(object[] definition) : base(definition) { }
    }
}

namespace javax.xml.bind.annotation.adapters
{
    /// <summary>Converts between a value type and the type written in XML.</summary>
    public abstract class XmlAdapter
    {
        public abstract object unmarshal(object value);
        public abstract object marshal(object value);
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class XmlJavaTypeAdapterAttribute : JaxbAnnotationAttribute
    {
        public XmlJavaTypeAdapterAttribute(Type value) { }
        public XmlJavaTypeAdapterAttribute(object[] definition) : base(definition) { }
    }
}
