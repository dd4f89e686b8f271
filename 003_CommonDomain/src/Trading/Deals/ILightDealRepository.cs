/*
 * Repository of lightweight closing deals, queried by order id or deal id. Received reports each
 * incoming deal, and the repository can be refreshed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Deals;
using Common.Domain.Promises;
using Common.Domain.Repositories;

namespace Common.Domain.Trading.Deals
{
    public interface ILightDealRepository : IFrontendRepository<IFrontendClosingLightDeal>, IRefreshable
    {
        IList<IFrontendClosingLightDeal> GetDealsByOrderId(long orderId);
        /// <summary>
        /// Can be cancelled through the token; the result arrives through the promise.
        /// </summary>
        IPromise<GetClosingDealByIdPromiseResult> GetDealByIdAsync(long id, CancellationToken cancellationToken);
        IFrontendClosingLightDeal GetDealByIdOrNull(long id);
        event Action<IFrontendClosingLightDeal> Received;
    }
}
