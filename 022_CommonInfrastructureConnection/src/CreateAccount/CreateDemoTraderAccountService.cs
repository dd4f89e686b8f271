/*
 * Binds the demo account request factory, the main CId connection manager and the trader account
 * translator to the shared CreateTraderAccountService. It adds no behaviour of its own: building
 * the request, sending it and translating the reply all happen in the base class.
 */
using Common.Domain.CId.Authentication;
using Common.Infrastructure.Connection.CreateAccount.Factories;
using Common.Domain.CId.Account;
using Common.Infrastructure.Connection.Translators;
using Core.Container.Attributes;

namespace Common.Infrastructure.Connection.CreateAccount
{
    [Export(InstanceKind.Single, typeof(ICreateDemoTraderAccountService))]
    public class CreateDemoTraderAccountService : CreateTraderAccountService, ICreateDemoTraderAccountService
    {
        public CreateDemoTraderAccountService
        (
            IProtoCreateDemoTraderAccountReqFactory protoCreateTraderTraderAccountReqFactory,
            ICIdMainConnectionManager cIdMainConnectionManager,
            ICIdTraderAccountTranslator traderAccountTranslator
        ) : base
        (
            protoCreateTraderTraderAccountReqFactory,
            cIdMainConnectionManager,
            traderAccountTranslator
        )
        {
        }
    }
}
