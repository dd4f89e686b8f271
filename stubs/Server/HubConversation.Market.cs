/*
 * Answers the market requests of one connection and passes on State's alert, notification and
 * margin-level changes for the signed-in user's accounts. ServeMarket returns false for any
 * message it does not handle, so the caller can offer that message to other handlers. Alert,
 * notification and margin-level requests first pass OwnAccount, which sends its own error when it
 * fails. WatchMarket then subscribes the three State change events once per conversation, and
 * StopMarket unsubscribes them. Margin levels are stored as percentages and sent as fractions, so
 * 0.5 from the client is stored as 50. A sentiment subscription only records the symbol and sends
 * one event with the stored value divided by 100.
 */
using Core.Connection.Protobuf.CId.Messages;

namespace Server
{
    /// <summary>
    /// The hub's market requests: the account's notification list (e-mail/push switches, margin call levels, price
    /// alerts), price alert create/update/remove (each change told to the user's connections by
    /// ProtoCHPriceAlertUpdateEvent), switch and margin level updates, the economic calendar and market sentiment.
    /// </summary>
    public sealed partial class HubConversation
    {
        private bool _watchingMarket;
        private readonly HashSet<string> _sentimentSymbols = new(StringComparer.OrdinalIgnoreCase);

        private bool ServeMarket(object message, string id)
        {
            switch (message)
            {
                case ProtoCHNotificationsListReq list:
                    if (OwnAccount(list.PellaroTraderAccountId, id))
                    {
                        WatchMarket();
                        var response = new ProtoCHNotificationsListRes();
                        response.Notification.AddRange(State.AlertSettingsOf(list.PellaroTraderAccountId).Select(ToProto));
                        response.MarginCall.AddRange(State.MarginLevelsOf(list.PellaroTraderAccountId).Select(l => ToProto(l.Key, l.Value)));
                        response.PriceAlert.AddRange(State.PriceAlertsOf(list.PellaroTraderAccountId).Select(ToProto));
                        Connection.Send(response, id);
                    }
                    return true;
                case ProtoCHCrudPriceAlertReq crud:
                    if (OwnAccount(crud.PellaroTraderAccountId, id))
                    {
                        WatchMarket();
                        CrudPriceAlert(crud, id);
                    }
                    return true;
                case ProtoCHUpdateNotificationReq update:
                    if (OwnAccount(update.PellaroTraderAccountId, id))
                    {
                        WatchMarket();
                        var setting = State.SetAlertSetting(update.PellaroTraderAccountId, update.Notification.NotificationType,
                            update.Notification.SendEmail, update.Notification.SendPush);
                        Connection.Send(setting == null
                            ? Error("CH_NOTIFICATION_NOT_FOUND", $"The account has no {update.Notification.NotificationType} notification")
                            : new ProtoCHUpdateNotificationRes(), id);
                    }
                    return true;
                case ProtoCHMarginCallUpdateReq marginCall:
                    if (OwnAccount(marginCall.PellaroTraderAccountId, id))
                    {
                        WatchMarket();
                        var level = marginCall.MarginCall.MarginLevelThreshold * 100;
                        if (level <= 0)
                        {
                            Connection.Send(Error("CH_INVALID_MARGIN_LEVEL", "The margin level must be above 0"), id);
                            return true;
                        }
                        State.SetMarginLevel(marginCall.PellaroTraderAccountId, marginCall.MarginCall.NotificationType, level);
                        Connection.Send(new ProtoCHMarginCallUpdateRes(), id);
                    }
                    return true;
                case ProtoCIDGetCalendarReq calendar:
                    Connection.Send(Calendar(calendar), id);
                    return true;
                case ProtoCHSubscribeMarketSentimentReq subscribe:
                    if (!State.Data.Sentiment.TryGetValue(subscribe.SymbolName ?? "", out var buyers))
                    {
                        Connection.Send(Error("CH_SYMBOL_NOT_FOUND", $"No sentiment for '{subscribe.SymbolName}'"), id);
                        return true;
                    }
                    _sentimentSymbols.Add(subscribe.SymbolName);
                    Connection.Send(new ProtoCHSubscribeMarketSentimentRes(), id);
                    Connection.Send(new ProtoCHMarketSentimentEvent { SymbolName = subscribe.SymbolName, BuySentiment = buyers / 100 });
                    return true;
                case ProtoCHUnsubscribeMarketSentimentReq unsubscribe:
                    _sentimentSymbols.Remove(unsubscribe.SymbolName ?? "");
                    Connection.Send(new ProtoCHUnsubscribeMarketSentimentRes(), id);
                    return true;
                default:
                    return false;
            }
        }

