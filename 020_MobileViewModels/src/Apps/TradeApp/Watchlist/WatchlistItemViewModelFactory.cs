/*
 * Makes watchlist symbol item view models by passing each wrapper to the spark-chart item factory.
 * Every item made here is the spark-chart variant, returned under the base item interface.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	[Export(InstanceKind.Single, typeof(IWatchlistItemViewModelFactory))]
	public class WatchlistItemViewModelFactory : IWatchlistItemViewModelFactory
	{
		private readonly IFactory<IWatchlistSymbolWrapper, IWatchlistSymbolItemWithSparkChartViewModel> _watchlistSymbolItemWithSparkChartViewModelFactory;

		public WatchlistItemViewModelFactory(IFactory<IWatchlistSymbolWrapper, IWatchlistSymbolItemWithSparkChartViewModel> watchlistSymbolItemWithSparkChartViewModelFactory)
		{
			_watchlistSymbolItemWithSparkChartViewModelFactory = watchlistSymbolItemWithSparkChartViewModelFactory;
		}

		/// <summary>
		/// The wrapper goes to the injected factory unchanged; this method adds no checks or
		/// caching.
		/// </summary>
		public IWatchlistSymbolItemViewModelBase Create(IWatchlistSymbolWrapper wrapper)
		{
			return _watchlistSymbolItemWithSparkChartViewModelFactory.Create(wrapper);
		}
	}
}
