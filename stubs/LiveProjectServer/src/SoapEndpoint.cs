// Stand-in for the LiveProject collaboration server's web service endpoint: answers SOAP 1.1
// document/literal wrapped requests over HTTP. The operation is the Body's first element; its
// child elements are the parameters, named as in the program's proxy. The caller is the user
// named in the request's wsse:Security/UsernameToken header. The answer is <op>Response holding
// <op>Result and the out and ref parameters, or a SOAP fault.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace LiveProjectServerStandIn
{
    public class SoapEndpoint
    {
        public const string ServiceNamespace = "http://liveprojectserver.net/";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SecurityNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

        private readonly LiveProjectService service;
        private readonly Dictionary<string, XmlSerializer> serializers = new Dictionary<string, XmlSerializer>();

        public SoapEndpoint(LiveProjectService service)
        {
            this.service = service;
        }

        public void Handle(HttpListenerContext context)
        {
            string reply;
            int status = 200;
            try
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                reply = Answer(request);
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("fault: " + inner.Message);
                status = 500;
                reply = Fault(inner.Message);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }

        public string Answer(XmlDocument request)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SoapNamespace);
            ns.AddNamespace("wsse", SecurityNamespace);
            XmlElement operation = null;
            foreach (XmlNode node in request.SelectSingleNode("/soap:Envelope/soap:Body", ns).ChildNodes)
            {
                if (node is XmlElement) { operation = (XmlElement)node; break; }
            }
            if (operation == null)
                throw new InvalidOperationException("The request names no operation.");
            XmlNode userNode = request.SelectSingleNode("//wsse:UsernameToken/wsse:Username", ns);
            XmlNode passwordNode = request.SelectSingleNode("//wsse:UsernameToken/wsse:Password", ns);

            MethodInfo method = typeof(LiveProjectService).GetMethod(operation.LocalName);
            if (method == null || operation.NamespaceURI != ServiceNamespace)
                throw new InvalidOperationException("Operation " + operation.LocalName + " is not offered by this server.");

            ParameterInfo[] parameters = method.GetParameters();
            object[] args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = ElementType(parameters[i]);
                args[i] = type.IsValueType ? Activator.CreateInstance(type) : null;
                if (parameters[i].IsOut) continue;
                foreach (XmlNode node in operation.ChildNodes)
                {
                    if (node is XmlElement && node.LocalName == parameters[i].Name)
                    {
                        args[i] = Serializer(type, parameters[i].Name).Deserialize(new XmlNodeReader(node));
                        break;
                    }
                }
            }

            object result;
            lock (service)
            {
                service.Caller = service.Authenticate(userNode == null ? null : userNode.InnerText, passwordNode == null ? null : passwordNode.InnerText);
                result = method.Invoke(service, args);
            }
            Console.WriteLine(operation.LocalName + " (" + (userNode == null ? "anonymous" : userNode.InnerText) + ")");

            StringBuilder text = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(text, settings))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteStartElement("Body", SoapNamespace);
                writer.WriteStartElement(operation.LocalName + "Response", ServiceNamespace);
                Write(writer, method.ReturnType, operation.LocalName + "Result", result);
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (parameters[i].ParameterType.IsByRef)
                        Write(writer, ElementType(parameters[i]), parameters[i].Name, args[i]);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        private static Type ElementType(ParameterInfo parameter)
        {
            return parameter.ParameterType.IsByRef ? parameter.ParameterType.GetElementType() : parameter.ParameterType;
        }

        /// <summary>Null values are left out; the proxy then reads null.</summary>
        private void Write(XmlWriter writer, Type type, string name, object value)
        {
            if (value == null || type == typeof(void)) return;
            XmlSerializerNamespaces none = new XmlSerializerNamespaces();
            none.Add(string.Empty, ServiceNamespace);
            Serializer(type, name).Serialize(writer, value, none);
        }

        private XmlSerializer Serializer(Type type, string name)
        {
            string key = type.FullName + "/" + name;
            XmlSerializer serializer;
            if (!serializers.TryGetValue(key, out serializer))
            {
                XmlRootAttribute root = new XmlRootAttribute(name);
                root.Namespace = ServiceNamespace;
                serializer = new XmlSerializer(type, root);
                serializers[key] = serializer;
            }
            return serializer;
        }

        private static string Fault(string message)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body><soap:Fault>"
                + "<faultcode>soap:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(message) + "</faultstring>"
                + "</soap:Fault></soap:Body></soap:Envelope>";
        }
    }
}
