/*
 * Hides the on-screen keyboard through a single parameterless call.
 */
namespace Mobile.ViewModels.Services
{
    public interface IHideKeyboardUIThreadService
    {
        void HideKeyboard();
    }
}
