/*
 * Answers copy-trading requests for one hub conversation. ServeCopy runs only when _copy is set.
 * It handles strategy queries (search, one strategy, favourites, ROI curves, statistics, follower
 * counts, initial balance), and for any other message hands off to ServeFollowers once a user is
 * signed in; ServeFollowers lists, creates, stops, restarts and funds that user's followers.
 * Handlers read providers and followers from State, make changes through State methods, and reply
 * with Connection.Send under the request id, or with an error. ROI is derived rather than stored:
 * Share places a day between registration (0) and now (1), Roi climbs toward AllTimeRoi with a
 * weekly sine wave that fades as Share nears 1, Growth compounds two Roi values into one day's
 * change, and ServerPercent sends it as hundredths of a percent. OnFollowerChanged pushes each
 * change to the follower's owner: an account update event when _copy is off, a follower event when
 * it is on.
 */
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;

namespace Server
{
    /// <summary>
    /// The copy hub (uproxy-hub-v1): strategies to copy (search, one, favourites, statistics, ROI curves, followers'
    /// counts), the user's followers (list, create, stop, restart, add/remove funds, equity stop loss, statements) and
    /// the follower events that tell the app of each change. Everything is read from the data's providers and the
    /// state's followers; money moves between a follower and the user's trading account it came from.
    /// </summary>
    public sealed partial class HubConversation
    {
        private const int MoneyDigits = 2;

