/*
 * Reports whether referral data is pending and asynchronously sends a referral request over a CId
 * connection.
 */
using System.Threading.Tasks;
using Common.Domain.CId;

namespace Common.Infrastructure.Connection.Connections.CId
{
    public interface ICreateReferralService
    {
        bool HasPendingData { get; }
        Task SendRequest(ICIdConnection connection);
    }
}
