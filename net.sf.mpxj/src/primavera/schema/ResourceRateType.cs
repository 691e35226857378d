/*
 * Holds one resource rate record for the ResourceRateType schema type, read from and written to
 * XML by JAXB through its fields in propOrder order. It has no list members, so each property is a
 * plain getter and setter over a field that starts null. Dates convert through Adapter1, and the
 * nillable elements tell explicit nil apart from absence only in the XML: both read back as null.
 */
namespace net.sf.mpxj.primavera.schema
{
	[javax.xml.bind.annotation.XmlAccessorType(global::javax.xml.bind.annotation.XmlAccessType.__Enum.FIELD)]
	[javax.xml.bind.annotation.XmlType(name="ResourceRateType", propOrder=new string[]{"createDate", "createUser", "effectiveDate", "lastUpdateDate", "lastUpdateUser", "maxUnitsPerTime", "objectId", "pricePerUnit", "pricePerUnit2", "pricePerUnit3", "pricePerUnit4", "pricePerUnit5", "resourceId", "resourceName", "resourceObjectId", "shiftPeriodObjectId"})]
	public class ResourceRateType : global::java.lang.Object
	{
		// Adapter1 converts between the dateTime string and a Date. Because the element is
		// nillable, a null date is written as xsi:nil.
		[global::javax.xml.bind.annotation.XmlElement(name="CreateDate", type=typeof(string), nillable=true)]
		[global::javax.xml.bind.annotation.XmlSchemaType(name="dateTime")]
		[global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapter(typeof(global::net.sf.mpxj.primavera.schema.Adapter1))]
		protected internal global::java.util.Date createDate;
		[global::javax.xml.bind.annotation.XmlElement(name="CreateUser")]
		protected internal string createUser;
		// EffectiveDate uses the same adapter but is not nillable, so a null value leaves the
		// element out rather than marking it nil.
		[global::javax.xml.bind.annotation.XmlElement(name="EffectiveDate", type=typeof(string))]
		[global::javax.xml.bind.annotation.XmlSchemaType(name="dateTime")]
		[global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapter(typeof(global::net.sf.mpxj.primavera.schema.Adapter1))]
		protected internal global::java.util.Date effectiveDate;
		[global::javax.xml.bind.annotation.XmlElement(name="LastUpdateDate", type=typeof(string), nillable=true)]
		[global::javax.xml.bind.annotation.XmlSchemaType(name="dateTime")]
		[global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapter(typeof(global::net.sf.mpxj.primavera.schema.Adapter1))]
		protected internal global::java.util.Date lastUpdateDate;
		[global::javax.xml.bind.annotation.XmlElement(name="LastUpdateUser")]
		protected internal string lastUpdateUser;
		// A boxed Double keeps a missing value null, distinct from zero.
		[global::javax.xml.bind.annotation.XmlElement(name="MaxUnitsPerTime", nillable=true)]
		protected internal global::java.lang.Double maxUnitsPerTime;
		[global::javax.xml.bind.annotation.XmlElement(name="ObjectId")]
		protected internal global::java.lang.Integer objectId;
		// The five price fields are independent nillable Doubles. Each is stored and returned as
		// given, and none is derived from another.
		[global::javax.xml.bind.annotation.XmlElement(name="PricePerUnit", nillable=true)]
		protected internal global::java.lang.Double pricePerUnit;
		[global::javax.xml.bind.annotation.XmlElement(name="PricePerUnit2", nillable=true)]
		protected internal global::java.lang.Double pricePerUnit2;
		[global::javax.xml.bind.annotation.XmlElement(name="PricePerUnit3", nillable=true)]
		protected internal global::java.lang.Double pricePerUnit3;
		[global::javax.xml.bind.annotation.XmlElement(name="PricePerUnit4", nillable=true)]
		protected internal global::java.lang.Double pricePerUnit4;
		[global::javax.xml.bind.annotation.XmlElement(name="PricePerUnit5", nillable=true)]
		protected internal global::java.lang.Double pricePerUnit5;
		[global::javax.xml.bind.annotation.XmlElement(name="ResourceId")]
		protected internal string resourceId;
		[global::javax.xml.bind.annotation.XmlElement(name="ResourceName")]
		protected internal string resourceName;
		// Unlike the ResourceObjectId in the issue record, this one is not nillable, so null is
		// omitted.
		[global::javax.xml.bind.annotation.XmlElement(name="ResourceObjectId")]
		protected internal global::java.lang.Integer resourceObjectId;
		// Nillable, so null may be an explicit nil or an absent element.
		[global::javax.xml.bind.annotation.XmlElement(name="ShiftPeriodObjectId", nillable=true)]
		protected internal global::java.lang.Integer shiftPeriodObjectId;

