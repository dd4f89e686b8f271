/*
 * Returns a stop-loss pips range error string for a protection view model.
 */
namespace Mobile.ViewModels.Validation.Protection
{
  using ViewModels.Controls.Base;

  public interface IStopLossPipsRangeValidator
  {
    string GetErrorFor(IProtectionViewModel viewModel);
  }
}
