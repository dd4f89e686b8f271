using System;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Extensions
{
    public static class ProtoJMPrivacySettingsExtensions
    {
        /// <summary>
        /// The names do not line up: Public maps to NoLimits and Private maps to InviteLink.
        /// </summary>
        public static PrivacySettings ToDomain(this ProtoJMPrivacySettings proto)
        {
            switch (proto)
            {
                case ProtoJMPrivacySettings.Public:
                    return PrivacySettings.NoLimits;
                case ProtoJMPrivacySettings.Private:
                    return PrivacySettings.InviteLink;
                // Unlisted values throw rather than fall back to a default.
                default: throw new ArgumentOutOfRangeException(nameof(proto), proto, null);
            }
        }
    }
}
