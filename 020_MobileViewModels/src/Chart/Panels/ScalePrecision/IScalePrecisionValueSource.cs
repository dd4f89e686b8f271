/*
 * Types the chart scale precision as a disposable value source of integers.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Panels.ScalePrecision
{
    public interface IScalePrecisionValueSource : IValueSource<int>, IDisposable
    {
    }
}
