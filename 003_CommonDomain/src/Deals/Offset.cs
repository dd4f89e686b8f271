/*
 * Mutable offset entry holding a deal id, volume, double execution price and execution time.
 */
using System;

namespace Common.Domain.Deals {
    public class Offset : IOffset {
        #region IOffset Members

        public long DealId { get; set; }
        public decimal Volume { get; set; }
        public double ExecutionPrice { get; set; }
        public DateTime ExecutionTime { get; set; }

        #endregion
    }
}
