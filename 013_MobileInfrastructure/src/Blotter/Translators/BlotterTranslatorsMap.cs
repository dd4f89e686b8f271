/*
 * Registry of payload translators keyed by proto item type. It finds a translator and its payload
 * type, and maps lists of item types between proto and domain in both directions. Unknown types
 * are logged as warnings and left out rather than raising errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
	[Export(InstanceKind.Single, "Blotter", typeof(IBlotterTranslatorsMap))]
	public class BlotterTranslatorsMap : IBlotterTranslatorsMap
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterTranslatorsMap));

		private readonly IBlotterPayloadTranslator[] _translatorsCopy;

		public BlotterTranslatorsMap(IEnumerable<IBlotterPayloadTranslator> translators)
		{
			_translatorsCopy = translators.ToArray();
		}

		public IBlotterPayloadTranslator GetTranslator(ProtoBlotterItemType protoBlotterItemType)
		{
			// SingleOrDefault throws InvalidOperationException if two translators declare the same
			// ProtoItemType, so that value must be unique; when none matches, null is returned.
			var translator = _translatorsCopy.SingleOrDefault(x => x.ProtoItemType == protoBlotterItemType);

			if (translator is null)
			{
				_logger.Warn($"Unknown {nameof(ProtoBlotterItemType)}: {protoBlotterItemType}");
			}

			return translator;
		}

		/// <summary>
		/// Proto types without a translator are dropped after the warning, and Distinct removes
		/// domain types that several translators share.
		/// </summary>
		public IReadOnlyList<BlotterItemType> ToDomainTypes(IEnumerable<ProtoBlotterItemType> protoBlotterItemTypes)
		{
			return protoBlotterItemTypes
				.Select(GetTranslator)
				.ExceptNull()
				.SelectMany(translator => translator.DomainItemTypes)
				.Distinct()
				.ToArray();
		}

		public Type GetProtoPayloadType(ProtoBlotterItemType protoBlotterItemType)
		{
			var translator = GetTranslator(protoBlotterItemType);
			return translator?.ProtoPayloadType;
		}

		public IReadOnlyList<ProtoBlotterItemType> ToProtoTypes(IEnumerable<BlotterItemType> domainBlotterItemTypes)
		{
			return domainBlotterItemTypes
				.SelectMany(GetProtoTypesFromTranslators)
				.Distinct()
				.ToArray();
		}

		/// <summary>
		/// Several translators may list the same domain type, so one domain type can expand to
		/// several proto types, which ToProtoTypes then dedupes.
		/// </summary>
		private IEnumerable<ProtoBlotterItemType> GetProtoTypesFromTranslators(BlotterItemType blotterItemType)
		{
			var translators = _translatorsCopy.Where(x => x.DomainItemTypes.Contains(blotterItemType))
				.ToArray();

			if (translators.IsEmpty())
			{
				_logger.Warn($"No translators for {nameof(BlotterItemType)}: [{blotterItemType}]");
			}

			return translators.Select(t => t.ProtoItemType);
		}
	}
}
