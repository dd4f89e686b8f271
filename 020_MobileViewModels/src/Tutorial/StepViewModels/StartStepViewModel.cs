/*
 * View model for the tutorial's opening step, offering Start and Not now. Start runs
 * asynchronously and advances the state machine to the next step, while Not now jumps straight to
 * Finished. Both set one shared flag that disables Start, so Start can't run after either choice.
 * The step's display data, cancellation token and Next command come from the base class.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.ViewModels.Localization;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    [Export(InstanceKind.PerDependency, typeof(IStartStepViewModel))]
    public class StartStepViewModel : TutorialStepViewModel, IStartStepViewModel
    {
        private readonly ITutorialStateMachine _tutorialStateMachine;

        /// <summary>
        /// Only ever goes from false to true; CanStart reads it.
        /// </summary>
        private bool _isAnyCommandExecuted;
        
        public StartStepViewModel(
            IStartTutorialState startTutorialState,
            ITutorialStateMachine tutorialStateMachine,
            IAsyncMobileRelayCommandFactory mobileRelayCommandFactory,
            ITutorialPersistenceService tutorialPersistenceService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ICurrentCultureService currentCultureService)
            : base(
                startTutorialState,
                mobileRelayCommandFactory,
                tutorialStateMachine,
                tutorialPersistenceService,
                privateCancellationTokenFactory,
                currentCultureService)
        {
            ThreadAssert.IsMain();
            _tutorialStateMachine = tutorialStateMachine;

            StartCommand = mobileRelayCommandFactory.Create(StartTutorial, CanStart);
            // A plain relay command with no can-execute check, so Not now stays enabled after
            // either choice.
            NotNowCommand = new MobileRelayCommand(NotNow);
        }

        public IMobileCommand StartCommand { get; }
        
        public IMobileCommand NotNowCommand { get; }
        
        private bool CanStart() => !_isAnyCommandExecuted;
        
        private void NotNow()
        {
            _isAnyCommandExecuted = true;
            // Raised before the state machine moves, so Start is disabled first.
            StartCommand.RaiseCanExecuteChanged();

            _tutorialStateMachine.MoveTo(TutorialStep.Finished);
        }

        private async Task StartTutorial()
        {
            _isAnyCommandExecuted = true;
            StartCommand.RaiseCanExecuteChanged();

            // The move observes the base class's token, which Dispose cancels, and its result
            // passes through HandleCancellation.
            await _tutorialStateMachine.MoveToNextStepAsync(PrivateCancellationToken.PublicToken).HandleCancellation();
        }

        public override void Dispose()
        {
            // Disposes its own commands before the base cancels the shared token.
            StartCommand.Dispose();
            NotNowCommand.Dispose();
            base.Dispose();
        }
    }
}
