/*
 * This single-instance exported factory wraps WhenAnyChangedEventSource construction, with a
 * second overload that takes an optional callback before the sources. A null array, or one holding
 * a null entry, surfaces as the constructor's argument exceptions.
 */
using System;
using Core.Container.Attributes;

namespace Common.ViewModels.ChangesTracking
{
    [Export(InstanceKind.Single, typeof(IWhenAnyChangedEventSourceFactory))]
    public class WhenAnyChangedEventSourceFactory : IWhenAnyChangedEventSourceFactory
    {
        public IWhenAnyChangedEventSource Create(params IChangedEventSource[] changedEventSources)
        {
            return new WhenAnyChangedEventSource(changedEventSources);
        }

        public IWhenAnyChangedEventSource Create(Action onAnyChanged, params IChangedEventSource[] changedEventSources)
        {
            return new WhenAnyChangedEventSource(changedEventSources, onAnyChanged);
        }
    }
}
