using System;
using System.Runtime.Serialization.Json;

namespace VALMEBEX.WebSync.Core
{
    /// <summary>
    /// Methods used to make working with JSON easier.
    /// </summary>
    public static class JsonExtensions
    {
        #region Extensions

        /// <summary>
        /// Gets an extension value by name as JSON.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="name">The value name.</param>
        /// <param name="extensions">The extensions.</param>
        /// <returns>An extension value.</returns>
        public static T GetValue<T>(this Extensions extensions, string name)
        {
            // Nothing is cached or checked here. A missing, malformed or mistyped value comes out
            // as whatever exception the lookup or the serializer throws, and TryGetValue relies on
            // that.
            return JSON.Deserialize<T>(extensions.GetValueJson(name));
        }

        /// <summary>
        /// Tries to get an extension value by name as JSON.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="extensions">The extensions.</param>
        /// <param name="name">The value name.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool TryGetValue<T>(this Extensions extensions, string name, out T value)
        {
            // Every exception is caught, including a null receiver, a null stored string,
            // malformed text and JSON that does not fit T. A false result does not say which of
            // these happened.
            try
            {
                value = extensions.GetValue<T>(name);
                return true;
            }
            catch (Exception)
            {
                // The out parameter must be assigned on every path. Callers get null for reference
                // types and zero for value types, which can look like a real stored value, so
                // check the return value first.
                value = default(T);
                return false;
            }
        }

        /// <summary>
        /// Sets an extension value by name as JSON.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="name">The value name.</param>
        /// <param name="value">The value.</param>
        /// <param name="extensions">The extensions.</param>
        /// <returns>The extensions for chaining.</returns>
        public static Extensions SetValue<T>(this Extensions extensions, string name, T value)
        {
            // T is inferred here, so the generic JSON.Serialize overload is chosen and the
            // contract comes from T, not from the runtime type of value. A subtype that is not a
            // known type of T is rejected by the serializer.
            extensions.SetValueJson(name, JSON.Serialize(value));
            // Returns the same instance so calls can be chained, e.g. extensions.SetValue("a",
            // 1).SetValue("b", 2).
            return extensions;
        }

        #endregion

        #region Extensible

        /// <summary>
        /// Gets an extension value by name as JSON.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="name">The value name.</param>
        /// <param name="extensible">The extensible.</param>
        /// <returns>An extension value.</returns>
        public static T GetExtensionValue<T>(this Extensible extensible, string name)
        {
            // Same failure rules as the Extensions getter: any problem reading or parsing the
            // value is thrown to the caller.
            return JSON.Deserialize<T>(extensible.GetExtensionValueJson(name));
        }

        /// <summary>
        /// Tries to get an extension value by name as JSON.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="extensible">The extensions.</param>
        /// <param name="name">The value name.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool TryGetExtensionValue<T>(this Extensible extensible, string name, out T value)
        {
            // Catching Exception rather than only serialization errors is what turns a null
            // receiver or a null stored string into false instead of an exception.
            try
            {
                value = extensible.GetExtensionValue<T>(name);
                return true;
            }
            catch (Exception)
            {
                value = default(T);
                return false;
            }
        }

        /// <summary>
        /// Sets an extension value by name as JSON.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="name">The value name.</param>
        /// <param name="value">The value.</param>
        /// <param name="extensible">The extensible.</param>
        /// <returns>The extensible for chaining.</returns>
        public static Extensible SetExtensionValue<T>(this Extensible extensible, string name, T value)
        {
            // The value is encoded to text at this point. Later changes to the object passed in do
            // not reach the stored extension unless it is set again.
            extensible.SetExtensionValueJson(name, JSON.Serialize(value));
            return extensible;
        }

        /// <summary>
        /// Gets the meta as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="extensible">The extensible.</param>
        /// <returns>The meta.</returns>
        public static T GetMeta<T>(this Extensible extensible)
        {
            // MetaJson is parsed on every call and a new object is returned each time. Editing the
            // result does not change the metadata until it is written back with SetMeta.
            return JSON.Deserialize<T>(extensible.MetaJson);
        }

        /// <summary>
        /// Tries to get the meta as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="extensible">The extensible.</param>
        /// <param name="value">The meta.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool TryGetMeta<T>(this Extensible extensible, out T value)
        {
            // A stored JSON null for a reference type comes back as true with a null value, so a
            // true result does not guarantee a non-null meta.
            try
            {
                value = extensible.GetMeta<T>();
                return true;
            }
            catch (Exception)
            {
                value = default(T);
                return false;
            }
        }

