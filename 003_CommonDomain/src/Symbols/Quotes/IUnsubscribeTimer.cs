/*
 * Timer that ticks with its item and can be stopped.
 */
using System;

namespace Common.Domain.Symbols.Quotes
{
    public interface IUnsubscribeTimer<out T>
    {
        event Action<T> Tick;
        void Stop();
    }
}
