/*
 * Holds a settable flag for whether back navigation is possible inside a web view.
 */
namespace Mobile.ViewModels.Navigation
{
    public interface ICanGoBackOnWebViewService
    {
        bool CanGoBack { get; set; }
    }
}
