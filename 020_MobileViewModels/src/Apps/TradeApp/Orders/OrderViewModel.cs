/*
 * Presents one pending order to the UI. Fixed fields such as the symbol name and id are copied
 * once, changing ones are wrapped in calculated fields or value sources, and cancel and modify
 * commands are exposed. The order's Updated event rebuilds the formatted size and refreshes side
 * and type, while Recalculated refreshes only the distance. A spot-quote subscription for the
 * order's symbol is opened in the constructor and released in Dispose, which also detaches both
 * order event handlers.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.Trading.Orders;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// A new instance is made for each resolution, with its own event handlers and quote
    /// subscription.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IOrderViewModel), typeof(OrderViewModel))]
    public class OrderViewModel: ViewModel, IOrderViewModel
    {
        private readonly ICalculatedField<decimal?> _distance;
        private readonly IFormattedSizeValueSourceViewModelFactory _formattedSizeValueSourceViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly IOrder _order;
        /// <summary>
        /// Kept only so Dispose can unsubscribe; nothing else in the class reads it.
        /// </summary>
        private readonly ISubscription _spotQuotesSubscription;
        private readonly ICalculatedField<TradeSideAndOrderType> _tradeSideAndOrderType;
        /// <summary>
        /// Replaced rather than updated whenever the order changes; RecreateFormattedSize disposes
        /// the previous instance first.
        /// </summary>
        private IThreadSafeValueSourceViewModel<string> _formattedSize;

        public OrderViewModel(IOrder order,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
            IFormattedSizeValueSourceViewModelFactory formattedSizeValueSourceViewModelFactory,
            INavigationService navigationService,
            IFactory<IOrder, ICancelPendingOrderCommand> cancelPendingOrderCommandFactory)
        {
            _formattedSizeValueSourceViewModelFactory = formattedSizeValueSourceViewModelFactory;
            _navigationService = navigationService;
            _order = order;

            // Packs side and order type into one struct so both reach the UI as a single property,
            // refreshed from OnOrderUpdated.
            _tradeSideAndOrderType = this.CreateCalculatedField(nameof(TradeSideAndOrderType), () =>
                new TradeSideAndOrderType(_order.TradeSide, _order.OrderType));

            // Dispose must detach both handlers, or the order's event invocation lists keep this
            // view model reachable.
            _order.Recalculated += OnOrderRecalculated;
            _order.Updated += OnOrderUpdated;
            
            OpenTime = userOffsetTimeValueSourceFactory.CreateViewModel(_order.OpenTime);

            var symbolStatus = symbolStatusValueSourceFactory.CreateValueSource(_order.SymbolModel);
            
            SymbolStatus = symbolStatus.ToThreadSafeViewModel();
            _spotQuotesSubscription = spotQuoteSubscriptionManager.SubscribeToSymbol(_order.SymbolModel);

            CancelOrderCommand = cancelPendingOrderCommandFactory.Create(_order);

            SymbolName = _order.SymbolName;

            // The lambda reads the constructor parameter, which is the same object as _order.
            _distance = this.CreateCalculatedField(nameof(Distance), () => order.Distance);

            OrderId = order.Id;

            // FormattedSize is still null on this first call, so the null-conditional Dispose in
            // RecreateFormattedSize does nothing.
            RecreateFormattedSize();

            ModifyPendingOrderCommand = new MobileRelayCommand(ModifyPendingOrder);
        }

        public string SymbolName { get; }

        public IThreadSafeValueSourceViewModel<string> FormattedSize
        {
            get => _formattedSize;
            private set
            {
                _formattedSize = value;
                RaisePropertyChanged();
            }
        }

        public ICancelPendingOrderCommand CancelOrderCommand { get; }

        public IThreadSafeValueSourceViewModel<Common.Domain.Symbols.SymbolStatus.ISymbolStatus> SymbolStatus { get; }

        public decimal? Distance => _distance.Value;

        public TradeSideAndOrderType TradeSideAndOrderType => _tradeSideAndOrderType.Value;

        public IThreadSafeValueSourceViewModel<DateTime?> OpenTime { get; }

        public long OrderId { get; }

        public IMobileCommand ModifyPendingOrderCommand { get; }

        /// <summary>
        /// Only the order id goes into the navigation parameters, not the order object.
        /// </summary>
        private void ModifyPendingOrder()
        {
            var parameters = new ModifyPendingOrderViewModelParameters {OrderId = OrderId};

            _navigationService.Push(typeof(ModifyPendingOrderViewModel), parameters);
        }

        /// <summary>
        /// Size and side/type are rebuilt on update, while distance is left to OnOrderRecalculated.
        /// </summary>
        private void OnOrderUpdated()
        {
            RecreateFormattedSize();
            _tradeSideAndOrderType.Refresh();
        }

        private void OnOrderRecalculated()
        {
            _distance.Refresh();
        }

        /// <summary>
        /// Disposes the current size view model, then asks the factory for a new one from the
        /// order's current symbol and submitted size. The setter raises PropertyChanged so bindings
        /// move to the new instance.
        /// </summary>
        private void RecreateFormattedSize()
        {
            FormattedSize?.Dispose();

            FormattedSize = _formattedSizeValueSourceViewModelFactory
                .Create(_order.SymbolModel, _order.SubmittedSize);
        }

        /// <summary>
        /// Disposes the owned commands and value sources and releases the quote subscription. It
        /// then detaches the order handlers so later order events no longer reach this instance.
        /// </summary>
        public void Dispose()
        {
            ModifyPendingOrderCommand.Dispose();
            CancelOrderCommand.Dispose();
            OpenTime.Dispose();
            SymbolStatus.Dispose();
            FormattedSize.Dispose();
            _spotQuotesSubscription.Unsubscribe();

            _order.Recalculated -= OnOrderRecalculated;
            _order.Updated -= OnOrderUpdated;
        }
    }
}
