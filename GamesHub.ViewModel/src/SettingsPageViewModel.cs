/*
 * Supplies the settings page with a display version string, rebuilt from the app info service on
 * every read, with a fallback resource message when the version text is blank.
 */
namespace GamesHub.ViewModel
{
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using GamesHub.Contracts;
    using GamesHub.Resource;
    using Toolkit.Common;

    public class SettingsPageViewModel : ViewModelBase
    {
        public SettingsPageViewModel()
            : base(false)
        {
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Data Binding")]
        public string VersionString
        {
            get
            {
                string build = Container.Instance.AppInfo().VersionText;
                // Null or whitespace-only text counts as missing, so the format string never
                // receives an empty version.
                if (string.IsNullOrWhiteSpace(build))
                {
                    return Resource.SettingsPage_NoVersionNumberFound;
                }

                return string.Format(CultureInfo.CurrentCulture, Resource.SettingsPage_VersionNumber, build);
            }
        }
    }
}
