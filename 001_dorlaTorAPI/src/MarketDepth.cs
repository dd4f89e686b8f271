namespace dorlaTor.API
{
    /// <summary>
    /// Order book of one symbol, as returned by MarketData.GetMarketDepth.
    /// </summary>
    public interface MarketDepth
    {
    }
}
