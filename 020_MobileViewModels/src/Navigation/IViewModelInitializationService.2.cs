namespace Mobile.ViewModels.Navigation
{
    public interface IViewModelInitializationService
    {
        void Initialize(INavigatableViewModel viewModel, object parameter);

        /// <summary>
        /// Returns whether reinitialization was done.
        /// </summary>
        bool ReinitializeIfPossible(INavigatableViewModel viewModel, object parameter);
    }
}
