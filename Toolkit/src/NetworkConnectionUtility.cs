namespace Toolkit
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.Phone.Net.NetworkInformation;
    using Toolkit.Common;
    using Windows.System;

    /// <summary>
    /// Reports whether the device's network is available and when that changes.
    /// </summary>
    public class NetworkConnectionUtility : INetworkConnectionUtility
    {
        /// <summary>
        /// The URI that opens the phone's connection settings.
        /// </summary>
        private static readonly Uri ConnectionSettingsUri = new Uri("ms-settings-wifi:");

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkConnectionUtility"/> class.
        /// </summary>
        public NetworkConnectionUtility()
        {
            DeviceNetworkInformation.NetworkAvailabilityChanged += this.DeviceNetworkInformation_NetworkAvailabilityChanged;
        }

        /// <summary>
        /// Occurs when the network becomes available or unavailable.
        /// </summary>
        public event EventHandler<NetworkChangedEventArgs> NetworkStateChanged;

        /// <summary>
        /// Gets a value indicating whether the network is available.
        /// </summary>
        public bool IsConnected
        {
            get { return DeviceNetworkInformation.IsNetworkAvailable; }
        }

        /// <summary>
        /// Waits until the network is available.
        /// </summary>
        /// <param name="timeoutInMilliseconds">How long to wait.</param>
        /// <returns>True when the network is available, false when the time ran out first.</returns>
        public async Task<bool> WaitForNetwork(int timeoutInMilliseconds)
        {
            if (this.IsConnected)
            {
                return true;
            }

            var connected = new TaskCompletionSource<bool>();
            EventHandler<NetworkChangedEventArgs> handler = (sender, e) =>
            {
                if (this.IsConnected)
                {
                    connected.TrySetResult(true);
                }
            };

            this.NetworkStateChanged += handler;
            try
            {
                // The state may have changed between the first check and the subscription.
                if (this.IsConnected)
                {
                    return true;
                }

                var finished = await Task.WhenAny(connected.Task, Task.Delay(timeoutInMilliseconds));
                return finished == connected.Task;
            }
            finally
            {
                this.NetworkStateChanged -= handler;
            }
        }

        /// <summary>
        /// Opens the phone's connection settings.
        /// </summary>
        public void OpenNetworkConnectionSetting()
        {
            WindowsLauncher.LaunchUri(ConnectionSettingsUri);
        }

        private void DeviceNetworkInformation_NetworkAvailabilityChanged(object sender, NetworkNotificationEventArgs e)
        {
            var handler = this.NetworkStateChanged;
            if (handler != null)
            {
                handler(this, new NetworkChangedEventArgs());
            }
        }
    }
}
