/*
 * Converts between XML decimal text and java.math.BigDecimal. This adapter calls the standard
 * javax.xml.bind.DatatypeConverter by its full name, not the unqualified DatatypeConverter that
 * the other adapters resolve through the enclosing namespaces. The object overloads cast and
 * forward to the typed overloads. Only the writing direction checks for null.
 */
namespace net.sf.mpxj.mspdi.schema_noxmlns
{
    using System;
    using System.ComponentModel;
    
    
    /// <summary>
    /// JAXP adapters for XML datatypes
    /// </summary>
    [global::IKVM.Attributes.Signature("Ljavax/xml/bind/annotation/adapters/XmlAdapter<Ljava/lang/String;Ljava/math/B" +
        "igDecimal;>;")]
    public class Adapter2 : javax.xml.bind.annotation.adapters.XmlAdapter {
        
        /// <summary>
        /// Parses the text as an XML Schema decimal; for example, "1.5" gives a BigDecimal equal to
        /// 1.5. No null or empty check is made before the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(19)]
        public virtual global::java.math.BigDecimal unmarshal(string value) {
            return javax.xml.bind.DatatypeConverter.parseDecimal(value);
        }
        
        /// <summary>
        /// Writing direction: a null BigDecimal returns null, so an absent value yields no text.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
                159, 166, 134, 130})]
        public virtual string marshal(global::java.math.BigDecimal value) {
            if ((value == null)) {
                return null;
            }
            // A non-null value is printed in XML decimal form by the standard converter.
            return javax.xml.bind.DatatypeConverter.printDecimal(value);
        }
        
        /// <summary>
        /// Parameterless and empty; the adapter has no fields to set.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(14)]
        public Adapter2() {
        }
        
        /// <summary>
        /// Untyped reading entry point used through the XmlAdapter base. A non-string argument
        /// throws InvalidCastException at the cast; null passes the cast and reaches parseDecimal.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Public)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [global::IKVM.Attributes.LineNumberTable(1)]
        [global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
        public override object unmarshal(object obj) {
            return this.unmarshal(((string)(obj)));
        }
        
        /// <summary>
        /// Untyped writing entry point. The cast accepts only BigDecimal, and null passes the cast
        /// and is then caught by the typed marshal's check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(1)]
        [global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Public)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override object marshal(object obj) {
            return this.marshal(((global::java.math.BigDecimal)(obj)));
        }
    }
}
