/*
 * Live deposit screen model. It creates a deposit URL value source for the given amount and
 * exposes it through a thread-safe view model. It also forwards every change from the KYC profile
 * status provider as ProfileStatusProviderChanged. It is not exported to the container;
 * DepositLiveViewModelFactory constructs it. Dispose removes the status subscription and disposes
 * the URL view model.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public class DepositLiveViewModel : TabOrScreenViewModel, IDepositLiveViewModel
    {
        private readonly IKycProfileStatusProvider _kycProfileStatusProvider;

        public string AnalyticScreenId => "EmbeddedDeposit";
        public string Title { get; } = MobileStrings.DepositAsVerb;

        /// <inheritdoc />
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        /// <summary>
        /// The amount may be null and is passed unchanged to the URL source factory.
        /// </summary>
        public DepositLiveViewModel(decimal? amount,
                                    IFactory<decimal?, IDepositsInitialUrlValueSource> depositsInitialUrlValueSourceFactory,
                                    IKycProfileStatusProvider kycProfileStatusProvider)
        {
            // Each view model creates its own URL value source from the amount.
            IDepositsInitialUrlValueSource depositsInitialUrlValueSource = depositsInitialUrlValueSourceFactory.Create(amount);
            FundsManagementUrlViewModel = depositsInitialUrlValueSource.ToThreadSafeViewModel();
            _kycProfileStatusProvider = kycProfileStatusProvider;
            _kycProfileStatusProvider.Changed += OnKycProfileStatusProviderChanged;
        }

        /// <inheritdoc />
        public string TabInfoMessage => null;

        public IThreadSafeValueSourceViewModel<string> FundsManagementUrlViewModel { get; }

        public event Action ProfileStatusProviderChanged;

        private void OnKycProfileStatusProviderChanged()
        {
            // The provider's Changed event carries no data, so the forwarded event carries none
            // either.
            ProfileStatusProviderChanged.Raise();
        }

        public void Dispose()
        {
            // The subscription is removed before the URL view model is disposed.
            _kycProfileStatusProvider.Changed -= OnKycProfileStatusProviderChanged;
            FundsManagementUrlViewModel.Dispose();
        }
    }
}
