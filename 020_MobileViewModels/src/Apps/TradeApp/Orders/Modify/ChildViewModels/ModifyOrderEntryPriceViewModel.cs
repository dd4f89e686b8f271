/*
 * Entry price editor for changing an existing pending order. It reuses the shared entry price view
 * model, sets the pending order type and trigger method from the order, and reports whether the
 * user has changed the price, the type or the trigger method. The base receives a default-price
 * service built from the same order context, so the price starts at the order's current entry
 * price. A calculated HasChanges field is refreshed whenever the price, order type or trigger
 * method field changes, and its callback raises HasChangesChanged.
 */
using System;
using System.Linq;
using Common.Domain;
using Common.Domain.Extensions;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Protection;
using Common.ViewModels.ChangesTracking;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protections;
using Common.ViewModels.ValueSources.Orders;
using Common.Domain.Account;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    [Export(InstanceKind.PerDependency, typeof(IModifyOrderEntryPriceViewModel))]
    public class ModifyOrderEntryPriceViewModel : EntryPriceViewModel, IModifyOrderEntryPriceViewModel
    {
        private readonly ICalculatedField<bool> _hasChanges;
        private readonly IContext<IOrder> _pendingOrderContext;
        private readonly IWhenAnyChangedEventSource _whenAnyChangedEventSource;

        public ModifyOrderEntryPriceViewModel(
            IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, Mobile.ViewModels.Controls.Base.IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IOrderValuesFactory orderValuesFactory,
            ITradingAccountInfo trader,
            IFactory<ISymbolContext, IContext<TradeSide>, IEntryPriceViewModelValidator> entryPriceViewModelValidatorFactory,
            IEntryPriceContext entryPriceContext,
            IContext<IOrder> orderContext,
            IWhenAnyChangedEventSourceFactory whenAnyChangedEventSourceFactory,
            IModifyOrderDefaultEntryPriceServiceFactory modifyOrderEntryPriceDefaultServiceFactory)
            : base(tradeSideContext, symbolContext, digitsInfoValueSourceFactory, orderValuesFactory, trader, entryPriceViewModelValidatorFactory, entryPriceContext, modifyOrderEntryPriceDefaultServiceFactory.Create(orderContext))
        {
            // Must be assigned before the next lines, because Order reads the order through this
            // field.
            _pendingOrderContext = orderContext;

            PendingOrderType = this.Order.OrderType.ToPendingOrderType();
            // A missing stop trigger method becomes the enum default before matching, and First
            // throws if no entry in All has that value.
            SelectedTriggerMethod = OrderTriggerMethods.All.First(m => m.Value == Order.StopTriggerMethod.GetValueOrDefault());
            // Created after the initial values are set, so the first calculation compares the
            // order with itself and finds no changes.
            _hasChanges = CalculatedFields.CreateCalculatedField(this, "HasChanges", CalculateHasChanges, () => HasChangesChanged.Raise());

            // Any change to these three fields triggers a refresh of HasChanges, and
            // CalculateHasChanges reads exactly these three.
            _whenAnyChangedEventSource = whenAnyChangedEventSourceFactory.Create(
                () => _hasChanges.Refresh(),
                PriceField,
                PendingOrderTypeField,
                SelectedTriggerMethodField
            );
        }

        private IOrder Order => _pendingOrderContext.Value;

        public bool HasChanges => _hasChanges.Value;

        public event Action HasChangesChanged;

        /// <summary>
        /// Compares against the order the context holds now. For example, if the order has entry
        /// price 1.2345 and the user types 1.2350, the first test is true and the form has changes.
        /// </summary>
        private bool CalculateHasChanges()
        {
            return Price != Order.EntryPrice
                   || PendingOrderType != Order.OrderType.ToPendingOrderType()
                   || SelectedTriggerMethod.Value != Order.StopTriggerMethod.GetValueOrDefault();
        }

        public override void Dispose()
        {
            // The change subscription is disposed before the base, so no refresh runs against a
            // disposed base.
            _whenAnyChangedEventSource.Dispose();

            base.Dispose();
        }
    }
}
