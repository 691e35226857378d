using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ObraRo;

namespace DashBoard
{
    /// <summary>
    /// Mail templates and the mails made from them. A template's To, subject and body hold fields
    /// such as [T:Task Name] or [R:Email Address]: a prefix naming the kind of object (T: tasks,
    /// R: resources, P: projects, see IMailTemplateObject.GetPropertyPrefix) and a column name.
    /// A mail session gathers objects with BuildMail; GenerateMail fills the first template with
    /// them and opens it in the user's mail program through a mailto: link.
    /// </summary>
    public class MailOrganizer
    {
        /// <summary>
        /// A mail template; the first of the list is the one new mails are made from.
        /// </summary>
        [Serializable]
        public class MailTemplate
        {
            public string Name = string.Empty;
            public string To = string.Empty;
            public string Subject = string.Empty;
            public string Body = string.Empty;

            public override string ToString()
            {
                return Name;
            }
        }

        private enum StoreEnumerations { TEMPLATE, ENDLIST = 1000 }

        private static Regex FieldPattern = new Regex(@"\[([A-Za-z]+:[^\]]+)\]");

        private static List<MailTemplate> templates = new List<MailTemplate>();

        /// <summary>
        /// The objects of the current session by prefix, and the prefixes whose objects are
        /// listed one per body line.
        /// </summary>
        private Dictionary<string, List<IMailTemplateObject>> sessionObjects = new Dictionary<string, List<IMailTemplateObject>>();
        private List<string> listedPrefixes = new List<string>();

        public static List<MailTemplate> Templates
        {
            get { return templates; }
        }

        /// <summary>
        /// Replaces the templates by the built-in one.
        /// </summary>
        public static void AddAllDefaults()
        {
            templates.Clear();
            MailTemplate template = new MailTemplate();
            template.Name = "Task list";
            template.To = "[R:Email Address]";
            template.Subject = "[P:Title]: your tasks";
            template.Body = "Hello [R:Resource Name]," + Environment.NewLine + Environment.NewLine +
                "Please have a look at these tasks:" + Environment.NewLine +
                "[T:Task Name]: [T:Start] - [T:Finish], [T:% Complete] complete" + Environment.NewLine + Environment.NewLine +
                "Thank you.";
            templates.Add(template);
        }

        #region Stores and Restores

        public void Store(ArrayList AL)
        {
            AL.Add(GetType().ToString());
            foreach (MailTemplate template in templates)
            {
                AL.Add(StoreEnumerations.TEMPLATE);
                AL.Add(template.Name);
                AL.Add(template.To);
                AL.Add(template.Subject);
                AL.Add(template.Body);
            }
            AL.Add(StoreEnumerations.ENDLIST);
        }

        /// <summary>
        /// Takes the stored templates; a list of another type is left alone. With no stored
        /// template the built-in one is used.
        /// </summary>
        public void Restore(ArrayList AL)
        {
            int i = 0;
            if (AL.Count == 0 || AL[i++].ToString() != GetType().ToString())
                return;
            List<MailTemplate> restored = new List<MailTemplate>();
            while (i < AL.Count && (int)AL[i++] == (int)StoreEnumerations.TEMPLATE)
            {
                MailTemplate template = new MailTemplate();
                template.Name = (string)AL[i++];
                template.To = (string)AL[i++];
                template.Subject = (string)AL[i++];
                template.Body = (string)AL[i++];
                restored.Add(template);
            }
            templates.Clear();
            templates.AddRange(restored);
            if (templates.Count == 0)
                AddAllDefaults();
        }

        #endregion

