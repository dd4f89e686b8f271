namespace Common.Infrastructure.Connection.CreateAccount
{
    /// <summary>
    /// Logs the creation of live accounts.
    /// </summary>
    public interface ICreateLiveAccountLoggerStrategy : ICreateAccountLoggerStrategy
    {
    }
}
