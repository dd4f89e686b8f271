/*
 * Maps a pair of sorting type and sort direction to one ProtoJMSearchSortingType value.
 */
using Core.Connection.Protobuf.JavaMirror.Messages;

namespace  Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProvidersSearchTypeToProtoTypeConverter
    {
        ProtoJMSearchSortingType GetProtoType(StrategyProvidersSortingType strategyProvidersSortingType, SortDirection sortDirection);
    }
}
