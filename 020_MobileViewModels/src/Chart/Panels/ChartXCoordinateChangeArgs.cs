/*
 * Immutable value carrying a chart X coordinate together with a coercion mode, both fixed at
 * construction.
 */
namespace Mobile.ViewModels.Chart.Panels
{
    public readonly struct ChartXCoordinateChangeArgs
    {
        public ChartXCoordinate XCoordinate { get; }
        public CoercionMode CoercionMode { get; }

        public ChartXCoordinateChangeArgs(ChartXCoordinate xCoordinate, CoercionMode coercionMode)
        {
            XCoordinate = xCoordinate;
            CoercionMode = coercionMode;
        }
    }
}
