namespace Mobile.LocalizedStrings.Kyc
{
    /// <summary>
    /// The Kyc string resources. Files import this namespace, yet no string of it is used, so it
    /// holds none.
    /// </summary>
    public static class KycStrings
    {
    }
}
