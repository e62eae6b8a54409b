// Stands in for the Windows Phone platform's Windows.UI.Popups namespace. Toolkit's OAuthClient
// imports it but calls none of its members, so only the namespace's dialog type is named here.
namespace Windows.UI.Popups
{
    /// <summary>A message dialog (no member of it is called by the project).</summary>
    public sealed class MessageDialog
    {
    }
}
