namespace VALMEBEX.WebSync.Core
{
    /// <summary>
    /// A value stored under a key, held as JSON.
    /// </summary>
    public class Record
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the value as JSON.
        /// </summary>
        public string ValueJson { get; set; }
    }
}
