/*
 * Carries one tick as a protobuf message with two required 64-bit fields, and exposes Timestamp
 * both as its Id and, read as milliseconds, as a DateTime stamp.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Core.Framework.Extension.Connection;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// One tick; in a list, the timestamp and tick may be deltas from the previous item.
    /// </summary>
    [ProtoContract]
    public class ProtoTickData : IExtensible, ITickDataInServerFormat, IId, IStampable<DateTime>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"timestamp")]
        public long Timestamp { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"tick")]
        public long Tick { get; set; }

        /// <summary>
        /// Id and CreationStamp read Timestamp exactly as stored, so on an item that holds a delta
        /// they give the delta, not an absolute time.
        /// </summary>
        public long Id => Timestamp;

        public DateTime CreationStamp => Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(Timestamp);
    }
}
