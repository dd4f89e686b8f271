/*
 * Builds the filter for a strategy provider search. It holds paging counts, a name, a live flag, a
 * balance, min/max ranges for ROI, followers, managed funds and fees, a sort order, two timestamps
 * and a broker name. Scalars use nullable backing fields so only assigned filters reach the wire,
 * while range members are plain object references written only when non-null. The payload type
 * defaults to JM_STRATEGY_PROVIDER_SEARCH_REQ and is exposed as a uint through IHasPayloadType.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMStrategyProviderSearchReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.JM_STRATEGY_PROVIDER_SEARCH_REQ)]
        public ProtoJMPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.JM_STRATEGY_PROVIDER_SEARCH_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Skip and Limit read 0 when unset, and their ShouldSerialize methods are the only way to
        /// tell that apart from an explicit 0. Assigning 0 still puts the field on the wire.
        /// </summary>
        private int? __pbn__Skip;
        [ProtoMember(2, Name = "skip")]
        public int Skip { get => this.__pbn__Skip ?? default; set => this.__pbn__Skip = value; }
        public bool ShouldSerializeSkip() => this.__pbn__Skip != null;
        public void ResetSkip() => this.__pbn__Skip = null;

        private int? __pbn__Limit;
        [ProtoMember(3, Name = "limit")]
        public int Limit { get => this.__pbn__Limit ?? default; set => this.__pbn__Limit = value; }
        public bool ShouldSerializeLimit() => this.__pbn__Limit != null;
        public void ResetLimit() => this.__pbn__Limit = null;

        /// <summary>
        /// An unset name reads as an empty string, but only an assigned value, even an empty one,
        /// is sent. Assigning "" therefore differs from leaving it unset.
        /// </summary>
        private string __pbn__StrategyProviderName;
        [ProtoMember(4, Name = "strategyProviderName")]
        [DefaultValue("")]
        public string StrategyProviderName { get => this.__pbn__StrategyProviderName ?? ""; set => this.__pbn__StrategyProviderName = value; }
        public bool ShouldSerializeStrategyProviderName() => this.__pbn__StrategyProviderName != null;
        public void ResetStrategyProviderName() => this.__pbn__StrategyProviderName = null;

        /// <summary>
        /// Reads false both when absent and when explicitly false. ResetLive drops it from the
        /// request after it was set.
        /// </summary>
        private bool? __pbn__Live;
        [ProtoMember(5, Name = "live")]
        public bool Live { get => this.__pbn__Live ?? default; set => this.__pbn__Live = value; }
        public bool ShouldSerializeLive() => this.__pbn__Live != null;
        public void ResetLive() => this.__pbn__Live = null;

        /// <summary>
        /// A single value rather than a range, and this class carries no MoneyDigits, so its scale
        /// is not defined here.
        /// </summary>
        private long? __pbn__Balance;
        [ProtoMember(6, Name = "balance")]
        public long Balance { get => this.__pbn__Balance ?? default; set => this.__pbn__Balance = value; }
        public bool ShouldSerializeBalance() => this.__pbn__Balance != null;
        public void ResetBalance() => this.__pbn__Balance = null;

        /// <summary>
        /// Range filters are references with no backing field. protobuf-net skips a null reference
        /// member, so leaving one null omits that filter entirely.
        /// </summary>
        [ProtoMember(7, Name = "roi")]
        public ProtoLongRange Roi { get; set; }

        [ProtoMember(8, Name = "allTimeRoi")]
        public ProtoLongRange AllTimeRoi { get; set; }

        private ProtoTimeFrameRoi? __pbn__TimeFrameRoi;
        [ProtoMember(9, Name = "timeFrameRoi")]
        public ProtoTimeFrameRoi TimeFrameRoi { get => this.__pbn__TimeFrameRoi ?? default; set => this.__pbn__TimeFrameRoi = value; }
        public bool ShouldSerializeTimeFrameRoi() => this.__pbn__TimeFrameRoi != null;
        public void ResetTimeFrameRoi() => this.__pbn__TimeFrameRoi = null;

        /// <summary>
        /// Followers and the three fee filters use ProtoIntRange, while ROI, all-time ROI and
        /// managed funds use ProtoLongRange, so only the latter accept bounds beyond int.
        /// </summary>
        [ProtoMember(10, Name = "followersAmount")]
        public ProtoIntRange FollowersAmount { get; set; }

        [ProtoMember(11, Name = "fundsInManagement")]
        public ProtoLongRange FundsInManagement { get; set; }

        [ProtoMember(12, Name = "commissionRate")]
        public ProtoIntRange CommissionRate { get; set; }

        [ProtoMember(13, Name = "managementFee")]
        public ProtoIntRange ManagementFee { get; set; }

        [ProtoMember(14, Name = "performanceFee")]
        public ProtoIntRange PerformanceFee { get; set; }

        /// <summary>
        /// Until assigned, the getter reports the enum's zero value and nothing is written for the
        /// sort order.
        /// </summary>
        private ProtoJMSearchSortingType? __pbn__SearchSortingType;
        [ProtoMember(15, Name = "searchSortingType")]
        public ProtoJMSearchSortingType SearchSortingType { get => this.__pbn__SearchSortingType ?? default; set => this.__pbn__SearchSortingType = value; }
        public bool ShouldSerializeSearchSortingType() => this.__pbn__SearchSortingType != null;
        public void ResetSearchSortingType() => this.__pbn__SearchSortingType = null;

        /// <summary>
        /// ToTimestamp and LastDealTimestamp are raw longs with no conversion here, and each is
        /// sent only when assigned.
        /// </summary>
        private long? __pbn__ToTimestamp;
        [ProtoMember(16, Name = "toTimestamp")]
        public long ToTimestamp { get => this.__pbn__ToTimestamp ?? default; set => this.__pbn__ToTimestamp = value; }
        public bool ShouldSerializeToTimestamp() => this.__pbn__ToTimestamp != null;
        public void ResetToTimestamp() => this.__pbn__ToTimestamp = null;

        private long? __pbn__LastDealTimestamp;
        [ProtoMember(17, Name = "lastDealTimestamp")]
        public long LastDealTimestamp { get => this.__pbn__LastDealTimestamp ?? default; set => this.__pbn__LastDealTimestamp = value; }
        public bool ShouldSerializeLastDealTimestamp() => this.__pbn__LastDealTimestamp != null;
        public void ResetLastDealTimestamp() => this.__pbn__LastDealTimestamp = null;

        private string __pbn__BrokerNameForIsolatedPlant;
        [ProtoMember(18, Name = "brokerNameForIsolatedPlant")]
        [DefaultValue("")]
        public string BrokerNameForIsolatedPlant { get => this.__pbn__BrokerNameForIsolatedPlant ?? ""; set => this.__pbn__BrokerNameForIsolatedPlant = value; }
        public bool ShouldSerializeBrokerNameForIsolatedPlant() => this.__pbn__BrokerNameForIsolatedPlant != null;
        public void ResetBrokerNameForIsolatedPlant() => this.__pbn__BrokerNameForIsolatedPlant = null;

        /// <summary>
        /// The checked conversion throws OverflowException for a negative enum value instead of
        /// yielding a wrapped uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
