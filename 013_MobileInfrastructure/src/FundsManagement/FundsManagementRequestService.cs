/*
 * Sends funds requests to the trading server. A live withdrawal goes out as ProtoWithdrawReq,
 * while demo withdrawals and deposits go out as ProtoChangeBalanceByTraderReq. Each amount is
 * converted to proto money using the digit count of the current deposit asset. Each request is
 * sent with PublicCancellationToken.None, so a caller cannot cancel it once sent. The
 * ReadyStatusWrapper base is given the communicator and the deposit asset provider.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.FundsManagementApp;

namespace Mobile.Infrastructure.FundsManagement
{
    [Export(InstanceKind.Single, typeof(IFundsManagementRequestService))]
    public class FundsManagementRequestService : ReadyStatusWrapper, IFundsManagementRequestService
    {
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IServerCommunicator _serverCommunicator;

        public FundsManagementRequestService(IServerCommunicator serverCommunicator, IDepositAssetProvider depositAssetProvider)
            : base(serverCommunicator, depositAssetProvider)
        {
            _serverCommunicator = serverCommunicator;
            _depositAssetProvider = depositAssetProvider;
        }

        public async Task<RequestResult<ProtoWithdrawRes>> SendWithdrawalLiveAsync(decimal amount, string comment)
        {
            // This reads the deposit asset directly, so the asset must be available before any of
            // these methods is called.
            var digitsCount = _depositAssetProvider.DepositAsset.Info.Digits;
            var request = new ProtoWithdrawReq
            {
                Amount = amount.ToProtoMoneyWithPrecision(digitsCount),
                Comment = comment,
                NewWay = true
            };
            // The server response comes back wrapped in a RequestResult and is returned to the
            // caller as it is.
            return await _serverCommunicator.SendRequestAsTask<ProtoWithdrawRes>(request, PublicCancellationToken.None);
        }

        /// <summary>
        /// Demo withdrawal and demo deposit share one request type and differ only in Type
        /// (WithdrawnCash versus DepositedCash). The comment travels as ExternalNote.
        /// </summary>
        public async Task<RequestResult<ProtoChangeBalanceByTraderRes>> SendWithdrawalDemoAsync(decimal amount, string comment)
        {
            var digitsCount = _depositAssetProvider.DepositAsset.Info.Digits;
            var request = new ProtoChangeBalanceByTraderReq
            {
                Amount = amount.ToProtoMoneyWithPrecision(digitsCount),
                ExternalNote = comment,
                Type = ProtoChangeBalanceType.WithdrawnCash,
                NewWay = true
            };
            return await _serverCommunicator.SendRequestAsTask<ProtoChangeBalanceByTraderRes>(request, PublicCancellationToken.None);
        }

        /// <summary>
        /// The comment travels as ExternalNote here as well, and the precision comes from the same
        /// deposit asset digits.
        /// </summary>
        public async Task<RequestResult<ProtoChangeBalanceByTraderRes>> SendDepositDemoAsync(decimal amount, string comment)
        {
            var digitsCount = _depositAssetProvider.DepositAsset.Info.Digits;
            var request = new ProtoChangeBalanceByTraderReq
            {
                Amount = amount.ToProtoMoneyWithPrecision(digitsCount),
                ExternalNote = comment,
                Type = ProtoChangeBalanceType.DepositedCash,
                NewWay = true
            };
            return await _serverCommunicator.SendRequestAsTask<ProtoChangeBalanceByTraderRes>(request, PublicCancellationToken.None);
        }
    }
}
