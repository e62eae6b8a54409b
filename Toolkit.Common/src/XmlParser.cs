namespace Toolkit.Common
{
    using System.IO;
    using System.Runtime.Serialization;
    using System.Text;

    /// <summary>
    /// Xml parser for file and xml string.
    /// </summary>
    /// <typeparam name="TXml">
    /// Toolkit object model class that is describing the xml.
    /// </typeparam>
    public class XmlParser<TXml> where TXml : class
    {
        private const string ComponentName = "XmlParser";

        /// <summary>
        /// Parse xml string to object.
        /// </summary>
        /// <param name="payload">
        /// xml string.
        /// </param>
        /// <param name="encodingType">
        /// Encoding type of payload
        /// </param>
        /// <returns>
        /// Input string deserialized into TXml type object if possible.
        /// </returns>
        public TXml Parse(string payload, Encoding encodingType = null)
        {
            // using System.Runtime.Serialization.Json will not work if self closing element exists in xml
            // which is unlikely to happen in our case
            DataContractSerializer serializer = new DataContractSerializer(typeof(TXml));
            // The payload is turned into bytes with this encoding before reading; UTF-8 is used
            // when none is given.
            if (null == encodingType)
            {
                encodingType = Encoding.UTF8;
            }

            // The result stays null for a class type if reading throws one of the caught
            // exceptions or yields a different type. A null payload still throws, from GetBytes,
            // because that call is outside the try.
            TXml xmlObj = default(TXml);
            using (MemoryStream xmlStream = new MemoryStream(encodingType.GetBytes(payload)))
            {
                try
                {
                    xmlObj = serializer.ReadObject(xmlStream) as TXml;
                }
                catch (System.ArgumentException)
                {
                }
                catch (SerializationException)
                {
                }
                catch (System.InvalidCastException)
                {
                }
            }

            return xmlObj;
        }

        /// <summary>
        /// Writes an XML-based source to destination
        /// </summary>
        /// <param name="source">
        /// Source XML object instance.
        /// </param>
        /// <param name="destination">
        /// Destination stream to write the XML object.
        /// </param>
        public void Write(TXml source, Stream destination)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(TXml));
            // The caught failures are swallowed, so the caller cannot tell whether anything was
            // written. The destination is neither closed nor rewound here.
            try
            {
                serializer.WriteObject(destination, source);
            }
            catch (InvalidDataContractException)
            {
            }
            catch (SerializationException)
            {
            }
        }
    }
}
