namespace Common.Infrastructure.Connection.CreateAccount
{
    /// <summary>
    /// Logs the creation of demo accounts.
    /// </summary>
    public interface ICreateDemoAccountLoggerStrategy : ICreateAccountLoggerStrategy
    {
    }
}
