/*
 * Auto-creates the default demo account. The base class gathers parameters and waits for
 * readiness. CreateAccount then asks the demo controller for an account, using the deposit,
 * leverage and allowed account types from the demo GUI settings and the currency from the geo-IP
 * parameters. The controller's outcome completes the promise through the base class, and a new
 * instance is made per dependency.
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
    [Export(InstanceKind.PerDependency, typeof(ICreateDefaultLinkedDemoAccountPromise))]
    public class CreateDefaultLinkedDemoAccountPromise : CreateAccountPromiseBase<
            CreateDemoAccountSettingsSection>,
        ICreateDefaultLinkedDemoAccountPromise
    {
        private readonly ICreateDemoTraderAccountController _createDemoTraderAccountController;

        [Obsolete("Use async await instead")]
        public CreateDefaultLinkedDemoAccountPromise(CancellationToken cancellationToken, 
            ICreateDemoTraderAccountController createDemoTraderAccountController, 
            ICIdMainConnectionStatusProvider cIdConnectionManager, 
            IGuiSettings<CreateDemoAccountSettingsSection> guiSettings, 
            ICreateDefaultLinkedAccountParamsProvider defaultLinkedAccountParamsProvider) 
            : base(EnvironmentType.Demo, cancellationToken, createDemoTraderAccountController, guiSettings, cIdConnectionManager, defaultLinkedAccountParamsProvider)
        {
            // Must be assigned before GetParametersAndExecute, which can reach CreateAccount
            // immediately if everything is already ready.
            _createDemoTraderAccountController = createDemoTraderAccountController;

            GetParametersAndExecute();
        }
        
        protected override void CreateAccount(CreateDefaultLinkedAccountParams parameters, CreateDemoAccountSettingsSection guiSettingsSection)
        {
            // The IsLimitedRisk parameter is not used for demo accounts.
            _createDemoTraderAccountController.Create(guiSettingsSection.DefaultDeposit, parameters.Currency, guiSettingsSection.DefaultLeverage, 
                GetAccountArrangementType(guiSettingsSection.AllowedAccountTypes), false, 
                AccountCreationReason.Auto);
        }
    }
}
