/*
 * Holds one project issue record for the ProjectIssueType schema type, so JAXB can read it from
 * XML and write it back. Because access is FIELD, JAXB fills and reads the protected fields
 * directly, and the getter and setter pairs give program code the same values. propOrder fixes the
 * order in which the child elements are written, ending with the UDF list. Date fields pass
 * through Adapter1 as strings. The UDF list is created on first request rather than in the
 * constructor.
 */
namespace net.sf.mpxj.primavera.schema
{
	/// <summary>
	/// FIELD access binds the fields rather than the accessors, so each name in propOrder must
	/// match a field name here; JAXB rejects the class when it builds its context if one does not.
	/// </summary>
	[javax.xml.bind.annotation.XmlAccessorType(global::javax.xml.bind.annotation.XmlAccessType.__Enum.FIELD)]
	[javax.xml.bind.annotation.XmlType(name="ProjectIssueType", propOrder=new string[]{"activityId", "activityName", "activityObjectId", "actualValue", "createDate", "createUser", "dateIdentified", "identifiedBy", "isBaseline", "isTemplate", "lastUpdateDate", "lastUpdateUser", "lowerThreshold", "name", "notes", "obsName", "obsObjectId", "objectId", "priority", "projectId", "projectName", "projectObjectId", "projectThresholdObjectId", "rawTextNote", "resolutionDate", "resourceId", "resourceName", "resourceObjectId", "status", "thresholdParameterObjectId", "upperThreshold", "wbsCode", "wbsName", "wbsObjectId", "udf"})]
	public class ProjectIssueType : global::java.lang.Object
	{
		// Elements without nillable, like this one, are left out of the output when the field is
		// null.
		[global::javax.xml.bind.annotation.XmlElement(name="ActivityId")]
		protected internal string activityId;
		[global::javax.xml.bind.annotation.XmlElement(name="ActivityName")]
		protected internal string activityName;
		// With nillable=true, a null value is written as an empty element marked xsi:nil instead
		// of being omitted, and reading such an element back leaves the field null.
		[global::javax.xml.bind.annotation.XmlElement(name="ActivityObjectId", nillable=true)]
		protected internal global::java.lang.Integer activityObjectId;
		// A boxed Double lets a missing value stay null, distinct from 0.0.
		[global::javax.xml.bind.annotation.XmlElement(name="ActualValue", nillable=true)]
		protected internal global::java.lang.Double actualValue;
		// The element is declared as a dateTime string, and Adapter1 converts between that string
		// and a Date in both directions. Any date format rule therefore lives in the adapter, not
		// in this class.
		[global::javax.xml.bind.annotation.XmlElement(name="CreateDate", type=typeof(string), nillable=true)]
		[global::javax.xml.bind.annotation.XmlSchemaType(name="dateTime")]
		[global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapter(typeof(global::net.sf.mpxj.primavera.schema.Adapter1))]
		protected internal global::java.util.Date createDate;
		[global::javax.xml.bind.annotation.XmlElement(name="CreateUser")]
		protected internal string createUser;
		// This uses the same adapter as CreateDate, but the element is not nillable, so a null
		// date is simply omitted.
		[global::javax.xml.bind.annotation.XmlElement(name="DateIdentified", type=typeof(string))]
		[global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapter(typeof(global::net.sf.mpxj.primavera.schema.Adapter1))]
		[global::javax.xml.bind.annotation.XmlSchemaType(name="dateTime")]
		protected internal global::java.util.Date dateIdentified;
		[global::javax.xml.bind.annotation.XmlElement(name="IdentifiedBy")]
		protected internal string identifiedBy;
		// The value is a boxed Boolean, so null (element absent) stays distinct from false.
		[global::javax.xml.bind.annotation.XmlElement(name="IsBaseline")]
		protected internal global::java.lang.Boolean isBaseline;
		[global::javax.xml.bind.annotation.XmlElement(name="IsTemplate")]
		protected internal global::java.lang.Boolean isTemplate;
		[global::javax.xml.bind.annotation.XmlElement(name="LastUpdateDate", type=typeof(string), nillable=true)]
		[global::javax.xml.bind.annotation.XmlSchemaType(name="dateTime")]
		[global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapter(typeof(global::net.sf.mpxj.primavera.schema.Adapter1))]
		protected internal global::java.util.Date lastUpdateDate;
		[global::javax.xml.bind.annotation.XmlElement(name="LastUpdateUser")]
		protected internal string lastUpdateUser;
		// The lower and upper thresholds are stored as independent nillable Doubles. This class
		// keeps no relation between them.
		[global::javax.xml.bind.annotation.XmlElement(name="LowerThreshold", nillable=true)]
		protected internal global::java.lang.Double lowerThreshold;
		[global::javax.xml.bind.annotation.XmlElement(name="Name")]
		protected internal string name;
		[global::javax.xml.bind.annotation.XmlElement(name="Notes")]
		protected internal string notes;
		[global::javax.xml.bind.annotation.XmlElement(name="OBSName")]
		protected internal string obsName;
		// Unlike ActivityObjectId, this is not nillable, so a null id leaves the element out
		// entirely.
		[global::javax.xml.bind.annotation.XmlElement(name="OBSObjectId")]
		protected internal global::java.lang.Integer obsObjectId;
		// A plain Integer element: null is omitted on output and is what an absent element reads
		// back as.
		[global::javax.xml.bind.annotation.XmlElement(name="ObjectId")]
		protected internal global::java.lang.Integer objectId;
		[global::javax.xml.bind.annotation.XmlElement(name="Priority")]
		protected internal string priority;
		[global::javax.xml.bind.annotation.XmlElement(name="ProjectId")]
		protected internal string projectId;
		[global::javax.xml.bind.annotation.XmlElement(name="ProjectName")]
		protected internal string projectName;
		[global::javax.xml.bind.annotation.XmlElement(name="ProjectObjectId")]
		protected internal global::java.lang.Integer projectObjectId;
		// The two threshold object ids are nillable, so both explicit nil and absence read back as
		// null.
		[global::javax.xml.bind.annotation.XmlElement(name="ProjectThresholdObjectId", nillable=true)]
		protected internal global::java.lang.Integer projectThresholdObjectId;
		[global::javax.xml.bind.annotation.XmlElement(name="RawTextNote")]
		protected internal string rawTextNote;
		[global::javax.xml.bind.annotation.XmlElement(name="ResolutionDate", type=typeof(string), nillable=true)]
		[global::javax.xml.bind.annotation.XmlSchemaType(name="dateTime")]
		[global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapter(typeof(global::net.sf.mpxj.primavera.schema.Adapter1))]
		protected internal global::java.util.Date resolutionDate;
		[global::javax.xml.bind.annotation.XmlElement(name="ResourceId")]
		protected internal string resourceId;
		[global::javax.xml.bind.annotation.XmlElement(name="ResourceName")]
		protected internal string resourceName;
		[global::javax.xml.bind.annotation.XmlElement(name="ResourceObjectId", nillable=true)]
		protected internal global::java.lang.Integer resourceObjectId;
		[global::javax.xml.bind.annotation.XmlElement(name="Status")]
		protected internal string status;
		[global::javax.xml.bind.annotation.XmlElement(name="ThresholdParameterObjectId", nillable=true)]
		protected internal global::java.lang.Integer thresholdParameterObjectId;
		[global::javax.xml.bind.annotation.XmlElement(name="UpperThreshold", nillable=true)]
		protected internal global::java.lang.Double upperThreshold;
		[global::javax.xml.bind.annotation.XmlElement(name="WBSCode")]
		protected internal string wbsCode;
		[global::javax.xml.bind.annotation.XmlElement(name="WBSName")]
		protected internal string wbsName;
		[global::javax.xml.bind.annotation.XmlElement(name="WBSObjectId", nillable=true)]
		protected internal global::java.lang.Integer wbsObjectId;
		// Repeated UDF elements collect into this one list, whose entries the Signature attribute
		// records as UDFAssignmentType. The raw List type means the element type is not checked
		// when compiling.
		[global::javax.xml.bind.annotation.XmlElement(name="UDF")]
		[global::IKVM.Attributes.Signature("Ljava/util/List<Lnet/sf/mpxj/primavera/schema/UDFAssignmentType;>;")]
		protected internal global::java.util.List udf;

