/*
 * Carries the details of a trading account creation as a protobuf-net message and passes them to a
 * proto log builder. All five members are marked required, so each one is written on the wire even
 * when it holds its default value, and Log records them without any presence flags.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;

namespace Mobile.Protobuf.Blotter
{
    [ProtoContract]
    public class ProtoBlotterAccountCreateItem : IExtensible, ILoggableProtoObject
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;
        
               [ProtoMember(1, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }
        
          /// <summary>
          /// Tag numbers do not follow declaration order: DepositCurrency is tag 3 and Live is tag
          /// 2. The wire format uses the tags, so renumbering any member breaks compatibility with
          /// existing senders and readers.
          /// </summary>
          [ProtoMember(3, IsRequired = true, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }
        
          [ProtoMember(2, IsRequired = true, Name = @"live")]
        public bool Live { get; set; }
        
        [ProtoMember(4, IsRequired = true, Name = @"leverageInCents")]
        public long LeverageInCents { get; set; }
        
        [ProtoMember(5, IsRequired = true, Name = @"traderAccountType")]
        public ProtoAccountType TraderAccountType { get; set; }

        public void Log(IProtoLogBuilder protoLogger)
        => protoLogger
            .Property(TraderLogin, nameof(TraderLogin))
            .Property(TraderAccountType, nameof(TraderAccountType))
            .Property(DepositCurrency, nameof(DepositCurrency))
            .Property(LeverageInCents, nameof(LeverageInCents))
            .Property(Live, nameof(Live));
    }
}
