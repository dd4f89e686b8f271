/*
 * Types the chart spot price as a value source of nullable doubles.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.ValueSources
{
    public interface ISpotPriceValueSource : IValueSource<double?>
    {
    }
}
