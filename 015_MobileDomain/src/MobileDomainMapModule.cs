/*
 * Gathers the mapper configurations for this domain's saved state into one map module: the user
 * time offset, the chart drawings and their Fibonacci levels, the watchlist symbols, the last
 * selected watchlist and the chart tutorial. Each map reaches Register as a factory lambda that
 * creates a new map instance, not as a ready-built object. A new saved type needs its own Register
 * line here to join this module.
 */
using Core.Mapper;
using Core.Mapper.Configuration;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Persistence;
using Mobile.Domain.Persistence.Drawings;
using Mobile.Domain.Time;
using Mobile.Domain.Watchlist;


namespace Mobile.Domain
{
	public class MobileDomainMapModule : MapModule
	{
		public MobileDomainMapModule()
		{
			Register(() => new UserTimeOffsetMementoMap());
			Register(()=>new HorizontalLineMementoMap());
			Register(()=>new VerticalLineMementoMap());
			Register(()=>new TrendLineMementoMap());
			Register(()=>new RayMementoMap());
			Register(()=>new FibonacciRetracementMementoMap());
			Register(()=>new RectangleMementoMap());
			Register(()=>new EquidistantPriceChannelMementoMap());
			Register(()=>new AllDrawingsMementoMap());
			Register(()=>new FibonacciLevelMementoMap());
			Register(()=>new FibonacciLevelCollectionMementoMap());
			Register(()=>new WatchlistSymbolsRootMementoMap());
			Register(()=>new LastSelectedWatchlistMementoMap());
			Register(()=>new WatchlistSymbolMementoMap());
			Register(()=>new ChartTutorialMementoMap());
		}
	}
}
