/*
 * Details of one position: its deals, orders, stop loss and take profit changes, swap records and
 * symbol. All three type parameters are covariant, so details for specific deal, order and
 * position types can be read as details for their base types.
 */
using System.Collections.Generic;
using Common.Domain.Deals;
using Common.Domain.NewPositions;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Orders;

namespace Common.Domain.NewOrders
{
	/// <summary>
	/// Also extends the non-generic ICommonPositionDetails, so code can hold details without type
	/// arguments.
	/// </summary>
	public interface ICommonPositionDetails<out TNewCommonDeal, out TCommonOrder, out TPosition> : ICommonPositionDetails
		where TNewCommonDeal : IBaseDeal where TCommonOrder : IOrder where TPosition : IPositionBase
    {
        IEnumerable<TNewCommonDeal> Deals { get; }

        IEnumerable<TCommonOrder> Orders { get; }

        TPosition Position { get; }

        IEnumerable<IStopLossTakeProfitChangeRecord> StopLossTakeProfitChangeRecords { get; }

        IEnumerable<ISwapCalculationRecord> SwapCalculationRecords { get; }

        ISymbol Symbol { get; }
    }
}
