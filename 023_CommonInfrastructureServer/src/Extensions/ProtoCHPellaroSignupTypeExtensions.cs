/*
 * Maps a protobuf signup type to the domain CIdAuthMethod, one case per supported signup kind.
 */
using Common.Domain.CId.Authentication;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.CId.Messages;
using Common.Infrastructure.Services;

namespace Common.Infrastructure.Server.Extensions
{
    public static class ProtoCHPellaroSignupTypeExtensions
    {
        public static CIdAuthMethod ToHubExternalAuthMethod(this ProtoCHPellaroSignupType protoCHPellaroSignupType)
        {
            switch (protoCHPellaroSignupType)
            {
                case ProtoCHPellaroSignupType.ProtoCHIdFacebook:
                    return CIdAuthMethod.Facebook;
                case ProtoCHPellaroSignupType.ProtoCHIdGoogle:
                    return CIdAuthMethod.Google;
                case ProtoCHPellaroSignupType.ProtoCHIdApple:
                    return CIdAuthMethod.Apple;
                // A live-account signup maps to Regular, while the other three listed cases map to
                // the login provider of the same name.
                case ProtoCHPellaroSignupType.ProtoCHIdLiveAccount:
                    return CIdAuthMethod.Regular;
                default:
                    // Any other value goes to UnknownEnumHelper, with Facebook as the fallback
                    // method and this class's name.
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoCHPellaroSignupType, CIdAuthMethod.Facebook, nameof(ProtoCHPellaroSignupTypeExtensions));
            }
        }
    }
}
