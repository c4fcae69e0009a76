// Stand-in for Plugin.Connectivity (no registry here serves it): reports the device's network
// switch, on at start; the device flips IsConnected, and each flip raises ConnectivityChanged.
using System;

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Connectivity Current { get; } = new Connectivity();
    }

    public class Connectivity
    {
        bool isConnected = true;

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public bool IsConnected
        {
            get => isConnected;
            set
            {
                if (isConnected == value)
                    return;
                isConnected = value;
                ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = value });
            }
        }
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}
