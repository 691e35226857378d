// Stand-in for parts of the MPXJ plan-file library's generated Primavera P6 schema classes
// (net.sf.mpxj.primavera.schema) that the program's schema fragment (part 014) names but does
// not hold: the dateTime adapter and the EPS spread type.
using System;
using System.Globalization;
using Date = java.util.Date;

namespace net.sf.mpxj.primavera.schema
{
    /// <summary>xsd:dateTime text and java.util.Date.</summary>
    public class Adapter1 : javax.xml.bind.annotation.adapters.XmlAdapter
    {
        public virtual Date unmarshal(string value)
        {
            if (string.IsNullOrEmpty(value)) return null;
            return Date.FromLocal(DateTime.Parse(value, CultureInfo.InvariantCulture));
        }

        public virtual string marshal(Date value) { return value == null ? null : value.ToLocal().ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture); }
        public override object unmarshal(object obj) { return unmarshal((string)obj); }
        public override object marshal(object obj) { return marshal((Date)obj); }
    }

    /// <summary>The spread (period values) of an EPS, project or WBS node; the schema fragment only holds it.</summary>
    public class EPSProjectWBSSpreadType : java.lang.Object
    {
    }
}
