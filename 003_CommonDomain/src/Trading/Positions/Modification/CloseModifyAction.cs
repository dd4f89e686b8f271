/*
 * One of the position modification rules. It claims a request whose desired size is zero and turns
 * it into a close of the whole position, passing on the method, the tolerance check flag and the
 * VWAP mode.
 */
using Common.Domain.Sizes;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// A desired size of zero closes the whole position, whatever the side.
    /// </summary>
    public class CloseModifyAction : IModifyAction
    {
        private readonly IModifyPositionCommandFactory _modifyPositionCommandFactory;

        public CloseModifyAction(IModifyPositionCommandFactory modifyPositionCommandFactory)
        {
            _modifyPositionCommandFactory = modifyPositionCommandFactory;
        }

        public ModifyActionType ModifyActionType => ModifyActionType.Close;

        public bool IsMatch(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            // Neither the position nor the side is looked at, so a zero size matches whichever
            // side was asked for. PartialClose and Reverse exclude zero explicitly, so they do not
            // compete for it.
            return desiredSize.IsZero;
        }

        public ITradeCommand CreateCommand(IModifyActionParams modifyActionParams)
        {
            return _modifyPositionCommandFactory.ClosePositionCommand(modifyActionParams.Position, modifyActionParams.Method,
                modifyActionParams.CheckTolerance, modifyActionParams.VwapCalculationMode);
        }
    }
}
