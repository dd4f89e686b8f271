/*
 * Exposes a get-only list of assets; callers change the list's contents rather than replacing it.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    public interface IProtoAssetCollectionResponse
    {
        System.Collections.Generic.List<ProtoAsset> Asset { get; }
    }
}
