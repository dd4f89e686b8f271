/*
 * Defines a protobuf-net request that carries a CRUD operation code and a ProtoLiquidityFeedSymbol
 * body. Its payload type defaults to PROTO_CRUD_LIQUIDITY_FEED_SYMBOL_REQ and is exposed as a uint
 * through IHasPayloadType.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCrudLiquidityFeedSymbolReq : IExtensible, IHasPayloadType
{
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Null means not set explicitly. The getter then returns PROTO_CRUD_LIQUIDITY_FEED_SYMBOL_REQ,
    /// and ShouldSerializePayloadType suppresses field 1.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    [return: MaybeNull]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
        Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


    [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_LIQUIDITY_FEED_SYMBOL_REQ)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadType")]
    public ProtoCSPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_LIQUIDITY_FEED_SYMBOL_REQ;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;

    public void ResetPayloadType() => __pbn__PayloadType = null;

    [ProtoMember(2, IsRequired = true, Name = @"operation")]
    public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

    /// <summary>
    /// DataFormat.Default writes this sub-message length-prefixed, the same as omitting DataFormat.
    /// Because the field is required, it is included on every serialize.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"liquidityFeedSymbol", DataFormat = DataFormat.Default)]
    public ProtoLiquidityFeedSymbol LiquidityFeedSymbol { get; set; }

    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
}
