/*
 * Builds the proto create-trader-account request for a demo account. The broker name and plant id
 * come from server parameters. The deposit, leverage and arrangement type are converted to their
 * proto forms, currency and swap-free are copied, and IsLive is false.
 */
using Common.Domain.Account;
using Common.Domain.Account.Params;
using Common.Domain.Parameters;
using Common.Infrastructure.Connection.Extensions;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Container.Attributes;
using JetBrains.Annotations;

namespace Common.Infrastructure.Connection.CreateAccount.Factories
{
    [Export(InstanceKind.Single, typeof(IProtoCreateDemoTraderAccountReqFactory))]
    public sealed class ProtoCreateDemoTraderAccountReqFactory : IProtoCreateDemoTraderAccountReqFactory
    {
        private readonly IServerParametersService _serverParametersService;

        public ProtoCreateDemoTraderAccountReqFactory(IServerParametersService serverParametersService)
        {
            _serverParametersService = serverParametersService;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "FieldCanBeMadeReadOnly.Global")]
        public ProtoCIDCreateTraderAccountReq Create(CreateAccountParameters accountParameters)
        {
            // The parameters must be CreateDemoAccountParameters, as the demo controller passes;
            // any other type throws InvalidCastException.
            var createDemoTraderAccountData = ((CreateDemoAccountParameters) accountParameters);

            // The decimal deposit is converted to double. The leverage goes through ToProtoMoney
            // and is narrowed to int in a checked context, so a result too large for int throws
            // OverflowException instead of wrapping.
            var request = new ProtoCIDCreateTraderAccountReq
            {
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                PlantId = _serverParametersService.PlantId,
                DepositAmount = (double) createDemoTraderAccountData.Deposit,
                Currency = createDemoTraderAccountData.Currency,
                LeverageInCents = checked((int) createDemoTraderAccountData.Leverage.ToProtoMoney()),
                AccountType = createDemoTraderAccountData.AccountArrangementType.ToProtoCH(),
                SwapFree = createDemoTraderAccountData.IsSwapFree,
                IsLive = false
            };

            // GroupId is assigned only when present; otherwise the field is left unassigned rather
            // than set to a default.
            if (createDemoTraderAccountData.GroupId.HasValue)
            {
                request.GroupId = createDemoTraderAccountData.GroupId.Value;
            }

            return request;
        }
    }
}
