using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>
    /// The event arguments that are present in the OnTicksHistoryLoaded event
    /// </summary>
    public class TicksHistoryLoadedEventArgs
    {
        /// <summary>
        /// Count is passed in separately, so it gives how many ticks this load added, not a value
        /// read from Ticks.
        /// </summary>
        internal TicksHistoryLoadedEventArgs(Ticks ticks, int count)
        {
            Ticks = ticks;
            Count = count;
        }

        /// <summary>
        /// Gets reference to Ticks object
        /// </summary>
        public Ticks Ticks { get; }

        /// <summary>
        /// Gets total count of loaded ticks
        /// </summary>
        public int Count { get; }
    }
}
