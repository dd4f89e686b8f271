/*
 * Keeps a symbol's listing data in one object that Update changes in place, so holders of the
 * reference see the new values. The persistence id is not stored. It is rebuilt on each read from
 * the current name and unified id, so it follows any name change made by Update.
 */
namespace Common.Domain.Symbols
{
    /// <summary>
    /// The listing data of a symbol, without quotes or trading terms; the asset class is the one
    /// of its category.
    /// </summary>
    public class LightSymbol : ILightSymbol
    {
        /// <summary>
        /// Kept only to build PersistenceId; Update takes it from the new symbol's persistence id
        /// rather than from a separate property.
        /// </summary>
        private int? _unifiedSymbolId;

        public LightSymbol(long id, string name, string description, bool isEnabled, bool isInPopularMarkets,
            decimal sortingNumber, string tags, ISymbolCategory symbolCategory, int? unifiedSymbolId)
        {
            Id = id;
            Name = name;
            Description = description;
            IsEnabled = isEnabled;
            IsInPopularMarkets = isInPopularMarkets;
            SortingNumber = sortingNumber;
            Tags = tags;
            SymbolCategory = symbolCategory;
            _unifiedSymbolId = unifiedSymbolId;
        }

        public long Id { get; }

        public string Name { get; private set; }

        public SymbolPersistenceId PersistenceId => new SymbolPersistenceId(Name, _unifiedSymbolId);

        public string Description { get; private set; }

        public bool IsEnabled { get; private set; }

        public bool IsInPopularMarkets { get; private set; }

        public decimal SortingNumber { get; private set; }

        public string Tags { get; private set; }

        public ISymbolCategory SymbolCategory { get; private set; }

        /// <summary>
        /// Null when the symbol has no category.
        /// </summary>
        public IAssetClass AssetClass => SymbolCategory?.AssetClass;

        /// <summary>
        /// Copies every field except Id, so the object keeps its identity while its listing data is
        /// replaced; no event is raised.
        /// </summary>
        public void Update(ILightSymbol newSymbol)
        {
            Name = newSymbol.Name;
            _unifiedSymbolId = newSymbol.PersistenceId.UnifiedId;
            Description = newSymbol.Description;
            IsEnabled = newSymbol.IsEnabled;
            IsInPopularMarkets = newSymbol.IsInPopularMarkets;
            SortingNumber = newSymbol.SortingNumber;
            Tags = newSymbol.Tags;
            SymbolCategory = newSymbol.SymbolCategory;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
