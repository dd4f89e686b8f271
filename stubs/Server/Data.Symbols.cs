namespace Server
{
    /// <summary>The market's own data: asset classes, symbol categories and the seed of the price walk.</summary>
    public sealed partial class Data
    {
        public List<AssetClass> AssetClasses { get; set; } = new();
        public List<SymbolCategory> SymbolCategories { get; set; } = new();
        /// <summary>Seed of the price walk: the same seed gives the same prices at the same time.</summary>
        public int PriceSeed { get; set; } = 1;
    }

    public sealed class AssetClass
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    public sealed class SymbolCategory
    {
        public long Id { get; set; }
        public long AssetClassId { get; set; }
        public string Name { get; set; }
        /// <summary>RRGGBB.</summary>
        public string Color { get; set; } = "808080";
    }

    public sealed partial class Symbol
    {
        public long CategoryId { get; set; }
        /// <summary>Units in one lot (100000 for a currency pair).</summary>
        public long LotSize { get; set; } = 100000;
        /// <summary>Order volume limits in units.</summary>
        public long MinVolume { get; set; } = 1000;
        public long MaxVolume { get; set; } = 10000000;
        public long StepVolume { get; set; } = 1000;
        /// <summary>Whether the symbol is in the broker's popular markets (the favorite list).</summary>
        public bool Popular { get; set; }
        /// <summary>Typical daily move as a fraction of the price (the walk's volatility).</summary>
        public double DailyVolatility { get; set; } = 0.006;
    }
}
