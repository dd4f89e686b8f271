/*
 * Matches deals against each other first in, first out, by filled volume. Open items are kept
 * across AddDeals calls, and all of them share one trade side. A deal of the opposite side
 * consumes them from the front and yields a collection listing what it offset; any volume left
 * over becomes the new, single open item. For example, buy 10 then buy 5 followed by sell 12
 * offsets 10 against the first buy and 2 against the second, leaving the second buy open with 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain;
using Common.Domain.Deals;
using Common.Domain.Trading.Deals;

namespace Common.Infrastructure.Server.Repositories.Deals.Offsets
{
    internal class DealOffsetCalculator : IDealOffsetCalculator
    {
        #region CalculationItem

        private class CalculationItem
        {
            public readonly IBaseDeal Deal;
            public decimal RemainingVolume;
            public readonly TradeSide TradeSide;
            /// <summary>
            /// Becomes false once the remaining volume reaches zero or below, and is never set back
            /// to true.
            /// </summary>
            public bool HasVolume;

            public CalculationItem(IBaseDeal deal)
            {
                Deal = deal;
                RemainingVolume = deal.FilledVolume;
                HasVolume = RemainingVolume > 0;
                TradeSide = deal.TradeSide;
            }

            public void DecreaseVolume(decimal volume)
            {
                RemainingVolume -= volume;
                if (RemainingVolume <= 0)
                    HasVolume = false;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Open items in execution order. Every entry shares one trade side, and the first entry
        /// stands for that side.
        /// </summary>
        private readonly List<CalculationItem> _calculationItems;

        #endregion

        #region Constructor

        public DealOffsetCalculator()
        {
            _calculationItems = new List<CalculationItem>();
        }

        #endregion

        #region IDealOffsetCalculator Members

        public IEnumerable<IDealOffsetCollection> AddDeals(IEnumerable<IBaseDeal> deals)
        {
            var lightCalculationItemsDictionary = new Dictionary<IBaseDeal, IDealOffsetCollection>();
            // Sorting by execution time makes matching within a call follow time order.
            var dealsOrderedByExecutionTime = deals.OrderBy(deal => deal.ExecutionTime);
            foreach (var lightDeal in dealsOrderedByExecutionTime)
            {
                var dealOffsetCollection = GetDealOffsets(lightDeal);
                // Dictionary.Add throws if the same deal occurs twice in one call and yields a
                // collection both times. Deals that only open positions are not recorded here.
                if (dealOffsetCollection != null)
                    lightCalculationItemsDictionary.Add(lightDeal, dealOffsetCollection);
            }

            return lightCalculationItemsDictionary.Select(pair => pair.Value).ToArray();
        }

        #endregion

        #region GetDealOffsets

        private IDealOffsetCollection GetDealOffsets(IBaseDeal deal)
        {
            // Zero-volume deals neither open nor close anything.
            if (deal.FilledVolume == 0)
                return null;

            var closingItem = new CalculationItem(deal);
            if (!_calculationItems.Any())
            {
                _calculationItems.Add(closingItem);
                return null;
            }

            if (_calculationItems.First().TradeSide == closingItem.TradeSide)
            {
                _calculationItems.Add(closingItem);
                return null;
            }

            DealOffsetCollection dealOffsetCollection = null;
            while (closingItem.HasVolume && _calculationItems.Any())
                GetDealOffsets(closingItem, ref dealOffsetCollection);

            // The loop leaves volume only once the open list is empty, so the leftover becomes the
            // sole open item and flips the list's side.
            if (closingItem.HasVolume)
                _calculationItems.Add(closingItem);

            return dealOffsetCollection;
        }


        private void GetDealOffsets(CalculationItem closingItem, ref DealOffsetCollection dealOffsetCollection)
        {
            var firstItem = _calculationItems.First();
            var offsetedVolume = Math.Min(firstItem.RemainingVolume, closingItem.RemainingVolume);
            firstItem.DecreaseVolume(offsetedVolume);
            closingItem.DecreaseVolume(offsetedVolume);

            if (!firstItem.HasVolume)
                _calculationItems.RemoveAt(0);

            if (dealOffsetCollection == null)
                dealOffsetCollection = new DealOffsetCollection(closingItem.Deal);
            dealOffsetCollection.Offsets.Add(new DealOffset(firstItem.Deal, offsetedVolume));
        }
        #endregion
    }
}
