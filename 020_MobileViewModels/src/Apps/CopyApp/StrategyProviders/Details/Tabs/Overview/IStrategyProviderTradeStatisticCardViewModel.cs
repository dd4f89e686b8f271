/*
 * Trade statistics card contract that wraps an ICopyTradeStatisticViewModel and a period-change
 * command. ICommand is aliased to IMobileCommand here, not to the System.Windows.Input type.
 */
using System;
using System.ComponentModel;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Commands;
using ICommand = Mobile.ViewModels.Commands.IMobileCommand;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderTradeStatisticCardViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
    {
        ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }
        ICommand ChangeStatisticPeriodCommand { get; }
    }
}
