/*
 * Shows stop loss and take profit popups, given the guaranteed stop loss flag and optional
 * corrected, available and invalid prices.
 */
namespace Mobile.ViewModels.Targets.Trade
{
    public interface ITargetProtectionPopupService
    {
        void ShowStopLossPopup(bool isGuaranteedStopLossChecked, decimal? correctedPrice, decimal? invalidPrice);
        void ShowTakeProfitPopup(decimal? availablePrice, decimal? invalidPrice);
    }
}
