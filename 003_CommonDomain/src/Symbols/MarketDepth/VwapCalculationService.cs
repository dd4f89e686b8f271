/*
 * Computes the volume-weighted average price for filling a given volume by walking the depth
 * levels in their given order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Volumes;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth
{
    [Export(InstanceKind.Single, typeof(IVwapCalculationService))]
    public class VwapCalculationService : IVwapCalculationService
    {
        public Quote? CalculateVwap(decimal volume, DigitsInfo digitsInfo, IEnumerable<IMarketDepthItemModel> marketDepthItemModels)
        {
            // Zero volume or no levels gives null, which also avoids dividing by zero.
            if (volume == 0 || marketDepthItemModels.IsEmpty())
            {
                return null;
            }

            decimal sum = default;
            decimal difference = volume;

            // Example: volume 10 over levels of 4 at 1.10, 5 at 1.11 and 3 at 1.12 takes 4, 5 and
            // 1, for a sum of 11.07 and 1.107 before rounding.
            foreach (IMarketDepthItemModel marketDepthItemModel in marketDepthItemModels)
            {
                decimal takenVolume = Math.Min(difference, marketDepthItemModel.Volume);
                sum += marketDepthItemModel.Price.Value * takenVolume;
                difference -= marketDepthItemModel.Volume;
                if (difference <= 0)
                {
                    break;
                }
            }

            if (difference > 0)
            {
                // Volume beyond all levels is priced at the last level: 10 against a single level
                // of 4 at 1.10 gives 11.00 / 10 = 1.10.
                sum += marketDepthItemModels.Last().Price.Value * difference;
            }

            decimal result = Math.Round(sum / volume, digitsInfo.Digits);
            return new Quote(digitsInfo, result);
        }
    }
}
