namespace GamesHub.Contracts
{
    /// <summary>
    /// Profile properties a profile update can set.
    /// </summary>
    public enum ProfileProperty
    {
        /// <summary>The display name.</summary>
        UniqueModernGamertag,

        /// <summary>The motto.</summary>
        MottoModerated,

        /// <summary>The location.</summary>
        Location,

        /// <summary>The biography.</summary>
        Bio
    }
}
