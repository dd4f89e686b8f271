/*
 * Live withdrawal tab that exposes a thread-safe view model over a withdrawal start URL and
 * forwards changes in the KYC profile status as its own event. Each instance gets its own URL
 * source from a factory. Title and analytic id are fixed, the toolbar list starts empty and is
 * never filled here, and TabInfoMessage is never assigned.
 */
using System;
using System.Collections.Generic;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    [Export(InstanceKind.PerDependency, typeof(IWithdrawalLiveViewModel))]
    public class WithdrawalLiveViewModel : TabOrScreenViewModel, IWithdrawalLiveViewModel
    {
        private readonly IKycProfileStatusProvider _kycProfileStatusProvider;

        public string AnalyticScreenId { get; } = "EmbeddedWithdrawal";
        public string Title { get; } = MobileStrings.WithdrawalAsVerb;
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        public WithdrawalLiveViewModel(IFactory<IWithdrawalInitialUrlValueSource> withdrawalInitialUrlValueSourceFactory, IKycProfileStatusProvider kycProfileStatusProvider)
        {
            // The source comes from a factory, so each tab instance gets its own source rather
            // than a shared one.
            var fundsManagementUrlValueSource = withdrawalInitialUrlValueSourceFactory.Create();
            FundsManagementUrlViewModel = fundsManagementUrlValueSource.ToThreadSafeViewModel();
            _kycProfileStatusProvider = kycProfileStatusProvider;
            _kycProfileStatusProvider.Changed += OnKycProfileStatusProviderChanged;
        }

        public string TabInfoMessage { get; }

        public IThreadSafeValueSourceViewModel<string> FundsManagementUrlViewModel { get; }

        /// <summary>
        /// Raised with no arguments, so subscribers must query the status provider themselves.
        /// </summary>
        public event Action ProfileStatusProviderChanged;

        private void OnKycProfileStatusProviderChanged()
        {
            ProfileStatusProviderChanged.Raise();
        }

        /// <summary>
        /// Unsubscribes before disposing the URL view model, so a status change arriving later is
        /// not forwarded from a disposed instance.
        /// </summary>
        public void Dispose()
        {
            _kycProfileStatusProvider.Changed -= OnKycProfileStatusProviderChanged;
            FundsManagementUrlViewModel.Dispose();
        }
    }
}
