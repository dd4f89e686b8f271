/*
 * Keeps a live index of repository deals grouped by order id. It is fed by the repository's
 * ItemsAdded and Cleared events and by the deals present when it is built. Lookups return the
 * stored lists themselves, so a caller sees later deals added for the same order. Dispose detaches
 * both event handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Deals;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Server.Repositories.Deals
{
    public class DealsByOrderIdCollection : IDisposable
    {
        private readonly Dictionary<long, List<IFrontendClosingLightDeal>> _dealsByOrderId;
        private readonly IRepositoryItems<IFrontendClosingLightDeal> _repositoryItems;


        public DealsByOrderIdCollection(IRepositoryItems<IFrontendClosingLightDeal> repositoryItems)
        {
            _repositoryItems = repositoryItems;
            _dealsByOrderId = new Dictionary<long, List<IFrontendClosingLightDeal>>();

            _repositoryItems.ItemsAdded += AddGroupedItems;
            _repositoryItems.Cleared += OnCleared;
            // Fills the index with the deals the repository already holds when this collection is
            // built.
            AddGroupedItems(_repositoryItems);
        }

        private void OnCleared()
        {
            // Drops every list from the index; lists handed out earlier keep their deals but
            // receive no further additions.
            _dealsByOrderId.Clear();
        }

        private void AddGroupedItems(IEnumerable<IFrontendClosingLightDeal> deals)
        {
            // Groups each batch first so every order's list is looked up once; for example, three
            // deals of order 5 and one of order 7 give two AddRange calls.
            foreach (var dealGrouped in deals.GroupBy(deal => deal.OrderId))
            {
                GetDealsByOrderIdInternal(dealGrouped.Key).AddRange(dealGrouped);
            }
        }

        public IList<IFrontendClosingLightDeal> GetDealsByOrderId(long orderId)
        {
            return GetDealsByOrderIdInternal(orderId);
        }

        /// <summary>
        /// An unknown order id gets a new empty list that is stored at once, so lookups never
        /// return null, and querying an order with no deals leaves an empty entry behind.
        /// </summary>
        private List<IFrontendClosingLightDeal> GetDealsByOrderIdInternal(long orderId)
        {
            if (!_dealsByOrderId.TryGetValue(orderId, out var list))
            {
                list = new List<IFrontendClosingLightDeal>();
                _dealsByOrderId.Add(orderId, list);
            }

            return list;
        }

        public void Dispose()
        {
            _repositoryItems.ItemsAdded -= AddGroupedItems;
            _repositoryItems.Cleared -= OnCleared;
        }
    }
}
