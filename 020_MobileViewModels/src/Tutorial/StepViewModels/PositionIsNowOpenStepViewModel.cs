/*
 * A tutorial step view model whose click opens the positions tab instead of running the inherited
 * command. All other step behaviour comes from TutorialStepViewModel, which receives the shared
 * services through the base constructor.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Common.ViewModels.Localization;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
	public class PositionIsNowOpenStepViewModel : TutorialStepViewModel
	{
		public PositionIsNowOpenStepViewModel(IPositionIsNowOpenTutorialState positionIsNowOpenTutorialState, IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory, ITutorialStateMachine tutorialStateMachine, ITutorialPersistenceService tutorialPersistenceService, IPrivateCancellationTokenFactory privateCancellationTokenFactory, IOpenPositionTabForTutorialService openPositionTabForTutorialService, IMobileRelayCommandFactory mobileRelayCommandFactory, ICurrentCultureService currentCultureService) : base(positionIsNowOpenTutorialState, asyncMobileRelayCommandFactory, tutorialStateMachine, tutorialPersistenceService, privateCancellationTokenFactory, currentCultureService)
		{
			ThreadAssert.IsMain();

			// The command is synchronous and calls the tab service directly on each click.
			ClickCommand = mobileRelayCommandFactory.Create(openPositionTabForTutorialService.MoveToPositionTab);
		}

		public override IMobileCommand ClickCommand { get; }

		public override void Dispose()
		{
			// This instance owns the command it created, so the command is disposed before the
			// base class releases its own resources.
			ClickCommand.Dispose();
			base.Dispose();
		}
	}
}
