/*
 * Withdrawal tab that creates and holds both a demo withdrawal form and a live withdrawal view,
 * and exposes the current account's environment type next to them. Only the demo form is
 * registered as a validation child, so its errors propagate to the tab. The environment type is a
 * calculated field refreshed when the trading account info updates. Dispose unhooks that handler
 * and disposes both children it created.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    [Export(InstanceKind.PerDependency, "FundsManagement", typeof(IWithdrawalTabViewModel))]
    public class WithdrawalTabViewModel : ViewModelWithPropagatedValidation, IWithdrawalTabViewModel
    {
        private readonly ICalculatedField<EnvironmentType> _environmentTypeField;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public string AnalyticScreenId
        {
            get { return "WithdrawalTabViewModel"; }
        }

        public string Title
        {
            get { return MobileStrings.WithdrawalAsVerb; }
        }

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        /// <summary>
        /// Never assigned, so it stays null.
        /// </summary>
        public string TabInfoMessage { get; }
        public IWithdrawalLiveViewModel WithdrawalLiveViewModel { get; }
        public IWithdrawalDemoViewModel WithdrawalDemoViewModel { get; }

        public WithdrawalTabViewModel(IFactory<IWithdrawalDemoViewModel> withdrawalDemoViewModelFactory,
            IFactory<IWithdrawalLiveViewModel> withdrawalLiveViewModelFactory,
            ITradingAccountInfo tradingAccountInfo)
        {
            _tradingAccountInfo = tradingAccountInfo;
            // Both children come from per-dependency factories, so each tab owns fresh instances
            // and disposes them itself.
            WithdrawalDemoViewModel = withdrawalDemoViewModelFactory.Create();
            WithdrawalLiveViewModel = withdrawalLiveViewModelFactory.Create();

            // The live view has no validation, so only the demo form's errors feed this tab's
            // error state.
            AddChildrenForValidation(WithdrawalDemoViewModel);

            // The string passed to nameof must match the EnvironmentType property so refreshes
            // notify the correct binding.
            _environmentTypeField = CalculatedFields.CreateCalculatedField(this, nameof(EnvironmentType), () => tradingAccountInfo.Type);

            _tradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
        }

        public EnvironmentType EnvironmentType
        {
            get { return _environmentTypeField.Value; }
        }

        private void OnTradingAccountInfoUpdated()
        {
            _environmentTypeField.Refresh();
        }

        /// <summary>
        /// Unhooks the account handler first, then disposes both factory-created children and
        /// finally the base.
        /// </summary>
        public override void Dispose()
        {
            _tradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
            WithdrawalLiveViewModel.Dispose();
            WithdrawalDemoViewModel.Dispose();
            base.Dispose();
        }
    }
}
