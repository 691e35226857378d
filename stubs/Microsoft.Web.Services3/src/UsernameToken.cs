// Stand-in for WSE 3.0 (Microsoft.Web.Services3.Security.Tokens.UsernameToken): a user name and
// password, written as a WS-Security UsernameToken element with the password in plain text.
using System.Xml;

namespace Microsoft.Web.Services3.Security.Tokens
{
    public enum PasswordOption
    {
        SendPlainText
    }

    public class UsernameToken
    {
        internal const string SecurityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string PasswordTextType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordText";

        public UsernameToken(string username, string password, PasswordOption passwordOption)
        {
            // passwordOption is not kept, so GetXml always writes the password as plain text; in
            // WSE 3.0 that holds only for SendPlainText.
            Username = username;
            Password = password;
        }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public XmlElement GetXml(XmlDocument document)
        {
            XmlElement token = document.CreateElement("wsse", "UsernameToken", SecurityNamespace);
            XmlElement username = document.CreateElement("wsse", "Username", SecurityNamespace);
            username.InnerText = Username;
            token.AppendChild(username);
            XmlElement password = document.CreateElement("wsse", "Password", SecurityNamespace);
            password.SetAttribute("Type", PasswordTextType);
            password.InnerText = Password;
            token.AppendChild(password);
            return token;
        }
    }
}
