/*
 * Keeps the list of introduced traders, loads it over the whole supported time range, and lets a
 * caller change a trader's rebate rate. UpdateRebate only reports the server's answer and does not
 * touch the loaded traders itself. The loaded trader objects are changed by OnRebateUpdated when
 * the server pushes a rebate update event, which the constructor registers for.
 */
using Common.Connection.Translators;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Partner;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using System.Linq;

namespace Common.Infrastructure.Server.Partners.IntroducedTraders
{
	[Export(InstanceKind.Single, typeof(IIntroducedTradersRepository))]
	public class IntroducedTradersRepository : CustomRangeRepositoryBase<IntroducedTrader>, IIntroducedTradersRepository
	{
		private readonly IServerCommunicator _serverCommunicator;
		private readonly IServerErrorTranslator _serverErrorTranslator;

		public IntroducedTradersRepository(
			ISystemReadyMonitor systemReadyMonitor,
			IServerCommunicator serverCommunicator,
			IChunkyItemsSourceSource<IntroducedTrader> chunkyItemsSourceSource,
			IServerErrorTranslator serverErrorTranslator,
			IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
			: base(systemReadyMonitor, chunkyItemsSourceSource, repositoryItemsCollectionFactory)
		{
			_serverCommunicator = serverCommunicator;
			_serverErrorTranslator = serverErrorTranslator;

			_serverCommunicator.RegisterCallback<ProtoRebateRateUpdatedEvent>(OnRebateUpdated);
		}


		public void RequestItems()
		{
			// Min and Max span the full time range the helper defines, so the request is not
			// limited by date.
			DoRequestItems(UnixTimeFormatHelper.Min, UnixTimeFormatHelper.Max);
		}

		public IPromise<ServerResult> UpdateRebate(IntroducedTrader trader, int newRebate)
		{
			var request = new ProtoUpdateRebateRateReq
			{
				TraderId = trader.Id,
				RebateRate = newRebate
			};

			// The returned promise is completed in both branches, so callers receive a
			// ServerResult rather than a failure. On failure, that result carries the translated
			// server error.
			var resultAction = new Promise<ServerResult>();
			_serverCommunicator.SendRequestAsPromise(request)
				.OnFailure(response=>
				{
					var serverResult = new ServerResult(false, _serverErrorTranslator.Translate(response));
					resultAction.RaiseCompleted(serverResult);
				})
				.OnSuccess(response=>
				{

					var serverResult = new ServerResult(true, null);
					resultAction.RaiseCompleted(serverResult);
				});

			return resultAction;
		}

		private void OnRebateUpdated(ProtoRebateRateUpdatedEvent rebateUpdatedEvent, string cmdId)
		{
			// An event for a trader that is not in the loaded list, including when the list is
			// empty or has been cleared, is ignored.
			var trader = Items.FirstOrDefault(trader => trader.Id == rebateUpdatedEvent.TraderId);
			trader?.UpdateRebate(rebateUpdatedEvent.RebateRate);
		}
	}
}
