/*
 * Holds the stored snapshot of one watchlist symbol, plus the map that ties each property to a
 * named storage field.
 */
namespace Mobile.Domain.Watchlist
{
	using Common.Domain.Symbols;
	using Common.Domain.Symbols.Quotes;
	using Core.Mapper.Configuration;
	using Core.Mapper.Converters;

	public class WatchlistSymbolMemento
	{
		public WatchlistSymbolMemento() { }

		/// <summary>
		/// A null quote leaves its decimal at 0. For example, with ask null and bid 1.2345, Ask
		/// stays 0 and Bid becomes 1.2345. SymbolState, daily change and SortOrder keep their
		/// defaults.
		/// </summary>
		public WatchlistSymbolMemento(string symbolName, int digits, int pipPosition, Quote? ask, Quote? bid, Quote? high, Quote? low)
		{
			SymbolName = symbolName;
			Digits = digits;
			PipPosition = pipPosition;
			if (ask is { } aq) Ask = aq.Value;
			if (bid is { } bq) Bid = bq.Value;
			if (high is { } hq) High = hq.Value;
			if (low is { } lq) Low = lq.Value;
		}
		public SymbolState SymbolState { get; set; }
		public decimal DailyChangeInPips { get; set; }
		public decimal DailyChangeInPercentage { get; set; }

		public decimal High { get; set; }
		
		public decimal Bid { get; set; }

		public decimal Low { get; set; }

		public decimal Ask { get; set; }

		public string SymbolName { get; set; }

		public int Digits { get; set; }

		public int PipPosition { get; set; }
		
		public int SortOrder { get; set; }
	}

	/// <summary>
	/// The first argument of each Map is the stored field name. It usually equals the property
	/// name, but not for the symbol status.
	/// </summary>
	internal class WatchlistSymbolMementoMap : ClassMap<WatchlistSymbolMemento>
	{
		public WatchlistSymbolMementoMap()
		{
			// Stored under "SymbolStatus" as the enum's integer value, so renumbering SymbolState
			// members changes what stored rows mean.
			Map("SymbolStatus", t => t.SymbolState, (t, value) => t.SymbolState = value).UseTypeConverter<EnumToIntConverter<SymbolState>>();
			Map("DailyChangeInPips", t => t.DailyChangeInPips, (t, value) => t.DailyChangeInPips = value);
			Map("DailyChangeInPercentage", t => t.DailyChangeInPercentage, (t, value) => t.DailyChangeInPercentage = value);
			Map("High", t => t.High, (t, value) => t.High = value);
			Map("Bid", t => t.Bid, (t, value) => t.Bid = value);
			Map("Low", t => t.Low, (t, value) => t.Low = value);
			Map("Ask", t => t.Ask, (t, value) => t.Ask = value);
			Map("SymbolName", t => t.SymbolName, (t, value) => t.SymbolName = value);
			Map("Digits", t => t.Digits, (t, value) => t.Digits = value);
			Map("PipPosition", t => t.PipPosition, (t, value) => t.PipPosition = value);
			Map("SortOrder", t => t.SortOrder, (t, value) => t.SortOrder = value);
		}
	}
}
