/*
 * Event payload with a single Bars reference, built only within this assembly.
 */
namespace dorlaTor.API
{
    public class BarsTickEventArgs
    {
        internal BarsTickEventArgs(Bars bars)
        {
            Bars = bars;
        }

        public Bars Bars { get; }
    }
}
