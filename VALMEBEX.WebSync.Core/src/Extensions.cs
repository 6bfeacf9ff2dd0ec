using System.Collections.Generic;

namespace VALMEBEX.WebSync.Core
{
    /// <summary>
    /// Extension values by name, each held as JSON text.
    /// </summary>
    public class Extensions
    {
        private Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// Gets an extension value by name as JSON.
        /// </summary>
        /// <param name="name">The value name.</param>
        /// <returns>The JSON text, or null if no value is set under the name.</returns>
        public string GetValueJson(string name)
        {
            string valueJson;
            values.TryGetValue(name, out valueJson);
            return valueJson;
        }

        /// <summary>
        /// Sets an extension value by name as JSON.
        /// </summary>
        /// <param name="name">The value name.</param>
        /// <param name="valueJson">The JSON text.</param>
        public void SetValueJson(string name, string valueJson)
        {
            values[name] = valueJson;
        }
    }
}