        private bool ServeCopy(object message, string id)
        {
            if (!_copy)
            {
                return false;
            }
            switch (message)
            {
                case ProtoJMPlantStatusListReq plants:
                    var plantsRes = new ProtoJMPlantStatusListRes();
                    plantsRes.PlantStatus.AddRange(plants.PlantId.DefaultIfEmpty(Settings.PlantId).Distinct()
                        .Select(p => new ProtoJMPlantStatus { PlantId = p, PlantStatus = ProtoCHPlantStatus.CHPS_MODERATED }));
                    Connection.Send(plantsRes, id);
                    return true;
                case ProtoJMStrategyProviderSearchReq search:
                    var searchRes = new ProtoJMStrategyProviderSearchRes();
                    searchRes.StrategyProviderRoi.AddRange(Search(search).Select(ToProto));
                    Connection.Send(searchRes, id);
                    return true;
                case ProtoJMGetStrategyProviderReq one:
                    var provider = State.CopyProvider(one.StrategyProviderId);
                    Connection.Send(provider == null
                        ? Error("CH_STRATEGY_PROVIDER_NOT_FOUND", $"No strategy {one.StrategyProviderId}")
                        : new ProtoJMGetStrategyProviderRes { StrategyProvider = ToProto(provider) }, id);
                    return true;
                case ProtoJMFavoriteStrategyProviderListReq:
                    if (SignedIn(id))
                    {
                        var favourites = new ProtoJMFavoriteStrategyProviderListRes();
                        favourites.StrategyProvider.AddRange(State.FavouritesOf(_user.UserId).Select(State.CopyProvider)
                            .Where(p => p != null).Select(ToProto));
                        Connection.Send(favourites, id);
                    }
                    return true;
                case ProtoJMMarkFavoriteStrategyProviderReq mark:
                    if (SignedIn(id) && Known(mark.StrategyProviderId, id))
                    {
                        State.SetFavourite(_user.UserId, mark.StrategyProviderId, true);
                        Connection.Send(new ProtoJMMarkFavoriteStrategyProviderRes(), id);
                        Connection.Send(new ProtoJMFavoriteStrategyProviderMarkedEvent { StrategyProviderId = mark.StrategyProviderId });
                    }
                    return true;
                case ProtoJMUnmarkFavoriteStrategyProviderReq unmark:
                    if (SignedIn(id) && Known(unmark.StrategyProviderId, id))
                    {
                        State.SetFavourite(_user.UserId, unmark.StrategyProviderId, false);
                        Connection.Send(new ProtoJMUnmarkFavoriteStrategyProviderRes(), id);
                        Connection.Send(new ProtoJMFavoriteStrategyProviderUnmarkedEvent { StrategyProviderId = unmark.StrategyProviderId });
                    }
                    return true;
                case ProtoJMTWRoiByProviderReq rois:
                    var roisRes = new ProtoJMTWRoiByProviderRes();
                    foreach (var p in State.Data.CopyProviders)
                    {
                        roisRes.Roi.AddRange(RoiDays(p.Registered, Math.Max(rois.FromTimestamp, Milliseconds(p.Registered)))
                            .Select(day => new ProtoJMTWRoiByProvider
                            {
                                StrategyProviderId = p.Id, Timestamp = Milliseconds(day),
                                ProviderTimeWeightedRoi = ServerPercent(Growth(p, day.AddDays(-1), day))
                            }));
                    }
                    Connection.Send(roisRes, id);
                    return true;
                case ProtoJMProviderStatisticsReq statistics:
                    var statisticsRes = new ProtoJMProviderStatisticsRes();
                    var statisticsOf = State.CopyProvider(statistics.StrategyProviderId);
                    if (statisticsOf != null)
                    {
                        statisticsRes.Statistic.AddRange(statisticsOf.Trades.Select(t => ToProto(t, 1m)));
                    }
                    Connection.Send(statisticsRes, id);
                    return true;
                case ProtoJMGetProviderFollowersStatsReq followersStats:
                    var statsOf = State.CopyProvider(followersStats.StrategyProviderId);
                    Connection.Send(statsOf == null
                        ? Error("CH_STRATEGY_PROVIDER_NOT_FOUND", $"No strategy {followersStats.StrategyProviderId}")
                        : new ProtoJMGetProviderFollowersStatsRes
                        {
                            ActiveLiveFollowersCount = Copiers(statsOf, true),
                            ActiveDemoFollowersCount = Copiers(statsOf, false),
                            AllTimeActiveFollowersCount = Copiers(statsOf, true) + Copiers(statsOf, false)
                        }, id);
                    return true;
                case ProtoJMGetFollowersChartReq chart:
                    var chartRes = new ProtoJMGetFollowersChartRes();
                    var chartOf = State.CopyProvider(chart.StrategyProviderId);
                    if (chartOf != null)
                    {
                        foreach (var day in RoiDays(chartOf.Registered, chart.FromTimestamp).Where(d => chart.ToTimestamp == 0 || Milliseconds(d) <= chart.ToTimestamp))
                        {
                            var share = Share(chartOf, day);
                            chartRes.FollowersChart.Add(new ProtoJMFollowersChart
                            {
                                Timestamp = Milliseconds(day),
                                LiveFollowersCount = (int)Math.Round(Copiers(chartOf, true) * share),
                                DemoFollowersCount = (int)Math.Round(Copiers(chartOf, false) * share)
                            });
                        }
                    }
                    Connection.Send(chartRes, id);
                    return true;
                case ProtoJMGetStrategyInitialBalanceReq initial:
                    var initialOf = State.CopyProvider(initial.StrategyProviderId);
                    Connection.Send(initialOf == null
                        ? Error("CH_STRATEGY_PROVIDER_NOT_FOUND", $"No strategy {initial.StrategyProviderId}")
                        : new ProtoJMGetStrategyInitialBalanceRes
                        {
                            Balance = Scaled(initialOf.Balance / (1 + initialOf.AllTimeRoi / 100), MoneyDigits), MoneyDigits = MoneyDigits
                        }, id);
                    return true;
                case ProtoJMSubscribeProviderExecutionEventsReq:
                    Connection.Send(new ProtoJMSubscribeProviderExecutionEventsRes(), id);
                    return true;
                case ProtoJMUnsubscribeProviderExecutionEventsReq:
                    Connection.Send(new ProtoJMUnsubscribeProviderExecutionEventsRes(), id);
                    return true;
                case ProtoJMSubscribeTraderExecutionEventsReq:
                    Connection.Send(new ProtoJMSubscribeTraderExecutionEventsRes(), id);
                    return true;
                case ProtoJMUnsubscribeTraderExecutionEventsReq:
                    Connection.Send(new ProtoJMUnsubscribeTraderExecutionEventsRes(), id);
                    return true;
                default:
                    return _user != null ? ServeFollowers(message, id) : message.GetType().Name.StartsWith("ProtoJM") && SignedIn(id);
            }
        }

