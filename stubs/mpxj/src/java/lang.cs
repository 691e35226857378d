// Stand-in for the java.lang types of the Java class library as IKVM exposed them to .NET
// (Object, Exception, Number, Integer, Double, Boolean): only what the program and the
// schema classes call.
using System.Globalization;

namespace java.lang
{
    /// <summary>Base class of the generated schema classes.</summary>
    public class Object
    {
    }

    /// <summary>A checked Java exception; under IKVM it is a System.Exception.</summary>
    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
        public Exception(string message, System.Exception cause) : base(message, cause) { }

        /// <summary>
        /// A System.Exception's Message is never null, so with no message this gives .NET's default
        /// text, and toString appends it; Java gives null and the bare class name.
        /// </summary>
        public virtual string getMessage() { return Message; }

        /// <summary>The Java form: class name, then ": message" when there is one.</summary>
        public virtual string toString()
        {
            string name = GetType().FullName;
            return Message == null ? name : name + ": " + Message;
        }
    }

    public abstract class Number
    {
        public abstract double doubleValue();
        public virtual int intValue() { return (int)doubleValue(); }
        public override string ToString() { return toString(); }
        public virtual string toString() { return doubleValue().ToString(CultureInfo.InvariantCulture); }
    }

    public sealed class Integer : Number
    {
        private readonly int value;
        public Integer(int value) { this.value = value; }
        public static Integer valueOf(int value) { return new Integer(value); }
        public static Integer valueOf(string value) { return new Integer(int.Parse(value, CultureInfo.InvariantCulture)); }
        public override int intValue() { return value; }
        public override double doubleValue() { return value; }
        public bool equals(object o) { return Equals(o); }
        public override bool Equals(object o) { Integer i = o as Integer; return i != null && i.value == value; }
        public override int GetHashCode() { return value; }
        public override string toString() { return value.ToString(CultureInfo.InvariantCulture); }
    }

    public sealed class Double : Number
    {
        private readonly double value;
        public Double(double value) { this.value = value; }
        public static Double valueOf(double value) { return new Double(value); }
        public override double doubleValue() { return value; }
        public override bool Equals(object o) { Double d = o as Double; return d != null && d.value.Equals(value); }
        public override int GetHashCode() { return value.GetHashCode(); }
        /// <summary>
        /// Never uses an exponent and rounds past eleven decimals, unlike Java, which prints 1.0E7
        /// for ten million.
        /// </summary>
        public override string toString() { return value.ToString("0.0##########", CultureInfo.InvariantCulture); }
    }

    public sealed class Boolean
    {
        public static readonly Boolean TRUE = new Boolean(true);
        public static readonly Boolean FALSE = new Boolean(false);
        private readonly bool value;
        public Boolean(bool value) { this.value = value; }
        public static Boolean valueOf(bool value) { return value ? TRUE : FALSE; }
        public bool booleanValue() { return value; }
        public override bool Equals(object o) { Boolean b = o as Boolean; return b != null && b.value == value; }
        public override int GetHashCode() { return value ? 1 : 0; }
        public override string ToString() { return value ? "true" : "false"; }
    }
}
