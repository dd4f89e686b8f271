/*
 * Quick-trade variant that returns a stop-loss pips range error for a protection view model.
 */
namespace Mobile.ViewModels.Validation.Protection
{
  using ViewModels.Controls.Base;

  public interface IQuickTradeStopLossPipsRangeValidator
  {
    string GetErrorFor(IProtectionViewModel viewModel);
  }
}
