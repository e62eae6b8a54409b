/*
 * Data contracts for the body of a free video purchase request. The top-level request nests a
 * client context holding a device id and type, and a purchaser whose payment instrument reference
 * carries only a type. Every member is marked required, so data contract serializers reject input
 * that lacks any of them.
 */
using System.Runtime.Serialization;

namespace XBoxVideo.ViewModel
{
    [DataContract]
    public class FreeVideoPurchaseRequest
    {
        [DataMember(Name = "clientContext", IsRequired = true)]
        public ClientContext ClientContext { get; set; }

        [DataMember(Name = "purchaser", IsRequired = true)]
        public Purchaser Purchaser { get; set; }

        [DataMember(Name = "extensions", IsRequired = true)]
        public string Extensions { get; set; }

        [DataMember(Name = "orderId", IsRequired = true)]
        public string OrderId { get; set; }

        [DataMember(Name = "signedOffer", IsRequired = true)]
        public string SignedOffer { get; set; }

        /// <summary>
        /// This is carried as a string, so its wire value is whatever text is set here, not a JSON
        /// boolean.
        /// </summary>
        [DataMember(Name = "validateOnly", IsRequired = true)]
        public string ValidateOnly { get; set; }
    }

    [DataContract]
    public class ClientContext
    {
        [DataMember(Name = "deviceId", IsRequired = true)]
        public string DeviceId { get; set; }

        [DataMember(Name = "deviceType", IsRequired = true)]
        public string DeviceType { get; set; }
    }

    [DataContract]
    public class Purchaser
    {
        [DataMember(Name = "paymentInstrumentReference", IsRequired = true)]
        public PaymentInstrumentReference PaymentInstrumentReference { get; set; }
    }

    [DataContract]
    public class PaymentInstrumentReference
    {
        [DataMember(Name = "type", IsRequired = true)]
        public string Type { get; set; }
    }
}
