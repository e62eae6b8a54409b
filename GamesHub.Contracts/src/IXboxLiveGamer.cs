namespace GamesHub.Contracts
{
    /// <summary>
    /// A gamer of Xbox Live.
    /// </summary>
    public interface IXboxLiveGamer
    {
    }
}
