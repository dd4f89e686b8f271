/*
 * Creates a chart view model asynchronously on the UI thread; the returned Task is marked NotNull.
 */
using JetBrains.Annotations;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart
{
    public interface IChartViewModelFactory
    {
        [NotNull]
        Task<IChartViewModel> CreateAsyncInUiThread(ChartViewModelFactoryParameters chartViewModelFactoryParameters);
    }
}
