/*
 * Maps part of a project XML document onto classes nested in Project, using JAXB annotations, so
 * that a marshaller can read and write them without hand-written parsing. ExtendedAttributes holds
 * a list of ExtendedAttribute definitions. Each of these may carry a ValueList of Value entries.
 * Resources holds a list of Resource entries. With field access, JAXB reads and writes the
 * annotated fields directly, while the getters and setters serve code that builds or inspects the
 * tree. Each list getter creates its list on first call, so callers add items through the returned
 * list rather than through a setter.
 */
using System;
using System.Collections.Generic;

namespace net.sf.mpxj.mspdi.schema_noxmlns
{
		public partial class Project
		{
			[global::javax.xml.bind.annotation.XmlAccessorType(global::javax.xml.bind.annotation.XmlAccessType.FIELD), global::javax.xml.bind.annotation.XmlType(Name="", PropOrder=new string[]{"extendedAttribute"})]
			public partial class ExtendedAttributes
			{
				// The list is untyped; the Signature attribute records that its elements are
				// ExtendedAttribute objects. The XML element name comes from the annotation, not
				// from the field. The class PropOrder names this field by its Java name, so a
				// rename must be matched there.
				[global::javax.xml.bind.annotation.XmlElement(Name="X267"), global::IKVM.Attributes.Signature("Ljava/util/List<Lnet/sf/mpxj/mspdi/schema_noxmlns/Project$ExtendedAttributes$ExtendedAttribute;>;")]
				protected internal global::java.util.List extendedAttribute;

				// Returns the live list, not a copy, and there is no setter, so adding or removing
				// items goes through this reference. If no elements were read and nothing was
				// added, the caller gets an empty list rather than null.
				public virtual global::java.util.List getExtendedAttribute()
				{
                    // The field stays null until the first call, or until unmarshalling fills it,
                    // so code in this class that reads the field directly must allow for null.
                    if ( extendedAttribute == null )
                    {
                        extendedAttribute = new global::java.util.ArrayList();
                    }
					return this.extendedAttribute;
				}

				[global::javax.xml.bind.annotation.XmlAccessorType(global::javax.xml.bind.annotation.XmlAccessType.FIELD), global::javax.xml.bind.annotation.XmlType(Name="", PropOrder=new string[]{"fieldID", "fieldName", "cfType", "guid", "elemType", "maxMultiValues", "userDef", "alias", "secondaryPID", "autoRollDown", "defaultGuid", "ltuid", "secondaryGuid", "phoneticAlias", "rollupType", "calculationType", "formula", "restrictValues", "valuelistSortOrder", "appendNewValues", "_default", "valueList"})]
				public partial class ExtendedAttribute
				{
					// The class PropOrder lists these fields by Java name and fixes the order in
					// which their elements are written. Adding, removing or renaming a field needs
					// a matching change there. Element names often differ from field names, for
					// example fieldID maps to X207, so take the XML names from the annotations.
					[global::javax.xml.bind.annotation.XmlElement(Name="X207")]
					protected internal string fieldID;
					[global::javax.xml.bind.annotation.XmlElement(Name="X208")]
					protected internal string fieldName;
					// Numeric fields use BigInteger, so any integer in the document is kept
					// without overflow. Null means the element was absent or never set.
					[global::javax.xml.bind.annotation.XmlElement(Name="CFType")]
					protected internal global::java.math.BigInteger cfType;
					[global::javax.xml.bind.annotation.XmlElement(Name="X236")]
					protected internal string guid;
					[global::javax.xml.bind.annotation.XmlElement(Name="ElemType")]
					protected internal global::java.math.BigInteger elemType;
					[global::javax.xml.bind.annotation.XmlElement(Name="MaxMultiValues")]
					protected internal global::java.math.BigInteger maxMultiValues;
					// Boolean fields are declared with Type=string and pass through Adapter4
					// between the XML text and the java.lang.Boolean field. A null value means the
					// element was absent, which is not the same as false, so check for null before
					// unboxing.
					[global::javax.xml.bind.annotation.XmlSchemaType(Name="boolean"), global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapter(typeof(global::net.sf.mpxj.mspdi.schema_noxmlns.Adapter4)), 
					global::javax.xml.bind.annotation.XmlElement(Name="UserDef", Type=typeof(string))]
					protected internal global::java.lang.Boolean userDef;
					[global::javax.xml.bind.annotation.XmlElement(Name="X241")]
					protected internal string alias;
					[global::javax.xml.bind.annotation.XmlElement(Name="X237")]
					protected internal string secondaryPID;
					[global::javax.xml.bind.annotation.XmlSchemaType(Name="boolean"), global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapter(typeof(global::net.sf.mpxj.mspdi.schema_noxmlns.Adapter4)), 
					global::javax.xml.bind.annotation.XmlElement(Name="AutoRollDown", Type=typeof(string))]
					protected internal global::java.lang.Boolean autoRollDown;
					[global::javax.xml.bind.annotation.XmlElement(Name="DefaultGuid")]
					protected internal string defaultGuid;
					[global::javax.xml.bind.annotation.XmlElement(Name="Ltuid")]
					protected internal string ltuid;
					[global::javax.xml.bind.annotation.XmlElement(Name="X238")]
					protected internal string secondaryGuid;
					[global::javax.xml.bind.annotation.XmlElement(Name="PhoneticAlias")]
					protected internal string phoneticAlias;
					[global::javax.xml.bind.annotation.XmlElement(Name="X239")]
					protected internal global::java.math.BigInteger rollupType;
					[global::javax.xml.bind.annotation.XmlElement(Name="X240")]
					protected internal global::java.math.BigInteger calculationType;
					[global::javax.xml.bind.annotation.XmlElement(Name="X242")]
					protected internal string formula;
					[global::javax.xml.bind.annotation.XmlSchemaType(Name="boolean"), global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapter(typeof(global::net.sf.mpxj.mspdi.schema_noxmlns.Adapter4)), 
					global::javax.xml.bind.annotation.XmlElement(Name="RestrictValues", Type=typeof(string))]
					protected internal global::java.lang.Boolean restrictValues;
					[global::javax.xml.bind.annotation.XmlElement(Name="ValuelistSortOrder")]
					protected internal global::java.math.BigInteger valuelistSortOrder;
					[global::javax.xml.bind.annotation.XmlSchemaType(Name="boolean"), global::javax.xml.bind.annotation.adapters.XmlJavaTypeAdapter(typeof(global::net.sf.mpxj.mspdi.schema_noxmlns.Adapter4)), 
					global::javax.xml.bind.annotation.XmlElement(Name="AppendNewValues", Type=typeof(string))]
					protected internal global::java.lang.Boolean appendNewValues;
					[global::javax.xml.bind.annotation.XmlElement(Name="Default")]
					protected internal string _default;
					// Nested ValueList object, null when the element is missing. Unlike the list
					// getters, getValueList does not create one on demand.
					[global::javax.xml.bind.annotation.XmlElement(Name="ValueList")]
					protected internal ValueList valueList;

