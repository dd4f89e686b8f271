/*
 * Holds one outgoing analytics event: a name and an ordered list of name/value properties. Callers
 * add properties in a fluent chain, since each Add method returns the same instance.
 */
using System.Collections.Generic;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents
{
    public class InternalAnalyticEvent : IInternalAnalyticEvent
    {
        private readonly List<AnalyticEventProperty> _properties = new List<AnalyticEventProperty>();

        /// <summary>
        /// The constructor is private, so instances come only from Create.
        /// </summary>
        private InternalAnalyticEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public IEnumerable<AnalyticEventProperty> Properties => _properties;

        public IInternalAnalyticEvent AddOptionalProperty(string name, object value)
        {
            // A null value is stored as the string "unknown". Non-null values pass through
            // unchanged.
            return AddProperty(name, value ?? "unknown");
        }

        public IInternalAnalyticEvent AddProperty(string name, object value)
        {
            // Duplicates are not checked, so adding the same name twice keeps both entries in
            // insertion order.
            _properties.Add(new AnalyticEventProperty(name, value));
            return this;
        }

        public IInternalAnalyticEvent AddProperties(IInternalAnalyticEventPropertiesProvider propertiesProvider)
        {
            // The provider writes directly into this event.
            propertiesProvider.AddPropertiesTo(this);
            return this;
        }

        public static InternalAnalyticEvent Create(string name)
        {
            return new InternalAnalyticEvent(name);
        }

        public override string ToString()
        {
            // Each property prints through AnalyticEventProperty.ToString. For example, an event
            // named Buy with a property a set to 1 prints as "<Buy>[a = 1]".
            return $"<{Name}>[{Properties.JoinToString(", ")}]";
        }
    }
}
