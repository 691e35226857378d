// Stand-in for the generated JAXB adapters of the MPXJ plan-file library's MSPDI schema
// classes (net.sf.mpxj.mspdi.schema_noxmlns) that the program's schema fragment (part 014)
// names but does not hold: dateTime, boolean and duration text conversions.
using Boolean = java.lang.Boolean;
using C = net.sf.mpxj.mspdi.DatatypeConverter;

namespace net.sf.mpxj.mspdi.schema_noxmlns
{
    /// <summary>xsd:dateTime text and java.util.Calendar.</summary>
    public class Adapter1 : javax.xml.bind.annotation.adapters.XmlAdapter
    {
        public virtual java.util.Calendar unmarshal(string value)
        {
            if (value == null) return null;
            java.util.Calendar c = java.util.Calendar.getInstance();
            c.setTime(C.ParseDate(value));
            return c;
        }

        public virtual string marshal(java.util.Calendar value) { return value == null ? null : C.PrintDate(value.getTime()); }
        public override object unmarshal(object obj) { return unmarshal((string)obj); }
        public override object marshal(object obj) { return marshal((java.util.Calendar)obj); }
    }

    /// <summary>xsd:boolean text ("1"/"0" or "true"/"false") and java.lang.Boolean.</summary>
    public class Adapter4 : javax.xml.bind.annotation.adapters.XmlAdapter
    {
        public virtual Boolean unmarshal(string value) { return value == null ? null : Boolean.valueOf(C.ParseBoolean(value)); }
        public virtual string marshal(Boolean value) { return value == null ? null : C.PrintBoolean(value.booleanValue()); }
        public override object unmarshal(object obj) { return unmarshal((string)obj); }
        public override object marshal(object obj) { return marshal((Boolean)obj); }
    }

    /// <summary>xsd:duration text, normalised to hours, minutes and seconds ("PT8H0M0S").</summary>
    public class Adapter5 : javax.xml.bind.annotation.adapters.XmlAdapter
    {
        public virtual string unmarshal(string value) { return value == null ? null : C.PrintDurationMinutes(C.ParseDurationMinutes(value)); }
        public virtual string marshal(string value) { return value; }
        public override object unmarshal(object obj) { return unmarshal((string)obj); }
        public override object marshal(object obj) { return marshal((string)obj); }
    }
}
