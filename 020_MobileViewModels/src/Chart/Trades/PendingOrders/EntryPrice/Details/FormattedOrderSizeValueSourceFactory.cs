/*
 * Single shared factory that builds one FormattedOrderSizeValueSource per order, passing on its
 * own injected size-source factory.
 */
using Core.Container.Attributes;
using Common.Domain.Trading.Orders;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details
{
    [Export(InstanceKind.Single, "Chart", typeof(Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details.IFormattedOrderSizeValueSourceFactory))]
    public class FormattedOrderSizeValueSourceFactory : IFormattedOrderSizeValueSourceFactory
    {
        private readonly IFormattedSizeValueSourceFactory _formattedSizeValueSourceFactory;

        public FormattedOrderSizeValueSourceFactory(IFormattedSizeValueSourceFactory formattedSizeValueSourceFactory)
        {
            _formattedSizeValueSourceFactory = formattedSizeValueSourceFactory;
        }

        /// <summary>
        /// Each call creates a new source that subscribes to order.Updated; the caller owns it and
        /// must dispose it to drop that subscription.
        /// </summary>
        public IValueSourcePerDependency<string> Create(IOrder order)
        {
            return new FormattedOrderSizeValueSource(order, _formattedSizeValueSourceFactory);
        }
    }
}
