/*
 * Read-only record of one deal that offsets a closing deal: its id, filled volume, execution time
 * and price, with the price already converted to decimal.
 */
using System;

namespace Common.Domain.Deals {
    public class ClosingDealOffset : IClosingDealOffset {
        public ClosingDealOffset(long dealId, decimal filledVolume, DateTime executionTime, decimal executionPrice) {
            DealId = dealId;
            FilledVolume = filledVolume;
            ExecutionTime = executionTime;
            ExecutionPrice = executionPrice;
        }

        public long DealId { get; }
        public decimal FilledVolume { get; }
        public DateTime ExecutionTime { get; }
        public decimal ExecutionPrice { get; }
    }
}
