/*
 * A position modification rule that claims a same-side request for a smaller, non-zero size. It
 * builds a partial close of the surplus on the existing position.
 */
using Common.Domain.Sizes;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// A smaller size on the same side closes the difference: holding 10 and wanting 4 closes 6.
    /// </summary>
    public class PartialCloseModifyAction : IModifyAction
    {
        private readonly IModifyPositionCommandFactory _modifyPositionCommandFactory;

        public PartialCloseModifyAction(IModifyPositionCommandFactory modifyPositionCommandFactory)
        {
            _modifyPositionCommandFactory = modifyPositionCommandFactory;
        }

        public ModifyActionType ModifyActionType => ModifyActionType.PartialClose;

        public bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            // Zero is excluded so that a request for nothing goes to CloseModifyAction as a full
            // close. An equal size is not matched either, because the comparison is strict.
            return !desiredSize.IsZero && tradeSide == position.TradeSide && desiredSize < position.Size;
        }

        public ITradeCommand CreateCommand(IModifyActionParams modifyActionParams)
        {
            var position = modifyActionParams.Position;
            // The amount to close is the current size minus the desired size, read when the
            // command is built. It stays positive only while the position still exceeds the
            // desired size.
            return _modifyPositionCommandFactory.CreatePartialClosePositionCommand(position, modifyActionParams.Method,
                position.Size - modifyActionParams.DesiredSize, modifyActionParams.CheckTolerance, modifyActionParams.VwapCalculationMode);
        }
    }
}