        /// <summary>
        /// Sets meta as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="extensible">The extensible.</param>
        /// <param name="meta">The meta.</param>
        /// <returns>The extensible for chaining.</returns>
        public static Extensible SetMeta<T>(this Extensible extensible, T meta)
        {
            // Replaces the whole MetaJson string. Fields already present are not merged with the
            // new object.
            extensible.MetaJson = JSON.Serialize(meta);
            return extensible;
        }

        #endregion

        #region BaseMessage

        /// <summary>
        /// Gets the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="baseMessage">The base message.</param>
        /// <returns>The data.</returns>
        public static T GetData<T>(this BaseMessage baseMessage)
        {
            // DataJson must hold a complete JSON document matching T's shape. Plain text such as
            // hi without quotes fails to parse even when T is string.
            return JSON.Deserialize<T>(baseMessage.DataJson);
        }

        /// <summary>
        /// Tries to get the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="baseMessage">The base message.</param>
        /// <param name="value">The typed object.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool TryGetData<T>(this BaseMessage baseMessage, out T value)
        {
            try
            {
                value = baseMessage.GetData<T>();
                return true;
            }
            catch (Exception)
            {
                value = default(T);
                return false;
            }
        }

        /// <summary>
        /// Sets the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="baseMessage">The base message.</param>
        /// <param name="data">The data.</param>
        /// <returns>The base message for chaining.</returns>
        public static BaseMessage SetData<T>(this BaseMessage baseMessage, T data)
        {
            // Strings are encoded as JSON strings, so SetData("hi") stores "hi" with the quotes
            // and SetData(42) stores 42. Anything reading DataJson directly must parse it, not
            // treat it as raw text.
            baseMessage.DataJson = JSON.Serialize(data);
            return baseMessage;
        }

        #endregion

        #region PublishArgs

        /// <summary>
        /// Gets the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="publishArgs">The publish args.</param>
        /// <returns>The data.</returns>
        public static T GetData<T>(this PublishArgs publishArgs)
        {
            // Each message and args type below has its own overload with the same rules. When
            // changing one, keep the others in step.
            return JSON.Deserialize<T>(publishArgs.DataJson);
        }

        /// <summary>
        /// Tries to get the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="publishArgs">The publish args.</param>
        /// <param name="value">The typed object.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool TryGetData<T>(this PublishArgs publishArgs, out T value)
        {
            try
            {
                value = publishArgs.GetData<T>();
                return true;
            }
            catch (Exception)
            {
                value = default(T);
                return false;
            }
        }

        /// <summary>
        /// Sets the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="publishArgs">The publish args.</param>
        /// <param name="data">The typed object.</param>
        /// <returns>The publish args for chaining.</returns>
        public static PublishArgs SetData<T>(this PublishArgs publishArgs, T data)
        {
            // DataJson is replaced as a whole string, so the last call wins.
            publishArgs.DataJson = JSON.Serialize(data);
            return publishArgs;
        }

        #endregion

        #region PublishSuccessArgs

        /// <summary>
        /// Gets the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="publishSuccessArgs">The publish success args.</param>
        /// <returns>The data.</returns>
        public static T GetData<T>(this PublishSuccessArgs publishSuccessArgs)
        {
            // Same rules as the BaseMessage data getter: T must match the shape that was
            // published.
            return JSON.Deserialize<T>(publishSuccessArgs.DataJson);
        }

        /// <summary>
        /// Tries to get the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="publishSuccessArgs">The publish success args.</param>
        /// <param name="value">The typed object.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool TryGetData<T>(this PublishSuccessArgs publishSuccessArgs, out T value)
        {
            try
            {
                value = publishSuccessArgs.GetData<T>();
                return true;
            }
            catch (Exception)
            {
                value = default(T);
                return false;
            }
        }

        /// <summary>
        /// Sets the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="publishSuccessArgs">The publish success args.</param>
        /// <param name="data">The typed object.</param>
        /// <returns>The publish success args for chaining.</returns>
        public static PublishSuccessArgs SetData<T>(this PublishSuccessArgs publishSuccessArgs, T data)
        {
            // Encoded with the contract of T. Reading it back with a different T fails, or
            // silently drops members that T lacks.
            publishSuccessArgs.DataJson = JSON.Serialize(data);
            return publishSuccessArgs;
        }

        #endregion

        #region ReceiveArgs

        /// <summary>
        /// Gets the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="receiveArgs">The receive args.</param>
        /// <returns>The data.</returns>
        public static T GetData<T>(this ReceiveArgs receiveArgs)
        {
            return JSON.Deserialize<T>(receiveArgs.DataJson);
        }

        /// <summary>
        /// Tries to get the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="receiveArgs">The receive args.</param>
        /// <param name="value">The typed object.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool TryGetData<T>(this ReceiveArgs receiveArgs, out T value)
        {
            try
            {
                value = receiveArgs.GetData<T>();
                return true;
            }
            catch (Exception)
            {
                value = default(T);
                return false;
            }
        }

