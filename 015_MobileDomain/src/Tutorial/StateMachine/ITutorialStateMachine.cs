/*
 * Tutorial state machine contract that exposes the current state, advances asynchronously or jumps
 * straight to a step, and raises StateChanged with two states.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Tutorial.StateMachine
{
    public interface ITutorialStateMachine
    {
        ITutorialState State { get; }
        Task MoveToNextStepAsync(IPublicCancellationToken publicCancellationToken);
        void MoveTo(TutorialStep tutorialStep);
        
        event Action<ITutorialState, ITutorialState> StateChanged;
    }
}
