namespace Common.Infrastructure.Connection.CreateAccount
{
    /// <summary>
    /// Creates demo trader accounts.
    /// </summary>
    public interface ICreateDemoTraderAccountService : ICreateTraderAccountService
    {
    }
}
