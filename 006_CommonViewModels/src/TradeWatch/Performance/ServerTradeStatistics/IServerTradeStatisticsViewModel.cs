/*
 * Exposes the statistic row view models to display, with change notification.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
	public interface IServerTradeStatisticsViewModel : INotifyPropertyChanged
	{
		IEnumerable<IServerTradeStatisticItemViewModel> Items { get; }
	}
}
