/*
 * Supplies the message shown when an account cannot be created.
 */
namespace Common.ViewModels.Login
{
    public interface ICreateAccountMessages
    {
        string CanNotCreateAccount { get; }
    }
}