        /// <summary>
        /// Lets the user edit the templates.
        /// </summary>
        public void Setup()
        {
            if (templates.Count == 0)
                AddAllDefaults();
            using (MailTemplateSetupDialog dlg = new MailTemplateSetupDialog(templates))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    templates.Clear();
                    templates.AddRange(dlg.Templates);
                    if (DashboardController.Instance != null)
                        DashboardController.Instance.StoreMailOrganizer();
                }
            }
        }

        public void StartNewMailSession()
        {
            sessionObjects.Clear();
            listedPrefixes.Clear();
            if (templates.Count == 0)
                AddAllDefaults();
        }

        /// <summary>
        /// Adds objects of prototype's kind to the mail. With listEachItem the body lines that
        /// hold their fields are repeated once per object; otherwise a field gets the values of
        /// all objects, separated by commas.
        /// </summary>
        public void BuildMail(IMailTemplateObject prototype, List<IMailTemplateObject> objects, bool listEachItem)
        {
            string prefix = prototype.GetPropertyPrefix();
            if (prefix == null || objects == null)
                return;
            if (!sessionObjects.ContainsKey(prefix))
                sessionObjects[prefix] = new List<IMailTemplateObject>();
            sessionObjects[prefix].AddRange(objects);
            if (listEachItem && !listedPrefixes.Contains(prefix))
                listedPrefixes.Add(prefix);
        }

        /// <summary>
        /// Fills the first template with the session's objects and opens the mail in the mail
        /// program. Returns the mailto: link.
        /// </summary>
        public string GenerateMail()
        {
            MailTemplate template = templates[0];
            string to = FillText(template.To);
            List<string> addresses = new List<string>();
            foreach (string address in to.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (address.Trim().Length > 0 && !addresses.Contains(address.Trim()))
                    addresses.Add(Uri.EscapeDataString(address.Trim()).Replace("%40", "@"));
            }
            string subject = Uri.EscapeDataString(FillText(template.Subject));
            string body = Uri.EscapeDataString(FillBody(template.Body));
            string email = string.Join(",", addresses.ToArray());
            try
            {
                CommonFunctions.SendMail(email, subject, body);
            }
            catch (Exception e)
            {
                Logging.Log(e);
            }
            return "mailto:" + email + "?subject=" + subject + "&body=" + body;
        }

        /// <summary>
        /// A body line with fields of a listed kind appears once per object of that kind, and
        /// not at all when there is none. Lines end in CR LF, as mailto: links want.
        /// </summary>
        private string FillBody(string body)
        {
            StringBuilder sb = new StringBuilder();
            string[] lines = body.Replace("\r\n", "\n").Split('\n');
            for (int l = 0; l < lines.Length; l++)
            {
                string listed = null;
                foreach (Match m in FieldPattern.Matches(lines[l]))
                {
                    string prefix = GetPrefix(m.Groups[1].Value);
                    if (listedPrefixes.Contains(prefix))
                    {
                        listed = prefix;
                        break;
                    }
                }
                if (listed == null)
                {
                    sb.Append(FillText(lines[l]));
                    sb.Append("\r\n");
                    continue;
                }
                foreach (IMailTemplateObject item in sessionObjects[listed])
                {
                    sb.Append(FillText(lines[l], item));
                    sb.Append("\r\n");
                }
            }
            return sb.ToString().TrimEnd();
        }

        private string FillText(string text)
        {
            return FillText(text, null);
        }

        /// <summary>
        /// Replaces each field by its value: the given item's for its kind, otherwise the values
        /// of all session objects of the field's kind. A field of a kind the mail has no objects
        /// of, or that the objects don't have, becomes empty.
        /// </summary>
        private string FillText(string text, IMailTemplateObject item)
        {
            return FieldPattern.Replace(text, delegate(Match m)
            {
                string field = m.Groups[1].Value;
                string prefix = GetPrefix(field);
                if (item != null && item.GetPropertyPrefix() == prefix)
                    return GetValue(item, field);
                List<IMailTemplateObject> objects;
                if (!sessionObjects.TryGetValue(prefix, out objects))
                    return string.Empty;
                List<string> values = new List<string>();
                foreach (IMailTemplateObject o in objects)
                {
                    string value = GetValue(o, field);
                    if (value.Length > 0 && !values.Contains(value))
                        values.Add(value);
                }
                return string.Join(", ", values.ToArray());
            });
        }

        private static string GetValue(IMailTemplateObject item, string field)
        {
            List<string> properties = item.GetProperties();
            if (properties == null || !properties.Contains(field))
                return string.Empty;
            return item.GetValue(field) ?? string.Empty;
        }

        private static string GetPrefix(string field)
        {
            return field.Substring(0, field.IndexOf(':') + 1);
        }
    }
}
