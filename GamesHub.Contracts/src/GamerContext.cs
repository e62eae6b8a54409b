namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Account context of the signed-in gamer.
    /// </summary>
    [DataContract(Name = "GamerContext", Namespace = "")]
    public class GamerContext
    {
        /// <summary>Gets or sets the locale of the account (e.g. en-US), sent with localized requests.</summary>
        [DataMember(Order = 1)]
        public string LegalLocale { get; set; }
    }
}
