namespace Server
{
    public sealed partial class Data
    {
        /// <summary>Strategies to copy (the copy hub's providers) and their statistics.</summary>
        public List<CopyProvider> CopyProviders { get; set; } = new();
        /// <summary>Followers that exist when the stand-in starts (a user copying a strategy already).</summary>
        public List<CopyFollower> CopyFollowers { get; set; } = new();
    }

    public sealed class CopyProvider
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Nickname { get; set; }
        /// <summary>The provider's own trading login.</summary>
        public long Login { get; set; }
        public bool Live { get; set; }
        public string Currency { get; set; }
        public decimal Balance { get; set; }
        public int Leverage { get; set; }
        /// <summary>Volume fee in USD per million traded.</summary>
        public decimal CommissionRate { get; set; }
        /// <summary>Percent a year (2.5 is 2.5 %).</summary>
        public decimal ManagementFee { get; set; }
        /// <summary>Percent of the profit.</summary>
        public decimal PerformanceFee { get; set; }
        public decimal MinInvestment { get; set; }
        public DateTime Registered { get; set; }
        /// <summary>ROI in percent over all its history; the shorter periods are read off the ROI curve.</summary>
        public decimal AllTimeRoi { get; set; }
        public int LiveFollowers { get; set; }
        public int DemoFollowers { get; set; }
        /// <summary>Funds its followers put in, in USD.</summary>
        public decimal FollowersFundsInUsd { get; set; }
        /// <summary>Trades per symbol: symbol id, winning, losing, profit of the winners, loss of the losers (account currency).</summary>
        public List<CopyTradeStat> Trades { get; set; } = new();
    }

    public sealed class CopyTradeStat
    {
        public long SymbolId { get; set; }
        public int Winning { get; set; }
        public int Losing { get; set; }
        public decimal Won { get; set; }
        public decimal Lost { get; set; }
    }

    public sealed class CopyFollower
    {
        public long Id { get; set; }
        public long UserId { get; set; }
        public long ProviderId { get; set; }
        /// <summary>The user's trading account the funds came from.</summary>
        public long ParentLogin { get; set; }
        /// <summary>The follower's own (sub-)account login.</summary>
        public long Login { get; set; }
        public string Environment { get; set; }
        public decimal Funds { get; set; }
        public decimal Deposited { get; set; }
        public bool Active { get; set; }
        public DateTime Started { get; set; }
        public bool SendOwnStatement { get; set; }
        /// <summary>Equity stop loss: copying stops when the equity falls to it; 0 is none.</summary>
        public decimal EquityStopLoss { get; set; }
    }
}
