/*
 * Defines a protobuf-net response with an operation code and a required symbol id.
 * IProtoCrudResponse exposes the id as Id, and ILoggableProtoObject lets the message describe
 * itself to a log builder.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCrudSymbolRes : IExtensible, IHasPayloadType, IProtoCrudResponse, ILoggableProtoObject
{
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    [return: MaybeNull]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


    [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_SYMBOL_RES)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadType")]
    public ProtoCSPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_SYMBOL_RES;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;

    public void ResetPayloadType() => __pbn__PayloadType = null;


    [ProtoMember(2, IsRequired = true, Name = @"operation")]
    public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

    [ProtoMember(3, IsRequired = true, Name = @"symbolId", DataFormat = DataFormat.TwosComplement)]
    public long SymbolId { get; set; }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

    /// <summary>
    /// Generic response handling reads SymbolId through this mapping.
    /// </summary>
    long IProtoCrudResponse.Id => SymbolId;

    /// <summary>
    /// Logs only Operation and then SymbolId. The payload type and the extension data are not
    /// passed to the builder.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger
            .Property(Operation, "Operation")
            .Property(SymbolId, "SymbolId");
    }
}
