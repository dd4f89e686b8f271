/*
 * Gives a formatted order-size string by delegating to an inner source built from the order's
 * symbol model and submitted size. Because those inputs can change, each order update throws the
 * inner source away and builds a new one. Inner invalidations and order updates both invalidate
 * this source. It owns the inner source and its order subscription, and Dispose releases both.
 */
using Common.Domain.Trading.Orders;
using Common.Domain.ValueSources;
using Common.Domain;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details
{
    public class FormattedOrderSizeValueSource : ValueSourcePerDependency<string>
    {
        private readonly IFormattedSizeValueSourceFactory _formattedSizeValueSourceFactory;
        private readonly IOrder _order;
        private IValueSourcePerDependency<string> _innerValueSource;

        public FormattedOrderSizeValueSource(IOrder order,
            IFormattedSizeValueSourceFactory formattedSizeValueSourceFactory)
        {
            _formattedSizeValueSourceFactory = formattedSizeValueSourceFactory;
            _order = order;
            _order.Updated += OnOrderUpdated;

            // The inner source is built after the Updated subscription, so it always reflects the
            // order as it was when it was built.
            _innerValueSource = CreateInnerValueSourceAndSubscribe();
        }

        protected override string CalculateValue()
        {
            // The string comes straight from the current inner source; formatting rules live in
            // the size source factory.
            return _innerValueSource.Value;
        }

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        private void OnOrderUpdated()
        {
            // Unsubscribing before disposing stops the old inner source from invalidating this one
            // after it has been replaced.
            UnsubscribeFromInnerValueSourceAndDispose();
            _innerValueSource = CreateInnerValueSourceAndSubscribe();
            // Consumers are told to re-read, because the submitted size or symbol may differ after
            // the update.
            Invalidate();
        }

        private IValueSourcePerDependency<string> CreateInnerValueSourceAndSubscribe()
        {
            var innerValueSource = _formattedSizeValueSourceFactory.Create(_order.SymbolModel, _order.SubmittedSize);
            innerValueSource.Invalidated += OnInnerValueSourceInvalidated;
            return innerValueSource;
        }

        private void UnsubscribeFromInnerValueSourceAndDispose()
        {
            _innerValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _innerValueSource.Dispose();
        }

        public override void Dispose()
        {
            _order.Updated -= OnOrderUpdated;
            UnsubscribeFromInnerValueSourceAndDispose();
            base.Dispose();
        }
    }
}
