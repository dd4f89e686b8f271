/*
 * Describes one balance change as a protobuf-net contract. Fields 1 to 5 are required and always
 * written. Fields 6 to 11 each keep a nullable backing field, so the class knows whether each was
 * set: ShouldSerialize* tells the serializer to skip unset ones, and Reset* returns a field to
 * unset. The Id property exposes BalanceHistoryId through the IId interface.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Core.Framework.Extension.Connection;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A deposit to or withdrawal from the trader's balance, with the balance and equity after it.
    /// </summary>
    [ProtoContract]
    public class ProtoDepositWithdraw : IExtensible, IId, IProtoMoneyDigits
    {
        /// <summary>
        /// Keeps wire fields this contract does not know, so rewriting a received message keeps
        /// them.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"operationType")]
        public ProtoChangeBalanceType OperationType { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"balanceHistoryId")]
        public long BalanceHistoryId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"balance")]
        public long Balance { get; set; }

        /// <summary>
        /// Delta is a signed long, so it can carry a negative change. This class does no arithmetic
        /// linking it to Balance; each value is taken as sent.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"delta")]
        public long Delta { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"changeBalanceTimestamp")]
        public long ChangeBalanceTimestamp { get; set; }

        private string __pbn__ExternalNote;
        [ProtoMember(6, Name = @"externalNote")]
        [DefaultValue("")]
        public string ExternalNote
        {
            // An unset note reads as an empty string, never null, while
            // ShouldSerializeExternalNote still reports it as unset. Assigning null returns it to
            // unset.
            get => __pbn__ExternalNote ?? "";
            set => __pbn__ExternalNote = value;
        }
        public bool ShouldSerializeExternalNote() => __pbn__ExternalNote != null;
        public void ResetExternalNote() => __pbn__ExternalNote = null;

        private long? __pbn__BalanceVersion;
        [ProtoMember(7, Name = @"balanceVersion")]
        public long BalanceVersion
        {
            get => __pbn__BalanceVersion ?? default;
            set => __pbn__BalanceVersion = value;
        }
        public bool ShouldSerializeBalanceVersion() => __pbn__BalanceVersion != null;
        public void ResetBalanceVersion() => __pbn__BalanceVersion = null;

        private long? __pbn__Equity;
        [ProtoMember(8, Name = @"equity")]
        public long Equity
        {
            // Unset reads as 0, the same as a real zero equity, and only ShouldSerializeEquity
            // tells the two apart. For example, after ResetEquity that method returns false while
            // Equity still reads 0.
            get => __pbn__Equity ?? default;
            set => __pbn__Equity = value;
        }
        public bool ShouldSerializeEquity() => __pbn__Equity != null;
        public void ResetEquity() => __pbn__Equity = null;

        private long? __pbn__MinEquity;
        [ProtoMember(9, Name = @"minEquity")]
        public long MinEquity
        {
            get => __pbn__MinEquity ?? default;
            set => __pbn__MinEquity = value;
        }
        public bool ShouldSerializeMinEquity() => __pbn__MinEquity != null;
        public void ResetMinEquity() => __pbn__MinEquity = null;

        private long? __pbn__MaxEquity;
        [ProtoMember(10, Name = @"maxEquity")]
        public long MaxEquity
        {
            get => __pbn__MaxEquity ?? default;
            set => __pbn__MaxEquity = value;
        }
        public bool ShouldSerializeMaxEquity() => __pbn__MaxEquity != null;
        public void ResetMaxEquity() => __pbn__MaxEquity = null;

        private uint? __pbn__MoneyDigits;
        [ProtoMember(11, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            // Unset reads as 0, and callers of IProtoMoneyDigits see that 0 as if it had been
            // sent.
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        /// <summary>
        /// Returns BalanceHistoryId, so anything keyed by IId identifies balance changes by their
        /// history id.
        /// </summary>
        public long Id => BalanceHistoryId;
    }
}
