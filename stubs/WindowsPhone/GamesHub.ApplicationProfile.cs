// Stand-in for Windows.Phone.ApplicationModel.ApplicationProfile: the profile the phone runs the app
// in. The setting WP_APPLICATION_PROFILE=Alternate runs it in the Alternate mode (Kids Corner);
// otherwise the mode is Default.
namespace Windows.Phone.ApplicationModel
{
    using global::System;

    [Flags]
    public enum ApplicationProfileModes
    {
        Default = 0,
        Alternate = 1,
    }

    public static class ApplicationProfile
    {
        public static ApplicationProfileModes Modes
        {
            get
            {
                string mode = Environment.GetEnvironmentVariable("WP_APPLICATION_PROFILE");
                return string.Equals(mode, "Alternate", StringComparison.OrdinalIgnoreCase) ? ApplicationProfileModes.Alternate : ApplicationProfileModes.Default;
            }
        }
    }
}
