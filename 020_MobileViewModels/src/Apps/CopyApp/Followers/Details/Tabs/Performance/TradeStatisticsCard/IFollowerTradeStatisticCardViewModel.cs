/*
 * Declares a card view model that exposes copy trade statistics and a command for changing their
 * period. Implementers raise property changes and must be disposed.
 */
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;
using System;

namespace  Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard
{
	public interface IFollowerTradeStatisticCardViewModel : IViewModelWithRaisePropertyChanged, IDisposable
	{
		ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }
		IMobileCommand ChangeStatisticPeriodCommand { get; }
	}
}
