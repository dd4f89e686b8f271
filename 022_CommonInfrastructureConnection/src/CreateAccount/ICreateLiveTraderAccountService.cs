namespace Common.Infrastructure.Connection.CreateAccount
{
    /// <summary>
    /// Creates live trader accounts.
    /// </summary>
    public interface ICreateLiveTraderAccountService : ICreateTraderAccountService
    {
    }
}
