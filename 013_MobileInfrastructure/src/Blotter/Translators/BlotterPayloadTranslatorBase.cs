/*
 * Generic base for payload translators: it exposes TProtoPayload as ProtoPayloadType, which the
 * map hands to the deserializer, and casts the deserialized object back to that type before
 * calling the typed overload.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public abstract class BlotterPayloadTranslatorBase<TProtoPayload> : IBlotterPayloadTranslator
	{
		public Type ProtoPayloadType { get; } = typeof(TProtoPayload);

		public abstract ProtoBlotterItemType ProtoItemType { get; }

		public abstract BlotterItemType[] DomainItemTypes { get; }

		public async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, object deserializedPayload, IPublicCancellationToken cancellationToken)
		{
			// The cast throws InvalidCastException if the object isn't a TProtoPayload.
			return await TranslateAsync(protoBlotterItem, (TProtoPayload)deserializedPayload, cancellationToken);
		}

		protected abstract Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, TProtoPayload protoPayload, IPublicCancellationToken cancellationToken);
	}
}
