/*
 * A nested record pairing a ProtoTimeFrameRoi with a long roi; it has no type tag, does not
 * implement IHasPayloadType, and both of its fields are marked required.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMPeriodTWRoi : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "timeFrameRoi", IsRequired = true)]
        public ProtoTimeFrameRoi TimeFrameRoi { get; set; }

        /// <summary>
        /// Written even when it is 0, because of IsRequired.
        /// </summary>
        [ProtoMember(2, Name = "roi", IsRequired = true)]
        public long Roi { get; set; }
    }
}
