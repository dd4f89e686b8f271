/*
 * Maps a strategy provider sorting choice and a sort direction to the protobuf search sorting
 * value. Each of the three sorting types has a helper that picks its descending or ascending proto
 * value, giving six valid pairs. Any other sorting type or direction throws
 * ArgumentOutOfRangeException naming the bad argument and its value. The class keeps no state.
 */
using System;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;

namespace Mobile.Domain.Copy.StrategyProviders
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProvidersSearchTypeToProtoTypeConverter))]
    public class StrategyProvidersSearchTypeToProtoTypeConverter : IStrategyProvidersSearchTypeToProtoTypeConverter
    {
        /// <summary>
        /// Example: Copiers with Ascending goes to the copies helper and yields CopiersAsc;
        /// CopyingCapitals with Descending yields CopyingCapitalsDesc.
        /// </summary>
        public ProtoJMSearchSortingType GetProtoType(StrategyProvidersSortingType strategyProvidersSortingType, SortDirection sortDirection)
        {
            switch (strategyProvidersSortingType)
            {
                case StrategyProvidersSortingType.Roi: return GetProtoDirectionForRoi(sortDirection);
                case StrategyProvidersSortingType.Copiers: return GetProtoDirectionForCopies(sortDirection);
                case StrategyProvidersSortingType.CopyingCapitals: return GetProtoDirectionForFunds(sortDirection);
                // The sorting type is checked before the direction, so an invalid type throws even
                // when the direction is valid.
                default: throw new ArgumentOutOfRangeException(nameof(strategyProvidersSortingType), strategyProvidersSortingType, null);
            }
        }

        private ProtoJMSearchSortingType GetProtoDirectionForRoi(SortDirection sortDirection)
        {
            switch (sortDirection)
            {
                case SortDirection.Descending: return ProtoJMSearchSortingType.RoiDesc;
                case SortDirection.Ascending: return ProtoJMSearchSortingType.RoiAsc;
                default: throw new ArgumentOutOfRangeException(nameof(sortDirection), sortDirection, null);
            }
        }

        private ProtoJMSearchSortingType GetProtoDirectionForCopies(SortDirection sortDirection)
        {
            switch (sortDirection)
            {
                case SortDirection.Descending: return ProtoJMSearchSortingType.CopiersDesc;
                case SortDirection.Ascending: return ProtoJMSearchSortingType.CopiersAsc;
                default: throw new ArgumentOutOfRangeException(nameof(sortDirection), sortDirection, null);
            }
        }

        /// <summary>
        /// Funds here means the CopyingCapitals sorting type.
        /// </summary>
        private ProtoJMSearchSortingType GetProtoDirectionForFunds(SortDirection sortDirection)
        {
            switch (sortDirection)
            {
                case SortDirection.Descending: return ProtoJMSearchSortingType.CopyingCapitalsDesc;
                case SortDirection.Ascending: return ProtoJMSearchSortingType.CopyingCapitalsAsc;
                default: throw new ArgumentOutOfRangeException(nameof(sortDirection), sortDirection, null);
            }
        }
    }
}
