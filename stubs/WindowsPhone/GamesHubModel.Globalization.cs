// Stand-in for the namespace Windows.Globalization. GameDataManager and CompareGamesDataManager import
// it but use none of its types; this internal type only makes the namespace exist.
namespace Windows.Globalization
{
    internal static class GlobalizationNamespace
    {
    }
}
