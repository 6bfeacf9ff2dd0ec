/*
 * Calls the WebSync core library once per feature and prints each result to the console: JSON,
 * extension values, message meta and data, records and bound values, and publishing. Everything
 * runs in memory except the last step, which posts to the server whose URL is the only argument.
 */
using System;
using VALMEBEX.WebSync.Core;

namespace WebSyncCoreExample
{
    /// <summary>
    /// Uses each feature of the library once and prints what comes back. The argument is the URL of a
    /// publish server, such as the stand-in in stubs/PublishServer.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string json = JSON.Serialize(new[] { 1, 2, 3 });
            // The three-item array is serialized and read back, so the line ends with "3 items".
            Console.WriteLine("JSON: " + json + " -> " + JSON.Deserialize<int[]>(json).Length + " items");

            Extensions extensions = new Extensions().SetValue("answer", 42);
            Console.WriteLine("Extension value: " + extensions.GetValue<int>("answer"));
            int missing;
            Console.WriteLine("TryGetValue on a missing name: " + extensions.TryGetValue("missing", out missing));

            Publication message = new Publication();
            message.SetExtensionValue("tag", "example").SetMeta(new[] { "meta" });
            message.SetData("hello");
            Console.WriteLine("Extensible: " + message.GetExtensionValue<string>("tag") + ", meta " + message.GetMeta<string[]>()[0]);
            Console.WriteLine("Message data: " + message.GetData<string>());

            Record record = new Record { Key = "name" }.SetValue("Ada");
            Console.WriteLine("Record value: " + record.GetValue<string>());
            Console.WriteLine("Bound value: " + new Client(record).GetBoundValue<string>("name"));

            Publication publication = new Publisher(args[0]).Publish("/example", new[] { "hi", "there" });
            Console.WriteLine("Published to " + publication.Channel + ": " + string.Join(" ", publication.GetData<string[]>()));
        }
    }
}
