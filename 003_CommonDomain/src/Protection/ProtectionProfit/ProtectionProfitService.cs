/*
 * Converts a protection price into a pip distance from the entry price for a trade side, returning
 * 0 when no protection price is given.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade.Calculations;
using Core.Container.Attributes;

namespace Common.Domain.Protection.ProtectionProfit
{
    [Export(InstanceKind.Single, typeof(IProtectionProfitService))]
    public class ProtectionProfitService : IProtectionProfitService
    {
        protected readonly IPipsCalculationService PipsCalculationService;

        public ProtectionProfitService(IPipsCalculationService pipsCalculationService)
        {
            PipsCalculationService = pipsCalculationService;
        }

        public decimal CalculatePips(double? protectionPrice,
                                     double entryPrice,
                                     TradeSide tradeSide,
                                     DigitsInfo digitsInfo)
        {
            decimal result = 0;

            if (protectionPrice.HasValue)
            {
                // The entry price is wrapped in a Quote to obtain the pip size from the digits
                // info. The double-to-decimal casts throw OverflowException for NaN, infinity or
                // values outside decimal range.
                var qoute = new Quote(digitsInfo, (decimal)entryPrice);
                result = PipsCalculationService.CalculateProfitInPips(tradeSide == TradeSide.Buy, qoute.Value, (decimal)protectionPrice.Value, qoute.DigitsInfo.PipSize);
            }

            return result;
        }
    }
}
