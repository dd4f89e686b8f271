/*
 * Carries the email to prefill when the reset-password page opens.
 */
namespace Mobile.ViewModels.CId.Elronex
{
    public class ElronexResetPasswordViewModelParameter
    {
        public string Email { get; set; }
    }
}
