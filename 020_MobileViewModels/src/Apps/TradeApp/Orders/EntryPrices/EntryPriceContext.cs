/*
 * Holds the current entry price for one lifetime scope and raises ValueChanged only when a set
 * replaces it with a value that is not equal, so subscribers recompute on real changes only.
 */
using System;
using Common.Domain;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
    [Export(InstanceKind.PerLifetimeScope, typeof(IEntryPriceContext))]
    public class EntryPriceContext : IEntryPriceContext
    {
        private EntryPrice _entryPrice;

        public EntryPriceContext(EntryPrice entryPrice)
        {
            _entryPrice = entryPrice;
        }

        public EntryPrice Value
        {
            get { return _entryPrice; }

            set
            {
                // Setting a value equal to the current one returns early, so no event fires.
                if (Equals(_entryPrice, value))
                {
                    return;
                }

                _entryPrice = value;

                ValueChanged.Raise();
            }
        }

        public event Action ValueChanged;
    }
}