        /// <summary>
        /// Sets the data as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="receiveArgs">The receive args.</param>
        /// <param name="data">The typed object.</param>
        /// <returns>The receive args for chaining.</returns>
        public static ReceiveArgs SetData<T>(this ReceiveArgs receiveArgs, T data)
        {
            receiveArgs.DataJson = JSON.Serialize(data);
            return receiveArgs;
        }

        #endregion

        #region Record

        /// <summary>
        /// Gets the value as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="record">The record.</param>
        /// <returns>The value.</returns>
        public static T GetValue<T>(this Record record)
        {
            // A record holds one JSON document in ValueJson. It is read and written whole, never
            // patched.
            return JSON.Deserialize<T>(record.ValueJson);
        }

        /// <summary>
        /// Tries to gets the value as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="record">The record.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool TryGetValue<T>(this Record record, out T value)
        {
            try
            {
                value = record.GetValue<T>();
                return true;
            }
            catch (Exception)
            {
                value = default(T);
                return false;
            }
        }

        /// <summary>
        /// Sets the value as a typed object.
        /// </summary>
        /// <typeparam name="T">The typed object.</typeparam>
        /// <param name="record">The record.</param>
        /// <param name="value">The value.</param>
        /// <returns>The record for chaining.</returns>
        public static Record SetValue<T>(this Record record, T value)
        {
            // Encoded at call time. Later edits to value are not reflected in the record until it
            // is set again.
            record.ValueJson = JSON.Serialize(value);
            return record;
        }

        #endregion

        #region Client

        /// <summary>
        /// Gets a bound value from the client as a typed object.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="client">The client.</param>
        /// <param name="key">The key.</param>
        /// <returns>The bound value.</returns>
        public static T GetBoundValue<T>(this Client client, string key)
        {
            // The key is passed through unchanged. If GetBoundValueJson yields null for an unknown
            // key, Deserialize throws ArgumentNullException.
            return JSON.Deserialize<T>(client.GetBoundValueJson(key));
        }

        /// <summary>
        /// Tries to get a bound value from the client as a typed object.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="client">The client.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool TryGetBoundValue<T>(this Client client, string key, out T value)
        {
            // Use this form when the key may be absent. A missing or unparseable bound value
            // becomes false instead of an exception.
            try
            {
                value = client.GetBoundValue<T>(key);
                return true;
            }
            catch (Exception)
            {
                value = default(T);
                return false;
            }
        }

        #endregion

        #region SubscribedClient

        /// <summary>
        /// Gets a bound value from the client as a typed object.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="subscribedClient">The subscribed client.</param>
        /// <param name="key">The key.</param>
        /// <returns>The bound value.</returns>
        public static T GetBoundValue<T>(this SubscribedClient subscribedClient, string key)
        {
            // Same rules as the Client overload. T must match the shape stored under the key.
            return JSON.Deserialize<T>(subscribedClient.GetBoundValueJson(key));
        }

        /// <summary>
        /// Tries to get a bound value from the client as a typed object.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="subscribedClient">The subscribed client.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool TryGetBoundValue<T>(this SubscribedClient subscribedClient, string key, out T value)
        {
            try
            {
                value = subscribedClient.GetBoundValue<T>(key);
                return true;
            }
            catch (Exception)
            {
                value = default(T);
                return false;
            }
        }

        #endregion

        #region PublishingClient

        /// <summary>
        /// Gets a bound value from the client as a typed object.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="publishingClient">The publishing client.</param>
        /// <param name="key">The key.</param>
        /// <returns>The bound value.</returns>
        public static T GetBoundValue<T>(this PublishingClient publishingClient, string key)
        {
            // Same rules as the Client overload. T must match the shape stored under the key.
            return JSON.Deserialize<T>(publishingClient.GetBoundValueJson(key));
        }

        /// <summary>
        /// Tries to get a bound value from the client as a typed object.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="publishingClient">The publishing client.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool TryGetBoundValue<T>(this PublishingClient publishingClient, string key, out T value)
        {
            try
            {
                value = publishingClient.GetBoundValue<T>(key);
                return true;
            }
            catch (Exception)
            {
                value = default(T);
                return false;
            }
        }

        #endregion

        #region Publisher

        /// <summary>
        /// Publishes to a channel.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <param name="publisher">The publisher.</param>
        /// <param name="channel">The channel.</param>
        /// <param name="data">The data.</param>
        /// <returns>The publication.</returns>
        public static Publication Publish<T>(this Publisher publisher, string channel, T data)
        {
            // The data is encoded once here with the contract of T, and the resulting JSON text is
            // what the publisher receives.
            return publisher.Publish(channel, JSON.Serialize(data));
        }

        #endregion
    }
}
