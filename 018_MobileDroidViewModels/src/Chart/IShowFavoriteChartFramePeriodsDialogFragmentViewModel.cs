/*
 * Contracts for a dialog listing favourite chart frame periods. Each item carries a period, a
 * title, a selected flag and a click command, and can raise property changed on itself. The dialog
 * holds the items in a UI-thread collection and adds commands to open the tabbed period selector
 * and to close. The alias binds IChartFramePeriodViewModelBase to the Sheet namespace.
 */
using Common.ViewModels.Threading;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using IChartFramePeriodViewModelBase = Mobile.ViewModels.Chart.FullScreenChart.Sheet.IChartFramePeriodViewModelBase;

namespace Mobile.Droid.ViewModels.Chart
{
    public interface IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel : IViewModelWithChartFramePeriod,
        IChartFramePeriodViewModelBase, IViewModelWithRaisePropertyChanged
    {
        [NotNull]
        IMobileCommand ClickCommand { get; }

        [NotNull]
        string Title { get; }

        bool IsSelected { get; }
    }

    public interface IShowFavoriteChartFramePeriodsDialogFragmentViewModel : IDialogViewModel
    {
        [NotNull]
        UIThreadCollection<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> Items { get; }

        [NotNull]
        IMobileCommand NavigateToTabbedPeriodSelector { get; }

        [NotNull]
        IMobileCommand CloseCommand { get; }
    }
}
