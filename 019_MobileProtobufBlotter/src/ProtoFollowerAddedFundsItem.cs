/*
 * Defines two protobuf-net message contracts that carry the same strategy provider and follower
 * identity fields, a live investment total, repeated ROI entries, a currency and two optional
 * digit counts. They differ only in field 12, which holds AdditionalInvestedAmount in one and
 * WithdrawnAmount in the other, so the number alone does not tell a reader which message it is
 * decoding. protobuf-net reads and writes each object through the ProtoMember numbers and calls
 * the ShouldSerialize and Reset pairs for the optional fields 14 and 15. Log pushes the same
 * values through an IProtoLogBuilder chain.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace Mobile.Protobuf.Blotter
{
    /// <summary>
    /// Field numbers, not property names, identify values on the wire, so renumbering a ProtoMember
    /// breaks compatibility with any peer that uses this contract, while renaming a property does
    /// not.
    /// </summary>
    [ProtoContract]
    public class ProtoFollowerAddedFundsItem : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        /// <summary>
        /// Holds fields that protobuf-net finds on the wire but that have no ProtoMember here, so
        /// they can be kept through a read-then-write round trip.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Nullable backing for MoneyDigits: null means field 14 was never set or read, which the
        /// public uint getter cannot show because it returns 0 in that case.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        private uint? __pbn__DepositCurrencyDigits;

        /// <summary>
        /// protobuf-net calls this to reach the extension store; with createIfMissing false it can
        /// return null instead of allocating.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// IsRequired makes protobuf-net write the member even when it holds the default value,
        /// such as 0 for this id.
        /// </summary>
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
        /// This total is the only unsigned amount in the message; the other amounts are signed
        /// long.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"totalInvestmentLive")]
        public ulong TotalInvestmentLive { get; set; }
        /// <summary>
        /// Get-only and created up front so protobuf-net can add each repeated roi entry into it on
        /// read; an empty list writes nothing, and because the field is not required it may be
        /// absent.
        /// </summary>
        [ProtoMember(9, Name = @"roi")]
        public List<ProtoTWRoi> Roi { get; } = new List<ProtoTWRoi>();

        [ProtoMember(10, IsRequired = true, Name = @"allTimeTWRoi")]
        public long AllTimeTWRoi { get; set; }
        [ProtoMember(11, IsRequired = true, Name = @"providerUtcCreateTimestamp")]
        public long ProviderUtcCreateTimestamp { get; set; }

        /// <summary>
        /// Field 12 is the only slot whose name differs from the withdrawal contract below, which
        /// uses the same number for WithdrawnAmount.
        /// </summary>
        [ProtoMember(12, IsRequired = true, Name = @"additionalInvestedAmount")]
        public long AdditionalInvestedAmount { get; set; }
        [ProtoMember(13, IsRequired = true, Name = @"investmentCurrency")]
        public string InvestmentCurrency { get; set; }

        /// <summary>
        /// Example: when unset, the getter gives 0 and ShouldSerializeMoneyDigits is false, so
        /// field 14 is skipped; after MoneyDigits = 2 it gives 2 and is written; after MoneyDigits
        /// = 0 it is also written, because the backing field is no longer null.
        /// </summary>
        [ProtoMember(14, Name = @"moneyDigits")]
        public uint MoneyDigits { get => __pbn__MoneyDigits.GetValueOrDefault(); set => __pbn__MoneyDigits = value; }

        /// <summary>
        /// protobuf-net finds ShouldSerialize{Name} and Reset{Name} by naming convention, so
        /// renaming the property without renaming these methods loses the optional-field handling.
        /// </summary>
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        /// <summary>
        /// Follows the same nullable pattern as MoneyDigits: ResetDepositCurrencyDigits returns it
        /// to unset, and field 15 is then skipped on write.
        /// </summary>
        [ProtoMember(15, Name = @"depositCurrencyDigits")]
        public uint DepositCurrencyDigits { get => __pbn__DepositCurrencyDigits.GetValueOrDefault(); set => __pbn__DepositCurrencyDigits = value; }

        public bool ShouldSerializeDepositCurrencyDigits() => __pbn__DepositCurrencyDigits != null;
        public void ResetDepositCurrencyDigits() => __pbn__DepositCurrencyDigits = null;

        /// <summary>
        /// Each digit value is passed with its ShouldSerialize result, so the log can tell an unset
        /// field from an explicit 0. Roi goes through ListProperty with LogCount, and
        /// InvestmentCurrency comes last, after the digits, rather than in field-number order.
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
                .Property(ProviderUtcCreateTimestamp, nameof(ProviderUtcCreateTimestamp))
                .Property(AdditionalInvestedAmount, nameof(AdditionalInvestedAmount))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(DepositCurrencyDigits, ShouldSerializeDepositCurrencyDigits(), nameof(DepositCurrencyDigits))
                .Property(InvestmentCurrency, nameof(InvestmentCurrency));
        }
    }

    /// <summary>
    /// Same layout as ProtoFollowerAddedFundsItem except for field 12. A change to a shared field
    /// has to be made in both classes to keep them in step.
    /// </summary>
    [ProtoContract]
    public class ProtoFollowerWithdrewFundsItem : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Same role as in the class above: null marks field 14 as unset even though the getter
        /// returns 0.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        private uint? __pbn__DepositCurrencyDigits;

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
        [ProtoMember(8, IsRequired = true, Name = @"totalInvestmentLive")]
        public ulong TotalInvestmentLive { get; set; }
        [ProtoMember(9, Name = @"roi")]
        public List<ProtoTWRoi> Roi { get; } = new List<ProtoTWRoi>();

        [ProtoMember(10, IsRequired = true, Name = @"allTimeTWRoi")]
        public long AllTimeTWRoi { get; set; }
        [ProtoMember(11, IsRequired = true, Name = @"providerUtcCreateTimestamp")]
        public long ProviderUtcCreateTimestamp { get; set; }

        /// <summary>
        /// Reuses field number 12, so bytes written from one of these two classes can be read into
        /// the other, and the amount lands under the other property name.
        /// </summary>
        [ProtoMember(12, IsRequired = true, Name = @"withdrawnAmount")]
        public long WithdrawnAmount { get; set; }
        [ProtoMember(13, IsRequired = true, Name = @"investmentCurrency")]
        public string InvestmentCurrency { get; set; }

        [ProtoMember(14, Name = @"moneyDigits")]
        public uint MoneyDigits { get => __pbn__MoneyDigits.GetValueOrDefault(); set => __pbn__MoneyDigits = value; }

        /// <summary>
        /// Returns false until a value is assigned or read, and again after ResetMoneyDigits clears
        /// the backing field to null.
        /// </summary>
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        [ProtoMember(15, Name = @"depositCurrencyDigits")]
        public uint DepositCurrencyDigits { get => __pbn__DepositCurrencyDigits.GetValueOrDefault(); set => __pbn__DepositCurrencyDigits = value; }

        public bool ShouldSerializeDepositCurrencyDigits() => __pbn__DepositCurrencyDigits != null;
        public void ResetDepositCurrencyDigits() => __pbn__DepositCurrencyDigits = null;

        /// <summary>
        /// The logging order matches the added-funds Log, with WithdrawnAmount in the amount
        /// position.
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
                .Property(ProviderUtcCreateTimestamp, nameof(ProviderUtcCreateTimestamp))
                .Property(WithdrawnAmount, nameof(WithdrawnAmount))
                .Property(MoneyDigits, ShouldSerializeMoneyDigits(), nameof(MoneyDigits))
                .Property(DepositCurrencyDigits, ShouldSerializeDepositCurrencyDigits(), nameof(DepositCurrencyDigits))
                .Property(InvestmentCurrency, nameof(InvestmentCurrency));
        }
    }
}
