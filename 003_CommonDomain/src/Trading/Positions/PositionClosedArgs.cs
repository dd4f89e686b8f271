/*
 * Carries the details of one closed position as read-only values. They are set once through the
 * constructor and cannot change afterwards, so a handler can keep the object without it changing
 * underneath.
 */
namespace Common.Domain.Trading.Positions
{
    /// <summary>
    /// What the server reported when a position was closed.
    /// </summary>
    public class PositionClosedArgs
    {
        /// <summary>
        /// Each argument is stored in the property of the same name with no checks. A null command
        /// id, position or closing-deal details is kept as null.
        /// </summary>
        public PositionClosedArgs(string cmdId, IPosition position, decimal closePrice, decimal closedVolume, decimal profit,
            decimal commission, decimal swap, decimal quantity, IClosingDealDetails closingDealDetails, PositionCloseReason closeReason)
        {
            CmdId = cmdId;
            Position = position;
            ClosePrice = closePrice;
            ClosedVolume = closedVolume;
            Profit = profit;
            Commission = commission;
            Swap = swap;
            Quantity = quantity;
            ClosingDealDetails = closingDealDetails;
            CloseReason = closeReason;
        }

        public string CmdId { get; }
        public IPosition Position { get; }
        public decimal ClosePrice { get; }
        public decimal ClosedVolume { get; }
        public decimal Profit { get; }
        public decimal Commission { get; }
        public decimal Swap { get; }
        public decimal Quantity { get; }
        public IClosingDealDetails ClosingDealDetails { get; }
        public PositionCloseReason CloseReason { get; }
    }
}
