namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Service settings of the app.
    /// </summary>
    [DataContract(Name = "Settings", Namespace = "")]
    public class Settings
    {
        /// <summary>Gets or sets the regions where Xbox Live is offered, separated by ';'.</summary>
        [DataMember(Order = 1)]
        public string XblSupportedCountries { get; set; }

        /// <summary>Gets or sets the regions where Gold is offered, separated by ';'.</summary>
        [DataMember(Order = 2)]
        public string GoldSupportedCountries { get; set; }
    }
}
