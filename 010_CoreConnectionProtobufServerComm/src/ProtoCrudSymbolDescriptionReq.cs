/*
 * Defines a protobuf-net request that carries a CRUD operation code and a ProtoSymbolDescription.
 * Its payload type defaults to PROTO_CRUD_SYMBOL_DESCRIPTION_REQ and is exposed as a uint through
 * IHasPayloadType.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCrudSymbolDescriptionReq : IExtensible, IHasPayloadType
{
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    [return: MaybeNull]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


    [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_SYMBOL_DESCRIPTION_REQ)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadType")]
    public ProtoCSPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_SYMBOL_DESCRIPTION_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;

    /// <summary>
    /// Setting the value back to null drops field 1 from the output and makes the getter return the
    /// default again.
    /// </summary>
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [ProtoMember(2, IsRequired = true, Name = @"operation")]
    public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

    /// <summary>
    /// A required sub-message with no initializer. The caller must assign it before the message is
    /// serialized.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"symbolDescription")]
    public ProtoSymbolDescription SymbolDescription { get; set; }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
}
