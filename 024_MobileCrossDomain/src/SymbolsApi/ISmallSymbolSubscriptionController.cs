/*
 * Disposable controller subscribing any number of symbols passed as params.
 */
using System;

namespace Mobile.CrossDomain.SymbolsApi
{
    public interface ISmallSymbolSubscriptionController:IDisposable
    {
        void Subscribe(params ISmallSymbol[] symbols);
    }
}
