namespace GamesHub.View
{
    using Microsoft.Phone.Controls;

    /// <summary>
    /// The entry of a notification tile's long-press menu; its header and command are bound to one
    /// of the tile's auxiliary commands.
    /// </summary>
    public class GamesHubMenuItem : MenuItem
    {
    }
}
