// Stands in for the Windows Phone namespaces the project imports but takes no type from
// (Windows.Globalization, Windows.ApplicationModel.Background, Windows.Data.Json, Windows.UI.Popups,
// System.Windows.Ink, System.Windows.Resources): each only needs to exist, so each holds one
// internal placeholder.
namespace Windows.Globalization
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Windows.ApplicationModel.Background
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Windows.Data.Json
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Windows.UI.Popups
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace System.Windows.Ink
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace System.Windows.Resources
{
    internal static class NamespacePlaceholder
    {
    }
}
