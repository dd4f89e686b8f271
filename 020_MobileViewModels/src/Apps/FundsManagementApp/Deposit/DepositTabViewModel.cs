/*
 * Deposit tab that holds both a live and a demo deposit view model. The live one is built for the
 * given amount; the demo one is created without it and starts from its default amount. The demo
 * view model is registered as a validation child, so its errors propagate into this tab.
 * EnvironmentType is a calculated field read from the trading account and refreshed on each
 * account update. Dispose removes the update handler, then disposes both child view models and the
 * base.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Equality;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.WebView;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    [Export(InstanceKind.PerDependency, "FundsManagement", typeof(IDepositTabViewModel), typeof(DepositTabViewModel))]
    public class DepositTabViewModel: ViewModelWithPropagatedValidation, IDepositTabViewModel
    {
        private readonly ICalculatedField<EnvironmentType> _environmentTypeField;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        public DepositTabViewModel(decimal? amount, IDepositLiveViewModelFactory depositLiveViewModelFactory,
                                   IFactory<IDepositDemoViewModel> depositDemoViewModelFactory, ITradingAccountInfo tradingAccountInfo)
        {
            _tradingAccountInfo = tradingAccountInfo;
            DepositLiveViewModel = depositLiveViewModelFactory.Create(amount);
            DepositDemoViewModel = depositDemoViewModelFactory.Create();
            // Registers the demo form as a validation child, so its errors count toward this tab's
            // validation state.
            AddChildrenForValidation(DepositDemoViewModel);
            // The lambda captures the constructor parameter, which is the same object stored in
            // _tradingAccountInfo.
            _environmentTypeField = CalculatedFields.CreateCalculatedField(this, nameof(EnvironmentType), () => tradingAccountInfo.Type);

            _tradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
        }

        public EnvironmentType EnvironmentType => _environmentTypeField.Value;
        public string AnalyticScreenId => "DepositTabViewModel";
        public string Title => MobileStrings.DepositAsVerb;

        /// <inheritdoc />
        public string TabInfoMessage => null;

        public IDepositLiveViewModel DepositLiveViewModel { get; }
        public IDepositDemoViewModel DepositDemoViewModel { get; }

        private void OnTradingAccountInfoUpdated()
        {
            _environmentTypeField.Refresh();
        }

        public override void Dispose()
        {
            // The handler is removed before the children are disposed, so no late refresh runs
            // during teardown.
            _tradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
            DepositLiveViewModel.Dispose();
            DepositDemoViewModel.Dispose();
            base.Dispose();
        }
    }
}
