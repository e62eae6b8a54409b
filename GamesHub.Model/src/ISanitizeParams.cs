namespace GamesHub.Model
{
    /// <summary>
    /// Parameters a list model manager passes to the sanitizing of refreshed data.
    /// </summary>
    public interface ISanitizeParams
    {
    }
}