					public virtual string getAlias()
					{
						return this.alias;
					}

					public virtual string getFieldID()
					{
						return this.fieldID;
					}

					// Setters store the given reference with no check. Setting null means JAXB
					// writes no element for that field when marshalling.
					public virtual void setFieldID(string value)
					{
						this.fieldID = value;
					}

					public virtual string getFieldName()
					{
						return this.fieldName;
					}

					public virtual void setFieldName(string value)
					{
						this.fieldName = value;
					}

					public virtual global::java.math.BigInteger getCFType()
					{
						return this.cfType;
					}

					public virtual void setCFType(global::java.math.BigInteger value)
					{
						this.cfType = value;
					}

					public virtual string getGuid()
					{
						return this.guid;
					}

					public virtual void setGuid(string value)
					{
						this.guid = value;
					}

					public virtual global::java.math.BigInteger getElemType()
					{
						return this.elemType;
					}

					public virtual void setElemType(global::java.math.BigInteger value)
					{
						this.elemType = value;
					}

					public virtual global::java.math.BigInteger getMaxMultiValues()
					{
						return this.maxMultiValues;
					}

					public virtual void setMaxMultiValues(global::java.math.BigInteger value)
					{
						this.maxMultiValues = value;
					}

					// Returns the wrapper as stored, so the result may be null. The is prefix
					// follows the JavaBeans naming for a Boolean property.
					public virtual global::java.lang.Boolean isUserDef()
					{
						return this.userDef;
					}

					public virtual void setUserDef(global::java.lang.Boolean value)
					{
						this.userDef = value;
					}

					public virtual void setAlias(string value)
					{
						this.alias = value;
					}

					public virtual string getSecondaryPID()
					{
						return this.secondaryPID;
					}

					public virtual void setSecondaryPID(string value)
					{
						this.secondaryPID = value;
					}

					public virtual global::java.lang.Boolean isAutoRollDown()
					{
						return this.autoRollDown;
					}

					public virtual void setAutoRollDown(global::java.lang.Boolean value)
					{
						this.autoRollDown = value;
					}

					public virtual string getDefaultGuid()
					{
						return this.defaultGuid;
					}

					public virtual void setDefaultGuid(string value)
					{
						this.defaultGuid = value;
					}

					public virtual string getLtuid()
					{
						return this.ltuid;
					}

					public virtual void setLtuid(string value)
					{
						this.ltuid = value;
					}

					public virtual string getSecondaryGuid()
					{
						return this.secondaryGuid;
					}

					public virtual void setSecondaryGuid(string value)
					{
						this.secondaryGuid = value;
					}

					public virtual string getPhoneticAlias()
					{
						return this.phoneticAlias;
					}

					public virtual void setPhoneticAlias(string value)
					{
						this.phoneticAlias = value;
					}

					public virtual global::java.math.BigInteger getRollupType()
					{
						return this.rollupType;
					}

					public virtual void setRollupType(global::java.math.BigInteger value)
					{
						this.rollupType = value;
					}

					public virtual global::java.math.BigInteger getCalculationType()
					{
						return this.calculationType;
					}

					public virtual void setCalculationType(global::java.math.BigInteger value)
					{
						this.calculationType = value;
					}

