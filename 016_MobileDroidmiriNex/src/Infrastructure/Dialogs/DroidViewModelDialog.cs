/*
 * Shows a view model as an Android AlertDialog and turns its outcome into a DialogResult. Once an
 * activity is supplied, the dialog is built from the view model: an optional custom title, a
 * content view from the factory bound to the view model, and whichever buttons it declares. The
 * result comes either from the view model's DialogFinished event or from dismissal, which reports
 * failure with a default value. The event is raised on the main thread and marshalled onto the UI
 * dispatcher. Unsubscribing and tearing the dialog down run only when the base accepts the result.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.miriNex.Views.Controls.Dialog;
using Mobile.ViewModels;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using Core.Framework.Extension.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs;

[UIThreadZone]
public class DroidViewModelDialog<TResult> : DroidDialogBase<DialogResult<TResult>>
{
    [NotNull]
    private readonly ICustomDialogViewFactory _customDialogViewFactory;
    [NotNull]
    private readonly IUIThreadDispatcher _uiThreadDispatcher;
    [NotNull]
    private readonly IDialogViewModel<TResult> _viewModel;
    [CanBeNull]
    private AlertDialog _alertDialog;

    public DroidViewModelDialog(
        [NotNull] IUIThreadDispatcher uiThreadDispatcher,
        [NotNull] IUIThreadMainActivityProvider mainActivityProvider,
        [NotNull] IDialogViewModel<TResult> viewModel,
        [NotNull] ICustomDialogViewFactory customDialogViewFactory)
        : base(mainActivityProvider, uiThreadDispatcher)
    {
        _uiThreadDispatcher = uiThreadDispatcher;
        _viewModel = viewModel;
        _customDialogViewFactory = customDialogViewFactory;

        TryCreateDialogInUiThread();
    }

    protected override void OnActivityInitializedInUiThread(Activity activity)
    {
        // The handler is attached before Show, so a view model that finishes while the dialog is
        // visible is heard. SetResult removes the handler again.
        _viewModel.DialogFinished += OnDialogFinishedInMainThread;

        AlertDialog.Builder alertDialogBuilder = new AlertDialog.Builder(activity);

        SetTitle(activity, alertDialogBuilder);
        SetContent(activity, alertDialogBuilder);
        SetButtons(alertDialogBuilder);

        _alertDialog = alertDialogBuilder.Show();
    }

    private void SetTitle(Context activity, AlertDialog.Builder alertDialogBuilder)
    {
        // The title is optional: a view model that does not implement ITitleProvider gets a dialog
        // with no title view.
        if (_viewModel is ITitleProvider titleProvider)
        {
            View titleView = new CustomTitleView(activity, titleProvider.Title);
            alertDialogBuilder.SetCustomTitle(titleView);
        }
    }

    private void SetContent(Context activity, AlertDialog.Builder alertDialogBuilder)
    {
        View view = _customDialogViewFactory.CreateView(_viewModel, activity);

        // Only views that own an MvvmCross binding context get the view model as their data
        // context. Other views are added unbound.
        if (view is IMvxBindingContextOwner mvxBindingContextOwner)
        {
            mvxBindingContextOwner.BindingContext.DataContext = _viewModel;
        }

        alertDialogBuilder.SetView(view);
    }

    private void SetButtons(AlertDialog.Builder alertDialogBuilder)
    {
        // Each of the three buttons is added only when its view model is non-null, so a view model
        // may declare any subset of them or none.
        if (_viewModel is not IDialogWithButtonsViewModel<TResult> viewModelWithButtons)
        {
            return;
        }

        if (viewModelWithButtons.PositiveButtonViewModel != null)
        {
            alertDialogBuilder.SetPositiveButton(viewModelWithButtons.PositiveButtonViewModel.Text, CreateDialogButtonClickHandler(viewModelWithButtons.PositiveButtonViewModel));
        }

        if (viewModelWithButtons.NegativeButtonViewModel != null)
        {
            alertDialogBuilder.SetNegativeButton(viewModelWithButtons.NegativeButtonViewModel.Text, CreateDialogButtonClickHandler(viewModelWithButtons.NegativeButtonViewModel));
        }

        if (viewModelWithButtons.NeutralButtonViewModel != null)
        {
            alertDialogBuilder.SetNeutralButton(viewModelWithButtons.NeutralButtonViewModel.Text, CreateDialogButtonClickHandler(viewModelWithButtons.NeutralButtonViewModel));
        }
    }

    private EventHandler<DialogClickEventArgs> CreateDialogButtonClickHandler(IDialogButtonViewModel dialogButtonViewModel)
    {
        // A click only runs the button's command, and only when CanExecute allows it. The dialog
        // result is not set here; it arrives later through DialogFinished or dismissal.
        return (_, _) =>
        {
            IMobileCommand command = dialogButtonViewModel.Command;

            if (command.CanExecute())
            {
                command.Execute();
            }
        };
    }

    protected override void OnDismissInUiThread(Activity activity)
    {
        // Dismissal reports failure with default(TResult) as the value.
        SetResult(false, default);
    }

    private void OnDialogFinishedInMainThread(bool success, TResult result)
    {
        // The event must arrive on the main thread. The result is then posted to the UI dispatcher
        // because SetResult touches the AlertDialog.
        ThreadAssert.IsMain();

        _uiThreadDispatcher.ExecuteAsync(() =>
        {
            SetResult(success, result);
        }, DispatcherPriority.Middle, PublicCancellationToken.None);
    }

    private void SetResult(bool success, TResult result)
    {
        // When the result is not accepted, nothing else happens, so unsubscribing and dismissing
        // run only on the path whose result is accepted.
        if (!TrySetResultInUiThread(new DialogResult<TResult>(success, result)))
        {
            return;
        }

        _viewModel.DialogFinished -= OnDialogFinishedInMainThread;

        // The dialog exists only after OnActivityInitializedInUiThread has run. Clearing the field
        // after Dispose keeps the disposed dialog from being touched again.
        if (_alertDialog != null)
        {
            _alertDialog.Dismiss();
            _alertDialog.Dispose();
            _alertDialog = null;
        }
    }
}
