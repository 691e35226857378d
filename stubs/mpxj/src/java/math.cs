// Stand-in for java.math.BigInteger and java.math.BigDecimal of the Java class library as IKVM
// exposed them to .NET: value holders for the generated schema classes.
using System.Globalization;

namespace java.math
{
    public class BigInteger : java.lang.Number
    {
        private readonly long value;
        public override double doubleValue() { return value; }
        public override string toString() { return value.ToString(CultureInfo.InvariantCulture); }
    }

    public class BigDecimal : java.lang.Number
    {
        private readonly decimal value;
        public BigDecimal(string value) { this.value = decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture); }
        public override double doubleValue() { return (double)value; }
        public override string toString() { return value.ToString(CultureInfo.InvariantCulture); }
    }
}
