// Stands in for the Windows Phone platform's Microsoft.Phone.Net.NetworkInformation namespace: the
// device's network is available unless the environment variable WP_NETWORK is "off"; a host changes
// it with SetNetworkAvailable, which raises NetworkAvailabilityChanged.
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
        private static bool isNetworkAvailable = !string.Equals(Environment.GetEnvironmentVariable("WP_NETWORK"), "off", StringComparison.OrdinalIgnoreCase);

        public static event EventHandler<NetworkNotificationEventArgs> NetworkAvailabilityChanged;

        public static bool IsNetworkAvailable
        {
            get { return isNetworkAvailable; }
        }

        /// <summary>Host side: connects or disconnects the device's network.</summary>
        public static void SetNetworkAvailable(bool available)
        {
            if (isNetworkAvailable == available)
            {
                return;
            }

            isNetworkAvailable = available;
            EventHandler<NetworkNotificationEventArgs> handler = NetworkAvailabilityChanged;
            if (handler != null)
            {
                handler(null, new NetworkNotificationEventArgs(available ? NetworkNotificationType.InterfaceConnected : NetworkNotificationType.InterfaceDisconnected));
            }
        }
    }
}