		// Leaves every field null, including udf. JAXB needs this no-argument constructor to
		// create instances while reading XML.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(220)]
		public ProjectIssueType() : 
				base()
		{
		}

		// Returns the stored field as is, with no default. It is null when the element was absent.
		public virtual string getActivityId()
		{
			return this.activityId;
		}

		// Stores the value unchanged, with no validation. Null is accepted and causes the element
		// to be omitted on output.
		public virtual void setActivityId(string value)
		{
			this.activityId = value;
		}

		public virtual string getActivityName()
		{
			return this.activityName;
		}

		public virtual void setActivityName(string value)
		{
			this.activityName = value;
		}

		// Returns null both when the element was absent and when it carried xsi:nil.
		public virtual global::java.lang.Integer getActivityObjectId()
		{
			return this.activityObjectId;
		}

		public virtual void setActivityObjectId(global::java.lang.Integer value)
		{
			this.activityObjectId = value;
		}

		public virtual global::java.lang.Double getActualValue()
		{
			return this.actualValue;
		}

		public virtual void setActualValue(global::java.lang.Double value)
		{
			this.actualValue = value;
		}

		// Returns the Date object held in the field, not a copy, so changing it changes this
		// record.
		public virtual global::java.util.Date getCreateDate()
		{
			return this.createDate;
		}

