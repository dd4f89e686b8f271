/*
 * Builds the protobuf CId create-trader-account request from domain CreateAccountParameters.
 */
using Common.Domain.Account.Params;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Connection.CreateAccount.Factories
{
    public interface IProtoCreateTraderAccountReqFactory
    {
        ProtoCIDCreateTraderAccountReq Create(CreateAccountParameters accountParameters);
    }
}
