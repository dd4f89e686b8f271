/*
 * Declares conversions of a price difference into pips for a given pip size. Variants take the
 * side as a TradeSide or as a bool, or also take a pending order type.
 */
namespace Common.Domain.Trade.Calculations
{
	public interface IPipsCalculationService
	{
		decimal CalculateProfitInPips(TradeSide tradeSide, decimal basePrice, decimal targetPrice, decimal pipSize);

        decimal CalculateProfitInPips(TradeSide tradeSide, PendingOrderType pendingOrderType, decimal basePrice, decimal targetPrice, decimal pipSize);

		decimal CalculateAbsoluteDistanceInPips(decimal basePrice, decimal targetPrice, decimal pipSize);

	    decimal CalculateProfitInPips(bool isBuy, decimal basePrice, decimal targetPrice, decimal pipSize);

	    decimal CalculateDistanceInPipsForProtection(decimal basePrice, decimal targetPrice, decimal pipSize);

	    /// <summary>
	    /// The try form returns success as a bool and passes the distance back through the out
	    /// parameter.
	    /// </summary>
	    bool TryCalculateDistanceInPips(bool isBuy, decimal basePrice, decimal targetPrice, decimal pipSize, out decimal result);
	}
}
