/*
 * Body message holding a balance, its version and an optional MoneyDigits value; it has no payload
 * type of its own, and the two long fields are required, so protobuf-net writes them even when
 * they are 0.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHDepositWithdraw : IExtensible, IProtoMoneyDigits
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "balance", IsRequired = true)]
        public long Balance { get; set; }

        [ProtoMember(2, Name = "balanceVersion", IsRequired = true)]
        public long BalanceVersion { get; set; }

        private uint? __pbn__MoneyDigits;
        [ProtoMember(3, Name = "moneyDigits")]
        public uint MoneyDigits { get => this.__pbn__MoneyDigits ?? default; set => this.__pbn__MoneyDigits = value; }
        /// <summary>
        /// MoneyDigits reads 0 when unset, so this is the only way to tell an absent field from an
        /// explicit 0.
        /// </summary>
        public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => this.__pbn__MoneyDigits = null;
    }
}
