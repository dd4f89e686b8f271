/*
 * Defines a protobuf-net response that carries a CRUD operation code and an asset id. Its payload
 * type defaults to PROTO_CRUD_ASSET_RES and is exposed as a uint through IHasPayloadType.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCrudAssetRes : IExtensible, IHasPayloadType
{
    /// <summary>
    /// Holds fields read from the wire that this class does not map, so they are kept when the
    /// object is serialized again. GetExtensionObject creates it lazily, and only when
    /// createIfMissing is true.
    /// </summary>
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    [return: MaybeNull]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


    [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_ASSET_RES)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadType")]
    public ProtoCSPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_ASSET_RES;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;

    public void ResetPayloadType() => __pbn__PayloadType = null;

    [ProtoMember(2, IsRequired = true, Name = @"operation")]
    public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

    /// <summary>
    /// TwosComplement writes the long as a plain varint, so a negative id costs ten bytes. Because
    /// the field is required, it is written even when it is 0.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"assetId", DataFormat = DataFormat.TwosComplement)]
    public long AssetId { get; set; }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
}
