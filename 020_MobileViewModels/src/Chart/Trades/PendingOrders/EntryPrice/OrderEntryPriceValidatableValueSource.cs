/*
 * Supplies the entry price of a pending order on the UI thread. A value the user is editing takes
 * priority over the order's own EntryPrice. Any order update discards the edit and falls back to
 * the order's price. Validity comes from a separate source built with this instance as its price
 * input, and changes to it are forwarded as IsValidValueChanged.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Domain.Trading.Orders;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using System;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.IOrderEntryPriceValidatableValueSource))]
    public class OrderEntryPriceValidatableValueSource : ValueSourcePerDependency<double?>, IOrderEntryPriceValidatableValueSource
    {
        private readonly IOrder _order;
        private readonly IOrderIsValidValueSource _orderIsValidValueSource;
        /// <summary>
        /// The user-edited price. Null means no edit is pending and the order's price is shown.
        /// </summary>
        private double? _dirtyValue;

        public OrderEntryPriceValidatableValueSource(IOrder order, IOrderIsValidValueSourceFactory isValidValueSourceFactory)
            : base(ThreadKind.UI)
        {
            _order = order;
   
            _order.Updated += OnOrderUpdated;

            // Passing this lets the validity source read the current, possibly edited, price. This
            // source creates it and disposes it.
            _orderIsValidValueSource = isValidValueSourceFactory.Create(_order, this);
            _orderIsValidValueSource.Invalidated += OnIsValidInvalidated;
        }

        /// <summary>
        /// Example: SetDirtyValue(1.2345) makes Value 1.2345 until the order updates;
        /// SetDirtyValue(null) returns to the order's price.
        /// </summary>
        public void SetDirtyValue(double? dirtyValue)
        {
            _dirtyValue = dirtyValue;
            Invalidate();
        }

        public bool IsValidValue => _orderIsValidValueSource.Value;

        public event Action IsValidValueChanged;

        private void OnIsValidInvalidated()
        {
            IsValidValueChanged.Raise();
        }

        private void OnOrderUpdated()
        {
            // An update from the order overrides any unsaved edit.
            _dirtyValue = null;
            Invalidate();
        }

        protected override double? CalculateValue()
        {
            // The order's EntryPrice is converted to double only when no edit is pending.
            return _dirtyValue ?? (double)_order.EntryPrice;
        }

        public override void Dispose()
        {
            _order.Updated -= OnOrderUpdated;
            _orderIsValidValueSource.Invalidated -= OnIsValidInvalidated;
            _orderIsValidValueSource.Dispose();
            base.Dispose();
        }
    }
}