		// Keeps the caller's Date reference, so later changes the caller makes to that Date show
		// up here.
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

		// DateIdentified is returned by reference like CreateDate. Because it is not nillable,
		// null here means the element was absent.
		public virtual global::java.util.Date getDateIdentified()
		{
			return this.dateIdentified;
		}

		public virtual void setDateIdentified(global::java.util.Date value)
		{
			this.dateIdentified = value;
		}

		public virtual string getIdentifiedBy()
		{
			return this.identifiedBy;
		}

		public virtual void setIdentifiedBy(string value)
		{
			this.identifiedBy = value;
		}

		// The accessor name adds "is" to the property name isBaseline. The result may be null, so
		// unboxing it to a bool without a check throws.
		public virtual global::java.lang.Boolean isIsBaseline()
		{
			return this.isBaseline;
		}

		public virtual void setIsBaseline(global::java.lang.Boolean value)
		{
			this.isBaseline = value;
		}

		// This is the same pattern as isIsBaseline: null when absent, so check it before unboxing.
		public virtual global::java.lang.Boolean isIsTemplate()
		{
			return this.isTemplate;
		}

		public virtual void setIsTemplate(global::java.lang.Boolean value)
		{
			this.isTemplate = value;
		}

		// Returns the stored reference. A nil LastUpdateDate element and an absent one both give
		// null.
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

		// Returns the boxed value, with null for nil or absent, so a caller comparing thresholds
		// must handle null first.
		public virtual global::java.lang.Double getLowerThreshold()
		{
			return this.lowerThreshold;
		}

		public virtual void setLowerThreshold(global::java.lang.Double value)
		{
			this.lowerThreshold = value;
		}

		public virtual string getName()
		{
			return this.name;
		}

		public virtual void setName(string value)
		{
			this.name = value;
		}

		public virtual string getNotes()
		{
			return this.notes;
		}

		public virtual void setNotes(string value)
		{
			this.notes = value;
		}

		public virtual string getOBSName()
		{
			return this.obsName;
		}

		public virtual void setOBSName(string value)
		{
			this.obsName = value;
		}

		public virtual global::java.lang.Integer getOBSObjectId()
		{
			return this.obsObjectId;
		}

		public virtual void setOBSObjectId(global::java.lang.Integer value)
		{
			this.obsObjectId = value;
		}

