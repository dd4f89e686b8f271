using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.Domain.Tutorial.StateMachine
{
    /// <summary>
    /// States must not hold anything like app cache reference inside such as positions. This will lead into inconsistent and invalid state
    /// because we can log out/cancel tutorial at any time in the middle of the state which is bein constructed.
    /// </summary>
    public interface ITutorialState : IDisposable
    {
        /// <summary>
        /// The step this state represents; the factory creates one state per step.
        /// </summary>
        TutorialStep TutorialStep { get; }

        /// <summary>
        /// Identifies this state instance, separate from its step.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// If true => events are handled from the app providers. Setting it to false freezes the screen. The state is frozen only for eg. animation.
        /// This was previously set to true on landscape, then the tutorial is closed, but state remains being frozen even if normal state without landscape.        
        /// </summary>
        bool HandleEvents { get; }

        /// <summary>
        /// Name of the animation played for this state, while HandleEvents may be false.
        /// </summary>
        string AnimationFileName { get; }

        /// <summary>
        /// By hiding balance we can cause resize from the trade panel.
        /// </summary>
        bool ShowBalanceLine { get; }
        
        /// <summary>
        /// When false, ButtonName is not shown.
        /// </summary>
        bool HasButton { get; }

        string ButtonName { get; }
        /// <summary>
        /// When false, the progress bar is hidden for this state.
        /// </summary>
        bool HasProgressBar { get; }

        /// <summary>
        /// If not null, this value will be added to the Anatomy progress bar (just one time when entering the tutorial state)
        /// </summary>
        int? AbsoluteProgressBarValueIncrease { get; }

        /// <summary>
        /// If not null, this portion of the Anatomy progress bar is filled/increased (just one time when entering the tutorial state)
        /// Example: current value is 30 out of 50 and the PercentProgressBarValueIncrease is 0.2 => 10 is added to 30, result is 40/50
        /// </summary>
        double? PercentProgressBarValueIncrease { get; }

        /// <summary>
        /// Text may depend on live data, so it is fetched asynchronously and can be cancelled if
        /// the tutorial is left mid-state.
        /// </summary>
        Task<string> GetText([NotNull] IPublicCancellationToken cancellationToken);
    }
}
