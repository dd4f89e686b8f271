/*
 * Shows the chart tutorial either unconditionally or only when needed, the latter yielding a
 * boolean; both take a cancellation token.
 */
using Core.Framework.Extension.Cancellation;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IShowChartTutorialService
    {
        Task ShowTutorial(IPublicCancellationToken publicCancellationToken);
        Task<bool> ShowTutorialIfNeeded(IPublicCancellationToken publicCancellationToken);
    }
}
