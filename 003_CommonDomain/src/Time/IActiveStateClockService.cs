/*
 * Declares a disposable clock that signals each passing second and each date change, both as
 * listener-based events and as plain Action events.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Time
{
    public interface IActiveStateClockService : IDisposable
    {
        IEvent<ISecondPassedEventListener> SecondPassedEvent { get; }
        IEvent<IDateChangedEventListener> DateChangedEvent { get; }

        event Action SecondPassed;
        event Action DateChanged;
    }
}
