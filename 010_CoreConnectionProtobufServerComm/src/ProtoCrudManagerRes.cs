/*
 * Defines a protobuf-net response with an operation code and a required manager id.
 * IProtoCrudResponse exposes the id as Id, so generic code can read it from any CRUD response.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCrudManagerRes : IExtensible, IHasPayloadType, IProtoCrudResponse
{
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    [return: MaybeNull]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


    [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_MANAGER_RES)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadType")]
    public ProtoCSPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_MANAGER_RES;
        set => __pbn__PayloadType = value;
    }

    /// <summary>
    /// protobuf-net calls this method by naming convention. When it returns false, field 1 is
    /// omitted, and a reader still sees PROTO_CRUD_MANAGER_RES through the getter's fallback.
    /// </summary>
    public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;

    public void ResetPayloadType() => __pbn__PayloadType = null;


    [ProtoMember(2, IsRequired = true, Name = @"operation")]
    public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

    /// <summary>
    /// Written as a plain varint, even when it is 0, because the field is required.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"managerId", DataFormat = DataFormat.TwosComplement)]
    public long ManagerId { get; set; }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

    long IProtoCrudResponse.Id => ManagerId;
}
