/*
 * Contract for the tutorial view model, where both step view models may be null and boolean flags
 * control showing the tutorial, the balance line and event handling.
 */
namespace Mobile.ViewModels.Tutorial
{
  using System;
  using JetBrains.Annotations;
  using Common.ViewModels.Threading;
  using StepViewModels;

  public interface ITutorialViewModel : IViewModelWithRaisePropertyChanged, IDisposable
  {
    [CanBeNull]
    IStartStepViewModel StartStepViewModel { get; }

    [CanBeNull]
    ITutorialStepViewModel TutorialStepViewModel { get; }

    bool ShowTutorial { get; }

    bool ShowBalanceLine { get; }

    bool HandleEvents { get; }
  }
}
