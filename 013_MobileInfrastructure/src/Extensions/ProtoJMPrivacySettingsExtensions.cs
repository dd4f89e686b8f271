using System;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Extensions
{
    public static class ProtoJMPrivacySettingsExtensions
    {
        /// <summary>
        /// The names do not line up: Public maps to StrategyProvider and Private maps to Investor.
        /// </summary>
        public static PrivacySettings ToDomain(this ProtoJMPrivacySettings proto)
        {
            switch (proto)
            {
                case ProtoJMPrivacySettings.Public:
                    return PrivacySettings.StrategyProvider;
                case ProtoJMPrivacySettings.Private:
                    return PrivacySettings.Investor;
                // Unlisted values throw rather than fall back to a default.
                default: throw new ArgumentOutOfRangeException(nameof(proto), proto, null);
            }
        }
    }
}
