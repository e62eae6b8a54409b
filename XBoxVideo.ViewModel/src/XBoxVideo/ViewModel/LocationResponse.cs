/*
 * XML shape of a location response: a root holding a LocationOutputs list, whose items carry an
 * instance id, a download URL, a key id and a signed license policy ticket. LocationInfo.Parse
 * deserializes into these types and reads the first output.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace XBoxVideo.ViewModel
{
    [XmlRoot("LocationResponse", Namespace = "http://schemas.zune.net/commerce/2009/01")]
    public class LocationResponse
    {
        [XmlArray("LocationOutputs", Namespace = "http://schemas.zune.net/commerce/2009/01")]
        [XmlArrayItem("LocationOutput", Namespace = "http://schemas.zune.net/commerce/2009/01")]
        public List<LocationOutput> LocationOutputs { get; set; }
    }

    public class LocationOutput
    {
        [XmlElement("InstanceID", Namespace = "http://schemas.zune.net/commerce/2009/01")]
        public string InstanceID { get; set; }

        /// <summary>
        /// The element name is lowercase downloadUrl, unlike its siblings. XmlSerializer matches
        /// names by exact case, so this must match the payload.
        /// </summary>
        [XmlElement("downloadUrl", Namespace = "http://schemas.zune.net/commerce/2009/01")]
        public string DownloadUrl { get; set; }

        [XmlElement("KeyID", Namespace = "http://schemas.zune.net/commerce/2009/01")]
        public string KeyId { get; set; }

        [XmlElement("SignedLicensePolicyTicket", Namespace = "http://schemas.zune.net/commerce/2009/01")]
        public string SignedLicensePolicyTicket { get; set; }
    }
}
