/*
 * Converts a task type between its XML text form and net.sf.mpxj.TaskType, in both directions. The
 * XmlAdapter base passes plain objects, so the object overloads cast the argument and forward to
 * the typed overloads. The typed overloads hand all conversion to DatatypeConverter. No fields are
 * kept, so calls never share state.
 */
namespace net.sf.mpxj.mspdi.schema_noxmlns
{
    using System;
    using System.ComponentModel;
    
    
    /// <summary>
    /// JAXP adapters for XML datatypes
    /// </summary>
    [global::IKVM.Attributes.Signature("Ljavax/xml/bind/annotation/adapters/XmlAdapter<Ljava/lang/String;Lnet/sf/mpxj/" +
        "TaskType;>;")]
    public class Adapter16 : javax.xml.bind.annotation.adapters.XmlAdapter {
        
        /// <summary>
        /// Reading direction: the XML string goes straight to DatatypeConverter.parseTaskType, and
        /// its result, including how it treats empty or unknown text, is returned unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(19)]
        public virtual global::net.sf.mpxj.TaskType unmarshal(string value) {
            return DatatypeConverter.parseTaskType(value);
        }
        
        /// <summary>
        /// Writing direction, the inverse of unmarshal. There is no null check here, so a null
        /// TaskType reaches printTaskType as it is.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(24)]
        public virtual string marshal(global::net.sf.mpxj.TaskType value) {
            return DatatypeConverter.printTaskType(value);
        }
        
        /// <summary>
        /// Parameterless and empty; the adapter has no fields to set.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(14)]
        public Adapter16() {
        }
        
        /// <summary>
        /// Untyped reading entry point used through the XmlAdapter base. The cast throws
        /// InvalidCastException for any non-string argument before parsing starts, while null
        /// passes the cast.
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
        /// Untyped writing entry point. The cast rejects any object that is not a TaskType, and
        /// null reaches the typed marshal unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Public)]
        [global::IKVM.Attributes.LineNumberTable(1)]
        [global::IKVM.Attributes.Throws(new string[] { "java.lang.Exception" })]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override object marshal(object obj) {
            return this.marshal(((global::net.sf.mpxj.TaskType)(obj)));
        }
    }
}
