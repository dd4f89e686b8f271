/*
 * Returns a take-profit pips range error string for a protection view model.
 */
namespace Mobile.ViewModels.Validation.Protection
{
  using ViewModels.Controls.Base;

  public interface ITakeProfitPipsRangeValidator
  {
    string GetErrorFor(IProtectionViewModel viewModel);
  }
}
