/*
 * Recovery path for a tutorial that reached a state it cannot handle. It ends the tutorial,
 * reports the error together with the step where it happened, and asks the user to relaunch.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(ITutorialUnexpectedStateService))]
    public class TutorialUnexpectedStateService : ITutorialUnexpectedStateService
    {
        /// <summary>
        /// Lazy, so the state machine is resolved only when this method is first used.
        /// </summary>
        private readonly Lazy<ITutorialStateMachine> _tutorialStateMachineLazy;
        private readonly IDialogService _dialogService;
        private readonly IDevFailService _devFailService;

        public TutorialUnexpectedStateService(
            Lazy<ITutorialStateMachine> tutorialStateMachineLazy,
            IDialogService dialogService,
            IDevFailService devFailService)
        {
            _tutorialStateMachineLazy = tutorialStateMachineLazy;
            _dialogService = dialogService;
            _devFailService = devFailService;
        }

        public void MoveToFinishedAndFail(string errorMessage)
        {
            var tutorialStateMachine = _tutorialStateMachineLazy.Value;
            // Captured before MoveTo, so the report names the step where the problem occurred
            // rather than Finished.
            var currentState = tutorialStateMachine.State;
            tutorialStateMachine.MoveTo(TutorialStep.Finished);
            _devFailService.FailIfNeeded(errorMessage + ", CurrentStep: " + currentState.TutorialStep);
            // The dialog task is not awaited, so the method returns while the message is still
            // being shown.
            _dialogService.ShowMessageBoxAsync(MobileStrings.Error_WithExclamationPoint, MobileStrings.ErrorReportHasBeenSent_PleaseRelaunchApplication, MobileStrings.OK, PublicCancellationToken.None);
        }
    }
}
