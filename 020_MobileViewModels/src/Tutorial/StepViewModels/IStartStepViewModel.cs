/*
 * Start step of the tutorial, which adds start and not-now commands to the common step members and
 * is disposable.
 */
namespace Mobile.ViewModels.Tutorial.StepViewModels
{
  using System;
  using Commands;

  public interface IStartStepViewModel : ITutorialStepViewModel, IDisposable
  {
    IMobileCommand StartCommand { get; }

    IMobileCommand NotNowCommand { get; }
  }
}
