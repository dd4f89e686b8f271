/*
 * Fetches the initial balance from the server through IServerCommunicator and exposes it as
 * StartingBalance, converted to money. A fetch is tried at construction and again on every
 * ready-status change of the communicator, but only while IsReady is true. IsReady is set false
 * when a request goes out and set true again only after a successful response, so readiness here
 * includes a loaded balance. Dispose detaches the ready handler before disposing the base.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises.Requests;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Statistic
{
    [Export(InstanceKind.Single, typeof(IStartingBalanceProvider))]
    public class StartingBalanceProvider : ReadyStatusWrapper, IStartingBalanceProvider
    {
        private readonly IServerCommunicator _serverCommunicator;

        public StartingBalanceProvider(IServerCommunicator serverCommunicator) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _serverCommunicator.IsReadyChanged += ServerCommunicatorOnIsReadyChanged;
            // Covers a communicator that is already ready at construction, since no IsReadyChanged
            // event would then start the fetch.
            GetStartingBalanceIfReady();
        }

        public decimal StartingBalance { get; private set; }

        private void GetStartingBalanceIfReady()
        {
            if (IsReady)
                GetStartingBalance();
        }

        private void ServerCommunicatorOnIsReadyChanged()
        {
            GetStartingBalanceIfReady();
        }

        private void GetStartingBalance()
        {
            IsReady = false;
            var request = new ProtoGetInitialBalanceReq();
            _serverCommunicator.SendRequest(request)
                .OnComplete(ServerRequestOnComplete);
        }

        private void ServerRequestOnComplete(OperationResultArgs args)
        {
            // On failure the balance falls back to zero and IsReady is not set back to true here.
            if (!args.Succeed)
            {
                StartingBalance = decimal.Zero;
                return;
            }

            var protoResponse = (ProtoGetInitialBalanceRes)args.Response;
            StartingBalance = GetStartingBalanceConvertedToMoney(protoResponse);
            IsReady = true;
        }

        private static decimal GetStartingBalanceConvertedToMoney(ProtoGetInitialBalanceRes protoGetInitialBalanceRes)
        {
            // The response object and its Balance field both go to ToMoneyWithPrecision to produce
            // the decimal amount.
            return protoGetInitialBalanceRes.ToMoneyWithPrecision(protoGetInitialBalanceRes.Balance);
        }

        public override void Dispose()
        {
            _serverCommunicator.IsReadyChanged -= ServerCommunicatorOnIsReadyChanged;
            base.Dispose();
        }
    }
}
