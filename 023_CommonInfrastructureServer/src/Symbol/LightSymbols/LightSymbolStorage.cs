/*
 * Stores light symbols on the main thread and looks them up by id, so a symbol that arrives again
 * updates the stored instance instead of adding a duplicate. A key map built over the collection
 * answers the id lookups and follows the collection's add, remove and clear events, so only the
 * collection itself is written to directly. Each authentication empties the collection, which
 * drops the symbols from the earlier session.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Symbol.LightSymbols
{
    [Export(InstanceKind.Single, typeof(ILightSymbolStorage))]
    public sealed class LightSymbolStorage : IDisposable, ILightSymbolStorage
    {
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        /// <summary>
        /// A derived index over _symbols, kept in step through the collection's events rather than
        /// by direct writes.
        /// </summary>
        private readonly IRepositoryItemByKeyMap<ILightSymbol, long> _symbolByIdMap;
        private readonly IRepositoryItemsCollection<ILightSymbol> _symbols;


        public LightSymbolStorage(IServerConnectionStatusProvider serverConnectionStatusProvider,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
            IRepositoryItemByKeyMapFactory repositoryItemByKeyMapFactory)
        {
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _symbols = repositoryItemsCollectionFactory.Create<ILightSymbol>(); 
            _serverConnectionStatusProvider.Authenticated += OnAuthenticated;
            _symbolByIdMap = repositoryItemByKeyMapFactory.CreateMap(_symbols, s => s.Id);
        }


        public void AddOrUpdate(ILightSymbol lightSymbol)
        {
            ThreadAssert.IsMain();
            // A known id updates the stored instance in place, so references held elsewhere see
            // the new data; only unknown ids are added.
            if (_symbolByIdMap.TryGetItemByKey(lightSymbol.Id, out var symbol))
            {
                symbol.Update(lightSymbol);
            }
            else
            {
                _symbols.Add(lightSymbol);
            }
        }

        public void AddOrUpdateRange(IEnumerable<ILightSymbol> lightSymbols)
        {
            ThreadAssert.IsMain();
            // New symbols are gathered and added with a single AddRange. If the input repeats an
            // id that is not yet stored, both copies go into the list, and the map then keeps the
            // first.
            var newLightSymbols = new List<ILightSymbol>();
            foreach (var lightSymbol in lightSymbols)
            {
                if (_symbolByIdMap.TryGetItemByKey(lightSymbol.Id, out var symbol))
                {
                    symbol.Update(lightSymbol);
                }
                else
                {
                    newLightSymbols.Add(lightSymbol);
                }
            }
            _symbols.AddRange(newLightSymbols);
        }

        public ILightSymbol GetSymbolById(long id)
        {
            ThreadAssert.IsMain();
            // The bool result is ignored; an unknown id returns the default, which is null.
            _symbolByIdMap.TryGetItemByKey(id, out var lightSymbol);
            return lightSymbol;
        }

        #region ILightSymbolStorage Implementation
        public IRepositoryItems<ILightSymbol> Symbols
        {
            get
            {
                ThreadAssert.IsMain();
                return _symbols;
            }
        }
        #endregion

        private void OnAuthenticated(AuthenticatedArgs args)
        {
            ThreadAssert.IsMain();
            // The id map listens for the collection's Cleared event and empties itself at the same
            // time.
            _symbols.Clear();
        }

        public void Dispose()
        {
            // Unsubscribing stops a disposed storage from clearing itself on later
            // authentications.
            _serverConnectionStatusProvider.Authenticated -= OnAuthenticated;
            _symbolByIdMap.Dispose();
        }
    }
}
