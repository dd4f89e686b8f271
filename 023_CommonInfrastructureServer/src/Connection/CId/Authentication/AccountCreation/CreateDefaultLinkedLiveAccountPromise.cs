/*
 * Auto-creates the default live account. The base class gathers geo-IP parameters and waits for
 * readiness. CreateAccount then asks the live controller for an account with the detected
 * currency, the leverage and allowed account types from the live GUI settings, and the
 * limited-risk flag. Unlike the demo variant, no deposit is passed.
 */
using System;
using System.Threading;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.GuiSettings;
using Core.Container;
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
	[Export(InstanceKind.PerDependency, typeof(ICreateDefaultLinkedLiveAccountPromise))]
	public class CreateDefaultLinkedLiveAccountPromise : CreateAccountPromiseBase<CreateLiveAccountSettingsSection>, 
		ICreateDefaultLinkedLiveAccountPromise
    {
        private readonly ICreateLiveTraderAccountController _createLiveTraderAccountController;

        [Obsolete("Use async await instead")]
        public CreateDefaultLinkedLiveAccountPromise(CancellationToken cancellationToken, 
            ICreateLiveTraderAccountController createLiveTraderAccountController,
            ICIdMainConnectionStatusProvider cIdConnectionManager, IGuiSettings<CreateLiveAccountSettingsSection> guiSettings, 
            ICreateDefaultLinkedAccountParamsProvider defaultLinkedAccountParamsProvider) : 
            base(EnvironmentType.Live, cancellationToken, createLiveTraderAccountController, guiSettings, cIdConnectionManager, defaultLinkedAccountParamsProvider)
        {
            // Must be assigned before GetParametersAndExecute, which can reach CreateAccount
            // immediately if everything is already ready.
            _createLiveTraderAccountController = createLiveTraderAccountController;

            GetParametersAndExecute();
        }
        
        protected override void CreateAccount(CreateDefaultLinkedAccountParams parameters, CreateLiveAccountSettingsSection guiSettingsSection)
        {
            // IsLimitedRisk comes from GeoIpLiveAccountParametersFactory and is true only when the
            // detected country code is FR.
            _createLiveTraderAccountController.Create(parameters.Currency, guiSettingsSection.DefaultLeverage, 
                GetAccountArrangementType(guiSettingsSection.AllowedAccountTypes), false, parameters.IsLimitedRisk, 
                AccountCreationReason.Auto);
        }
    }
}