        private void CrudPriceAlert(ProtoCHCrudPriceAlertReq request, string id)
        {
            var proto = request.PriceAlert;
            PriceAlert alert;
            switch (request.Action)
            {
                case ProtoCHNotificationSubscriptionUpdateAction.Create:
                case ProtoCHNotificationSubscriptionUpdateAction.Update:
                    if (State.SymbolByName(proto.SymbolName) == null)
                    {
                        Connection.Send(Error("CH_SYMBOL_NOT_FOUND", $"No symbol '{proto.SymbolName}'"), id);
                        return;
                    }
                    if (!(proto.Price > 0))
                    {
                        Connection.Send(Error("CH_INVALID_PRICE", "The price must be above 0"), id);
                        return;
                    }
                    var changed = new PriceAlert
                    {
                        Id = proto.Id,
                        AccountId = request.PellaroTraderAccountId,
                        SymbolName = State.SymbolByName(proto.SymbolName).Name,
                        Price = proto.Price,
                        Condition = proto.Condition,
                        QuoteType = proto.QuoteType,
                        Message = proto.AlertMessage,
                        ShowAlert = proto.ShowAlert
                    };
                    alert = request.Action == ProtoCHNotificationSubscriptionUpdateAction.Create
                        ? State.AddPriceAlert(changed)
                        : State.UpdatePriceAlert(request.PellaroTraderAccountId, changed);
                    break;
                case ProtoCHNotificationSubscriptionUpdateAction.Remove:
                    alert = State.RemovePriceAlert(request.PellaroTraderAccountId, proto.Id);
                    break;
                default:
                    Connection.Send(Error("CH_INVALID_ACTION", $"{request.Action} is not a request"), id);
                    return;
            }
            Connection.Send(alert == null
                ? Error("CH_PRICE_ALERT_NOT_FOUND", $"No price alert {proto.Id} for this account")
                : new ProtoCHCrudPriceAlertRes { PriceAlert = ToProto(alert) }, id);
        }

        private ProtoCIDGetCalendarRes Calendar(ProtoCIDGetCalendarReq request)
        {
            var today = DateTime.UtcNow.Date;
            var currencies = request.Currency.ToHashSet(StringComparer.OrdinalIgnoreCase);
            var response = new ProtoCIDGetCalendarRes();
            foreach (var item in State.Data.Calendar)
            {
                var time = Milliseconds(today.AddDays(item.Day) + item.At);
                if (time < request.FromTimestamp || time > request.ToTimestamp
                                                 || (currencies.Count > 0 && !currencies.Contains(item.Currency)))
                {
                    continue;
                }
                response.News.Add(ToNews(item, time));
            }
            return response;
        }

        /// <summary>The calendar's events of the currencies the feed filter follows (its Assets), as the feed's news items.</summary>
        private IEnumerable<(DateTime, Mobile.Protobuf.Blotter.ProtoBlotterItemType, object)> CalendarItems(Mobile.Protobuf.Blotter.ProtoBlotterFilter filter)
        {
            var today = DateTime.UtcNow.Date;
            var assets = (filter?.Assets ?? []).ToHashSet(StringComparer.OrdinalIgnoreCase);
            foreach (var item in State.Data.Calendar.Where(e => assets.Contains(e.Currency ?? "")))
            {
                var time = today.AddDays(item.Day) + item.At;
                yield return (time, Mobile.Protobuf.Blotter.ProtoBlotterItemType.News, ToNews(item, Milliseconds(time)));
            }
        }