        private bool ServeFollowers(object message, string id)
        {
            switch (message)
            {
                case ProtoJMFollowerListReq:
                    var list = new ProtoJMFollowerListRes();
                    list.Follower.AddRange(State.FollowersOf(_user.UserId).Select(ToProto));
                    Connection.Send(list, id);
                    return true;
                case ProtoJMCreateFollowerReq create:
                    var provider = State.CopyProvider(create.StrategyProviderId);
                    var account = State.AccountsOf(_user).FirstOrDefault(a => a.Login == create.TraderLogin);
                    if (provider == null || account == null)
                    {
                        Connection.Send(Error(provider == null ? "CH_STRATEGY_PROVIDER_NOT_FOUND" : "CH_TRADER_ACCOUNT_NOT_FOUND",
                            provider == null ? "The strategy is not known" : "The account is not yours"), id);
                        return true;
                    }
                    var follower = State.CreateFollower(_user, account, provider, Unscaled(create.Deposit, account), out var error);
                    Connection.Send(follower == null
                        ? Error(error, error == "CH_INSUFFICIENT_FUNDS"
                            ? $"The minimum investment of {provider.Name} is {provider.MinInvestment} {provider.Currency}"
                            : error == "CH_NOT_ENOUGH_MONEY" ? "The account has not enough money" : "You already copy this strategy from this account")
                        : new ProtoJMCreateFollowerRes { StrategyFollowerId = follower.Id }, id);
                    return true;
                case ProtoJMStopFollowingReq stop:
                    if (Follower(stop.StrategyFollowerId, id) is { } stopped)
                    {
                        State.ChangeFollower(stopped, f => { f.Active = false; f.EquityStopLoss = 0; });
                        Connection.Send(new ProtoJMStopFollowingRes(), id);
                    }
                    return true;
                case ProtoJMStartFollowingReq start:
                    if (Follower(start.StrategyFollowerId, id) is { } restarted)
                    {
                        if (restarted.Funds < State.CopyProvider(restarted.ProviderId)?.MinInvestment)
                        {
                            Connection.Send(Error("CH_FOLLOWING_NOT_ALLOWED", "The funds are under the strategy's minimum investment"), id);
                            return true;
                        }
                        State.ChangeFollower(restarted, f => { f.Active = true; f.Started = DateTime.UtcNow; });
                        Connection.Send(new ProtoJMStartFollowingRes(), id);
                    }
                    return true;
                case ProtoJMDepositInvestmentReq deposit:
                    MoveFunds(deposit.StrategyFollowerId, deposit.Amount, id, new ProtoJMDepositInvestmentRes());
                    return true;
                case ProtoJMWithdrawInvestmentReq withdraw:
                    MoveFunds(withdraw.StrategyFollowerId, -withdraw.Amount, id, new ProtoJMWithdrawInvestmentRes());
                    return true;
                case ProtoJMSetMirroringEquitySLReq stopLoss:
                    var guarded = State.FollowerByLogin(stopLoss.TraderLogin);
                    if (guarded == null || guarded.UserId != _user.UserId)
                    {
                        Connection.Send(Error("CH_STRATEGY_FOLLOWER_NOT_FOUND", "No such follower"), id);
                        return true;
                    }
                    var threshold = stopLoss.AccountSlEquityThreshold / 100m;
                    if (threshold >= guarded.Funds)
                    {
                        Connection.Send(Error("CH_INVALID_EQUITY_SL", "The equity stop loss must be under the equity"), id);
                        return true;
                    }
                    State.ChangeFollower(guarded, f => f.EquityStopLoss = threshold);
                    Connection.Send(new ProtoJMSetMirroringEquitySLRes(), id);
                    return true;
                case ProtoJMChangeSendOwnStatementReq statement:
                    if (Follower(statement.StrategyFollowerId, id) is { } mailed)
                    {
                        State.ChangeFollower(mailed, f => f.SendOwnStatement = statement.SendOwnStatement);
                        Connection.Send(new ProtoJMChangeSendOwnStatementRes(), id);
                    }
                    return true;
                case ProtoJMAvailableFundsReq available:
                    var (free, digits) = FundsOf(available.TraderLogin);
                    Connection.Send(new ProtoJMAvailableFundsRes { FreeMargin = Scaled(free, digits), MoneyDigits = (uint)digits }, id);
                    return true;
                case ProtoJMGetAccountEquityReq equity:
                    var (funds, equityDigits) = FundsOf(equity.TraderLogin);
                    Connection.Send(new ProtoJMGetAccountEquityRes { Equity = Scaled(funds, equityDigits), MoneyDigits = (uint)equityDigits }, id);
                    return true;
                case ProtoJMGetConversionRateReq:
                    Connection.Send(new ProtoJMGetConversionRateRes { Rate = 1 }, id);
                    return true;
                case ProtoJMTraderStatisticsReq traderStatistics:
                    var statisticsRes = new ProtoJMTraderStatisticsRes();
                    var of = State.FollowerByLogin(traderStatistics.TraderLogin);
                    if (of != null && State.CopyProvider(of.ProviderId) is { } copied && copied.Balance > 0)
                    {
                        statisticsRes.Statistic.AddRange(copied.Trades.Select(t => ToProto(t, of.Deposited / copied.Balance)));
                    }
                    Connection.Send(statisticsRes, id);
                    return true;
                case ProtoJMGetTraderInitialBalanceReq initial:
                    var initialOf = State.FollowerByLogin(initial.TraderLogin);
                    Connection.Send(new ProtoJMGetTraderInitialBalanceRes { Balance = Scaled(initialOf?.Deposited ?? 0, MoneyDigits) }, id);
                    return true;
                case ProtoJMTWRoiByTraderReq traderRoi:
                    var traderRoiRes = new ProtoJMTWRoiByTraderRes();
                    var roiOf = traderRoi.Trader.Select(t => State.FollowerByLogin(t.TraderLogin)).FirstOrDefault(f => f != null);
                    if (roiOf != null && State.CopyProvider(roiOf.ProviderId) is { } roiProvider)
                    {
                        traderRoiRes.Roi.AddRange(RoiDays(roiOf.Started.Date, Math.Max(traderRoi.FromTimestamp, Milliseconds(roiOf.Started.Date)))
                            .Select(day => new ProtoJMTWRoiByTrader
                            {
                                Timestamp = Milliseconds(day),
                                TraderTimeWeightedRoi = ServerPercent(Growth(roiProvider, day.AddDays(-1), day))
                            }));
                    }
                    Connection.Send(traderRoiRes, id);
                    return true;
                case ProtoJMGetAllTimeTWRoiByTraderReq allTime:
                    var allTimeOf = State.FollowerByLogin(allTime.TraderLogin);
                    var allTimeProvider = allTimeOf == null ? null : State.CopyProvider(allTimeOf.ProviderId);
                    Connection.Send(new ProtoJMGetAllTimeTWRoiByTraderRes
                    {
                        TraderAllTimeTWRoi = allTimeProvider == null ? 0 : ServerPercent(Growth(allTimeProvider, allTimeOf.Started.Date, DateTime.UtcNow))
                    }, id);
                    return true;
                default:
                    return false;
            }
        }

