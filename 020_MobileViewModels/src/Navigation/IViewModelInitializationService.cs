namespace Mobile.ViewModels.Navigation
{
    public interface IViewModelInitializationService
    {
        void Initialize(INavigatableViewModel viewModel, object parameter);


        /// <summary>
        /// Returns whether reinitialization was done.
        /// True only when the view model accepted the new parameter.
        /// </summary>
        bool ReinitializeIfPossible(INavigatableViewModel viewModel, object parameter);
    }
}
