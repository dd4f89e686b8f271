/*
 * Injectable wrapper around the static CalculateProfits, which uses positionSpotPrice as the
 * estimated close price.
 */
using Common.Domain.Deals;

using Core.Container.Attributes;

namespace Common.Domain.Trade.Calculations
{
    [Export(InstanceKind.Single, typeof(IPositionProfitsCalculationService))]
    public class PositionProfitsCalculationService : IPositionProfitsCalculationService
    {
        public IPositionProfits CalculateProfits(IPositionForCalculation position, int profitAssetDigits, decimal? positionSpotPrice)
        {
            // The static method takes the price before the digits, the reverse of this method's
            // order.
            return ProfitCalculationService.CalculateProfits(position, positionSpotPrice, profitAssetDigits);
        }
    }
}
