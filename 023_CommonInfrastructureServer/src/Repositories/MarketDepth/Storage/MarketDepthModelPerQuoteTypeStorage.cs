/*
 * Holds one market depth model per symbol id for a single quote side, all sharing the price
 * comparer given at construction. The model factory creates a model on first access, whether that
 * access reads it or applies a depth event, and the same model is reused afterwards.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Core.Framework.Extension.Collections;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public class MarketDepthModelPerQuoteTypeStorage : IMarketDepthModelPerQuoteTypeStorage
    {
        private readonly IMarketDepthModelFactory _marketDepthModelFactory;
        private readonly Dictionary<long, IUpdateableMarketDepthModel> _marketDepthModels = new Dictionary<long, IUpdateableMarketDepthModel>();
        private readonly IComparer<decimal> _pricesComparer;

        public MarketDepthModelPerQuoteTypeStorage(IMarketDepthModelFactory marketDepthModelFactory, IComparer<decimal> pricesComparer)
        {
            _marketDepthModelFactory = marketDepthModelFactory;
            _pricesComparer = pricesComparer;
        }

        /// <summary>
        /// An unknown symbol id is ignored; a known model is emptied but kept, so callers holding
        /// that instance still see the current one.
        /// </summary>
        public void ClearModelForSymbol(long symbolId)
        {
            if (_marketDepthModels.TryGetValue(symbolId, out var model))
            {
                model.ClearMarketDepth();
            }
        }

        public IMarketDepthModel GetModelForSymbol(ISymbol symbolModel)
        {
            return EnsureAndGetModel(symbolModel);
        }

        public UpdateMarketDepthModelsResult UpdateMarketDepth(ISymbol symbolModel, DepthEvent depthEvent)
        {
            var marketDepthModel = EnsureAndGetModel(symbolModel);
            return marketDepthModel.UpdateMarketDepth(depthEvent);
        }

        /// <summary>
        /// Drops the models themselves; a caller still holding one keeps the old instance, and the
        /// next access creates a new one.
        /// </summary>
        public void Clear()
        {
            _marketDepthModels.Clear();
        }

        private IUpdateableMarketDepthModel EnsureAndGetModel(ISymbol symbolModel)
        {
            return _marketDepthModels.GetOrCreateItem(symbolModel.Id, () => _marketDepthModelFactory.Create(symbolModel, _pricesComparer));
        }
    }
}
