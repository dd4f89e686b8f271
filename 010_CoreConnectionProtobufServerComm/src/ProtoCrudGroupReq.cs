/*
 * Defines a protobuf-net request that carries an operation code and a ProtoGroup. Generic server
 * code can handle it through IProtoCrudRequest<ProtoGroup> and IProtoRequest, and can log it
 * through ILoggableProtoObject.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCrudGroupReq : IExtensible, IHasPayloadType, IProtoCrudRequest<ProtoGroup>, IProtoRequest, ILoggableProtoObject
{
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Null until assigned. While null, the getter falls back to PROTO_CRUD_GROUP_REQ and field 1
    /// is not serialized.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    [return: MaybeNull]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


    [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_GROUP_REQ)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadType")]
    public ProtoCSPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_GROUP_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;

    public void ResetPayloadType() => __pbn__PayloadType = null;

    [ProtoMember(2, IsRequired = true, Name = @"operation")]
    public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

    [ProtoMember(3, IsRequired = true, Name = @"group")]
    public ProtoGroup Group { get; set; }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

    /// <summary>
    /// This explicit implementation maps the generic Item onto Group. Assigning Item through the
    /// interface therefore replaces Group on this same object.
    /// </summary>
    ProtoGroup IProtoCrudRequest<ProtoGroup>.Item
    {
        get => Group;
        set => Group = value;
    }

    /// <summary>
    /// Adds Operation and then Group to the supplied builder, in that order. The payload type and
    /// the extension data are not passed to the builder.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(Operation, "Operation")
            .Property(Group, "Group");
    }
}
