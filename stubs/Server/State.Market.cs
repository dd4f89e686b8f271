using Core.Connection.Protobuf.CId.Messages;

namespace Server
{
    /// <summary>A price alert of a trading account (hub account id): symbol, price, condition, bid or ask.</summary>
    public sealed class PriceAlert
    {
        public long Id { get; set; }
        public long AccountId { get; set; }
        public string SymbolName { get; set; }
        public double Price { get; set; }
        public ProtoCHPriceAlertConditionType Condition { get; set; }
        public ProtoQuoteType QuoteType { get; set; }
        public string Message { get; set; }
        public bool ShowAlert { get; set; }
        public DateTime Updated { get; set; }
    }

    /// <summary>An account's e-mail/push switches for one kind of notification.</summary>
    public sealed class AlertSetting
    {
        public ProtoCHNotificationType Type { get; set; }
        public bool Email { get; set; }
        public bool Push { get; set; }
        public DateTime Updated { get; set; }
    }

    /// <summary>
    /// The market side of the state: price alerts (triggered and removed when the walk crosses their price), the
    /// accounts' alert switches, margin call levels and statement choice, all starting from the data's defaults.
    /// </summary>
    public sealed partial class State
    {
        private readonly object _marketLock = new();
        private readonly List<PriceAlert> _priceAlerts = new();
        private readonly Dictionary<long, List<AlertSetting>> _alertSettings = new();
        private readonly Dictionary<long, Dictionary<ProtoCHNotificationType, double>> _marginLevels = new();
        private readonly Dictionary<long, bool> _statements = new();
        private long _lastPriceAlertId;
        private bool _watchingAlerts;

        /// <summary>Raised (outside the lock) when a price alert is created, updated, removed or triggered.</summary>
        public event Action<ProtoCHNotificationSubscriptionUpdateAction, PriceAlert> PriceAlertChanged;
        /// <summary>Raised when an account's alert switches change (account id, setting).</summary>
        public event Action<long, AlertSetting> AlertSettingChanged;
        /// <summary>Raised when an account's margin call level changes (account id, type, level in per cent).</summary>
        public event Action<long, ProtoCHNotificationType, double> MarginLevelChanged;

        public PriceAlert[] PriceAlertsOf(long accountId)
        {
            lock (_marketLock)
            {
                return _priceAlerts.Where(a => a.AccountId == accountId).ToArray();
            }
        }

        public PriceAlert AddPriceAlert(PriceAlert alert)
        {
            lock (_marketLock)
            {
                alert.Id = ++_lastPriceAlertId;
                alert.Updated = DateTime.UtcNow;
                _priceAlerts.Add(alert);
                if (!_watchingAlerts)
                {
                    _watchingAlerts = true;
                    QuoteChanged += CheckPriceAlerts;
                }
            }
            PriceAlertChanged?.Invoke(ProtoCHNotificationSubscriptionUpdateAction.Create, alert);
            return alert;
        }

        /// <summary>Changes an alert of the account; null when it has no such alert.</summary>
        public PriceAlert UpdatePriceAlert(long accountId, PriceAlert changed)
        {
            PriceAlert alert;
            lock (_marketLock)
            {
                alert = _priceAlerts.FirstOrDefault(a => a.AccountId == accountId && a.Id == changed.Id);
                if (alert == null)
                {
                    return null;
                }
                alert.Price = changed.Price;
                alert.Condition = changed.Condition;
                alert.QuoteType = changed.QuoteType;
                alert.Message = changed.Message;
                alert.ShowAlert = changed.ShowAlert;
                alert.Updated = DateTime.UtcNow;
            }
            PriceAlertChanged?.Invoke(ProtoCHNotificationSubscriptionUpdateAction.Update, alert);
            return alert;
        }

        /// <summary>Removes an alert of the account; null when it has no such alert.</summary>
        public PriceAlert RemovePriceAlert(long accountId, long id)
        {
            PriceAlert alert;
            lock (_marketLock)
            {
                alert = _priceAlerts.FirstOrDefault(a => a.AccountId == accountId && a.Id == id);
                if (alert == null)
                {
                    return null;
                }
                _priceAlerts.Remove(alert);
            }
            PriceAlertChanged?.Invoke(ProtoCHNotificationSubscriptionUpdateAction.Remove, alert);
            return alert;
        }

