/*
 * Builds tutorial step view models from tutorial states, with a separate method for the start
 * state that returns the start-step type.
 */
namespace Mobile.ViewModels.Tutorial
{
  using Domain.Tutorial.StateMachine.TutorialStates;
  using Domain.Tutorial.StateMachine;
  using StepViewModels;

  public interface ITutorialStepViewModelFactory
  {
    IStartStepViewModel CreateStartStepViewModel(IStartTutorialState startTutorialState);

    ITutorialStepViewModel Create(Domain.Tutorial.StateMachine.ITutorialState tutorialState);
  }
}
