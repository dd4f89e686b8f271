/*
 * Defines a protobuf-net response with an operation code, a required group id and an optional
 * ProtoGroup. Through IProtoCrudResponse, generic code can read the id as Id without knowing the
 * concrete message type.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCrudGroupRes : IExtensible, IHasPayloadType, IProtoCrudResponse
{
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    [return: MaybeNull]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


    [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_GROUP_RES)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadType")]
    public ProtoCSPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_GROUP_RES;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;

    public void ResetPayloadType() => __pbn__PayloadType = null;


    [ProtoMember(2, IsRequired = true, Name = @"operation")]
    public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

    /// <summary>
    /// Encoded as a plain varint. Because the field is required, it is written even when it is 0.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"groupId", DataFormat = DataFormat.TwosComplement)]
    public long GroupId { get; set; }

    /// <summary>
    /// This field is optional: a null Group is left out of the output, whereas fields 2 and 3 are
    /// required.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"group")]
    public ProtoGroup Group { get; set; }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

    /// <summary>
    /// Maps the interface's Id to GroupId, so generic response handling sees the same value.
    /// </summary>
    long IProtoCrudResponse.Id => GroupId;
}
