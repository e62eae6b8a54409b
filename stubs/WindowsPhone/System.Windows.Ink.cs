// Stands in for the Windows Phone platform's System.Windows.Ink namespace. Toolkit's Dashboard
// imports it but calls none of its members, so only the namespace's stroke type is named here.
namespace System.Windows.Ink
{
    /// <summary>An ink stroke (no member of it is called by the project).</summary>
    public sealed class Stroke : DependencyObject
    {
    }
}
