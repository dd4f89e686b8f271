/*
 * A single shared repository of partner deals for a time range chosen by the caller. It exposes
 * the base class's request method publicly as RequestItems.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Partner;
using Common.Domain.Repositories.Collections;
using System;

namespace Common.Infrastructure.Server.Partners.History
{
	[Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.Single, typeof(IPartnerDealsRepository))]
	public class PartnerDealsRepository : CustomRangeRepositoryBase<PartnerDeal>, IPartnerDealsRepository
	{
		public PartnerDealsRepository(ISystemReadyMonitor systemReadyMonitor, IChunkyItemsSourceSource<PartnerDeal> chunkyItemsSourceSource, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
			: base(systemReadyMonitor, chunkyItemsSourceSource, repositoryItemsCollectionFactory)
		{
		}

		public void RequestItems(DateTime fromTime, DateTime toTime)
		{
			// CanRequestItems is not checked here; callers decide whether a request is allowed.
			DoRequestItems(fromTime, toTime);
		}
	}
}