					public virtual string getFormula()
					{
						return this.formula;
					}

					public virtual void setFormula(string value)
					{
						this.formula = value;
					}

					public virtual global::java.lang.Boolean isRestrictValues()
					{
						return this.restrictValues;
					}

					public virtual void setRestrictValues(global::java.lang.Boolean value)
					{
						this.restrictValues = value;
					}

					public virtual global::java.math.BigInteger getValuelistSortOrder()
					{
						return this.valuelistSortOrder;
					}

					public virtual void setValuelistSortOrder(global::java.math.BigInteger value)
					{
						this.valuelistSortOrder = value;
					}

					public virtual global::java.lang.Boolean isAppendNewValues()
					{
						return this.appendNewValues;
					}

					public virtual void setAppendNewValues(global::java.lang.Boolean value)
					{
						this.appendNewValues = value;
					}

					public virtual string getDefault()
					{
						return this._default;
					}

					public virtual void setDefault(string value)
					{
						this._default = value;
					}

					// Returns null if no ValueList was read or set. Callers that want to add
					// values must first create a ValueList and pass it to setValueList.
					public virtual ValueList getValueList()
					{
						return this.valueList;
					}

					public virtual void setValueList(ValueList value)
					{
						this.valueList = value;
					}

					[global::javax.xml.bind.annotation.XmlAccessorType(global::javax.xml.bind.annotation.XmlAccessType.FIELD), global::javax.xml.bind.annotation.XmlType(Name="", PropOrder=new string[]{"value"})]
					public partial class ValueList
					{
						// Holds Value entries under element name X201, the same name that Value
						// uses for its own string field. The two sit at different nesting levels,
						// so they do not clash. Required=true marks the element as mandatory in
						// the schema form of this class.
						[global::javax.xml.bind.annotation.XmlElement(Name="X201", Required=true), global::IKVM.Attributes.Signature("Ljava/util/List<Lnet/sf/mpxj/mspdi/schema_noxmlns/Project$ExtendedAttributes$ExtendedAttribute$ValueList$Value;>;")]
						protected internal global::java.util.List value;

						// Follows the same lazy pattern as getExtendedAttribute: it returns the
						// live list, creating an empty one on the first call if none was read.
						public virtual global::java.util.List getValue()
						{
                            if ( value == null )
                            {
                                value = new global::java.util.ArrayList();
                            }
							return this.value;
						}

						[global::javax.xml.bind.annotation.XmlAccessorType(global::javax.xml.bind.annotation.XmlAccessType.FIELD), global::javax.xml.bind.annotation.XmlType(Name="", PropOrder=new string[]{})]
						public partial class Value
						{
							// The empty PropOrder on Value leaves the order of its child elements
							// unspecified, unlike the enclosing classes, whose PropOrder fixes it.
							// The id is marked required; null means it was never read or set.
							[global::javax.xml.bind.annotation.XmlElement(Name="X86", Required=true)]
							protected internal global::java.math.BigInteger id;
							[global::javax.xml.bind.annotation.XmlElement(Name="X201")]
							protected internal string value;
							[global::javax.xml.bind.annotation.XmlElement(Name="Description")]
							protected internal string description;
							[global::javax.xml.bind.annotation.XmlElement(Name="Phonetic")]
							protected internal string phonetic;

							public virtual global::java.math.BigInteger getID()
							{
								return this.id;
							}

							public virtual void setID(global::java.math.BigInteger value)
							{
								this.id = value;
							}

							// Returns the text of this one entry, not a list. The enclosing
							// ValueList.getValue has the same name but returns the list of
							// entries, so check which level an object belongs to before calling.
							public virtual string getValue()
							{
								return this.value;
							}

							public virtual void setValue(string value)
							{
								this.value = value;
							}

							public virtual string getDescription()
							{
								return this.description;
							}

							public virtual void setDescription(string value)
							{
								this.description = value;
							}

							public virtual string getPhonetic()
							{
								return this.phonetic;
							}

							public virtual void setPhonetic(string value)
							{
								this.phonetic = value;
							}
						}
					}
				}
			}
			[global::javax.xml.bind.annotation.XmlAccessorType(global::javax.xml.bind.annotation.XmlAccessType.FIELD), global::javax.xml.bind.annotation.XmlType(Name="", PropOrder=new string[]{"resource"})]
			public partial class Resources
			{
				// Resource entries appear as repeated Resource elements directly inside the
				// wrapper. The Signature attribute records their element type for the untyped
				// list.
				[global::javax.xml.bind.annotation.XmlElement(Name="Resource"), global::IKVM.Attributes.Signature("Ljava/util/List<Lnet/sf/mpxj/mspdi/schema_noxmlns/Project$Resources$Resource;>;")]
				protected internal global::java.util.List resource;

				// Creates the list on the first call. Callers append Resource objects to the
				// returned list, which is the only way to add them, since there is no setter.
				public virtual global::java.util.List getResource()
				{
                    if ( resource == null )
                    {
                        resource = new global::java.util.ArrayList();
                    }
					return this.resource;
				}
			}
		}
}
