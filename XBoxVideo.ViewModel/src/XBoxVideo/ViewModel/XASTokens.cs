using System.Collections.Generic;
using System.Runtime.Serialization;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Body of the user-token request: the account ticket, how it was obtained and the relying
    /// party; the ticket fields travel in "Properties".
    /// </summary>
    [DataContract]
    public class XASTokenRequest
    {
        public XASTokenType TokenTypeValue { get; set; }

        public XASAuthMethod AuthMethod { get; set; }

        public string SiteName { get; set; }

        public string RpsTicket { get; set; }

        [DataMember(Name = "RelyingParty")]
        public string RelyingParty { get; set; }

        [DataMember(Name = "TokenType")]
        public string TokenType
        {
            get { return TokenTypeValue.ToString(); }
            set { }
        }

        [DataMember(Name = "Properties")]
        public XASTokenRequestProperties Properties
        {
            get { return new XASTokenRequestProperties { AuthMethod = AuthMethod.ToString(), SiteName = SiteName, RpsTicket = RpsTicket }; }
            set { }
        }
    }

    [DataContract]
    public class XASTokenRequestProperties
    {
        [DataMember(Name = "AuthMethod")]
        public string AuthMethod { get; set; }

        [DataMember(Name = "SiteName")]
        public string SiteName { get; set; }

        [DataMember(Name = "RpsTicket")]
        public string RpsTicket { get; set; }
    }

    /// <summary>
    /// Body of the service-token request: user tokens authorized for a relying party and sandbox.
    /// </summary>
    [DataContract]
    public class XSTSRequest
    {
        [DataMember(Name = "RelyingParty")]
        public string RelyingParty { get; set; }

        [DataMember(Name = "TokenType")]
        public string TokenType { get; set; }

        [DataMember(Name = "Properties")]
        public PropertyBag Properties { get; set; }
    }

    [DataContract]
    public class PropertyBag
    {
        [DataMember(Name = "UserTokens")]
        public List<string> UserTokens { get; set; }

        [DataMember(Name = "SandboxId")]
        public string SandboxId { get; set; }
    }

    /// <summary>
    /// A user or service token with the claims it carries for the signed-in user.
    /// </summary>
    [DataContract]
    public class XASTokenResponse
    {
        [DataMember(Name = "Token")]
        public string Token { get; set; }

        [DataMember(Name = "DisplayClaims")]
        public XASDisplayClaims DisplayClaims { get; set; }
    }

    [DataContract]
    public class XASDisplayClaims
    {
        [DataMember(Name = "xui")]
        public List<XuiClaim> Xui { get; set; }
    }

    [DataContract]
    public class XuiClaim
    {
        [DataMember(Name = "gtg")]
        public string Gamertag { get; set; }

        [DataMember(Name = "xid")]
        public string Xid { get; set; }

        [DataMember(Name = "uhs")]
        public string Uhs { get; set; }
    }
}
