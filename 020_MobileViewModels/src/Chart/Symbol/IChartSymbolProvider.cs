/*
 * Contracts that expose a chart's symbol in two thread-bound forms. A main-thread symbol model
 * comes with a Replaced event. A UI-thread snapshot of digits, bid and ask comes with its own
 * quote and replacement events. An awaitable method, cancelled through a public cancellation
 * token, waits for the UI-thread symbol.
 */
using Common.Domain.Symbols.Quotes;
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Chart.Symbol
{
	public interface IChartSymbolProvider : IDisposable
	{
		IChartSymbolWrapper SymbolWrapper { get; }
	}

	public interface IChartSymbolWrapper
	{
		// main thread
		Common.Domain.Symbols.ISymbol MainThreadSymbolModel { get; }
		event Action MainThreadReplaced;

		// UI thread
		Task WaitForUIThreadSymbolAsync(IPublicCancellationToken cancellationToken);

		IThreadSafeChartSymbol UIThreadSymbol { get; }
		event Action UIThreadQuotesChanged;
		event Action UIThreadReplaced;
	}

	public interface IThreadSafeChartSymbol
	{
		Common.Domain.DigitsInfo DigitsInfo { get; }
		/// <summary>
		/// Bid and Ask are nullable, so readers must handle a missing quote on either side.
		/// </summary>
		Quote? Bid { get; }
		Quote? Ask { get; }
	}
}
