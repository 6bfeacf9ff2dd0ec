// Stand-in for the real publish server, which can't be had here: it listens on the URL given as
// its argument and answers each publication posted to it with that publication as it arrived.
using System;
using System.Net;
using System.Threading;

namespace PublishServer
{
    public static class PublishServer
    {
        public static void Main(string[] args)
        {
            Start(args[0]);
            Console.WriteLine("Publish server stand-in listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts listening on the URL (a prefix ending in '/') and answers on a background thread.
        /// </summary>
        public static HttpListener Start(string url)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    using (HttpListenerResponse response = context.Response)
                    {
                        response.ContentType = "application/json; charset=utf-8";
                        context.Request.InputStream.CopyTo(response.OutputStream);
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}
