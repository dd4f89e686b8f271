/*
 * Declares a protobuf-net contract that carries a strategy provider's account, currency, minimum
 * investment, three fees, repeated ROI entries, an all-time value, a creation timestamp and an
 * optional digit count. protobuf-net writes required fields 1 to 13 even when they hold default
 * values, and writes field 14 only when ShouldSerializeMoneyDigits returns true. Log feeds a
 * selection of these values to an IProtoLogBuilder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace Mobile.Protobuf.Blotter
{
    [ProtoContract]
    public class ProtoProviderItem: IExtensible, ILoggableProtoObject,IProtoMoneyDigits
    {
        /// <summary>
        /// Holds fields on the wire that have no ProtoMember here, so they survive a
        /// read-then-write round trip.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means field 14 was never set or read; the public getter returns 0 in that case.
        /// </summary>
        private uint? __pbn__MoneyDigits;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        ///     Gets or sets the trader login.
        /// </summary>
        /// <value>
        ///     The trader login.
        /// </value>
        [ProtoMember(1, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }
        /// <summary>
        /// Environment is required field 2, so protobuf-net writes it under that number whatever
        /// the property is called in code.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"environment")]
        public string Environment { get; set; }
        [ProtoMember(3, IsRequired = true, Name = @"live")]
        public bool Live { get; set; }
        [ProtoMember(4, IsRequired = true, Name = @"depositCurrency")]
        public string DepositCurrency { get; set; }
        [ProtoMember(5, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId { get; set; }
        [ProtoMember(6, IsRequired = true, Name = @"strategyProviderName")]
        public string StrategyProviderName { get; set; }
        /// <summary>
        /// MinInvestment and the three fee fields below are signed long and required, so
        /// protobuf-net writes a 0 value instead of omitting it.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"minInvestment")]
        public long MinInvestment { get; set; }
        [ProtoMember(8, IsRequired = true, Name = @"performanceFee")]
        public long PerformanceFee { get; set; }
        [ProtoMember(9, IsRequired = true, Name = @"managementFee")]
        public long ManagementFee { get; set; }
        [ProtoMember(10, IsRequired = true, Name = @"volumeFee")]
        public long VolumeFee { get; set; }
        /// <summary>
        /// Field 11 here, where the follower item contracts use 9; get-only so that deserialization
        /// adds entries to this list.
        /// </summary>
        [ProtoMember(11, Name = @"roi")]
        public List<ProtoTWRoi> Roi { get; } = new List<ProtoTWRoi>();

        [ProtoMember(12, IsRequired = true, Name = @"allTimeTWRoi")]
        public long AllTimeTWRoi { get; set; }
        [ProtoMember(13, IsRequired = true, Name = @"utcCreateTimestamp")]
        public long UtcCreateTimestamp { get; set; }

        /// <summary>
        /// Example: unset, the getter returns 0 and field 14 is skipped; after MoneyDigits = 3 the
        /// field is written as 3; after ResetMoneyDigits it is skipped again.
        /// </summary>
        [ProtoMember(14, Name = @"moneyDigits")]
        public uint MoneyDigits { get => __pbn__MoneyDigits.GetValueOrDefault(); set => __pbn__MoneyDigits = value; }

        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        /// <summary>
        /// MoneyDigits goes through the overload without a presence flag, so when the field is
        /// unset the log shows the getter's 0. It is logged right after MinInvestment rather than
        /// in field-number order.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(TraderLogin, nameof(TraderLogin))
                .Property(Environment, nameof(Environment))
                .Property(Live, nameof(Live))
                .Property(DepositCurrency, nameof(DepositCurrency))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(StrategyProviderName, nameof(StrategyProviderName))
                .Property(MinInvestment, nameof(MinInvestment))
                .Property(MoneyDigits, nameof(MoneyDigits))
                .Property(PerformanceFee, nameof(PerformanceFee))
                .Property(ManagementFee, nameof(ManagementFee))
                .Property(VolumeFee, nameof(VolumeFee))
                .ListProperty(Roi, nameof(Roi), ListPropertyOptions.LogCount)
                .Property(AllTimeTWRoi, nameof(AllTimeTWRoi));
        }
    }
}
