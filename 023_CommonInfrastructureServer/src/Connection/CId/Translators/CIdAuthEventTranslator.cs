/*
 * Turns two sources into CIdAuthEventArgs: a server-pushed auth event message, and a successful
 * external-token authentication result. Fields that are absent in the message become null, and
 * each source decides in its own way whether this is the user's first authentication.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(ICIdAuthEventTranslator))]
    public class CIdAuthEventTranslator : ICIdAuthEventTranslator
    {
        public CIdAuthEventArgs ToDomain(ProtoCHPellaroAuthEvent proto)
        {
            // The proto overload reads the one-time token and the profile fields directly from the
            // message.
            return new CIdAuthEventArgs(proto.OneTimeAuthToken, 
                                        proto.SignupType.ToHubExternalAuthMethod(),
                                        proto.ClientAgent,
                                        proto.Profile.UserId,
                                        proto.Profile.Email,
                                        proto.Profile.ShouldSerializePreferredLanguage() ?  proto.Profile.PreferredLanguage : null,
                                        !proto.Profile.ShouldSerializeUtcLastLoginTimestamp());
        }

        public CIdAuthEventArgs ToDomain(CIdExternalTokenAuthenticationResult result, ExternalTokenType externalTokenType)
        {
            // Only successful results can be translated; a failed one throws
            // NotSupportedException.
            if (!result.Succeed)
            {
                throw new System.NotSupportedException();
            }

            var profile = result.Profile;

            // The profile's auth token stands in for the one-time token, and a newly created
            // account counts as a first authentication.
            return new CIdAuthEventArgs(profile.AuthToken,
                                        externalTokenType.ToAuthMethod(),
                                        clientAgent: null,
                                        userId: profile.UserId,
                                        email: profile.Email,
                                        preferredLanguage: null,
                                        isFirstAuthentication: result.IsNewlyCreated);
        }
    }
}
