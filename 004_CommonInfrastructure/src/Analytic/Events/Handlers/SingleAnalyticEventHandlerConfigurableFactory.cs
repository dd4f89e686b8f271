/*
 * Builds SimpleAnalyticEventHandler instances from a recorded configuration. The With methods do
 * not touch a handler. They queue initializers that Create replays in order on a newly made
 * handler named _name. Because of this, every Create call returns an independent handler with its
 * own setter list. A With call made after Create affects only handlers created later.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Analytic.Events;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;

namespace Common.Infrastructure.Analytic.Events.Handlers
{
    public class SingleAnalyticEventHandlerConfigurableFactory<TEvent> : ISingleAnalyticEventHandlerConfigurableFactory<TEvent>, ISingleIAnalyticEventHandlerFactory
        where TEvent : IAnalyticEvent
    {
        private readonly string _name;
        /// <summary>
        /// Each initializer calls one Add method on the handler. Replaying them in order keeps the
        /// property order the caller configured.
        /// </summary>
        private readonly List<Action<SimpleAnalyticEventHandler<TEvent>>> _handlerInitializers = new List<Action<SimpleAnalyticEventHandler<TEvent>>>();

        public SingleAnalyticEventHandlerConfigurableFactory(string name)
        {
            _name = name;
        }

        public IAnalyticEventHandler Create()
        {
            var handler = new SimpleAnalyticEventHandler<TEvent>(_name);
            foreach (var handlerInitializer in _handlerInitializers)
            {
                // The handler is fully configured before it is returned, so it never handles an
                // event with only some of its properties set.
                handlerInitializer.Invoke(handler);
            }

            return handler;
        }

        public ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithProperty(string propertyName, Func<TEvent, object> propertyGetter)
        {
            _handlerInitializers.Add(handler => handler.AddProperty(propertyName, propertyGetter));
            return this;
        }

        public ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithOptionalProperty(string propertyName, Func<TEvent, object> propertyGetter)
        {
            _handlerInitializers.Add(handler => handler.AddOptionalProperty(propertyName, propertyGetter));
            return this;
        }

        public ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithProperties(IInternalAnalyticEventPropertiesProvider provider)
        {
            _handlerInitializers.Add(handler => handler.AddProperties(provider));
            return this;
        }
    }
}
