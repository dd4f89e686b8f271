/*
 * Decides whether the current trading account may run the tutorial. Get waits until the trading
 * account repository and the deposit asset provider report ready. It then applies four checks in
 * order: not a live account, not limited risk, full access rights, and free margin above the
 * minimum for the deposit asset. It stops at the first failure and logs the account login with the
 * reason.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Traders;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Async;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
	[Export(InstanceKind.Single, typeof (IAccountAcceptanceForTutorialService))]
	public class AccountAcceptanceForTutorialService : IAccountAcceptanceForTutorialService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AccountAcceptanceForTutorialService));

		private readonly IMinimumFreeMarginForTutorialService _minimumFreeMarginForTutorialService;
		private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
		private readonly IDepositAssetProvider _depositAssetProvider;
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

		public AccountAcceptanceForTutorialService(IMinimumFreeMarginForTutorialService minimumFreeMarginForTutorialService,
			IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
			IDepositAssetProvider depositAssetProvider,
			ITradingAccountInfoRepository tradingAccountInfoRepository)
		{
			_minimumFreeMarginForTutorialService = minimumFreeMarginForTutorialService;
			_accountCalculatedInfoProvider = accountCalculatedInfoProvider;
			_depositAssetProvider = depositAssetProvider;
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
		}

		public async Task<bool> Get(IPublicCancellationToken publicCancellationToken)
		{
			ThreadAssert.IsMain();
			// Readiness is awaited before anything is read, so TradingAccountInfo and DepositAsset
			// are read only after both sources report ready.
			await ReadyStatusAsyncAwaiter.ReadyAsync(publicCancellationToken, _tradingAccountInfoRepository, _depositAssetProvider);

			var accountInfo = _tradingAccountInfoRepository.TradingAccountInfo;

			if (accountInfo.Type == EnvironmentType.Live)
			{
				_logger.Info($"Account {accountInfo.Login} is not accepted because accountType is Live");
				return false;
			}
			if (accountInfo.IsLimitedRisk)
			{
				_logger.Info($"Account {accountInfo.Login} is not accepted because account is LimitedRisk");
				return false;
			}
			if (accountInfo.AccessRights != TraderAccessRights.FullAccess)
			{
				_logger.Info($"Account {accountInfo.Login} is not accepted because account AccessRights is not FullAccess");
				return false;
			}
			// The comparison is <=, so an equal margin fails. With a minimum of 100, a free margin
			// of 100 is rejected and 100.01 is accepted. The minimum is looked up by the deposit
			// asset's name.
			if (_accountCalculatedInfoProvider.FreeMargin <= _minimumFreeMarginForTutorialService.Get(_depositAssetProvider.DepositAsset.Name))
			{
				_logger.Info($"Account {accountInfo.Login} is not accepted because account FreeMargin is less than minimumFreeMargin");
				return false;
			}
			// Reached only when all four checks have passed.
			_logger.Info($"Account {accountInfo.Login} is accepted for tutorial");
			return true;
		}
	}
}
