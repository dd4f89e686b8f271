/*
 * Exposes whether the current trading account is limited-risk as a bindable property. It refreshes
 * the value from ITradingAccountInfo.IsLimitedRisk each time that info raises Updated, and
 * unsubscribes on Dispose.
 */
using System;
using Common.Domain.Account;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Accounts
{
    [Export(InstanceKind.PerDependency, typeof(ILimitedRiskAwareViewModel))]
    public class LimitedRiskAwareViewModel : ViewModel, ILimitedRiskAwareViewModel, IDisposable
    {
        private readonly ICalculatedField<bool> _isCurrentAccountLimitedRisk;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public LimitedRiskAwareViewModel(ITradingAccountInfo tradingAccountInfo)
        {
            _tradingAccountInfo = tradingAccountInfo;
            // The calculated field is created before subscribing to Updated because the handler
            // refreshes it. That handler is the only place it is refreshed.
            _isCurrentAccountLimitedRisk = CalculatedFields.CreateCalculatedField(this, nameof(IsCurrentAccountLimitedRisk),
                () => _tradingAccountInfo.IsLimitedRisk);
            _tradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
        }

        public bool IsCurrentAccountLimitedRisk
        {
            get { return _isCurrentAccountLimitedRisk.Value; }
        }

        private void OnTradingAccountInfoUpdated()
        {
            _isCurrentAccountLimitedRisk.Refresh();
        }

        public void Dispose()
        {
            _tradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
        }
    }
}
