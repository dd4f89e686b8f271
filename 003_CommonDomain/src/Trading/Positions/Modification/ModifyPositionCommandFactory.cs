using Common.Domain.Sizes;
using Common.Domain.Trade;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Core.Container.Attributes;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// Builds the trade commands that change an existing position, as market orders placed against
    /// that position or as closes, through the trade command factory.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IModifyPositionCommandFactory))]
    public class ModifyPositionCommandFactory : IModifyPositionCommandFactory
    {
        private readonly ITradeCommandFactory _tradeCommandFactory;

        public ModifyPositionCommandFactory(ITradeCommandFactory tradeCommandFactory)
        {
            _tradeCommandFactory = tradeCommandFactory;
        }

        public ITradeCommand AddSizeToPositionCommand(IPosition position, string methodName, Size size,
            VwapCalculationMode vwapCalculationMode, bool? checkTolerance)
        {
            return _tradeCommandFactory.CreateMarketOrderCommand(
                new PositionMarketOrderParameter(methodName, position.TradeSide, position.Symbol, size, position, vwapCalculationMode)
                {
                    CheckTolerance = checkTolerance
                });
        }

        public ITradeCommand CreatePartialClosePositionCommand(IPosition position, string methodName, Size sizeToClose,
            bool? checkTolerance, VwapCalculationMode vwapCalculationMode)
        {
            return _tradeCommandFactory.PartialClosePositionCommand(
                new PartialClosePositionParameter(position, sizeToClose, methodName, vwapCalculationMode)
                {
                    CheckTolerance = checkTolerance
                });
        }

        /// <summary>
        /// On the position's side the order is the difference to the desired size; on the other
        /// side it closes the position and opens the desired size, so it is their sum.
        /// </summary>
        public ITradeCommand PositionMarketOrderCommand(IPosition position, string methodName, Size desiredSize,
            TradeSide tradeSide, VwapCalculationMode vwapCalculationMode, bool? checkTolerance)
        {
            if (tradeSide == position.TradeSide)
            {
                return desiredSize > position.Size
                    ? AddSizeToPositionCommand(position, methodName, desiredSize - position.Size, vwapCalculationMode, checkTolerance)
                    : CreatePartialClosePositionCommand(position, methodName, position.Size - desiredSize, checkTolerance, vwapCalculationMode);
            }

            return _tradeCommandFactory.CreateMarketOrderCommand(
                new PositionMarketOrderParameter(methodName, tradeSide, position.Symbol, position.Size + desiredSize, position, vwapCalculationMode)
                {
                    CheckTolerance = checkTolerance
                });
        }

        /// <summary>
        /// Adds the position's own size on its side.
        /// </summary>
        public ITradeCommand DoublePositionCommand(IPosition position, string methodName,
            VwapCalculationMode vwapCalculationMode, bool? checkTolerance)
        {
            return _tradeCommandFactory.DoubleMarketOrderCommand(
                new DoubleMarketOrderParameter(methodName, position.TradeSide, position.Symbol, position.Size, position, vwapCalculationMode)
                {
                    CheckTolerance = checkTolerance
                });
        }

        /// <summary>
        /// Twice the position's size on the other side: the first half closes the position and the
        /// second opens the same size the other way.
        /// </summary>
        public ITradeCommand ReversePositionCommand(IPosition position, string methodName,
            VwapCalculationMode vwapCalculationMode, bool? checkTolerance)
        {
            return _tradeCommandFactory.ReverseMarketOrderCommand(
                new ReverseMarketOrderParameter(methodName, position.TradeSide.Invert(), position.Symbol, position.Size * 2, position, vwapCalculationMode)
                {
                    CheckTolerance = checkTolerance
                });
        }

        public ITradeCommand ClosePositionCommand(IPosition position, string methodName, bool? checkTolerance,
            VwapCalculationMode vwapCalculationMode)
        {
            return _tradeCommandFactory.ClosePositionCommand(
                new ClosePositionParameter(position, methodName, vwapCalculationMode)
                {
                    CheckTolerance = checkTolerance
                });
        }
    }
}
