/*
 * Tests the WebSync core helpers: JSON text, named extension values, metadata, message and args
 * data, records, client bound values, and a publish round trip over HTTP. The Try readers return
 * false, instead of throwing, when a key is missing or the stored JSON does not fit the requested
 * type. The publish test starts a local listener on a free loopback port and stops it in a finally
 * block. It then expects the next publish to fail.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using VALMEBEX.WebSync.Core;
using Xunit;
using Record = VALMEBEX.WebSync.Core.Record;

namespace Tests
{
    public class WebSyncCoreTests
    {
        /// <summary>
        /// Public settable properties make this a plain data object for the JSON round trips.
        /// </summary>
        public class Point
        {
            public int X { get; set; }
            public string Label { get; set; }
        }

        [Fact]
        public void JsonRoundTripsADataObject()
        {
            string json = JSON.Serialize(new Point { X = 3, Label = "a" });
            // Serializing through object must give the same text as the typed call.
            Assert.Equal(json, JSON.Serialize((object)new Point { X = 3, Label = "a" }));
            Point point = JSON.Deserialize<Point>(json);
            Assert.Equal(3, point.X);
            Assert.Equal("a", point.Label);
        }

        [Fact]
        public void JsonThrowsOnMalformedText()
        {
            Assert.Throws<SerializationException>(() => JSON.Deserialize<Point>("{not json"));
        }

        [Fact]
        public void ExtensionsKeepTypedValuesByName()
        {
            // SetValue returns the same Extensions, so calls chain.
            Extensions extensions = new Extensions().SetValue("a", 1).SetValue("b", "two");
            Assert.Equal(1, extensions.GetValue<int>("a"));
            string b;
            Assert.True(extensions.TryGetValue("b", out b));
            Assert.Equal("two", b);
        }

        [Fact]
        public void TryGetFailsOnMissingOrMalformedJson()
        {
            int value;
            Assert.False(new Extensions().TryGetValue("missing", out value));
            Extensions malformed = new Extensions();
            // Storing malformed JSON does not throw; the failure only shows on reading.
            malformed.SetValueJson("bad", "{oops");
            Assert.False(malformed.TryGetValue("bad", out value));
            // A stored string such as "abc" cannot be read as an int, and the out value is left at
            // 0.
            Assert.False(new Extensions().SetValue("text", "abc").TryGetValue("text", out value));
            Assert.Equal(0, value);
        }

        [Fact]
        public void ExtensibleKeepsExtensionValuesAndMeta()
        {
            Extensible extensible = new Extensible().SetExtensionValue("n", 5).SetMeta(new Point { X = 7 });
            Assert.Equal(5, extensible.GetExtensionValue<int>("n"));
            int n;
            Assert.True(extensible.TryGetExtensionValue("n", out n));
            Assert.False(extensible.TryGetExtensionValue("other", out n));
            Point meta;
            Assert.True(extensible.TryGetMeta(out meta));
            Assert.Equal(7, meta.X);
            Assert.Equal(7, extensible.GetMeta<Point>().X);
            Assert.False(new Extensible().TryGetMeta(out meta));
        }

        [Fact]
        public void MessagesAndArgsCarryTypedData()
        {
            string text;
            Assert.Equal("m", new BaseMessage().SetData("m").GetData<string>());
            Assert.True(new PublishArgs().SetData("p").TryGetData(out text));
            Assert.Equal("p", text);
            Assert.Equal("s", new PublishSuccessArgs().SetData("s").GetData<string>());
            Assert.Equal("r", new ReceiveArgs().SetData("r").GetData<string>());
            // Unquoted text is not valid JSON, so reading it as a string fails.
            Assert.False(new ReceiveArgs { DataJson = "hi" }.TryGetData(out text));
        }

        [Fact]
        public void RecordKeepsATypedValue()
        {
            Record record = new Record { Key = "k" }.SetValue(new Point { X = 9 });
            Assert.Equal(9, record.GetValue<Point>().X);
            int wrong;
            // A stored Point cannot be read back as an int.
            Assert.False(record.TryGetValue(out wrong));
        }

        [Fact]
        public void ClientsAnswerTheirBoundValues()
        {
            Record record = new Record { Key = "name" }.SetValue("Ada");
            Assert.Equal("Ada", new Client(record).GetBoundValue<string>("name"));
            string value;
            Assert.True(new SubscribedClient(record).TryGetBoundValue("name", out value));
            Assert.Equal("Ada", value);
            Assert.False(new PublishingClient(record).TryGetBoundValue("other", out value));
            // A client with no record throws on lookup instead of returning a default.
            Assert.Throws<ArgumentNullException>(() => new Client().GetBoundValue<string>("name"));
        }

        [Fact]
        public void PublishReturnsThePublicationTheServerAnswers()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            HttpListener server = PublishServer.PublishServer.Start(url);
            try
            {
                // The server echoes the publication, so channel and data come back as sent.
                Publication publication = new Publisher(url).Publish("/chat", new Point { X = 4, Label = "b" });
                Assert.Equal("/chat", publication.Channel);
                Assert.Equal("b", publication.GetData<Point>().Label);
            }
            finally
            {
                server.Stop();
            }
            // After Stop nothing listens on the port, so Publish surfaces a WebException.
            Assert.Throws<WebException>(() => new Publisher(url).Publish("/chat", 1));
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose an unused port. The listener is stopped right away
        /// so the HttpListener can take that port.
        /// </summary>
        internal static int FreePort()
        {
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
