/*
 * Creates a tutorial view model without arguments; the result is disposable.
 */
namespace Mobile.ViewModels.Tutorial
{
  public interface ITutorialViewModelFactory
  {
    ITutorialViewModel Create();
  }
}
