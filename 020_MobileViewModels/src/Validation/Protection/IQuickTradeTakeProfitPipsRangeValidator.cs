/*
 * Quick-trade variant that returns a take-profit pips range error for a protection view model.
 */
namespace Mobile.ViewModels.Validation.Protection
{
  using ViewModels.Controls.Base;

  public interface IQuickTradeTakeProfitPipsRangeValidator
  {
    string GetErrorFor(IProtectionViewModel viewModel);
  }
}
