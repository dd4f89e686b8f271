/*
 * Builds tutorial step view models and hands each one the services it needs. The factory is
 * registered as a single instance that holds the shared services. Every call returns a new view
 * model, which the caller then owns and must dispose, as TutorialViewModel does when it replaces
 * or clears a step. Start states get their own view model type through a separate method. Other
 * states go through Create, which picks a class by the state's interface.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Common.ViewModels.Localization;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.ViewModels.Tutorial
{
	[Export(InstanceKind.Single, typeof(ITutorialStepViewModelFactory))]
	public class TutorialStepViewModelFactory : ITutorialStepViewModelFactory
	{
		private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
		private readonly ICurrentCultureService _currentCultureService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
		private readonly IOpenPositionTabForTutorialService _openPositionTabForTutorialService;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private readonly ITutorialPersistenceService _tutorialPersistenceService;
		private readonly ITutorialStateMachine _tutorialStateMachine;

		public TutorialStepViewModelFactory(ITutorialStateMachine tutorialStateMachine, IAsyncMobileRelayCommandFactory asyncAsyncMobileRelayCommandFactory, ITutorialPersistenceService tutorialPersistenceService, IPrivateCancellationTokenFactory privateCancellationTokenFactory, 
            IOpenPositionTabForTutorialService openPositionTabForTutorialService, IMobileRelayCommandFactory mobileRelayCommandFactory, ICurrentCultureService currentCultureService)
		{
			ThreadAssert.IsMain();

			_tutorialStateMachine = tutorialStateMachine;
			_asyncMobileRelayCommandFactory = asyncAsyncMobileRelayCommandFactory;
			_tutorialPersistenceService = tutorialPersistenceService;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
			_openPositionTabForTutorialService = openPositionTabForTutorialService;
			_mobileRelayCommandFactory = mobileRelayCommandFactory;
			_currentCultureService = currentCultureService;
		}

		/// <summary>
		/// The StartStepViewModel constructor takes the state machine before the async command
		/// factory, which is the reverse of the other step view models.
		/// </summary>
		public IStartStepViewModel CreateStartStepViewModel(IStartTutorialState startTutorialState)
		{
			return new StartStepViewModel(startTutorialState, _tutorialStateMachine, _asyncMobileRelayCommandFactory, _tutorialPersistenceService, _privateCancellationTokenFactory, _currentCultureService);
		}

		/// <summary>
		/// Only the position-is-now-open state gets its own view model, whose click opens the
		/// positions tab. TutorialViewModel calls this only for states that are neither start nor
		/// empty. Any other state falls back to the plain TutorialStepViewModel.
		/// </summary>
		public ITutorialStepViewModel Create(ITutorialState tutorialState)
		{
			if (tutorialState is IPositionIsNowOpenTutorialState positionIsNowOpenTutorialState)
			{
				return new PositionIsNowOpenStepViewModel(positionIsNowOpenTutorialState, _asyncMobileRelayCommandFactory, _tutorialStateMachine, _tutorialPersistenceService,
					_privateCancellationTokenFactory, _openPositionTabForTutorialService, _mobileRelayCommandFactory, _currentCultureService);
			}

			return new TutorialStepViewModel(tutorialState, _asyncMobileRelayCommandFactory, _tutorialStateMachine, _tutorialPersistenceService, _privateCancellationTokenFactory, _currentCultureService);
		}
	}
}
