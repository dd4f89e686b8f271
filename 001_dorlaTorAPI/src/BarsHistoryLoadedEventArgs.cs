/*
 * Event payload pairing a Bars reference with an int count, created only inside this assembly.
 */
namespace dorlaTor.API
{
    public class BarsHistoryLoadedEventArgs
    {
        internal BarsHistoryLoadedEventArgs(Bars bars, int count)
        {
            Bars = bars;
            Count = count;
        }

        public Bars Bars { get; }

        public int Count { get; }
    }
}
