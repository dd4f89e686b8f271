/*
 * Tests whether a number lies between two edges, inclusive and in either order, so 5 counts as
 * between 10 and 0.
 */
namespace Mobile.ViewModels.Chart.Extensions
{
    public static class DoubleExtensions
    {
        public static bool IsBetween(this double number, double oneEdge, double anotherEdge)
        {
            return number >= oneEdge && number <= anotherEdge ||
                   number <= oneEdge && number >= anotherEdge;
        }
    }
}
