namespace Server
{
    /// <summary>The market's data of the hub: the economic calendar, the traders' sentiment per symbol and the alert settings a new account starts with.</summary>
    public sealed partial class Data
    {
        public List<CalendarEvent> Calendar { get; set; } = new();
        /// <summary>Share of buyers (0..100) per symbol name.</summary>
        public Dictionary<string, double> Sentiment { get; set; } = new();
        public AlertDefaults AlertDefaults { get; set; } = new();
        /// <summary>Price alerts the accounts have when the stand-in starts (AccountId: the account's Id).</summary>
        public List<PriceAlert> PriceAlerts { get; set; } = new();
    }

    /// <summary>An economic calendar event, its time given from the start of today (UTC), so the calendar always has today's events.</summary>
    public sealed class CalendarEvent
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Currency { get; set; }
        public string Country { get; set; }
        /// <summary>1 low, 2 medium, 3 high.</summary>
        public int Volatility { get; set; }
        /// <summary>Days from today (negative: past).</summary>
        public int Day { get; set; }
        public TimeSpan At { get; set; }
        public string Unit { get; set; }
        public double? Actual { get; set; }
        public double? Consensus { get; set; }
        public double? Previous { get; set; }
        public string Description { get; set; }
        /// <summary>ProtoCIDNewsType name (EMPLOYMENT, INFLATION, CENTRAL_BANKS ...).</summary>
        public string Type { get; set; }
        public bool AllDay { get; set; }
    }

    /// <summary>E-mail/push switches and margin levels (per cent) each trading account starts with.</summary>
    public sealed class AlertDefaults
    {
        public bool Email { get; set; } = true;
        public bool Push { get; set; } = true;
        /// <summary>The notification types (ProtoCHNotificationType names) the account's alert list holds.</summary>
        public List<string> Types { get; set; } = new();
        /// <summary>Margin level thresholds in per cent by type name (NOTIFICATION_MARGIN_LEVEL_THRESHOLD_1 ...).</summary>
        public Dictionary<string, double> MarginLevels { get; set; } = new();
        public bool SendStatements { get; set; }
    }
}
