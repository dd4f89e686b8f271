/*
 * Declares the same Initialize and Close members as ICloseScreenService, under a separate
 * interface.
 */
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Main
{
    public interface ILifeTimeScopeCloseScreenService
    {
        void Close();
        void Initialize(INavigatableViewModel fullScreenViewModel);
    }
}