        private void OnFollowerChanged(CopyFollower follower, bool created)
        {
            var user = _user;
            if (user != null && follower.UserId == user.UserId && !_copy)
            {
                // The hub lists the follower's own account (a sub-account of the one its funds came from).
                if (FollowerAccounts(user).FirstOrDefault(a => a.TraderLogin == follower.Login) is { } account)
                {
                    Connection.Send(new ProtoCHTraderAccountUpdateEvent
                    {
                        Action = created ? ProtoCHTraderAccountUpdateAction.Added : ProtoCHTraderAccountUpdateAction.Modified,
                        PellaroTraderAccount = account
                    });
                }
            }
            else if (user != null && follower.UserId == user.UserId)
            {
                Connection.Send(new ProtoJMFollowerEvent
                {
                    Action = created ? ProtoCHStrategyFollowerUpdateAction.FollowerUpdateActionCreated
                        : ProtoCHStrategyFollowerUpdateAction.FollowerUpdateActionUpdated,
                    LightFollower = ToProto(follower)
                });
            }
        }

        private void MoveFunds(long followerId, long amount, string id, object done)
        {
            if (Follower(followerId, id) is not { } follower)
            {
                return;
            }
            var error = State.MoveFollowerFunds(follower, amount / (decimal)Math.Pow(10, MoneyDigits));
            Connection.Send(error == null ? done : Error(error, "The funds can not be moved"), id);
            if (error == null)
            {
                // The follower's account had a deposit or withdrawal: a trading execution of its login.
                Connection.Send(new ProtoJMTradingExecutionEvent
                {
                    PlantId = Settings.PlantId, TraderLogin = follower.Login, EventType = ProtoCHTradingExecutionEventType.DepositWithdrawal,
                    DepositWithdraw = new ProtoCHDepositWithdraw { Balance = Scaled(follower.Funds, MoneyDigits), MoneyDigits = (uint)MoneyDigits }
                });
            }
        }

