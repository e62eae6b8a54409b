// Stands in for the Windows Phone platform's Microsoft.Phone.Net.NetworkInformation namespace: the
// device's network is available unless the environment variable WP_NETWORK is "off".
namespace Microsoft.Phone.Net.NetworkInformation
{
    using System;

    public enum NetworkNotificationType
    {
        InterfaceConnected = 0,
        InterfaceDisconnected = 1,
        CharacteristicUpdate = 2,
    }

    public class NetworkNotificationEventArgs : EventArgs
    {
        public NetworkNotificationEventArgs(NetworkNotificationType notificationType)
        {
            this.NotificationType = notificationType;
        }

        public NetworkNotificationType NotificationType { get; private set; }
    }

    public static class DeviceNetworkInformation
    {
        private static readonly bool isNetworkAvailable = !string.Equals(Environment.GetEnvironmentVariable("WP_NETWORK"), "off", StringComparison.OrdinalIgnoreCase);

        public static event EventHandler<NetworkNotificationEventArgs> NetworkAvailabilityChanged;

        public static bool IsNetworkAvailable
        {
            get { return isNetworkAvailable; }
        }
    }
}
