/*
 * Watches KYC settings, trading account info and the KYC profile. Whenever one of them changes
 * readiness or updates, it reruns a check that opens the funds management app if the calculated
 * funds management action is Fallback. The constructor subscribes to the four event sources and
 * starts one check at once. Each trigger only starts a singular async operation that wraps the
 * check, so navigation is reached from one place. Dispose removes the same four handlers and then
 * disposes that operation.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Equality;
using Common.Domain.ProfileManagement;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Kyc
{
	[Export(InstanceKind.PerDependency, "FundsManagement", typeof(IFundsManagementScreenMonitor))]
	public class FundsManagementScreenMonitor : IFundsManagementScreenMonitor
	{
		public FundsManagementScreenMonitor(IFundsManagementActionCalculator fundsManagementActionCalculator, ITradingAccountInfoRepository tradingAccountInfoRepository,
			IMultiAppNavigationService multiAppNavigationService, IKycSettingsProvider kycSettingsProvider, IKycProfile kycProfile, ISingularAsyncOperationFactory singularAsyncOperationFactory)
		{
			_fundsManagementActionCalculator = fundsManagementActionCalculator;
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
			_multiAppNavigationService = multiAppNavigationService;
			_kycSettingsProvider = kycSettingsProvider;
			_kycProfile = kycProfile;

			// Restart never navigates itself; every trigger goes through this operation's Start.
			_redirectIfNeededOperation = singularAsyncOperationFactory.Create(RedirectIfNeeded);
			kycSettingsProvider.IsReadyChanged += Restart;
			tradingAccountInfoRepository.IsReadyChanged += Restart;
			tradingAccountInfoRepository.TradingAccountInfo.Updated += Restart;
			kycProfile.Updated += Restart;
			// Runs a first check immediately instead of waiting for the first event.
			Restart();
		}

		private void Restart()
		{
			_redirectIfNeededOperation.Start();
		}

		private async System.Threading.Tasks.Task RedirectIfNeeded(IPublicCancellationToken publicCancellationToken)
		{
			// Any action other than Fallback leaves the user where they are.
			if (await _fundsManagementActionCalculator.GetAvailableFundsManagementAction(null, publicCancellationToken) != FundsManagementAction.Fallback)
				return;

			await _multiAppNavigationService.NavigateTo(AppKind.FundsManagement, null, publicCancellationToken);
		}

		public void Dispose()
		{
			_kycSettingsProvider.IsReadyChanged -= Restart;
			_tradingAccountInfoRepository.IsReadyChanged -= Restart;
			_tradingAccountInfoRepository.TradingAccountInfo.Updated -= Restart;
			_kycProfile.Updated -= Restart;
			_redirectIfNeededOperation.Dispose();
		}

		private readonly IFundsManagementActionCalculator _fundsManagementActionCalculator;
		private readonly IKycProfile _kycProfile;
		private readonly IKycSettingsProvider _kycSettingsProvider;
		private readonly IMultiAppNavigationService _multiAppNavigationService;
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
		private readonly ISingularAsyncOperation _redirectIfNeededOperation;
	}
}
