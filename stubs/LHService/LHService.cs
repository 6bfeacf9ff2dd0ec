// Stand-in for the LiveHelp account service (the SOAP service at the address in ServiceConsumer.cs),
// which can't be had here. It listens on http://*:PORT/ (the port is its argument), so LiveHelp's
// requests reach it through http_proxy. GET ?WSDL answers the WSDL that ServiceDescriptionReflector
// writes for LHService; POST answers a SOAP call by invoking the method with the envelope's arguments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Xml.Linq;

namespace LHService
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class LHService : WebService
    {
        // Each account it made, by temporary id, with its permanent id once it has one.
        private static readonly Dictionary<string, string> accounts = new Dictionary<string, string>();

        /// <summary>
        /// Makes a new account, remembered as temporary, and returns its id.
        /// </summary>
        [WebMethod]
        public string CreateTempAccount(string UserName, string UserPass, string AccessKey, string SRCKey)
        {
            lock (accounts)
            {
                string accountId = "T" + (accounts.Count + 1);
                accounts.Add(accountId, null);
                return accountId;
            }
        }

        /// <summary>
        /// Answers the permanent id of an account it made (an account becomes permanent when it
        /// is first checked), and an empty string for any other id.
        /// </summary>
        [WebMethod]
        public string CheckIsPermanentAccount(string AccountId)
        {
            lock (accounts)
            {
                string permanentId;
                if (AccountId == null || !accounts.TryGetValue(AccountId, out permanentId))
                {
                    return string.Empty;
                }
                return accounts[AccountId] = permanentId ?? Guid.NewGuid().ToString("N");
            }
        }

        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("LHService stand-in listening on port " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening on the port and answers on a background thread.
        /// </summary>
        public static HttpListener Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    using (HttpListenerResponse response = context.Response)
                    {
                        response.ContentType = "text/xml; charset=utf-8";
                        if (context.Request.HttpMethod == "POST")
                        {
                            Answer(XDocument.Load(context.Request.InputStream)).Save(response.OutputStream);
                        }
                        else
                        {
                            ServiceDescriptionReflector reflector = new ServiceDescriptionReflector();
                            reflector.Reflect(typeof(LHService), context.Request.Url.GetLeftPart(UriPartial.Path));
                            reflector.ServiceDescriptions[0].Write(response.OutputStream);
                        }
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static XDocument Answer(XDocument request)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XElement call = request.Root.Element(soap + "Body").Elements().First();
            MethodInfo method = typeof(LHService).GetMethod(call.Name.LocalName);
            object[] args = method.GetParameters().Select(p => (object)(string)call.Element(call.Name.Namespace + p.Name)).ToArray();
            object result = method.Invoke(new LHService(), args);
            return new XDocument(new XElement(soap + "Envelope", new XElement(soap + "Body",
                new XElement(call.Name + "Response", new XElement(call.Name.Namespace + (call.Name.LocalName + "Result"), result)))));
        }
    }
}
