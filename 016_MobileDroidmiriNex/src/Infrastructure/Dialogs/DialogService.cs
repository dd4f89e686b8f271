/*
 * Implements the dialog service on Android. Message, confirmation and tutorial prompts go through
 * a lazily resolved dialog fragment service, and their buttons are mapped to DialogResult values.
 * Single-choice and text-input prompts are delegated to helper dialog classes. Action and checkbox
 * lists are built here as AlertDialogs on the UI thread, where a TaskCompletionSource links the
 * item, button and cancel callbacks to the awaited task. Every public method first logs its name
 * with a shortened title.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Mobile.LocalizedStrings;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using IDialogService = Mobile.ViewModels.Services.Dialogs.IDialogService;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class DialogService : IDialogService
    {
        private const string CurrentActivityIsNullMessagePattern = "{0}. Current activity is null in the moment of dialog showing";

        /// <summary>
        /// Lazy defers creating the fragment service until the first dialog that needs it.
        /// </summary>
        private readonly Lazy<IDialogFragmentService> _dialogFragmentServiceLazy;
        private readonly IDialogPostponeService _dialogPostponeService;
        private readonly ILogger _logger = LoggerFactory.GetClassLogger("DialogService");
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;

        public DialogService(IDialogPostponeService dialogPostponeService, IUIThreadDispatcher uiThreadDispatcher, IUIThreadMainActivityProvider uiThreadMainActivityProvider, Lazy<IDialogFragmentService> dialogFragmentServiceLazy)
        {
            _dialogPostponeService = dialogPostponeService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
            _dialogFragmentServiceLazy = dialogFragmentServiceLazy;
        }
        
        /// <summary>
        /// The activity is read on each use, so it reflects the main activity at that moment and
        /// can be null, which the list dialogs check.
        /// </summary>
        private Activity CurrentActivity => _uiThreadMainActivityProvider.MainActivity;

        public async Task ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken)
        {
            Log(nameof(ShowMessageBoxAsync), title);

            // An empty string is passed as the second button title, and the returned button is
            // discarded.
            await _dialogFragmentServiceLazy.Value.ShowConfirmationFragmentAsync(title, content, button, string.Empty, cancellationToken);
        }

        public async Task<DialogResult<bool>> ShowModalConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken)
        {
            Log(nameof(ShowModalConfirmationAsync), title);

            DialogButton dialogButton = await _dialogFragmentServiceLazy.Value.ShowModalConfirmationFragmentAsync(title, content, okButton, cancelButton, cancellationToken);
            // Only the positive button maps to true, and any other returned button gives false,
            // still wrapped as a success.
            return DialogResult.Success(dialogButton == DialogButton.Positive);
        }

        public async Task<DialogResult<ChartTutorialConfirmationResult>> ShowChartTutorialConfirmation(IPublicCancellationToken publicCancellationToken)
        {
            Log(nameof(ShowChartTutorialConfirmation));
            ChartTutorialConfirmationResult result = await _dialogFragmentServiceLazy.Value.ShowChartTutorialConfirmation(publicCancellationToken);
            
            return DialogResult.Success(result);
        }

        public async Task<DialogResult<bool>> ShowConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken publicCancellationToken)
        {
            Log(nameof(ShowConfirmationAsync), title);

            DialogButton dialogButton = await _dialogFragmentServiceLazy.Value.ShowConfirmationFragmentAsync(title, content, okButton, cancelButton, publicCancellationToken);
            return DialogResult.Success(dialogButton == DialogButton.Positive);
        }

        public async Task<DialogResult<DialogButton>> ShowDialogAsync(string title, string content, string positiveButtonTitle = null, string negativeButtonTitle = null)
        {
            Log(nameof(ShowDialogAsync), title);
            // Unlike the other methods, this one first waits for the postpone service. It cannot
            // be cancelled because it passes PublicCancellationToken.None, and missing button
            // titles become empty strings.
            await _dialogPostponeService.PostponeFinished();
            DialogButton dialogButton = await _dialogFragmentServiceLazy.Value.ShowConfirmationFragmentAsync(title, content, positiveButtonTitle ?? string.Empty, negativeButtonTitle ?? string.Empty, PublicCancellationToken.None);
            return DialogResult.Success(dialogButton);
        }

        public async Task<DialogResult<T>> ShowSingleChoiceItemsDialogAsync<T>(string title, T[] items, T preselectedItem, Func<T, string> displayNameAccessor)
        {
            Log(nameof(ShowSingleChoiceItemsDialogAsync), title);

            var dialog = new SingleChoiceItemsDialog<T>(title, items, preselectedItem, displayNameAccessor, _uiThreadDispatcher, _uiThreadMainActivityProvider);

            return await dialog.ShowAsync();
        }
        
        public Task<DialogResult<string>> ShowTextInputDialogAsync(InputDialogOptions options)
        {
            Log(nameof(ShowTextInputDialogAsync), options.Title);
            
            var inputDialog = new InputDialog(options, _uiThreadDispatcher);

            return inputDialog.Show();
        }

        public async Task<DialogResult<bool>> ShowActionsDialog<T>(string title, T[] items) where T : ICommandViewModel
        {
            Log(nameof(ShowActionsDialog), title);

            var taskCompletionSource = new TaskCompletionSource<bool>();

            // The dispatch is not awaited. The task completes only through the completion source:
            // an item is picked, the dialog is cancelled, or no activity is available.
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (CurrentActivity == null)
                {
                    taskCompletionSource.SetResult(false);
                    _logger.Info(CurrentActivityIsNullMessagePattern, nameof(ShowActionsDialog));
                    return;
                }

                EventHandler<DialogClickEventArgs> handler = (_, args) =>
                {
                    // The result is set before the chosen item's command runs, so the caller
                    // resumes whatever the command does. args.Which indexes items in the same
                    // order as the titles passed to SetItems.
                    taskCompletionSource.SetResult(true);
                    items[args.Which].Command.Execute();
                };
                new AlertDialog.Builder(CurrentActivity)
                    .SetTitle(title)
                    .SetItems(items.Select(x => x.Title).ToArray(), handler)
                    .SetOnCancelListener(new DialogInterfaceOnCancelListener<bool>(taskCompletionSource, false))
                    .Show();
            });

            // The result is always wrapped as success: true means an action was chosen, and false
            // means the dialog was cancelled or no activity was available.
            return DialogResult.Success(await taskCompletionSource.Task);
        }

        public Task<bool> ShowCheckBoxesDialogAsync<T>(string title, T[] items) where T : ICheckBoxItemViewModel
        {
            Log(nameof(ShowCheckBoxesDialogAsync), title);

            var taskCompletionSource = new TaskCompletionSource<bool>();

            // The dialog is queued at high priority, and the completion task is returned at once
            // without awaiting the dispatch.
            _uiThreadDispatcher.ExecuteAsync(ShowCheckBoxesDialog, DispatcherPriority.High, PublicCancellationToken.None);

            return taskCompletionSource.Task;


            void ShowCheckBoxesDialog()
            {
                if (CurrentActivity == null)
                {
                    taskCompletionSource.SetResult(false);
                    _logger.Info(CurrentActivityIsNullMessagePattern, nameof(ShowCheckBoxesDialogAsync));
                    return;
                }

                void OnMultiClick(object _, DialogMultiChoiceClickEventArgs args)
                {
                    // Each toggle is written to its item immediately, before OK or Cancel is
                    // pressed.
                    items[args.Which].IsChecked = args.IsChecked;
                }

                void OnOkClick(object sender, DialogClickEventArgs args)
                {
                    var dialog = (AlertDialog) sender;

                    for (int i = 0; i < items.Length; i++)
                    {
                        // On OK every item is synced again from the list view's checked state, so
                        // the items match what the dialog shows.
                        items[i].IsChecked = dialog.ListView.IsItemChecked(i);
                    }

                    // TrySetResult is used because the cancel listener may also try to complete
                    // the same source.
                    taskCompletionSource.TrySetResult(true);
                }

                void OnCancelClick(object sender, DialogClickEventArgs args)
                {
                    taskCompletionSource.TrySetResult(false);
                }

                new AlertDialog.Builder(CurrentActivity)
                    .SetTitle(title)
                    .SetMultiChoiceItems(items.Select(x => x.Title).ToArray(), items.Select(x => x.IsChecked).ToArray(), OnMultiClick)
                    .SetPositiveButton(MobileStrings.OK, OnOkClick)
                    .SetNegativeButton(MobileStrings.Cancel, OnCancelClick)
                    .SetOnCancelListener(new DialogInterfaceOnCancelListener<bool>(taskCompletionSource, false))
                    .Show();
            }
        }

        private void Log(string methodName, string title = null)
        {
            // Titles longer than 40 characters are cut to their first 40. A null title logs only
            // the method name and the words "with title".
            var titleToLog = title?.Substring(0, Math.Min(title.Length, 40));
            _logger.Info(methodName + " with title " + titleToLog);
        }
    }
}
