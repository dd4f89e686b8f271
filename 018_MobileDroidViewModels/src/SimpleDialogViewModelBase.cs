/*
 * Base class for dialogs with a cancel action and a submit action. Both commands come from the
 * async command factory. Each runs the subclass hook first and then closes the dialog through the
 * navigation service, and CanSubmit decides whether submitting is allowed.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Navigation;
using System.Threading.Tasks;

namespace Mobile.Droid.ViewModels
{
    public abstract class SimpleDialogViewModelBase : TabOrScreenViewModel, ISimpleDialogViewModel
    {
        private readonly INavigationService _navigationService;

        protected SimpleDialogViewModelBase(IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            INavigationService navigationService)
        {
            _navigationService = navigationService;

            CancelCommand = asyncMobileRelayCommandFactory.Create(OnCancelInternal);

            // CanSubmit is passed as a method rather than called here, so the command consults
            // whatever override a subclass supplies.
            SubmitCommand = asyncMobileRelayCommandFactory.Create(OnSubmitInternal, CanSubmit);
        }

        public IAsyncMobileRelayCommand CancelCommand { get; }

        public IAsyncMobileRelayCommand SubmitCommand { get; }

        public abstract string AnalyticScreenId { get; }

        private async Task OnSubmitInternal()
        {
            await OnSubmit();
            // Runs only after OnSubmit completes; if OnSubmit throws, Close is skipped and the
            // dialog stays open.
            Close();
        }

        protected abstract void OnCancel();

        protected abstract Task OnSubmit();

        /// <summary>
        /// OnCancel is synchronous; the completed task is returned only to match the signature the
        /// async command factory expects.
        /// </summary>
        private Task OnCancelInternal()
        {
            OnCancel();
            Close();
            return Task.CompletedTask;
        }

        protected void Close()
        {
            _navigationService.Close(this);
        }

        protected virtual bool CanSubmit()
        {
            return true;
        }

        public virtual void Dispose()
        {
            CancelCommand.Dispose();
            SubmitCommand.Dispose();
        }
    }
}
