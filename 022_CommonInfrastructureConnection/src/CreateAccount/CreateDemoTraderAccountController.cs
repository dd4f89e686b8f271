/*
 * Starts creating a demo trader account. Create packs the deposit, currency, leverage, arrangement
 * and swap-free flag into CreateDemoAccountParameters, together with the default group id from the
 * demo settings section. It then calls the base controller's CreateAccount, which raises Started,
 * sends the parameters through the demo service and later raises Succeeded or Failed. The
 * constructor hands the settings and the service to the base as its ready-status providers.
 */
using Common.Domain.Account;
using Common.Domain.Account.Params;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.GuiSettings;
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;

namespace Common.Infrastructure.Connection.CreateAccount
{
    [Export(InstanceKind.Single, typeof(ICreateDemoTraderAccountController))]
    public class CreateDemoTraderAccountController : CreateTraderAccountController, ICreateDemoTraderAccountController
    {
        private readonly IGuiSettings<CreateDemoAccountSettingsSection> _createDemoAccountSettings;

        /// <summary>
        /// The settings object is passed to the base as a ready-status provider and is also kept in
        /// a field, because Create reads the default group id from it on every call.
        /// </summary>
        public CreateDemoTraderAccountController
        (
            ICreateDemoTraderAccountService createDemoTraderAccountService,
            ICIdAuthTokenStorage cIdAuthTokenStorage,
            ICreateDemoAccountLoggerStrategy loggerStrategy,
            IGuiSettings<CreateDemoAccountSettingsSection> createDemoAccountSettings,
            ICIdTraderAccountToTraderCredentialsTranslator credentialsTranslator
        ) : base
        (
            createDemoTraderAccountService,
            cIdAuthTokenStorage,
            loggerStrategy,
            new IReadyStatusProvider[]
            {
                createDemoAccountSettings,
                createDemoTraderAccountService
            },
            credentialsTranslator
        )
        {
            _createDemoAccountSettings = createDemoAccountSettings;
        }

        public void Create(decimal deposit,
                           string currency,
                           decimal leverage,
                           AccountArrangementType accountArrangement,
                           bool isSwapFree,
                           AccountCreationReason reason)
        {
            // DefaultGroupId is read from the section each time Create runs, so a changed section
            // affects the next request rather than being fixed at construction.
            var createAccountParameters = new CreateDemoAccountParameters(currency, leverage, accountArrangement,
                                                                          isSwapFree,
                                                                          _createDemoAccountSettings.Section.DefaultGroupId,
                                                                          deposit);
            // Returns before the server replies; the outcome reaches callers only through the base
            // class events.
            CreateAccount(createAccountParameters, reason);
        }
    }
}
