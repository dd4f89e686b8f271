namespace Common.Domain.Symbols
{
    /// <summary>
    /// The number of days a position may be held over rollover without being charged swap.
    /// </summary>
    public class GracePeriod
    {
        public GracePeriod(int skipRollowerDays)
        {
            SkipRollowerDays = skipRollowerDays;
        }

        public int SkipRollowerDays { get; }
    }
}
