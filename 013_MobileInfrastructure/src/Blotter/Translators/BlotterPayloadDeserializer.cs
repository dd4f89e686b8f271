/*
 * Turns a raw protobuf payload into the CLR object for its blotter item type, using the payload
 * type that the item's translator declares; an item type without a translator gives null and
 * nothing is deserialized.
 */
using Core.Container.Attributes;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
	[Export(InstanceKind.Single, typeof(IBlotterPayloadDeserializer))]
	public class BlotterPayloadDeserializer : IBlotterPayloadDeserializer
	{
		private readonly IBlotterTranslatorsMap _blotterTranslatorsMap;
		private readonly IProtoDeserializer _protoDeserializer;

		public BlotterPayloadDeserializer(IProtoDeserializer protoDeserializer, IBlotterTranslatorsMap blotterTranslatorsMap)
		{
			_protoDeserializer = protoDeserializer;
			_blotterTranslatorsMap = blotterTranslatorsMap;
		}

		public object Deserialize(byte[] protoPayload, ProtoBlotterItemType itemType)
		{
			var type = _blotterTranslatorsMap.GetProtoPayloadType(itemType);
			if (type != null)
			{
				return _protoDeserializer.Deserialize(protoPayload, type);
			}
			return null;
		}
	}
}
