/*
 * Implemented by view models that list the tutorial steps they support.
 */
namespace Mobile.ViewModels.Tutorial
{
  using System.Collections.Generic;
  using Domain.Tutorial;

  public interface IViewModelWithTutorial
  {
    IEnumerable<TutorialStep> SupportedSteps { get; }
  }
}
