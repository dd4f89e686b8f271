/*
 * Turns server blotter items into domain items in three steps. It deserializes the raw payload by
 * item type, logs the formatted payload, then passes the payload to whatever translator the map
 * returns for that item type. If any step gives nothing, the result is null. The single-item
 * TranslateAsync then puts in an unknown-item placeholder when the build's blotter configuration
 * turns on ShowUnknownItems. The array overload runs the single-item path for every input and
 * drops the nulls, so its output can be shorter than its input.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Blotter.Events;
using Mobile.Infrastructure.Blotter.Items;
using Mobile.Protobuf.Blotter;
using Common.Domain.Application.Configuration;

namespace Mobile.Infrastructure.Blotter.Translators
{
	[Export(InstanceKind.Single, typeof(IProtoBlotterItemTranslator))]
	public class ProtoBlotterItemTranslator : IProtoBlotterItemTranslator
	{
		private readonly IBlotterPayloadDeserializer _blotterPayloadDeserializer;
		private readonly IBlotterTranslatorsMap _blotterTranslatorsMap;

		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IProtoLogFormatter _protoLogFormatter;
		private readonly IUnknownBlotterItemFactory _unknownBlotterItemFactory;

		public ProtoBlotterItemTranslator(
			IBlotterTranslatorsMap blotterTranslatorsMap,
			IUnknownBlotterItemFactory unknownBlotterItemFactory,
			IBlotterPayloadDeserializer blotterPayloadDeserializer,
			IBuildConfiguration buildConfiguration,
			IProtoLogFormatter protoLogFormatter)
		{
			_blotterTranslatorsMap = blotterTranslatorsMap;
			_unknownBlotterItemFactory = unknownBlotterItemFactory;
			_blotterPayloadDeserializer = blotterPayloadDeserializer;
			_buildConfiguration = buildConfiguration;
			_protoLogFormatter = protoLogFormatter;
		}

		public async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, IPublicCancellationToken cancellationToken)
		{
			var domainItem = await TryTranslateAsync(protoBlotterItem, cancellationToken);
			// With ShowUnknownItems off, the null passes through to the caller. The array overload
			// then removes it.
			if (domainItem == null && _buildConfiguration.BlotterConfiguration.ShowUnknownItems)
			{
				return _unknownBlotterItemFactory.Create(protoBlotterItem);
			}

			return domainItem;
		}

		public async Task<IBlotterItem[]> TranslateAsync(ProtoBlotterItem[] protoItems, IPublicCancellationToken cancellationToken)
		{
			// ToArray starts every translation before anything is awaited, so the items are
			// translated concurrently. Task.WhenAll returns results in input order. If any
			// translation throws, awaiting it rethrows and the whole batch fails.
			var translateTasks = protoItems.Select(i => TranslateAsync(i, cancellationToken)).ToArray();
			var domainItems = await Task.WhenAll(translateTasks);
			// Example: three inputs where the middle one translates to null and unknown items are
			// off give a two-element array holding the first and third items.
			return domainItems.Where(r => r != null).ToArray();
		}

		private async Task<IBlotterItem> TryTranslateAsync(ProtoBlotterItem protoBlotterItem, IPublicCancellationToken cancellationToken)
		{
			// The payload type depends on ItemType. A null payload stops here, before the logging
			// and translator lookup below.
			object payload = _blotterPayloadDeserializer.Deserialize(protoBlotterItem.ItemPayload, protoBlotterItem.ItemType);
			if (payload == null)
			{
				return null;
			}

			// The id string is computed once and used in both log lines, so the two entries for
			// one item can be matched.
			var idForLog = protoBlotterItem.ItemId.ToStringOrNullValue();
			_logger.Info($"Payload translated for id: {idForLog}. {_protoLogFormatter.FormatForLog(payload)}");

			// A null translator means the map has nothing for this item type. The item is then
			// treated the same as an undeserializable one.
			var translator = _blotterTranslatorsMap.GetTranslator(protoBlotterItem.ItemType);
			if (translator == null)
			{
				return null;
			}

			var item = await translator.TranslateAsync(protoBlotterItem, payload, cancellationToken);
			_logger.Info($"Item translation finished for {idForLog}.");

			return item;
		}

		/// <summary>
		/// One static logger is shared by every instance of this class.
		/// </summary>
		private static readonly ILogger _logger =
			LoggerFactory.GetClassLogger(nameof(ProtoBlotterItemTranslator));
	}
}
