namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Avatar manifests of a gamer.
    /// </summary>
    [DataContract(Name = "AvatarManifests", Namespace = "")]
    public class AvatarManifests
    {
        /// <summary>Gets or sets the manifests.</summary>
        [DataMember(Order = 1)]
        public AvatarManifest[] Manifests { get; set; }
    }
}
