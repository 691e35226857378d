/*
 * Holds the sign-up and login prompt texts, stored as an XML file in the user's application data
 * folder and read through XmlSerializer. Instance reads that file once on first use and caches the
 * result, falling back to built-in defaults when the file is missing or can't be parsed.
 * LoadConfigurationFile downloads a newer copy, writes it over the local file and replaces the
 * cached instance. Both read paths go through DeserializeFromString, which trims the text to the
 * span from its first '<' to its last '>' before parsing.
 */
using System;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ObraRo;

namespace DashBoard
{
	[XmlRoot("ConfigurationFile")]
	public class ConfigurationFile
	{
		/// <summary>
		/// Each public field maps to an attribute of the root element under the short name given in
		/// its XmlAttribute.
		/// </summary>
		[XmlAttribute("caw_label1")]
		public string CreateAccountWizardLabel1;

		[XmlAttribute("caw_limited")]
		public bool CreateAccountWizardLimitedTimeOffer;

		[XmlAttribute("signup_trial")]
		public string SignupForTrialLink;
		
		[XmlAttribute("signup_trial_dmp")]
		public string SignupForTrialDMP;

		[XmlAttribute("loginprompt_text")]
		public string LoginPromptText;
		
		[XmlAttribute("loginprompt_trial")]
		public string LoginPromptTrial;
		
		public static ConfigurationFile Instance
		{
			get
			{
				if(instance==null)
				{
					try
					{
						// Any failure here, from a missing file to malformed XML, leaves the
						// defaults in place. The result is cached either way, so the file isn't
						// read again until LoadConfigurationFile replaces instance.
						using(TextReader tr = new StreamReader(ConfigFilePath))
						{
							string xml = tr.ReadToEnd();

							instance = DeserializeFromString(xml);
						}

					}
					catch {instance = new ConfigurationFile();}
				}

				return instance;
			}
		}

		private static ConfigurationFile instance = null;


		/// <summary>
		/// Attempts to download a new configuration file from the corporate site.  Returns true if successful.
		/// </summary>
		public static bool LoadConfigurationFile()
		{
			bool ret = false;
			try
			{
				string tmp =IOServices.GetTempFileName();
				// The download lands in a temporary file first, so a failed download leaves the
				// local file as it was.
				using (WebClient wc = new WebClient())
				{
					try
					{
						wc.Proxy = LiveProjectProxy.Proxy;
						wc.DownloadFile("http://config.example/download/lp_config.xml", tmp);

						// The copy happens before parsing, so a download that fails to parse has
						// already overwritten the local file while the method still returns false.
						File.Copy(tmp, ConfigFilePath, true);

						// Load in newest config file
						using(TextReader tr = new StreamReader(ConfigFilePath))
						{
							string xml = tr.ReadToEnd();

							instance = DeserializeFromString(xml);
						}

						ret = true;
					}
					catch {}
				}

				// Runs after both success and a swallowed failure, so the temporary file is
				// removed in either case. Errors outside the inner try reach the outer catch and
				// are logged.
				IOServices.DeleteFileSafe(tmp);
			}
			catch(Exception ex)
			{
				Logging.Log(ex);
			}

			return ret;
		}

		protected static string ConfigFilePath = IOServices.UserAppDataPath + @"\lp_config.xml";

		#region Constructors

		/// <summary>
		/// Constructor loads in default values. Deserialized objects will be overwritten on top of these.
		/// </summary>
		public ConfigurationFile()
		{
			// The 7-day and 10-user figures repeat across several strings, and each occurrence
			// must change to alter the offer.
			CreateAccountWizardLabel1 = "Register for our Collaboration trial to start collaborating on your projects immediately." +
				Environment.NewLine + Environment.NewLine + "We offer a " + 7u.ToString() + " day trial period for " + 10u.ToString() + " users!" +
				Environment.NewLine + Environment.NewLine;

			SignupForTrialLink = "Sign up for our " + 7u.ToString() + "-day, fully functional Collaboration trial for " + 10u.ToString() + " users.";
			SignupForTrialDMP = "This is a local file. Suggestions can only be made to files registered on LiveProject server." +
				Environment.NewLine + Environment.NewLine + "To start collaborating, please sign up for collaboration trial account. The trial includes " + 
				10u.ToString() + " users" + Environment.NewLine + "and full functionality!" + 
				Environment.NewLine + Environment.NewLine + "If you already have an account, just login to continue.";

			LoginPromptText = "If you already have a LiveProject account, just click Login to continue." +
				Environment.NewLine + Environment.NewLine +
				"Otherwise you can sign up for a collaboration trial or continue to use our FREE viewer.";

			LoginPromptTrial = "Sign up for " + 7u.ToString() + "-day trial";
		}

		#endregion
		#region Serialization

		/// <summary>
		/// Serializes a ConfigurationFile.
		/// </summary>
		/// <returns>System.String</returns>
		public static string SerializeToString(ConfigurationFile config)
		{
			string xml = string.Empty;

			XmlSerializer ser = new XmlSerializer(typeof(ConfigurationFile));
			using (MemoryStream ms = new MemoryStream())
			{
				using (XmlTextWriter xtw = new XmlTextWriter(ms, System.Text.Encoding.UTF8))
				{
					ser.Serialize(xtw, config);
					xtw.Close();
					ms.Close();

					// GetBuffer returns the whole backing array, including unused capacity filled
					// with zero bytes, and the UTF-8 writer puts a byte-order mark before the XML.
					// The two trims below drop both.
					xml = System.Text.Encoding.UTF8.GetString(ms.GetBuffer());

					// Clean up the trailing nulls, Remove invalid beginning characters
					xml = xml.Substring(xml.IndexOf('<'));
					xml = xml.Substring(0, xml.LastIndexOf('>') + 1);
				}
			}

			return xml;
		}

		/// <summary>
		/// Deserializes a ConfigurationFile.
		/// </summary>
		/// <returns>DashBoard.ConfigurationFile</returns>
		public static ConfigurationFile DeserializeFromString(string xml)
		{
			// Remove invalid beginning characters
			xml = xml.Substring(xml.IndexOf('<'));
			// Together with the line above, this keeps only the span from the first '<' to the
			// last '>'. Text with no '<' makes Substring throw, and the Instance getter turns that
			// into defaults.
			xml = xml.Substring(0, xml.LastIndexOf('>') + 1);

			ConfigurationFile ret;

			XmlSerializer ser = new XmlSerializer(typeof(ConfigurationFile));
			using (StringReader sr = new StringReader(xml))
			{
				using (XmlTextReader xtr = new XmlTextReader(sr))
				{
					// With no resolver, external DTDs or entities referenced by the document are
					// not fetched during parsing.
					xtr.XmlResolver = null;
					ret = (ConfigurationFile)(ser.Deserialize(xtr));
					xtr.Close();
					sr.Close();
				}
			}

			return ret;
		}
        #endregion
	}
}
