/*
 * Abstract base for a new-order tab. It keeps the trade side, the comment and the current symbol
 * in step with shared contexts, and it owns the child view models that make up the order form. The
 * constructor copies dependencies and creates thread-safe fields that write user edits back into
 * the contexts. It also subscribes to context, server and symbol-status events and binds the
 * current symbol. The selector, size, take-profit and stop-loss children are built only when
 * InitializeAsync runs on the main-thread scheduler. Quotes and daily change are built only when
 * the symbol is rebuilt. Server readiness, symbol readiness, symbol status and validation errors
 * all lead to PlaceOrderCommand.RaiseCanExecuteChanged, and Dispose undoes the subscriptions and
 * releases every child.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Equality;
using Common.Domain.Extensions;
using Common.Domain.Performance;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Quotes.ValueSources;
using Common.Domain.Trade;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Tasks;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Performance;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
	public abstract class NewOrderBaseTabViewModel : ViewModelWithInitialization, INewOrderTabViewModel
	{
		private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
		private readonly CancellationTokenSource _cancellationTokenSource;
		private readonly IThreadSafeField<string> _comment;
		private readonly ICommentContext _commentContext;
		private readonly IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> _dailyChangeValueSourceFactory;
		private readonly IEntryPriceContext _entryPriceContext;
		private readonly ICalculatedField<bool> _isSellEnabled;
		private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
		private readonly IServerCommunicator _serverCommunicator;
		private readonly IFactory<ISizeWithExpectedMarginViewModel> _sizeWithExpectedMarginViewModelFactory;
		private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
		private readonly IThreadSafeSymbolQuotesViewModelFactory _symbolQuotesViewModelFactory;
		private readonly IFactory<ISymbolSelectorViewModel> _symbolSelectorViewModelFactory;
		private readonly ISymbolStopLossViewModelFactory _symbolStopLossViewModelFactory;
		private readonly ISymbolTakeProfitViewModelFactory _takeProfitViewModelFactory;
		private readonly Core.Framework.Extension.Tasks.ITaskFactory _taskFactory;
		private readonly ITaskSchedulersProvider _taskSchedulersProvider;
		private readonly IMobileThreadSafeField<TradeSide> _tradeSide;

		protected readonly INavigationCommandFactory NavigationCommandFactory;
		protected readonly ISizeContext SizeContext;
		protected readonly ISymbolContext SymbolContext;
		protected readonly ISymbolStatusContextValueSource SymbolStatusContextValueSource;
		protected readonly IContext<TradeSide> TradeSideContext;
		protected readonly ITradingAccountInfo TradingAccountInfo;
		private IDailyChangeValueSourceViewModel _dailyChange;
		private Task _initialization;
		private ISizeWithExpectedMarginViewModel _sizeWithExpectedMarginViewModel;
		private ISubscription _spotQuotesSubscription;
		private ISymbolStopLossViewModel _stopLossViewModel;
		private ISymbol _symbol;
		private IMobileSymbolQuotesViewModel _symbolQuotesViewModel;
		private ISymbolSelectorViewModel _symbolSelectorViewModel;
		private ISymbolTakeProfitViewModel _takeProfitViewModel;

		public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

		protected NewOrderBaseTabViewModel(IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext, ISizeContext sizeContext,
			ICommentContext commentContext, IEntryPriceContext entryPriceContext,
			IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
			IFactory<ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
			ISymbolTakeProfitViewModelFactory takeProfitViewModelFactory, ISymbolStopLossViewModelFactory stopLossViewModelFactory,
			ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
			IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
			IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
			IServerCommunicator serverCommunicator, ITradingAccountInfo tradingAccountInfo, IAbstractValidator validator,
			IFactory<ISizeWithExpectedMarginViewModel> sizeWithExpectedMarginViewModelFactory, ITaskSchedulersProvider taskSchedulersProvider,
			ISymbolStatusContextValueSource symbolStatusContextValueSource, INavigationCommandFactory navigationCommandFactory,
			IFactory<ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory,
			IBrokerSpecificStringsProvider brokerSpecificStringsProvider, Core.Framework.Extension.Tasks.ITaskFactory taskFactory)
			: base(validator)
		{
			// The trace measures constructor cost only; with logging mode None it produces no log
			// output.
			using (SystemTrace.Measure("NewMarketOrderTabViewModelBase base.ctor", loggingMode: SystemTraceLoggingMode.None))
			{
				_brokerSpecificStringsProvider = brokerSpecificStringsProvider;
				_taskFactory = taskFactory;
				_symbolSelectorViewModelFactory = symbolSelectorViewModelFactory;
				_takeProfitViewModelFactory = takeProfitViewModelFactory;
				_sizeWithExpectedMarginViewModelFactory = sizeWithExpectedMarginViewModelFactory;
				_taskSchedulersProvider = taskSchedulersProvider;
				_commentContext = commentContext;
				_spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
				_symbolQuotesViewModelFactory = symbolQuotesViewModelFactory;
				_priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
				_dailyChangeValueSourceFactory = dailyChangeValueSourceFactory;
				_serverCommunicator = serverCommunicator;
				_symbolStopLossViewModelFactory = stopLossViewModelFactory;
				TradingAccountInfo = tradingAccountInfo;
				TradeSideContext = tradeSideContext;
				NavigationCommandFactory = navigationCommandFactory;
				SymbolStatusContextValueSource = symbolStatusContextValueSource;
				SizeContext = sizeContext;
				SymbolContext = symbolContext;
				_entryPriceContext = entryPriceContext;
				// The digits view model is built from the symbol context itself, not from one
				// symbol, so it follows later symbol changes.
				DigitsInfoViewModel = digitsInfoValueSourceFactory.Create(symbolContext).ToThreadSafeViewModel();

				// Both fields start from the contexts' current values. Their callbacks push each
				// local edit back into the matching context. The context ValueChanged handlers
				// push outside changes back into the fields, so the two stay in step in both
				// directions.
				_tradeSide = MobileThreadSafeFields.CreateMutable(this, tradeSideContext.Value, OnTradeSideChanged);
				_comment = MobileThreadSafeFields.CreateMutable(this, _commentContext.Value, OnCommentChanged);

				// Reads IsShortSellingEnabled from whatever symbol the context holds when the
				// field is evaluated. HandleCanSellChanged calls Refresh to evaluate it again.
				_isSellEnabled = CalculatedFields.CreateCalculatedField(this, nameof(IsSellEnabled),
					() => SymbolContext.Value.IsShortSellingEnabled);
				_commentContext.ValueChanged += CommentContextOnValueChanged;
				_serverCommunicator.IsReadyChanged += ServerCommunicatorOnIsReadyChanged;
				TradeSideContext.ValueChanged += OnTradeSideContextValueChanged;
				SymbolContext.ValueChanged += OnSymbolChanged;
				SymbolStatusContextValueSource.Invalidated += OnSymbolStatusChanged;

				// Only binds the symbol's events and its spot-quote subscription. The quotes and
				// daily-change view models are created later, by OnSymbolChanged or by a subclass
				// that calls RecreateSymbolDependentViewModels.
				InitializeSymbolFromContext();
				ChangeHighLowDescriptionViewModel = symbolDailyChangeHighLowDescriptionValueSourceFactory.Create().ToThreadSafeViewModel();
				// Dispose cancels this token. InitializeAsync hands it to the task that builds the
				// child view models.
				_cancellationTokenSource = new CancellationTokenSource();
			}
		}

		private ISymbol Symbol
		{
			// Detaches from the previous symbol and ends its spot-quote subscription before
			// storing the new one, then attaches and subscribes for the new one. Setting null only
			// detaches, which is how Dispose releases the symbol.
			set
			{
				if (_symbol != null)
				{
					_symbol.IsReadyChanged -= SymbolOnIsReadyChanged;
					_symbol.Updated -= SymbolOnUpdated;
				}
				_spotQuotesSubscription?.Unsubscribe();

				_symbol = value;

				if (_symbol != null)
				{
					_symbol.IsReadyChanged += SymbolOnIsReadyChanged;
					_symbol.Updated += SymbolOnUpdated;
					_spotQuotesSubscription = _spotQuoteSubscriptionManager.SubscribeToSymbols(_symbol.AsArray());
				}
			}
		}

		public virtual string CreateOrderButtonTitle { get { return _brokerSpecificStringsProvider.NewOrderButtonTitle; } }


		public bool IsSellEnabled { get { return _isSellEnabled.Value; } }

		public IThreadSafeValueSourceViewModel<string> ChangeHighLowDescriptionViewModel { get; }
		public IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }

		public abstract INavigationCommand PlaceOrderCommand { get; }
		public abstract IThreadSafeValueSourceViewModel<string> PlaceOrderButtonDescriptionViewModel { get; }

		/// <summary>
		/// The first call starts InitializePrivate on the main thread and keeps the task. Later or
		/// overlapping calls await that same task, so the children are built once.
		/// </summary>
		public async Task InitializeAsync()
		{
			if (_initialization == null)
			{
				_initialization = _taskFactory.StartNew(InitializePrivate, _cancellationTokenSource.Token, _taskSchedulersProvider.MainThread);
			}

			await _initialization.HandleCancellation();
		}

		public IDailyChangeValueSourceViewModel DailyChange
		{
			get { return _dailyChange; }
			private set
			{
				// Assigning the same instance does nothing. Any other value disposes the previous
				// daily-change view model before replacing it and raising the change.
				if (_dailyChange == value)
				{
					return;
				}

				_dailyChange?.Dispose();

				_dailyChange = value;
				RaisePropertyChanged(() => DailyChange);
			}
		}


		public ISymbolSelectorViewModel SymbolSelectorViewModel
		{
			get { return _symbolSelectorViewModel; }
			private set
			{
				_symbolSelectorViewModel = value;
				RaisePropertyChanged(() => SymbolSelectorViewModel);
			}
		}

		public ISymbolTakeProfitViewModel TakeProfitViewModel
		{
			get { return _takeProfitViewModel; }
			private set
			{
				_takeProfitViewModel = value;
				RaisePropertyChanged(() => TakeProfitViewModel);
			}
		}

		public ISymbolStopLossViewModel StopLossViewModel
		{
			get { return _stopLossViewModel; }
			private set
			{
				_stopLossViewModel = value;
				RaisePropertyChanged(() => StopLossViewModel);
			}
		}

		public IMobileSymbolQuotesViewModel SymbolQuotesViewModel
		{
			get { return _symbolQuotesViewModel; }
			private set
			{
				// The same-instance check stops the current quotes view model from being disposed
				// when it is assigned again.
				if (_symbolQuotesViewModel == value)
				{
					return;
				}
				_symbolQuotesViewModel?.Dispose();

				_symbolQuotesViewModel = value;
				RaisePropertyChanged(() => SymbolQuotesViewModel);
			}
		}

		/// <summary>
		/// Passed to the field's Set as the property name, so it must stay equal to the TradeSide
		/// property's name.
		/// </summary>
		private const string TradeSideProperty = "TradeSide";

		public TradeSide TradeSide
		{
			get { return _tradeSide.Get(); }
			set { _tradeSide.Set(value, TradeSideProperty); }
		}

		/// <summary>
		/// Must stay equal to the Comment property's name for the same reason as TradeSideProperty.
		/// </summary>
		private const string CommentProperty = "Comment";

		public string Comment
		{
			get { return _comment.Get(); }
			set { _comment.Set(value, CommentProperty); }
		}

		public ISizeWithExpectedMarginViewModel SizeWithExpectedMarginViewModel
		{
			get { return _sizeWithExpectedMarginViewModel; }
			private set
			{
				_sizeWithExpectedMarginViewModel = value;
				RaisePropertyChanged(() => SizeWithExpectedMarginViewModel);
			}
		}

		public abstract string Title { get; }
		public virtual string TabInfoMessage => null;
		public abstract string AnalyticScreenId { get; }

		/// <summary>
		/// Returns null until InitializeAsync has been called once.
		/// </summary>
		protected override Task GetInitializationTask()
		{
			return _initialization;
		}

		/// <summary>
		/// Symbol status can change whether an order may be placed, so the command re-evaluates
		/// CanExecute.
		/// </summary>
		protected virtual void OnSymbolStatusChanged()
		{
			PlaceOrderCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Runs on the main-thread scheduler. Take-profit and stop-loss share this tab's symbol,
		/// trade-side and entry-price contexts, and take-profit also gets the size context. All
		/// three are then registered for validation with this view model.
		/// </summary>
		private void InitializePrivate()
		{
			SymbolSelectorViewModel = _symbolSelectorViewModelFactory.Create();
			SizeWithExpectedMarginViewModel = _sizeWithExpectedMarginViewModelFactory.Create();
			TakeProfitViewModel = _takeProfitViewModelFactory.Create(SymbolContext, TradeSideContext, _entryPriceContext, SizeContext);
			StopLossViewModel = _symbolStopLossViewModelFactory.Create(SymbolContext, TradeSideContext, _entryPriceContext);
			AddChildrenForValidation(SizeWithExpectedMarginViewModel, TakeProfitViewModel, StopLossViewModel);
		}

		private void OnCommentChanged(string latestValue)
		{
			_commentContext.Value = latestValue;
		}

		private void OnTradeSideChanged(TradeSide latestValue)
		{
			TradeSideContext.Value = latestValue;
		}

		/// <summary>
		/// Copies an outside comment change into the field; the field's own callback then writes it
		/// back to the context.
		/// </summary>
		private void CommentContextOnValueChanged()
		{
			Comment = _commentContext.Value;
		}

		private void ServerCommunicatorOnIsReadyChanged()
		{
			PlaceOrderCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// The order matters. First the symbol events and quote subscription move to the new
		/// symbol, then the quotes and daily change are rebuilt for it, and only then does the
		/// subclass hook run.
		/// </summary>
		private void OnSymbolChanged()
		{
			InitializeSymbolFromContext();

			RecreateSymbolDependentViewModels();
			AfterSymbolChanged();
		}

		private void InitializeSymbolFromContext()
		{
			Symbol = SymbolContext.Value;
		}

		/// <summary>
		/// The daily change is built from a price-deviation source for the context's current
		/// symbol. Each call replaces both the quotes and the daily-change view models.
		/// </summary>
		protected void RecreateSymbolDependentViewModels()
		{
			SymbolQuotesViewModel?.Dispose();
			SymbolQuotesViewModel = _symbolQuotesViewModelFactory.Create(SymbolContext.Value);

			DailyChange?.Dispose();

			IValueSourcePerDependency<PriceDeviation?> priceDeviationValueSource = _priceDeviationValueSourceFactory.CreateDailyChange(SymbolContext.Value);
			DailyChange = _dailyChangeValueSourceFactory.Create(priceDeviationValueSource);
		}

		/// <summary>
		/// Subclasses that override this should call the base version, or IsSellEnabled will not be
		/// refreshed after a symbol change.
		/// </summary>
		protected virtual void AfterSymbolChanged()
		{
			HandleCanSellChanged();
		}

		/// <summary>
		/// A symbol update can change IsShortSellingEnabled, so the sell state is recomputed.
		/// </summary>
		protected virtual void SymbolOnUpdated()
		{
			HandleCanSellChanged();
		}

		protected virtual void HandleCanSellChanged()
		{
			_isSellEnabled.Refresh();
		}

		private void SymbolOnIsReadyChanged()
		{
			PlaceOrderCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Virtual, so subclasses can react to a trade-side change coming from the shared context.
		/// </summary>
		protected virtual void OnTradeSideContextValueChanged()
		{
			TradeSide = TradeSideContext.Value;
		}

		/// <summary>
		/// Null-checked, unlike the other handlers, so an errors change raised while
		/// PlaceOrderCommand is not yet available does nothing.
		/// </summary>
		protected override void OnErrorsChanged()
		{
			base.OnErrorsChanged();

			PlaceOrderCommand?.RaiseCanExecuteChanged();
		}

		public override void Dispose()
		{
			// NOTE: Unsubscribe from all external events only.
			TradeSideContext.ValueChanged -= OnTradeSideContextValueChanged;
			// External handlers are removed first, so no event can reach child view models that
			// are disposed further down.
			SymbolContext.ValueChanged -= OnSymbolChanged;
			_commentContext.ValueChanged -= CommentContextOnValueChanged;
			_serverCommunicator.IsReadyChanged -= ServerCommunicatorOnIsReadyChanged;
			SymbolStatusContextValueSource.Invalidated -= OnSymbolStatusChanged;

			_cancellationTokenSource.CancelAndDispose();
			PlaceOrderCommand.Dispose();

			_tradeSide.Dispose();
			_comment.Dispose();

			SymbolQuotesViewModel?.Dispose();

			// Goes through the Symbol setter, which detaches the symbol's handlers and ends the
			// spot-quote subscription.
			Symbol = null;

			SymbolSelectorViewModel?.Dispose();
			TakeProfitViewModel?.Dispose();
			StopLossViewModel?.Dispose();
			DailyChange?.Dispose();
			DigitsInfoViewModel?.Dispose();
			SizeWithExpectedMarginViewModel?.Dispose();
			ChangeHighLowDescriptionViewModel.Dispose();
			base.Dispose();
		}
	}

	/// <summary>
	/// Shown only for status icons other than Open and Closed. For example, Open hides the message,
	/// Closed hides it, and any other icon shows it.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(ISymbolStatusMessageForCreateOrderViewModel))]
	public class SymbolStatusMessageForCreateOrderViewModel : SymbolStatusMessageViewModel, ISymbolStatusMessageForCreateOrderViewModel
	{
		public SymbolStatusMessageForCreateOrderViewModel(ISymbolStatusContextValueSource symbolStatusContextValueSource,
			ITutorialStateMachine tutorialStateMachine) : base(symbolStatusContextValueSource, tutorialStateMachine)
		{
		}

		protected override bool CalculateIfMessageVisibleFromStatus()
		{
			var statusIcon = SymbolStatusContextValueSource.Value.SymbolStatusIcon;
			
			return statusIcon != SymbolStatusIcon.Open
				&& statusIcon != SymbolStatusIcon.Closed;
		}
	}
}
