namespace GamesHub.Contracts
{
    /// <summary>
    /// Parental control group of an account.
    /// </summary>
    public enum ParentalControlGroup
    {
        /// <summary>Not controlled.</summary>
        None,

        /// <summary>A child account.</summary>
        Child
    }
}
