/*
 * An outgoing analytic event: a name plus its property list. The Add methods return the event so
 * calls chain. AddProperties hands the event to a provider, which calls AddProperty or
 * AddOptionalProperty back on it.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents
{
    using System.Collections.Generic;

    using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;
    using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;

    public interface IInternalAnalyticEvent
    {
        string Name { get; }

        IEnumerable<AnalyticEventProperty> Properties { get; }

        IInternalAnalyticEvent AddOptionalProperty(string name, object value);

        IInternalAnalyticEvent AddProperty(string name, object value);

        IInternalAnalyticEvent AddProperties(IInternalAnalyticEventPropertiesProvider propertiesProvider);
    }
}
