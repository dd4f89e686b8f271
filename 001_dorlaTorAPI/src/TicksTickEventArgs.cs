using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>The event args being returned when a symbol has a new tick</summary>
    public class TicksTickEventArgs
    {
        /// <summary>
        /// Internal; holds only the shared Ticks reference, not a copy.
        /// </summary>
        internal TicksTickEventArgs(Ticks ticks)
        {
            Ticks = ticks;
        }

        /// <summary>
        /// Gets reference to Ticks object
        /// </summary>
        public Ticks Ticks { get; }
    }
}
