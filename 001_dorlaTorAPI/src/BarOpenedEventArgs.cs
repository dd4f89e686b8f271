/*
 * Event payload holding one Bars reference, created only inside this assembly.
 */
namespace dorlaTor.API
{
    public class BarOpenedEventArgs
    {
        internal BarOpenedEventArgs(Bars bars)
        {
            Bars = bars;
        }

        public Bars Bars { get; }
    }
}
