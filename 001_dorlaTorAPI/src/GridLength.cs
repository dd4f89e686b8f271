/*
 * Length value paired with a unit type; its constructor and setters are internal, so outside code
 * only reads it.
 */
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public class GridLength
    {
        internal GridLength()
        {

        }

        public double Value { get; internal set; }
        public UnitType UnitType { get; internal set; }
    }
}
