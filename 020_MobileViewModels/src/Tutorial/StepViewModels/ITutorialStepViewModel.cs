namespace Mobile.ViewModels.Tutorial.StepViewModels
{
  using System;
  using JetBrains.Annotations;
  using Commands;
  using Commands.Async;
  using Common.ViewModels.Threading;
  using Domain.Tutorial.StateMachine;

  /// <summary>
  /// One tutorial step shown to the user; State is never null.
  /// </summary>
  public interface ITutorialStepViewModel : IViewModelWithRaisePropertyChanged, IDisposable
  {
    [NotNull]
    ITutorialState State { get; }

    string Text { get; }

    /// <summary>
    /// Whether the step lets user input reach the screen beneath it.
    /// </summary>
    bool HandleEvents { get; }

    bool ShowBalanceLine { get; }

    /// <summary>
    /// Name of lottie resource file without extension 
    /// </summary>
    [CanBeNull]
    string LottieFileName { get; }

    /// <summary>
    /// Activates next step after button click
    /// </summary>
    bool HasButton { get; }

    /// <summary>
    /// Caption of the button, relevant only when HasButton is set.
    /// </summary>
    string ButtonName { get; }

    /// <summary>
    /// Activates next step after progress bar is full
    /// </summary>
    bool HasProgressBar { get; }

    /// <summary>
    /// Current fill of the progress bar, relevant only when HasProgressBar is set.
    /// </summary>
    int ProgressBarValue { get; }

    /// <summary>
    /// Moves the tutorial to the next step.
    /// </summary>
    IAsyncMobileRelayCommand NextCommand { get; }

    IMobileCommand ClickCommand { get; }

    /// <summary>
    /// Culture identifier used when choosing step texts.
    /// </summary>
    int CurrentCulture { get; set; }
  }
}
