using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace Mobile.Protobuf.Blotter
{
    /// <summary>
    /// Protobuf contract for a followed strategy resumed by its provider, seen from the follower's
    /// side: TraderLogin is the follower's own account. Field numbers are chosen here (no other
    /// place gives them) and shared by the five following messages.
    /// </summary>
    [ProtoContract]
    public class ProtoFollowingStrategyProviderResumedItem : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        private uint? __pbn__MoneyDigits;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }
        [ProtoMember(2, IsRequired = true, Name = @"strategyProviderName")]
        public string StrategyProviderName { get; set; }
        [ProtoMember(3, IsRequired = true, Name = @"strategyFollowerId")]
        public long StrategyFollowerId { get; set; }

        /// <summary>
        /// The invested amount, scaled by MoneyDigits.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"investment")]
        public long Investment { get; set; }
        [ProtoMember(5, IsRequired = true, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }

        /// <summary>
        /// Get-only and pre-created, so decoding appends into it and it is never null.
        /// </summary>
        [ProtoMember(6, Name = @"roi")]
        public List<ProtoTWRoi> Roi { get; } = new List<ProtoTWRoi>();

        [ProtoMember(7, IsRequired = true, Name = @"allTimeTWRoi")]
        public long AllTimeTWRoi { get; set; }

        /// <summary>
        /// Reads 0 when unset; check ShouldSerializeMoneyDigits before relying on a zero.
        /// </summary>
        [ProtoMember(8, Name = @"moneyDigits")]
        public uint MoneyDigits { get => __pbn__MoneyDigits.GetValueOrDefault(); set => __pbn__MoneyDigits = value; }

        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        /// <summary>
        /// MoneyDigits is logged with its presence flag, and Roi only by count.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(TraderLogin, nameof(TraderLogin))
                .Property(StrategyProviderName, nameof(StrategyProviderName))
                .Property(StrategyFollowerId, nameof(StrategyFollowerId))
                .Property(Investment, nameof(Investment))
                .Property(DepositCurrency, nameof(DepositCurrency))
                .ListProperty(Roi, nameof(Roi), ListPropertyOptions.LogCount)
                .Property(AllTimeTWRoi, nameof(AllTimeTWRoi))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits));
        }
    }
}
