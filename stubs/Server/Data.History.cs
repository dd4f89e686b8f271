namespace Server
{
    /// <summary>
    /// The accounts' past (data.json): trades opened and closed before the stand-in started (their prices are the walk's
    /// at those moments), deposits and withdrawals, and bonuses. Each account's Balance in the data is its balance after
    /// this past.
    /// </summary>
    public sealed partial class Data
    {
        public List<PastTrade> PastTrades { get; set; } = new();
        public List<PastTransfer> PastTransfers { get; set; } = new();
        public List<PastBonus> PastBonuses { get; set; } = new();
    }

    /// <summary>A position of the account opened and closed in the past, at the walk's prices of those moments.</summary>
    public sealed class PastTrade
    {
        public long Login { get; set; }
        public string Symbol { get; set; }
        /// <summary>buy or sell (the opening side).</summary>
        public string Side { get; set; }
        /// <summary>Volume in units of the base asset.</summary>
        public decimal Volume { get; set; }
        public DateTime Opened { get; set; }
        public DateTime Closed { get; set; }
    }

    /// <summary>A deposit (positive amount) or withdrawal (negative) in the account's currency.</summary>
    public sealed class PastTransfer
    {
        public long Login { get; set; }
        public DateTime Time { get; set; }
        public decimal Amount { get; set; }
        public string Note { get; set; }
    }

    /// <summary>A bonus given (positive) or taken back (negative) by the broker.</summary>
    public sealed class PastBonus
    {
        public long Login { get; set; }
        public DateTime Time { get; set; }
        public decimal Amount { get; set; }
        public string Note { get; set; }
    }
}
