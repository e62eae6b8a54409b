/*
 * JSON data contracts for a license response. It holds a list of keys, each with an expiry, key
 * bytes and a key id, and a list of leases, each with an expiry, key strings, a kind, a poll time,
 * a status and a URL. Parse turns JSON text into these objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    [DataContract]
    public class XdlcLicenseKey
    {
        [DataMember(Name = "expires")]
        public string Expires { get; set; }

        [DataMember(Name = "keyBytes")]
        public string KeyBytes { get; set; }

        [DataMember(Name = "keyId")]
        public string KeyId { get; set; }
    }

    [DataContract]
    public class XdlcLease
    {
        /// <summary>
        /// Times are kept as raw strings and are not parsed here.
        /// </summary>
        [DataMember(Name = "expiresAt")]
        public string ExpiresAt { get; set; }

        [DataMember(Name = "keys")]
        public List<string> Keys { get; set; }

        [DataMember(Name = "kind")]
        public string Kind { get; set; }

        [DataMember(Name = "pollAt")]
        public string PollAt { get; set; }

        [DataMember(Name = "status")]
        public string Status { get; set; }

        [DataMember(Name = "url")]
        public string Url { get; set; }
    }

    [DataContract]
    public class XdlcLicenseResponse
    {
        [DataMember(Name = "keys")]
        public List<XdlcLicenseKey> Keys { get; set; }

        [DataMember(Name = "leases")]
        public List<XdlcLease> Leases { get; set; }

        public static XdlcLicenseResponse Parse(string data)
        {
            try
            {
                // Any deserialization failure is passed to Unhandled and becomes a null result, so
                // callers must check for null.
                return Serializer.DeserializeJson<XdlcLicenseResponse>(data);
            }
            catch (Exception ex)
            {
                ex.Unhandled();
                return null;
            }
        }
    }
}
