namespace dorlaTor.API
{
    /// <summary>
    /// Tick history of one symbol, as returned by MarketData.GetTicks and carried by the tick
    /// event args.
    /// </summary>
    public interface Ticks
    {
    }
}
