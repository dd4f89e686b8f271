namespace Android.Net
{
    public enum TransportType
    {
        Cellular = 0,
        Wifi = 1,
        Bluetooth = 2,
        Ethernet = 3,
        Vpn = 4,
        WifiAware = 5,
        Lowpan = 6,
    }
}
