/*
 * Figures of a closed position: closed size, commission parts, gross profit, swap, equity
 * extremes, entry price, open time and the quote-to-deposit conversion rate.
 */
using System;
using Common.Domain.Sizes;

namespace Common.Domain.Deals
{
	public interface ILightClosePositionDetails
	{
		Size ClosedSize { get; }

		decimal Commission { get; }

		decimal FollowerCommission { get; }

		decimal GrossProfit { get; }

		decimal PartnerCommission { get; }

		/// <summary>
		/// Only the two equity bounds are nullable here.
		/// </summary>
		decimal? MaxEquity { get; }

		decimal? MinEquity { get; }

		decimal EntryPrice { get; }

		DateTime PositionOpenTime { get; }

		decimal QuoteToDepositConversionRate { get; }

		decimal Swap { get; }
	}
}
