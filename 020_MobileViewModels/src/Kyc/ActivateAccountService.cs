/*
 * Decides whether a live account must go through account activation, then either pushes the
 * activation screen or shows the "profile submitted" dialog. TryNavigateToActivateAccountIfNeed
 * navigates only when NeedActivateAccount finds a non-demo account with a ready Draft or Rejected
 * KYC profile and trading disabled. ShowSubmittedDialogOrNavigate acts only on a ready profile
 * status. Both paths share one navigation helper that pushes the activation view model.
 */
using Common.Domain.Account;
using Common.Domain.Extensions;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.Traders;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Kyc
{
	[Export(InstanceKind.Single, typeof(IActivateAccountService))]
	public class ActivateAccountService: IActivateAccountService
	{
		public ActivateAccountService([NotNull] INavigationService navigationService, [NotNull] IKycDialogService kycDialogService,
		                              [NotNull] IKycProfileStatusProvider kycProfileStatusProvider,
		                              [NotNull] ITradingAccountInfo trader, [NotNull] ITradingAccountInfo tradingAccountInfo)
		{
			_navigationService = navigationService;
			_kycDialogService = kycDialogService;
			_kycProfileStatusProvider = kycProfileStatusProvider;
			_trader = trader;
			_tradingAccountInfo = tradingAccountInfo;
		}

		public void ShowSubmittedDialogOrNavigate()
		{
			// Does nothing at all until the KYC status is ready.
			if (_kycProfileStatusProvider.IsNotReady())
				return;

			// Any status other than Submitted leads to navigation here, without the demo and
			// access-rights checks that NeedActivateAccount applies.
			if (_kycProfileStatusProvider.Status == Status.Submitted)
			{
				_kycDialogService.ShowProfileSubmittedDialogAsync();
			}
			else
			{
				NavigateToActivateAccountView();
			}
		}

		/// <summary>
		/// Returns true exactly when it pushed the activation view.
		/// </summary>
		public bool TryNavigateToActivateAccountIfNeed()
		{
			var needActivateAccount = NeedActivateAccount();
			if (needActivateAccount)
			{
				NavigateToActivateAccountView();
			}

			return needActivateAccount;
		}

		private bool NeedActivateAccount()
		{
			// Demo accounts never need activation.
			if (_tradingAccountInfo.Type == EnvironmentType.Demo)
				return false;

			if (_kycProfileStatusProvider.IsReady)
			{
				if (_kycProfileStatusProvider.Status == Status.Draft || _kycProfileStatusProvider.Status == Status.Rejected)
				{
					// For example, a Rejected profile with trading disabled gives true, while the
					// same profile with trading enabled gives false.
					return _trader.AccessRights == TraderAccessRights.TradingDisabled;
				}
			}

			// Covers a status that is not ready and ready statuses other than Draft or Rejected,
			// such as Submitted.
			return false;
		}

		private void NavigateToActivateAccountView()
		{
			_navigationService.Push(typeof(ActivateAccountViewModel));
		}

		private readonly IKycDialogService _kycDialogService;
		private readonly IKycProfileStatusProvider _kycProfileStatusProvider;
		private readonly INavigationService _navigationService;
		private readonly ITradingAccountInfo _trader;
		private readonly ITradingAccountInfo _tradingAccountInfo;
	}
}
