namespace VALMEBEX.WebSync.Core
{
    /// <summary>
    /// Base type for messages that carry data as JSON.
    /// </summary>
    public class BaseMessage : Extensible
    {
        /// <summary>
        /// Gets or sets the data as JSON.
        /// </summary>
        public string DataJson { get; set; }
    }

    /// <summary>
    /// A message published to a channel.
    /// </summary>
    public class Publication : BaseMessage
    {
        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        public string Channel { get; set; }
    }
}
