namespace VALMEBEX.WebSync.Core
{
    /// <summary>
    /// Arguments for a publish, with the data as JSON.
    /// </summary>
    public class PublishArgs
    {
        /// <summary>
        /// Gets or sets the data as JSON.
        /// </summary>
        public string DataJson { get; set; }
    }

    /// <summary>
    /// Arguments for a successful publish, with the data as JSON.
    /// </summary>
    public class PublishSuccessArgs
    {
        /// <summary>
        /// Gets or sets the data as JSON.
        /// </summary>
        public string DataJson { get; set; }
    }

    /// <summary>
    /// Arguments for a received message, with the data as JSON.
    /// </summary>
    public class ReceiveArgs
    {
        /// <summary>
        /// Gets or sets the data as JSON.
        /// </summary>
        public string DataJson { get; set; }
    }
}
