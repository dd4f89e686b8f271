/*
 * Carries an old and a new email address as two optional protobuf string fields. Each getter
 * returns an empty string when its field was never set. The nullable backing field keeps "unset"
 * separate from an explicit empty value when serializing.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Mobile.Protobuf.Blotter
{
    [ProtoContract]
    public class ProtoBlotterChangeEmailItem : IExtensible
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;
        
        [ProtoMember(1, Name = @"oldEmail")]
        [global::System.ComponentModel.DefaultValue("")]
        public string OldEmail
        {
            get => __pbn__OldEmail ?? "";
            set => __pbn__OldEmail = value;
        }
        /// <summary>
        /// protobuf-net calls this to decide whether to write tag 1. Any assigned value, even "",
        /// is emitted, and ResetOldEmail returns the field to unset.
        /// </summary>
        public bool ShouldSerializeOldEmail() => __pbn__OldEmail != null;
        public void ResetOldEmail() => __pbn__OldEmail = null;
        private string __pbn__OldEmail;
        
        [ProtoMember(2, Name = @"email")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Email
        {
            get => __pbn__Email ?? "";
            set => __pbn__Email = value;
        }
        public bool ShouldSerializeEmail() => __pbn__Email != null;
        public void ResetEmail() => __pbn__Email = null;
        private string __pbn__Email;
    }
}
