/*
 * Logs a successful account creation for the given numeric login.
 */
namespace Common.Infrastructure.Connection.CreateAccount
{
    public interface ICreateAccountLoggerStrategy
    {
        void LogAccountCreatedSuccessfully(long login);
    }
}
