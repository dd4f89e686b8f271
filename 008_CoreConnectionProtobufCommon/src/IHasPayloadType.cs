namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// A protobuf message that knows its own payload type code, the number that travels in
    /// ProtoMessage.PayloadType and that the map modules turn back into a type.
    /// </summary>
    public interface IHasPayloadType
    {
        uint PayloadType { get; }
    }
}
