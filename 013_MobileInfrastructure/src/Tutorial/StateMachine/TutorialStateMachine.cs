/*
 * Keeps the one current tutorial state and replaces it, either with the successor that the state
 * itself produces or with a state built for a requested step. The constructor restores the saved
 * step without raising events. Every later change runs through OnStateChanged, which updates
 * progress from the state being left, disposes it, saves the new step, counts it, and only then
 * raises StateChanged. After a new state is built, the _oldState check drops it if an event
 * handler moved the machine in the meantime.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;

namespace Mobile.Infrastructure.Tutorial.StateMachine
{
    /// <summary>
    /// Single instance. States that need the machine take Lazy&lt;ITutorialStateMachine&gt;,
    /// because the constructor below can build a state before this instance exists.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITutorialStateMachine))]
    public class TutorialStateMachine : ITutorialStateMachine
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TutorialStateMachine");

        private readonly ITutorialPersistenceService _tutorialPersistenceService;
        private readonly ITutorialStateFactory _tutorialStateFactory;
        private readonly IDevFailService _devFailService;
        private readonly ITutorialProgressBarValueService _tutorialProgressBarValueService;
        /// <summary>
        /// The state that was current when the latest transition began. Both move methods share
        /// this field, so a nested MoveTo overwrites it.
        /// </summary>
        [CanBeNull] private ITutorialState _oldState;

        public TutorialStateMachine(
            ITutorialPersistenceService tutorialPersistenceService,
            ITutorialStateFactory tutorialStateFactory,
            IDevFailService devFailService,
            ITutorialProgressBarValueService tutorialProgressBarValueService)
        {
            _tutorialPersistenceService = tutorialPersistenceService;
            _tutorialStateFactory = tutorialStateFactory;
            _devFailService = devFailService;
            _tutorialProgressBarValueService = tutorialProgressBarValueService;

            // A saved ClosingPosition is never restored as such. After a restart the tutorial
            // resumes at ProfitLossAddedToBalance, and any other saved step resumes unchanged.
            var initialTutorialState = _tutorialPersistenceService.CurrentStep == TutorialStep.ClosingPosition
                                           ? TutorialStep.ProfitLossAddedToBalance
                                           : _tutorialPersistenceService.CurrentStep;
            _logger.Info($"initialTutorialState is {initialTutorialState}");

            // Assigned directly, so startup saves nothing, adds no step count and raises no
            // StateChanged.
            State = _tutorialStateFactory.Create(initialTutorialState);
        }

        public ITutorialState State { get; private set; }

        public event Action<ITutorialState, ITutorialState> StateChanged;

        public async Task MoveToNextStepAsync(IPublicCancellationToken publicCancellationToken)
        {
            ThreadAssert.IsMain();

            // Only states implementing ITutorialStateWithMoveToNext can advance themselves. For
            // any other state, such as ActivateLiveOrGoBackToDemo, the call is reported and State
            // is left as it is.
            var tutorialStateWithMoveToNext = State as ITutorialStateWithMoveToNext;
            if (tutorialStateWithMoveToNext == null)
            {
                _devFailService.FailIfNeeded($"Unexpected invoke MoveToNextStep for {State.TutorialStep} tutorial state");
                return;
            }

            _oldState = State;
            var tutorialState = await tutorialStateWithMoveToNext.MoveToNextStep(publicCancellationToken);
            // While MoveToNextStep was awaited, a handler may have called MoveTo, for example on a
            // login change. State then differs from _oldState, so the stale successor is disposed
            // and the newer transition stands.
            if (!ObjectExtensions.ReferenceEquals(State, _oldState))
            {
                // another OnStateChanged has occurred, new state is set
                tutorialState.Dispose();
                return;
            }

            State = tutorialState;
            OnStateChanged(_oldState, State);
        }

        public void MoveTo(TutorialStep tutorialStep)
        {
            ThreadAssert.IsMain();

            _oldState = State;
            var tutorialState = _tutorialStateFactory.Create(tutorialStep);
            // Same guard as in MoveToNextStepAsync, here for a transition started while the new
            // state was being constructed.
            if (!ObjectExtensions.ReferenceEquals(State, _oldState))
            {
                // another OnStateChanged has occurred, new state is set
                tutorialState.Dispose();
                return;
            }

            State = tutorialState;
            OnStateChanged(_oldState, State);
        }

        private void OnStateChanged(ITutorialState previousState, ITutorialState newState)
        {
            _logger.Info($"Move from {previousState.TutorialStep} to {newState.TutorialStep} tutorial state");

            // Progress is computed from the state being left, so a step's increase is credited
            // when the user moves past it.
            _tutorialProgressBarValueService.UpdateProgressBarValue(previousState);

            // The previous state is disposed before StateChanged is raised, so handlers receive an
            // already disposed previousState.
            previousState.Dispose();

            _tutorialPersistenceService.CurrentStep = newState.TutorialStep;

            IncreaseCountOfStepsIfNeeded(newState);

            StateChanged.Raise(previousState, newState);
        }

        private void IncreaseCountOfStepsIfNeeded(ITutorialState newState)
        {
            // Transition, finished, not-now and start states are not counted. Moving into any
            // other state adds one to the persisted CountOfSteps.
            if (newState is ITransitionTutorialState ||
                newState is IFinishedTutorialState ||
                newState is INotNowTutorialState ||
                newState is IStartTutorialState)
            {
                return;
            }

            _tutorialPersistenceService.CountOfSteps += 1;
        }
    }
}