        private static ProtoCIDNews ToNews(CalendarEvent item, long time)
        {
            var news = new ProtoCIDNews
            {
                IdNews = item.Id,
                Name = item.Name ?? "",
                Currency = item.Currency ?? "",
                Country = item.Country ?? "",
                Volatility = item.Volatility,
                Timestamp = time,
                Unit = item.Unit ?? "",
                Description = item.Description ?? "",
                IsAllDay = item.AllDay
            };
            if (item.Actual.HasValue) news.ActualResult = item.Actual.Value;
            if (item.Consensus.HasValue) news.ConsensusResult = item.Consensus.Value;
            if (item.Previous.HasValue) news.PreviousResult = item.Previous.Value;
            if (item.Type != null) news.NewsType = Enum.Parse<ProtoCIDNewsType>(item.Type);
            return news;
        }

        /// <summary>Whether the account is the signed-in user's (else answered with an error).</summary>
        private bool OwnAccount(long accountId, string id)
        {
            if (!SignedIn(id))
            {
                return false;
            }
            if (State.AccountsOf(_user).Any(a => a.Id == accountId))
            {
                return true;
            }
            Connection.Send(Error("CH_TRADER_ACCOUNT_NOT_FOUND", $"No trading account {accountId} for this user"), id);
            return false;
        }

        private void WatchMarket()
        {
            if (_watchingMarket)
            {
                return;
            }
            _watchingMarket = true;
            State.PriceAlertChanged += OnPriceAlertChanged;
            State.AlertSettingChanged += OnAlertSettingChanged;
            State.MarginLevelChanged += OnMarginLevelChanged;
        }

        private void StopMarket()
        {
            State.PriceAlertChanged -= OnPriceAlertChanged;
            State.AlertSettingChanged -= OnAlertSettingChanged;
            State.MarginLevelChanged -= OnMarginLevelChanged;
        }

        private bool IsUsersAccount(long accountId)
        {
            var user = _user;
            return user != null && State.AccountsOf(user).Any(a => a.Id == accountId);
        }

        private void OnPriceAlertChanged(ProtoCHNotificationSubscriptionUpdateAction action, PriceAlert alert)
        {
            if (IsUsersAccount(alert.AccountId))
            {
                Connection.Send(new ProtoCHPriceAlertUpdateEvent { PellaroTraderAccountId = alert.AccountId, Action = action, PriceAlert = ToProto(alert) });
            }
        }

        private void OnAlertSettingChanged(long accountId, AlertSetting setting)
        {
            if (IsUsersAccount(accountId))
            {
                Connection.Send(new ProtoCHNotificationUpdateEvent { PellaroTraderAccountId = accountId, Notification = ToProto(setting) });
            }
        }

        private void OnMarginLevelChanged(long accountId, ProtoCHNotificationType type, double percent)
        {
            if (IsUsersAccount(accountId))
            {
                Connection.Send(new ProtoCHMarginCallUpdateEvent { PellaroTraderAccountId = accountId, MarginCall = ToProto(type, percent) });
            }
        }

        private static ProtoCHNotification ToProto(AlertSetting setting) => new()
        {
            NotificationType = setting.Type,
            SendEmail = setting.Email,
            SendPush = setting.Push,
            UtcLastUpdateTimestamp = Milliseconds(setting.Updated)
        };

        /// <summary>The level goes as a fraction (50 % is 0.5).</summary>
        private static ProtoCHMarginCall ToProto(ProtoCHNotificationType type, double percent) => new()
        {
            NotificationType = type,
            MarginLevelThreshold = percent / 100,
            UtcLastUpdateTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
        };

        private static ProtoCHPriceAlert ToProto(PriceAlert alert) => new()
        {
            Id = alert.Id,
            SymbolName = alert.SymbolName,
            Price = alert.Price,
            Condition = alert.Condition,
            QuoteType = alert.QuoteType,
            AlertMessage = alert.Message ?? "",
            ShowAlert = alert.ShowAlert,
            UtcLastUpdateTimestamp = Milliseconds(alert.Updated)
        };
    }
}
