using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// An execution event as the activity feed (blotter) keeps it: the parts of ProtoExecutionEvent
    /// the feed shows, with the trader login and symbol name the event belongs to. It travels as the
    /// payload bytes of a feed item, so it carries no payloadType field; its code in
    /// ProtoCSPayloadType serves only the type map.
    /// Field numbers are chosen here (none is given elsewhere); the nested parts keep the numbers
    /// they have in ProtoExecutionEvent.
    /// </summary>
    [ProtoContract]
    public class ProtoCSBlotterExecutionEvent : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }

        private string __pbn__SymbolName;
        [ProtoMember(2, Name = @"symbolName")]
        [DefaultValue("")]
        public string SymbolName
        {
            get => __pbn__SymbolName ?? "";
            set => __pbn__SymbolName = value;
        }
        public bool ShouldSerializeSymbolName() => __pbn__SymbolName != null;
        public void ResetSymbolName() => __pbn__SymbolName = null;

        [ProtoMember(3, Name = @"position")]
        public ProtoPosition Position { get; set; }

        [ProtoMember(4, Name = @"order")]
        public ProtoOrder Order { get; set; }

        [ProtoMember(5, Name = @"deal")]
        public ProtoDeal Deal { get; set; }

        [ProtoMember(6, Name = @"depositWithdraw")]
        public ProtoDepositWithdraw DepositWithdraw { get; set; }
    }
}
