/*
 * Data contract for a license request body. The client challenge, client type and policy ticket
 * are required. The concurrency mode, device name, needKey flag and preview flag are optional.
 */
using System.Runtime.Serialization;

namespace XBoxVideo.ViewModel
{
    [DataContract]
    public class LicenseRequest
    {
        [DataMember(Name = "clientChallenge", IsRequired = true)]
        public string ClientChallenge { get; set; }

        [DataMember(Name = "clientType", IsRequired = true)]
        public string ClientType { get; set; }

        [DataMember(Name = "concurrencyMode", IsRequired = false)]
        public string ConcurrencyMode { get; set; }

        [DataMember(Name = "deviceName", IsRequired = false)]
        public string DeviceName { get; set; }

        /// <summary>
        /// An unset bool is still serialized, as false, rather than left out.
        /// </summary>
        [DataMember(Name = "needKey", IsRequired = false)]
        public bool NeedKey { get; set; }

        [DataMember(Name = "policyTicket", IsRequired = true)]
        public string PolicyTicket { get; set; }

        [DataMember(Name = "preview", IsRequired = false)]
        public bool Preview { get; set; }
    }
}
