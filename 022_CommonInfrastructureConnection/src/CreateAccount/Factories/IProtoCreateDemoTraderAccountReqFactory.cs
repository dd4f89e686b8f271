namespace Common.Infrastructure.Connection.CreateAccount.Factories
{
    /// <summary>
    /// Builds the create-account request of a demo account.
    /// </summary>
    public interface IProtoCreateDemoTraderAccountReqFactory : IProtoCreateTraderAccountReqFactory
    {
    }
}
