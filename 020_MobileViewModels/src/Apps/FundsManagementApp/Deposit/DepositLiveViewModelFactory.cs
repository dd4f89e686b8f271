/*
 * Single shared factory that keeps the URL source factory and the KYC status provider. It passes
 * both, with the caller's amount, into each new DepositLiveViewModel, so every created view model
 * subscribes to the same status provider.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Kyc.Dialogs;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    [Export(InstanceKind.Single, "FundsManagement", typeof(IDepositLiveViewModelFactory))]
    public class DepositLiveViewModelFactory : IDepositLiveViewModelFactory
    {
        private readonly IFactory<decimal?, IDepositsInitialUrlValueSource> _depositsInitialUrlValueSourceFactory;
        private readonly IKycProfileStatusProvider _kycProfileStatusProvider;

        public DepositLiveViewModelFactory(IFactory<decimal?, IDepositsInitialUrlValueSource> depositsInitialUrlValueSourceFactory,
                                           IKycProfileStatusProvider kycProfileStatusProvider)
        {
            _depositsInitialUrlValueSourceFactory = depositsInitialUrlValueSourceFactory;
            _kycProfileStatusProvider = kycProfileStatusProvider;
        }

        public IDepositLiveViewModel Create(decimal? amount)
        {
            // Each call returns a new instance, and the caller disposes it.
            return new DepositLiveViewModel(amount, _depositsInitialUrlValueSourceFactory, _kycProfileStatusProvider);
        }
    }
}
