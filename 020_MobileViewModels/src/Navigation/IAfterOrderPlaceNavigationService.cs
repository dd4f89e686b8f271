/*
 * Navigates according to an after-order action, given the name of the symbol involved.
 */
namespace Mobile.ViewModels.Navigation
{
    public interface IAfterOrderPlaceNavigationService
    {
        void NavigateTo(
            AfterPlaceOrderNavigationAction afterPlaceOrderNavigationAction,
            string symbolName);
    }
}
