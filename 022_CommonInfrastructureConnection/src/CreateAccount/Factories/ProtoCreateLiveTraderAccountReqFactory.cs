/*
 * Builds the proto create-trader-account request for a live account. Broker name and plant id come
 * from server parameters. Currency, leverage, arrangement and swap-free come from the common
 * parameters, and the limited-risk flag and access rights from CreateLiveAccountParameters. IsLive
 * is true and no deposit is set.
 */
using Common.Domain.Account.Params;
using Common.Domain.Parameters;
using Common.Infrastructure.Connection.Extensions;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Container.Attributes;

namespace Common.Infrastructure.Connection.CreateAccount.Factories
{
    [Export(InstanceKind.Single, typeof(IProtoCreateLiveTraderAccountReqFactory))]
    public sealed class ProtoCreateLiveTraderAccountReqFactory : IProtoCreateLiveTraderAccountReqFactory
    {
        private readonly IServerParametersService _serverParametersService;

        public ProtoCreateLiveTraderAccountReqFactory(IServerParametersService serverParametersService)
        {
            _serverParametersService = serverParametersService;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "FieldCanBeMadeReadOnly.Global")]
        public ProtoCIDCreateTraderAccountReq Create(CreateAccountParameters accountParameters)
        {
            // The cast requires CreateLiveAccountParameters and throws InvalidCastException for
            // any other type; only the live-specific fields are read through it.
            var createLiveTraderAccountData = (CreateLiveAccountParameters) accountParameters;
            // IsLimitedRisk is sent in the FrenchRisk field. An unmapped access-rights value or an
            // int overflow in the checked leverage cast throws before the request is returned.
            var protoRequest = new ProtoCIDCreateTraderAccountReq
            {
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                PlantId = _serverParametersService.PlantId,
                Currency = accountParameters.Currency,
                LeverageInCents = checked((int) accountParameters.Leverage.ToProtoMoney()),
                AccountType = accountParameters.AccountArrangementType.ToProtoCH(),
                SwapFree = accountParameters.IsSwapFree,
                FrenchRisk = createLiveTraderAccountData.IsLimitedRisk,
                AccessRights = createLiveTraderAccountData.AccessRights.ToProtoCHAccessRights(),
                IsLive = true,
            };

            // As in the demo factory, GroupId is assigned only when it has a value.
            if (createLiveTraderAccountData.GroupId.HasValue)
            {
                protoRequest.GroupId = createLiveTraderAccountData.GroupId.Value;
            }

            return protoRequest;
        }
    }
}
