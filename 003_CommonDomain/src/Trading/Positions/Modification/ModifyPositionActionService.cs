using System.Linq;
using Common.Domain.Sizes;
using Core.Container.Attributes;

namespace Common.Domain.Trading.Positions.Modification
{
    /// <summary>
    /// Asks each action in turn whether it matches; between them they cover every desired size and
    /// side, so exactly one answers.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IModifyPositionActionService))]
    public class ModifyPositionActionService : IModifyPositionActionService
    {
        private readonly IModifyAction[] _modifyActions;

        /// <summary>
        /// The actions are the ones the assembly module registers.
        /// </summary>
        public ModifyPositionActionService(IModifyAction[] modifyActions)
        {
            _modifyActions = modifyActions;
        }

        public IModifyAction GetModifyAction(IPosition position, Size desiredSize, TradeSide tradeSide)
        {
            return _modifyActions.First(action => action.IsMatch(position, desiredSize, tradeSide));
        }
    }
}
