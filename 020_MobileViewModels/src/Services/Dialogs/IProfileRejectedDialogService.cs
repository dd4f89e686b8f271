/*
 * Shows the dialog saying the account cannot be activated; it can be awaited and cancelled.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IProfileRejectedDialogService
    {
        Task ShowWeAreNotAllowedToActivateYourAccountDialog(IPublicCancellationToken publicCancellationToken);
    }
}
