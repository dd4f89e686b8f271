/*
 * Defines a protobuf-net response with no body beyond its payload type. Because that type defaults
 * to PROTO_CRUD_TRENDBAR_RES, an empty message still decodes to the right type through the
 * getter's fallback.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCrudTrendbarRes : IExtensible, IHasPayloadType
{
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;

    [return: MaybeNull]
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);


    [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_TRENDBAR_RES)]
    [ProtoMember(1, IsRequired = false, Name = @"payloadType")]
    public ProtoCSPayloadType PayloadType
    {
        get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_TRENDBAR_RES;
        set => __pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;

    public void ResetPayloadType() => __pbn__PayloadType = null;

    /// <summary>
    /// The checked cast throws OverflowException, rather than wrapping, if the enum value does not
    /// fit in a uint.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
}
