/*
 * Links a deal id to the volume matched against it and the time of that match. Those three fields
 * are required and always written. The execution price is optional and reads as 0 when not sent.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A deal that offsets or is offset by another, with the volume matched.
    /// </summary>
    [ProtoContract]
    public class ProtoDealOffset : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"dealId")]
        public long DealId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"volume")]
        public long Volume { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"executionTimestamp")]
        public long ExecutionTimestamp { get; set; }

        /// <summary>
        /// The getter returns 0 both for a missing price and for an explicit 0.0.
        /// ShouldSerializeExecutionPrice is what tells them apart, and ResetExecutionPrice makes
        /// the price absent again.
        /// </summary>
        private double? __pbn__ExecutionPrice;
        [ProtoMember(4, Name = @"executionPrice")]
        public double ExecutionPrice
        {
            get => __pbn__ExecutionPrice ?? default;
            set => __pbn__ExecutionPrice = value;
        }
        public bool ShouldSerializeExecutionPrice() => __pbn__ExecutionPrice != null;
        public void ResetExecutionPrice() => __pbn__ExecutionPrice = null;
    }
}
