namespace dorlaTor.API.Internals
{
    /// <summary>
    /// Hands the account to an indicator when it first asks for it.
    /// </summary>
    public interface IAccountProvider
    {
        IAccount GetAccount();
    }
}
