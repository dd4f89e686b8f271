/*
 * Lists the seven drawing kinds; HorizontalLine is 0 and the default.
 */
namespace Mobile.Domain.Drawings
{
    public enum DrawingType
    {
        HorizontalLine,
        VerticalLine,
        TrendLine,
        Ray,
        FibonacciRetracement,
        EquidistantPriceChannel,
        Rectangle,
    }
}
