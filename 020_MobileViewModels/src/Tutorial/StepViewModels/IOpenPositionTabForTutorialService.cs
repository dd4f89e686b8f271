/*
 * Service with one method that moves to the position tab for the tutorial.
 */
namespace Mobile.ViewModels.Tutorial.StepViewModels
{
  public interface IOpenPositionTabForTutorialService
  {
    void MoveToPositionTab();
  }
}
