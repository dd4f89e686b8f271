/*
 * Holds one time-weighted ROI point for a strategy provider, as three required longs: the provider
 * id, a timestamp and the ROI value. It has no payload type and no IHasPayloadType routing of its
 * own.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTWRoiByProvider : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        [ProtoMember(2, Name = "timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        /// <summary>
        /// A raw long with no scale field in this class, and being required it is written even when
        /// 0.
        /// </summary>
        [ProtoMember(3, Name = "providerTimeWeightedRoi", IsRequired = true)]
        public long ProviderTimeWeightedRoi { get; set; }
    }
}
