/*
 * Closing deal view that adds a non-null position open time, nullable pips and its array of
 * offsets.
 */
using System;
using Common.Domain.PriceSnapshot;

namespace Common.Domain.Deals
{
    public interface IFrontendClosingLightDeal : IBaseDeal, IDealWithDepthSnapshot
    {
        DateTime PositionOpenTime { get; }

        decimal? Pips { get; }

        IClosingDealOffset[] Offsets { get; }
    }
}
