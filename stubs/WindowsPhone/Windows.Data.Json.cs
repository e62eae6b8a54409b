// Stands in for the Windows Phone platform's Windows.Data.Json namespace. Toolkit's OAuthClient
// imports it but calls none of its members, so only the namespace's object type is named here.
namespace Windows.Data.Json
{
    /// <summary>A JSON object (no member of it is called by the project).</summary>
    public sealed class JsonObject
    {
    }
}
