/*
 * Turns an XML location response into objects. AssetLocation and LocationInfo each deserialize the
 * same root element with XmlSerializer. LocationInfo keeps only the first location output, as a
 * key id, a playback URL and a signed policy ticket. Parse failures are passed to Unhandled and
 * come back as a null result instead of an exception. DecodedLPT is the type the ticket carried by
 * LocationInfo is decoded into.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The root name and namespace match LocationResponse, so both types can read the same payload.
    /// </summary>
    [XmlRoot("LocationResponse", Namespace = "http://schemas.zune.net/commerce/2009/01")]

    public class AssetLocation
    {
        public static AssetLocation Parse(string xmlText)
        {
            AssetLocation assetLocation = null;
            var deserializer = new XmlSerializer(typeof(AssetLocation));

            try
            {
                // The StringReader is built inside the try, so a null text also ends in the catch
                // and returns null.
                assetLocation = (AssetLocation)deserializer.Deserialize(new StringReader(xmlText));
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }

            return assetLocation;
        }

        [XmlArray("LocationOutputs", Namespace = "http://schemas.zune.net/commerce/2009/01")]
        [XmlArrayItem("LocationOutput", Namespace = "http://schemas.zune.net/commerce/2009/01")]
        public List<LocationOutput> LocationOutputs { get; set; }
    }

    public class LocationInfo
    {
        public string KeyId { get; set; }

        public string PlaybackUrl { get; set; }

        public string SignedLicensePolicyTicket { get; set; }

        public DecodedLPT DecodeLicensePolicyTicket()
        {
            // A null or empty ticket gives null without calling the decoder.
            if (string.IsNullOrEmpty(SignedLicensePolicyTicket))
                return null;
            return DecodedLPT.Parse(SignedLicensePolicyTicket);
        }

        /// <summary>
        /// Returns null when deserialization fails or the outputs list is absent or empty.
        /// Otherwise only the first output is used, any further outputs are ignored, and its
        /// download URL becomes the playback URL.
        /// </summary>
        public static LocationInfo Parse(string text)
        {
            LocationInfo locInfo = null;
            LocationResponse data = null;

            var deserializer = new XmlSerializer(typeof(LocationResponse));

            try
            {
                data = (LocationResponse)deserializer.Deserialize(new StringReader(text));
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }

            if (data != null && data.LocationOutputs != null && data.LocationOutputs.Count > 0)
            {
                var locOut = data.LocationOutputs[0];

                locInfo = new LocationInfo
                {
                    KeyId = locOut.KeyId,
                    PlaybackUrl = locOut.DownloadUrl,
                    SignedLicensePolicyTicket = locOut.SignedLicensePolicyTicket
                };
            }

            return locInfo;
        }
    }

    public class DecodedLPT
    {
        private string _data;

        public string MediaInstanceId { get; private set; }
        public DateTime CreationDate { get; private set; }
        public List<string> PolicyCardIds { get; private set; }

        public override string ToString()
        {
            return _data;
        }

        public static DecodedLPT Parse(string signedLicensePolicyTicket)
        {
            return null;
        }
    }
}
