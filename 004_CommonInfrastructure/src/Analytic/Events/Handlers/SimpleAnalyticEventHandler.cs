/*
 * Maps each typed analytics event to exactly one internal event with a fixed name. The Add methods
 * append property setters to a list. HandleTypedEvent then builds a fresh internal event and runs
 * the setters in the order they were added, so properties appear in that order. Configuration and
 * handling share _propertySetters, so setters added after handling has begun affect only later
 * events.
 */
using System;
using Common.Domain.Analytic.Events;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using System.Collections.Generic;

namespace Common.Infrastructure.Analytic.Events.Handlers
{
    public class SimpleAnalyticEventHandler<TEvent> : AnalyticEventHandlerBase<TEvent>
        where TEvent : IAnalyticEvent
    {
        private readonly string _eventName;
        /// <summary>
        /// Each setter reads from the source event and writes into the internal event being built.
        /// </summary>
        private readonly List<Action<InternalAnalyticEvent, TEvent>> _propertySetters = new List<Action<InternalAnalyticEvent, TEvent>>();

        public SimpleAnalyticEventHandler(string eventName)
        {
            _eventName = eventName;
        }

        protected override IInternalAnalyticEvent[] HandleTypedEvent(TEvent analyticEvent)
        {
            var internalEvent = InternalAnalyticEvent.Create(_eventName);
            foreach (var propertySetter in _propertySetters)
            {
                // Getters run on every handled event. An exception thrown by a getter propagates
                // out of Handle, and no event is returned.
                propertySetter.Invoke(internalEvent, analyticEvent);
            }

            // The result always holds exactly one element.
            return new IInternalAnalyticEvent[] { internalEvent };
        }

        public SimpleAnalyticEventHandler<TEvent> AddProperty(string propertyName, Func<TEvent, object> propertyGetter)
        {
            // Both the name and the getter are captured in the closure, and the getter runs at
            // handle time, not at configuration time.
            _propertySetters.Add((internalAnalyticEvent, analyticEvent) => internalAnalyticEvent.AddProperty(propertyName, propertyGetter.Invoke(analyticEvent)));
            return this;
        }

        public SimpleAnalyticEventHandler<TEvent> AddOptionalProperty(string propertyName, Func<TEvent, object> propertyGetter)
        {
            _propertySetters.Add((internalAnalyticEvent, analyticEvent) => internalAnalyticEvent.AddOptionalProperty(propertyName, propertyGetter.Invoke(analyticEvent)));
            return this;
        }

        public SimpleAnalyticEventHandler<TEvent> AddProperties(IInternalAnalyticEventPropertiesProvider provider)
        {
            // The provider receives only the internal event and never sees the typed source event.
            _propertySetters.Add((internalAnalyticEvent, analyticEvent) => provider.AddPropertiesTo(internalAnalyticEvent));
            return this;
        }
    }
}
