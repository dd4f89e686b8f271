/*
 * Deserializes raw protobuf payload bytes into an object, selected by blotter item type.
 */
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
  public interface IBlotterPayloadDeserializer
  {
    object Deserialize(byte[] protoPayload, ProtoBlotterItemType itemType);
  }
}
