/*
 * Converts ExternalTokenType into three other enums: the protobuf social provider, the login
 * method and the auth method. Google, Facebook and Apple map one to one in all three. Other values
 * are handled differently: ToProto sends them to UnknownEnumHelper with Google as the fallback,
 * while ToLoginMethod and ToAuthMethod throw ArgumentOutOfRangeException.
 */
using System;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    internal static class ExternalTokenTypeExtensions
    {
        public static ProtoCHSocialProvider ToProto(this ExternalTokenType externalTokenType)
        {
            switch (externalTokenType)
            {
                case ExternalTokenType.Google:
                    return ProtoCHSocialProvider.Google;
                case ExternalTokenType.Facebook:
                    return ProtoCHSocialProvider.Facebook;
                case ExternalTokenType.Apple:
                    return ProtoCHSocialProvider.Apple;
                default:
                    // The unhandled value, Google as the fallback and this class's name are passed
                    // to the helper. Its return value becomes the result.
                    return UnknownEnumHelper.HandleUnknownEnumValue(externalTokenType, ProtoCHSocialProvider.Google, nameof(ExternalTokenTypeExtensions));
            }
        }

        public static CIdLoginMethod ToLoginMethod(this ExternalTokenType externalTokenType)
        {
            switch (externalTokenType)
            {
                case ExternalTokenType.Google:
                   return CIdLoginMethod.Google;
                case ExternalTokenType.Facebook:
                   return CIdLoginMethod.Facebook;
                case ExternalTokenType.Apple:
                   return CIdLoginMethod.Apple;
                default:
                   // Any value outside the three supported providers throws, with no fallback.
                   throw new ArgumentOutOfRangeException(nameof(externalTokenType), externalTokenType, null);
            }
        }

        public static CIdAuthMethod ToAuthMethod(this ExternalTokenType externalTokenType)
        {
            switch (externalTokenType)
            {
                case ExternalTokenType.Google:
                    return CIdAuthMethod.Google;
                case ExternalTokenType.Facebook:
                    return CIdAuthMethod.Facebook;
                case ExternalTokenType.Apple:
                    return CIdAuthMethod.Apple;
                default:
                    // This is the same strict mapping as ToLoginMethod, but into the auth method
                    // enum.
                    throw new ArgumentOutOfRangeException(nameof(externalTokenType), externalTokenType, null);
            }
        }
    }
}
