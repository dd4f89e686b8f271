/*
 * Answers whether automatic trading account creation is currently available.
 */
namespace Common.Infrastructure.Connection.CreateAccount
{
    public interface IAutoCreateTradingAccountAvailableService
    {
        bool IsAvailable();
    }
}
