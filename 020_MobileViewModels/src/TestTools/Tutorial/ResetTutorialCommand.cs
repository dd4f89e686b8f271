/*
 * Test-tool command that restarts the tutorial from its first step, as if it had been launched
 * from the menu.
 */
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.TestTools.Tutorial
{
	[Export(InstanceKind.PerDependency, typeof(IResetTutorialCommand))]
	public class ResetTutorialCommand : MobileCommandBase, IResetTutorialCommand
	{
		private readonly ITutorialStateMachine _tutorialStateMachine;
		private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
		private readonly ITutorialPersistenceService _tutorialPersistenceService;
		
		public ResetTutorialCommand(
			ITutorialStateMachine tutorialStateMachine,
			IMainMenuVisibilityService mainMenuVisibilityService,
			ITutorialPersistenceService tutorialPersistenceService)
			: base (true)
		{
			_tutorialStateMachine = tutorialStateMachine;
			_mainMenuVisibilityService = mainMenuVisibilityService;
			_tutorialPersistenceService = tutorialPersistenceService;
		}

		/// <summary>
		/// Closes the main menu and records "menu" as where the tutorial was shown from. Only then
		/// does it move the state machine to Start, so the source is already stored when the move
		/// happens.
		/// </summary>
		protected override void ExecuteForMainThread()
		{
			_mainMenuVisibilityService.IsOpened = false;
			_tutorialPersistenceService.ShownFrom = "menu";

			_tutorialStateMachine.MoveTo(TutorialStep.Start);
		}
	}
}
