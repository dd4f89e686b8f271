namespace Common.Infrastructure.Server.Quotes
{
    /// <summary>
    /// The net changes gathered by a subscription aggregator over one interval.
    /// </summary>
    public class SubscriptionAggregatorEventAgrs<T>
    {
        public SubscriptionAggregatorEventAgrs(T[] symbolsToSubscribe, T[] symbolsToUnsubscribe)
        {
            SymbolsToSubscribe = symbolsToSubscribe;
            SymbolsToUnsubscribe = symbolsToUnsubscribe;
        }

        public T[] SymbolsToSubscribe { get; }

        public T[] SymbolsToUnsubscribe { get; }
    }
}