        private CopyFollower Follower(long followerId, string id)
        {
            var follower = State.FollowerOf(_user.UserId, followerId);
            if (follower == null)
            {
                Connection.Send(Error("CH_STRATEGY_FOLLOWER_NOT_FOUND", $"No follower {followerId}"), id);
            }
            return follower;
        }

        private bool Known(long providerId, string id)
        {
            if (State.CopyProvider(providerId) != null)
            {
                return true;
            }
            Connection.Send(Error("CH_STRATEGY_PROVIDER_NOT_FOUND", $"No strategy {providerId}"), id);
            return false;
        }

        /// <summary>The money a login holds: a follower's funds or the user's account balance.</summary>
        private (decimal, int) FundsOf(long login)
        {
            var follower = State.FollowerByLogin(login);
            if (follower != null)
            {
                return (follower.Funds, MoneyDigits);
            }
            var account = _user == null ? null : State.AccountsOf(_user).FirstOrDefault(a => a.Login == login);
            return account == null ? (0m, MoneyDigits) : (account.Balance, State.AssetNamed(account.Currency)?.Digits ?? MoneyDigits);
        }

        private decimal Unscaled(long amount, Account account) =>
            amount / (decimal)Math.Pow(10, State.AssetNamed(account.Currency)?.Digits ?? MoneyDigits);

        private IEnumerable<CopyProvider> Search(ProtoJMStrategyProviderSearchReq search)
        {
            var period = search.ShouldSerializeTimeFrameRoi() ? search.TimeFrameRoi : ProtoTimeFrameRoi.AllHistory;
            var found = State.Data.CopyProviders.Where(p =>
                (string.IsNullOrEmpty(search.StrategyProviderName) || p.Name.Contains(search.StrategyProviderName, StringComparison.OrdinalIgnoreCase))
                && (!search.ShouldSerializeLive() || p.Live == search.Live)
                && p.Balance >= search.Balance
                && In(search.Roi, ServerPercent(PeriodRoi(p, period))) && In(search.AllTimeRoi, ServerPercent(p.AllTimeRoi))
                && In(search.FollowersAmount, Copiers(p, true) + Copiers(p, false)) && In(search.FundsInManagement, Scaled(p.FollowersFundsInUsd, 2))
                && In(search.CommissionRate, Scaled(p.CommissionRate, 2))
                && In(search.ManagementFee, ServerPercent(p.ManagementFee)) && In(search.PerformanceFee, ServerPercent(p.PerformanceFee))
                && (search.ToTimestamp == 0 || Milliseconds(p.Registered) <= search.ToTimestamp));
            found = search.SearchSortingType switch
            {
                ProtoJMSearchSortingType.RoiAsc => found.OrderBy(p => PeriodRoi(p, period)),
                ProtoJMSearchSortingType.CopiersDesc => found.OrderByDescending(p => Copiers(p, true) + Copiers(p, false)),
                ProtoJMSearchSortingType.CopiersAsc => found.OrderBy(p => Copiers(p, true) + Copiers(p, false)),
                ProtoJMSearchSortingType.CopyingCapitalsDesc => found.OrderByDescending(p => p.FollowersFundsInUsd),
                ProtoJMSearchSortingType.CopyingCapitalsAsc => found.OrderBy(p => p.FollowersFundsInUsd),
                _ => found.OrderByDescending(p => PeriodRoi(p, period))
            };
            return found.Skip(search.Skip).Take(search.Limit > 0 ? search.Limit : int.MaxValue);
        }

