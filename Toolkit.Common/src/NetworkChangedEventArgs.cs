namespace Toolkit.Common
{
    using System;

    /// <summary>
    /// Event data for a change of the network state (INetworkConnectionUtility.NetworkStateChanged).
    /// </summary>
    public class NetworkChangedEventArgs : EventArgs
    {
    }
}
