/*
 * Computes a position's profits from a spot price and the number of profit asset digits.
 */
namespace Common.Domain.Trade.Calculations
{
	public interface IPositionProfitsCalculationService
	{
		IPositionProfits CalculateProfits(IPositionForCalculation position, int profitAssetDigits, decimal? positionSpotPrice);
	}
}
