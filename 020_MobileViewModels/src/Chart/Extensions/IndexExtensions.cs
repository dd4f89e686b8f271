/*
 * Marks an index as a vertical grid line position when it is an exact multiple of the spacing.
 */
namespace Mobile.ViewModels.Chart.Extensions
{
    public static class IndexExtensions
    {
        public static bool IsGridIndex(this int index, int indexDistanceForVerticalGridLines)
        {
            // With spacing 5, indices 0, 5 and 10 match and 7 does not; a spacing of 0 throws
            // DivideByZeroException.
            return index % indexDistanceForVerticalGridLines == 0;
        }
    }
}
