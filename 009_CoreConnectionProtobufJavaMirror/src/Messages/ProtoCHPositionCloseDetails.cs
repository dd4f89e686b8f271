/*
 * Carries a balance, its version and a money-digits count as three optional protobuf fields. Each
 * field has a nullable backing field, so only the values actually set are written and any of them
 * can be cleared with its Reset method.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHPositionCloseDetails : IExtensible, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// An unset Balance reads as 0, the same as an explicit 0; only ShouldSerializeBalance
        /// tells the two apart.
        /// </summary>
        private long? __pbn__Balance;
        [ProtoMember(1, Name = "balance")]
        public long Balance { get => this.__pbn__Balance ?? default; set => this.__pbn__Balance = value; }
        public bool ShouldSerializeBalance() => this.__pbn__Balance != null;
        public void ResetBalance() => this.__pbn__Balance = null;

        private long? __pbn__BalanceVersion;
        [ProtoMember(2, Name = "balanceVersion")]
        public long BalanceVersion { get => this.__pbn__BalanceVersion ?? default; set => this.__pbn__BalanceVersion = value; }
        public bool ShouldSerializeBalanceVersion() => this.__pbn__BalanceVersion != null;
        public void ResetBalanceVersion() => this.__pbn__BalanceVersion = null;

        /// <summary>
        /// Reads as 0 when unset, which only ShouldSerializeMoneyDigits separates from a value
        /// explicitly set to 0.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(3, Name = "moneyDigits")]
        public uint MoneyDigits { get => this.__pbn__MoneyDigits ?? default; set => this.__pbn__MoneyDigits = value; }
        public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => this.__pbn__MoneyDigits = null;

        /// <summary>
        /// Gives the same result as ShouldSerializeBalanceVersion: true once a version has been
        /// assigned or read, and false again after ResetBalanceVersion.
        /// </summary>
        public bool BalanceVersionSpecified => ShouldSerializeBalanceVersion();
    }
}
