/*
 * Exposes view-model dialogs to shared code. Each request wraps the view model, the UI dispatcher,
 * the main-activity provider and the view factory into a DroidViewModelDialog. That dialog goes to
 * the dialog manager, which tracks open dialogs so they can all be dismissed together.
 */
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Dialogs.Custom;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class DroidDialogService : ICustomDialogService
    {
        private readonly ICustomDialogViewFactory _customDialogViewFactory;
        private readonly IDialogManager _dialogManager;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;

        public DroidDialogService(IUIThreadDispatcher uiThreadDispatcher,
            [NotNull] IUIThreadMainActivityProvider uiThreadMainActivityProvider,
            [NotNull] IDialogManager dialogManager,
            [NotNull] ICustomDialogViewFactory customDialogViewFactory)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
            _dialogManager = dialogManager;
            _customDialogViewFactory = customDialogViewFactory;
        }

        public IDialogWithResult<DialogResult<TResult>> ShowDialogAsync<TResult>(IDialogViewModel<TResult> viewModel)
        {
            // Returns whatever the manager's Register hands back, and nothing is awaited here.
            // Callers get the result by awaiting the returned dialog's GetDialogResultAsync.
            return _dialogManager.Register(new DroidViewModelDialog<TResult>(
                _uiThreadDispatcher,
                _uiThreadMainActivityProvider,
                viewModel,
                _customDialogViewFactory), false);
        }

        public void DismissAllOpenedDialogs()
        {
            _dialogManager.DismissAll();
        }

        public void Dispose()
        {
            // Disposing the service dismisses every dialog the manager still tracks, the same as
            // DismissAllOpenedDialogs.
            _dialogManager.DismissAll();
        }
    }
}
