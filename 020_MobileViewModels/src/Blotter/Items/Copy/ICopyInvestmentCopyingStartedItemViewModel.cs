/*
 * Gives the investment-copying-started blotter item its own copy following view model type.
 */
namespace Mobile.ViewModels.Blotter.Items.Copy
{
    public interface ICopyInvestmentCopyingStartedItemViewModel : ICopyFollowingViewModel
    {
    }
}
