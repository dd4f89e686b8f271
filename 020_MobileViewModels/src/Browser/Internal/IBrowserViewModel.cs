/*
 * Types the internal browser as a full-screen view model with no members of its own.
 */
namespace Mobile.ViewModels.Browser.Internal
{
    public interface IBrowserViewModel : IFullScreenViewModel
    {
    }
}
