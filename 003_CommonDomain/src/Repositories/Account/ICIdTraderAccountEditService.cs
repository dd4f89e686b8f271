/*
 * Edits linked CId trader accounts through asynchronous requests; each returns a RequestResult of
 * the matching protobuf response and takes an IPublicCancellationToken.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Tasks;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Repositories.Account
{
    public interface ICIdTraderAccountEditService : IReadyStatusProvider
    {
        /// <summary>
        /// Sends the new display name for the given account.
        /// </summary>
        Task<RequestResult<ProtoCIDSetPellaroTraderAccountNameRes>> UpdateAccountNameAsync(
            ICIdTraderAccount cIdTraderAccount,
            string accountName,
            IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Passes no desired hidden value, only the account and the token.
        /// </summary>
        Task<RequestResult<ProtoCIDHidePellaroTraderAccountRes>> ToggleIsHiddenAsync(
            ICIdTraderAccount cIdTraderAccount,
            IPublicCancellationToken cancellationToken);
    }
}
