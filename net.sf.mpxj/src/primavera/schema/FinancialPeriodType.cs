/*
 * Holds one financial period record as read from or written to XML. It has eight fields, each
 * bound to one element, and a get and a set method per field that only return or replace that
 * field. Because the binding accesses fields directly, loading a document fills the fields without
 * running the setters. Nothing here checks values, so an end date earlier than the start date, or
 * a missing name, is kept exactly as given.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime;
using IKVM.Attributes;

namespace net.sf.mpxj.primavera.schema
{
    /// <summary>
    /// FIELD access makes the XML binding read and write the annotated fields themselves rather
    /// than going through the get and set methods. Any rule added to a setter would therefore not
    /// apply to data loaded from XML.
    /// </summary>
    [global::javax.xml.bind.annotation.XmlAccessorTypeAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlAccessorType;", "value", new object[] { (byte)101, "Ljavax/xml/bind/annotation/XmlAccessType, IKVM/OpenJDK/XML, Version=0/40/0/1, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "FIELD" } })]
    [global::javax.xml.bind.annotation.XmlTypeAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlType;", "name", (object)"FinancialPeriodType", "propOrder", new object[] { (byte)91, "createDate", "createUser", "endDate", "lastUpdateDate", "lastUpdateUser", "name", "objectId", "startDate" } })]
    public class FinancialPeriodType
        : object
    {

        // In XML this element is a dateTime string. The declared element type is String, and
        // Adapter1 converts between that string and the Date held here. Because the element is
        // nillable, a null value can be written as an element marked nil instead of being left
        // out.
        [global::javax.xml.bind.annotation.XmlSchemaTypeAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlSchemaType;", "name", (object)"dateTime" })]
        [global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapterAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/adapters/XmlJavaTypeAdapter;", "value", new object[] { (byte)99, "Lnet/sf/mpxj/primavera/schema/Adapter1, mpxj, Version=4/4/0/2, Culture=neutral, PublicKeyToken=null;" } })]
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"CreateDate", "type", new object[] { (byte)99, "Ljava/lang/String, IKVM/OpenJDK/Core, Version=0/40/0/1, Culture=neutral, PublicKeyToken=13235d27fcbfff58;" }, "nillable", (object)true })]
        protected internal global::java.util.Date createDate;
        // This element is not nillable. A null value is left out when writing, and an absent
        // element leaves the field null after reading.
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"CreateUser" })]
        protected internal string createUser;

        // EndDate uses the same string-to-Date conversion as CreateDate but is not nillable, so a
        // null end date produces no EndDate element at all.
        [global::javax.xml.bind.annotation.XmlSchemaTypeAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlSchemaType;", "name", (object)"dateTime" })]
        [global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapterAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/adapters/XmlJavaTypeAdapter;", "value", new object[] { (byte)99, "Lnet/sf/mpxj/primavera/schema/Adapter1, mpxj, Version=4/4/0/2, Culture=neutral, PublicKeyToken=null;" } })]
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"EndDate", "type", new object[] { (byte)99, "Ljava/lang/String, IKVM/OpenJDK/Core, Version=0/40/0/1, Culture=neutral, PublicKeyToken=13235d27fcbfff58;" } })]
        protected internal global::java.util.Date endDate;

        // LastUpdateDate mirrors CreateDate: it is an adapted dateTime string and it is nillable.
        [global::javax.xml.bind.annotation.XmlSchemaTypeAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlSchemaType;", "name", (object)"dateTime" })]
        [global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapterAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/adapters/XmlJavaTypeAdapter;", "value", new object[] { (byte)99, "Lnet/sf/mpxj/primavera/schema/Adapter1, mpxj, Version=4/4/0/2, Culture=neutral, PublicKeyToken=null;" } })]
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"LastUpdateDate", "type", new object[] { (byte)99, "Ljava/lang/String, IKVM/OpenJDK/Core, Version=0/40/0/1, Culture=neutral, PublicKeyToken=13235d27fcbfff58;" }, "nillable", (object)true })]
        protected internal global::java.util.Date lastUpdateDate;
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"LastUpdateUser" })]
        protected internal string lastUpdateUser;
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"Name" })]
        protected internal string name;
        // ObjectId is a boxed Integer, so a missing ObjectId stays null instead of becoming 0.
        // Callers that unbox it must check for null first.
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"ObjectId" })]
        protected internal global::java.lang.Integer objectId;

        [global::javax.xml.bind.annotation.XmlSchemaTypeAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlSchemaType;", "name", (object)"dateTime" })]
        [global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapterAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/adapters/XmlJavaTypeAdapter;", "value", new object[] { (byte)99, "Lnet/sf/mpxj/primavera/schema/Adapter1, mpxj, Version=4/4/0/2, Culture=neutral, PublicKeyToken=null;" } })]
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"StartDate", "type", new object[] { (byte)99, "Ljava/lang/String, IKVM/OpenJDK/Core, Version=0/40/0/1, Culture=neutral, PublicKeyToken=13235d27fcbfff58;" } })]
        protected internal global::java.util.Date startDate;

        // The constructor sets no defaults, so every field starts null, and any element missing
        // from the input is still null after reading.
        [LineNumberTable(72)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FinancialPeriodType()
            : base()
        {
        }

        public virtual global::java.util.Date getCreateDate()
        {
            return createDate;
        }

        // The setter stores the caller's Date reference without copying it. Later changes the
        // caller makes to that Date show up in this record, and the same holds for the Date
        // returned by getCreateDate.
        public virtual void setCreateDate(global::java.util.Date value)
        {
            createDate = value;
        }

        public virtual string getCreateUser()
        {
            return createUser;
        }

        public virtual void setCreateUser(string value)
        {
            createUser = value;
        }

        public virtual global::java.util.Date getEndDate()
        {
            return endDate;
        }

        public virtual void setEndDate(global::java.util.Date value)
        {
            endDate = value;
        }

        public virtual global::java.util.Date getLastUpdateDate()
        {
            return lastUpdateDate;
        }

        public virtual void setLastUpdateDate(global::java.util.Date value)
        {
            lastUpdateDate = value;
        }

        public virtual string getLastUpdateUser()
        {
            return lastUpdateUser;
        }

        public virtual void setLastUpdateUser(string value)
        {
            lastUpdateUser = value;
        }

        public virtual string getName()
        {
            return name;
        }

        public virtual void setName(string value)
        {
            name = value;
        }

        // Returns null when no ObjectId was read or set, and unboxing that null to int throws.
        public virtual global::java.lang.Integer getObjectId()
        {
            return objectId;
        }

        public virtual void setObjectId(global::java.lang.Integer value)
        {
            objectId = value;
        }

        public virtual global::java.util.Date getStartDate()
        {
            return startDate;
        }

        // Null is accepted here, and because StartDate is not nillable, it removes the element
        // from written output.
        public virtual void setStartDate(global::java.util.Date value)
        {
            startDate = value;
        }
    }
}
