/*
 * Holds the current entry price of one protection and raises ValueChanged when the protection's
 * updates change it. The constructor subscribes to the protection and reads the price once;
 * Dispose unsubscribes, so the owner must dispose it to stop tracking.
 */
using System;
using Common.Domain;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Chart.Trades
{
    public class EntryPriceContextDisposable : IEntryPriceContextDisposable
    {
        private readonly IProtection _protection;
        private EntryPrice _entryPrice;

        public EntryPriceContextDisposable(IProtection protection)
        {
            RuntimeId = RuntimeIdProvider.GenerateId();
            _protection = protection;
            _protection.Updated += Invalidate;
            Invalidate();
        }

        public long RuntimeId { get; }

        public EntryPrice Value
        {
            get => _entryPrice;
            set
            {
                // Only the numeric Value is compared, so an update that leaves the price unchanged
                // raises no event.
                if (_entryPrice.Value == value.Value)
                {
                    return;
                }
                _entryPrice = value;
                ValueChanged.Raise();
            }
        }

        public event Action ValueChanged;

        private void Invalidate()
        {
            Value = new EntryPrice(_protection.EntryPrice);
        }

        public void Dispose()
        {
            _protection.Updated -= Invalidate;
        }
    }
}
