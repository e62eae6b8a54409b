// Stands in for the Windows Runtime namespace Windows.ApplicationModel.Background (background
// tasks), which GamesHub.ViewModel's AccelerometerManager imports without using any of its types.
// The namespace only needs to exist, so it holds one internal placeholder.
namespace Windows.ApplicationModel.Background
{
    internal static class NamespacePlaceholder
    {
    }
}
