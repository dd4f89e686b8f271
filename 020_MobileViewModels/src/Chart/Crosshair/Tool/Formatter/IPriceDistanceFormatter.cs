/*
 * Turns a price distance, given as a double, into display text.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Tool.Formatter
{
    public interface IPriceDistanceFormatter
    {
        string Format(double distance);
    }
}
