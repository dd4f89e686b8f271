/*
 * Values start at 1, so the default value zero matches no member.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
    public enum OpenPaymentFailDialogResult
    {
        Deposit = 1,
        TryAgain,
        OpenChat
    }
}