        private static bool In(ProtoLongRange range, decimal value) =>
            range == null || (!range.ShouldSerializeFrom() || value >= range.From) && (!range.ShouldSerializeTo() || value <= range.To);

        private static bool In(ProtoIntRange range, decimal value) =>
            range == null || (!range.ShouldSerializeFrom() || value >= range.From) && (!range.ShouldSerializeTo() || value <= range.To);

        private int Copiers(CopyProvider p, bool live) =>
            (live ? p.LiveFollowers : p.DemoFollowers) + State.ActiveFollowersOf(p.Id, live);

        /// <summary>ROI in percent from the start of the strategy to the day: a steady climb to AllTimeRoi with a weekly wave
        /// (the ROI curves send each day's time-weighted change, which the app compounds).</summary>
        private static decimal Roi(CopyProvider p, DateTime day)
        {
            var share = Share(p, day);
            var wave = (decimal)Math.Sin((day - p.Registered).TotalDays / 7 + p.Id) * 0.04m * Math.Abs(p.AllTimeRoi) * (1 - share);
            return Math.Round(p.AllTimeRoi * share + wave, 2);
        }

        private static decimal Share(CopyProvider p, DateTime day)
        {
            var total = (DateTime.UtcNow - p.Registered).TotalDays;
            return total <= 0 ? 1 : (decimal)Math.Clamp((day - p.Registered).TotalDays / total, 0, 1);
        }

        /// <summary>Time-weighted growth in percent between two days of the strategy.</summary>
        private static decimal Growth(CopyProvider p, DateTime from, DateTime to) =>
            Math.Round(((1 + Roi(p, to) / 100) / (1 + Roi(p, from) / 100) - 1) * 100, 2);

        private static decimal PeriodRoi(CopyProvider p, ProtoTimeFrameRoi period)
        {
            var now = DateTime.UtcNow;
            var from = period switch
            {
                ProtoTimeFrameRoi.OneWeek => now.AddDays(-7),
                ProtoTimeFrameRoi.OneMonth => now.AddMonths(-1),
                ProtoTimeFrameRoi.ThreeMonths => now.AddMonths(-3),
                ProtoTimeFrameRoi.SixMonths => now.AddMonths(-6),
                ProtoTimeFrameRoi.OneYear => now.AddYears(-1),
                ProtoTimeFrameRoi.TwoYears => now.AddYears(-2),
                _ => p.Registered
            };
            return from <= p.Registered ? p.AllTimeRoi : Growth(p, from, now);
        }

        private static IEnumerable<DateTime> RoiDays(DateTime start, long fromMilliseconds)
        {
            var from = DateTimeOffset.FromUnixTimeMilliseconds(Math.Max(0, fromMilliseconds)).UtcDateTime.Date;
            var day = from < start.Date ? start.Date : from;
            for (; day <= DateTime.UtcNow.Date; day = day.AddDays(1))
            {
                yield return DateTime.SpecifyKind(day, DateTimeKind.Utc);
            }
        }

        /// <summary>Percent in the server's hundredths (12.5 % is 1250).</summary>
        private static long ServerPercent(decimal percent) => (long)Math.Round(percent * 100);

