namespace Common.Infrastructure.Connection.CreateAccount.Factories
{
    /// <summary>
    /// Builds the create-account request of a live account.
    /// </summary>
    public interface IProtoCreateLiveTraderAccountReqFactory : IProtoCreateTraderAccountReqFactory
    {
    }
}
