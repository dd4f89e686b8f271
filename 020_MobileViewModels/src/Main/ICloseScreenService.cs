/*
 * Pairs Initialize, which takes a full-screen view model, with a Close operation.
 */
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Main
{
    public interface ICloseScreenService
    {
        void Close();
        void Initialize(INavigatableViewModel fullScreenViewModel);
    }
}
