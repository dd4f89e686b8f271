using Common.Domain.Connection;
using Common.Domain.Parameters;
using Common.Infrastructure.Server.Services;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    /// <summary>
    /// Builds the protobuf requests for token login, third-party token login, credentials login and
    /// sign-up. Each request gets the application name and device name from their providers, the
    /// broker name from server parameters, and the client agent string. Those values are read at
    /// each call, not stored. Language is added only to the third-party token and sign-up requests.
    /// The fixed client address is sent in every request except the token login.
    /// </summary>
    public class CIdProtoAuthRequestsFactory : ICIdProtoAuthRequestsFactory
    {
        private readonly IDeviceNameProvider _deviceNameProvider;
        private readonly IFullApplicationNameProvider _fullApplicationNameProvider;
        private readonly IHubPreferedLangaugeProvider _hubPreferredLanguageProvider;
        private readonly IHubProtoClientAgentProvider _hubProtoClientAgentProvider;
        private readonly IServerParametersService _serverParametersService;

        /// <summary>
        /// Fixed value written to ClientIp, or OriginalClientIp for sign-up. No caller-supplied
        /// address is ever used.
        /// </summary>
        private const string FakeClientIp = "0.0.0.0";

        public CIdProtoAuthRequestsFactory(IHubProtoClientAgentProvider hubProtoClientAgentProvider, IHubPreferedLangaugeProvider hubPreferredLanguageProvider, IFullApplicationNameProvider fullApplicationNameProvider, IDeviceNameProvider deviceNameProvider, IServerParametersService serverParametersService)
        {
            _hubProtoClientAgentProvider = hubProtoClientAgentProvider;
            _hubPreferredLanguageProvider = hubPreferredLanguageProvider;
            _fullApplicationNameProvider = fullApplicationNameProvider;
            _deviceNameProvider = deviceNameProvider;
            _serverParametersService = serverParametersService;
        }

        /// <summary>
        /// Virtual, so subclasses can change this request. It sends the token and reconnect token
        /// with no client address or language.
        /// </summary>
        public virtual object CreateAuthenticateWithTokenRequest(string authToken, string reconnectToken)
        {
            var request = new ProtoCHPellaroTokenAuthReq
            {
                AppName = _fullApplicationNameProvider.GetName(),
                DeviceName = _deviceNameProvider.GetName(),
                AuthToken = authToken,
                ReconnectToken = reconnectToken,
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                ClientAgent = _hubProtoClientAgentProvider.AgentString
            };
            return request;
        }

        /// <summary>
        /// The token type is converted through ToProto. A value it does not handle goes to
        /// UnknownEnumHelper with Google as the fallback provider.
        /// </summary>
        public object CreateAuthenticateWithExternalTokenRequest(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn)
        {
            var request = new ProtoCHSocialAuthPellaroReq
            {
                AppName = _fullApplicationNameProvider.GetName(),
                DeviceName = _deviceNameProvider.GetName(),
                AccessToken = externalToken,
                KeepLoggedIn = keepLoggedIn,
                Provider = externalTokenType.ToProto(),
                ClientAgent = _hubProtoClientAgentProvider.AgentString,
                ClientIp = FakeClientIp,
                PreferredLanguage = _hubPreferredLanguageProvider.PreferedLanguage,
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName
            };
            // Returned as object, so callers need no protobuf types.
            return request;
        }

        /// <summary>
        /// Virtual like the token request. The login and password go into the request unchanged.
        /// </summary>
        public virtual object CreateAuthenticateWithCredentialsRequest(string login, string password, bool keepLoggedIn)
        {
            return new ProtoCHAuthPellaroReq
            {
                AppName = _fullApplicationNameProvider.GetName(),
                DeviceName = _deviceNameProvider.GetName(),
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                Login = login,
                Password = password,
                KeepLoggedIn = keepLoggedIn,
                ClientAgent = _hubProtoClientAgentProvider.AgentString,
                ClientIp = FakeClientIp
            };
        }

        /// <summary>
        /// The sign-up message uses the Original-prefixed fields for client agent and address,
        /// unlike the login requests.
        /// </summary>
        public object CreateSignUpRequest(string email, string password)
        {
            return new ProtoCHCreatePellaroReq
            {
                AppName = _fullApplicationNameProvider.GetName(),
                DeviceName = _deviceNameProvider.GetName(),
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                Email = email,
                Password = password,
                OriginalClientAgent = _hubProtoClientAgentProvider.AgentString,
                OriginalClientIp = FakeClientIp,
                PreferredLanguage = _hubPreferredLanguageProvider.PreferedLanguage
            };
        }
    }
}
