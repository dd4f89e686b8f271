namespace Mobile.LocalizedStrings.CTrader
{
    /// <summary>
    /// The CTrader string resources. Files import this namespace, yet no string of it is used, so it
    /// holds none.
    /// </summary>
    public static class CTraderStrings
    {
    }
}
