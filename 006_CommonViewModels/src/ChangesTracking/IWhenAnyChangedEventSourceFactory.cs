/*
 * Contract that combines several changed-event sources into one, optionally with a callback that
 * runs on any change.
 */
using System;

namespace Common.ViewModels.ChangesTracking
{
    public interface IWhenAnyChangedEventSourceFactory
    {
        IWhenAnyChangedEventSource Create(Action onAnyChanged, params IChangedEventSource[] changedEventSources);
        IWhenAnyChangedEventSource Create(params IChangedEventSource[] changedEventSources);
    }
}
