/*
 * Matches opposite-side deals first in, first out to find which earlier deals each closing deal
 * offsets. Deals are taken in execution-time order; the open list holds leftover volume of one
 * side only, oldest first, and a deal of the other side consumes volume from its head until either
 * runs out. Each deal that offsets anything yields one aggregate naming the closing deal and the
 * deals it drew on.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    [Export(InstanceKind.Single, typeof(IProtoDealOffsetCalculator))]
    public class ProtoDealOffsetCalculator : IProtoDealOffsetCalculator
    {
        public IEnumerable<AggregatedProtoDeals> GetOffsets(IEnumerable<ProtoDeal> deals)
        {
            var results = new Dictionary<ProtoDeal, AggregatedProtoDeals>();
            var calculationItems = new List<CalculationItem>();
            foreach (var deal in deals.OrderBy(deal => deal.ExecutionTimestamp))
            {
                var offsetExecution = GetDealOffsets(deal, calculationItems);
                if (offsetExecution != null)
                {
                    results.Add(deal, offsetExecution);
                }
            }
            return results.Select(pair => pair.Value).ToArray();
        }

        /// <summary>
        /// Example: buy 5, buy 3, then sell 6 yields sell 6 offset by buy 5 and buy 3, leaving buy
        /// 3 with 2 open; a later sell 4 takes those 2 and, the list now empty, stays open as a
        /// sell of 2. Deals with zero filled volume are skipped, and opening or same-side deals
        /// return null.
        /// </summary>
        private AggregatedProtoDeals GetDealOffsets(ProtoDeal deal, IList<CalculationItem> calculationItems)
        {
            if (deal.FilledVolume == 0)
            {
                return null;
            }
            var closingItem = new CalculationItem(deal);
            if (!calculationItems.Any())
            {
                calculationItems.Add(closingItem);
                return null;
            }
            if (calculationItems.First().TradeSide == closingItem.TradeSide)
            {
                calculationItems.Add(closingItem);
                return null;
            }
            AggregatedProtoDeals collection = null;

            while (closingItem.HasVolume && calculationItems.Any())
            {
                GetDealOffsets(closingItem, calculationItems, ref collection);
            }

            // The loop only ends with volume left when the list is empty, so the remainder opens
            // the opposite side.
            if (closingItem.HasVolume)
            {
                calculationItems.Add(closingItem);
            }

            return collection;
        }

        private void GetDealOffsets(CalculationItem closingItem, IList<CalculationItem> calculationItems, ref AggregatedProtoDeals dealOffsetCollection)
        {
            var existingItem = calculationItems.First();
            var appliedOffset = System.Math.Min(existingItem.RemainingVolume, closingItem.RemainingVolume);

            existingItem.DecreaseVolume(appliedOffset);
            closingItem.DecreaseVolume(appliedOffset);

            if (!existingItem.HasVolume)
            {
                calculationItems.RemoveAt(0);
            }

            if (dealOffsetCollection == null)
            {
                dealOffsetCollection = new AggregatedProtoDeals(closingItem.Deal, null);
            }

            // A partly consumed deal is listed too, so the same earlier deal can appear in several
            // aggregates.
            dealOffsetCollection.OffsetDeals.Add(existingItem.Deal);
        }

        private class CalculationItem
        {
            public readonly ProtoDeal Deal;
            public readonly ProtoTradeSide TradeSide;

            public bool HasVolume;
            public decimal RemainingVolume;

            public CalculationItem(ProtoDeal deal)
            {
                Deal = deal;
                RemainingVolume = deal.FilledVolume;
                HasVolume = RemainingVolume > 0;
                TradeSide = deal.TradeSide;
            }

            public void DecreaseVolume(decimal volume)
            {
                RemainingVolume = RemainingVolume - volume;
                if (RemainingVolume <= 0)
                {
                    HasVolume = false;
                }
            }
        }
    }
}
