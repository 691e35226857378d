// Stand-in for WSE 3.0 (Microsoft.Web.Services3.WebServicesClientProtocol): a SOAP client proxy
// base that sends the client credential set with SetClientCredential as a WS-Security header
// (wsse:Security/wsse:UsernameToken) in every request once a policy is set, so the server can tell
// who is calling. Policy files are not read: any policy name sends the username token.
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3.Security.Tokens;

namespace Microsoft.Web.Services3
{
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private UsernameToken clientCredential;
        private string policyName;

        public void SetClientCredential<TSecurityToken>(TSecurityToken clientToken) where TSecurityToken : UsernameToken
        {
            clientCredential = clientToken;
        }

        public void SetPolicy(string policyName)
        {
            this.policyName = policyName;
        }

        /// <summary>
        /// Called when the request envelope is about to be written, after the proxy's own headers
        /// are collected, so a header added here is written with them.
        /// </summary>
        protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
        {
            if (clientCredential != null && policyName != null)
            {
                XmlDocument document = new XmlDocument();
                XmlElement security = document.CreateElement("wsse", "Security", UsernameToken.SecurityNamespace);
                security.AppendChild(clientCredential.GetXml(document));
                SoapUnknownHeader header = new SoapUnknownHeader();
                header.Element = security;
                message.Headers.Add(header);
            }
            return base.GetWriterForMessage(message, bufferSize);
        }
    }
}
