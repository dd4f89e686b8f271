/*
 * Answers whether a symbol id is subscribed and raises an event carrying subscribed ids.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Symbols
{
    public interface IIsSymbolSubscribedProvider
    {
        bool IsSubscribed(long symbolId);

        event Action<IEnumerable<long>> Subscribed;
    }
}
