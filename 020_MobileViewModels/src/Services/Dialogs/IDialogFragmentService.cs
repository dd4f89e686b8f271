/*
 * Shows confirmation fragments and the chart tutorial prompt asynchronously; every string and the
 * cancellation token must be non-null, and the results are the pressed button or the tutorial
 * choice.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IDialogFragmentService
    {
        Task<DialogButton> ShowConfirmationFragmentAsync(
            [NotNull] string title,
            [NotNull] string content,
            [NotNull] string okButton,
            [NotNull] string cancelButton,
            [NotNull] IPublicCancellationToken publicCancellationToken);
        
        /// <summary>
        /// Takes the same arguments as the method above but shows the fragment as a modal.
        /// </summary>
        Task<DialogButton> ShowModalConfirmationFragmentAsync(
            [NotNull] string title,
            [NotNull] string content,
            [NotNull] string okButton,
            [NotNull] string cancelButton,
            [NotNull] IPublicCancellationToken publicCancellationToken);

        Task<ChartTutorialConfirmationResult> ShowChartTutorialConfirmation(
            [NotNull] IPublicCancellationToken publicCancellationToken);
    }
}
