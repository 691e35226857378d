/*
 * Converts objects to and from XML strings with XmlSerializer, edits or reads attributes and inner
 * XML of the first matching elements in an XmlDocument, and loads XML files. When asked, loading
 * repairs invalid characters by overwriting them in the file itself and retrying.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace ObraRo
{
	public class XmlServices
	{
		public static string SerializeToString(object obj)
		{
			string stringXML = string.Empty;

			// A null obj throws NullReferenceException here.
			XmlSerializer xmlSerializer = new XmlSerializer(obj.GetType());
			using (MemoryStream ms = new MemoryStream())
			{
				using (XmlTextWriter writer = new XmlTextWriter(ms, System.Text.Encoding.UTF8))
				{
					xmlSerializer.Serialize(writer, obj);
					writer.Close();
					ms.Close();

					// GetBuffer returns the whole internal buffer, which can end in unused zero
					// bytes, and the UTF-8 writer adds a byte order mark; trimming to the first
					// '<' and last '>' drops both.
					stringXML = System.Text.Encoding.UTF8.GetString(ms.GetBuffer());
					stringXML = stringXML.Substring(stringXML.IndexOf('<'));
					stringXML = stringXML.Substring(0, stringXML.LastIndexOf('>') + 1);
				}
			}

			return stringXML;
		}

		public static object DeserializeFromString(string xml, Type type)
		{
			object retVal;

			// Text without '<' makes IndexOf return -1 and Substring throw.
			xml = xml.Substring(xml.IndexOf('<'));
			xml = xml.Substring(0, xml.LastIndexOf('>') + 1);

			XmlSerializer xmlSerializer = new XmlSerializer(type);
			using (StringReader reader = new StringReader(xml))
			{
				using (XmlTextReader xmlReader = new XmlTextReader(reader))
				{
					// Without a resolver, external DTDs and entities are not fetched.
					xmlReader.XmlResolver = null;
					retVal = xmlSerializer.Deserialize(xmlReader);
					xmlReader.Close();
					reader.Close();
				}
			}

			return retVal;
		}

		public static bool SetInnerXml(XmlDocument doc, string parentElement, string elementName, string name, string value)
		{
			string nameValue = null;

			// GetElementsByTagName searches all descendants, not only direct children, and the
			// first element whose name attribute equals name wins.
			foreach (XmlElement element in doc.GetElementsByTagName(parentElement))
			{
				foreach (XmlElement child in element.GetElementsByTagName(elementName))
				{
					nameValue = child.GetAttribute("name");
					if (nameValue != null && nameValue == name)
					{
						child.InnerXml = value;
						return true;
					}
				}
			}

			return false;
		}

		public static bool SetAttribute(XmlDocument doc, string parentElement, string elementName, string name, string value)
		{
			foreach (XmlElement element in doc.GetElementsByTagName(parentElement))
			{
				foreach (XmlElement child in element.GetElementsByTagName(elementName))
				{
					child.SetAttribute(name, value);
					return true;
				}
			}

			return false;
		}

		public static bool SetAttribute(XmlDocument doc, string parentElement, string elementName, string attributeName, string attributeValue, string name, string value)
		{
			string att = null;
			foreach (XmlElement element in doc.GetElementsByTagName(parentElement))
			{
				foreach (XmlElement child in element.GetElementsByTagName(elementName))
				{
					att = child.GetAttribute(attributeName);
					// XmlElement.GetAttribute returns an empty string for a missing attribute, so
					// an attributeValue of "" also matches elements lacking it.
					if (att == attributeValue)
					{
						child.SetAttribute(name, value);
						return true;
					}
				}
			}

			return false;
		}

		public static string GetAttribute(XmlDocument doc, string parentElement, string elementName, string name, string attributeName)
		{
			string att = null;
			string nameValue = null;
			foreach (XmlElement element in doc.GetElementsByTagName(parentElement))
			{
				foreach (XmlElement child in element.GetElementsByTagName(elementName))
				{
					nameValue = child.GetAttribute("name");
					if (nameValue != null && nameValue == name)
					{
						att = child.GetAttribute(attributeName);
						if (att != null)
							break;
					}
				}
			}

			return att;
		}

		public static string GetAttribute(XmlDocument doc, string parentElement, string elementName, string attributeName)
		{
			string att = null;
			foreach (XmlElement element in doc.GetElementsByTagName(parentElement))
			{
				foreach (XmlElement child in element.GetElementsByTagName(elementName))
				{
					att = child.GetAttribute(attributeName);
					if (att != null)
						break;
				}
			}

			return att;
		}

		public static string GetAttribute(XmlDocument doc, string elementName, string attributeName)
		{
			string att = null;
			foreach (XmlElement element in doc.GetElementsByTagName(elementName))
			{
				att = element.GetAttribute(attributeName);
				if (att != null)
					break;
			}

			return att;
		}

		/// <summary>
		/// doc must be a non-null instance, which is loaded in place; returns null on success or
		/// the exception, with only non-XML exceptions logged.
		/// </summary>
		public static Exception LoadXMLDoc(string filename, bool replaceSpecialChars, ref XmlDocument doc)
		{
			while (true)
			{
				try
				{
					using (TextReader txtRead = new StreamReader(filename, true))
					{
						doc.XmlResolver = null;
						doc.Load(txtRead);
					}

					return null;
				}
				catch (XmlException x)
				{
					if (replaceSpecialChars && x.Message.Contains("invalid character"))
					{
						// Each pass fixes one character and reloads, so a file with several bad
						// characters loops until it loads or a replacement fails.
						if (ReplaceSpecialChars(filename, x.LineNumber, x.LinePosition))
							continue;
						else
							return x;
					}

					return x;
				}
				catch (Exception x)
				{
					KSLLogging.Log(x);
					return x;
				}
			}
		}

		/// <summary>
		/// Rewrites filename from a temporary copy, replacing the character at the 1-based line and
		/// column of the error with a space.
		/// </summary>
		static private bool ReplaceSpecialChars(string filename, long lineNumber, int linePosition)
		{
			string line;
			string replacement = " ";

			if (lineNumber < 1 || linePosition < 1)
				return false;

			string tempFile = IOServices.GetTempFileName();
			try
			{
				File.Copy(filename, tempFile, true);
			}
			catch (Exception x)
			{
				KSLLogging.Log(x);
				IOServices.DeleteFileSafe(tempFile);
				return false;
			}

			StreamReader sr = new StreamReader(tempFile);
			StreamWriter sw = new StreamWriter(filename);
			sw.AutoFlush = true;

			// Lines before the bad one are copied unchanged.
			for (long i = 0; i < lineNumber - 1; i++)
				sw.WriteLine(sr.ReadLine());

			line = sr.ReadLine();
			// For linePosition 3 and line "abXcd", X is replaced: "ab" + " " + "cd" gives "ab cd".
			line = line.Substring(0, linePosition - 1) + replacement + line.Substring(linePosition);
			sw.WriteLine(line);

			// The remainder is copied in one piece; WriteLine adds a trailing line break.
			line = sr.ReadToEnd();
			sw.WriteLine(line);

			sr.Close();
			sr = null;

			sw.Flush();
			sw.Close();
			sw = null;

			IOServices.DeleteFileSafe(tempFile);

			return true;
		}
	}
}
