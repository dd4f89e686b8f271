/*
 * Holds one range bar as a protobuf-net message. Timestamp, open, high and low are required and
 * always written. Close and volume are optional, and each keeps a nullable backing field so an
 * unset value can be told apart from a real 0.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A range bar: a bar that closes when the price has moved its height; prices in server format. The
    /// bar being built has no close yet.
    /// </summary>
    [ProtoContract]
    public class ProtoRangebar : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"timestamp")]
        public long Timestamp { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"open")]
        public long Open { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"high")]
        public long High { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"low")]
        public long Low { get; set; }

        /// <summary>
        /// The getter turns null into 0, so read ShouldSerializeClose rather than Close to tell a
        /// bar that is still being built from one that closed at 0.
        /// </summary>
        private long? __pbn__Close;
        [ProtoMember(5, Name = @"close")]
        public long Close
        {
            get => __pbn__Close ?? default;
            set => __pbn__Close = value;
        }
        public bool ShouldSerializeClose() => __pbn__Close != null;
        public void ResetClose() => __pbn__Close = null;

        /// <summary>
        /// Volume follows the same rule: setting it to 0 still marks it as set, and the 0 is
        /// written.
        /// </summary>
        private long? __pbn__Volume;
        [ProtoMember(6, Name = @"volume")]
        public long Volume
        {
            get => __pbn__Volume ?? default;
            set => __pbn__Volume = value;
        }
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;
    }
}
