/*
 * Creates history rows for the list. It receives the services a row needs once, through its
 * constructor, and passes them with each historical trade to a new DealViewModel. Because it is
 * registered as a single shared instance, every row it makes shares the same navigation service
 * and value source factories.
 */
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading.History;
using Common.ViewModels.Formatting;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.ValueSources;
using Core.Container.Attributes;
using Core.Container;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
	[Export(InstanceKind.Single, typeof(IDealViewModelFactory))]
	public class DealViewModelFactory : IDealViewModelFactory
	{
		private readonly IFormattedSizeValueSourceViewModelFactory _formattedSizeValueSourceViewModelFactory;
		private readonly INavigationCommandFactory _navigationCommandFactory;
		private readonly INavigationService _navigationService;
		private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
		private readonly IUserOffsetTimeValueSourceFactory _userOffsetTimeValueSourceFactory;

		public DealViewModelFactory(ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
			IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
			IFormattedSizeValueSourceViewModelFactory formattedSizeValueSourceViewModelFactory,
			INavigationCommandFactory navigationCommandFactory,
			INavigationService navigationService)
		{
			_symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
			_userOffsetTimeValueSourceFactory = userOffsetTimeValueSourceFactory;
			_formattedSizeValueSourceViewModelFactory = formattedSizeValueSourceViewModelFactory;
			_navigationCommandFactory = navigationCommandFactory;
			_navigationService = navigationService;
		}

		/// <summary>
		/// Each call returns a new row that owns disposable value sources and a command, so the
		/// caller must dispose it when the row is removed.
		/// </summary>
		public IDealViewModel Create(IHistoricalTrade historicalTrade)
		{
			return new DealViewModel(historicalTrade,
				_symbolStatusValueSourceFactory,
				_userOffsetTimeValueSourceFactory,
				_formattedSizeValueSourceViewModelFactory,
				_navigationCommandFactory,
				_navigationService);
		}
	}
}
