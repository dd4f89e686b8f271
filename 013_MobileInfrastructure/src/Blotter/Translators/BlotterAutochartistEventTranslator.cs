/*
 * Translates autochartist payloads into AutochartistBlotterItem objects. The payload's symbol
 * alias is resolved through the symbol repository, and the pattern data is converted by an
 * injected autochartist translator. A failed symbol lookup does not stop translation: it only logs
 * a warning, and the item is built with whatever symbol model the result carries.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Blotter.Events;
using Mobile.Infrastructure.Translators;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public class BlotterAutochartistEventTranslator : BlotterPayloadTranslatorBase<ProtoCIDAutochartist>
    {
        /// <summary>
        /// Shared by all instances; it is used only to report aliases that the repository could not
        /// resolve.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterAutochartistEventTranslator));
        private readonly IAutochartistTranslator _autochartistTranslator;
        private readonly ISymbolRepository _symbolRepository;

        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.Autochartist;
        public override BlotterItemType[] DomainItemTypes { get; } = { AutochartistBlotterItem.BlotterItemType };

        public BlotterAutochartistEventTranslator(IAutochartistTranslator autochartistTranslator, ISymbolRepository symbolRepository)
        {
            _autochartistTranslator = autochartistTranslator;
            _symbolRepository = symbolRepository;
        }

        /// <summary>
        /// Resolves an autochartist alias to a symbol, waiting for the repository to be ready
        /// before the lookup.
        /// </summary>
        private async Task<ISymbol> GetSymbolAsync(string autochartistAlias, IPublicCancellationToken cancellationToken)
        {
            // The readiness wait comes first, so the alias lookup runs against a repository that
            // reports itself ready, not one that is still loading.
            await _symbolRepository.ReadyAsync(cancellationToken);

            var promiseResult = await _symbolRepository.GetSymbolByAutochartistAlias(autochartistAlias, cancellationToken);

            // A miss is not treated as an error. After the warning, the method still returns the
            // result's SymbolModel, so the item may carry whatever a failed lookup holds.
            if (!promiseResult.Succeed)
            {
                _logger.Warn($"Cannot find autochartist symbol {autochartistAlias}");
            }

            return promiseResult.SymbolModel;
        }

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoCIDAutochartist payload, IPublicCancellationToken cancellationToken)
        {
            // The symbol is resolved before the payload is translated. Both results then feed the
            // item constructor, together with the envelope's id, timestamp and type name.
            var symbolModel = await GetSymbolAsync(payload.Symbol, cancellationToken);
            var autochartist = _autochartistTranslator.ToDomain(payload);

            return new AutochartistBlotterItem(protoBlotterItem.ItemId,
                                               UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp),
                                               protoBlotterItem.ItemType.ToString(),
                                               symbolModel,
                                               autochartist);
        }
    }
}
