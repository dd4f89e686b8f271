/*
 * Defines the create-trader-account request message. It has three required fields (broker name,
 * plant id and the live flag) and a set of optional settings. Each optional setting keeps a
 * nullable backing field: the getter returns a fallback while the field is unset, ShouldSerializeX
 * reports whether it was set, and ResetX returns it to unset. protobuf-net calls the
 * ShouldSerialize methods when writing, so only settings that were assigned reach the wire.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDCreateTraderAccountReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_CREATE_TRADER_ACCOUNT_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_CREATE_TRADER_ACCOUNT_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// This field and the next two are required, so they are written every time. For example,
        /// IsLive = false is still sent.
        /// </summary>
        [ProtoMember(2, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        [ProtoMember(3, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(4, Name = "isLive", IsRequired = true)]
        public bool IsLive { get; set; }

        /// <summary>
        /// While unset, Currency reads as "" but is not sent. Assigning "" makes
        /// ShouldSerializeCurrency true, so an empty string is written.
        /// </summary>
        private string __pbn__Currency;
        [ProtoMember(5, Name = "currency")]
        [DefaultValue("")]
        public string Currency { get => this.__pbn__Currency ?? ""; set => this.__pbn__Currency = value; }
        public bool ShouldSerializeCurrency() => this.__pbn__Currency != null;
        public void ResetCurrency() => this.__pbn__Currency = null;

        /// <summary>
        /// Reading DepositAmount cannot tell 0 from unset: both give 0.0. Check
        /// ShouldSerializeDepositAmount to know whether a deposit was actually supplied.
        /// </summary>
        private double? __pbn__DepositAmount;
        [ProtoMember(6, Name = "depositAmount")]
        public double DepositAmount { get => this.__pbn__DepositAmount ?? default; set => this.__pbn__DepositAmount = value; }
        public bool ShouldSerializeDepositAmount() => this.__pbn__DepositAmount != null;
        public void ResetDepositAmount() => this.__pbn__DepositAmount = null;

        /// <summary>
        /// Stored as an int under the name as given. Unset reads as 0 and is omitted. Setting it to
        /// 0 sends an explicit 0.
        /// </summary>
        private int? __pbn__LeverageInCents;
        [ProtoMember(7, Name = "leverageInCents")]
        public int LeverageInCents { get => this.__pbn__LeverageInCents ?? default; set => this.__pbn__LeverageInCents = value; }
        public bool ShouldSerializeLeverageInCents() => this.__pbn__LeverageInCents != null;
        public void ResetLeverageInCents() => this.__pbn__LeverageInCents = null;

        /// <summary>
        /// While unset this reads as the enum's zero value, whether or not the enum has a member
        /// for zero. Only assigned values are written.
        /// </summary>
        private ProtoCHTraderAccountType? __pbn__AccountType;
        [ProtoMember(8, Name = "accountType")]
        public ProtoCHTraderAccountType AccountType { get => this.__pbn__AccountType ?? default; set => this.__pbn__AccountType = value; }
        public bool ShouldSerializeAccountType() => this.__pbn__AccountType != null;
        public void ResetAccountType() => this.__pbn__AccountType = null;

        /// <summary>
        /// Follows the same rule as AccountType: default(ProtoCHTraderAccountAccessRights) while
        /// unset, and written only after assignment.
        /// </summary>
        private ProtoCHTraderAccountAccessRights? __pbn__AccessRights;
        [ProtoMember(9, Name = "accessRights")]
        public ProtoCHTraderAccountAccessRights AccessRights { get => this.__pbn__AccessRights ?? default; set => this.__pbn__AccessRights = value; }
        public bool ShouldSerializeAccessRights() => this.__pbn__AccessRights != null;
        public void ResetAccessRights() => this.__pbn__AccessRights = null;

        /// <summary>
        /// Both boolean flags read false when unset. Assigning false marks the flag as set, so an
        /// explicit false goes on the wire.
        /// </summary>
        private bool? __pbn__SwapFree;
        [ProtoMember(10, Name = "swapFree")]
        public bool SwapFree { get => this.__pbn__SwapFree ?? default; set => this.__pbn__SwapFree = value; }
        public bool ShouldSerializeSwapFree() => this.__pbn__SwapFree != null;
        public void ResetSwapFree() => this.__pbn__SwapFree = null;

        private bool? __pbn__FrenchRisk;
        [ProtoMember(11, Name = "frenchRisk")]
        public bool FrenchRisk { get => this.__pbn__FrenchRisk ?? default; set => this.__pbn__FrenchRisk = value; }
        public bool ShouldSerializeFrenchRisk() => this.__pbn__FrenchRisk != null;
        public void ResetFrenchRisk() => this.__pbn__FrenchRisk = null;

        /// <summary>
        /// GroupId reads 0 when unset and is omitted until assigned. ResetGroupId removes it from
        /// the next serialization.
        /// </summary>
        private long? __pbn__GroupId;
        [ProtoMember(12, Name = "groupId")]
        public long GroupId { get => this.__pbn__GroupId ?? default; set => this.__pbn__GroupId = value; }
        public bool ShouldSerializeGroupId() => this.__pbn__GroupId != null;
        public void ResetGroupId() => this.__pbn__GroupId = null;

        /// <summary>
        /// The cast is checked, so a payload type outside the uint range throws OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
