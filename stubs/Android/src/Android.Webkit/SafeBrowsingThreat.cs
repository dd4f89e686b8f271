namespace Android.Webkit
{
    public enum SafeBrowsingThreat
    {
        Unknown = 0,
        Malware = 1,
        Phishing = 2,
        UnwantedSoftware = 3,
        Billing = 4,
    }
}
