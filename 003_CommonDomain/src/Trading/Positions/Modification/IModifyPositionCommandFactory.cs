/*
 * Builds trade commands for position changes: adding size, partial close, a market order to a
 * desired size and side, doubling, reversing and closing. Every method takes the position, a
 * method-name string, a VWAP calculation mode and a nullable tolerance flag, and returns a plain
 * ITradeCommand.
 */
using Common.Domain.Sizes;
using Common.Domain.Trade;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading.Positions.Modification
{
    using Common.Domain.Trading.Parameters;

    public interface IModifyPositionCommandFactory
    {
        ITradeCommand AddSizeToPositionCommand(
            IPosition position,
            string methodName,
            Size size,
            VwapCalculationMode vwapCalculationMode,
            bool? checkTolerance);

        /// <summary>
        /// Parameter order differs here: checkTolerance precedes vwapCalculationMode, the reverse
        /// of the add, market, double and reverse methods. Positional callers must match it.
        /// </summary>
        ITradeCommand CreatePartialClosePositionCommand(
            IPosition position,
            string methodName,
            Size sizeToClose,
            bool? checkTolerance,
            VwapCalculationMode vwapCalculationMode);

        ITradeCommand PositionMarketOrderCommand(
            IPosition position,
            string methodName,
            Size desiredSize,
            TradeSide tradeSide,
            VwapCalculationMode vwapCalculationMode,
            bool? checkTolerance);

        ITradeCommand DoublePositionCommand(
            IPosition position,
            string methodName,
            VwapCalculationMode vwapCalculationMode,
            bool? checkTolerance);

        ITradeCommand ReversePositionCommand(
            IPosition position,
            string methodName,
            VwapCalculationMode vwapCalculationMode,
            bool? checkTolerance);

        /// <summary>
        /// Also takes checkTolerance before vwapCalculationMode, like the partial close method.
        /// </summary>
        ITradeCommand ClosePositionCommand(
            IPosition position,
            string methodName,
            bool? checkTolerance,
            VwapCalculationMode vwapCalculationMode);
    }
}