		// Leaves every field null. JAXB needs this no-argument constructor to create instances
		// while reading.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(135)]
		public ResourceRateType() : 
				base()
		{
		}

		// Returns the Date held in the field itself, not a copy.
		public virtual global::java.util.Date getCreateDate()
		{
			return this.createDate;
		}

		public virtual void setCreateDate(global::java.util.Date value)
		{
			this.createDate = value;
		}

		public virtual string getCreateUser()
		{
			return this.createUser;
		}

		public virtual void setCreateUser(string value)
		{
			this.createUser = value;
		}

		// Returns the stored reference, which is null when the EffectiveDate element was absent.
		public virtual global::java.util.Date getEffectiveDate()
		{
			return this.effectiveDate;
		}

		// Keeps the caller's Date reference, so later changes the caller makes to it affect this
		// rate record.
		public virtual void setEffectiveDate(global::java.util.Date value)
		{
			this.effectiveDate = value;
		}

		public virtual global::java.util.Date getLastUpdateDate()
		{
			return this.lastUpdateDate;
		}

		public virtual void setLastUpdateDate(global::java.util.Date value)
		{
			this.lastUpdateDate = value;
		}

		public virtual string getLastUpdateUser()
		{
			return this.lastUpdateUser;
		}

		public virtual void setLastUpdateUser(string value)
		{
			this.lastUpdateUser = value;
		}

		public virtual global::java.lang.Double getMaxUnitsPerTime()
		{
			return this.maxUnitsPerTime;
		}

		// Stores the value unchanged, with no range check. Null makes the element nil on output.
		public virtual void setMaxUnitsPerTime(global::java.lang.Double value)
		{
			this.maxUnitsPerTime = value;
		}

		public virtual global::java.lang.Integer getObjectId()
		{
			return this.objectId;
		}

		public virtual void setObjectId(global::java.lang.Integer value)
		{
			this.objectId = value;
		}

		// Returns the boxed value, which may be null, so unboxing needs a null check first.
		public virtual global::java.lang.Double getPricePerUnit()
		{
			return this.pricePerUnit;
		}

		public virtual void setPricePerUnit(global::java.lang.Double value)
		{
			this.pricePerUnit = value;
		}

		public virtual global::java.lang.Double getPricePerUnit2()
		{
			return this.pricePerUnit2;
		}

		public virtual void setPricePerUnit2(global::java.lang.Double value)
		{
			this.pricePerUnit2 = value;
		}

		public virtual global::java.lang.Double getPricePerUnit3()
		{
			return this.pricePerUnit3;
		}

		public virtual void setPricePerUnit3(global::java.lang.Double value)
		{
			this.pricePerUnit3 = value;
		}

		public virtual global::java.lang.Double getPricePerUnit4()
		{
			return this.pricePerUnit4;
		}

		public virtual void setPricePerUnit4(global::java.lang.Double value)
		{
			this.pricePerUnit4 = value;
		}

		// This follows the same rule as the other price getters: null when nil or absent.
		public virtual global::java.lang.Double getPricePerUnit5()
		{
			return this.pricePerUnit5;
		}

		public virtual void setPricePerUnit5(global::java.lang.Double value)
		{
			this.pricePerUnit5 = value;
		}

		public virtual string getResourceId()
		{
			return this.resourceId;
		}

		public virtual void setResourceId(string value)
		{
			this.resourceId = value;
		}

		public virtual string getResourceName()
		{
			return this.resourceName;
		}

		public virtual void setResourceName(string value)
		{
			this.resourceName = value;
		}

		// Returns null when the element was absent, since it is not nillable.
		public virtual global::java.lang.Integer getResourceObjectId()
		{
			return this.resourceObjectId;
		}

		public virtual void setResourceObjectId(global::java.lang.Integer value)
		{
			this.resourceObjectId = value;
		}

		// Returns null for both nil and absent ShiftPeriodObjectId elements.
		public virtual global::java.lang.Integer getShiftPeriodObjectId()
		{
			return this.shiftPeriodObjectId;
		}

		public virtual void setShiftPeriodObjectId(global::java.lang.Integer value)
		{
			this.shiftPeriodObjectId = value;
		}
	}
}
