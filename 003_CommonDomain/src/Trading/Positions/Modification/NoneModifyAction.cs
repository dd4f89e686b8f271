using Common.Domain.Sizes;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// The same size on the same side leaves the position as it is, so there is nothing to send.
    /// </summary>
    public class NoneModifyAction : IModifyAction
    {
        public ModifyActionType ModifyActionType => ModifyActionType.LeaveSize;

        public bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            return !desiredSize.IsZero && tradeSide == position.TradeSide && desiredSize == position.Size;
        }

        public ITradeCommand CreateCommand(IModifyActionParams modifyActionParams)
        {
            return null;
        }
    }
}
