/*
 * A position modification rule that claims any non-zero request for the side opposite to the
 * position. It builds a single market order on that side against the position.
 */
using Common.Domain.Sizes;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// The other side turns the position round to the desired size on that side: long 3 to short 2 trades 5.
    /// </summary>
    public class ReverseDirectionModifyAction : IModifyAction
    {
        private readonly IModifyPositionCommandFactory _modifyPositionCommandFactory;

        public ReverseDirectionModifyAction(IModifyPositionCommandFactory modifyPositionCommandFactory)
        {
            _modifyPositionCommandFactory = modifyPositionCommandFactory;
        }

        public ModifyActionType ModifyActionType => ModifyActionType.Reverse;

        public bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            // Sizes are not compared, so a desired size smaller than, equal to or larger than the
            // position all match here. Zero is left to CloseModifyAction.
            return !desiredSize.IsZero && tradeSide != position.TradeSide;
        }

        public ITradeCommand CreateCommand(IModifyActionParams modifyActionParams)
        {
            // The desired size itself is passed, not a difference: for long 3 to short 2 this
            // passes 2, not 5. The position travels with the order together with the new side.
            return _modifyPositionCommandFactory.PositionMarketOrderCommand(modifyActionParams.Position, modifyActionParams.Method,
                modifyActionParams.DesiredSize, modifyActionParams.TradeSide, modifyActionParams.VwapCalculationMode, modifyActionParams.CheckTolerance);
        }
    }
}
