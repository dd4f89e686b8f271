/*
 * Creates tutorial view models on demand and passes along the shared services it received from the
 * container. The factory is a single instance, but every Create call returns a new
 * TutorialViewModel. Each of those subscribes to events of these services until its Dispose is
 * called.
 */
using Core.Container.Attributes;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Tutorial
{
	[Export(InstanceKind.Single, typeof(ITutorialViewModelFactory))]
	public class TutorialViewModelFactory : ITutorialViewModelFactory
	{
		private readonly ITutorialStepViewModelFactory _tutorialStepViewModelFactory;
		private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
		private readonly ICurrentTabViewModelService _currentTabViewModelService;
		private readonly ITopViewModelService _topViewModelService;
		private readonly ITutorialStateMachine _tutorialStateMachine;

		public TutorialViewModelFactory(ITutorialStepViewModelFactory tutorialStepViewModelFactory, ITutorialPersistenceService tutorialPersistenceService, ITutorialAvailabilityValueSource tutorialAvailabilityValueSource, ICurrentTabViewModelService currentTabViewModelService, ITopViewModelService topViewModelService, ITutorialStateMachine tutorialStateMachine)
		{
			_tutorialStepViewModelFactory = tutorialStepViewModelFactory;
			_tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
			_currentTabViewModelService = currentTabViewModelService;
			_topViewModelService = topViewModelService;
			_tutorialStateMachine = tutorialStateMachine;
		}

		/// <summary>
		/// Nothing is cached, so each call yields an independent instance with its own step view
		/// models.
		/// </summary>
		public ITutorialViewModel Create() => new TutorialViewModel(_tutorialStepViewModelFactory, _tutorialAvailabilityValueSource, _currentTabViewModelService, _topViewModelService, _tutorialStateMachine);
	}
}
