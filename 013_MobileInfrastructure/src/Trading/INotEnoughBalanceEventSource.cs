/*
 * Signals insufficient balance through a parameterless event.
 */
using System;

namespace Mobile.Infrastructure.Trading
{
    public interface INotEnoughBalanceEventSource
    {
        event Action NotEnoughBalance;
    }
}
