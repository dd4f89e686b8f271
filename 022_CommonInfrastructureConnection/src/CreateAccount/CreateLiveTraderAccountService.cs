/*
 * Binds the live account request factory, the main CId connection manager and the trader account
 * translator to the shared CreateTraderAccountService. It adds no behaviour of its own: the base
 * class builds the request from CreateLiveAccountParameters, sends it and translates the reply.
 */
using Common.Domain.CId.Authentication;
using Common.Infrastructure.Connection.CreateAccount.Factories;
using Common.Domain.CId.Account;
using Common.Infrastructure.Connection.Translators;
using Core.Container.Attributes;

namespace Common.Infrastructure.Connection.CreateAccount
{
    [Export(InstanceKind.Single, typeof(ICreateLiveTraderAccountService))]
    public class CreateLiveTraderAccountService : CreateTraderAccountService, ICreateLiveTraderAccountService
    {
        public
            CreateLiveTraderAccountService(IProtoCreateLiveTraderAccountReqFactory
                                               protoCreateTraderTraderAccountReqFactory,
                                           ICIdMainConnectionManager cIdMainConnectionManager,
                                           ICIdTraderAccountTranslator traderAccountTranslator) : base(
            protoCreateTraderTraderAccountReqFactory,
            cIdMainConnectionManager,
            traderAccountTranslator)
        {
        }
    }
}
