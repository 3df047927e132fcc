// Stand-in for Xam.Plugin.Connectivity, which NuGet doesn't serve: IsConnected reads this machine's
// network, and the stand-in phone (stubs/Device) turns it off and on with `net off` / `net on`.
using System;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Connectivity Current { get; set; } = new Connectivity();
    }

    public class Connectivity
    {
        bool? connected;

        public bool IsConnected => connected ?? NetworkInterface.GetIsNetworkAvailable();

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        /// <summary>The phone's network goes off or on.</summary>
        public void Switch(bool on)
        {
            connected = on;
            ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = on });
        }
    }
}

namespace Plugin.Connectivity.Abstractions
{
    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}
