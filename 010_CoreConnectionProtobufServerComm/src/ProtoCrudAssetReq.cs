/*
 * Defines a protobuf-net message that carries a CRUD operation code and a ProtoAsset body. Its
 * payload type defaults to PROTO_CRUD_ASSET_REQ, and IHasPayloadType exposes that payload type as
 * a uint.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCrudAssetReq : IExtensible, IHasPayloadType
{
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Null means the payload type was never set explicitly. The getter then reports
    /// PROTO_CRUD_ASSET_REQ, and ShouldSerializePayloadType leaves field 1 off the wire.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    [return: MaybeNull]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


    [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_ASSET_REQ)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadType")]
    public ProtoCSPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_ASSET_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;

    public void ResetPayloadType() => __pbn__PayloadType = null;

    [ProtoMember(2, IsRequired = true, Name = @"operation")]
    public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

    [ProtoMember(3, IsRequired = true, Name = @"asset")]
    public ProtoAsset Asset { get; set; }

    /// <summary>
    /// The checked cast throws OverflowException, rather than wrapping, if the enum's numeric value
    /// does not fit in a uint.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
}
