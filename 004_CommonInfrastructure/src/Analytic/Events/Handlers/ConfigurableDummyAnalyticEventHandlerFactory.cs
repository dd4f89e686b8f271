/*
 * Provides a configurable factory whose handlers never emit anything. The With methods ignore
 * their arguments and return this, so chained configuration still compiles and runs. Create always
 * returns a new DummyAnalyticEventHandler, so any properties configured here never appear in
 * output.
 */
using Common.Domain.Analytic.Events;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using System;

namespace Common.Infrastructure.Analytic.Events.Handlers
{
    public class ConfigurableDummyAnalyticEventHandlerFactory<TEvent> : ISingleAnalyticEventHandlerConfigurableFactory<TEvent>, ISingleIAnalyticEventHandlerFactory
        where TEvent : IAnalyticEvent
    {
        /// <summary>
        /// A new instance is built on each call, though every instance behaves the same: it returns
        /// no events.
        /// </summary>
        public IAnalyticEventHandler Create()
        {
            return new DummyAnalyticEventHandler();
        }

        public ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithProperty(string propertyName, Func<TEvent, object> propertyGetter)
        {
            return this;
        }

        public ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithOptionalProperty(string propertyName, Func<TEvent, object> propertyGetter)
        {
            return this;
        }

        public ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithProperties(IInternalAnalyticEventPropertiesProvider provider)
        {
            return this;
        }
    }
}
