namespace Mobile.ViewModels.Tutorial.StepViewModels
{
  using Commands;

  /// <summary>
  /// First tutorial step, where the user starts the tutorial or defers it.
  /// </summary>
  public interface IStartStepViewModel : ITutorialStepViewModel
  {
    IMobileCommand StartCommand { get; }

    IMobileCommand NotNowCommand { get; }
  }
}
