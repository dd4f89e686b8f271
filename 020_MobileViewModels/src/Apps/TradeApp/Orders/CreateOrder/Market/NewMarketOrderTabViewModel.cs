/*
 * Builds the market-order tab of the Create Order screen by adding a market-range control to the
 * shared market-tab base. The constructor creates the range view model from its factory and hands
 * it to the base's validation children. It then refreshes the range's errors. The overridden
 * CreateMarketOrderCommand chooses between a market-range command, when the range control is
 * enabled, and the base's plain market command. The tab owns the range view model, so Dispose
 * releases it before the base is disposed.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Performance;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.Domain.ValueSources;
using Common.ViewModels.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Tasks;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Performance;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
	/// <summary>
	/// A new instance is resolved for each dependency. Nothing from one Create Order screen's range
	/// state is shared with another.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(INewMarketOrderTabViewModel))]
	public sealed class NewMarketOrderTabViewModel : NewMarketOrderTabViewModelBase, INewMarketOrderTabViewModel
	{
		/// <summary>
		/// Constant true for this tab type, so the view can show the range control without checking
		/// anything else.
		/// </summary>
		public bool IsMarketRangeVisible { get; } = true;

		/// <summary>
		/// Every dependency except the range factory passes straight through to the base. The range
		/// factory is used only here, to build MarketRangeViewModel.
		/// </summary>
		public NewMarketOrderTabViewModel(IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext,
		                                  ISizeContext sizeContext, ICommentContext commentContext, EntryPrices.IEntryPriceContext entryPriceContext,
		                                  IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
		                                  IFactory<ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
		                                  IFactory<ICreateOrderMarketRangeViewModel> marketRangeViewModelFactory,
		                                  IMarketOrderTakeProfitViewModelFactory takeProfitViewModelFactory,
		                                  IMarketOrderStopLossViewModelFactory stopLossViewModelFactory,
		                                  ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
		                                  IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
		                                  IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
		                                  ISymbolStatusContextValueSource symbolStatusContextValueSource,
		                                  IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
		                                  IServerCommunicator serverCommunicator, IActivateAccountService activateAccountService,
		                                  ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
		                                  ITradingAccountInfo tradingAccountInfo, IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
		                                  IFactory<ISizeWithExpectedMarginViewModel> sizeWithExpectedMarginViewModelFactory,
		                                  ITaskSchedulersProvider taskSchedulersProvider, INavigationCommandFactory navigationCommandFactory,
		                                  IFactory<ISymbolDailyChangeHighLowDescriptionContextValueSource>
			                                  symbolDailyChangeHighLowDescriptionValueSourceFactory,
		                                  IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService,
		                                  IFactory<IPlaceOrderButtonDescriptionForMarketOrderValueSource>
			                                  placeOrderButtonDescriptionForMarketOrderValueSourceFactory,
		                                  IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext, ITaskFactory taskFactory)
			: base(tradeSideContext, symbolContext, sizeContext, commentContext, entryPriceContext, digitsInfoValueSourceFactory, symbolSelectorViewModelFactory,
				takeProfitViewModelFactory, stopLossViewModelFactory, spotQuoteSubscriptionManager, symbolQuotesViewModelFactory, priceDeviationValueSourceFactory,
				symbolStatusContextValueSource, dailyChangeValueSourceFactory, serverCommunicator, activateAccountService, tradeCommandFactory, tradingCommandService,
				tradingAccountInfo, brokerSpecificStringsProvider,
				sizeWithExpectedMarginViewModelFactory, taskSchedulersProvider, navigationCommandFactory, symbolDailyChangeHighLowDescriptionValueSourceFactory,
				afterOrderPlaceNavigationService, placeOrderButtonDescriptionForMarketOrderValueSourceFactory, afterPlaceOrderNavigationActionContext, taskFactory)
		{
			// Times the construction of the range control as a trace measurement; the lambda
			// builds the label only when the measure needs it.
			using (SystemTrace.Measure(() => "NewMarketOrderTabViewModel ctor"))
			{
				MarketRangeViewModel = marketRangeViewModelFactory.Create();
				// Registering the range as a validation child lets its errors count toward the
				// tab's validation state, so an invalid range is reflected by the tab.
				AddChildrenForValidation(MarketRangeViewModel);
				// Computes the range's error state at once instead of waiting for the first edit,
				// so validation is current from the start.
				MarketRangeViewModel.RefreshErrors();
			}
		}

		/// <summary>
		/// Assigned once in the constructor and owned by this tab; Dispose releases it.
		/// </summary>
		public IMarketRangeViewModel MarketRangeViewModel { get; }

		/// <summary>
		/// The chosen command depends on the range control's state when this is called. For
		/// example, with IsEnabled true and a range of 5, a market-range order carrying range 5 is
		/// built; with IsEnabled false, the range is ignored and the base command is returned.
		/// </summary>
		protected override IMarketOrderCommand CreateMarketOrderCommand(TradeSide tradeSide, ISymbol symbol, Common.Domain.Sizes.Size size, RelativeStopLoss stopLoss, decimal? takeProfit)
		{
			// The range value is read before the enabled check and is only used on the
			// market-range branch.
			var range = MarketRangeViewModel.Value;
			return MarketRangeViewModel.IsEnabled
				       ? TradeCommandFactory.CreateMarketRangeOrderCommand(
					       new MarketRangeOrderParameter("orderWindow", tradeSide, symbol, size, symbol.GetBaseSlippagePrice(tradeSide), range)
					       {
						       Comment = Comment,
						       StopLoss = stopLoss,
						       TakeProfitProtection = takeProfit
					       }
				       )
				       : base.CreateMarketOrderCommand(tradeSide, symbol, size, stopLoss, takeProfit);
		}

		/// <summary>
		/// The range view model is disposed first, while the base is still intact. Then the base
		/// tears down its own parts.
		/// </summary>
		public override void Dispose()
		{
			MarketRangeViewModel.Dispose();
			base.Dispose();
		}
	}
}
