/*
 * Record of one executed or attempted deal, filled in a single constructor pass from raw order
 * data plus optional close-position details. When close details are present the deal is built as a
 * closing deal: commissions, closed size and volume, entry price, gross profit, swap, conversion
 * rate and equity range are copied from them, and net profit is computed by the profit service
 * from the partly built object. Position impact is then derived from the deal status and whether
 * close details exist, and the opening and closing flags follow from it. Depth snapshots arrive
 * later through UpdateDepthSnapshot, which sets the spot rate before raising
 * DepthSnapshotReceived.
 */
using System;
using System.Diagnostics;
using System.Linq;
using JetBrains.Annotations;
using Common.Domain.Account;
using Common.Domain.Extensions;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Deals {
    [DebuggerDisplay("DID{" + nameof(Id) + "}")]
    public abstract class BaseDeal : IBaseDeal {
        /// <summary>
        /// Stays null until UpdateDepthSnapshot is called; written only through the DepthSnapshot
        /// setter so every assignment raises the event.
        /// </summary>
        [CanBeNull]
        private IDepthSnapshot _DepthSnapshot;
        protected BaseDeal(long id, long? priceSnapshotId, long positionId, long orderId, decimal filledVolume, decimal requestedVolume,
            [NotNull] string label, [NotNull] string comment, [NotNull] string channel, [NotNull] ITradingAccountInfo account,
            [NotNull] ISymbol symbol, DealStatus dealStatus, TradeSide tradeSide, DealType dealType,
            DateTime executionTime, DateTime createTime, [NotNull] IProfitCalculationService profitCalculationService, decimal? executionPrice,
            [CanBeNull] ILightClosePositionDetails closePositionDetails, decimal? balance, decimal baseToUsdConversionRate, bool? isMirroringCommissionInner, decimal? stake, decimal lotSize, decimal? marginRate)
        {
            Id = id;
            CreateTime = createTime;
            ExecutionTime = executionTime;
            DealType = dealType;
            TradeSide = tradeSide;
            DealStatus = dealStatus;
            Account = account;
            Symbol = symbol;
            Channel = channel;
            Label = label;
            Comment = comment;
            RequestedVolume = requestedVolume;
            // Must be assigned before FilledUsdVolume and ClosedUsdVolume, which read this
            // property.
            BaseToUsdConversionRate = baseToUsdConversionRate;
            FilledVolume = filledVolume;
            // Example: filled volume 10000 at a rate of 1.1 gives 11000.
            FilledUsdVolume = filledVolume * BaseToUsdConversionRate;
            Stake = stake;
            // Stake-based deals are sized by stake; all others by volume and lot size.
            RequestedSize = stake.HasValue ? Size.FromStake(stake.Value) : Size.FromVolume(requestedVolume, lotSize);
            // For a stake deal the filled size is the full stake when any volume filled and a zero
            // stake otherwise, so stake 50 with filled volume 0 gives FromStake(0).
            FilledSize = stake.HasValue ? Size.FromStake(filledVolume > 0 ? stake.Value : 0) : Size.FromVolume(filledVolume, lotSize);
            OrderId = orderId;
            PositionId = positionId;
            DepthSnapshotId = priceSnapshotId;
            ExecutionPrice = executionPrice.ToQuote(symbol.DigitsInfo);
            Balance = balance;
            ClosePositionDetails = closePositionDetails;
            IsMirroringCommissionInner = isMirroringCommissionInner;
            LotSize = lotSize;
            MarginRate = marginRate;
            // Close details are what make this a closing deal; without them ClosedSize stays null
            // and closed volumes, entry price, profits and swap keep their defaults.
            if (closePositionDetails != null) {
                Commissions =
                    new Commissions(closePositionDetails.Commission, closePositionDetails.PartnerCommission, closePositionDetails.FollowerCommission,
                        isMirroringCommissionInner);
                ClosedVolume = closePositionDetails.ClosedSize.Volume;
                ClosedUsdVolume = ClosedVolume * BaseToUsdConversionRate;
                ClosedSize = closePositionDetails.ClosedSize;
                EntryPrice = closePositionDetails.EntryPrice;
                GrossProfit = closePositionDetails.GrossProfit;
                Swap = closePositionDetails.Swap;
                QuoteToDepositConversionRate = closePositionDetails.QuoteToDepositConversionRate;
                MinEquity = closePositionDetails.MinEquity;
                MaxEquity = closePositionDetails.MaxEquity;
                // Runs last in this branch because the service receives this object and reads the
                // fields set above; PositionImpact, IsOpening and IsClosing are still at their
                // defaults during the call.
                NetProfit = profitCalculationService.CalculateNetProfit(this);
            } else {
                // Opening or unfilled deals carry zero commissions.
                Commissions = new Commissions(0, 0, 0);
            }

            // Depends on DealStatus, which is already assigned above; IsOpening and IsClosing are
            // derived from it, so both are false when the impact is null.
            PositionImpact = CalculatePositionImpact(closePositionDetails);
            IsOpening = PositionImpact == Deals.PositionImpact.Opening;
            IsClosing = PositionImpact == Deals.PositionImpact.Closing;
        }

        /// <summary>
        /// True when the status is neither Filled nor PartiallyFilled, which is the only case where
        /// the impact is null.
        /// </summary>
        private bool IsWithError => PositionImpact == null;
        private TradeSide InvertTradeSide => TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;

        [CanBeNull]
        public IDepthSnapshot DepthSnapshot {
            get => _DepthSnapshot;
            // Private so the event fires only after UpdateDepthSnapshot has set SpotRate.
            private set {
                _DepthSnapshot = value;
                DepthSnapshotReceived.Raise();
            }
        }

        public event Action DepthSnapshotReceived;

        public decimal? Stake { get; }

        public ILightClosePositionDetails ClosePositionDetails { get; }

        public bool? IsMirroringCommissionInner { get; }

        public decimal LotSize { get; }

        public decimal? MarginRate { get; }

        public long? DepthSnapshotId { get; }

        public decimal GrossProfit { get; }

        public Commissions Commissions { get; }

        public decimal Swap { get; }
        public long PositionId { get; }
        public long OrderId { get; }
        public decimal FilledVolume { get; }
        public decimal FilledUsdVolume { get; }
        public Size RequestedSize { get; }

        /// <summary>
        ///     The size of a trade that was filled for opening a position
        /// </summary>
        public Size OpeningSize => ClosedSize == null ? FilledSize : FilledSize - ClosedSize;

        public Size FilledSize { get; }

        /// <summary>
        ///     The size of a deal that compensated Position.Size
        /// </summary>
        public Size ClosedSize { get; }

        /// <summary>
        ///     The volume of a deal that compensated Position.Size
        /// </summary>
        public decimal ClosedVolume { get; }

        /// <summary>
        ///     Usd volume of a deal that compensated Position.Size
        /// </summary>
        public decimal ClosedUsdVolume { get; }

        public decimal RequestedVolume { get; }

        /// <summary>Executed profit in deposit currency. It includes all commissions, as well as swaps and triggered loss stop or profit take.</summary>
        public decimal NetProfit { get; }

        public string Label { get; }
        public string Comment { get; }
        public string Channel { get; }
        public ITradingAccountInfo Account { get; }
        public ISymbol Symbol { get; }
        public DealStatus DealStatus { get; }
        public TradeSide TradeSide { get; }

        /// <summary>The direction of the leading part of a deal</summary>
        public TradeSide OpeningTradeSide => !IsWithError && !IsOpening ? InvertTradeSide : TradeSide;

        /// <summary>
        ///     The volume of a filled trade minus the volume that compensated Position.Size
        /// </summary>
        public decimal OpeningVolume => FilledVolume - ClosedVolume;

        /// <summary>
        ///     The direction of cloising position
        /// </summary>
        public TradeSide? ClosingTradeSide => PositionImpact == null || !IsOpening ? TradeSide : (TradeSide?) null;

        public bool IsOpening { get; }
        public bool IsClosing { get; }
        public DealType DealType { get; }
        public PositionImpact? PositionImpact { get; }
        public DateTime ExecutionTime { get; }
        public DateTime CreateTime { get; }
        public long Id { get; }
        /// <summary>
        /// Null until a snapshot with a price on the deal's side arrives; only UpdateDepthSnapshot
        /// writes it.
        /// </summary>
        public decimal? SpotRate { get; private set; }
        public Quote? ExecutionPrice { get; }
        public decimal? EntryPrice { get; }
        public decimal BaseToUsdConversionRate { get; }
        /// <summary>
        /// Publicly settable and never set by the constructor.
        /// </summary>
        public Commissions UnrealizedCommission { get; set; }
        public decimal QuoteToDepositConversionRate { get; }
        public decimal? Balance { get; }
        public decimal? MinEquity { get; }
        public decimal? MaxEquity { get; }

        /// <summary>
        /// Picks the best price for the deal's side across all depth levels: a buy takes the lowest
        /// ask, a sell the highest bid. Example: asks 1.1002 and 1.1005 give a spot rate of 1.1002.
        /// If no level has a price on that side, SpotRate keeps its previous value, yet the
        /// snapshot is still stored and the event raised.
        /// </summary>
        public void UpdateDepthSnapshot([NotNull] IDepthSnapshot depthSnapshot) {
            var depthes = depthSnapshot.Depthes;
            if (TradeSide == TradeSide.Buy) {
                var depthesWithAsks = depthes.Where(x => x.Ask != null);
                if (depthesWithAsks.Any()) {
                    SpotRate = depthesWithAsks.Min(x => x.Ask.Value);
                }
            } else {
                var depthesWithBids = depthes.Where(x => x.Bid != null);
                if (depthesWithBids.Any()) {
                    SpotRate = depthesWithBids.Max(x => x.Bid.Value);
                }
            }

            // Assigned last so handlers of DepthSnapshotReceived see the updated SpotRate.
            DepthSnapshot = depthSnapshot;
        }

        /// <summary>
        /// Filled or PartiallyFilled gives Opening without close details and Closing with them; any
        /// other status gives null.
        /// </summary>
        private PositionImpact? CalculatePositionImpact(ILightClosePositionDetails closePositionDetails) => DealStatus == DealStatus.Filled || DealStatus == DealStatus.PartiallyFilled
            ? closePositionDetails == null ? Deals.PositionImpact.Opening : Deals.PositionImpact.Closing
            : (PositionImpact?) null;
    }
}
