/*
 * Adds no members; whoever holds an implementation must dispose it when done.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    public interface ISizePersistenceService : IDisposable
    {
    }
}
