namespace dorlaTor.API
{
    /// <summary>
    /// Only this library can create a GridLength or set its values.
    /// </summary>
    public class GridLength
    {
        internal GridLength()
        {

        }

        public double Value { get; internal set; }
        public GridUnitType UnitType { get; internal set; }
    }
}
