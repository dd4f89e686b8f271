/*
 * Requests a list of trader accounts with two optional boolean filters. The payload type falls
 * back to CH_PELLARO_TRADER_ACCOUNT_LIST_REQ. Each filter is sent only when assigned.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHPellaroTraderAccountListReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_PELLARO_TRADER_ACCOUNT_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_PELLARO_TRADER_ACCOUNT_LIST_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        private bool? __pbn__OnlyActiveAccounts;
        [ProtoMember(2, Name = "onlyActiveAccounts")]
        public bool OnlyActiveAccounts { get => this.__pbn__OnlyActiveAccounts ?? default; set => this.__pbn__OnlyActiveAccounts = value; }
        public bool ShouldSerializeOnlyActiveAccounts() => this.__pbn__OnlyActiveAccounts != null;
        public void ResetOnlyActiveAccounts() => this.__pbn__OnlyActiveAccounts = null;

        private bool? __pbn__ReturnSubaccounts;
        [ProtoMember(3, Name = "returnSubaccounts")]
        public bool ReturnSubaccounts { get => this.__pbn__ReturnSubaccounts ?? default; set => this.__pbn__ReturnSubaccounts = value; }
        public bool ShouldSerializeReturnSubaccounts() => this.__pbn__ReturnSubaccounts != null;
        public void ResetReturnSubaccounts() => this.__pbn__ReturnSubaccounts = null;

        /// <summary>
        /// Checked conversion for IHasPayloadType; a negative enum value throws OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}
