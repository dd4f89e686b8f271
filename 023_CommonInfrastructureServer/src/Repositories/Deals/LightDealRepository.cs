/*
 * Serves closing light deals from a shared items container. Lookups by order id go through a
 * per-order collection built over the container's items, and lookups by id read the container
 * directly. Asynchronous id lookups made before the container is ready are parked as promises,
 * keyed first by deal id and then by cancellation token. Once the container reports ready, the
 * ready-change handler completes every parked promise and empties the store. Lookups made while
 * ready get a fresh promise that is completed before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain;
using Common.Domain.Deals;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections.Sorting;
using Common.Domain.Trading.Deals;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Tasks;
using Common.Domain.Application;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Time;
using Common.Infrastructure.Server.Repositories.Deals.Caching;
using Common.Infrastructure.Server.SplitRangeRequester;
using Common.Infrastructure.Server.Translators;

namespace Common.Infrastructure.Server.Repositories.Deals
{
    [Export(InstanceKind.Single, typeof (ILightDealRepository), typeof(IFrontendRepository<IFrontendClosingLightDeal>))]
    public class LightDealRepository : ServerRepository<IFrontendClosingLightDeal>, ILightDealRepository
    {
        private readonly DealsByOrderIdCollection _dealsByOrderId;
        /// <summary>
        /// Pending lookups map a deal id, then a cancellation token, to the promise handed out for
        /// that pair. The map is filled only while the container is not ready and is emptied by
        /// OnIsReadyChanged.
        /// </summary>
        private readonly Dictionary<long, Dictionary<CancellationToken, Promise<GetClosingDealByIdPromiseResult>>> _getClosingDealByIdDictionary = 
            new Dictionary<long, Dictionary<CancellationToken, Promise<GetClosingDealByIdPromiseResult>>>();

        public LightDealRepository(IRepositoryItemsContainer<IFrontendClosingLightDeal> itemsContainer)
            : base(itemsContainer)
        {
            _dealsByOrderId = new DealsByOrderIdCollection(itemsContainer.Items);
            // Subscribes through the base class, which attaches the handler to the container's own
            // ready event. OnDisposed detaches it again.
            IsReadyChanged += OnIsReadyChanged;
        }

        public IList<IFrontendClosingLightDeal> GetDealsByOrderId(long orderId)
        {
            return _dealsByOrderId.GetDealsByOrderId(orderId);
        }

        public IPromise<GetClosingDealByIdPromiseResult> GetDealByIdAsync(long id, CancellationToken cancellationToken)
        {
            // While not ready, the promise stays pending until OnIsReadyChanged runs. Two calls
            // for id 5 with the same token get the same promise, while a call with a different
            // token gets a separate one, and both are completed together.
            if (!IsReady)
                return GetOrAddPromise(id, cancellationToken);

            var promise = new Promise<GetClosingDealByIdPromiseResult>(cancellationToken);
            GetDealAndCompletePromise(id, promise);
            return promise;
        }

        public IFrontendClosingLightDeal GetDealByIdOrNull(long id)
        {
            return ItemsContainer.TryGetItemById(id);
        }

        private IPromise<GetClosingDealByIdPromiseResult> GetOrAddPromise(long id, CancellationToken cancellationToken)
        {
            Dictionary<CancellationToken, Promise<GetClosingDealByIdPromiseResult>> promiseDictionary;
            if (!_getClosingDealByIdDictionary.TryGetValue(id, out promiseDictionary))
            {
                promiseDictionary = new Dictionary<CancellationToken, Promise<GetClosingDealByIdPromiseResult>>();
                _getClosingDealByIdDictionary.Add(id, promiseDictionary);
            }

            Promise<GetClosingDealByIdPromiseResult> promise;
            if (promiseDictionary.TryGetValue(cancellationToken, out promise))
                return promise;

            promise = new Promise<GetClosingDealByIdPromiseResult>(cancellationToken);
            promiseDictionary[cancellationToken] = promise;

            return promise;
        }

        private void GetDealAndCompletePromise(long id, params Promise<GetClosingDealByIdPromiseResult>[] promises)
        {
            var deal = ItemsContainer.TryGetItemById(id);
            var isDealFound = deal != null;

            // A missing id still completes each promise, with found set to false and a null deal.
            foreach (var promise in promises)
                promise.RaiseCompleted(new GetClosingDealByIdPromiseResult(isDealFound, deal));
        }

        private void OnIsReadyChanged()
        {
            if (!IsReady)
                return;

            foreach (var pair in _getClosingDealByIdDictionary)
            {
                var id = pair.Key;
                var promisesDictionary = pair.Value;
                GetDealAndCompletePromise(id, promisesDictionary.Values.ToArray());
            }
            
            // Cleared after the loop rather than inside it, because a dictionary cannot be changed
            // while it is being enumerated.
            _getClosingDealByIdDictionary.Clear();
        }

        protected override void OnDisposed()
        {
            IsReadyChanged -= OnIsReadyChanged;

            base.OnDisposed();
        }
    }
}
