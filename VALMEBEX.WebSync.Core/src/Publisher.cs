using System.Net;
using System.Text;

namespace VALMEBEX.WebSync.Core
{
    /// <summary>
    /// Publishes to channels through the server at a request URL.
    /// </summary>
    public class Publisher
    {
        private string requestUrl;

        /// <summary>
        /// Initializes a new instance of the <see cref="Publisher"/> class.
        /// </summary>
        /// <param name="requestUrl">The server's request URL.</param>
        public Publisher(string requestUrl)
        {
            this.requestUrl = requestUrl;
        }

        /// <summary>
        /// Publishes data to a channel. An HTTP failure is thrown to the caller as a WebException.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="dataJson">The data as JSON.</param>
        /// <returns>The publication that the server answers.</returns>
        public Publication Publish(string channel, string dataJson)
        {
            Publication publication = new Publication { Channel = channel, DataJson = dataJson };
            using (WebClient webClient = new WebClient())
            {
                webClient.Encoding = Encoding.UTF8;
                webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                return JSON.Deserialize<Publication>(webClient.UploadString(requestUrl, JSON.Serialize(publication)));
            }
        }
    }
}
