/*
 * A position modification rule that claims a same-side request for more than the current size. It
 * builds a command that adds the shortfall to the existing position.
 */
using Common.Domain.Sizes;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// A larger size on the same side adds the difference: holding 10 and wanting 15 adds 5.
    /// </summary>
    public class IncreaseSizeModifyAction : IModifyAction
    {
        private readonly IModifyPositionCommandFactory _modifyPositionCommandFactory;

        public IncreaseSizeModifyAction(IModifyPositionCommandFactory modifyPositionCommandFactory)
        {
            _modifyPositionCommandFactory = modifyPositionCommandFactory;
        }

        public ModifyActionType ModifyActionType => ModifyActionType.IncreaseSize;

        public bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            // An equal size matches neither this rule nor PartialClose, which needs a strictly
            // smaller size.
            return tradeSide == position.TradeSide && desiredSize > position.Size;
        }

        public ITradeCommand CreateCommand(IModifyActionParams modifyActionParams)
        {
            var position = modifyActionParams.Position;
            // The added size uses the position's size as read when the command is built. In this
            // factory call the VWAP mode comes before the tolerance flag, the reverse of the close
            // calls.
            return _modifyPositionCommandFactory.AddSizeToPositionCommand(position, modifyActionParams.Method,
                modifyActionParams.DesiredSize - position.Size, modifyActionParams.VwapCalculationMode, modifyActionParams.CheckTolerance);
        }
    }
}
