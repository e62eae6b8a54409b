namespace Toolkit.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// A dictionary that DataContractSerializer writes and reads as a sequence of key/value pairs.
    /// </summary>
    /// <typeparam name="TKey">The key type.</typeparam>
    /// <typeparam name="TValue">The value type.</typeparam>
    public class XmlSerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
