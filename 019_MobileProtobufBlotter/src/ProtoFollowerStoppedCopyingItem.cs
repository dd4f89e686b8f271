/*
 * Declares a protobuf-net contract that holds only the shared provider and follower fields 1 to
 * 11, with no amount, currency or digit counts. It does not implement IProtoMoneyDigits, so a type
 * check against that interface is false for this class even though the other follower items pass
 * it. Log passes every field to an IProtoLogBuilder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace Mobile.Protobuf.Blotter
{
    [ProtoContract]
    public class ProtoFollowerStoppedCopyingItem : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps wire fields not mapped to a member, for example the amount fields that other
        /// follower items put at numbers 12 and above.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId { get; set; }
        [ProtoMember(2, IsRequired = true, Name = @"strategyProviderName")]
        public string StrategyProviderName { get; set; }
        [ProtoMember(3, IsRequired = true, Name = @"providerTraderLogin")]
        public long ProviderTraderLogin { get; set; }
        [ProtoMember(4, IsRequired = true, Name = @"providerEnvironment")]
        public string ProviderEnvironment { get; set; }
        [ProtoMember(5, IsRequired = true, Name = @"followerTraderLogin")]
        public long FollowerTraderLogin { get; set; }
        [ProtoMember(6, IsRequired = true, Name = @"followerEnvironment")]
        public string FollowerEnvironment { get; set; }
        [ProtoMember(7, IsRequired = true, Name = @"followerNickname")]
        public string FollowerNickname { get; set; }
        /// <summary>
        /// Required and unsigned, so protobuf-net writes it even when it is 0.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"totalInvestmentLive")]
        public ulong TotalInvestmentLive { get; set; }
        /// <summary>
        /// Created up front and get-only so protobuf-net can add to it on read; an empty list
        /// writes nothing.
        /// </summary>
        [ProtoMember(9, Name = @"roi")]
        public List<ProtoTWRoi> Roi { get; } = new List<ProtoTWRoi>();

        [ProtoMember(10, IsRequired = true, Name = @"allTimeTWRoi")]
        public long AllTimeTWRoi { get; set; }
        /// <summary>
        /// This is the highest field number in this contract.
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name = @"providerUtcCreateTimestamp")]
        public long ProviderUtcCreateTimestamp { get; set; }

        /// <summary>
        /// Logs fields 1 to 11 in field-number order, with Roi logged through ListProperty and
        /// LogCount.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(StrategyProviderName, nameof(StrategyProviderName))
                .Property(ProviderTraderLogin, nameof(ProviderTraderLogin))
                .Property(ProviderEnvironment, nameof(ProviderEnvironment))
                .Property(FollowerTraderLogin, nameof(FollowerTraderLogin))
                .Property(FollowerEnvironment, nameof(FollowerEnvironment))
                .Property(FollowerNickname, nameof(FollowerNickname))
                .Property(TotalInvestmentLive, nameof(TotalInvestmentLive))
                .ListProperty(Roi, nameof(Roi), ListPropertyOptions.LogCount)
                .Property(AllTimeTWRoi, nameof(AllTimeTWRoi))
                .Property(ProviderUtcCreateTimestamp, nameof(ProviderUtcCreateTimestamp));
        }
    }
}
