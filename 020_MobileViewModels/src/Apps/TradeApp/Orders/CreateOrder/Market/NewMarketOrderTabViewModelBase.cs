/*
 * Shared view model for the market-order tab. It turns the selected trade side, symbol, size,
 * comment and stop-loss and take-profit inputs into a market order command and hands that command
 * to the trading command service. PlaceOrderCommand runs PlaceMarketOrder, and its can-execute
 * check combines validation errors, symbol status and the sell-enabled flag. Symbol, status and
 * trade-side changes make the command re-query that check. A successful result from a command
 * reported by the service triggers after-order navigation, using the action read once at
 * construction. Subclasses can change the order through CreateMarketOrderCommand and the
 * AddMarketOrderParameters hook.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Performance;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Core.Connection.Protobuf.Server;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Tasks;
using Core.GuiSettings;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Services.Performance;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using dorlaTor.API.Internals;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
	public class NewMarketOrderTabViewModelBase : NewOrderBaseTabViewModel, INewMarketOrderTabViewModelBase, IDisposable
	{
		private readonly IActivateAccountService _activateAccountService;

		private readonly ITradingCommandService _tradingCommandService;

		protected readonly ITradeCommandFactory TradeCommandFactory;

		/// <summary>
		/// Keeps the enum's default value unless the action context supplied one at construction;
		/// it is never updated afterwards.
		/// </summary>
		private AfterPlaceOrderNavigationAction _afterPlaceOrderNavigationAction;

		private readonly IAfterOrderPlaceNavigationService _afterOrderPlaceNavigationService;

		private readonly IAfterPlaceOrderNavigationActionContext _afterPlaceOrderNavigationActionContext;

		/// <summary>
		/// Computed through CalculateTabInfoMessage and refreshed only from OnSymbolStatusChanged.
		/// </summary>
		private readonly ICalculatedField<string> _tabInfoMessage;

		/// <summary>
		/// Reads the size context on each access, so the order uses the size current at placement
		/// time.
		/// </summary>
		private Size Size => SizeContext.Value;

		public override string TabInfoMessage => _tabInfoMessage.Value;

		public override INavigationCommand PlaceOrderCommand { get; }

		public override IThreadSafeValueSourceViewModel<string> PlaceOrderButtonDescriptionViewModel { get; }

		public override string Title { get; }

		public override string AnalyticScreenId => "NewMarketOrder";

		/// <summary>
		/// An empty validator is passed to the base. PlaceOrderCommand, Title, the tab message
		/// field and the button description are created only after
		/// RecreateSymbolDependentViewModels returns, so they are still unset while that call runs.
		/// </summary>
		[SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
		public NewMarketOrderTabViewModelBase(IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext, ISizeContext sizeContext, ICommentContext commentContext, IEntryPriceContext entryPriceContext, IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory, IFactory<ISymbolSelectorViewModel> symbolSelectorViewModelFactory, IMarketOrderTakeProfitViewModelFactory takeProfitViewModelFactory, IMarketOrderStopLossViewModelFactory stopLossViewModel, ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory, IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory, ISymbolStatusContextValueSource symbolStatusContextValueSource, IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory, IServerCommunicator serverCommunicator, IActivateAccountService activateAccountService, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService, ITradingAccountInfo tradingAccountInfo, IBrokerSpecificStringsProvider brokerSpecificStringsProvider, IFactory<ISizeWithExpectedMarginViewModel> sizeWithExpectedMarginViewModelFactory, ITaskSchedulersProvider taskSchedulersProvider, INavigationCommandFactory navigationCommandFactory, IFactory<ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory, IAfterOrderPlaceNavigationService afterOrderPlaceNavigationService, IFactory<IPlaceOrderButtonDescriptionForMarketOrderValueSource> placeOrderButtonDescriptionForMarketOrderValueSourceFactory, IAfterPlaceOrderNavigationActionContext afterPlaceOrderNavigationActionContext, ITaskFactory taskFactory) : base(tradeSideContext, symbolContext, sizeContext, commentContext, entryPriceContext, digitsInfoValueSourceFactory, symbolSelectorViewModelFactory, takeProfitViewModelFactory, stopLossViewModel, spotQuoteSubscriptionManager, symbolQuotesViewModelFactory, priceDeviationValueSourceFactory, dailyChangeValueSourceFactory, serverCommunicator, tradingAccountInfo, EmptyValidator.Instance, sizeWithExpectedMarginViewModelFactory, taskSchedulersProvider, symbolStatusContextValueSource, navigationCommandFactory, symbolDailyChangeHighLowDescriptionValueSourceFactory, brokerSpecificStringsProvider, taskFactory)
		{
			_afterOrderPlaceNavigationService = afterOrderPlaceNavigationService;
			_afterPlaceOrderNavigationActionContext = afterPlaceOrderNavigationActionContext;
			// Times the constructor body; the label is given as a lambda, and the measurement ends
			// when the using block closes.
			using (SystemTrace.Measure(() => "NewMarketOrderTabViewModelBase ctor"))
			{
				TradeCommandFactory = tradeCommandFactory;
				_tradingCommandService = tradingCommandService;
				// This subscription is removed in Dispose; until then the service keeps a
				// reference to this view model through the handler.
				_tradingCommandService.CommandExecuted += OnTradingCommandServiceCommandExecuted;
				_activateAccountService = activateAccountService;
				using (SystemTrace.Measure(() => "UpdateSymbolDependentViewModels()"))
					RecreateSymbolDependentViewModels();
				PlaceOrderCommand = NavigationCommandFactory.Create(PlaceMarketOrder, CanPlaceMarketOrder);
				Title = brokerSpecificStringsProvider.MarketOrderTabTitle;
				_tabInfoMessage = this.CreateCalculatedField(nameof(TabInfoMessage), CalculateTabInfoMessage);
				// This view model is owned here and disposed in Dispose.
				PlaceOrderButtonDescriptionViewModel = placeOrderButtonDescriptionForMarketOrderValueSourceFactory.Create().ToThreadSafeViewModel();
				SetAfterPlaceOrderNavigationActionIfNeeded();
			}
		}

		/// <summary>
		/// Returns null for every status icon except MarketBreak; in that case it returns the
		/// localized market-closed message.
		/// </summary>
		private string CalculateTabInfoMessage()
		{
			if (SymbolStatusContextValueSource.Value.SymbolStatusIcon != SymbolStatusIcon.MarketBreak)
				return null;
			return MobileStrings.MarketClosedOnlyPendingOrdersAreAccepted;
		}

		/// <summary>
		/// A null Action leaves the field at its default value.
		/// </summary>
		private void SetAfterPlaceOrderNavigationActionIfNeeded()
		{
			if (_afterPlaceOrderNavigationActionContext.Action != null)
				_afterPlaceOrderNavigationAction = _afterPlaceOrderNavigationActionContext.Action.Value;
		}

		/// <summary>
		/// The command argument is not inspected, so any successful command the service reports
		/// causes navigation, using the name of the symbol selected at that moment; results other
		/// than Successful are ignored.
		/// </summary>
		private void OnTradingCommandServiceCommandExecuted(ITradeCommand command, TradeOperationResult result)
		{
			if (result != TradeOperationResult.Successful)
				return;

			_afterOrderPlaceNavigationService.NavigateTo(_afterPlaceOrderNavigationAction, SymbolContext.Value.Name);
		}

		protected override void OnSymbolStatusChanged()
		{
			base.OnSymbolStatusChanged();
			_tabInfoMessage.Refresh();
		}

		/// <summary>
		/// When the activate-account service navigates away, the order is not built or sent.
		/// </summary>
		private void PlaceMarketOrder()
		{
			if (_activateAccountService.TryNavigateToActivateAccountIfNeed())
				return;

			var marketOrderCommand = CreateOrderCommand();
			_tradingCommandService.ExecuteCommandWithNotification(marketOrderCommand);
		}

		/// <summary>
		/// Take profit is null when disabled; otherwise it is the pips value from the take-profit
		/// control, converted through ToAbsDecimal.
		/// </summary>
		private IMarketOrderCommand CreateOrderCommand()
		{
			var tradeSide = TradeSideContext.Value;
			var symbol = SymbolContext.Value;
			var size = Size;
			var takeProfit = TakeProfitViewModel.IsEnabled ? (decimal?)TakeProfitViewModel.PipsValue.ToAbsDecimal() : null;

			return CreateMarketOrderCommand(tradeSide, symbol, size, GetStopLossProtection(), takeProfit);
		}

		/// <summary>
		/// Returns null when stop loss is disabled; otherwise it passes the pips distance, the
		/// selected trigger method and the trailing and guaranteed flags to
		/// RelativeStopLoss.TryCreate.
		/// </summary>
		private RelativeStopLoss GetStopLossProtection()
		{
			if (!StopLossViewModel.IsEnabled)
				return null;

			return RelativeStopLoss.TryCreate(
				StopLossViewModel.PipsValue.ToAbsDecimal(),
				StopLossViewModel.SelectedTriggerMethod.Value,
				StopLossViewModel.IsTrailingStopLoss,
				StopLossViewModel.IsGuaranteedStopLoss);
		}

		/// <summary>
		/// The parameter is tagged with the "orderWindow" label and live-data VWAP mode. The hook
		/// runs after the comment and protections are set, so a subclass can read or overwrite them
		/// before the command is created.
		/// </summary>
		protected virtual IMarketOrderCommand CreateMarketOrderCommand(TradeSide tradeSide, ISymbol symbol, Size size, RelativeStopLoss stopLoss, decimal? takeProfit)
		{
			var parameter = new MarketOrderParameter("orderWindow", tradeSide, symbol, size, VwapCalculationMode.LiveData)
			{
				Comment = Comment,
				StopLoss = stopLoss,
				TakeProfitProtection = takeProfit
			};
			AddMarketOrderParameters(parameter);
			return TradeCommandFactory.CreateMarketOrderCommand(parameter);
		}

		/// <summary>
		/// Empty extension point; overrides receive the fully populated parameter.
		/// </summary>
		protected virtual void AddMarketOrderParameters(MarketOrderParameter parameter)
		{
		}

		/// <summary>
		/// After the base handling, the command is re-queried twice: directly here, and again
		/// through HandleCanSellChanged.
		/// </summary>
		protected override void AfterSymbolChanged()
		{
			base.AfterSymbolChanged();
			PlaceOrderCommand.RaiseCanExecuteChanged();
			HandleCanSellChanged();
		}

		protected override void SymbolOnUpdated()
		{
			base.SymbolOnUpdated();
			HandleCanSellChanged();
		}

		/// <summary>
		/// Any change to sell availability can flip the Sell branch of CanPlaceMarketOrder, so the
		/// command is re-queried here.
		/// </summary>
		protected override void HandleCanSellChanged()
		{
			base.HandleCanSellChanged();
			PlaceOrderCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// The checks run in order: validation errors block first, then a symbol status that
		/// forbids market orders for the current side. Finally, a Sell order is blocked when
		/// selling is disabled; for example, Sell with IsSellEnabled false gives false, while Buy
		/// ignores the sell flag.
		/// </summary>
		protected virtual bool CanPlaceMarketOrder()
		{
			if (HasErrors)
				return false;

			if (!SymbolStatusContextValueSource.Value.IsMarketOrderCreationAllowed(TradeSideContext.Value))
				return false;

			return !(TradeSideContext.Value == TradeSide.Sell && !IsSellEnabled);
		}

		protected override void OnTradeSideContextValueChanged()
		{
			base.OnTradeSideContextValueChanged();
			PlaceOrderCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Detaches from the trading service before disposing owned view models, so no navigation
		/// can start during teardown.
		/// </summary>
		public override void Dispose()
		{
			_tradingCommandService.CommandExecuted -= OnTradingCommandServiceCommandExecuted;
			PlaceOrderButtonDescriptionViewModel.Dispose();
			base.Dispose();
		}
	}
}
