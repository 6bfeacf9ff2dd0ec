// Stand-in for the LiveHelp account service (the SOAP service at the address in ServiceConsumer.cs),
// which can't be had here. It listens on 127.0.0.1:PORT (the port is its argument) as the proxy
// that http_proxy names, so LiveHelp's HTTPS requests reach it as a CONNECT and then TLS, under the
// certificate services.example.pfx, which it adds to the current user's trusted roots. GET ?WSDL
// answers the WSDL that ServiceDescriptionReflector writes for LHService; POST answers a SOAP call
// by invoking the method with the envelope's arguments.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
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
        /// Starts listening on the port and answers on background threads: each tunnel ends TLS
        /// and hands the HTTP inside to a listener on a free port of its own.
        /// </summary>
        public static TcpListener Start(int port)
        {
            X509Certificate2 certificate;
            using (Stream pfx = typeof(LHService).Assembly.GetManifestResourceStream("LHService.services.example.pfx"))
            using (MemoryStream bytes = new MemoryStream())
            {
                pfx.CopyTo(bytes);
                certificate = new X509Certificate2(bytes.ToArray(), "");
            }
            Trust(certificate);

            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int innerPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + innerPort + "/");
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
                            reflector.Reflect(typeof(LHService), "https://" + context.Request.Url.Host + context.Request.Url.AbsolutePath);
                            reflector.ServiceDescriptions[0].Write(response.OutputStream);
                        }
                    }
                }
            }) { IsBackground = true }.Start();

            TcpListener proxy = new TcpListener(IPAddress.Loopback, port);
            proxy.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = proxy.AcceptTcpClient();
                        new Thread(() => Tunnel(client, certificate, innerPort)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException)
                {
                    // The listener stopped.
                }
            }) { IsBackground = true }.Start();
            return proxy;
        }

        /// <summary>
        /// Adds the certificate to the current user's trusted roots in Mono's store (under
        /// XDG_CONFIG_HOME, else ~/.config), as a real service's certificate is trusted through
        /// its authority.
        /// </summary>
        private static void Trust(X509Certificate2 certificate)
        {
            string pem = Path.GetTempFileName();
            File.WriteAllText(pem, "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(certificate.RawData, Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n");
            Process.Start("cert-sync", "--quiet --user " + pem).WaitForExit();
            File.Delete(pem);
        }

        /// <summary>
        /// Answers a CONNECT with an open tunnel, ends TLS in it, and passes the HTTP inside on to
        /// the listener and its answers back. A connection that breaks ends its tunnel.
        /// </summary>
        private static void Tunnel(TcpClient client, X509Certificate2 certificate, int innerPort)
        {
            try
            {
                using (client)
                using (TcpClient inner = new TcpClient("127.0.0.1", innerPort))
                {
                    NetworkStream stream = client.GetStream();
                    // The CONNECT request's head ends at an empty line.
                    StreamReader head = new StreamReader(stream, Encoding.ASCII);
                    while (!string.IsNullOrEmpty(head.ReadLine()))
                    {
                    }
                    byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                    stream.Write(established, 0, established.Length);
                    using (SslStream tls = new SslStream(stream))
                    {
                        tls.AuthenticateAsServer(certificate);
                        NetworkStream plain = inner.GetStream();
                        // When the caller is done, the listener is told, and it closes its side.
                        tls.CopyToAsync(plain).ContinueWith(copied => inner.Client.Shutdown(SocketShutdown.Send));
                        plain.CopyTo(tls);
                    }
                }
            }
            catch (Exception)
            {
            }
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
