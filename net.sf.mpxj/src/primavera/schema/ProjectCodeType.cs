/*
 * Holds one project code record as read from or written to XML. It has twelve fields bound to
 * elements, and a get and a set method per field that only return or replace it. The record
 * carries three Integer ids side by side: ObjectId, CodeTypeObjectId and ParentObjectId. The code
 * stores these ids but never looks them up or compares them, so any linking between records
 * happens in callers. The XML binding fills the fields directly, so none of the setters run while
 * a document is loaded.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime;
using IKVM.Attributes;

namespace net.sf.mpxj.primavera.schema
{
    /// <summary>
    /// propOrder lists all twelve bound names in alphabetical order and fixes the order of elements
    /// on output. A field added to the class must also be named here.
    /// </summary>
    [global::javax.xml.bind.annotation.XmlTypeAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlType;", "name", (object)"ProjectCodeType", "propOrder", new object[] { (byte)91, "codeTypeName", "codeTypeObjectId", "codeValue", "createDate", "createUser", "description", "lastUpdateDate", "lastUpdateUser", "objectId", "parentObjectId", "sequenceNumber", "weight" } })]
    [global::javax.xml.bind.annotation.XmlAccessorTypeAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlAccessorType;", "value", new object[] { (byte)101, "Ljavax/xml/bind/annotation/XmlAccessType, IKVM/OpenJDK/XML, Version=0/40/0/1, Culture=neutral, PublicKeyToken=13235d27fcbfff58;", "FIELD" } })]
    public class ProjectCodeType
        : object
    {

        // CodeTypeName and CodeTypeObjectId are stored independently. Setting one does not update
        // the other, so the two can disagree.
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"CodeTypeName" })]
        protected internal string codeTypeName;
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"CodeTypeObjectId" })]
        protected internal global::java.lang.Integer codeTypeObjectId;
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"CodeValue" })]
        protected internal string codeValue;

        // The XML holds a dateTime string, and Adapter1 turns it into the Date stored here and
        // back. The element is nillable, so a null date can be written as a nil element.
        [global::javax.xml.bind.annotation.XmlSchemaTypeAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlSchemaType;", "name", (object)"dateTime" })]
        [global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapterAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/adapters/XmlJavaTypeAdapter;", "value", new object[] { (byte)99, "Lnet/sf/mpxj/primavera/schema/Adapter1, mpxj, Version=4/4/0/2, Culture=neutral, PublicKeyToken=null;" } })]
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"CreateDate", "type", new object[] { (byte)99, "Ljava/lang/String, IKVM/OpenJDK/Core, Version=0/40/0/1, Culture=neutral, PublicKeyToken=13235d27fcbfff58;" }, "nillable", (object)true })]
        protected internal global::java.util.Date createDate;
        // CreateUser is a plain string element. When it is null, the element is omitted on output.
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"CreateUser" })]
        protected internal string createUser;
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"Description" })]
        protected internal string description;

        // LastUpdateDate uses the same adapted, nillable dateTime element as CreateDate.
        [global::javax.xml.bind.annotation.XmlSchemaTypeAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlSchemaType;", "name", (object)"dateTime" })]
        [global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapterAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/adapters/XmlJavaTypeAdapter;", "value", new object[] { (byte)99, "Lnet/sf/mpxj/primavera/schema/Adapter1, mpxj, Version=4/4/0/2, Culture=neutral, PublicKeyToken=null;" } })]
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"LastUpdateDate", "type", new object[] { (byte)99, "Ljava/lang/String, IKVM/OpenJDK/Core, Version=0/40/0/1, Culture=neutral, PublicKeyToken=13235d27fcbfff58;" }, "nillable", (object)true })]
        protected internal global::java.util.Date lastUpdateDate;
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"LastUpdateUser" })]
        protected internal string lastUpdateUser;
        // ObjectId is not nillable. A null ObjectId is simply omitted when writing, and unboxing
        // it without a check throws.
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"ObjectId" })]
        protected internal global::java.lang.Integer objectId;
        // Unlike ObjectId, ParentObjectId is nillable, so null can be written as an explicit nil
        // element. When reading, both a nil element and a missing one give null here.
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"ParentObjectId", "nillable", (object)true })]
        protected internal global::java.lang.Integer parentObjectId;
        // SequenceNumber is a boxed Integer that is null when absent. This class only stores it
        // and does not sort anything by it.
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"SequenceNumber" })]
        protected internal global::java.lang.Integer sequenceNumber;
        // Weight is a nillable Double. Null means no weight, which is distinct from 0.0, and
        // unboxing null throws.
        [global::javax.xml.bind.annotation.XmlElementAttribute(new object[] { (byte)64, "Ljavax/xml/bind/annotation/XmlElement;", "name", (object)"Weight", "nillable", (object)true })]
        protected internal global::java.lang.Double weight;

        // The constructor sets no defaults: all twelve fields start null until a setter runs or
        // the binding fills them.
        [LineNumberTable(99)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectCodeType()
            : base()
        {
        }

        public virtual string getCodeTypeName()
        {
            return codeTypeName;
        }

        public virtual void setCodeTypeName(string value)
        {
            codeTypeName = value;
        }

        public virtual global::java.lang.Integer getCodeTypeObjectId()
        {
            return codeTypeObjectId;
        }

        public virtual void setCodeTypeObjectId(global::java.lang.Integer value)
        {
            codeTypeObjectId = value;
        }

        public virtual string getCodeValue()
        {
            return codeValue;
        }

        public virtual void setCodeValue(string value)
        {
            codeValue = value;
        }

        public virtual global::java.util.Date getCreateDate()
        {
            return createDate;
        }

        // The setter keeps the caller's Date reference rather than a copy. Mutating that Date
        // afterwards also changes this record's CreateDate.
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

        public virtual string getDescription()
        {
            return description;
        }

        public virtual void setDescription(string value)
        {
            description = value;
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

        public virtual global::java.lang.Integer getObjectId()
        {
            return objectId;
        }

        public virtual void setObjectId(global::java.lang.Integer value)
        {
            objectId = value;
        }

        public virtual global::java.lang.Integer getParentObjectId()
        {
            return parentObjectId;
        }

        // Any Integer is accepted here, including this record's own ObjectId or null. No check is
        // made that a matching record exists.
        public virtual void setParentObjectId(global::java.lang.Integer value)
        {
            parentObjectId = value;
        }

        public virtual global::java.lang.Integer getSequenceNumber()
        {
            return sequenceNumber;
        }

        public virtual void setSequenceNumber(global::java.lang.Integer value)
        {
            sequenceNumber = value;
        }

        public virtual global::java.lang.Double getWeight()
        {
            return weight;
        }

        // The boxed value is stored as given. Null, negative values and NaN are all kept without
        // complaint.
        public virtual void setWeight(global::java.lang.Double value)
        {
            weight = value;
        }
    }
}