        /// <summary>An alert whose price the symbol's bid (or ask) has crossed is triggered and removed.</summary>
        private void CheckPriceAlerts(long symbolId, decimal bid, decimal ask)
        {
            var symbol = SymbolById(symbolId);
            List<PriceAlert> hit;
            lock (_marketLock)
            {
                hit = _priceAlerts.Where(a => symbol != null && string.Equals(a.SymbolName, symbol.Name, StringComparison.OrdinalIgnoreCase)
                                              && IsMet(a, a.QuoteType == ProtoQuoteType.Ask ? ask : bid)).ToList();
                hit.ForEach(a => _priceAlerts.Remove(a));
            }
            foreach (var alert in hit)
            {
                PriceAlertChanged?.Invoke(ProtoCHNotificationSubscriptionUpdateAction.Triggered, alert);
                PriceAlertChanged?.Invoke(ProtoCHNotificationSubscriptionUpdateAction.Remove, alert);
            }
        }

        private static bool IsMet(PriceAlert alert, decimal price) =>
            alert.Condition == ProtoCHPriceAlertConditionType.Greater ? (double)price >= alert.Price : (double)price <= alert.Price;

        /// <summary>The account's alert switches (the data's defaults until changed).</summary>
        public AlertSetting[] AlertSettingsOf(long accountId)
        {
            lock (_marketLock)
            {
                return SettingsOf(accountId).Select(Copy).ToArray();
            }
        }

        /// <summary>Sets the switches of one kind of the account's notifications; null for a kind it does not have.</summary>
        public AlertSetting SetAlertSetting(long accountId, ProtoCHNotificationType type, bool email, bool push)
        {
            AlertSetting setting;
            lock (_marketLock)
            {
                setting = SettingsOf(accountId).FirstOrDefault(s => s.Type == type);
                if (setting == null)
                {
                    return null;
                }
                setting.Email = email;
                setting.Push = push;
                setting.Updated = DateTime.UtcNow;
                setting = Copy(setting);
            }
            AlertSettingChanged?.Invoke(accountId, setting);
            return setting;
        }

        /// <summary>The account's margin call levels in per cent by type.</summary>
        public Dictionary<ProtoCHNotificationType, double> MarginLevelsOf(long accountId)
        {
            lock (_marketLock)
            {
                return new Dictionary<ProtoCHNotificationType, double>(LevelsOf(accountId));
            }
        }

        public void SetMarginLevel(long accountId, ProtoCHNotificationType type, double percent)
        {
            lock (_marketLock)
            {
                LevelsOf(accountId)[type] = percent;
            }
            MarginLevelChanged?.Invoke(accountId, type, percent);
        }

        /// <summary>Whether the trading account (login) gets its statements by e-mail.</summary>
        public bool SendsStatements(long login)
        {
            lock (_marketLock)
            {
                return _statements.TryGetValue(login, out var value) ? value : Data.AlertDefaults.SendStatements;
            }
        }

        public void SetSendsStatements(long login, bool value)
        {
            lock (_marketLock)
            {
                _statements[login] = value;
            }
        }

        private List<AlertSetting> SettingsOf(long accountId)
        {
            if (!_alertSettings.TryGetValue(accountId, out var settings))
            {
                var defaults = Data.AlertDefaults;
                settings = defaults.Types.Select(name => new AlertSetting
                {
                    Type = Enum.Parse<ProtoCHNotificationType>(name),
                    Email = defaults.Email,
                    Push = defaults.Push,
                    Updated = DateTime.UtcNow
                }).ToList();
                _alertSettings[accountId] = settings;
            }
            return settings;
        }

        private Dictionary<ProtoCHNotificationType, double> LevelsOf(long accountId)
        {
            if (!_marginLevels.TryGetValue(accountId, out var levels))
            {
                levels = Data.AlertDefaults.MarginLevels.ToDictionary(p => Enum.Parse<ProtoCHNotificationType>(p.Key), p => p.Value);
                _marginLevels[accountId] = levels;
            }
            return levels;
        }

        private static AlertSetting Copy(AlertSetting s) => new() { Type = s.Type, Email = s.Email, Push = s.Push, Updated = s.Updated };
    }
}
