/*
 * Read-only view of one deal: its ids, volumes and sizes, profit, account and symbol, status
 * enums, times, prices, conversion rates, equity bounds and close details. It also inherits depth
 * snapshot handling, profit calculation input and id contracts, so one object serves both display
 * and calculation.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Core.Framework.Extension.Connection;

namespace Common.Domain.Deals
{
    public interface IBaseDeal : IDealWithDepthSnapshot, IItemForCalculationProfit, IDomainObjectWithId, IId
	{
        long PositionId { get; }
        long OrderId { get; }
		/// <summary>
		/// Each decimal volume has a matching Size property below, and the interface does not tie
		/// their values together.
		/// </summary>
		decimal RequestedVolume { get; }
		decimal FilledVolume { get; }
		decimal ClosedVolume { get; }
		decimal OpeningVolume { get; }
		/// <summary>
		/// Stake is nullable, unlike the other volume figures.
		/// </summary>
		decimal? Stake { get; }
		Size OpeningSize { get; }

		Size RequestedSize { get; }

		Size FilledSize { get; }

		Size ClosedSize { get; }

		decimal NetProfit { get; }
        string Label { get; }
        string Comment { get; }

        string Channel { get; }

        ITradingAccountInfo Account { get; }
        ISymbol Symbol { get; }

        //enums
        DealStatus DealStatus { get; }
        TradeSide TradeSide { get; }
        DealType DealType { get; }
        /// <summary>
        /// Nullable, so a deal may carry no opening or closing impact value.
        /// </summary>
        PositionImpact? PositionImpact { get; }

        //time
        DateTime ExecutionTime { get; }
        DateTime CreateTime { get; }

		decimal? SpotRate { get; }

		/// <summary>
		/// ExecutionPrice is a nullable Quote, while EntryPrice is a nullable decimal.
		/// </summary>
		Quote? ExecutionPrice { get; }
		decimal? EntryPrice { get; }

		decimal BaseToUsdConversionRate { get; }

		Commissions UnrealizedCommission { get; }

		decimal QuoteToDepositConversionRate { get; }

		decimal? Balance { get; }

		TradeSide OpeningTradeSide { get; }

		/// <summary>
		/// ClosingTradeSide is nullable, while OpeningTradeSide is not.
		/// </summary>
		TradeSide? ClosingTradeSide { get; }

		/// <summary>
		/// IsOpening and IsClosing are separate flags, and nothing here forces exactly one of them
		/// to be true.
		/// </summary>
		bool IsOpening { get; }

		bool IsClosing { get; }

		decimal? MinEquity { get; }

		decimal? MaxEquity { get; }

		decimal FilledUsdVolume { get; }

		decimal ClosedUsdVolume { get; }

		ILightClosePositionDetails ClosePositionDetails { get; }

		/// <summary>
		/// A nullable bool, so besides true and false it has an unset state.
		/// </summary>
		bool? IsMirroringCommissionInner { get; }

		decimal LotSize { get; }

        decimal? MarginRate { get; }
    }
}
