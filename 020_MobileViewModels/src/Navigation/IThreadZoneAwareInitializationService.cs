/*
 * Initializes a navigatable view model with a parameter, or reinitializes it and reports whether
 * that was possible.
 */
namespace Mobile.ViewModels.Navigation
{
    public interface IThreadZoneAwareInitializationService
    {
        void Initialize(
            INavigatableViewModel viewModel, 
            object parameter);

        bool ReinitializeIfPossible(
            INavigatableViewModel viewModel, 
            object parameter);
    }
}
