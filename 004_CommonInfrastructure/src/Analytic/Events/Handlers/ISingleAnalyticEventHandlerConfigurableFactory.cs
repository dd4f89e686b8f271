/*
 * A fluent builder for one event handler. Each With method returns the factory, so calls chain,
 * and Create then produces the handler. WithProperty and WithOptionalProperty take a key plus a
 * getter that reads the value from the event, and WithProperties adds a whole provider. Because
 * TEvent is covariant, a factory for a derived event can be used where a factory for a base event
 * is expected.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers
{
    using System;

    using Common.Domain.Analytic.Events;
    using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;

    public interface ISingleIAnalyticEventHandlerFactory
    {
        IAnalyticEventHandler Create();
    }

    public interface ISingleAnalyticEventHandlerConfigurableFactory<out TEvent> : ISingleIAnalyticEventHandlerFactory
        where TEvent : IAnalyticEvent
    {
        ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithProperty(string propertyName, Func<TEvent, object> propertyGetter);

        ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithOptionalProperty(string propertyName, Func<TEvent, object> propertyGetter);

        ISingleAnalyticEventHandlerConfigurableFactory<TEvent> WithProperties(IInternalAnalyticEventPropertiesProvider provider);
    }
}
