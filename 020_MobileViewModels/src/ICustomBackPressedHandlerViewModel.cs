/*
 * A full-screen view model that handles the back button itself.
 */
namespace Mobile.ViewModels;

public interface ICustomBackPressedHandlerViewModel : IFullScreenViewModel
{
    void HandleBackPressed();
}
