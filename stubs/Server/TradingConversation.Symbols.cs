/*
 * Serves symbol and asset lookups from State.Data and pushes spot quotes. Aliases equal the symbol
 * name, and volumes are sent multiplied by 100. Every symbol is enabled, with a schedule spanning
 * the whole week and the single dynamic leverage (id 1), whose tiers cap the account's leverage
 * for larger volumes. Spot subscriptions keep a set of symbol ids under _spotLock: the first one
 * hooks State.QuoteChanged, and StopQuotes clears the set and unhooks it. Each SendSpot sends
 * prices in units of 1/100000, together with the day bar and the live trend bars. Conversion
 * chains use a direct pair if one exists, or else two pairs through the first middle asset found.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Server
{
    /// <summary>
    /// Symbols, assets and quotes of the trading server: the light list, the popular (favorite) list, categories,
    /// asset classes, aliases, full symbols by id or name, descriptions, conversion chains, dynamic leverage, assets by
    /// id or name, and the spot subscriptions (a ProtoSpotEvent per subscribed symbol each time its price moves: bid, ask, the
    /// day's open (as sessionClose, where the app reads it), high and low, with the live bars of its trend-bar subscriptions,
    /// see TradingConversation.Charts.cs).
    /// </summary>
    public sealed partial class TradingConversation
    {
        /// <summary>Prices go on the wire as integers of 1/100000.</summary>
        public const decimal QuoteScale = 100000m;
        private const int WeekSeconds = 7 * 24 * 3600;

        private readonly object _spotLock = new();
        private readonly HashSet<long> _spotSymbols = new();
        private bool _listening;

        public static ulong ToWire(decimal price) => (ulong)decimal.Round(price * QuoteScale, 0, MidpointRounding.AwayFromZero);

        private bool ServeSymbols(object message, string id)
        {
            switch (message)
            {
                case ProtoLightSymbolListReq:
                    var list = new ProtoLightSymbolListRes();
                    list.Symbol.AddRange(State.Data.Symbols.Select(Light));
                    Connection.Send(list, id);
                    return true;
                case ProtoFavoriteLightSymbolsReq:
                    var favorites = new ProtoFavoriteLightSymbolsRes();
                    favorites.Symbol.AddRange(State.Data.Symbols.Where(s => s.Popular).Select(Light));
                    Connection.Send(favorites, id);
                    return true;
                case ProtoSymbolCategoryListReq:
                    var categories = new ProtoSymbolCategoryListRes();
                    categories.Categories.AddRange(State.Data.SymbolCategories.Select((c, i) => new ProtoSymbolCategory
                    {
                        Id = c.Id, AssetClassId = c.AssetClassId, Name = c.Name, Color = c.Color, SortingNumber = i,
                        Expanded = false, IsDefault = i == 0
                    }));
                    Connection.Send(categories, id);
                    return true;
                case ProtoAssetClassListReq:
                    var classes = new ProtoAssetClassListRes();
                    classes.AssetClass.AddRange(State.Data.AssetClasses.Select((c, i) => new ProtoAssetClass
                    {
                        Id = c.Id, Name = c.Name, SortingNumber = i
                    }));
                    Connection.Send(classes, id);
                    return true;
                case ProtoSymbolAliasListReq:
                    var aliases = new ProtoSymbolAliasListRes();
                    aliases.SymbolAlias.AddRange(State.Data.Symbols.Select(s => new ProtoSymbolAlias
                    {
                        Name = s.Name, AutochartistAlias = s.Name, TradingCentralAlias = s.Name
                    }));
                    Connection.Send(aliases, id);
                    return true;
                case ProtoSymbolByIdReq byId:
                    var byIdRes = new ProtoSymbolByIdRes();
                    byIdRes.Symbol.AddRange((byId.SymbolId ?? Array.Empty<long>()).Select(State.SymbolById).Where(s => s != null).Select(Full));
                    Connection.Send(byIdRes, id);
                    return true;
                case ProtoSymbolByNameReq byName:
                    var byNameRes = new ProtoSymbolByNameRes();
                    byNameRes.Symbol.AddRange(byName.Name.Select(State.SymbolByName).Where(s => s != null).Select(Full));
                    Connection.Send(byNameRes, id);
                    return true;
                case ProtoGetSymbolDescriptionReq description:
                    var described = State.SymbolById(description.SymbolId);
                    Connection.Send(described == null
                        ? Error("SYMBOL_NOT_FOUND", $"No symbol {description.SymbolId}")
                        : new ProtoGetSymbolDescriptionRes
                        {
                            SymbolDescription = new ProtoSymbolDescription { SymbolId = described.SymbolId, LongDescription = described.Description ?? "" }
                        }, id);
                    return true;
                case ProtoGetSymbolsForConversionReq conversion:
                    var chain = new ProtoGetSymbolsForConversionRes();
                    chain.Symbol.AddRange(ConversionChain(conversion.FirstAssetId, conversion.LastAssetId).Select(Light));
                    Connection.Send(chain, id);
                    return true;
                case ProtoGetDynamicLeverageByIDReq leverage:
                    Connection.Send(leverage.LeverageId == DynamicLeverageId
                        ? new ProtoGetDynamicLeverageByIDRes { Leverage = DynamicLeverage() }
                        : Error("LEVERAGE_NOT_FOUND", $"No dynamic leverage {leverage.LeverageId}"), id);
                    return true;
                case ProtoAssetByIdReq assetsById:
                    var assetsRes = new ProtoAssetListRes();
                    assetsRes.Asset.AddRange((assetsById.AssetId ?? Array.Empty<long>())
                        .Select(a => State.Data.Assets.FirstOrDefault(x => x.AssetId == a)).Where(a => a != null).Select(ToProto));
                    Connection.Send(assetsRes, id);
                    return true;
                case ProtoAssetByNameReq assetsByName:
                    var namedRes = new ProtoAssetListRes();
                    namedRes.Asset.AddRange(assetsByName.Name.Select(State.AssetNamed).Where(a => a != null).Select(ToProto));
                    Connection.Send(namedRes, id);
                    return true;
                case ProtoSubscribeSpotQuotesReq subscribe:
                    var wanted = (subscribe.SymbolId ?? Array.Empty<long>())
                        .Concat(subscribe.SymbolName.Select(State.SymbolByName).Where(s => s != null).Select(s => s.SymbolId))
                        .Where(s => State.SymbolById(s) != null).Distinct().ToArray();
                    lock (_spotLock)
                    {
                        _spotSymbols.UnionWith(wanted);
                    }
                    Listen();
                    Connection.Send(new ProtoSubscribeSpotQuotesRes(), id);
                    foreach (var symbolId in wanted)
                    {
                        SendSpot(symbolId);
                    }
                    return true;
                case ProtoUnsubscribeSpotQuotesReq unsubscribe:
                    lock (_spotLock)
                    {
                        _spotSymbols.ExceptWith((unsubscribe.SymbolId ?? Array.Empty<long>())
                            .Concat(unsubscribe.SymbolName.Select(State.SymbolByName).Where(s => s != null).Select(s => s.SymbolId)));
                    }
                    Connection.Send(new ProtoUnsubscribeSpotQuotesRes(), id);
                    return true;
                default:
                    return false;
            }
        }

        private const ulong DynamicLeverageId = 1;

        /// <summary>Stops the quotes of this connection (called when it ends).</summary>
        private void StopQuotes()
        {
            lock (_spotLock)
            {
                _spotSymbols.Clear();
                if (!_listening)
                {
                    return;
                }
                _listening = false;
            }
            State.QuoteChanged -= OnQuoteChanged;
        }

        private void Listen()
        {
            lock (_spotLock)
            {
                if (_listening)
                {
                    return;
                }
                _listening = true;
            }
            State.QuoteChanged += OnQuoteChanged;
        }

        private void OnQuoteChanged(long symbolId, decimal bid, decimal ask)
        {
            bool subscribed;
            lock (_spotLock)
            {
                subscribed = _spotSymbols.Contains(symbolId);
            }
            if (subscribed)
            {
                SendSpot(symbolId);
            }
        }

        private void SendSpot(long symbolId)
        {
            var quote = State.QuoteOf(symbolId);
            var day = State.CurrentBar(symbolId, ProtoTrendbarPeriod.D1);
            var spot = new ProtoSpotEvent
            {
                SymbolId = symbolId,
                Bid = ToWire(quote.Bid),
                Ask = ToWire(quote.Ask),
                SessionClose = ToWire(day.Open),
                High = ToWire(day.High),
                Low = ToWire(day.Low),
                Timestamp = Milliseconds(quote.Time)
            };
            spot.Trendbar.AddRange(LiveBarsOf(symbolId));
            Connection.Send(spot);
        }

        private static ProtoLightSymbol Light(Symbol symbol) => new()
        {
            Id = symbol.SymbolId,
            Name = symbol.Name,
            Enabled = true,
            Description = symbol.Description ?? "",
            Favorite = symbol.Popular,
            SortingNumber = symbol.SymbolId,
            SymbolCategoryId = symbol.CategoryId
        };

        private ProtoSymbol Full(Symbol symbol)
        {
            var proto = new ProtoSymbol
            {
                SymbolId = symbol.SymbolId,
                Name = symbol.Name,
                TradingCentralAlias = symbol.Name,
                AutochartistAlias = symbol.Name,
                Enabled = true,
                LpEnabled = true,
                BaseAssetId = State.AssetNamed(symbol.BaseAsset)?.AssetId ?? 0,
                QuoteAssetId = State.AssetNamed(symbol.QuoteAsset)?.AssetId ?? 0,
                SymbolCategoryId = symbol.CategoryId,
                Description = symbol.Description ?? "",
                Digits = symbol.Digits,
                PipPosition = symbol.PipPosition,
                LotSize = symbol.LotSize * 100,
                MinVolume = symbol.MinVolume * 100,
                MaxVolume = symbol.MaxVolume * 100,
                StepVolume = symbol.StepVolume * 100,
                ScheduleTimeZone = "UTC",
                UtcLastUpdateTimestamp = Milliseconds(new DateTime(2026, 1, 1)),
                SortingNumber = symbol.SymbolId,
                Favorite = symbol.Popular,
                EnableShortSelling = true,
                LeverageId = (long)DynamicLeverageId,
                TradingMode = ProtoTradingMode.Enabled,
                DistanceSetIn = ProtoSymbolDistanceType.PosPoints,
                CommissionType = ProtoCommissionType.UsdPerMillionUsdVolume,
                MinCommissionType = ProtoMinCommissionType.Asset
            };
            proto.Schedule.Add(new ProtoInterval { StartSecond = 0, EndSecond = WeekSeconds });
            return proto;
        }

        /// <summary>The symbols that convert the first asset to the last: one pair, or two through a third asset.</summary>
        private IEnumerable<Symbol> ConversionChain(long firstAssetId, long lastAssetId)
        {
            string Name(long assetId) => State.Data.Assets.FirstOrDefault(a => a.AssetId == assetId)?.Name;
            Symbol Pair(string a, string b) => State.Data.Symbols.FirstOrDefault(s =>
                (s.BaseAsset == a && s.QuoteAsset == b) || (s.BaseAsset == b && s.QuoteAsset == a));
            var first = Name(firstAssetId);
            var last = Name(lastAssetId);
            if (first == null || last == null || first == last)
            {
                return Array.Empty<Symbol>();
            }
            var direct = Pair(first, last);
            if (direct != null)
            {
                return new[] { direct };
            }
            foreach (var middle in State.Data.Assets.Select(a => a.Name))
            {
                var one = Pair(first, middle);
                var two = Pair(middle, last);
                if (one != null && two != null)
                {
                    return new[] { one, two };
                }
            }
            return Array.Empty<Symbol>();
        }

        /// <summary>The symbols' leverage: the account's up to a million, then less for larger volumes.</summary>
        private ProtoDynamicLeverage DynamicLeverage()
        {
            var leverage = new ProtoDynamicLeverage { LeverageId = (long)DynamicLeverageId, Name = "Standard", Description = "Standard tiers" };
            var top = (_account?.MaxLeverage ?? 500) * 100L;
            leverage.Tiers.Add(new ProtoDynamicLeverageTier { Volume = 1_000_000_00, Leverage = top });
            leverage.Tiers.Add(new ProtoDynamicLeverageTier { Volume = 5_000_000_00, Leverage = Math.Min(top, 200_00) });
            leverage.Tiers.Add(new ProtoDynamicLeverageTier { Volume = 50_000_000_00, Leverage = Math.Min(top, 50_00) });
            return leverage;
        }

        private static ProtoAsset ToProto(Asset asset) => new()
        {
            AssetId = asset.AssetId,
            Name = asset.Name,
            DisplayName = asset.Name,
            Digits = asset.Digits,
            Depositable = true,
            DepositAsset = true,
            Type = asset.Name is "XAU" or "XAG" ? ProtoAssetType.PROTO_COMMODITY : ProtoAssetType.PROTO_FOREX
        };
    }
}
