namespace dorlaTor.API
{
    /// <summary>
    /// Bars of one symbol and time frame, as returned by MarketData.GetBars.
    /// </summary>
    public interface Bars
    {
    }
}
