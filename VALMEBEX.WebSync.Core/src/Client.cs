using System.Collections.Generic;

namespace VALMEBEX.WebSync.Core
{
    /// <summary>
    /// A client with the records bound to it.
    /// </summary>
    public class Client
    {
        private Dictionary<string, Record> boundRecords = new Dictionary<string, Record>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Client"/> class with its bound records.
        /// </summary>
        /// <param name="boundRecords">The bound records, held by their keys.</param>
        public Client(params Record[] boundRecords)
        {
            foreach (Record record in boundRecords)
            {
                this.boundRecords[record.Key] = record;
            }
        }

        /// <summary>
        /// Gets a bound value as JSON.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The bound record's value as JSON, or null if no record is bound under the key.</returns>
        public string GetBoundValueJson(string key)
        {
            Record record;
            return boundRecords.TryGetValue(key, out record) ? record.ValueJson : null;
        }
    }

    /// <summary>
    /// A client subscribed to a channel, with the records bound to it.
    /// </summary>
    public class SubscribedClient : Client
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubscribedClient"/> class with its bound records.
        /// </summary>
        /// <param name="boundRecords">The bound records, held by their keys.</param>
        public SubscribedClient(params Record[] boundRecords)
            : base(boundRecords)
        {
        }
    }

    /// <summary>
    /// A client that published a message, with the records bound to it.
    /// </summary>
    public class PublishingClient : Client
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublishingClient"/> class with its bound records.
        /// </summary>
        /// <param name="boundRecords">The bound records, held by their keys.</param>
        public PublishingClient(params Record[] boundRecords)
            : base(boundRecords)
        {
        }
    }
}
