/*
 * List item contract for one strategy provider, keyed by a long Id. It holds an ROI chart and main
 * details, plus commands to toggle favorite status, share and open details.
 */
using System;
using System.ComponentModel;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    public interface IStrategyProviderListItemViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
    {
        long Id { get; }

        IRoiChartViewModel RoiChartViewModel { get; }
        IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }

        IMobileCommand ToggleIsFavoriteStatusCommand { get; }
        /// <summary>
        /// No setter is exposed, so consumers of this interface change it through
        /// ToggleIsFavoriteStatusCommand.
        /// </summary>
        bool IsFavorite { get; }

        IMobileCommand ShareCommand { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
