/*
 * Enumerable item collection that also raises a parameterless Reset event.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Watchlist
{
    public interface IResettableRepositoryItems<T>:IEnumerable<T>
    {
        event Action Reset;
    }
}
