using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Json;

namespace VALMEBEX.WebSync.Core
{
    /// <summary>
    /// <para>Methods used to encode and decode JSON.</para>
    /// <para>This is a helper class that can be used to assist with JSON serialization and deserialization.</para> 
    /// </summary>
    public class JSON
    {
        /// <summary>
        /// A helper method to assist with serializing an object to JSON. It can be used to easily serialize objects to JSON 
        /// values that can be passed to the publish and success methods. This method will not serialize non-standard data types.
        /// </summary>
        /// <remarks>
        /// <para>This is a helper method that can be used to assist with JSON serialization and deserialization. By default, WebSync uses an internal JSON serialization 
        /// provider that has some limitations.</para>
        /// <para>The following specific limitations exist:</para>
        /// <list type="bullet">
        ///     <listheader>
        ///         <term>Limitation</term>
        ///         <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///         <term>Limited Data Support</term>
        ///         <description>WebSync's built-in JSON serialization provider can only serialize basic dynamic data.</description>
        ///     </item>
        /// </list>
        /// <para>Pluggable JSON Providers</para>
        /// <para>WebSync is built with a pluggable JSON serialization system that enables more advanced serialization providers be used. The built-in JSON serialization 
        /// libraries (DataContractJsonSerializer) has some limitations that we hoped could be avoided by allowing developer to use any advanced JSON serialization component 
        /// for the entire WebSync framework.</para>
        /// <para>Currently, a number of advanced JSON providers exist to plug in to WebSync. The following are some instructions for accessing the Javascript and C#
        /// libraries that can be used to do this:</para>
        /// <list type="bullet">
        ///     <listheader>
        ///         <term>Type</term>
        ///         <description>Instructions</description>
        ///     </listheader>
        ///     <item>
        ///         <term>Javascript</term>
        ///         <description>It is conventional to add the new JSON serialization provider to the websync.conf and replace WebSync.Core\JSON.js</description>
        ///     </item>
        ///     <item>
        ///         <term>C#</term>
        ///         <description>It is conventional to add the new JSON serialization provider to the WebSync.Core.Json project and replace WebSync.Core\JSON.cs</description>
        ///     </item>
        /// </list>
        ///
        /// <para><strong>Other JSON Serialization Providers:</strong></para>
        ///<list type="bullet">
        ///     <listheader>
        ///         <term>Name</term>
        ///         <description>Website</description>
        ///     </listheader>
        ///     <item>
        ///         <term>Json.NET</term>
        ///     </item>
        ///     <item>
        ///         <term>ServiceStack</term>
        ///         <description><a href="http://www.servicestack.net/servicestack/">http://www.servicestack.net/servicestack/</a></description>
        ///     </item>
        /// </list>
        /// </remarks>
        /// <param name="o">The object to be serialized.</param>
        /// <returns>The JSON string.</returns>
        public static string Serialize(object o)
        {
            // Each call builds its own stream and serializer. Nothing is shared between calls, so
            // concurrent calls do not interfere with each other.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The contract comes from the runtime type of o, so a subclass passed as object is
                // written with its own members. A null o throws NullReferenceException here before
                // anything is written.
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(o.GetType());
                serializer.WriteObject(memoryStream, o);
                // ToArray copies only the written bytes. The underlying buffer can be larger than
                // the content and would add trailing zero bytes to the text.
                byte[] json = memoryStream.ToArray();
                // The serializer writes UTF-8 by default, so decoding with UTF-8 gives back the
                // same text.
                return Encoding.UTF8.GetString(json, 0, json.Length);
            }
        }


        /// <summary>
        /// <para>A helper method to assist with serializing an object to JSON. It can be used to easily serialize objects to JSON 
        /// values that can be passed to the publish and success methods. This method will not serialize non-standard data types.</para>
        /// <para>This method is almost the same as the <see cref="JSON.Serialize(object)">Serialize</see> method except it operates across a concrete type instead of a dynamic type. 
        /// It also helps at compile-time where a type might not be found for a specific instance.</para>
        /// </summary>
        /// <typeparam name="T">The concrete type of the object to be serialized.</typeparam>
        /// <param name="item">The item to be serialized.</param>
        /// <returns>The JSON string.</returns>
        public static string Serialize<T>(T item)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Unlike the object overload, the contract comes from typeof(T). If T is inferred
                // as a base type of the instance, the base contract is used.
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                serializer.WriteObject(memoryStream, item);
                byte[] json = memoryStream.ToArray();
                return Encoding.UTF8.GetString(json, 0, json.Length);
            }
        }


        /// <summary>
        /// <para>A helper method to assist with deserializing a string to an object. It can be used to easily deserialize JSON 
        /// that has been received into primitive collections and objects. This method will not deserialize non-standard data types.</para>
        /// <para>See the notes in <see cref="JSON.Serialize(object)">JSON.Serialize(object)</see> for more information.</para>
        /// </summary>
        /// <typeparam name="T">The concrete type of the object to be serialized.</typeparam>
        /// <param name="json">The JSON string.</param>
        /// <returns>The deserialized object.</returns>
        public static T Deserialize<T>(string json)
        {
            // A null json throws ArgumentNullException from GetBytes. The text is encoded as UTF-8
            // because ReadObject reads UTF-8 by default.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                // When the text does not match T, ReadObject throws SerializationException. The
                // TryGet helpers depend on that exception escaping from here.
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
