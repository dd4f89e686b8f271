using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.Domain.Tutorial.StateMachine
{
    /// <summary>
    /// Detects if state can be completed from the external event, if so, we can move to the next state.
    /// </summary>
    public interface ITutorialStateWithMoveToNext : ITutorialState 
    {
        /// <summary>
        /// Returns the state to move to, which lets a state decide its own successor.
        /// </summary>
        Task<ITutorialState> MoveToNextStep([NotNull] IPublicCancellationToken publicCancellationToken);
    }
}
