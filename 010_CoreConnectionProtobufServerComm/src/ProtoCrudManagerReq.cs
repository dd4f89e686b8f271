/*
 * Defines a protobuf-net request that carries an operation code and a ProtoManager. Generic server
 * code can work with it through IProtoCrudRequest<ProtoManager> and IProtoRequest, and can log it
 * through ILoggableProtoObject.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCrudManagerReq : IExtensible, IHasPayloadType, IProtoCrudRequest<ProtoManager>, IProtoRequest, ILoggableProtoObject
{
    /// <summary>
    /// Keeps fields that were read from the wire but are not mapped here, so they survive a later
    /// serialize. GetExtensionObject creates it only when createIfMissing is true.
    /// </summary>
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    [return: MaybeNull]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


    [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_MANAGER_REQ)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadType")]
    public ProtoCSPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_MANAGER_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;

    public void ResetPayloadType() => __pbn__PayloadType = null;

    [ProtoMember(2, IsRequired = true, Name = @"operation")]
    public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

    [ProtoMember(3, IsRequired = true, Name = @"manager")]
    public ProtoManager Manager { get; set; }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

    /// <summary>
    /// Reading or writing Item through the generic interface reads or writes Manager on this
    /// object.
    /// </summary>
    ProtoManager IProtoCrudRequest<ProtoManager>.Item
    {
        get => Manager;
        set => Manager = value;
    }

    /// <summary>
    /// Logs Manager first and then Operation. This order is the reverse of the group request.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(Manager, "Manager")
            .Property(Operation, "Operation");
    }
}
