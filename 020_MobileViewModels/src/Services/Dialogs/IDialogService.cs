/*
 * Central dialog API covering message boxes, confirmations, single choice, text input, generic
 * button dialogs, action lists, checkbox lists and the chart tutorial prompt, all returning tasks.
 * Most results come wrapped in a DialogResult of the chosen value, while the message box returns a
 * plain Task and the checkbox dialog a plain bool.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IDialogService
    {
        Task ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken);

        [UsedImplicitly]
        Task<DialogResult<bool>> ShowModalConfirmationAsync(
            [NotNull] string title,
            [NotNull] string content,
            [NotNull] string okButton,
            [NotNull] string cancelButton,
            [NotNull] IPublicCancellationToken cancellationToken);
        
        Task<DialogResult<bool>> ShowConfirmationAsync(
            [NotNull] string title,
            [NotNull] string content,
            [NotNull] string okButton,
            [NotNull] string cancelButton,
            [NotNull] IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Item labels come from displayNameAccessor; preselectedItem may be null, but the title,
        /// items and accessor may not.
        /// </summary>
        [UsedImplicitly]
        Task<DialogResult<T>> ShowSingleChoiceItemsDialogAsync<T>(
            [NotNull] string title,
            [NotNull] T[] items,
            [CanBeNull] T preselectedItem,
            [NotNull] Func<T, string> displayNameAccessor);

        [UsedImplicitly]
        Task<DialogResult<string>> ShowTextInputDialogAsync(InputDialogOptions options);

        /// <summary>
        /// Both button titles default to null, so a caller can pass only a title and content.
        /// </summary>
        [UsedImplicitly]
        [ItemCanBeNull]
        Task<DialogResult<DialogButton>> ShowDialogAsync(string title, string content, [CanBeNull] string positiveButtonTitle = null, [CanBeNull] string negativeButtonTitle = null);
        
        [UsedImplicitly]
        [ItemCanBeNull]
        Task<DialogResult<bool>> ShowActionsDialog<T>(string title, T[] items) where T : ICommandViewModel;

        [ItemCanBeNull]
        Task<bool> ShowCheckBoxesDialogAsync<T>(string title, T[] items) where T : ICheckBoxItemViewModel;

        Task<DialogResult<ChartTutorialConfirmationResult>> ShowChartTutorialConfirmation(IPublicCancellationToken publicCancellationToken);
    }
}
