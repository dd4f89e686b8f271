namespace Android.Content.PM
{
    /// <summary>
    /// Only five of Android's flags are defined; Providers, Signatures and the rest are absent.
    /// </summary>
    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        Receivers = 2,
        Services = 4,
        MetaData = 128,
        MatchDefaultOnly = 65536,
    }
}
