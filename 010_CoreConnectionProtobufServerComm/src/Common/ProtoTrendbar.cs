/*
 * Describes one price bar in compact form: the volume, the period, the absolute low, and the open,
 * close and high as unsigned distances above the low, with the start time in UTC minutes. Every
 * field except volume uses a nullable backing field with ShouldSerialize and Reset methods. An
 * unset field is therefore left off the wire and reads back as zero. To rebuild the bar, add each
 * delta to Low.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A time bar: low in server format, open, high and close as deltas from the low.
    /// </summary>
    [ProtoContract]
    public class ProtoTrendbar : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"volume")]
        public long Volume { get; set; }

        private ProtoTrendbarPeriod? __pbn__Period;
        [ProtoMember(2, Name = @"period")]
        public ProtoTrendbarPeriod Period
        {
            // An unset period reads as 0, and no member of ProtoTrendbarPeriod has that value (M1
            // is 1). ShouldSerializePeriod tells whether a period was actually sent.
            get => __pbn__Period ?? default;
            set => __pbn__Period = value;
        }
        public bool ShouldSerializePeriod() => __pbn__Period != null;
        public void ResetPeriod() => __pbn__Period = null;

        private long? __pbn__Low;
        [ProtoMember(3, Name = @"low")]
        public long Low
        {
            get => __pbn__Low ?? default;
            set => __pbn__Low = value;
        }
        public bool ShouldSerializeLow() => __pbn__Low != null;
        public void ResetLow() => __pbn__Low = null;

        /// <summary>
        /// The open price is Low plus this delta: with Low 112000 and DeltaOpen 35, the open is
        /// 112035. Because the delta is unsigned, it cannot place a price below the low.
        /// </summary>
        private ulong? __pbn__DeltaOpen;
        [ProtoMember(4, Name = @"deltaOpen")]
        public ulong DeltaOpen
        {
            get => __pbn__DeltaOpen ?? default;
            set => __pbn__DeltaOpen = value;
        }
        public bool ShouldSerializeDeltaOpen() => __pbn__DeltaOpen != null;
        public void ResetDeltaOpen() => __pbn__DeltaOpen = null;

        private ulong? __pbn__DeltaClose;
        [ProtoMember(5, Name = @"deltaClose")]
        public ulong DeltaClose
        {
            get => __pbn__DeltaClose ?? default;
            set => __pbn__DeltaClose = value;
        }
        public bool ShouldSerializeDeltaClose() => __pbn__DeltaClose != null;
        public void ResetDeltaClose() => __pbn__DeltaClose = null;

        private ulong? __pbn__DeltaHigh;
        [ProtoMember(6, Name = @"deltaHigh")]
        public ulong DeltaHigh
        {
            get => __pbn__DeltaHigh ?? default;
            set => __pbn__DeltaHigh = value;
        }
        public bool ShouldSerializeDeltaHigh() => __pbn__DeltaHigh != null;
        public void ResetDeltaHigh() => __pbn__DeltaHigh = null;

        /// <summary>
        /// The start time, counted in whole UTC minutes. Multiply by 60 for seconds, so 100 means
        /// 6000 seconds.
        /// </summary>
        private uint? __pbn__UtcTimestampInMinutes;
        [ProtoMember(7, Name = @"utcTimestampInMinutes")]
        public uint UtcTimestampInMinutes
        {
            get => __pbn__UtcTimestampInMinutes ?? default;
            set => __pbn__UtcTimestampInMinutes = value;
        }
        public bool ShouldSerializeUtcTimestampInMinutes() => __pbn__UtcTimestampInMinutes != null;
        public void ResetUtcTimestampInMinutes() => __pbn__UtcTimestampInMinutes = null;
    }
}
