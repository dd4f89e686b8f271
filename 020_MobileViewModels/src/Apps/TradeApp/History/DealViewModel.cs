/*
 * Wraps one historical trade as a row in the trade history. It copies the trade's symbol name,
 * side, net profit and id once, and creates live value sources for the formatted closed size, the
 * opening and closing times and the symbol status. Its command opens the deal details screen for
 * that trade's id. The row owns the value sources and the command and releases them in Dispose, so
 * whoever creates a row must dispose it.
 */
using System;
using Common.Domain;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading.History;
using Common.ViewModels.Formatting;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Core.Container.Attributes;
using Core.Container;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
	public class DealViewModel : ViewModel, IDealViewModel
	{
		private readonly INavigationService _navigationService;

		public DealViewModel(IHistoricalTrade historicalTrade,
			ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
			IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
			IFormattedSizeValueSourceViewModelFactory formattedSizeValueSourceViewModelFactory,
			INavigationCommandFactory navigationCommandFactory,
			INavigationService navigationService)
		{
			_navigationService = navigationService;
			HistoricalTrade = historicalTrade;
			var symbolModel = HistoricalTrade.SymbolModel;
			SymbolName = symbolModel.Name;
			Side = HistoricalTrade.TradeSide;
			FormattedSize = formattedSizeValueSourceViewModelFactory.Create(symbolModel, HistoricalTrade.ClosedSize);
			NetPL = HistoricalTrade.NetProfit;
			OpeningTime = userOffsetTimeValueSourceFactory.CreateViewModel(HistoricalTrade.PositionOpenTime);
			ClosingTime = userOffsetTimeValueSourceFactory.CreateViewModel(HistoricalTrade.ClosingTime);
			// The history list also uses DealId to match a trade to its existing row, so it must
			// stay the trade key's id.
			DealId = HistoricalTrade.Key.Id;
			SymbolStatus = symbolStatusValueSourceFactory.CreateValueSource(symbolModel).ToThreadSafeViewModel();
			ShowDealDetailsCommand = navigationCommandFactory.Create(ShowDealDetails);
		}

		public IMobileCommand ShowDealDetailsCommand { get; }
		public string SymbolName { get; }
		public TradeSide Side { get; }
		public decimal NetPL { get; }
		public long DealId { get; }
		public IThreadSafeValueSourceViewModel<DateTime?> OpeningTime { get; }
		public IThreadSafeValueSourceViewModel<DateTime?> ClosingTime { get; }
		public IThreadSafeValueSourceViewModel<Common.Domain.Symbols.SymbolStatus.ISymbolStatus> SymbolStatus { get; }
		public IThreadSafeValueSourceViewModel<string> FormattedSize { get; }
		public IHistoricalTrade HistoricalTrade { get; }

		/// <summary>
		/// Only the deal id reaches the details screen, through a new parameters object pushed with
		/// the details view model type.
		/// </summary>
		private void ShowDealDetails()
		{
			var parameters = new DealDetailsViewModelParameters
			{
				DealId = DealId
			};

			_navigationService.Push(typeof(DealDetailsViewModel), parameters);
		}
		public void Dispose()
		{
			ShowDealDetailsCommand.Dispose();
			FormattedSize.Dispose();
			OpeningTime.Dispose();
			ClosingTime.Dispose();
			SymbolStatus.Dispose();
		}
	}
}
