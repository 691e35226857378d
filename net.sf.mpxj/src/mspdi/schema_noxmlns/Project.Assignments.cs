/*
 * Declares how one assignment record maps onto XML through JAXB annotations applied to fields.
 * Each field names its XML element and may add a schema type and an adapter class that converts
 * between the stored value and its text form. The propOrder list on the class fixes the order of
 * the elements, so the list and the field declarations have to be kept in step. The class holds
 * data only and has no logic; JAXB reads and writes the fields directly when it unmarshals or
 * marshals an assignment.
 */
using System;
using javax.xml.bind.annotation;
using javax.xml.bind.annotation.adapters;

namespace net.sf.mpxj.mspdi.schema_noxmlns
{
    public partial class Project
    {
        public partial class Assignments
        {
            /// <summary>
            /// FIELD access makes JAXB bind the declared fields themselves rather than any getters
            /// or setters, which is why each field carries its own annotations. The empty type name
            /// makes the type anonymous in the schema. propOrder sets the order of the written
            /// elements and must name every bound field exactly once, by field name and not by
            /// element name. For example, it lists "f40400A" even though that field's element is
            /// "f40400a". JAXB reports an annotation error at context creation if a bound field is
            /// added, removed or renamed without the same change here.
            /// </summary>
            [XmlAccessorTypeAttribute(XmlAccessType.__Enum.FIELD)]
            [XmlTypeAttribute(name = "", propOrder = new string[] {
                "uid",
                "taskUID",
                "resourceUID",
                "percentWorkComplete",
                "actualCost",
                "actualFinish",
                "actualOvertimeCost",
                "actualOvertimeWork",
                "actualStart",
                "actualWork",
                "acwp",
                "confirmed",
                "cost",
                "costRateTable",
                "costVariance",
                "cv",
                "delay",
                "finish",
                "finishVariance",
                "hyperlink",
                "hyperlinkAddress",
                "hyperlinkSubAddress",
                "workVariance",
                "hasFixedRateUnits",
                "fixedMaterial",
                "levelingDelay",
                "levelingDelayFormat",
                "linkedFields",
                "milestone",
                "notes",
                "overallocated",
                "overtimeCost",
                "overtimeWork",
                "peakUnits",
                "rateScale",
                "regularWork",
                "remainingCost",
                "remainingOvertimeCost",
                "remainingOvertimeWork",
                "remainingWork",
                "responsePending",
                "start",
                "stop",
                "resume",
                "startVariance",
                "summary",
                "sv",
                "units",
                "updateNeeded",
                "vac",
                "work",
                "workContour",
                "bcws",
                "bcwp",
                "bookingType",
                "actualWorkProtected",
                "actualOvertimeWorkProtected",
                "creationDate",
                "assnOwner",
                "assnOwnerGuid",
                "budgetCost",
                "budgetWork",
                "extendedAttribute",
                "baseline",
                "f404000",
                "f404001",
                "f404002",
                "f404003",
                "f404004",
                "f404005",
                "f404006",
                "f404007",
                "f404008",
                "f404009",
                "f40400A",
                "f40400B",
                "f40400C",
                "f40400D",
                "f40400E",
                "f40400F",
                "f404010",
                "f404011",
                "f404012",
                "f404013",
                "f404014",
                "f404015",
                "f404016",
                "f404017",
                "f404018",
                "f404019",
                "f40401A",
                "f40401B",
                "f40401C",
                "f40401D",
                "f40401E",
                "f40401F",
                "f404020",
                "f404021",
                "f404022",
                "f404023",
                "f404024",
                "f404025",
                "f404026",
                "f404027",
                "f404028",
                "f404029",
                "f40402A",
                "f40402B",
                "f40402C",
                "f40402D",
                "f40402E",
                "f40402F",
                "f404030",
                "f404031",
                "f404032",
                "f404033",
                "f404034",
                "f404035",
                "f404036",
                "f404037",
                "f404038",
                "f404039",
                "f40403A",
                "f40403B",
                "f40403C",
                "f40403D",
                "f40403E",
                "f40403F",
                "f404040",
                "f404041",
                "f404042",
                "f404043",
                "f404044",
                "f404045",
                "f404046",
                "f404047",
                "f404048",
                "f404049",
                "f40404A",
                "f40404B",
                "f40404C",
                "f40404D",
                "f40404E",
                "f40404F",
                "f404050",
                "f404051",
                "f404052",
                "f404053",
                "f404054",
                "f404055",
                "f404056",
                "f404057",
                "f404058",
                "f404059",
                "f40405A",
                "f40405B",
                "f40405C",
                "f40405D",
                "f40405E",
                "f40405F",
                "f404060",
                "f404061",
                "f404062",
                "f404063",
                "f404064",
                "f404065",
                "f404066",
                "f404067",
                "f404068",
                "f404069",
                "f40406A",
                "f40406B",
                "f40406C",
                "f40406D",
                "f40406E",
                "f40406F",
                "f404070",
                "f404071",
                "f404072",
                "f404073",
                "f404074",
                "f404075",
                "f404076",
                "f404077",
                "f404078",
                "f404079",
                "f40407A",
                "f40407B",
                "f40407C",
                "f40407D",
                "f40407E",
                "f40407F",
                "f404080",
                "f404081",
                "f404082",
                "f404083",
                "f404084",
                "f404085",
                "f404086",
                "f404087",
                "f404088",
                "f404089",
                "f40408A",
                "f40408B",
                "f40408C",
                "f40408D",
                "f40408E",
                "f40408F",
                "f404090",
                "f404091",
                "f404092",
                "f404093",
                "f404094",
                "f404095",
                "f404096",
                "f404097",
                "f404098",
                "f404099",
                "f40409A",
                "f40409B",
                "f40409C",
                "f40409D",
                "f40409E",
                "f40409F",
                "f4040A0",
                "f4040A1",
                "f4040A2",
                "f4040A3",
                "f4040A4",
                "f4040A5",
                "f4040A6",
                "f4040A7",
                "f4040A8",
                "f4040A9",
                "f4040Aa",
                "f4040Ab",
                "f4040Ac",
                "f4040Ad",
                "f4040Ae",
                "f4040Af",
                "f4040B0",
                "f4040B1",
                "f4040B2",
                "f4040B3",
                "f4040B4",
                "f4040B5",
                "f4040B6",
                "f4040B7",
                "f4040B8",
                "f4040B9",
                "f4040Ba",
                "f4040Bb",
                "f4040Bc",
                "f4040Bd",
                "f4040Be",
                "f4040Bf",
                "f4040C0",
                "f4040C1",
                "f4040C2",
                "f4040C3",
                "f4040C4",
                "f4040C5",
                "f4040C6",
                "f4040C7",
                "f4040C8",
                "timephasedData"
            })]
            public partial class Assignment
            {
                // This is the only field here marked required, so the schema JAXB derives gives
                // this element a minimum occurrence of one. BigInteger with no adapter uses JAXB's
                // default integer mapping, which allows values beyond the range of long.
                [XmlElementAttribute(name = "X64", required = true)]
                protected internal java.math.BigInteger uid;
                // It is optional and stays null when the element is absent on read. If the field
                // is null on write, no element is produced for it.
                [XmlElementAttribute(name = "X182")]
                protected internal java.math.BigInteger taskUID;
                // It has the same default integer mapping and null handling as taskUID. Nothing in
                // this class checks that the number matches any other record.
                [XmlElementAttribute(name = "X183")]
                protected internal java.math.BigInteger resourceUID;
                // This uses a plain BigInteger with the default mapping, so no range such as 0 to
                // 100 is enforced here. A value like 150 would be read and written unchanged.
                [XmlElementAttribute(name = "X128")]
                protected internal java.math.BigInteger percentWorkComplete;
                // BigDecimal without an adapter uses JAXB's default decimal mapping. This differs
                // from acwp and the other float-typed fields, which go through Adapter2.
                [XmlElementAttribute(name = "X133")]
                protected internal java.math.BigDecimal actualCost;
                // The value is held as a Calendar, but on the XML side it is declared as a String
                // of schema type dateTime. Adapter1 converts between the two in both directions,
                // so changing the field type means Adapter1 must handle the new type.
                [XmlSchemaTypeAttribute(name = "dateTime")]
                [XmlElementAttribute(name = "X217", type = typeof(String))]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter1))]
                protected internal java.util.Calendar actualFinish;
                // This has the same default decimal mapping as actualCost, with no adapter.
                [XmlElementAttribute(name = "X134")]
                protected internal java.math.BigDecimal actualOvertimeCost;
                // The field is a string and passes through Adapter5 while marked with schema type
                // duration. Because the stored type is already string, no element type override is
                // given, unlike the Calendar fields.
                [XmlSchemaTypeAttribute(name = "duration")]
                [XmlElementAttribute(name = "X136")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter5))]
                protected internal string actualOvertimeWork;
                // This follows the same Adapter1 and dateTime pattern as actualFinish. The
                // attributes appear in a different order, which has no effect because C# attribute
                // order carries no meaning for JAXB.
                [XmlSchemaTypeAttribute(name = "dateTime")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter1))]
                [XmlElementAttribute(name = "X211", type = typeof(String))]
                protected internal java.util.Calendar actualStart;
                // This is another duration string handled by Adapter5. A null value means the
                // element is omitted.
                [XmlJavaTypeAdapterAttribute(typeof(Adapter5))]
                [XmlSchemaTypeAttribute(name = "duration")]
                [XmlElementAttribute(name = "X135")]
                protected internal string actualWork;
                // Although stored as BigDecimal, this value is written as a String of schema type
                // float through Adapter2. It does not use the default decimal mapping that cost
                // and actualCost get.
                [XmlElementAttribute(name = "X143", type = typeof(String))]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter2))]
                [XmlSchemaTypeAttribute(name = "float")]
                protected internal java.math.BigDecimal acwp;
                // A boxed java.lang.Boolean is used instead of a primitive, so the three states
                // true, false and absent (null) can be kept apart. Adapter4 converts it to and
                // from the string form of schema type boolean.
                [XmlElementAttribute(name = "X184", type = typeof(String))]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter4))]
                [XmlSchemaTypeAttribute(name = "boolean")]
                protected internal java.lang.Boolean confirmed;
                // This BigDecimal uses the default decimal mapping with no adapter.
                [XmlElementAttribute(name = "X129")]
                protected internal java.math.BigDecimal cost;
                // This is a plain BigInteger with the default mapping. Nothing here limits which
                // numbers are accepted.
                [XmlElementAttribute(name = "X185")]
                protected internal java.math.BigInteger costRateTable;
                // It is converted by Adapter2 as a float-typed string, the same as acwp.
                [XmlSchemaTypeAttribute(name = "float")]
                [XmlElementAttribute(name = "X171", type = typeof(String))]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter2))]
                protected internal java.math.BigDecimal costVariance;
                // This uses the Adapter2 and float pattern. Attribute order is irrelevant.
                [XmlSchemaTypeAttribute(name = "float")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter2))]
                [XmlElementAttribute(name = "X144", type = typeof(String))]
                protected internal java.math.BigDecimal cv;
                // This is a BigInteger with the default integer mapping. No unit or range is
                // applied in this class.
                [XmlElementAttribute(name = "X187")]
                protected internal java.math.BigInteger delay;
                // This dateTime value is converted by Adapter1 and stored as a Calendar.
                [XmlSchemaTypeAttribute(name = "dateTime")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter1))]
                [XmlElementAttribute(name = "X96", type = typeof(String))]
                protected internal java.util.Calendar finish;
                // This uses the default BigInteger mapping with no adapter. It differs from
                // workVariance, which goes through Adapter2 as a float.
                [XmlElementAttribute(name = "X119")]
                protected internal java.math.BigInteger finishVariance;
                // This is a plain string with the default string mapping. No format is checked for
                // this field or the two that follow.
                [XmlElementAttribute(name = "X248")]
                protected internal string hyperlink;
                [XmlElementAttribute(name = "X249")]
                protected internal string hyperlinkAddress;
                [XmlElementAttribute(name = "X250")]
                protected internal string hyperlinkSubAddress;
                // Unlike the duration-typed work fields, this value is a BigDecimal converted by
                // Adapter2 as a float string.
                [XmlSchemaTypeAttribute(name = "float")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter2))]
                [XmlElementAttribute(name = "X120", type = typeof(String))]
                protected internal java.math.BigDecimal workVariance;
                // This is a nullable Boolean converted by Adapter4 to schema type boolean.
                [XmlSchemaTypeAttribute(name = "boolean")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter4))]
                [XmlElementAttribute(name = "X188", type = typeof(String))]
                protected internal java.lang.Boolean hasFixedRateUnits;
                // This has the same Adapter4 boolean handling, and null means the element is
                // absent.
                [XmlSchemaTypeAttribute(name = "boolean")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter4))]
                [XmlElementAttribute(name = "X189", type = typeof(String))]
                protected internal java.lang.Boolean fixedMaterial;
                // This is a BigInteger with the default mapping. levelingDelayFormat below is
                // stored and written separately, and nothing here ties the two fields together.
                [XmlElementAttribute(name = "X148")]
                protected internal java.math.BigInteger levelingDelay;
                [XmlElementAttribute(name = "X149")]
                protected internal java.math.BigInteger levelingDelayFormat;
                // This is a Boolean converted by Adapter4.
                [XmlSchemaTypeAttribute(name = "boolean")]
                [XmlElementAttribute(name = "X190", type = typeof(String))]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter4))]
                protected internal java.lang.Boolean linkedFields;
                // This is a Boolean converted by Adapter4. The attribute order differs from the
                // fields above without any effect.
                [XmlJavaTypeAdapterAttribute(typeof(Adapter4))]
                [XmlElementAttribute(name = "X107", type = typeof(String))]
                [XmlSchemaTypeAttribute(name = "boolean")]
                protected internal java.lang.Boolean milestone;
                // This is a plain string with no adapter. Any text content is kept as given.
                [XmlElementAttribute(name = "X212")]
                protected internal string notes;
                // This is a Boolean converted by Adapter4.
                [XmlElementAttribute(name = "X191", type = typeof(String))]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter4))]
                [XmlSchemaTypeAttribute(name = "boolean")]
                protected internal java.lang.Boolean overallocated;
                // This is a BigDecimal with the default decimal mapping.
                [XmlElementAttribute(name = "X130")]
                protected internal java.math.BigDecimal overtimeCost;
                // This duration string passes through Adapter5.
                [XmlSchemaTypeAttribute(name = "duration")]
                [XmlElementAttribute(name = "X131")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter5))]
                protected internal string overtimeWork;
                // This BigDecimal is written as a float string through Adapter2.
                [XmlSchemaTypeAttribute(name = "float")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter2))]
                [XmlElementAttribute(name = "X163", type = typeof(String))]
                protected internal java.math.BigDecimal peakUnits;
                // This is a BigInteger with the default mapping.
                [XmlElementAttribute(name = "X186")]
                protected internal java.math.BigInteger rateScale;
                // This duration string passes through Adapter5.
                [XmlSchemaTypeAttribute(name = "duration")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter5))]
                [XmlElementAttribute(name = "X137")]
                protected internal string regularWork;
                // This and remainingOvertimeCost below use the default decimal mapping with no
                // adapter.
                [XmlElementAttribute(name = "X139")]
                protected internal java.math.BigDecimal remainingCost;
                [XmlElementAttribute(name = "X141")]
                protected internal java.math.BigDecimal remainingOvertimeCost;
                // This duration string passes through Adapter5.
                [XmlElementAttribute(name = "X142")]
                [XmlSchemaTypeAttribute(name = "duration")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter5))]
                protected internal string remainingOvertimeWork;
                // This duration string passes through Adapter5.
                [XmlSchemaTypeAttribute(name = "duration")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter5))]
                [XmlElementAttribute(name = "X140")]
                protected internal string remainingWork;
                // This is a Boolean converted by Adapter4.
                [XmlSchemaTypeAttribute(name = "boolean")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter4))]
                [XmlElementAttribute(name = "X192", type = typeof(String))]
                protected internal java.lang.Boolean responsePending;
                // This dateTime value is converted by Adapter1 to and from Calendar.
                [XmlSchemaTypeAttribute(name = "dateTime")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter1))]
                [XmlElementAttribute(name = "X95", type = typeof(String))]
                protected internal java.util.Calendar start;
                // This is a dateTime through Adapter1. In propOrder it is placed after start and
                // before resume, and it is written in that position.
                [XmlSchemaTypeAttribute(name = "dateTime")]
                [XmlElementAttribute(name = "X209", type = typeof(String))]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter1))]
                protected internal java.util.Calendar stop;
                // This is a dateTime through Adapter1.
                [XmlSchemaTypeAttribute(name = "dateTime")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter1))]
                [XmlElementAttribute(name = "X210", type = typeof(String))]
                protected internal java.util.Calendar resume;
                // This is a BigInteger with the default mapping. It differs from workVariance,
                // which is a float through Adapter2.
                [XmlElementAttribute(name = "X118")]
                protected internal java.math.BigInteger startVariance;
                // This is a Boolean converted by Adapter4.
                [XmlSchemaTypeAttribute(name = "boolean")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter4))]
                [XmlElementAttribute(name = "X108", type = typeof(String))]
                protected internal java.lang.Boolean summary;
                // This BigDecimal is written as a float string through Adapter2.
                [XmlJavaTypeAdapterAttribute(typeof(Adapter2))]
                [XmlSchemaTypeAttribute(name = "float")]
                [XmlElementAttribute(name = "X172", type = typeof(String))]
                protected internal java.math.BigDecimal sv;
                // This BigDecimal uses Adapter2 and schema type float. Nothing here bounds the
                // value, so zero or negative numbers pass through unchanged.
                [XmlSchemaTypeAttribute(name = "float")]
                [XmlElementAttribute(name = "X193", type = typeof(String))]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter2))]
                protected internal java.math.BigDecimal units;
                // This is a Boolean converted by Adapter4.
                [XmlJavaTypeAdapterAttribute(typeof(Adapter4))]
                [XmlElementAttribute(name = "X194", type = typeof(String))]
                [XmlSchemaTypeAttribute(name = "boolean")]
                protected internal java.lang.Boolean updateNeeded;
                // This BigDecimal is written as a float string through Adapter2.
                [XmlJavaTypeAdapterAttribute(typeof(Adapter2))]
                [XmlSchemaTypeAttribute(name = "float")]
                [XmlElementAttribute(name = "X195", type = typeof(String))]
                protected internal java.math.BigDecimal vac;
                // This duration string passes through Adapter5.
                [XmlJavaTypeAdapterAttribute(typeof(Adapter5))]
                [XmlSchemaTypeAttribute(name = "duration")]
                [XmlElementAttribute(name = "X101")]
                protected internal string work;
                // The value is held as a WorkContour and written as a String through Adapter9. No
                // schema type attribute is given, so the text form depends only on that adapter.
                [XmlElementAttribute(name = "X196", type = typeof(String))]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter9))]
                protected internal WorkContour workContour;
                // This and bcwp below are BigDecimals converted by Adapter2 as float strings.
                [XmlSchemaTypeAttribute(name = "float")]
                [XmlElementAttribute(name = "X153", type = typeof(String))]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter2))]
                protected internal java.math.BigDecimal bcws;
                [XmlSchemaTypeAttribute(name = "float")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter2))]
                [XmlElementAttribute(name = "X154", type = typeof(String))]
                protected internal java.math.BigDecimal bcwp;
                // This is a BigInteger with the default mapping.
                [XmlElementAttribute(name = "X176")]
                protected internal java.math.BigInteger bookingType;
                // This and actualOvertimeWorkProtected below are duration strings passed through
                // Adapter5, like actualWork.
                [XmlJavaTypeAdapterAttribute(typeof(Adapter5))]
                [XmlSchemaTypeAttribute(name = "duration")]
                [XmlElementAttribute(name = "X213")]
                protected internal string actualWorkProtected;
                [XmlSchemaTypeAttribute(name = "duration")]
                [XmlElementAttribute(name = "X214")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter5))]
                protected internal string actualOvertimeWorkProtected;
                // This is a dateTime converted by Adapter1 to and from Calendar.
                [XmlElementAttribute(name = "X5", type = typeof(String))]
                [XmlSchemaTypeAttribute(name = "dateTime")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter1))]
                protected internal java.util.Calendar creationDate;
                // This and assnOwnerGuid below are plain strings. The second one is not checked
                // for any identifier format here.
                [XmlElementAttribute(name = "X263")]
                protected internal string assnOwner;
                [XmlElementAttribute(name = "X264")]
                protected internal string assnOwnerGuid;
                // This is a BigDecimal with the default mapping. budgetWork below is instead a
                // duration string through Adapter5.
                [XmlElementAttribute(name = "X197")]
                protected internal java.math.BigDecimal budgetCost;
                [XmlElementAttribute(name = "X198")]
                [XmlSchemaTypeAttribute(name = "duration")]
                [XmlJavaTypeAdapterAttribute(typeof(Adapter5))]
                protected internal string budgetWork;
                // This is a raw List bound to a repeated element, with one entry per occurrence.
                // Because the list is untyped, this field does not constrain what each item is.
                [XmlElementAttribute(name = "X267")]
                protected internal java.util.List extendedAttribute;
                // This is another raw List bound to repeated elements, handled the same way as
                // extendedAttribute.
                [XmlElementAttribute(name = "X215")]
                protected internal java.util.List baseline;
                // With no annotation, each field from here to f404009 is written under an element
                // name equal to the field name. Each is typed as object with no schema type or
                // adapter.
                protected internal object f404000;
                protected internal object f404001;
                protected internal object f404002;
                protected internal object f404003;
                protected internal object f404004;
                protected internal object f404005;
                protected internal object f404006;
                protected internal object f404007;
                protected internal object f404008;
                protected internal object f404009;
                // Field names ending in uppercase hex letters carry an explicit element name in
                // lowercase. For example, the field f40400A reads and writes the element
                // "f40400a". propOrder still refers to the field name.
                [XmlElementAttribute(name = "f40400a")]
                protected internal object f40400A;
                [XmlElementAttribute(name = "f40400b")]
                protected internal object f40400B;
                [XmlElementAttribute(name = "f40400c")]
                protected internal object f40400C;
                [XmlElementAttribute(name = "f40400d")]
                protected internal object f40400D;
                [XmlElementAttribute(name = "f40400e")]
                protected internal object f40400E;
                [XmlElementAttribute(name = "f40400f")]
                protected internal object f40400F;
                // These numeric-suffix fields have no annotation, so the field name is used
                // directly as the element name, the same as f404000 to f404009.
                protected internal object f404010;
                protected internal object f404011;
                protected internal object f404012;
                protected internal object f404013;
                protected internal object f404014;
                protected internal object f404015;
                protected internal object f404016;
                protected internal object f404017;
                protected internal object f404018;
                protected internal object f404019;
                // This uses the same lowercase override as f40400A. Renaming the field would
                // require a matching propOrder change, while changing only this name value would
                // not.
                [XmlElementAttribute(name = "f40401a")]
                protected internal object f40401A;
                [XmlElementAttribute(name = "f40401b")]
                protected internal object f40401B;
                [XmlElementAttribute(name = "f40401c")]
                protected internal object f40401C;
                [XmlElementAttribute(name = "f40401d")]
                protected internal object f40401D;
                [XmlElementAttribute(name = "f40401e")]
                protected internal object f40401E;
                [XmlElementAttribute(name = "f40401f")]
                protected internal object f40401F;
                // These fields are unannotated, and the field name serves as the element name.
                protected internal object f404020;
                protected internal object f404021;
                protected internal object f404022;
                protected internal object f404023;
                protected internal object f404024;
                protected internal object f404025;
                protected internal object f404026;
                protected internal object f404027;
                protected internal object f404028;
                protected internal object f404029;
                // The lowercase element name is set explicitly, following the same pattern as
                // f40400A.
                [XmlElementAttribute(name = "f40402a")]
                protected internal object f40402A;
                [XmlElementAttribute(name = "f40402b")]
                protected internal object f40402B;
                [XmlElementAttribute(name = "f40402c")]
                protected internal object f40402C;
                [XmlElementAttribute(name = "f40402d")]
                protected internal object f40402D;
                [XmlElementAttribute(name = "f40402e")]
                protected internal object f40402E;
                [XmlElementAttribute(name = "f40402f")]
                protected internal object f40402F;
                // These fields are unannotated, and the field name serves as the element name.
                protected internal object f404030;
                protected internal object f404031;
                protected internal object f404032;
                protected internal object f404033;
                protected internal object f404034;
                protected internal object f404035;
                protected internal object f404036;
                protected internal object f404037;
                protected internal object f404038;
                protected internal object f404039;
                // The lowercase element name is set explicitly.
                [XmlElementAttribute(name = "f40403a")]
                protected internal object f40403A;
                [XmlElementAttribute(name = "f40403b")]
                protected internal object f40403B;
                [XmlElementAttribute(name = "f40403c")]
                protected internal object f40403C;
                [XmlElementAttribute(name = "f40403d")]
                protected internal object f40403D;
                [XmlElementAttribute(name = "f40403e")]
                protected internal object f40403E;
                [XmlElementAttribute(name = "f40403f")]
                protected internal object f40403F;
                // These fields are unannotated, and the field name serves as the element name.
                protected internal object f404040;
                protected internal object f404041;
                protected internal object f404042;
                protected internal object f404043;
                protected internal object f404044;
                protected internal object f404045;
                protected internal object f404046;
                protected internal object f404047;
                protected internal object f404048;
                protected internal object f404049;
                // The lowercase element name is set explicitly.
                [XmlElementAttribute(name = "f40404a")]
                protected internal object f40404A;
                [XmlElementAttribute(name = "f40404b")]
                protected internal object f40404B;
                [XmlElementAttribute(name = "f40404c")]
                protected internal object f40404C;
                [XmlElementAttribute(name = "f40404d")]
                protected internal object f40404D;
                [XmlElementAttribute(name = "f40404e")]
                protected internal object f40404E;
                [XmlElementAttribute(name = "f40404f")]
                protected internal object f40404F;
                // These fields are unannotated, and the field name serves as the element name.
                protected internal object f404050;
                protected internal object f404051;
                protected internal object f404052;
                protected internal object f404053;
                protected internal object f404054;
                protected internal object f404055;
                protected internal object f404056;
                protected internal object f404057;
                protected internal object f404058;
                protected internal object f404059;
                // The lowercase element name is set explicitly.
                [XmlElementAttribute(name = "f40405a")]
                protected internal object f40405A;
                [XmlElementAttribute(name = "f40405b")]
                protected internal object f40405B;
                [XmlElementAttribute(name = "f40405c")]
                protected internal object f40405C;
                [XmlElementAttribute(name = "f40405d")]
                protected internal object f40405D;
                [XmlElementAttribute(name = "f40405e")]
                protected internal object f40405E;
                [XmlElementAttribute(name = "f40405f")]
                protected internal object f40405F;
                // These fields are unannotated, and the field name serves as the element name.
                protected internal object f404060;
                protected internal object f404061;
                protected internal object f404062;
                protected internal object f404063;
                protected internal object f404064;
                protected internal object f404065;
                protected internal object f404066;
                protected internal object f404067;
                protected internal object f404068;
                protected internal object f404069;
                // The lowercase element name is set explicitly.
                [XmlElementAttribute(name = "f40406a")]
                protected internal object f40406A;
                [XmlElementAttribute(name = "f40406b")]
                protected internal object f40406B;
                [XmlElementAttribute(name = "f40406c")]
                protected internal object f40406C;
                [XmlElementAttribute(name = "f40406d")]
                protected internal object f40406D;
                [XmlElementAttribute(name = "f40406e")]
                protected internal object f40406E;
                [XmlElementAttribute(name = "f40406f")]
                protected internal object f40406F;
                // These fields are unannotated, and the field name serves as the element name.
                protected internal object f404070;
                protected internal object f404071;
                protected internal object f404072;
                protected internal object f404073;
                protected internal object f404074;
                protected internal object f404075;
                protected internal object f404076;
                protected internal object f404077;
                protected internal object f404078;
                protected internal object f404079;
                // The lowercase element name is set explicitly.
                [XmlElementAttribute(name = "f40407a")]
                protected internal object f40407A;
                [XmlElementAttribute(name = "f40407b")]
                protected internal object f40407B;
                [XmlElementAttribute(name = "f40407c")]
                protected internal object f40407C;
                [XmlElementAttribute(name = "f40407d")]
                protected internal object f40407D;
                [XmlElementAttribute(name = "f40407e")]
                protected internal object f40407E;
                [XmlElementAttribute(name = "f40407f")]
                protected internal object f40407F;
                // These fields are unannotated, and the field name serves as the element name.
                protected internal object f404080;
                protected internal object f404081;
                protected internal object f404082;
                protected internal object f404083;
                protected internal object f404084;
                protected internal object f404085;
                protected internal object f404086;
                protected internal object f404087;
                protected internal object f404088;
                protected internal object f404089;
                // The lowercase element name is set explicitly.
                [XmlElementAttribute(name = "f40408a")]
                protected internal object f40408A;
                [XmlElementAttribute(name = "f40408b")]
                protected internal object f40408B;
                [XmlElementAttribute(name = "f40408c")]
                protected internal object f40408C;
                [XmlElementAttribute(name = "f40408d")]
                protected internal object f40408D;
                [XmlElementAttribute(name = "f40408e")]
                protected internal object f40408E;
                [XmlElementAttribute(name = "f40408f")]
                protected internal object f40408F;
                // These fields are unannotated, and the field name serves as the element name.
                protected internal object f404090;
                protected internal object f404091;
                protected internal object f404092;
                protected internal object f404093;
                protected internal object f404094;
                protected internal object f404095;
                protected internal object f404096;
                protected internal object f404097;
                protected internal object f404098;
                protected internal object f404099;
                // The lowercase element name is set explicitly.
                [XmlElementAttribute(name = "f40409a")]
                protected internal object f40409A;
                [XmlElementAttribute(name = "f40409b")]
                protected internal object f40409B;
                [XmlElementAttribute(name = "f40409c")]
                protected internal object f40409C;
                [XmlElementAttribute(name = "f40409d")]
                protected internal object f40409D;
                [XmlElementAttribute(name = "f40409e")]
                protected internal object f40409E;
                [XmlElementAttribute(name = "f40409f")]
                protected internal object f40409F;
                // From here on, every field has a letter in its name, so each carries an explicit
                // lowercased element name. For example, the field f4040A0 maps to "f4040a0".
                [XmlElementAttribute(name = "f4040a0")]
                protected internal object f4040A0;
                [XmlElementAttribute(name = "f4040a1")]
                protected internal object f4040A1;
                [XmlElementAttribute(name = "f4040a2")]
                protected internal object f4040A2;
                [XmlElementAttribute(name = "f4040a3")]
                protected internal object f4040A3;
                [XmlElementAttribute(name = "f4040a4")]
                protected internal object f4040A4;
                [XmlElementAttribute(name = "f4040a5")]
                protected internal object f4040A5;
                [XmlElementAttribute(name = "f4040a6")]
                protected internal object f4040A6;
                [XmlElementAttribute(name = "f4040a7")]
                protected internal object f4040A7;
                [XmlElementAttribute(name = "f4040a8")]
                protected internal object f4040A8;
                [XmlElementAttribute(name = "f4040a9")]
                protected internal object f4040A9;
                // Mixed-case field names are lowercased in full for the element. For example, the
                // field f4040Aa maps to "f4040aa".
                [XmlElementAttribute(name = "f4040aa")]
                protected internal object f4040Aa;
                [XmlElementAttribute(name = "f4040ab")]
                protected internal object f4040Ab;
                [XmlElementAttribute(name = "f4040ac")]
                protected internal object f4040Ac;
                [XmlElementAttribute(name = "f4040ad")]
                protected internal object f4040Ad;
                [XmlElementAttribute(name = "f4040ae")]
                protected internal object f4040Ae;
                [XmlElementAttribute(name = "f4040af")]
                protected internal object f4040Af;
                // This continues the explicit lowercase mapping. For example, the field f4040B0
                // maps to "f4040b0".
                [XmlElementAttribute(name = "f4040b0")]
                protected internal object f4040B0;
                [XmlElementAttribute(name = "f4040b1")]
                protected internal object f4040B1;
                [XmlElementAttribute(name = "f4040b2")]
                protected internal object f4040B2;
                [XmlElementAttribute(name = "f4040b3")]
                protected internal object f4040B3;
                [XmlElementAttribute(name = "f4040b4")]
                protected internal object f4040B4;
                [XmlElementAttribute(name = "f4040b5")]
                protected internal object f4040B5;
                [XmlElementAttribute(name = "f4040b6")]
                protected internal object f4040B6;
                [XmlElementAttribute(name = "f4040b7")]
                protected internal object f4040B7;
                [XmlElementAttribute(name = "f4040b8")]
                protected internal object f4040B8;
                [XmlElementAttribute(name = "f4040b9")]
                protected internal object f4040B9;
                [XmlElementAttribute(name = "f4040ba")]
                protected internal object f4040Ba;
                [XmlElementAttribute(name = "f4040bb")]
                protected internal object f4040Bb;
                [XmlElementAttribute(name = "f4040bc")]
                protected internal object f4040Bc;
                [XmlElementAttribute(name = "f4040bd")]
                protected internal object f4040Bd;
                [XmlElementAttribute(name = "f4040be")]
                protected internal object f4040Be;
                [XmlElementAttribute(name = "f4040bf")]
                protected internal object f4040Bf;
                // This continues the explicit lowercase mapping, up to f4040C8, the last of the
                // object-typed fields in propOrder.
                [XmlElementAttribute(name = "f4040c0")]
                protected internal object f4040C0;
                [XmlElementAttribute(name = "f4040c1")]
                protected internal object f4040C1;
                [XmlElementAttribute(name = "f4040c2")]
                protected internal object f4040C2;
                [XmlElementAttribute(name = "f4040c3")]
                protected internal object f4040C3;
                [XmlElementAttribute(name = "f4040c4")]
                protected internal object f4040C4;
                [XmlElementAttribute(name = "f4040c5")]
                protected internal object f4040C5;
                [XmlElementAttribute(name = "f4040c6")]
                protected internal object f4040C6;
                [XmlElementAttribute(name = "f4040c7")]
                protected internal object f4040C7;
                [XmlElementAttribute(name = "f4040c8")]
                protected internal object f4040C8;
                // This is a raw List bound to repeated elements. It is last in propOrder, so its
                // elements are written after all the object-typed fields above.
                [XmlElementAttribute(name = "X199")]
                protected internal java.util.List timephasedData;
            }
        }
    }
}
