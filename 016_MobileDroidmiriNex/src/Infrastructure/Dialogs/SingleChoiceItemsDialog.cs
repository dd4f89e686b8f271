/*
 * Shows a single-choice list as an Android AlertDialog and exposes the choice as a task of
 * DialogResult. ShowAsync posts the work of building the dialog to the UI dispatcher and returns
 * the task at once. The task completes when the user presses OK or Cancel, cancels the dialog, or
 * the main activity changes; it fails immediately when there is no activity. The selected index is
 * tracked as rows are tapped and read only on OK. Cancel, a cancel gesture and an activity change
 * all report failure carrying the preselected item.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.ViewModels.Services.Dialogs;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using static Core.Framework.Extension.Extensions.EnumerableExtensions;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs;

internal class SingleChoiceItemsDialog<T>
{
    private const string CurrentActivityIsNullMessagePattern = "Current activity is null in the moment of dialog showing";

    private readonly TaskCompletionSource<DialogResult<T>> _taskCompletionSource = new TaskCompletionSource<DialogResult<T>>();
    /// <summary>
    /// The open generic type's name is used, so every closed SingleChoiceItemsDialog&lt;T&gt; logs
    /// under the same name, SingleChoiceItemsDialog`1.
    /// </summary>
    private readonly ILogger _logger = LoggerFactory.GetClassLogger(typeof(SingleChoiceItemsDialog<>).GetGenericTypeDefinition().Name);
    private readonly string _title;
    private readonly T[] _items;
    private readonly T _preselectedItem;
    private readonly IUIThreadDispatcher _uiThreadDispatcher;
    private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;
    private readonly Func<T, string> _displayNameAccessor;
    [CanBeNull]
    private AlertDialog _alertDialog;
    [CanBeNull]
    private Activity _storedActivity;
    /// <summary>
    /// Holds the index into _items of the current choice. It starts at the preselected item's
    /// position and is updated on each row tap.
    /// </summary>
    private int _selectedItemIndex;

    [CanBeNull]
    private Activity CurrentActivity => _uiThreadMainActivityProvider.MainActivity;

    public SingleChoiceItemsDialog(
        string title,
        T[] items,
        T preselectedItem,
        Func<T, string> displayNameAccessor,
        IUIThreadDispatcher uiThreadDispatcher,
        IUIThreadMainActivityProvider uiThreadMainActivityProvider)
    {
        _title = title;
        _items = items;
        _preselectedItem = preselectedItem;
        _displayNameAccessor = displayNameAccessor;
        _uiThreadDispatcher = uiThreadDispatcher;
        _uiThreadMainActivityProvider = uiThreadMainActivityProvider;

        // Once the task completes, by any path, the subscription to activity changes is removed,
        // so a finished dialog no longer reacts to them.
        _taskCompletionSource.Task
            .ContinueWith(task => OnDialogTaskCompleted());

        _uiThreadMainActivityProvider.Changed += OnMainActivityChanged;
    }

    private void OnDialogTaskCompleted()
    {
        _uiThreadMainActivityProvider.Changed -= OnMainActivityChanged;
    }

    public Task<DialogResult<T>> ShowAsync()
    {
        _uiThreadDispatcher.ExecuteAsync(() =>
        {
            // The activity is stored so that OnMainActivityChanged can later tell whether the
            // dialog's host was replaced.
            _storedActivity = CurrentActivity;

            if (_storedActivity is null)
            {
                _taskCompletionSource.SetResult(DialogResult.Fail<T>());
                _logger.Info(CurrentActivityIsNullMessagePattern);

                return;
            }

            ArrayAdapter<string> arrayAdapter = CreateArrayAdapter(_items, _displayNameAccessor);

            // For example, items [A, B, C] with B preselected give index 1, which becomes the
            // checked row and the first _selectedItemIndex. A preselected item missing from the
            // array gives -1 and throws.
            int selectedItemIndex = _items.IndexOf(_preselectedItem);

            if (selectedItemIndex == -1)
            {
                throw new InvalidOperationException($"Preselected item '{_preselectedItem}' was not found in collection");
            }

            _selectedItemIndex = selectedItemIndex;

            EventHandler<DialogClickEventArgs> positiveButtonClickedEventHandler = OnPositiveButtonClicked;
            EventHandler<DialogClickEventArgs> negativeButtonClickedEventHandler = OnNegativeButtonClicked;
            EventHandler<DialogClickEventArgs> itemSelectedEventHandler = OnItemSelected;

            // Pressing back or touching outside completes the task through the cancel listener
            // with the same result as Cancel: failure carrying the preselected item.
            _alertDialog = new AlertDialog
                .Builder(_storedActivity)
                .SetTitle(_title)
                .SetSingleChoiceItems(arrayAdapter, selectedItemIndex, itemSelectedEventHandler)
                .SetPositiveButton(MobileStrings.OK, positiveButtonClickedEventHandler)
                .SetNegativeButton(MobileStrings.Cancel, negativeButtonClickedEventHandler)
                .SetOnCancelListener(new DialogInterfaceOnCancelListener<DialogResult<T>>(_taskCompletionSource, new DialogResult<T>(false, _preselectedItem)))
                .Show();
        }, DispatcherPriority.Middle, PublicCancellationToken.None);

        return _taskCompletionSource.Task;
    }

    private void OnItemSelected(object s, DialogClickEventArgs e)
    {
        // Which is the tapped row's position. It matches the index in _items because the adapter
        // was filled in array order, so tapping the third row stores 2.
        _selectedItemIndex = e.Which;
    }

    private void OnMainActivityChanged()
    {
        // The same activity reference means the host has not changed for this dialog.
        if (ReferenceEquals(_storedActivity, CurrentActivity))
        {
            return;
        }

        DialogResult<T> dialogResult = new DialogResult<T>(false, _preselectedItem);

        // The result is set before the dialog is dismissed, so callers see failure with the
        // preselected item when the host activity changes.
        if (!_taskCompletionSource.Task.IsCompleted)
        {
            _taskCompletionSource.TrySetResult(dialogResult);
        }

        _alertDialog?.Dismiss();
    }

    private void OnNegativeButtonClicked(object s, DialogClickEventArgs e)
    {
        DialogResult<T> dialogResult = new DialogResult<T>(false, _preselectedItem);
        _taskCompletionSource.TrySetResult(dialogResult);
    }

    private void OnPositiveButtonClicked(object s, DialogClickEventArgs e)
    {
        // For example, with items [A, B, C] and the third row tapped last, OK returns success with
        // C. With no tap at all, OK returns success with the preselected item.
        T value = _items[_selectedItemIndex];
        DialogResult<T> dialogResult = new DialogResult<T>(true, value);
        _taskCompletionSource.TrySetResult(dialogResult);
    }

    private ArrayAdapter<string> CreateArrayAdapter(IEnumerable<T> items, Func<T, string> displayNameAccessor)
    {
        // Uses the platform single-choice row layout. The adapter takes CurrentActivity within the
        // same UI callback that stored _storedActivity.
        ArrayAdapter<string> arrayAdapter = new ArrayAdapter<string>(CurrentActivity, Android.Resource.Layout.SelectDialogSingleChoice);

        foreach (T item in items)
        {
            string displayName = displayNameAccessor(item);
            arrayAdapter.Add(displayName);
        }

        return arrayAdapter;
    }
}
