/*
 * Drives the screen that edits or cancels one existing pending order. InitializeAsync looks up the
 * order by id, builds symbol, side, entry price, size and stop-loss contexts in a child lifetime
 * scope, then resolves the entry price, take profit, stop loss and expiry editors from that same
 * scope. CanModify and CanCancel combine symbol status, connection readiness, validation errors
 * and change tracking, and several events re-raise CanExecuteChanged on the two commands so
 * buttons follow those inputs. ExecuteModify and ExecuteCancel build a command from the current
 * state, hand it to the trading command service and close the screen. Dispose removes each event
 * subscription the class makes and releases what it owns.
 */
using System;
using Common.Domain.Extensions;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    /// <summary>
    /// Modifies a pending order.
    /// </summary>
    /// <seealso cref="Mobile.ViewModels.Apps.TradeApp.Orders.Modify.IModifyPendingOrderViewModel" />
    /// <seealso cref="Mobile.ViewModels.IFullScreenViewModel" />
    /// <seealso cref="Mobile.ViewModels.Analytic.IAnalyticIdProvider" />
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.PerDependency,
        typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.IModifyPendingOrderViewModel),
        typeof(Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModel))]
    public class ModifyPendingOrderViewModel :
        Mobile.ViewModels.Main.PageViewModel<Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModelParameters>,
        Mobile.ViewModels.Apps.TradeApp.Orders.Modify.IModifyPendingOrderViewModel
    {
        private readonly Mobile.ViewModels.DailyChange.IDailyChangeValueSourceViewModelFactory _dailyChangeValueSourceFactory;
        private readonly Core.Container.IFactory<Mobile.Domain.Context.ISymbolContext, Mobile.ViewModels.Controls.Base.IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
        /// <summary>
        /// Child scope begun in the constructor; the screen's contexts and resolved child view
        /// models come from it, and Dispose disposes it.
        /// </summary>
        private readonly Core.Container.ILifetimeScope _lifetimeScope;
        /// <summary>
        /// Thread-safe backing store for LimitRange, created with this instance as its owner and
        /// disposed in Dispose.
        /// </summary>
        private readonly Mobile.ViewModels.Threading.IMobileThreadSafeField<decimal> _limitRange;
        private readonly Mobile.ViewModels.Navigation.INavigationService _navigationService;
        private readonly Common.ViewModels.Orders.Factories.IOrderCommandFactory _orderCommandFactory;
        private readonly Common.Domain.Trading.Orders.IOrderRepository _orderRepository;
        private readonly Common.ViewModels.Formatting.ISizeFormatter _sizeFormatter;
        private readonly Common.Domain.Connection.IServerConnectionStatusProvider _serverConnectionStatusProvider;
        /// <summary>
        /// Used both in InitializeViewModels and again on every symbol context change to rebuild
        /// SymbolQuotesViewModel.
        /// </summary>
        private readonly Mobile.ViewModels.Symbols.IMobileSymbolQuotesViewModelFactory _symbolQuotesViewModelFactory;
        private readonly Common.Domain.Trading.ITradeCommandFactory _tradeCommandFactory;
        private readonly Common.Domain.Trading.ITradingCommandService _tradingCommandService;
        /// <summary>
        /// Converts the expiry entered in user time to UTC in ExecuteModify.
        /// </summary>
        private readonly Common.Domain.Time.IObsoleteUserTimeService _userTimeService;

        /// <summary>
        /// Combines the HasChanges state of the four editors; its HasChangesChanged event refreshes
        /// ModifyCommand.
        /// </summary>
        private Common.ViewModels.ChangesTracking.IHasChangesAggregator _childViewModelsHasChangesAggregator;
        private Mobile.ViewModels.DailyChange.IDailyChangeValueSourceViewModel _dailyChange;
        /// <summary>
        /// Starts true so the progress bar shows until InitializeAsync finishes; it also follows
        /// the order repository's loading flag.
        /// </summary>
        private bool _isNeedToShowProgressBar = true;
        private string _orderDescription;
        private Mobile.ViewModels.Symbols.IMobileSymbolQuotesViewModel _symbolQuotesViewModel;
        /// <summary>
        /// Watches the order being edited; its Context supplies PendingOrder and its ItemNotFound
        /// event closes the screen.
        /// </summary>
        private Mobile.ViewModels.Base.IRepositoryContextWatcher<Common.Domain.Trading.Orders.IOrder> _pendingOrderContextWatcher;
        /// <summary>
        /// Holds the size being edited, seeded with the order's submitted size; HasAnyChanges
        /// compares its value with that submitted size.
        /// </summary>
        private Mobile.Domain.Context.ISizeContext _sizeContext;
        private Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IUISizeKindValueSource _sizeKindValueSource;
        private Mobile.Domain.Context.ISymbolContext _symbolContext;
        private Mobile.ViewModels.Base.IRepositoryContextWatcher<Common.Domain.Symbols.ISymbol> _symbolContextWatcher;
        /// <summary>
        /// Symbol status source created in InitializeAsync; while it is null, CanModify and
        /// CanCancel both return false.
        /// </summary>
        private Common.Domain.ValueSources.IValueSourcePerDependency<Common.Domain.Symbols.SymbolStatus.ISymbolStatus> _symbolStatusValueSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifyPendingOrderViewModel"/> class.
        /// </summary>
        /// <param name="orderCommandFactory">The order command factory.</param>
        /// <param name="tradeCommandFactory">The trade command factory.</param>
        /// <param name="tradingCommandService">The trading command service.</param>
        /// <param name="userTimeService">The user time service.</param>
        /// <param name="digitsInfoValueSourceFactory">The digits info value source factory.</param>
        /// <param name="symbolQuotesViewModelFactory">The symbol quotes view model factory.</param>
        /// <param name="dailyChangeValueSourceFactory">The daily change value source factory.</param>
        /// <param name="serverConnectionStatusProvider">The server connection status provider.</param>
        /// <param name="parentLifetimeScope">The parent lifetime scope.</param>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="mainThreadDispatcher">The main thread dispatcher.</param>
        /// <param name="privateCancellationTokenFactory">The private cancellation token factory.</param>
        /// <param name="orderRepository">The order repository.</param>
        /// <param name="sizeFormatter">The size formatter.</param>
        public ModifyPendingOrderViewModel(
            Common.ViewModels.Orders.Factories.IOrderCommandFactory orderCommandFactory,
            Common.Domain.Trading.ITradeCommandFactory tradeCommandFactory,
            Common.Domain.Trading.ITradingCommandService tradingCommandService,
            Common.Domain.Time.IObsoleteUserTimeService userTimeService,
            Core.Container.IFactory<Mobile.Domain.Context.ISymbolContext, Mobile.ViewModels.Controls.Base.IDigitsInfoValueSource>
                digitsInfoValueSourceFactory,
            Mobile.ViewModels.Symbols.IMobileSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
            Mobile.ViewModels.DailyChange.IDailyChangeValueSourceViewModelFactory dailyChangeValueSourceFactory,
            Common.Domain.Connection.IServerConnectionStatusProvider serverConnectionStatusProvider,
            Core.Container.ILifetimeScope parentLifetimeScope,
            Mobile.ViewModels.Navigation.INavigationService navigationService,
            Core.Framework.Extension.Threading.IMainThreadDispatcher mainThreadDispatcher,
            Core.Framework.Extension.Cancellation.IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            Common.Domain.Trading.Orders.IOrderRepository orderRepository,
            Common.ViewModels.Formatting.ISizeFormatter sizeFormatter)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, ModifyPendingOrderViewModelValidator.Instance,
                   Common.ViewModels.Validation.ValidationMode.Always)
        {
            // Begins a child scope so the contexts and editors created for this screen are kept
            // apart from the parent and released together in Dispose.
            _lifetimeScope = parentLifetimeScope.BeginLifetimeScope();
            _tradingCommandService = tradingCommandService;
            _orderCommandFactory = orderCommandFactory;
            _tradeCommandFactory = tradeCommandFactory;
            _symbolQuotesViewModelFactory = symbolQuotesViewModelFactory;
            _userTimeService = userTimeService;
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
            _dailyChangeValueSourceFactory = dailyChangeValueSourceFactory;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _navigationService = navigationService;
            _orderRepository = orderRepository;
            _sizeFormatter = sizeFormatter;

            _limitRange = Mobile.ViewModels.Threading.MobileThreadSafeFields.CreateMutable<decimal>(this);

            // Connection readiness is one of the CanModify conditions, so each readiness change
            // must re-evaluate ModifyCommand.
            _serverConnectionStatusProvider.IsReadyChanged += OnConnectionIsReadyChanged;

            // Each RaiseCanExecuteChanged call elsewhere in the class re-runs CanCancel or
            // CanModify for these commands.
            CancelCommand = new Mobile.ViewModels.Commands.MobileRelayCommand(ExecuteCancel, CanCancel, true);
            ModifyCommand = new Mobile.ViewModels.Commands.MobileRelayCommand(ExecuteModify, CanModify, true);

            // Subscribed from construction, so the progress bar tracks repository loading both
            // before and after initialization; removed in Dispose.
            _orderRepository.IsLoadingChanged += OnOrderRepositoryIsLoadingChanged;
        }

        /// <summary>
        /// Reads the order's current value from the watcher on every access, so it reflects
        /// updates; it only works after InitializeContexts has stored the watcher, since before
        /// that the watcher field is null.
        /// </summary>
        private Common.Domain.Trading.Orders.IOrder PendingOrder => _pendingOrderContextWatcher.Context.Value;

        /// <summary>
        /// Gets the change high low description view model.
        /// </summary>
        public Mobile.ViewModels.ValueSources.Threading.IThreadSafeValueSourceViewModel<string> ChangeHighLowDescriptionViewModel { get; private set; }

        /// <summary>
        /// Gets a value indicating whether is need to show progress bar.
        /// </summary>
        public bool IsNeedToShowProgressBar
        {
            get => _isNeedToShowProgressBar;
            private set
            {
                // Skips the notification when the value is unchanged, so repeated loading events
                // do not re-raise PropertyChanged.
                if (_isNeedToShowProgressBar == value)
                {
                    return;
                }

                _isNeedToShowProgressBar = value;

                RaisePropertyChanged(nameof(IsNeedToShowProgressBar));
            }
        }

        /// <summary>
        /// Gets the stop loss view model.
        /// </summary>
        /// <value>
        /// The stop loss view model.
        /// </value>
        public Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderStopLossViewModel StopLossViewModel { get; private set; }

        /// <summary>
        /// Gets the take profit view model.
        /// </summary>
        /// <value>The take profit view model.</value>
        public Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderTakeProfitViewModel TakeProfitViewModel { get; private set; }

        /// <summary>
        /// Gets the size view model with description.
        /// </summary>
        public Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize.ISizeViewModelWithDescription SizeViewModelWithDescription { get; private set; }

        /// <summary>
        /// Gets the daily change.
        /// </summary>
        public Mobile.ViewModels.DailyChange.IDailyChangeValueSourceViewModel DailyChange
        {
            get => _dailyChange;
            private set
            {
                if (_dailyChange == value)
                {
                    return;
                }

                _dailyChange = value;
                RaisePropertyChanged(nameof(DailyChange));
            }
        }

        private Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IUISizeKindValueSource SizeKindValueSource => _sizeKindValueSource;

        private Common.Domain.Sizes.UISizeKind UISizeKind => SizeKindValueSource.Value;

        /// <summary>
        /// Current value of the size context; CalculateOrderDescription formats it into
        /// OrderDescription.
        /// </summary>
        private Common.Domain.Sizes.Size Size => _sizeContext.Value;

        /// <summary>
        /// Gets the order description.
        /// </summary>
        /// <value>The order description.</value>
        public string OrderDescription
        {
            get => _orderDescription;
            private set
            {
                if (_orderDescription == value)
                {
                    return;
                }

                _orderDescription = value;
                RaisePropertyChanged(nameof(OrderDescription));
            }
        }

        /// <summary>
        /// Gets the symbol quotes view model.
        /// </summary>
        /// <value>The symbol quotes view model.</value>
        public Mobile.ViewModels.Symbols.IMobileSymbolQuotesViewModel SymbolQuotesViewModel
        {
            get => _symbolQuotesViewModel;
            private set
            {
                // Disposes the previous quotes view model before storing the new one, so each
                // replacement after a symbol change releases the old instance; this class owns
                // whatever is assigned here.
                _symbolQuotesViewModel?.Dispose();

                _symbolQuotesViewModel = value;
                RaisePropertyChanged(nameof(SymbolQuotesViewModel));
            }
        }

        /// <summary>
        /// Gets the limit range.
        /// </summary>
        public decimal LimitRange
        {
            // Reads and writes go through the thread-safe field; the validator checks this value
            // and HasAnyChanges compares it with the order's stored slippage.
            get => _limitRange.Get();
            set => _limitRange.Set(value);
        }

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        public Mobile.ViewModels.Commands.IMobileCommand CancelCommand { get; }

        /// <summary>
        /// Gets the modify command.
        /// </summary>
        public Mobile.ViewModels.Commands.IMobileCommand ModifyCommand { get; }

        /// <summary>
        /// Gets a value that indicates whether this instance is stop or stop limit order.
        /// </summary>
        public bool IsStopOrStopLimitOrder { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance has limit range.
        /// </summary>
        public bool HasLimitRange { get; private set; }

        /// <summary>
        /// Gets the digits info view model.
        /// </summary>
        public Mobile.ViewModels.ValueSources.Threading.IThreadSafeValueSourceViewModel<Common.Domain.DigitsInfo> DigitsInfoViewModel { get; private set; }

        /// <summary>
        /// Gets the entry price view model.
        /// </summary>
        public Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderEntryPriceViewModel EntryPriceViewModel { get; private set; }

        /// <summary>
        /// Gets the expiry view model.
        /// </summary>
        public Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderExpiryViewModel ExpiryViewModel { get; private set; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public override string Title => Mobile.LocalizedStrings.MobileStrings.ModifyPendingOrder;

        /// <summary>
        /// Gets the analytic screen identifier.
        /// </summary>
        public override string AnalyticScreenId => "ModifyPendingOrder";

        /// <summary>
        /// Mirrors the repository's loading flag onto the progress bar; InitializeAsync also sets
        /// it false once setup completes.
        /// </summary>
        private void OnOrderRepositoryIsLoadingChanged()
        {
            IsNeedToShowProgressBar = _orderRepository.IsLoading;
        }

        /// <summary>
        /// Initializes the asynchronous.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        protected override async System.Threading.Tasks.Task InitializeAsync(
            Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ModifyPendingOrderViewModelParameters parameters,
            Core.Framework.Extension.Cancellation.IPublicCancellationToken cancellationToken)
        {
            // Base initialization runs first; the contexts must then exist before
            // InitializeViewModels resolves the editors from the scope.
            await base.InitializeAsync(parameters, cancellationToken);

            // When no order watcher is created, the screen closes and no editors, symbol status
            // source or command refresh are set up, so those fields stay null.
            if (!await InitializeContexts(parameters.OrderId, cancellationToken))
            {
                CloseScreen();

                return;
            }

            InitializeViewModels();

            // The symbol status source needs the symbol value from the context built above; its
            // Invalidated event refreshes both commands whenever the status changes.
            Common.Domain.Symbols.SymbolStatus.Factories.ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory =
                _lifetimeScope.Resolve<Common.Domain.Symbols.SymbolStatus.Factories.ISymbolStatusValueSourceFactory>();
            _symbolStatusValueSource = symbolStatusValueSourceFactory.CreateValueSource(_symbolContext.Value);
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;

            // Until now CanCancel and CanModify returned false because the status source was null,
            // so both commands are re-evaluated once it exists.
            CancelCommand.RaiseCanExecuteChanged();
            ModifyCommand.RaiseCanExecuteChanged();

            IsNeedToShowProgressBar = false;
        }

        /// <summary>
        /// Builds the screen's contexts in the child scope and returns false only when no watcher
        /// is created for the given order id.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> InitializeContexts(
            long orderId,
            Core.Framework.Extension.Cancellation.IPublicCancellationToken cancellationToken)
        {
            Mobile.ViewModels.Base.IRepositoryContextWatcher<Common.Domain.Trading.Orders.IOrder> watcher =
                await _lifetimeScope.CreateContextWithWatcherAsync<Common.Domain.Trading.Orders.IOrder>(orderId, cancellationToken);

            // A null watcher makes InitializeAsync close the screen before anything else is built.
            if (watcher == null)
            {
                return false;
            }

            // The watcher must be stored before the next steps, because PendingOrder reads through
            // it to get the symbol name, model, side and size.
            _pendingOrderContextWatcher = watcher;
            _pendingOrderContextWatcher.ItemNotFound += OnPendingOrderNotFound;

            // The symbol watcher is looked up by the order's symbol name; if that symbol is later
            // not found, the screen closes.
            _symbolContextWatcher = await _lifetimeScope.CreateSymbolContextWithWatchersAsync(PendingOrder.SymbolName, cancellationToken);
            _symbolContextWatcher.ItemNotFound += OnSymbolNotFound;

            // Symbol context seeded with the order's symbol model; a later change of its value
            // rebuilds SymbolQuotesViewModel.
            _symbolContext = Core.Container.ComponentContextExtensions.Create<Common.Domain.Symbols.ISymbol, Mobile.Domain.Context.ISymbolContext>(_lifetimeScope, PendingOrder.SymbolModel);
            _symbolContext.ValueChanged += OnSymbolContextValueChanged;

            // Trade side, an empty entry price, the submitted size and a stop-loss context are
            // created in the same scope before InitializeViewModels resolves the editors from it.
            _lifetimeScope.CreateContext(PendingOrder.TradeSide);
            Core.Container.ComponentContextExtensions.Create<Common.Domain.EntryPrice, Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices.IEntryPriceContext>(_lifetimeScope, 
                new Common.Domain.EntryPrice(null));

            _sizeContext = Core.Container.ComponentContextExtensions.Create<Common.Domain.Sizes.Size, Mobile.Domain.Context.ISizeContext>(_lifetimeScope, PendingOrder.SubmittedSize);
            Core.Container.ComponentContextExtensions.Create<Mobile.Domain.Context.IStopLossContext>(_lifetimeScope);
            _sizeKindValueSource = _lifetimeScope.Resolve<Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence.IUISizeKindValueSource>();
            // DigitsInfoViewModel follows the symbol context and is wrapped for thread-safe
            // access.
            DigitsInfoViewModel = _digitsInfoValueSourceFactory.Create(_symbolContext).ToThreadSafeViewModel();

            return true;
        }

        /// <summary>
        /// Resolves the display and editor view models, wires change tracking, derives the
        /// order-type flags and limit range, registers children for validation, then notifies
        /// bindings of all properties in one call.
        /// </summary>
        private void InitializeViewModels()
        {
            Common.Domain.Symbols.ISymbol symbol = _symbolContext.Value;

            SizeViewModelWithDescription = _lifetimeScope.Resolve<Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize.ISizeViewModelWithDescription>();

            // Quotes, daily change and the high/low description are all built for the order's
            // symbol.
            SymbolQuotesViewModel = _symbolQuotesViewModelFactory.Create(symbol);
            DailyChange = _dailyChangeValueSourceFactory.Create(symbol);
            ChangeHighLowDescriptionViewModel = _lifetimeScope.Resolve<Core.Container.IFactory<Mobile.Domain.Context.ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource>>()
                .Create(_symbolContext).ToThreadSafeViewModel();

            // The four editors are each created over the same order context, so they all edit the
            // same pending order.
            EntryPriceViewModel = _lifetimeScope.Resolve<Core.Container.IFactory<Mobile.Domain.Context.IContext<Common.Domain.Trading.Orders.IOrder>, Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderEntryPriceViewModel>>()
                .Create(_pendingOrderContextWatcher.Context);
            TakeProfitViewModel = _lifetimeScope.Resolve<Core.Container.IFactory<Mobile.Domain.Context.IContext<Common.Domain.Trading.Orders.IOrder>, Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderTakeProfitViewModel>>()
                .Create(_pendingOrderContextWatcher.Context);
            StopLossViewModel = _lifetimeScope.Resolve<Core.Container.IFactory<Mobile.Domain.Context.IContext<Common.Domain.Trading.Orders.IOrder>, Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderStopLossViewModel>>()
                .Create(_pendingOrderContextWatcher.Context);
            ExpiryViewModel = _lifetimeScope.Resolve<Core.Container.IFactory<Mobile.Domain.Context.IContext<Common.Domain.Trading.Orders.IOrder>, Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels.IModifyOrderExpiryViewModel>>()
                .Create(_pendingOrderContextWatcher.Context);

            // Size is not among the aggregated editors, so the size context's ValueChanged is
            // subscribed separately to the same handler that refreshes ModifyCommand.
            _childViewModelsHasChangesAggregator = _lifetimeScope.Resolve<Common.ViewModels.ChangesTracking.IHasChangesAggregatorFactory>()
                                                                 .Create(EntryPriceViewModel, TakeProfitViewModel, StopLossViewModel, ExpiryViewModel);
            _childViewModelsHasChangesAggregator.HasChangesChanged += OnChildViewModelHasChangesChanged;
            _sizeContext.ValueChanged += OnChildViewModelHasChangesChanged;

            // Stop and stop-limit orders set IsStopOrStopLimitOrder; only stop-limit sets
            // HasLimitRange, which decides whether HasAnyChanges compares the limit range.
            IsStopOrStopLimitOrder = EntryPriceViewModel.PendingOrderType == Common.Domain.Trade.PendingOrderType.Stop ||
                                     EntryPriceViewModel.PendingOrderType == Common.Domain.Trade.PendingOrderType.StopLimit;

            // A missing stored slippage starts the limit range at 0; a stored value of 5 starts it
            // at 5.
            LimitRange = PendingOrder.SlippageInPips ?? 0;

            HasLimitRange = EntryPriceViewModel.PendingOrderType == Common.Domain.Trade.PendingOrderType.StopLimit;

            // Registers the size editor and the four order editors with the base validation
            // alongside this view model's own LimitRange rule.
            AddChildrenForValidation(
                SizeViewModelWithDescription,
                EntryPriceViewModel,
                StopLossViewModel,
                TakeProfitViewModel,
                ExpiryViewModel);

            // OrderDescription is assigned only here, so later size or price edits do not change
            // it within this class.
            OrderDescription = CalculateOrderDescription();

            // The auto-properties set above, such as StopLossViewModel and HasLimitRange, raise no
            // event themselves, so this single call tells bindings about them.
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Shared by the editors' aggregator and the size context, since both affect whether
        /// HasAnyChanges can return true.
        /// </summary>
        private void OnChildViewModelHasChangesChanged()
        {
            ModifyCommand.RaiseCanExecuteChanged();
        }

        private void OnSymbolNotFound()
        {
            CloseScreen();
        }

        private void CloseScreen()
        {
            _navigationService.Close(this);
        }

        /// <summary>
        /// Rebuilds the quotes view model for the new symbol; the property setter disposes the old
        /// one.
        /// </summary>
        private void OnSymbolContextValueChanged()
        {
            SymbolQuotesViewModel = _symbolQuotesViewModelFactory.Create(_symbolContext.Value);
        }

        /// <summary>
        /// Symbol status feeds both CanCancel and CanModify, so both commands are re-evaluated.
        /// </summary>
        private void OnSymbolStatusValueSourceInvalidated()
        {
            CancelCommand.RaiseCanExecuteChanged();
            ModifyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Builds two lines: a header from the order id, then a line from side, localized order
        /// type, formatted size, symbol name and the current entry price, which is null if
        /// EntryPriceViewModel is unset.
        /// </summary>
        private string CalculateOrderDescription()
        {
            var size = _sizeFormatter.Format(Size, PendingOrder.SymbolModel);

            return
                string.Format(Mobile.LocalizedStrings.MobileStrings.ModifyPendingOrder_OrderIdHeader, PendingOrder.Id) + Environment.NewLine +
                string.Format(Mobile.LocalizedStrings.MobileStrings.ModifyPendingOrder_OrderDescriptionString,
                              PendingOrder.TradeSide,
                              PendingOrder.OrderType.ToLocalizedString(),
                              size,
                              PendingOrder.SymbolModel.Name,
                              EntryPriceViewModel?.Price);
        }

        private void OnConnectionIsReadyChanged()
        {
            ModifyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Modify needs no validation errors, a ready connection and a symbol status that allows
        /// modification; a null source or null status fails the == true test. Only when all three
        /// hold does it look for actual changes.
        /// </summary>
        private bool CanModify()
        {
            if (!HasErrors &&
                _serverConnectionStatusProvider.IsReady &&
                _symbolStatusValueSource?.Value?.IsPendingOrderModificationAllowed == true)
            {
                return HasAnyChanges();
            }

            return false;
        }

        /// <summary>
        /// Returns false until all four editors exist. Otherwise any difference counts: for a
        /// stop-limit order with stored slippage 3 and LimitRange 5 the range clause fails and the
        /// method returns true, while for a plain stop order the limit range is ignored.
        /// </summary>
        private bool HasAnyChanges()
        {
            if (EntryPriceViewModel == null ||
                ExpiryViewModel == null ||
                TakeProfitViewModel == null ||
                StopLossViewModel == null)
            {
                return false;
            }

            if (_sizeContext.Value == PendingOrder.SubmittedSize &&
                (!HasLimitRange || LimitRange == PendingOrder.SlippageInPips) &&
                !EntryPriceViewModel.HasChanges &&
                !ExpiryViewModel.HasChanges &&
                !TakeProfitViewModel.HasChanges &&
                !StopLossViewModel.HasChanges)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unhooks ItemNotFound first so that, if the order disappears after cancellation,
        /// OnPendingOrderNotFound does not call CloseScreen a second time; the screen is closed
        /// directly after the command is sent.
        /// </summary>
        private void ExecuteCancel()
        {
            if (_pendingOrderContextWatcher != null)
            {
                _pendingOrderContextWatcher.ItemNotFound -= OnPendingOrderNotFound;
            }

            var cancelOrderCommand = _tradeCommandFactory.CancelOrderCommand(PendingOrder);

            _tradingCommandService.ExecuteCommandWithNotification(cancelOrderCommand);

            CloseScreen();
        }

        /// <summary>
        /// Cancel depends only on the symbol status, so it stays false until InitializeAsync
        /// creates the source.
        /// </summary>
        private bool CanCancel()
        {
            return _symbolStatusValueSource?.Value?.IsPendingOrderCancelAllowed == true;
        }

        /// <summary>
        /// Collects every edited value into one modify command, sends it with notification through
        /// the trading command service and closes the screen.
        /// </summary>
        private void ExecuteModify()
        {
            // A disabled expiry sends null; an enabled one is converted from user time to UTC.
            var expiryValue = ExpiryViewModel.IsEnabled
                                  ? (DateTime?)_userTimeService.UserTimeToUtc(ExpiryViewModel.ExpiryDateTime)
                                  : null;

            // Take profit is relative in pips and built from null when disabled; the limit range
            // is sent only when the order's own OrderType is StopLimit and is null otherwise.
            Common.Domain.Trading.Commands.IModifyOrderCommand command =
                _orderCommandFactory.ModifyCommand
                (
                    PendingOrder,
                    EntryPriceViewModel.Price.Value.ToQuote(PendingOrder.SymbolModel),
                    EntryPriceViewModel.SelectedTriggerMethod.Value,
                    _sizeContext.Value,
                    expiryValue,
                    GetStopLossProtection(),
                    Common.Domain.Protection.TakeProfitProtection.FromRelativeTakeProfit(TakeProfitViewModel.IsEnabled ? TakeProfitViewModel.PipsValue : (decimal?)null),
                    PendingOrder.OrderType == Common.Domain.Trade.OrderType.StopLimit ? (decimal?)LimitRange : null
                );

            _tradingCommandService.ExecuteCommandWithNotification(command);

            CloseScreen();
        }

        /// <summary>
        /// Returns null when stop loss is disabled; otherwise returns whatever
        /// RelativeStopLoss.TryCreate builds from the pips value, trigger method and the trailing
        /// and guaranteed flags.
        /// </summary>
        private Common.Domain.Protection.IStopLoss GetStopLossProtection()
        {
            if (!StopLossViewModel.IsEnabled)
            {
                return null;
            }

            Common.Domain.Protection.IStopLoss stopLoss =
                Common.Domain.Protection.RelativeStopLoss.TryCreate(StopLossViewModel.PipsValue.ToAbsDecimal(),
                                                                    StopLossViewModel.SelectedTriggerMethod.Value,
                                                                    StopLossViewModel.IsTrailingStopLoss,
                                                                    StopLossViewModel.IsGuaranteedStopLoss);
            return stopLoss;
        }

        /// <summary>
        /// CanModify checks HasErrors, so each change in validation errors re-evaluates
        /// ModifyCommand after the base handling.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();

            ModifyCommand.RaiseCanExecuteChanged();
        }

        private void OnPendingOrderNotFound()
        {
            CloseScreen();
        }

        /// <summary>
        /// Most fields are null-checked because InitializeAsync can stop early when the order is
        /// missing, leaving contexts, sources and editors unset; event handlers are removed before
        /// the objects are disposed.
        /// </summary>
        public override void Dispose()
        {
            // Both of these were subscribed in the constructor, so they are removed without a null
            // check.
            _orderRepository.IsLoadingChanged -= OnOrderRepositoryIsLoadingChanged;

            _serverConnectionStatusProvider.IsReadyChanged -= OnConnectionIsReadyChanged;

            if (_pendingOrderContextWatcher != null)
            {
                _pendingOrderContextWatcher.ItemNotFound -= OnPendingOrderNotFound;
            }

            if (_symbolContext != null)
            {
                _symbolContext.ValueChanged -= OnSymbolContextValueChanged;
            }

            if (_symbolContextWatcher != null)
            {
                _symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
            }

            if (_symbolStatusValueSource != null)
            {
                _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            }

            if (_childViewModelsHasChangesAggregator != null)
            {
                _childViewModelsHasChangesAggregator.HasChangesChanged -= OnChildViewModelHasChangesChanged;
            }

            if (_sizeContext != null)
            {
                _sizeContext.ValueChanged -= OnChildViewModelHasChangesChanged;
            }

            // Commands and the limit-range field are created in the constructor, so they are
            // disposed unconditionally.
            CancelCommand.Dispose();
            ModifyCommand.Dispose();
            _limitRange.Dispose();

            _symbolStatusValueSource?.Dispose();
            _childViewModelsHasChangesAggregator?.Dispose();
            DailyChange?.Dispose();
            EntryPriceViewModel?.Dispose();
            StopLossViewModel?.Dispose();
            TakeProfitViewModel?.Dispose();
            ExpiryViewModel?.Dispose();
            SymbolQuotesViewModel?.Dispose();
            ChangeHighLowDescriptionViewModel?.Dispose();
            SizeViewModelWithDescription?.Dispose();
            // The child scope begun in the constructor is owned by this instance and disposed
            // here.
            _lifetimeScope?.Dispose();
            DigitsInfoViewModel?.Dispose();

            // Base disposal runs last, after all owned objects are released.
            base.Dispose();
        }
    }
}
