/*
 * Async dialogs for three profile outcomes: validated, rejected and submitted.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.Kyc.Dialogs
{
    public interface IKycDialogService
    {
        Task ShowProfileValidatedDialogAsync();

        Task ShowProfileRejectedDialogAsync();

        Task ShowProfileSubmittedDialogAsync();
    }
}
