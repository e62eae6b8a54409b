namespace Toolkit.Common
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Simple interface to determine network connection availability.
    /// </summary>
    public interface INetworkConnectionUtility
    {
        /// <summary>
        /// Fires when the network state changes (when a connection is connected or disconnected).
        /// </summary>
        event EventHandler<NetworkChangedEventArgs> NetworkStateChanged;

        /// <summary>
        /// Determines if the device has network connection.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Waits for the network to be available.
        /// </summary>
        /// <param name="timeoutInMilliseconds">Timeout in ms - the designated time to wait for network connectivity.</param>
        /// <returns>True if the network is available, false if the operation times out.</returns>
        Task<bool> WaitForNetwork(int timeoutInMilliseconds);
        
        /// <summary>
        /// Opens the settings for the network.
        /// </summary>
        void OpenNetworkConnectionSetting();   
    }
}
