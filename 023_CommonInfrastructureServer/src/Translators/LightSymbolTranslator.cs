/*
 * Builds light symbol models on the main thread, either from a server light-symbol message or from
 * a full symbol. Its ready state follows the symbol category repository. The constructor
 * subscribes to the repository's ready changes and copies the current value at once, and Dispose
 * removes the subscription.
 */
using Common.Domain;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(ILightSymbolTranslator))]
    public class LightSymbolTranslator : ReadyStatusProviderBase, ILightSymbolTranslator
    {
        private readonly ISymbolCategoryRepository _symbolCategoryRepository;

        public LightSymbolTranslator(ISymbolCategoryRepository symbolCategoryRepository) : base(ThreadKind.Main)
        {
            _symbolCategoryRepository = symbolCategoryRepository;
            _symbolCategoryRepository.IsReadyChanged += UpdateReady;
            // Called once here so the translator is ready immediately if the repository already
            // is, without waiting for a change event.
            UpdateReady();
        }

        public ILightSymbol Translate(ProtoLightSymbol protoLightSymbol)
        {
            ThreadAssert.IsMain();

            var symbolCategory = _symbolCategoryRepository.GetCategoryByIdOrDefault(protoLightSymbol.SymbolCategoryId, protoLightSymbol.Name, protoLightSymbol.Id);
            // The unified symbol id is null when the message omits it.
            var unifiedSymbolId = protoLightSymbol.ShouldSerializeUnifiedSymbolId()
                ? protoLightSymbol.UnifiedSymbolId
                : (int?)null;
            // Tags are flattened into one comma-separated string, so the tags "fx" and "major"
            // give "fx,major" and no tags give an empty string.
            return new LightSymbol(
                protoLightSymbol.Id,
                protoLightSymbol.Name,
                protoLightSymbol.Description,
                protoLightSymbol.Enabled,
                protoLightSymbol.Favorite,
                (decimal)protoLightSymbol.SortingNumber,
                string.Join(",", protoLightSymbol.Tags),
                symbolCategory,
                unifiedSymbolId);
        }

        public ILightSymbol Translate(ISymbol symbol)
        {
            ThreadAssert.IsMain();

            // A full symbol already holds its tags as a string and its resolved category, so the
            // values are copied directly; IsInPopularMarkets fills the favorite position.
            return new LightSymbol(symbol.Id, symbol.Name, symbol.Description, symbol.IsEnabled, symbol.IsInPopularMarkets,
                symbol.SortingNumber, symbol.Tags, symbol.Category, symbol.PersistenceId.UnifiedId);
        }

        private void UpdateReady()
        {
            IsReady = _symbolCategoryRepository.IsReady;
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            _symbolCategoryRepository.IsReadyChanged -= UpdateReady;
        }
    }
}
