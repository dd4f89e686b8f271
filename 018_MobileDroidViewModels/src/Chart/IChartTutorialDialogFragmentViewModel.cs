/*
 * Dialog that exposes the non-null chart tutorial view model it hosts.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.Droid.ViewModels.Chart
{
    public interface IChartTutorialDialogFragmentViewModel : IDialogViewModel
    {
        [NotNull] IChartTutorialViewModel ChartTutorialViewModel { get; }
    }
}
