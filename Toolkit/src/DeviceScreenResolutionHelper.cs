namespace Toolkit
{
    using System.Windows;

    /// <summary>
    /// Helper class for working with resolution
    /// </summary>
    public static class DeviceScreenResolutionHelper
    {
        /// <summary>
        /// Gets the device width
        /// </summary>
        public static double DeviceResolutionWidth
        {
            get
            {
                // Width is fixed at 480 logical pixels whatever the scale factor.
                return 480d;
            }
        }

        /// <summary>
        /// Gets the device height
        /// </summary>
        public static double DeviceResolutionHeight
        {
            get
            {
                // ScaleFactor is a percentage. At 150, 480 × 1.5 = 720 and 853 × 1.5 ≈ 1280.
                // Unlisted factors fall back to 800.
                switch (Application.Current.Host.Content.ScaleFactor)
                {
                    case 100:
                    case 160:
                        return 800;
                    case 150:
                        return 853;
                    default:
                        return 800;
                }
            }
        }
    }
}
