/*
 * Immutable troubleshooting record of one light symbol: its id, name and enabled flag, captured at
 * construction.
 */
namespace Common.Infrastructure.Server.Symbol.Troubleshooting
{
    public class LightSymbolState
    {
        public LightSymbolState(long id, string name, bool isEnabled)
        {
            Id = id;
            Name = name;
            IsEnabled = isEnabled;
        }

        public long Id { get; }
        public string Name { get; }
        public bool IsEnabled { get; }
    }
}
