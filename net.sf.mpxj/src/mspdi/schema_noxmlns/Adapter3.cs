/*
 * Converts a time of day between its XML text form and java.util.Calendar, in both directions. The
 * XmlAdapter base passes plain objects, so the object overloads cast and forward to the typed
 * overloads. The typed overloads hand all conversion to DatatypeConverter.parseTime and printTime.
 * No fields are kept, so calls never share state.
 */
namespace net.sf.mpxj.mspdi.schema_noxmlns
{
    using System;
    using System.ComponentModel;
    
    
    /// <summary>
    /// JAXP adapters for XML datatypes
    /// </summary>
    [global::IKVM.Attributes.Signature("Ljavax/xml/bind/annotation/adapters/XmlAdapter<Ljava/lang/String;Ljava/util/Cale" +
        "ndar;>;")]
    public class Adapter3 : javax.xml.bind.annotation.adapters.XmlAdapter {
        
        /// <summary>
        /// Reading direction: the XML text is handed to DatatypeConverter.parseTime, and the
        /// Calendar it returns, including its handling of empty or malformed text, is the result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(19)]
        public virtual global::java.util.Calendar unmarshal(string value) {
            return DatatypeConverter.parseTime(value);
        }
        
        /// <summary>
        /// Writing direction, the inverse of unmarshal. There is no null check here, so a null
        /// Calendar reaches printTime as it is.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(24)]
        public virtual string marshal(global::java.util.Calendar value) {
            return DatatypeConverter.printTime(value);
        }
        
        /// <summary>
        /// Parameterless and empty; the adapter has no fields to set.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(14)]
        public Adapter3() {
        }
        
        /// <summary>
        /// Untyped reading entry point used through the XmlAdapter base. A non-string argument
        /// fails the cast with InvalidCastException; null passes the cast to parseTime.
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
        /// Untyped writing entry point. Only a java.util.Calendar or one of its subclasses survives
        /// the cast, and null passes through unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(1)]
        [global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Public)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override object marshal(object obj) {
            return this.marshal(((global::java.util.Calendar)(obj)));
        }
    }
}
