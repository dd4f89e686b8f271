/*
 * Mirrors the trade side of an IProtection, re-reading it on each Updated event and raising
 * ValueChanged only when the side actually changes.
 */
using Common.Domain;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;
using Mobile.Domain.Protection;
using System;

namespace Mobile.Domain.Context
{
    public class TradeSideContext : ITradeSideContext
    {
        public long RuntimeId { get; }

        private readonly IProtection _protection;

        public TradeSideContext(IProtection protection)
        {
            RuntimeId = RuntimeIdProvider.GenerateId();

            _protection = protection;
            // Subscribing before the first Invalidate means no update after construction is
            // missed. The direct call then syncs the initial value, which no ValueChanged handler
            // can yet observe.
            _protection.Updated += Invalidate;

            Invalidate();
        }

        private TradeSide _tradeSide;
        public TradeSide Value
        {
            get => _tradeSide;
            set
            {
                if (_tradeSide == value)
                {
                    return;
                }

                _tradeSide = value;
                ValueChanged.Raise();
            }
        }

        public event Action? ValueChanged;

        private void Invalidate()
        {
            Value = _protection.TradeSide;
        }

        public void Dispose()
        {
            // Without this unsubscribe, the protection keeps a reference to this context and keeps
            // calling Invalidate on it.
            _protection.Updated -= Invalidate;
        }
    }
}
