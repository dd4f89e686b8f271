/*
 * Starts a password reset for one email, awaited through the returned Task.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.CId
{
    public interface IForgotPasswordDialogService
    {
        Task ResetPasswordAsync(string email);
    }
}
