/*
 * Root persisted object holding the list of per-symbol mementos, which are mapped as a collection
 * under the stored name "Symbols".
 */
namespace Mobile.Domain.Watchlist
{
	using System.Collections.Generic;
	using Common.Domain.Persistence;
	using Core.Mapper.Configuration;

	public class WatchlistSymbolsRootMemento : IRootMemento
	{
		public WatchlistSymbolsRootMemento()
		{
			// The list starts empty rather than null, so the cache service can index and wrap it
			// at once.
			Symbols = new List<WatchlistSymbolMemento>();
		}

		public List<WatchlistSymbolMemento> Symbols { get; set; }
	}

	internal class WatchlistSymbolsRootMementoMap : ClassMap<WatchlistSymbolsRootMemento>
	{
		public WatchlistSymbolsRootMementoMap()
		{
			MapAsCollection("Symbols", t => t.Symbols, (t, value) => t.Symbols = value);
		}
	}
}
