/*
 * Edits a trader account on the server by building a protobuf request from the account's id and
 * sending it through the main connection manager, which returns the response as a task. Readiness
 * comes from the connection manager, which is passed to the ReadyStatusWrapper base.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection.Tasks;
using Common.Domain.Repositories.Account;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId
{
    [Export(InstanceKind.Single, typeof(ICIdTraderAccountEditService))]
    public class CIdTraderAccountEditService : ReadyStatusWrapper, ICIdTraderAccountEditService
    {
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;

        public CIdTraderAccountEditService(ICIdMainConnectionManager cIdMainConnectionManager) : base(cIdMainConnectionManager)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
        }

        /// <summary>
        /// Sends the new name unchanged. The result is whatever RequestResult the connection
        /// manager produces for the matching response type.
        /// </summary>
        public Task<RequestResult<ProtoCIDSetPellaroTraderAccountNameRes>> UpdateAccountNameAsync(
            ICIdTraderAccount cIdTraderAccount,
            string accountName,
            IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoCIDSetPellaroTraderAccountNameReq
            {
                PellaroTraderAccountId = cIdTraderAccount.PellaroTraderAccountId,
                AccountName = accountName
            };

            return _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDSetPellaroTraderAccountNameRes>(request, cancellationToken);
        }

        /// <summary>
        /// The requested value is the opposite of the account's IsHidden as this object currently
        /// holds it. For example, an account with IsHidden false is sent IsHidden true. The local
        /// account is not changed here.
        /// </summary>
        public Task<RequestResult<ProtoCIDHidePellaroTraderAccountRes>> ToggleIsHiddenAsync(
            ICIdTraderAccount cIdTraderAccount,
            IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoCIDHidePellaroTraderAccountReq
            {
                PellaroTraderAccountId = cIdTraderAccount.PellaroTraderAccountId,
                IsHidden = !cIdTraderAccount.IsHidden
            };

            return _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDHidePellaroTraderAccountRes>(request, cancellationToken);
        }
    }
}