        private ProtoJMStrategyProvider ToProto(CopyProvider p)
        {
            var proto = new ProtoJMStrategyProvider
            {
                StrategyProviderId = p.Id,
                StrategyProviderName = p.Name,
                Status = ProtoJMProviderStatus.Updated,
                TraderLogin = p.Login,
                PlantId = Settings.PlantId,
                Environment = p.Live ? "live" : "demo",
                Live = p.Live,
                Description = p.Description ?? "",
                UserNickname = p.Nickname ?? "",
                DepositCurrency = p.Currency,
                DepositCurrencyDigits = MoneyDigits,
                MoneyDigits = MoneyDigits,
                Balance = Scaled(p.Balance, MoneyDigits),
                BalanceInUsd = Scaled(p.Balance, 2),
                MirroringFundsInUsd = Scaled(p.FollowersFundsInUsd, 2),
                LeverageInCents = p.Leverage * 100L,
                CommissionRate = Scaled(p.CommissionRate, 2),
                ManagementFee = ServerPercent(p.ManagementFee),
                PerformanceFee = ServerPercent(p.PerformanceFee),
                MinInvestment = Scaled(p.MinInvestment, MoneyDigits),
                TraderRegistrationTimestamp = Milliseconds(p.Registered),
                UtcCreateTimestamp = Milliseconds(p.Registered),
                PlantStatus = ProtoCHPlantStatus.CHPS_MODERATED,
                PrivacySettings = ProtoJMPrivacySettings.Public
            };
            foreach (var period in Enum.GetValues<ProtoTimeFrameRoi>())
            {
                proto.PeriodTWRoi.Add(new ProtoJMPeriodTWRoi { TimeFrameRoi = period, Roi = ServerPercent(PeriodRoi(p, period)) });
            }
            return proto;
        }

        /// <summary>The trading accounts of the user's followers: each a sub-account of the account its funds came from.</summary>
        private IEnumerable<ProtoCHPellaroTraderAccount> FollowerAccounts(User user)
        {
            var accounts = State.AccountsOf(user);
            foreach (var f in State.FollowersOf(user.UserId))
            {
                if (accounts.FirstOrDefault(a => a.Login == f.ParentLogin) is not { } parent)
                {
                    continue;
                }
                var account = ToProto(new Account
                {
                    Id = f.Login, UserId = f.UserId, TraderId = f.Login, Login = f.Login,
                    Name = State.CopyProvider(f.ProviderId)?.Name, Broker = parent.Broker, BrokerTitle = parent.BrokerTitle,
                    Live = parent.Live, Balance = f.Funds, Currency = parent.Currency, Leverage = parent.Leverage,
                    AccountType = parent.AccountType, GroupId = parent.GroupId, Registered = f.Started
                });
                account.SubaccountOf = parent.TraderId;
                yield return account;
            }
        }

        private ProtoJMFollower ToProto(CopyFollower f) => new()
        {
            StrategyFollowerId = f.Id,
            StrategyProviderId = f.ProviderId,
            StrategyProviderName = State.CopyProvider(f.ProviderId)?.Name ?? "",
            PlantId = Settings.PlantId,
            TraderLogin = f.Login,
            Environment = f.Environment,
            FollowerStatus = f.Active ? ProtoCHStrategyFollowerStatus.CHFS_ACTIVE : ProtoCHStrategyFollowerStatus.CHFS_STOPPED,
            StartCopingTimestamp = Milliseconds(f.Started),
            SendOwnStatement = f.SendOwnStatement,
            AccountSlEquityThreshold = Scaled(f.EquityStopLoss, MoneyDigits),
            MoneyDigits = MoneyDigits
        };

        /// <summary>Trade statistics of one symbol, scaled by the share of the strategy's money (1 for the strategy itself).</summary>
        private static ProtoJMTraderStatistics ToProto(CopyTradeStat t, decimal share) => new()
        {
            SymbolId = t.SymbolId,
            Date = Milliseconds(DateTime.UtcNow.Date),
            PositiveNetProfitLong = Scaled(t.Won * share / 2, MoneyDigits),
            PositiveNetProfitShort = Scaled(t.Won * share / 2, MoneyDigits),
            NegativeNetProfitLong = -Scaled(t.Lost * share / 2, MoneyDigits),
            NegativeNetProfitShort = -Scaled(t.Lost * share / 2, MoneyDigits),
            WinningTradesLong = t.Winning / 2,
            WinningTradesShort = t.Winning - t.Winning / 2,
            LosingTradesLong = t.Losing / 2,
            LosingTradesShort = t.Losing - t.Losing / 2,
            MoneyDigits = MoneyDigits
        };
    }
}
