namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci
{
    /// <summary>
    /// Layout constants for Fibonacci retracement levels.
    /// </summary>
    public static class FibonacciRetracementConstants
    {
        /// <summary>
        /// The width of the bounds for each level is calculated as half the distance to the adjacent levels.
        /// If WidthRation equals 2 then the width equals a whole distance.
        /// </summary>
        public const int WidthRation = 3;
    }
}
