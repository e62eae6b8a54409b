namespace GamesHub.Model
{
    /// <summary>
    /// Parameters a list model manager passes to its refresh (e.g. the page to load).
    /// </summary>
    public interface IRefreshParams
    {
    }
}
