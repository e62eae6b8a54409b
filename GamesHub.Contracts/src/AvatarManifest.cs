namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// One avatar manifest.
    /// </summary>
    [DataContract(Name = "AvatarManifest", Namespace = "")]
    public class AvatarManifest
    {
        /// <summary>Gets or sets the manifest as hex text (two characters per byte).</summary>
        [DataMember(Order = 1)]
        public string Manifest { get; set; }
    }
}
