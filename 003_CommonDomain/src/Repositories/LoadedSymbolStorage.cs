/*
 * Indexes loaded symbols by name, id, and two alias kinds for lookup. Symbols enter only through
 * Add; readiness follows the server connection status provider. Readiness is copied from the
 * provider at construction and on authentication; when the provider reports not ready, the storage
 * turns not ready and all four dictionaries are emptied, so symbols must be added again after
 * reconnecting. Dispose detaches both handlers.
 */
namespace Common.Domain.Repositories
{
    using System.Collections.Generic;

    using Common.Domain.Application.Ready;
    using Common.Domain.Connection;
    using Common.Domain.Symbols;

    using Core.Container.Attributes;
    using Core.Framework.Extension;
    using Core.Framework.Extension.Extensions;
    using Core.Framework.Extension.Threading;

    [Export(InstanceKind.Single, typeof(ILoadedSymbolStorage))]
    public class LoadedSymbolStorage : ReadyStatusProviderBase, ILoadedSymbolStorage
    {
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        /// <summary>
        /// The two alias maps hold only enabled symbols; name and id maps hold every added symbol.
        /// </summary>
        private readonly Dictionary<string, ISymbol> _symbolByAutochartistAlias = new Dictionary<string, ISymbol>();
        private readonly Dictionary<long, ISymbol> _symbolById = new Dictionary<long, ISymbol>();
        private readonly Dictionary<string, ISymbol> _symbolByName = new Dictionary<string, ISymbol>();
        private readonly Dictionary<string, ISymbol> _symbolByTradingCentralAlias = new Dictionary<string, ISymbol>();

        public LoadedSymbolStorage(IServerConnectionStatusProvider serverConnectionStatusProvider)
            : base(ThreadKind.Main)
        {
            this._serverConnectionStatusProvider = serverConnectionStatusProvider;
            this._serverConnectionStatusProvider.Authenticated += this.OnAuthenticated;
            this._serverConnectionStatusProvider.NotReady += this.OnConnectionStatusProviderNotReady;
            this.IsReady = this._serverConnectionStatusProvider.IsReady;
        }

        public ISymbol TryGetLoadedSymbolById(long symbolId)
        {
            return this._symbolById.GetItemOrDefault(symbolId);
        }

        public ISymbol TryGetLoadedSymbolByName(string symbolName)
        {
            // Dictionary lookups throw ArgumentNullException for a null key, so a null name
            // returns null instead.
            if (symbolName == null)
            {
                return null;
            }

            // On a missing key TryGetValue leaves symbol at its default, so null is returned.
            this._symbolByName.TryGetValue(symbolName, out var symbol);
            return symbol;
        }

        public ISymbol TryGetLoadedSymbolByTradingCentralAlias(string symbolAlias)
        {
            return this._symbolByTradingCentralAlias.GetItemOrDefault(symbolAlias);
        }

        public ISymbol TryGetLoadedSymbolByAutochartistAlias(string symbolAlias)
        {
            return this._symbolByAutochartistAlias.GetItemOrDefault(symbolAlias);
        }

        public void Add(ISymbol symbolModel)
        {
            // Dictionary.Add throws ArgumentException on a duplicate key: a repeated name throws
            // before anything is stored, while a repeated id throws after the name entry is
            // already stored.
            this._symbolByName.Add(symbolModel.Name, symbolModel);
            this._symbolById.Add(symbolModel.Id, symbolModel);

            // Disabled symbols can be found by name and id but not by either alias.
            if (!symbolModel.IsEnabled)
            {
                return;
            }

            // Indexer assignment overwrites, so when two enabled symbols share an alias the later
            // one wins; a null alias throws ArgumentNullException.
            this._symbolByTradingCentralAlias[symbolModel.TradingCentralAlias] = symbolModel;
            this._symbolByAutochartistAlias[symbolModel.AutochartistAlias] = symbolModel;
        }

        private void OnConnectionStatusProviderNotReady()
        {
            this.IsReady = false;
            this._symbolByName.Clear();
            this._symbolById.Clear();
            this._symbolByAutochartistAlias.Clear();
            this._symbolByTradingCentralAlias.Clear();
        }

        private void OnAuthenticated(AuthenticatedArgs args)
        {
            // Copies the provider's readiness instead of setting true, so authentication alone
            // does not force ready.
            this.IsReady = this._serverConnectionStatusProvider.IsReady;
        }

        public void Dispose()
        {
            this._serverConnectionStatusProvider.NotReady -= this.OnConnectionStatusProviderNotReady;
            this._serverConnectionStatusProvider.Authenticated -= this.OnAuthenticated;
        }
    }
}
