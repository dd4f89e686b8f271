/*
 * Supplies a nullable decimal price and must be disposed by whoever holds it.
 */
using System;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    public interface IEstimatedPriceValueSource : IValueSource<decimal?>, IDisposable
    {
    }
}
