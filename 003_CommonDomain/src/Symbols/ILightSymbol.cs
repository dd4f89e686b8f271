/*
 * Reduced symbol record with its identity, display text, enabled flag, sort data, tags, category
 * and asset class. Update takes another ILightSymbol to refresh this one from.
 */
namespace Common.Domain.Symbols
{
    public interface ILightSymbol
    {
        long Id { get; }
        string Name { get; }

        SymbolPersistenceId PersistenceId { get; }

        string Description { get; }

        bool IsEnabled { get; }

        bool IsInPopularMarkets { get; }

        decimal SortingNumber { get; }
        string Tags { get; }

        ISymbolCategory SymbolCategory { get; }
        IAssetClass AssetClass { get; }

        void Update(ILightSymbol newSymbol);
    }
}
