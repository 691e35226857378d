/*
 * Converts a task unique ID between its XML text form and a boxed java.lang.Integer, in both
 * directions. The XmlAdapter base passes plain objects, so the object overloads cast and forward
 * to the typed overloads. The typed overloads hand all conversion to
 * DatatypeConverter.parseTaskUID and printTaskUID. No fields are kept, so calls never share state.
 */
namespace net.sf.mpxj.mspdi.schema_noxmlns
{
    using System;
    using System.ComponentModel;
    
    
    /// <summary>
    /// JAXP adapters for XML datatypes
    /// </summary>
    [global::IKVM.Attributes.Signature("Ljavax/xml/bind/annotation/adapters/XmlAdapter<Ljava/lang/String;Ljava/lang/Inte" +
        "ger;>;")]
    public class Adapter15 : javax.xml.bind.annotation.adapters.XmlAdapter {
        
        /// <summary>
        /// Reading direction: the XML text is handed to DatatypeConverter.parseTaskUID, and the
        /// Integer it returns, or whatever it does with empty or non-numeric text, becomes the
        /// result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(18)]
        public virtual global::java.lang.Integer unmarshal(string value) {
            return DatatypeConverter.parseTaskUID(value);
        }
        
        /// <summary>
        /// Writing direction, the inverse of unmarshal. The argument is a boxed Integer and may be
        /// null; it goes to printTaskUID without a check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(23)]
        public virtual string marshal(global::java.lang.Integer value) {
            return DatatypeConverter.printTaskUID(value);
        }
        
        /// <summary>
        /// Parameterless and empty; the adapter has no fields to set.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(13)]
        public Adapter15() {
        }
        
        /// <summary>
        /// Untyped reading entry point used through the XmlAdapter base. A non-string argument
        /// fails the cast with InvalidCastException, and null passes the cast to the typed
        /// overload.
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
        /// Untyped writing entry point. Only a java.lang.Integer survives the cast; any other boxed
        /// number type throws, and null passes through.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Public)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [global::IKVM.Attributes.LineNumberTable(1)]
        [global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
        public override object marshal(object obj) {
            return this.marshal(((global::java.lang.Integer)(obj)));
        }
    }
}
