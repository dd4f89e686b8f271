using Common.Domain.Partner;
using Common.Domain.Promises;
namespace Common.Infrastructure.Server.Connection.Actions
{
    /// <summary>
    /// Asks the server for the trader's partner status.
    /// </summary>
    public interface IPartnerRequestPromise : IExecutablePromise<PartnerResponse>
    {
    }
}
