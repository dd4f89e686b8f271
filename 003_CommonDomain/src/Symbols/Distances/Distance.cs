namespace Common.Domain.Symbols.Distances
{
    /// <summary>
    /// A symbol's minimum distance (for stop loss, take profit or guaranteed stop loss), whatever
    /// unit the symbol gives it in, seen in pips.
    /// </summary>
    public abstract class Distance
    {
        public abstract decimal ValueInPips { get; }
    }
}
