/*
 * Stores a single analytics property as an immutable name with an untyped value, and prints it as
 * "name = value".
 */
namespace Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties
{
    public class AnalyticEventProperty
    {
        public AnalyticEventProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }

        public override string ToString() => $"{Name} = {Value}";
    }
}
