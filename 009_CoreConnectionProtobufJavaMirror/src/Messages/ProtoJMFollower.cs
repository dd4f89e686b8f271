/*
 * Follower record nested in follower lists and events, identifying one copying account. It holds
 * the follower and provider ids, the account's plant, login and environment, a status and a start
 * timestamp, plus optional flags and amounts. Each optional field keeps a nullable backing field,
 * so "not sent" can be told apart from an explicit zero or false.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// An account that copies a strategy; Id is the strategy follower id.
    /// </summary>
    [ProtoContract]
    public class ProtoJMFollower : IExtensible, IProtoMoneyDigits
    {
        /// <summary>
        /// Keeps undeclared fields so a decoded follower re-encodes without losing them.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Id below returns this value, so changing the field changes what Id reports.
        /// </summary>
        [ProtoMember(1, Name = "strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        [ProtoMember(2, Name = "strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        /// <summary>
        /// Null means "absent"; the getter turns it into "" so readers never see null.
        /// </summary>
        private string __pbn__StrategyProviderName;
        [ProtoMember(3, Name = "strategyProviderName")]
        [DefaultValue("")]
        public string StrategyProviderName { get => this.__pbn__StrategyProviderName ?? ""; set => this.__pbn__StrategyProviderName = value; }
        /// <summary>
        /// protobuf-net skips field 3 while the backing field is null. Setting "" explicitly still
        /// writes it, because the check looks at the backing field and not at the visible value.
        /// </summary>
        public bool ShouldSerializeStrategyProviderName() => this.__pbn__StrategyProviderName != null;
        public void ResetStrategyProviderName() => this.__pbn__StrategyProviderName = null;

        /// <summary>
        /// PlantId, TraderLogin and Environment together pick out the account; the same trio
        /// appears in the conversion-rate request.
        /// </summary>
        [ProtoMember(4, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(5, Name = "traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(6, Name = "environment", IsRequired = true)]
        public string Environment { get; set; }

        /// <summary>
        /// Required: the status enum is always written, even at its zero value.
        /// </summary>
        [ProtoMember(7, Name = "followerStatus", IsRequired = true)]
        public ProtoCHStrategyFollowerStatus FollowerStatus { get; set; }

        [ProtoMember(8, Name = "startCopingTimestamp", IsRequired = true)]
        public long StartCopingTimestamp { get; set; }

        /// <summary>
        /// Reads false when absent; only ShouldSerializeCollateralOver can tell an explicit false
        /// from an omitted field.
        /// </summary>
        private bool? __pbn__CollateralOver;
        [ProtoMember(9, Name = "collateralOver")]
        public bool CollateralOver { get => this.__pbn__CollateralOver ?? default; set => this.__pbn__CollateralOver = value; }
        public bool ShouldSerializeCollateralOver() => this.__pbn__CollateralOver != null;
        public void ResetCollateralOver() => this.__pbn__CollateralOver = null;

        private bool? __pbn__SendOwnStatement;
        [ProtoMember(10, Name = "sendOwnStatement")]
        public bool SendOwnStatement { get => this.__pbn__SendOwnStatement ?? default; set => this.__pbn__SendOwnStatement = value; }
        public bool ShouldSerializeSendOwnStatement() => this.__pbn__SendOwnStatement != null;
        public void ResetSendOwnStatement() => this.__pbn__SendOwnStatement = null;

        /// <summary>
        /// Reads 0 when absent. Because the property can't show the difference, check
        /// ShouldSerializeAccountSlEquityThreshold before treating 0 as a real threshold.
        /// </summary>
        private long? __pbn__AccountSlEquityThreshold;
        [ProtoMember(11, Name = "accountSlEquityThreshold")]
        public long AccountSlEquityThreshold { get => this.__pbn__AccountSlEquityThreshold ?? default; set => this.__pbn__AccountSlEquityThreshold = value; }
        public bool ShouldSerializeAccountSlEquityThreshold() => this.__pbn__AccountSlEquityThreshold != null;
        public void ResetAccountSlEquityThreshold() => this.__pbn__AccountSlEquityThreshold = null;

        /// <summary>
        /// Reads 0 when absent, the same as an explicit 0; this value backs the IProtoMoneyDigits
        /// implementation.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(12, Name = "moneyDigits")]
        public uint MoneyDigits { get => this.__pbn__MoneyDigits ?? default; set => this.__pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => this.__pbn__MoneyDigits = null;

        /// <summary>
        /// Has no ProtoMember attribute, so it is never serialized; it only returns
        /// StrategyFollowerId.
        /// </summary>
        public long Id => StrategyFollowerId;
    }
}
