/*
 * Starts creating a live trader account. Create first asks the access-rights provider which rights
 * to grant. It then combines those rights with the currency, leverage, arrangement, swap-free and
 * limited-risk flags and the default group id from the live settings section into
 * CreateLiveAccountParameters, and hands them to the base controller's CreateAccount. The
 * settings, the access-rights provider and the live service are all passed to the base as
 * ready-status providers.
 */
using Common.Domain.Account;
using Common.Domain.Account.Params;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.GuiSettings;
using Common.Domain.ProfileManagement;
using Common.Domain.Traders;
using Core.Container.Attributes;
using Core.Framework.Extension.Guid;
using Core.GuiSettings.Model.AccountCreation;

namespace Common.Infrastructure.Connection.CreateAccount
{
    [Export(InstanceKind.Single, typeof(ICreateLiveTraderAccountController))]
    public class CreateLiveTraderAccountController : CreateTraderAccountController, ICreateLiveTraderAccountController
    {
        private readonly IGuiSettings<CreateLiveAccountSettingsSection> _createLiveAccountSettings;
        private readonly ILiveAccountTraderAccessRightsProvider _liveAccountTraderAccessRightsProvider;

        /// <summary>
        /// Unlike the demo controller, no deposit is accepted; the live request factory never sets
        /// DepositAmount.
        /// </summary>
        public CreateLiveTraderAccountController
        (
            ICreateLiveTraderAccountService createLiveTraderAccountService,
            ICIdAuthTokenStorage cIdAuthTokenStorage,
            ICreateLiveAccountLoggerStrategy loggerStrategy,
            IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
            ILiveAccountTraderAccessRightsProvider liveAccountTraderAccessRightsProvider,
            ICIdTraderAccountToTraderCredentialsTranslator credentialsTranslator
        )
        : base
        (
            createLiveTraderAccountService,
            cIdAuthTokenStorage,
            loggerStrategy,
            new IReadyStatusProvider[]
            {
                createLiveAccountSettings,
                liveAccountTraderAccessRightsProvider,
                createLiveTraderAccountService,
            },
            credentialsTranslator
        )
        {
            _createLiveAccountSettings = createLiveAccountSettings;
            _liveAccountTraderAccessRightsProvider = liveAccountTraderAccessRightsProvider;
        }

        public void Create(string currency,
                           decimal leverage,
                           AccountArrangementType accountArrangementType,
                           bool isSwapFree,
                           bool isLimitedRisk,
                           AccountCreationReason reason)
        {
            // TraderAccessRights throws InvalidOperationException while the provider is not ready.
            // That exception leaves Create before CreateAccount runs, so Started is not raised and
            // nothing is sent.
            var accessRights = _liveAccountTraderAccessRightsProvider.TraderAccessRights;

            // The group id comes from the live settings section at call time. The access rights
            // travel inside the parameters, and the live factory converts them into the request.
            var createAccountParameters
                = new CreateLiveAccountParameters(currency, leverage, accountArrangementType, isSwapFree,
                                                  _createLiveAccountSettings.Section.DefaultGroupId,
                                                  isLimitedRisk, accessRights);

            CreateAccount(createAccountParameters, reason);
        }
    }
}
