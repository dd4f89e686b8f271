using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A range bar: a bar that closes when the price has moved its height, prices in server format.
    /// </summary>
    [ProtoContract]
    public class ProtoRangebar : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private long? __pbn__Low;
        [ProtoMember(1, Name = @"low")]
        public long Low
        {
            get => __pbn__Low ?? default;
            set => __pbn__Low = value;
        }
        public bool ShouldSerializeLow() => __pbn__Low != null;
        public void ResetLow() => __pbn__Low = null;

        private ulong? __pbn__DeltaOpen;
        [ProtoMember(2, Name = @"deltaOpen")]
        public ulong DeltaOpen
        {
            get => __pbn__DeltaOpen ?? default;
            set => __pbn__DeltaOpen = value;
        }
        public bool ShouldSerializeDeltaOpen() => __pbn__DeltaOpen != null;
        public void ResetDeltaOpen() => __pbn__DeltaOpen = null;

        private ulong? __pbn__DeltaClose;
        [ProtoMember(3, Name = @"deltaClose")]
        public ulong DeltaClose
        {
            get => __pbn__DeltaClose ?? default;
            set => __pbn__DeltaClose = value;
        }
        public bool ShouldSerializeDeltaClose() => __pbn__DeltaClose != null;
        public void ResetDeltaClose() => __pbn__DeltaClose = null;

        private ulong? __pbn__DeltaHigh;
        [ProtoMember(4, Name = @"deltaHigh")]
        public ulong DeltaHigh
        {
            get => __pbn__DeltaHigh ?? default;
            set => __pbn__DeltaHigh = value;
        }
        public bool ShouldSerializeDeltaHigh() => __pbn__DeltaHigh != null;
        public void ResetDeltaHigh() => __pbn__DeltaHigh = null;

        private long? __pbn__Volume;
        [ProtoMember(5, Name = @"volume")]
        public long Volume
        {
            get => __pbn__Volume ?? default;
            set => __pbn__Volume = value;
        }
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;

        private long? __pbn__Timestamp;
        [ProtoMember(6, Name = @"timestamp")]
        public long Timestamp
        {
            get => __pbn__Timestamp ?? default;
            set => __pbn__Timestamp = value;
        }
        public bool ShouldSerializeTimestamp() => __pbn__Timestamp != null;
        public void ResetTimestamp() => __pbn__Timestamp = null;
    }
}
