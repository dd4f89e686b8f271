/*
 * Translates a Trading Central alert blotter item into a TargetBlotterItem. A Target is built from
 * the payload's symbol and term, filled from the payload by the target translator, and then its
 * symbol alias is looked up in the symbol repository. A failed symbol lookup is logged but doesn't
 * stop the item from being created.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Targets;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Blotter.Events;
using Mobile.Infrastructure.Extensions;
using Mobile.Protobuf.Blotter;
using Common.Infrastructure.Server.Translators;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Time;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public class BlotterTargetBlotterItemTranslator : BlotterPayloadTranslatorBase<ProtoCIDTradingCentral>
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterTargetBlotterItemTranslator));

		private readonly ISymbolRepository _symbolRepository;
		private readonly ITargetTranslator _targetTranslator;

		public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.TradingCentralAlert;

		public override BlotterItemType[] DomainItemTypes { get; } = { TargetBlotterItem.BlotterItemType };

		public BlotterTargetBlotterItemTranslator(ITargetTranslator targetTranslator, ISymbolRepository symbolRepository)
		{
			_targetTranslator = targetTranslator;
			_symbolRepository = symbolRepository;
		}

		protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoCIDTradingCentral payload, IPublicCancellationToken cancellationToken)
		{
			var target = new Target(payload.Symbol, payload.Term.ToDomain());
			var targetData = _targetTranslator.ToDomain(payload);
			target.Update(targetData);

			var symbol = await GetSymbolAsync(target.SymbolAlias, cancellationToken);

			// The item id, the timestamp converted from milliseconds and the item type's enum name
			// come from the envelope; only the target and the symbol come from the payload.
			return new TargetBlotterItem(
				protoBlotterItem.ItemId,
				protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
				protoBlotterItem.ItemType.ToString(),
				target,
				symbol);
		}

		/// <summary>
		/// Waits for the repository to be ready, then looks the alias up as a Trading Central
		/// alias. On failure it only warns and still returns the result's SymbolModel, so callers
		/// get whatever the failed result holds.
		/// </summary>
		private async Task<ISymbol> GetSymbolAsync(string symbolAlias, IPublicCancellationToken cancellationToken)
		{
			await _symbolRepository.ReadyAsync(cancellationToken);
			var getSymbolResult = await _symbolRepository.GetSymbolByTradingCentralAlias(symbolAlias, cancellationToken);

			if (!getSymbolResult.Succeed)
			{
				_logger.Warn($"Cannot find trading central symbol {symbolAlias}");
			}

			return getSymbolResult.SymbolModel;
		}
	}
}
