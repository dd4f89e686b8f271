/*
 * Carries an old and a new nickname as two optional protobuf string fields. Each getter falls back
 * to "" when its field is absent, and a null backing field marks the value as not set.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Mobile.Protobuf.Blotter
{
    [ProtoContract]
    public class ProtoBlotterChangeNicknameItem : IExtensible
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;
        
        [ProtoMember(1, Name = @"oldNickname")]
        [global::System.ComponentModel.DefaultValue("")]
        public string OldNickname
        {
            get => __pbn__OldNickname ?? "";
            set => __pbn__OldNickname = value;
        }
        /// <summary>
        /// Returns true once any value is assigned, including "", so that value is written as tag
        /// 1. ResetOldNickname clears it so the field is skipped again.
        /// </summary>
        public bool ShouldSerializeOldNickname() => __pbn__OldNickname != null;
        public void ResetOldNickname() => __pbn__OldNickname = null;
        private string __pbn__OldNickname;
        
        [ProtoMember(2, Name = @"nickname")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Nickname
        {
            get => __pbn__Nickname ?? "";
            set => __pbn__Nickname = value;
        }
        /// <summary>
        /// The same presence rule applies to tag 2. A reader that never saw the field gets "" from
        /// the getter, the same as if "" had been sent.
        /// </summary>
        public bool ShouldSerializeNickname() => __pbn__Nickname != null;
        public void ResetNickname() => __pbn__Nickname = null;
        private string __pbn__Nickname;
    }
}
