namespace VALMEBEX.WebSync.Core
{
    /// <summary>
    /// Base type for objects that carry extension values and meta as JSON.
    /// </summary>
    public class Extensible
    {
        private Extensions extensions = new Extensions();

        /// <summary>
        /// Gets or sets the meta as JSON.
        /// </summary>
        public string MetaJson { get; set; }

        /// <summary>
        /// Gets an extension value by name as JSON.
        /// </summary>
        /// <param name="name">The value name.</param>
        /// <returns>The JSON text, or null if no value is set under the name.</returns>
        public string GetExtensionValueJson(string name)
        {
            return extensions.GetValueJson(name);
        }

        /// <summary>
        /// Sets an extension value by name as JSON.
        /// </summary>
        /// <param name="name">The value name.</param>
        /// <param name="valueJson">The JSON text.</param>
        public void SetExtensionValueJson(string name, string valueJson)
        {
            extensions.SetValueJson(name, valueJson);
        }
    }
}
