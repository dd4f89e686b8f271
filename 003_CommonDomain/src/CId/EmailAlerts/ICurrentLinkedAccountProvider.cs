/*
 * Exposes the current linked trader account through an IValueSource of ICIdTraderAccount; the
 * provider is disposable.
 */
using Common.Domain.CId.Account;
using Common.Domain.Subscriptions;
using System;

namespace Common.Domain.CId.EmailAlerts
{
    public interface ICurrentLinkedAccountProvider : IDisposable
    {
        Common.Domain.ValueSources.IValueSource<ICIdTraderAccount> CurrentLinkedAccount { get; }
    }
}
