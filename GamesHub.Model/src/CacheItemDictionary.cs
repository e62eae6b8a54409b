namespace GamesHub.Model
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using Toolkit.Common;

    /// <summary>
    /// Data container to be used in cache serialization
    /// </summary>
    /// <typeparam name="TItemKey">Type of key in dictionary</typeparam>
    /// <typeparam name="TItemValue">Type used in CacheItem value</typeparam>
    [XmlRoot]
    [DataContract]
    public class CacheItemDictionary<TItemKey, TItemValue>
        where TItemValue : class
    {
        /// <summary>
        /// Initializes a new instance of the CacheItemDictionary class.
        /// </summary>
        public CacheItemDictionary()
        {
            // Starts with an empty dictionary so callers can add entries without a null check; a
            // serializer may replace it through the setter.
            this.CacheDictionary = new XmlSerializableDictionary<TItemKey, CacheItem<TItemValue>>();
        }

        /// <summary>
        /// Gets or sets the dictionary serialized from the cache
        /// </summary>
        [DataMember]
        public XmlSerializableDictionary<TItemKey, CacheItem<TItemValue>> CacheDictionary { get; set; }
    }
}
