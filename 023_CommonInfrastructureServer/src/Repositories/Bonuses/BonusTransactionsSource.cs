/*
 * Supplies bonus transactions to the frontend, using the shared chunked-request base with a file
 * cache and a translator. The constructor builds the cache from the bonuses cache folder. It also
 * wraps the single-item translator so it can serve as the base's async multi-translator. The only
 * override decides where the first history request starts.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Bonuses;
using Common.Domain.Promises;
using Common.Domain.Time;
using Common.Infrastructure.Server.Repositories.Caching;
using Common.Infrastructure.Server.Services;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Tasks;

namespace Common.Infrastructure.Server.Repositories.Bonuses
{
	[Export(InstanceKind.PerDependency, typeof (IFrontendItemSource<IBonusTransaction>))]
	public class BonusTransactionsSource : FrontendItemSourceBase<IBonusTransaction, ProtoBonusDepositWithdraw, ProtoBonusHistoryListReq, ProtoBonusHistoryListRes>
	{
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

		/// <summary>
		/// The cache folder is fetched or created when the constructor runs, before the base class
		/// uses the cache.
		/// </summary>
		public BonusTransactionsSource(Common.Connection.Chunks.IChunkyRequester<Core.Connection.Protobuf.Server.Common.ProtoBonusDepositWithdraw, Core.Connection.Protobuf.Server.Common.ProtoBonusHistoryListReq, Core.Connection.Protobuf.Server.Common.ProtoBonusHistoryListRes, System.DateTime> chunkRequester, Common.Domain.Time.IObsoleteTimeService timeService, Common.Infrastructure.Server.Repositories.Caching.IFileCacheServiceFactory<Core.Connection.Protobuf.Server.Common.ProtoBonusDepositWithdraw> fileCacheServiceFactory, Common.Infrastructure.Server.Translators.ITranslator<Core.Connection.Protobuf.Server.Common.ProtoBonusDepositWithdraw, Common.Domain.Bonuses.IBonusTransaction> translator, Common.Infrastructure.Server.Services.IBonusTransactionFolderPathService folderPathService, Core.Framework.Extension.Tasks.IBackgroundTaskExecutor backgroundTaskExecutor, Common.Domain.Account.ITradingAccountInfoRepository tradingAccountInfoRepository) : base(chunkRequester, timeService, fileCacheServiceFactory.Create(folderPathService.GetOrCreateBonusesCacheFolder()), new TranslatorToMultiAsyncTranslatorAdapter<ProtoBonusDepositWithdraw, IBonusTransaction>(translator), backgroundTaskExecutor)
		{
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
		}

		/// <summary>
		/// Once account info is ready, history starts at the account's registration date. Before
		/// that, the base class's start date is used.
		/// </summary>
		protected override DateTime GetStartDateForInitialRequest()
		{
			if(!_tradingAccountInfoRepository.IsReady)
			{
				return base.GetStartDateForInitialRequest();
			}

			return _tradingAccountInfoRepository.TradingAccountInfo.RegistrationDate;
		}
	}
}
