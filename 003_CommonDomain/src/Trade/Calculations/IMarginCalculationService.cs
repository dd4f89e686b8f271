/*
 * Declares account margin arithmetic as a chain of steps. Balance and positions give cash equity;
 * cash equity and total bonus give the active bonus; these combine into equity; margins give used
 * margin, then free margin and margin level.
 */
using System.Collections.Generic;

namespace Common.Domain.Trade.Calculations
{
	public interface IMarginCalculationService
	{
		/// <summary>
		/// The result is nullable, so cash equity may be unavailable; the flag chooses whether
		/// closing commissions are counted.
		/// </summary>
		decimal? CalculateCashEquity(decimal balance, IEnumerable<IPositionForCalculation> positions, bool includeClosingCommission);
        decimal? CalculateCashEquity(decimal balance, IEnumerable<IPositionForCalculation> positions, string depositAssetDisplayName);

		decimal CalculateActiveBonus(decimal cashEquity, decimal totalBonus);

		decimal CalculateEquity(decimal cashEquity, decimal activeBonus);

		/// <summary>
		/// Per-symbol buy and sell margins are combined by the strategy passed in.
		/// </summary>
		decimal CalculateMargin(IEnumerable<IMarginInfo> margins, IMarginPerSymbolCalculationStrategy strategy);

		decimal CalculateFreeMargin(decimal equity, decimal margin);

		decimal? CalculateMarginLevel(decimal equityWithoutClosingCommissions, decimal margin);

        decimal? TryCalculateEquity(IEnumerable<IPositionBase> positions, decimal balance, decimal totalBonus, string depositAssetDisplayName, bool includeClosingCommission);
    }
}
