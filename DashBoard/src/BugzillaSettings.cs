/*
 * Holds the user's choices for updating Bugzilla timestamps, the two time zones and the date
 * format, and turns them into an XML string and back with XmlSerializer. The short attribute and
 * element names are the keys stored in that XML, so changing them stops older strings from mapping
 * onto these properties. The time zone and custom format getters replace null with a default, so
 * callers never get null from them. CopyFrom and Clone copy the plain values directly but clone
 * both TimeZoneInfo objects, so two settings objects never share those instances.
 */
using System;
using System.Xml.Serialization;
using System.IO;

using ObraRo;
using TimeZoneInfo = ObraRo.TimeZoneInfo;

namespace DashBoard
{
    [XmlRootAttribute("BugzillaSettings")]
    [Serializable()]
    public class BugzillaSettings : ICloneable
    {
        [XmlAttribute("ubts")]
        public bool UpdateBugzillaTimestamps
        {
            get { return updateBugzillaTimestamps; }
            set { updateBugzillaTimestamps = value; }
        }

        [XmlAttribute("uselcltz")]
        public bool UseLocalTimeZone
        {
            get { return useLocalTimeZone; }
            set { useLocalTimeZone = value; }
        }

        [XmlElement("bugztz")]
        public TimeZoneInfo BugzillaTimeZone
        {
            get
            {
                // A null set here, by the setter or by the serializer, is replaced by the current
                // time zone on the next read. This lets CopyFrom and Clone call Clone on the
                // result without a null check.
                if (bugzillaTimeZone == null)
                {
                    bugzillaTimeZone = TimeZoneInfo.CurrentTimeZone;
                }
                return bugzillaTimeZone;
            }
            set
            {
                bugzillaTimeZone = value;
            }
        }

        [XmlElement("lcltz")]
        public TimeZoneInfo LocalTimeZone
        {
            get
            {
                if (localTimeZone == null)
                {
                    localTimeZone = TimeZoneInfo.CurrentTimeZone;
                }
                return localTimeZone;
            }
            set
            {
                localTimeZone = value;
            }
        }

        [XmlAttribute("useshtdate")]
        public bool UseShortDateFormat
        {
            get { return useShortDateFormat; }
            set { useShortDateFormat = value; }
        }

        [XmlAttribute("uselngdate")]
        public bool UseLongDateFormat
        {
            get { return useLongDateFormat; }
            set { useLongDateFormat = value; }
        }

        [XmlAttribute("usecusdate")]
        public bool UseCustomDateFormat
        {
            get { return useCustomDateFormat; }
            set { useCustomDateFormat = value; }
        }

        [XmlAttribute("cusdate")]
        public string CustomDateFormat
        {
            get
            {
                // A null format is turned into an empty string on read, so callers can use string
                // methods on it without a null check.
                if (customDateFormat == null)
                {
                    customDateFormat = string.Empty;
                }
                return customDateFormat;
            }
            set { customDateFormat = value; }
        }

        /// <summary>
        /// Overwrites every property of this instance from settings. A null argument throws
        /// NullReferenceException before anything is changed.
        /// </summary>
        public void CopyFrom(BugzillaSettings settings)
        {
            this.UpdateBugzillaTimestamps = settings.UpdateBugzillaTimestamps;
            this.UseLocalTimeZone = settings.UseLocalTimeZone;
            this.UseShortDateFormat = settings.UseShortDateFormat;
            this.UseLongDateFormat = settings.UseLongDateFormat;
            this.UseCustomDateFormat = settings.UseCustomDateFormat;
            this.CustomDateFormat = settings.CustomDateFormat;
            this.BugzillaTimeZone = (TimeZoneInfo)settings.BugzillaTimeZone.Clone();
            this.LocalTimeZone = (TimeZoneInfo)settings.LocalTimeZone.Clone();
        }
        public object Clone()
        {
            // MemberwiseClone copies the bools and the format string reference. Only the two time
            // zone references need replacing to avoid sharing them.
            BugzillaSettings clone = (BugzillaSettings)this.MemberwiseClone();
            clone.BugzillaTimeZone = (TimeZoneInfo)this.BugzillaTimeZone.Clone();
            clone.LocalTimeZone = (TimeZoneInfo)this.LocalTimeZone.Clone();
            return clone;
        }


        static public string SerializeToString(BugzillaSettings settings)
        {
            string xml = string.Empty;

            // Writes through an XmlTextWriter in UTF-8 into memory, then decodes those bytes back
            // to a string.
            XmlSerializer formatter = new XmlSerializer(typeof(BugzillaSettings));
            using (MemoryStream S = new MemoryStream())
            {
                using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(S, System.Text.Encoding.UTF8))
                {
                    formatter.Serialize(writer, settings);
                    writer.Close();
                    S.Close();
                    // GetBuffer returns the whole internal buffer, which can be longer than the
                    // bytes written. The UTF-8 writer may also emit a byte order mark. Trimming to
                    // the first '<' and the last '>' removes both.
                    xml = System.Text.Encoding.UTF8.GetString(S.GetBuffer());
                    xml = xml.Substring(xml.IndexOf('<'));
                    xml = xml.Substring(0, xml.LastIndexOf('>') + 1);

                }
            }
            return xml;
        }

        static public BugzillaSettings DeserializeFromString(string xml)
        {
            // The same trimming lets input with leading or trailing junk still parse. Input with
            // no '<' makes IndexOf return -1, and Substring then throws
            // ArgumentOutOfRangeException.
            xml = xml.Substring(xml.IndexOf('<'));
            xml = xml.Substring(0, xml.LastIndexOf('>') + 1);


            BugzillaSettings settings;
            XmlSerializer formatter = new XmlSerializer(typeof(BugzillaSettings));
            using (StringReader S = new StringReader(xml))
            {
                using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(S))
                {
                    // With DTDs prohibited and no resolver, a string that contains a DTD throws
                    // XmlException instead of being processed. External resources are never
                    // fetched.
                    reader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                    reader.XmlResolver = null;
                    settings = (BugzillaSettings)formatter.Deserialize(reader);
                    reader.Close();
                    S.Close();
                }
            }
            return settings;
        }


        private bool updateBugzillaTimestamps;
        private bool useLocalTimeZone;
        private bool useLongDateFormat;
        private bool useCustomDateFormat;
        /// <summary>
        /// These initializers are the defaults for a new instance, and so for anything missing from
        /// the XML: the current time zone for both zones, short date format on, and the other flags
        /// off.
        /// </summary>
        private TimeZoneInfo bugzillaTimeZone = TimeZoneInfo.CurrentTimeZone;
        private TimeZoneInfo localTimeZone = TimeZoneInfo.CurrentTimeZone;
        private bool useShortDateFormat = true;
        private string customDateFormat = string.Empty;

    }
}