		// Returns the record's ObjectId exactly as read or set. No uniqueness is enforced here.
		public virtual global::java.lang.Integer getObjectId()
		{
			return this.objectId;
		}

		public virtual void setObjectId(global::java.lang.Integer value)
		{
			this.objectId = value;
		}

		public virtual string getPriority()
		{
			return this.priority;
		}

		public virtual void setPriority(string value)
		{
			this.priority = value;
		}

		public virtual string getProjectId()
		{
			return this.projectId;
		}

		public virtual void setProjectId(string value)
		{
			this.projectId = value;
		}

		public virtual string getProjectName()
		{
			return this.projectName;
		}

		public virtual void setProjectName(string value)
		{
			this.projectName = value;
		}

		public virtual global::java.lang.Integer getProjectObjectId()
		{
			return this.projectObjectId;
		}

		public virtual void setProjectObjectId(global::java.lang.Integer value)
		{
			this.projectObjectId = value;
		}

		public virtual global::java.lang.Integer getProjectThresholdObjectId()
		{
			return this.projectThresholdObjectId;
		}

		public virtual void setProjectThresholdObjectId(global::java.lang.Integer value)
		{
			this.projectThresholdObjectId = value;
		}

		public virtual string getRawTextNote()
		{
			return this.rawTextNote;
		}

		public virtual void setRawTextNote(string value)
		{
			this.rawTextNote = value;
		}

		// ResolutionDate is nillable, so null may come from xsi:nil or from absence.
		public virtual global::java.util.Date getResolutionDate()
		{
			return this.resolutionDate;
		}

		public virtual void setResolutionDate(global::java.util.Date value)
		{
			this.resolutionDate = value;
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

		// Returns null for nil or absent, like the other nillable object ids.
		public virtual global::java.lang.Integer getResourceObjectId()
		{
			return this.resourceObjectId;
		}

		public virtual void setResourceObjectId(global::java.lang.Integer value)
		{
			this.resourceObjectId = value;
		}

		public virtual string getStatus()
		{
			return this.status;
		}

		public virtual void setStatus(string value)
		{
			this.status = value;
		}

		// Nillable like ProjectThresholdObjectId, so null covers both nil and absence.
		public virtual global::java.lang.Integer getThresholdParameterObjectId()
		{
			return this.thresholdParameterObjectId;
		}

		public virtual void setThresholdParameterObjectId(global::java.lang.Integer value)
		{
			this.thresholdParameterObjectId = value;
		}

		public virtual global::java.lang.Double getUpperThreshold()
		{
			return this.upperThreshold;
		}

		public virtual void setUpperThreshold(global::java.lang.Double value)
		{
			this.upperThreshold = value;
		}

		public virtual string getWBSCode()
		{
			return this.wbsCode;
		}

		public virtual void setWBSCode(string value)
		{
			this.wbsCode = value;
		}

		public virtual string getWBSName()
		{
			return this.wbsName;
		}

		public virtual void setWBSName(string value)
		{
			this.wbsName = value;
		}

		// Nillable, unlike OBSObjectId and ProjectObjectId, whose null values are omitted instead.
		public virtual global::java.lang.Integer getWBSObjectId()
		{
			return this.wbsObjectId;
		}

		public virtual void setWBSObjectId(global::java.lang.Integer value)
		{
			this.wbsObjectId = value;
		}

		// There is no setter for the UDF list. Callers change the UDF entries through the list
		// this returns.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("()Ljava/util/List<Lnet/sf/mpxj/primavera/schema/UDFAssignmentType;>;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 164, 29, 139, 139 })]
		public virtual global::java.util.List getUDF()
		{
			// The list is created on the first call, so a record read without UDF elements has no
			// list until someone asks for one. When UDF elements are present, JAXB fills the field
			// directly through field access.
			if (this.udf == null)
			{
				// The new list starts empty. An empty list writes no UDF elements.
				this.udf = new global::java.util.ArrayList();
			}
			// Returns the live list, so entries added by the caller are the ones marshalled.
			// Repeated calls return the same instance.
			return this.udf;
		}
	}
}
