using Newtonsoft.Json;

namespace Server
{
    /// <summary>
    /// The stand-in's own data (data.json): users, their trading accounts, groups, assets, symbols and news. Read once at
    /// start; what changes while it runs (sign-ups, balances, tokens) is kept in <see cref="State"/>.
    /// </summary>
    public sealed partial class Data
    {
        /// <summary>Lowest application version the hub allows (answer to the version check).</summary>
        public string AllowedApplicationVersion { get; set; }
        /// <summary>Version of the hub's interface settings.</summary>
        public string GuiSettingsVersion { get; set; }
        /// <summary>The broker's interface settings (023 GUISettings, in the app's JSON form), sent on request.</summary>
        public Newtonsoft.Json.Linq.JObject GuiSettings { get; set; } = new();
        /// <summary>Version the trading server reports.</summary>
        public string ServerVersion { get; set; }
        public List<User> Users { get; set; } = new();
        public List<Account> Accounts { get; set; } = new();
        public List<Group> Groups { get; set; } = new();
        public List<Asset> Assets { get; set; } = new();
        public List<Symbol> Symbols { get; set; } = new();
        public List<NewsItem> News { get; set; } = new();
        public List<MaintenancePeriod> Maintenance { get; set; } = new();

        public static Data Read(string path)
        {
            return JsonConvert.DeserializeObject<Data>(File.ReadAllText(path))
                   ?? throw new InvalidDataException($"{path} is empty");
        }
    }

    public sealed partial class User
    {
        public long UserId { get; set; }
        public string Email { get; set; }
        public string Nickname { get; set; }
        /// <summary>Null for a user who signs in only through Google or Facebook.</summary>
        public string Password { get; set; }
        public string PreferredLanguage { get; set; }
        public DateTime Created { get; set; }
        /// <summary>Access tokens the social providers hand out for this user (provider name to token).</summary>
        public Dictionary<string, string> SocialTokens { get; set; } = new();
    }

    public sealed class Account
    {
        /// <summary>The hub's id of the link between the user and the trading account.</summary>
        public long Id { get; set; }
        public long UserId { get; set; }
        public long TraderId { get; set; }
        public long Login { get; set; }
        /// <summary>Trading password (for the password sign-in of the trading server); may be null.</summary>
        public string Password { get; set; }
        public string Name { get; set; }
        public string Broker { get; set; }
        public string BrokerTitle { get; set; }
        public bool Live { get; set; }
        public decimal Balance { get; set; }
        public string Currency { get; set; }
        public int Leverage { get; set; }
        public int MaxLeverage { get; set; }
        /// <summary>hedged, netted or spread_betting.</summary>
        public string AccountType { get; set; }
        public long GroupId { get; set; }
        public DateTime Registered { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public long CountryId { get; set; }
        public string Phone { get; set; }

        [JsonIgnore]
        public string Environment => Live ? "live" : "demo";
    }

    public sealed class Group
    {
        public long GroupId { get; set; }
        /// <summary>Stop-out level as a fraction (0.5 is 50 %).</summary>
        public double MarginStopout { get; set; }
        public long PriceStreamId { get; set; }
        public bool IsDealingDesk { get; set; }
    }

    public sealed class Asset
    {
        public long AssetId { get; set; }
        public string Name { get; set; }
        public int Digits { get; set; }
    }

    public sealed partial class Symbol
    {
        public long SymbolId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string BaseAsset { get; set; }
        public string QuoteAsset { get; set; }
        public int Digits { get; set; }
        public int PipPosition { get; set; }
        public decimal BasePrice { get; set; }
        public decimal Spread { get; set; }
    }

    public sealed class NewsItem
    {
        public long Id { get; set; }
        public DateTime Time { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Symbol { get; set; }
    }

    public sealed class MaintenancePeriod
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}
